// ITask: Task 表的数据访问接口, 由 ElmeTro.WorkLog.DAL.Task 实现
using System;
using System.Collections.Generic;
using ElmeTro.WorkLog.Modal;

namespace ElmeTro.WorkLog.IDAL
{
    public interface ITask
    {
        bool UpdateTask(TaskInfo _TaskInfo);
        IList<DateTime> GetDates();
        /// <summary>
        /// The tests expect tasks whose date-to-reckon-date span covers the day, plus older
        /// unfinished ones, and none that start later.
        /// </summary>
        IList<TaskInfo> GetTasksByDay(DateTime _TaskDate);
        System.Data.DataSet GetTasks();
        /// <summary>
        /// The tests expect false when no task has that date.
        /// </summary>
        bool DeleteTask(DateTime _TaskDate);
        bool DeleteTask(int _TaskNO);
        int AddTask(TaskInfo _TaskInfo);
        int GetCount();
    }
}
