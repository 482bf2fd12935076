/*
 * Performs clipboard copy, cut and paste on a Windows Forms control by casting the argument to
 * Control, focusing it, then sending the matching Ctrl key combination to the active application.
 */
using System.Windows.Forms;

namespace ElmeTro.WorkLog.BLL
{
    public class OperateDate
    {
        public OperateDate()
        {
        }

        /// <summary>
        /// 拷贝数据
        /// </summary>
        public void CopyData(object _o)
        {
            // A non-Control argument makes this cast throw InvalidCastException.
            Control _Control_TMP = (Control)_o;
            // Focus is requested first so the following keystroke targets this control.
            _Control_TMP.Focus();
            SendKeys.Send("^c");
        }
        /// <summary>
        /// 剪切数据
        /// </summary>
        public void CutData(object _o)
        {
            Control _Control_TMP = (Control)_o;
            _Control_TMP.Focus();
            SendKeys.Send("^x");
        }
        public void PasteData(object _o)
        {
            Control _Control_TMP = (Control)_o;
            _Control_TMP.Focus();
            SendKeys.Send("^v");
        }
    }
}
