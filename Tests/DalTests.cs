// DAL 的测试: 经 IDAL 接口调用, 每个测试用新的数据库
using System;
using System.Collections.Generic;
using System.Data;
using ElmeTro.WorkLog.DAL;
using ElmeTro.WorkLog.IDAL;
using ElmeTro.WorkLog.Modal;
using Xunit;

namespace ElmeTro.WorkLog.Tests
{
    public class DalTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor gives every test a
        /// database holding only the rows WorkLog.sql creates. The counts asserted below depend on
        /// that.
        /// </summary>
        public DalTests()
        {
            TestDb.Create();
        }

        /// <summary>
        /// Fills every field so AddTask accepts it: type 1, non-empty content and an empty Res.
        /// Only the caption, start day, reckon date and percent vary between tests.
        /// </summary>
        private static TaskInfo NewTask(string _Caption, DateTime _Day, DateTime _Reckon, float _Percent)
        {
            TaskInfo vTask = new TaskInfo();
            vTask.TaskDate = _Day;
            vTask.TaskCaption = _Caption;
            vTask.TaskType = 1;
            vTask.TaskContent = "内容";
            vTask.TaskPercent = _Percent;
            vTask.Res = "";
            vTask.TaskReckonDate = _Reckon;
            vTask.Date = _Day;
            return vTask;
        }

        [Fact]
        public void TaskCallsAddReadUpdateAndDelete()
        {
            ITask vTask = new Task();
            DateTime vDay = new DateTime(2026, 3, 5);
            // In the empty Tasks table, the first added task returns 1.
            Assert.Equal(1, vTask.AddTask(NewTask("甲", vDay, vDay, 0)));
            Assert.Equal(1, vTask.GetCount());
            Assert.Equal(new DateTime[] { vDay }, vTask.GetDates());
            // Counts this process's open file handles through /proc/self/fd, which exists only on
            // Linux. Two more GetDates calls must not raise the count, so each call has to release
            // what it opens.
            int vOpenFiles = System.IO.Directory.GetFileSystemEntries("/proc/self/fd").Length;
            vTask.GetDates();
            vTask.GetDates();
            Assert.InRange(System.IO.Directory.GetFileSystemEntries("/proc/self/fd").Length, 0, vOpenFiles);
            TaskInfo vRead = vTask.GetTasksByDay(vDay)[0];
            Assert.Equal("甲", vRead.TaskCaption);
            // The type name is expected to come back joined from the TaskType row numbered 1.
            Assert.Equal("普通任务", vRead.TaskTypeName);
            vRead.TaskCaption = "乙";
            vRead.TaskPercent = 0.5f;
            Assert.True(vTask.UpdateTask(vRead));
            DataRow vRow = vTask.GetTasks().Tables["Tasks"].Rows[0];
            Assert.Equal("乙", vRow["TaskCaption"]);
            // The 0.5f written through UpdateTask is read from the DataSet as 50, to three decimal
            // places, so the table holds the fraction times 100.
            Assert.Equal(50.0, Convert.ToDouble(vRow["TaskPercent"]), 3);
            Assert.True(vTask.DeleteTask(vRead.TaskNo));
            Assert.Equal(0, vTask.GetCount());
        }

        [Fact]
        public void TasksByDayHoldTheRangeAndUnfinishedOlderOnes()
        {
            ITask vTask = new Task();
            DateTime vDay = new DateTime(2026, 3, 10);
            // With the day 2026-03-10: the first task spans 03-08 to 03-11 and is done; the second
            // and third ran 03-01 to 03-02 at 30% and 100%; the last starts on 03-11.
            vTask.AddTask(NewTask("范围内", vDay.AddDays(-2), vDay.AddDays(1), 1));
            vTask.AddTask(NewTask("未完成", vDay.AddDays(-9), vDay.AddDays(-8), 0.3f));
            vTask.AddTask(NewTask("已完成", vDay.AddDays(-9), vDay.AddDays(-8), 1));
            vTask.AddTask(NewTask("以后", vDay.AddDays(1), vDay.AddDays(2), 0));
            List<string> vCaptions = new List<string>();
            foreach (TaskInfo vInfo in vTask.GetTasksByDay(vDay))
            {
                vCaptions.Add(vInfo.TaskCaption);
            }
            // Only the spanning task and the unfinished older one are expected, in the order they
            // were added.
            Assert.Equal(new string[] { "范围内", "未完成" }, vCaptions);
        }

