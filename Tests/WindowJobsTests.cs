// 主窗口其余工作的测试: 任务明细, 所有日志, 导出导入, 复制剪切粘贴, 格式栏, 关于, 托盘, 选项, 退出
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ElmeTro.WinControl;
using ElmeTro.WorkLog.DAL;
using ElmeTro.WorkLog.IDAL;
using Xunit;

namespace ElmeTro.WorkLog.Tests
{
    public class WindowJobsTests
    {
        /// <summary>
        /// The exit confirmation shown both by the tray menu's Exit and by File &gt; Exit.
        /// </summary>
        private const string ExitPrompt = "如果现在退出，有些任务将无法执行，是否退出？";

        public WindowJobsTests()
        {
            TestDb.Create();
        }

        /// <summary>
        /// The tests that use this keep a single task, so the first row is that task.
        /// </summary>
        private static int TaskNO()
        {
            ITask vTask = new Task();
            return Convert.ToInt32(vTask.GetTasks().Tables["Tasks"].Rows[0]["TaskNO"]);
        }

        private static DataTable SavedSubs(int _TaskNO)
        {
            ITaskSub vSub = new TaskSub();
            return vSub.GetTaskSub(_TaskNO).Tables["TaskSub"];
        }

        [Fact]
        public void TaskDetailsAddCancelAndSaveReachTheTaskSubTable()
        {
            MainForm.AddTask("有明细", DateTime.Today, 1, 0);
            using (MainForm vMain = new MainForm())
            {
                int vNO = TaskNO();
                // Switches to the details grid page before its buttons are used.
                vMain.Get<TabControl>("tab_taskSub").SelectedTab = vMain.Get<TabPage>("tp_SubDataGrid");
                // The view over the shown task's detail rows. Rows saved from it land under that
                // task's number, as SavedSubs(vNO) reads them back.
                DataView vRows = vMain.Get<DataView>("dv_TaskSub");
                vMain.Click("btn_Add_Click");
                vRows[0]["TaskSubCaption"] = "第一步";
                vMain.Click("btn_Save_Click");
                Assert.Equal("第一步", SavedSubs(vNO).Rows[0]["TaskSubCaption"]);

                vMain.Click("btn_Add_Click");
                Assert.Equal(2, vRows.Count);
                // Cancel discards the added row that was never saved, leaving the saved one.
                vMain.Click("btn_Cancel_Click");
                Assert.Single(vRows);

                vRows[0]["TaskSubContent"] = "改过";
                vMain.Click("btn_Save_Click");
                Assert.Equal("改过", SavedSubs(vNO).Rows[0]["TaskSubContent"]);
                // A row deleted in the view is removed from the table on the next save.
                vRows[0].Delete();
                vMain.Click("btn_Save_Click");
                Assert.Empty(SavedSubs(vNO).Rows);
            }
        }

        [Fact]
        public void AllTasksShowsEveryTaskInItsGrid()
        {
            MainForm.AddTask("甲", DateTime.Today, 1, 0);
            MainForm.AddTask("乙", DateTime.Today.AddDays(-40), 2, 1);
            using (MainForm vMain = new MainForm())
            {
                int vRows = -1;
                // The all-tasks window is modal; the answer reads its grid's row count and closes
                // it. Both tasks count, including the finished one from 40 days ago that the day
                // list would not show.
                MainForm.Answer(delegate { vMain.Toolbar("toolBarAllTask"); }, delegate(Form _All)
                {
                    DataGrid vGrid = (DataGrid)_All.Controls[0];
                    vRows = ((DataTable)vGrid.DataSource).Rows.Count;
                    _All.Close();
                });
                Assert.Equal(2, vRows);
            }
        }

