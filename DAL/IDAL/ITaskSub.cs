// ITaskSub: TaskSub 表的数据访问接口, 由 ElmeTro.WorkLog.DAL.TaskSub 实现
using System.Data;

namespace ElmeTro.WorkLog.IDAL
{
    /// <summary>
    /// Subitems are read and written as a DataSet holding a table named TaskSub.
    /// </summary>
    public interface ITaskSub
    {
        DataSet GetTaskSub(int p_intTaskNO);
        int UpdateTaskSub(DataSet p_DataSet);
    }
}