        [Fact]
        public void TaskKeepsQuotesHashesAndReadsTheUnsetCompleteDateAs2001()
        {
            ITask vTask = new Task();
            DateTime vDay = new DateTime(2026, 3, 5);
            // The caption mixes an apostrophe, a hash and a quoted date-shaped text, to check that
            // it is stored and read back unchanged.
            vTask.AddTask(NewTask("It's #1 '12/10/2026 00:00:00'", vDay, vDay, 0));
            TaskInfo vRead = vTask.GetTasksByDay(vDay)[0];
            Assert.Equal("It's #1 '12/10/2026 00:00:00'", vRead.TaskCaption);
            // NewTask never sets TaskCompleteDate, and the value read back is expected to be
            // 2001-01-01.
            Assert.Equal(new DateTime(2001, 1, 1), vRead.TaskCompleteDate);
        }

        [Fact]
        public void TaskDeletesByDateAndRefusesInvalidTasks()
        {
            ITask vTask = new Task();
            DateTime vDay = new DateTime(2026, 3, 5);
            vTask.AddTask(NewTask("甲", vDay, vDay, 0));
            vTask.AddTask(NewTask("乙", vDay.AddDays(1), vDay.AddDays(1), 0));
            // A date with no tasks returns false. The date holding "甲" then returns true and
            // leaves only the next day.
            Assert.False(vTask.DeleteTask(vDay.AddDays(7)));
            Assert.True(vTask.DeleteTask(vDay));
            Assert.Equal(new DateTime[] { vDay.AddDays(1) }, vTask.GetDates());

            // Each rejected call here changes nothing, so the final count is still the single task
            // "乙". An empty caption or empty content makes AddTask return 0, type 0 makes
            // UpdateTask false, and number 0 makes DeleteTask false.
            Assert.Equal(0, vTask.AddTask(NewTask("", vDay, vDay, 0)));
            TaskInfo vNoContent = NewTask("丙", vDay, vDay, 0);
            vNoContent.TaskContent = "";
            Assert.Equal(0, vTask.AddTask(vNoContent));
            TaskInfo vNoType = NewTask("丁", vDay, vDay, 0);
            vNoType.TaskType = 0;
            Assert.False(vTask.UpdateTask(vNoType));
            Assert.False(vTask.DeleteTask(0));
            Assert.Equal(1, vTask.GetCount());
        }

        [Fact]
        public void TaskTypeCalls()
        {
            ITaskType vType = new TaskType();
            TaskTypeInfo vInfo = new TaskTypeInfo();
            // TypeNO is chosen by the caller. A count of 6 after one add means the script seeds
            // five types, and deleting brings it back to 5.
            vInfo.TypeNO = 20;
            vInfo.TypeName = "会议";
            vInfo.TypeColor = "Red";
            vInfo.PassWord = "";
            Assert.True(vInfo.IsValid());
            Assert.Equal(1, vType.AddTaskTypeType(vInfo));
            Assert.Equal(6, vType.GetCount());
            vInfo.TypeName = "例会";
            // The name and completion flag change, while the colour set at insert must survive the
            // update.
            vInfo.IsComplete = true;
            Assert.True(vType.UpdateTaskType(vInfo));
            TaskTypeInfo vRead = vType.GetTaskType(20);
            Assert.Equal("例会", vRead.TypeName);
            Assert.Equal("Red", vRead.TypeColor);
            Assert.True(vRead.IsComplete);
            Assert.Equal(6, vType.GetTaskTypes().Tables["TaskType"].Rows.Count);
            Assert.True(vType.DeleteTaskType(20));
            Assert.Equal(5, vType.GetCount());

            // An empty TypeName makes IsValid false, and both add and update refuse the type.
            vInfo.TypeName = "";
            Assert.False(vInfo.IsValid());
            Assert.Equal(0, vType.AddTaskTypeType(vInfo));
            Assert.False(vType.UpdateTaskType(vInfo));
            Assert.Null(vType.GetTaskType(0));
        }