        [Fact]
        public void ExportWritesTheShownTaskAndImportReadsItBack()
        {
            ElmeTro.WorkLog.Modal.TaskInfo vTask = MainForm.AddTask("导出", new DateTime(2026, 3, 5), 1, 1);
            // In a fresh database the first task gets number 1. Setting it lets UpdateTask store
            // the Res value that the export writes.
            vTask.TaskNo = 1;
            vTask.Res = "纸";
            new Task().UpdateTask(vTask);
            using (MainForm vMain = new MainForm())
            {
                // Clears leftovers from earlier runs, so the next check can see that exporting
                // while no task is shown opens no dialog and creates no folder.
                if (Directory.Exists("Export"))
                {
                    Directory.Delete("Export", true);
                }
                Assert.Null(MainForm.Answer(delegate { vMain.Toolbar("toolBarExport"); }, MainForm.Press(DialogResult.OK)));
                Assert.False(Directory.Exists("Export"));
                // Selecting 2026-03-05 loads the task, whose content is then replaced with two
                // lines.
                vMain.Call("monthcal_DateSelected", vMain.Get<MonthCalendarControl>("monthcal"), new DateRangeEventArgs(new DateTime(2026, 3, 5), new DateTime(2026, 3, 5)));
                vMain.Get<RichTextBox>("rchContent").Text = "line one\nline two";
                // The file is named from the caption and the date as yyyyMMdd, under Export in the
                // working directory.
                string vFile = Path.Combine("Export", "导出20260305.txt");
                File.Delete(vFile);
                string vMessage = MainForm.Answer(delegate { vMain.Toolbar("toolBarExport"); }, MainForm.Press(DialogResult.OK));
                Assert.Equal("操作成功,文件保存至\n" + vFile, vMessage);
                // The lines are the caption, the date as yyyy-MM-dd, Res, an empty line, the
                // content lines, and a final empty line.
                Assert.Equal(new string[] { "导出", "2026-03-05", "纸", "", "line one", "line two", "" }, File.ReadAllLines(vFile));

                // Mono 的文件对话框优先用存在的 InitialDirectory, 不用 ~/.mono/mwf_config 记住的 (可能已删除的) 文件夹
                vMain.Get<OpenFileDialog>("openFileDialog1").InitialDirectory = Directory.GetCurrentDirectory();
                // Importing fills the editor from the file as an unsaved task, so the number shown
                // is 0.
                MainForm.Answer(delegate { vMain.Toolbar("toolBarImport"); }, MainForm.OpenFile(Path.GetFullPath(vFile)));
                Assert.Equal("0", vMain.Get<Label>("lbltaskNO").Text);
                Assert.Equal("导出", vMain.Get<TextBox>("txtCaption").Text);
                Assert.Equal("纸", vMain.Get<TextBox>("txtRes").Text);
                Assert.Contains("line two", vMain.Get<RichTextBox>("rchContent").Text);

                // A second line that is not a date makes the import fail. The file dialog is
                // answered first and then the error box, whose text is returned.
                File.WriteAllText("bad.txt", "标题\n不是日期\n");
                vMessage = MainForm.Answer(delegate { vMain.Click("mi_Import_Click"); }, MainForm.OpenFile(Path.GetFullPath("bad.txt")), MainForm.Press(DialogResult.OK));
                Assert.StartsWith("操作失败,请检查! 出错原因如下:\n\t1、文件格式不对", vMessage);
            }
        }

        [Fact]
        public void CopyCutAndPasteGoToTheFocusedBox()
        {
            using (MainForm vMain = new MainForm())
            {
                TextBox vRes = vMain.Get<TextBox>("txtRes");
                // The edit menu works on the focused box, so the window is activated and the box
                // focused first. Pump then waits up to five seconds for each result while messages
                // are processed.
                vMain.Form.Activate();
                vRes.Text = "abc";
                vRes.Focus();
                vRes.SelectAll();
                vMain.Get<MenuItem>("miEditCopy").PerformClick();
                MainForm.Pump(() => Clipboard.GetText() == "abc");
                // With the caret after "abc", pasting appends to give "abcabc"; cutting the first
                // three characters then leaves "abc".
                vRes.Select(3, 0);
                vMain.Get<MenuItem>("EditMenuPaste").PerformClick();
                MainForm.Pump(() => vRes.Text == "abcabc");
                Assert.Equal("abcabc", vRes.Text);
                vRes.Select(0, 3);
                vMain.Get<MenuItem>("miEditCut").PerformClick();
                MainForm.Pump(() => vRes.Text == "abc");
                Assert.Equal("abc", vRes.Text);
            }
        }

