// 测试用: 像 Main 一样建立并显示 FrmWorkLogMain, 按名字取控件, 像用户点击一样调用其事件处理
using System;
using System.Reflection;
using System.Windows.Forms;
using ElmeTro.WorkLog.DAL;
using ElmeTro.WorkLog.IDAL;
using ElmeTro.WorkLog.Modal;

namespace ElmeTro.WorkLog.Tests
{
    /// <summary>
    /// Wraps one shown FrmWorkLogMain. Dispose disposes the form, so tests hold it in a using
    /// block.
    /// </summary>
    public class MainForm : IDisposable
    {
        /// <summary>
        /// The form's controls and event handlers are private instance members, so reflection needs
        /// these flags to reach them.
        /// </summary>
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;
        public FrmWorkLogMain Form = new FrmWorkLogMain();

        public MainForm()
        {
            Form.Show();
            // The timer is switched off right after showing, so its periodic work cannot run in
            // the middle of a test. DoEvents then processes the messages queued by Show.
            Get<System.Timers.Timer>("TaskTimer").Enabled = false;
            Application.DoEvents();
        }

        public T Get<T>(string _Name)
        {
            // A wrong name makes GetField return null and this call throw.
            return (T)typeof(FrmWorkLogMain).GetField(_Name, Flags).GetValue(Form);
        }

        public object Call(string _Name, params object[] _Args)
        {
            // Matches on name and parameter count only and takes the first such method. A handler
            // that throws surfaces wrapped in TargetInvocationException.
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
            // Sends the form as sender with empty event arguments, as a click would.
            Call(_Handler, Form, EventArgs.Empty);
        }

        public void Toolbar(string _Button)
        {
            // All toolbar buttons share one handler, which learns which button was pressed through
            // the event arguments.
            Call("LogToolBar_ButtonClick", Form, new ToolBarButtonClickEventArgs(Get<ToolBarButton>(_Button)));
        }

        public static void Pump(Func<bool> _Done)
        {
            // Polls every 20 ms for up to five seconds, pumping messages between checks. It
            // returns quietly on timeout, so the caller's assertion reports the failure.
            DateTime vUntil = DateTime.Now.AddSeconds(5);
            while (!_Done() && DateTime.Now < vUntil)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 像用户一样依次回答 _Action 弹出的模态窗口 (各由一个 _Answers 操作), 返回最后一个消息框的文字或窗口标题
        /// </summary>
        public static string Answer(Action _Action, params Action<Form>[] _Answers)
        {
            string vText = null;
            int vNext = 0;
            Form vLast = null;
            // A Windows Forms timer ticks on the UI thread. It keeps firing inside the message
            // loop of a modal dialog opened by _Action, so it can answer that dialog before
            // _Action returns.
            Timer vTimer = new Timer();
            vTimer.Interval = 200;
            vTimer.Tick += delegate
            {
                foreach (Form vForm in Application.OpenForms)
                {
                    // Each tick answers at most one dialog. vLast keeps the dialog just answered
                    // from being answered again while it is still closing, and dialogs beyond the
                    // last answer are left open.
                    if (vForm.Modal && vForm.Visible && vForm != vLast && vNext < _Answers.Length)
                    {
                        vLast = vForm;
                        // Mono's message box keeps its text in a private msgbox_text field, and
                        // other dialogs report their title instead. vText stays null when no
                        // dialog appeared.
                        FieldInfo vMessage = vForm.GetType().GetField("msgbox_text", Flags);
                        vText = vMessage == null ? vForm.Text : (string)vMessage.GetValue(vForm);
                        _Answers[vNext++](vForm);
                        return;
                    }
                }
            };
            vTimer.Start();
            _Action();
            vTimer.Dispose();
            return vText;
        }

        public static Action<Form> Press(DialogResult _Result)
        {
            // Setting DialogResult on a modal form closes it with that result.
            return delegate(Form _Dialog) { _Dialog.DialogResult = _Result; };
        }

        /// <summary>
        /// 在文件对话框中输入文件名并按"打开"
        /// </summary>
        public static Action<Form> OpenFile(string _Path)
        {
            return delegate(Form _Dialog)
            {
                // Types the path into every editable combo box, which in the file dialog is the
                // file name box. It then clicks each button whose label, with the '&' mnemonic
                // removed, reads "Open".
                foreach (Control vControl in All(_Dialog))
                {
                    if (vControl is ComboBox && ((ComboBox)vControl).DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        vControl.Text = _Path;
                    }
                }
                foreach (Control vControl in All(_Dialog))
                {
                    if (vControl is Button && vControl.Text.Replace("&", "") == "Open")
                    {
                        ((Button)vControl).PerformClick();
                    }
                }
            };
        }

        /// <summary>
        /// Lists controls depth first, each one before its children.
        /// </summary>
        public static System.Collections.Generic.List<Control> All(Control _Parent)
        {
            System.Collections.Generic.List<Control> vList = new System.Collections.Generic.List<Control>();
            foreach (Control vControl in _Parent.Controls)
            {
                vList.Add(vControl);
                vList.AddRange(All(vControl));
            }
            return vList;
        }

        public static T OpenForm<T>() where T : Form
        {
            foreach (Form vForm in Application.OpenForms)
            {
                if (vForm is T)
                {
                    return (T)vForm;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the task straight through the DAL, bypassing the window. The content is "内容 "
        /// plus the caption, and the reckon date equals the day. The object sent is returned so
        /// callers can change and update it.
        /// </summary>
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
