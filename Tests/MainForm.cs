// 测试用: 像 Main 一样建立并显示 FrmWorkLogMain, 按名字取控件, 像用户点击一样调用其事件处理
using System;
using System.Reflection;
using System.Windows.Forms;
using ElmeTro.WorkLog.DAL;
using ElmeTro.WorkLog.IDAL;
using ElmeTro.WorkLog.Modal;

namespace ElmeTro.WorkLog.Tests
{
    public class MainForm : IDisposable
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;
        public FrmWorkLogMain Form = new FrmWorkLogMain();

        public MainForm()
        {
            Form.Show();
            Get<System.Timers.Timer>("TaskTimer").Enabled = false;
            Application.DoEvents();
        }

        public T Get<T>(string _Name)
        {
            return (T)typeof(FrmWorkLogMain).GetField(_Name, Flags).GetValue(Form);
        }

        public object Call(string _Name, params object[] _Args)
        {
            foreach (MethodInfo vMethod in typeof(FrmWorkLogMain).GetMethods(Flags))
            {
                if (vMethod.Name == _Name && vMethod.GetParameters().Length == _Args.Length)
                {
                    return vMethod.Invoke(Form, _Args);
                }
            }
            throw new MissingMethodException(_Name);
        }

        public void Click(string _Handler)
        {
            Call(_Handler, Form, EventArgs.Empty);
        }

        public void Toolbar(string _Button)
        {
            Call("LogToolBar_ButtonClick", Form, new ToolBarButtonClickEventArgs(Get<ToolBarButton>(_Button)));
        }

        public static TaskInfo AddTask(string _Caption, DateTime _Day, int _Type, float _Percent)
        {
            TaskInfo vTask = new TaskInfo();
            vTask.TaskDate = _Day;
            vTask.TaskCaption = _Caption;
            vTask.TaskType = _Type;
            vTask.TaskContent = "内容 " + _Caption;
            vTask.TaskPercent = _Percent;
            vTask.Res = "";
            vTask.TaskReckonDate = _Day;
            vTask.Date = _Day;
            ITask vDal = new Task();
            vDal.AddTask(vTask);
            return vTask;
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