        [Fact]
        public void RichTextBarFormatsTheSelection()
        {
            using (MainForm vMain = new MainForm())
            {
                RichTextBox vContent = vMain.Get<RichTextBox>("rchContent");
                vContent.Text = "一\n二\n三";
                vContent.SelectAll();
                vMain.Click("btn_Bold_Click");
                Assert.True(vContent.SelectionFont.Bold);
                vMain.Click("btn_Italics_Click");
                Assert.True(vContent.SelectionFont.Italic);
                vMain.Click("btn_Underline_Click");
                Assert.True(vContent.SelectionFont.Underline);
                vMain.Click("btn_Normal_Click");
                Assert.Equal(System.Drawing.FontStyle.Regular, vContent.SelectionFont.Style);
                vMain.Click("btn_AlignCenter_Click");
                Assert.Equal(HorizontalAlignment.Center, vContent.SelectionAlignment);
                vMain.Click("btn_AlignRight_Click");
                Assert.Equal(HorizontalAlignment.Right, vContent.SelectionAlignment);
                vMain.Click("btn_AlignLeft_Click");
                Assert.Equal(HorizontalAlignment.Left, vContent.SelectionAlignment);
                // In "一\n二\n三", offsets 2 to 4 cover "二", a newline and "三", so only the last two
                // lines are numbered.
                vContent.Select(2, 3);
                vMain.Click("btn_insertorderedlist_Click");
                Assert.Equal(new string[] { "一", "1. 二", "2. 三" }, vContent.Lines);
            }
        }

        [Fact]
        public void AboutShowsTheVersionHistory()
        {
            using (MainForm vMain = new MainForm())
            {
                vMain.Click("miHelpAbout_Click");
                FrmAbout vAbout = MainForm.OpenForm<FrmAbout>();
                RichTextBox vText = (RichTextBox)typeof(FrmAbout).GetField("RCH_Text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vAbout);
                // The About text opens with a ===== rule and holds a version line.
                Assert.StartsWith("=====", vText.Text);
                Assert.Contains("WorkLog 1.10 2006-06-08:", vText.Text);
                vAbout.Close();
            }
        }

        [Fact]
        public void TrayDoubleClickHidesAndShowsAndClosingOnlyHides()
        {
            using (MainForm vMain = new MainForm())
            {
                // Double-clicking the tray icon toggles the window. Closing only hides it, and
                // Cancel on the exit prompt keeps the form alive.
                vMain.Click("notifyTask_DoubleClick");
                Assert.False(vMain.Form.Visible);
                vMain.Click("notifyTask_DoubleClick");
                Assert.True(vMain.Form.Visible);
                vMain.Form.Close();
                Assert.False(vMain.Form.Visible);
                Assert.False(vMain.Form.IsDisposed);
                string vMessage = MainForm.Answer(delegate { vMain.Get<MenuItem>("AppMenuExit").PerformClick(); }, MainForm.Press(DialogResult.Cancel));
                Assert.Equal(ExitPrompt, vMessage);
                Assert.False(vMain.Form.IsDisposed);
            }
        }

        [Fact]
        public void OptionsOpensTheSettingForm()
        {
            using (MainForm vMain = new MainForm())
            {
                vMain.Get<MenuItem>("miToolOption").PerformClick();
                FrmSetting vSetting = MainForm.OpenForm<FrmSetting>();
                // The setting form's first control is a calendar.
                Assert.IsType<MonthCalendarControl>(vSetting.Controls[0]);
                vSetting.Close();
            }
        }

        [Fact]
        public void ExitAsksThenExits()
        {
            using (MainForm vMain = new MainForm())
            {
                // OK on the exit prompt disposes the main form.
                string vMessage = MainForm.Answer(delegate { vMain.Get<MenuItem>("miFileExit").PerformClick(); }, MainForm.Press(DialogResult.OK));
                Assert.Equal(ExitPrompt, vMessage);
                Assert.True(vMain.Form.IsDisposed);
            }
        }
    }
}