        [Fact]
        public void PlanCalls()
        {
            IPlan vPlan = new Plan();
            PlanInfo vInfo = new PlanInfo();
            // The Plan table starts empty, so after one add the count is 1 and GetPlans()[0] is
            // this plan.
            vInfo.PlanNO = 1;
            vInfo.PlanName = "计划";
            vInfo.PlanColor = "Blue";
            Assert.Equal(1, vPlan.AddPlan(vInfo));
            vInfo.PlanName = "新计划";
            Assert.True(vPlan.UpdatePlan(vInfo));
            Assert.Equal("新计划", vPlan.GetPlan(1).PlanName);
            Assert.Equal("Blue", vPlan.GetPlans()[0].PlanColor);
            Assert.Equal(1, vPlan.GetCount());
            Assert.True(vPlan.DeletePlan(1));
            Assert.Equal(0, vPlan.GetCount());

            // The plan was deleted above, and an empty colour now makes AddPlan return 0.
            vInfo.PlanColor = "";
            Assert.Equal(0, vPlan.AddPlan(vInfo));
            Assert.False(vPlan.UpdatePlan(vInfo));
        }

        [Fact]
        public void WorkLogCalls()
        {
            IWorkLog vLog = new ElmeTro.WorkLog.DAL.WorkLog();
            WorkLogInfo vInfo = new WorkLogInfo();
            vInfo.NO = 1;
            vInfo.LogDate = new DateTime(2026, 3, 5, 9, 30, 0);
            vInfo.LogCaption = "日志";
            // 0.25 is exact in binary, so the float read back can be compared with plain equality.
            vInfo.LogPercent = 0.25f;
            vInfo.LogRemark = "备注";
            Assert.Equal(1, vLog.AddWorkLog(vInfo));
            vInfo.LogCaption = "新日志";
            Assert.True(vLog.UpdateWorkLog(vInfo));
            WorkLogInfo vRead = vLog.GetWorkLog(vInfo.LogDate);
            Assert.Equal("新日志", vRead.LogCaption);
            Assert.Equal(0.25f, vRead.LogPercent);
            Assert.Equal(vInfo.LogDate, vLog.GetWorkLogs()[0].LogDate);
            Assert.Equal(1, vLog.GetCount());
            Assert.True(vLog.DeleteWorkLog(vInfo.LogDate));
            Assert.Equal(0, vLog.GetCount());
        }

        [Fact]
        public void TaskSubRowsAreAddedChangedAndDeleted()
        {
            ITaskSub vSub = new TaskSub();
            // Task number 3 has no rows yet, but the returned "TaskSub" table already has the
            // columns that Rows.Add fills in order: task number, time, a number, caption, content
            // and an empty last value.
            DataSet vData = vSub.GetTaskSub(3);
            DataTable vTable = vData.Tables["TaskSub"];
            DateTime vFirst = new DateTime(2026, 3, 5, 8, 0, 0);
            vTable.Rows.Add(3, vFirst, 30, "一", "内容一", "");
            vTable.Rows.Add(3, vFirst.AddHours(1), 10, "二", "内容二", "");
            // The return value counts rows written: here, two inserts.
            Assert.Equal(2, vSub.UpdateTaskSub(vData));

            vData = vSub.GetTaskSub(3);
            vTable = vData.Tables["TaskSub"];
            // On reload "二", the later row with the smaller number, comes first, so rows do not
            // come back in insertion order.
            Assert.Equal("二", vTable.Rows[0]["TaskSubCaption"]);
            vTable.Rows[0]["TaskSubContent"] = "改过";
            vTable.Rows[1].Delete();
            // GetChanges passes only the edited row and the deleted row, so 2 counts one update
            // and one delete.
            Assert.Equal(2, vSub.UpdateTaskSub(vData.GetChanges()));

            vTable = vSub.GetTaskSub(3).Tables["TaskSub"];
            Assert.Equal(1, vTable.Rows.Count);
            Assert.Equal("改过", vTable.Rows[0]["TaskSubContent"]);
            // Task 4 is expected to see none of task 3's rows.
            Assert.Equal(0, vSub.GetTaskSub(4).Tables["TaskSub"].Rows.Count);
        }
    }
}
