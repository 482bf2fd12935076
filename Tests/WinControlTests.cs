// ElmeTro.WinControl 的测试: 数字文本框与菜单图标
using System.Reflection;
using System.Windows.Forms;
using ElmeTro.WinControl;
using Xunit;

namespace ElmeTro.WorkLog.Tests
{
    public class WinControlTests
    {
        [Fact]
        public void NumberTextBoxRefusesALetterAndKeepsDigits()
        {
            NumberTextBox vBox = new NumberTextBox();
            // OnKeyPress is protected, so it is called through reflection. Handled set to true
            // means the box rejects the key: a letter is rejected, while a digit and backspace
            // ('\b') get through.
            MethodInfo vKeyPress = typeof(NumberTextBox).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            KeyPressEventArgs vLetter = new KeyPressEventArgs('a');
            KeyPressEventArgs vDigit = new KeyPressEventArgs('5');
            KeyPressEventArgs vBack = new KeyPressEventArgs('\b');
            vKeyPress.Invoke(vBox, new object[] { vLetter });
            vKeyPress.Invoke(vBox, new object[] { vDigit });
            vKeyPress.Invoke(vBox, new object[] { vBack });
            Assert.True(vLetter.Handled);
            Assert.False(vDigit.Handled);
            Assert.False(vBack.Handled);
        }

        [Fact]
        public void OfficeMenusMakesItsItemsOwnerDrawn()
        {
            MenuItem vWith = new MenuItem("新建(&N)");
            MenuItem vWithout = new MenuItem("撤消(&U)");
            OfficeMenus vMenus = new OfficeMenus();
            vMenus.ImageList = new ImageList();
            // Only the item given a picture becomes owner-drawn once Start walks the form's menu.
            // The flag stays on the items after the form is disposed, so it is checked afterwards.
            vMenus.AddPicture(vWith, 0);
            using (Form vForm = new Form())
            {
                vForm.Menu = new MainMenu(new MenuItem[] { vWith, vWithout });
                vMenus.Start(vForm);
            }
            Assert.True(vWith.OwnerDraw);
            Assert.False(vWithout.OwnerDraw);
        }
    }
}
