// 主窗口的测试: FrmWorkLogMain 如 Main 所建, 每个测试用新的数据库
using System;
using System.Collections.Generic;
using System.Data;
using System.Media;
using System.Windows.Forms;
using ElmeTro.WinControl;
using ElmeTro.WorkLog.DAL;
using ElmeTro.WorkLog.IDAL;
using ElmeTro.WorkLog.Modal;
using Xunit;

namespace ElmeTro.WorkLog.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// The caption placeholder that File &gt; New puts in the caption box.
        /// </summary>
        private const string NewCaption = "新工作日志,请输入标题!";
        private DateTime m_Today = DateTime.Today;

        public MainWindowTests()
        {
            TestDb.Create();
        }

        /// <summary>
        /// Column 1 of each list row holds the task caption.
        /// </summary>
        private static string[] ListCaptions(MainForm _Main)
        {
            List<string> vCaptions = new List<string>();
            foreach (ListViewItem vItem in _Main.Get<ListView>("ltvTask").Items)
            {
                vCaptions.Add(vItem.SubItems[1].Text);
            }
            return vCaptions.ToArray();
        }

        /// <summary>
        /// Reads the first stored task; the tests that call it keep just one task.
        /// </summary>
        private static DataRow SavedTask()
        {
            ITask vTask = new Task();
            return vTask.GetTasks().Tables["Tasks"].Rows[0];
        }

        [Fact]
        public void StartFillsTypesCalendarTreeAndTodaysList()
        {
            // Day 1 of this month, or day 2 when today is the 1st, so vOther differs from today
            // yet falls in the same month. For example, on the 1st it is the 2nd. Both tasks
            // therefore sit under one month node with two day nodes.
            DateTime vOther = new DateTime(m_Today.Year, m_Today.Month, m_Today.Day == 1 ? 2 : 1);
            MainForm.AddTask("今天", m_Today, 1, 0);
            MainForm.AddTask("另一天", vOther, 2, 1);
            using (MainForm vMain = new MainForm())
            {
                // The five types come from the rows the script seeds.
                Assert.Equal(5, vMain.Get<ComboBox>("cmbTaskType").Items.Count);
                Assert.Contains(m_Today, vMain.Get<MonthCalendarControl>("monthcal").BoldedDates);
                Assert.Contains(vOther, vMain.Get<MonthCalendarControl>("monthcal").BoldedDates);
                // The tree nests year, month and day nodes, labelled with the number followed by 年
                // or 月.
                TreeNode vYear = vMain.Get<TreeView>("trTask").Nodes[0];
                Assert.Equal(m_Today.Year + "年", vYear.Text);
                Assert.Equal(m_Today.Month + "月", vYear.Nodes[0].Text);
                Assert.Equal(2, vYear.Nodes[0].Nodes.Count);
                // Only today's task is listed, and the first listed task is loaded into the
                // editor.
                Assert.Equal(new string[] { "今天" }, ListCaptions(vMain));
                Assert.Equal("今天", vMain.Get<TextBox>("txtCaption").Text);
                // Checks that the menu drawing set up at start reached the New item.
                Assert.True(vMain.Get<MenuItem>("miFileNew").OwnerDraw);
            }
        }

        [Fact]
        public void NewTaskClearsTheForm()
        {
            MainForm.AddTask("今天", m_Today, 2, 0);
            using (MainForm vMain = new MainForm())
            {
                // New leaves an unsaved task: number 0, empty content, today's date, type 1, and
                // the reckon date taken from the calendar's selection start.
                vMain.Click("miFileNew_Click");
                TextBox vCaption = vMain.Get<TextBox>("txtCaption");
                Assert.Equal(NewCaption, vCaption.Text);
                Assert.Equal("0", vMain.Get<Label>("lbltaskNO").Text);
                Assert.Equal("", vMain.Get<RichTextBox>("rchContent").Text);
                Assert.Equal(m_Today, DateTime.Parse(vMain.Get<TextBox>("txtDate").Text));
                Assert.Equal(1, vMain.Get<ComboBox>("cmbTaskType").SelectedValue);
                Assert.Equal(vMain.Get<MonthCalendarControl>("monthcal").SelectionStart, vMain.Get<DateTimePicker>("dtpReckonDate").Value);
            }
        }

        [Fact]
        public void ToolbarSaveAddsTheTaskAndShowsItInListAndTree()
        {
            using (MainForm vMain = new MainForm())
            {
                vMain.Toolbar("toolBarNew");
                vMain.Get<TextBox>("txtCaption").Text = "新任务";
                vMain.Get<RichTextBox>("rchContent").Text = "it's done";
                // Saving a new task through the toolbar stores the content as RTF with the
                // apostrophe written as "<@>", so "it's done" becomes "it<@>s done". The box still
                // shows the plain text afterwards.
                vMain.Toolbar("toolBarSave");
                Assert.Equal("新任务", SavedTask()["TaskCaption"]);
                string vContent = (string)SavedTask()["TaskContent"];
                Assert.StartsWith("{\\rtf", vContent);
                Assert.Contains("it<@>s done", vContent);
                Assert.Equal(new string[] { "新任务" }, ListCaptions(vMain));
                TreeNode vDay = vMain.Get<TreeView>("trTask").Nodes[0].Nodes[0].Nodes[0];
                // Task nodes under a day read "caption [percent%]", here 0% for a new task.
                Assert.Equal("新任务 [0%]", vDay.Nodes[0].Text);
                Assert.Equal("it's done", vMain.Get<RichTextBox>("rchContent").Text.TrimEnd());
            }
        }

        [Fact]
        public void MenuSaveUpdatesTheShownTask()
        {
            MainForm.AddTask("旧标题", m_Today, 7, 0);
            using (MainForm vMain = new MainForm())
            {
                vMain.Get<TextBox>("txtCaption").Text = "";
                // With the caption cleared, saving answers up to two dialogs with OK. The last
                // dialog's text must be the empty-caption message, and the stored caption must
                // stay unchanged.
                Assert.Equal("标题不能为空,请输入!", MainForm.Answer(delegate { vMain.Click("miFileSave_Click"); }, MainForm.Press(DialogResult.OK), MainForm.Press(DialogResult.OK)));
                Assert.Equal("旧标题", SavedTask()["TaskCaption"]);
                vMain.Get<TextBox>("txtCaption").Text = "新标题";
                vMain.Click("miFileSave_Click");
                // A valid save of the shown task updates its row: the caption changes, type 7 is
                // kept, and the count stays 1.
                Assert.Equal("新标题", SavedTask()["TaskCaption"]);
                Assert.Equal(7, Convert.ToInt32(SavedTask()["TaskType"]));
                Assert.Equal(1, new Task().GetCount());
            }
        }

        [Fact]
        public void SaveChecksItsInputFirst()
        {
            using (MainForm vMain = new MainForm())
            {
                TextBox vCaption = vMain.Get<TextBox>("txtCaption");
                RichTextBox vContent = vMain.Get<RichTextBox>("rchContent");
                ComboBox vType = vMain.Get<ComboBox>("cmbTaskType");
                // IsInvalid returns the first failed check's message, or "y" when everything
                // passes. Caption, caption length, content and reminder time are checked in that
                // order; the type check is shown last, with everything else valid.
                Assert.Equal("标题不能为空,请输入!", vMain.Call("IsInvalid"));
                vCaption.Text = new string('长', 101);
                // 101 characters of '长' exceed the limit that the message calls 100 bytes.
                Assert.Equal("标题内容不能大于100个字节", vMain.Call("IsInvalid"));
                vCaption.Text = "标题";
                Assert.Equal("请输入任务内容!", vMain.Call("IsInvalid"));
                vContent.Text = "内容";
                vMain.Get<CheckBox>("chkAlarm").Checked = true;
                vMain.Get<TextBox>("txtCompleteDate").Text = DateTime.Now.AddMinutes(-1).ToString();
                // With the reminder box checked, txtCompleteDate holds the reminder time. A minute
                // ago is refused, and an hour ahead passes.
                Assert.Equal("提醒时间不能小于当前时间！", vMain.Call("IsInvalid"));
                vMain.Get<TextBox>("txtCompleteDate").Text = DateTime.Now.AddHours(1).ToString();
                Assert.Equal("y", vMain.Call("IsInvalid"));
                // Unbinding the combo box and clearing its text leaves no type chosen.
                vType.DataSource = null;
                vType.Text = "";
                Assert.Equal("请选择任务类别!", vMain.Call("IsInvalid"));
            }
        }

        [Fact]
        public void OpenReloadsTheSelectedDay()
        {
            using (MainForm vMain = new MainForm())
            {
                // Added after the window loaded, the task appears only once Open reloads the
                // selected day.
                MainForm.AddTask("后来加的", m_Today, 1, 0);
                vMain.Click("miFileOpen_Click");
                Assert.Equal(new string[] { "后来加的" }, ListCaptions(vMain));
                Assert.Equal("后来加的", vMain.Get<TextBox>("txtCaption").Text);
            }
        }

        [Fact]
        public void CalendarListsTheDayAndUnfinishedOlderTasks()
        {
            DateTime vDay = m_Today.AddDays(-3);
            MainForm.AddTask("当天", vDay, 1, 1);
            MainForm.AddTask("未完成", vDay.AddDays(-5), 1, 0.5f);
            MainForm.AddTask("已完成", vDay.AddDays(-5), 1, 1);
            using (MainForm vMain = new MainForm())
            {
                // Invokes the handler directly with a one-day range three days back. The 50% task
                // from eight days back is listed; the finished one from the same day is not.
                vMain.Call("monthcal_DateSelected", vMain.Get<MonthCalendarControl>("monthcal"), new DateRangeEventArgs(vDay, vDay));
                Assert.Equal(new string[] { "当天", "未完成" }, ListCaptions(vMain));
            }
        }

        [Fact]
        public void TreeDayNodeListsItsTasksAndATaskNodeShowsTheTask()
        {
            DateTime vDay = m_Today.AddDays(-3);
            MainForm.AddTask("树上的", vDay, 1, 1);
            using (MainForm vMain = new MainForm())
            {
                TreeView vTree = vMain.Get<TreeView>("trTask");
                // As the only task, it makes this the first year, month and day node. Selecting
                // the day fills in its task nodes, and selecting a task node after New loads that
                // task again.
                TreeNode vDayNode = vTree.Nodes[0].Nodes[0].Nodes[0];
                vMain.Call("trTask_AfterSelect", vTree, new TreeViewEventArgs(vDayNode));
                Assert.Equal("树上的 [100%]", vDayNode.Nodes[0].Text);
                vMain.Click("miFileNew_Click");
                vMain.Call("trTask_AfterSelect", vTree, new TreeViewEventArgs(vDayNode.Nodes[0]));
                Assert.Equal("树上的", vMain.Get<TextBox>("txtCaption").Text);
            }
        }

        [Fact]
        public void ListItemShowsItsTaskAndIconsFollowTypeDateAndDone()
        {
            MainForm.AddTask("普通", m_Today, 1, 0);
            MainForm.AddTask("紧急", m_Today.AddDays(-2), 2, 0);
            using (MainForm vMain = new MainForm())
            {
                ListView vList = vMain.Get<ListView>("ltvTask");
                // The unfinished task from two days back is listed with today's task, after it.
                Assert.Equal(new string[] { "普通", "紧急" }, ListCaptions(vMain));
                // The older type-2 task at 0% gets icon 5.
                Assert.Equal(5, vList.Items[1].ImageIndex);
                vList.Items[1].Selected = true;
                // Activating the selected item loads it, including its type number 2.
                vMain.Call("ltvTask_ItemActivate", vList, EventArgs.Empty);
                Assert.Equal("紧急", vMain.Get<TextBox>("txtCaption").Text);
                Assert.Equal(2, vMain.Get<ComboBox>("cmbTaskType").SelectedValue);

                // GetIco takes type, percent and date. For type 7, tomorrow at 50% gives 10,
                // yesterday at 50% gives 11, and yesterday at 100% gives 12. Type 42 at 0% today
                // gives 20.
                Assert.Equal(10, vMain.Call("GetIco", 7, 50f, m_Today.AddDays(1)));
                Assert.Equal(11, vMain.Call("GetIco", 7, 50f, m_Today.AddDays(-1)));
                Assert.Equal(12, vMain.Call("GetIco", 7, 100f, m_Today.AddDays(-1)));
                Assert.Equal(20, vMain.Call("GetIco", 42, 0f, m_Today));
            }
        }

        [Fact]
        public void TrackBarAndPercentBoxFollowEachOther()
        {
            using (MainForm vMain = new MainForm())
            {
                TrackBar vBar = vMain.Get<TrackBar>("trbTaskPercent");
                NumberTextBox vPercent = vMain.Get<NumberTextBox>("txtTaskPercent");
                // Typing 40 moves the track bar to 40 but leaves the completion time empty.
                // Scrolling to 100 writes "100" back and fills the completion time with the
                // current time, which cannot be later than the check.
                vPercent.Text = "40";
                Assert.Equal(40, vBar.Value);
                Assert.Equal("", vMain.Get<TextBox>("txtCompleteDate").Text);
                vBar.Value = 100;
                vMain.Call("trbTaskPercent_Scroll", vBar, EventArgs.Empty);
                Assert.Equal("100", vPercent.Text);
                Assert.True(DateTime.Now >= DateTime.Parse(vMain.Get<TextBox>("txtCompleteDate").Text));
            }
        }

        [Fact]
        public void ReminderIsSavedThenOkSnoozesFiveMinutesAndCancelDropsIt()
        {
            using (MainForm vMain = new MainForm())
            {
                CheckBox vAlarm = vMain.Get<CheckBox>("chkAlarm");
                TextBox vWhen = vMain.Get<TextBox>("txtCompleteDate");
                vMain.Get<TextBox>("txtCaption").Text = "开会";
                vMain.Get<RichTextBox>("rchContent").Text = "三楼";
                vAlarm.Checked = true;
                Assert.True(vWhen.Enabled);
                // Ticking the reminder box enables the time box and relabels it; the label text is
                // matched as it stands.
                Assert.Equal("提配时间：", vMain.Get<Label>("lblCompleteDate").Text);
                DateTime vTime = m_Today.AddDays(1);
                vWhen.Text = vTime.ToString();
                vMain.Toolbar("toolBarSave");
                // TaskAlarmList holds the tasks with pending reminders. Saving adds this one with
                // the chosen time, and Open's reload must not add it twice.
                IList<TaskInfo> vAlarms = vMain.Get<IList<TaskInfo>>("TaskAlarmList");
                Assert.Equal("开会", vAlarms[0].TaskCaption);
                Assert.Equal(vTime, vAlarms[0].TaskCompleteDate);
                vMain.Click("miFileOpen_Click");
                Assert.Single(vAlarms);
                // A reminder due tomorrow raises no dialog, so Answer returns null and the list is
                // unchanged.
                Assert.Null(MainForm.Answer(delegate { vMain.Call("SetAlarm"); }, MainForm.Press(DialogResult.Cancel)));
                Assert.Single(vAlarms);

                // The start of the current hour minus a minute, which is always in the past. At
                // 14:37 it is 13:59; at 00:10 it is 23:59 of yesterday.
                DateTime vDue = DateTime.Today.AddHours(DateTime.Now.Hour).AddMinutes(-1);
                vAlarms[0].TaskCompleteDate = vDue;
                string vMessage = MainForm.Answer(delegate { vMain.Call("SetAlarm"); }, MainForm.Press(DialogResult.OK));
                // OK on the due reminder pushes it five minutes later and keeps it. The message is
                // the type name in brackets, the caption, and the snooze question.
                Assert.Equal("[普通任务] 开会,是否5分钟后再提示?", vMessage);
                Assert.Equal(vDue.AddMinutes(5), vAlarms[0].TaskCompleteDate);
                vAlarms[0].TaskCompleteDate = vDue;
                // Cancel on the same due reminder drops it from the list.
                MainForm.Answer(delegate { vMain.Call("SetAlarm"); }, MainForm.Press(DialogResult.Cancel));
                Assert.Empty(vAlarms);
            }
        }

        [Fact]
        public void ChimeFileIsFoundAndPlays()
        {
            using (MainForm vMain = new MainForm())
            {
                // The player's file must exist on disk, and SoundPlay(2) must run without
                // throwing.
                SoundPlayer vPlayer = vMain.Get<SoundPlayer>("soundPlayer");
                Assert.True(System.IO.File.Exists(vPlayer.SoundLocation));
                vMain.Call("SoundPlay", 2);
            }
        }
    }
}
