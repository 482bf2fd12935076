// IWorkLog: WorkLog 表的数据访问接口, 由 ElmeTro.WorkLog.DAL.WorkLog 实现
using System;
using ElmeTro.WorkLog.Modal;

namespace ElmeTro.WorkLog.IDAL
{
    public interface IWorkLog
    {
        int GetCount();
        WorkLogInfo[] GetWorkLogs();
        bool UpdateWorkLog(WorkLogInfo _WorkLogInfo);
        /// <summary>
        /// The tests read and delete an entry by the same LogDate they added it with, time of day
        /// included.
        /// </summary>
        bool DeleteWorkLog(DateTime _LogDate);
        WorkLogInfo GetWorkLog(DateTime _LogDate);
        int AddWorkLog(WorkLogInfo _WorkLogInfo);
    }
}
