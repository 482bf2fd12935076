// MonthCalendarControl: ElmeTro.WinControl 的月历控件, 主窗口与选项窗口的日历
using System.Windows.Forms;

namespace ElmeTro.WinControl
{
    /// <summary>
    /// Adds no behaviour of its own; every feature comes from MonthCalendar.
    /// </summary>
    public class MonthCalendarControl : MonthCalendar
    {
        public MonthCalendarControl()
        {
        }
    }
}
