// OfficeMenus: ElmeTro.WinControl 的菜单图标, 把 AddPicture 登记的菜单项改为自绘, 图标画在文字左边
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElmeTro.WinControl
{
    /// <summary>
    /// Holds a menu item to image index map filled by AddPicture; Start turns those items to owner
    /// drawing, and both handlers use that map and the shared font.
    /// </summary>
    public class OfficeMenus
    {
        private const int PictureWidth = 24;

        public ImageList ImageList;
        private Dictionary<MenuItem, int> m_Pictures = new Dictionary<MenuItem, int>();
        private Font m_Font = SystemInformation.MenuFont;

        public OfficeMenus()
        {
        }

        public void AddPicture(MenuItem _Item, int _Index)
        {
            m_Pictures[_Item] = _Index;
        }

        /// <summary>
        /// Only items added by AddPicture before this call become owner-drawn; items added later
        /// keep the default drawing.
        /// </summary>
        public void Start(Form _Form)
        {
            // The form's font replaces the menu font and is used for both measuring and drawing,
            // so the measured size fits the painted text.
            m_Font = _Form.Font;
            foreach (MenuItem vItem in m_Pictures.Keys)
            {
                vItem.OwnerDraw = true;
                vItem.MeasureItem += new MeasureItemEventHandler(MenuItem_MeasureItem);
                vItem.DrawItem += new DrawItemEventHandler(MenuItem_DrawItem);
            }
        }

        private string GetText(MenuItem _Item)
        {
            if (_Item.Shortcut == Shortcut.None)
            {
                return _Item.Text.Replace("&", "");
            }
            // For example, "&Open" with no shortcut gives "Open"; with a shortcut, the key name
            // follows after four spaces.
            return _Item.Text.Replace("&", "") + "    " + new KeysConverter().ConvertToString((Keys)_Item.Shortcut);
        }

        private void MenuItem_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            SizeF vSize = e.Graphics.MeasureString(GetText((MenuItem)sender), m_Font);
            // The width is 24 pixels for the image, plus the text width, plus 8 spare: a 100-pixel
            // text gives a 132-pixel item.
            e.ItemWidth = PictureWidth + (int)vSize.Width + 8;
            // The height is never below 20: text 13 pixels high gives 20, and 18 pixels gives 22.
            e.ItemHeight = System.Math.Max(20, (int)vSize.Height + 4);
        }

        private void MenuItem_DrawItem(object sender, DrawItemEventArgs e)
        {
            MenuItem vItem = (MenuItem)sender;
            e.DrawBackground();
            int vIndex = m_Pictures[vItem];
            // With no ImageList, or an index past its last image, only the text is drawn.
            if (ImageList != null && vIndex < ImageList.Images.Count)
            {
                ImageList.Draw(e.Graphics, e.Bounds.Left + 3, e.Bounds.Top + (e.Bounds.Height - ImageList.ImageSize.Height) / 2, vIndex);
            }
            Color vColor = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : SystemColors.MenuText;
            if (!vItem.Enabled)
            {
                vColor = SystemColors.GrayText;
            }
            using (Brush vBrush = new SolidBrush(vColor))
            {
                e.Graphics.DrawString(GetText(vItem), m_Font, vBrush, e.Bounds.Left + PictureWidth, e.Bounds.Top + 3);
            }
        }
    }
}
