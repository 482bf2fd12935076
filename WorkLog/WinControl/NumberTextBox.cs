// NumberTextBox: ElmeTro.WinControl 的数字文本框, 只接受数字键
using System.Windows.Forms;

namespace ElmeTro.WinControl
{
    public class NumberTextBox : TextBox
    {
        public NumberTextBox()
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            //只允许数字和控制键(退格等)
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                // Setting Handled before base.OnKeyPress keeps the key out of the text;
                // char.IsDigit also lets non-ASCII Unicode digits through.
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
