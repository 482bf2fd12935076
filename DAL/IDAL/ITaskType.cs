// ITaskType: TaskType 表的数据访问接口, 由 ElmeTro.WorkLog.DAL.TaskType 实现
using System.Data;
using ElmeTro.WorkLog.Modal;

namespace ElmeTro.WorkLog.IDAL
{
    public interface ITaskType
    {
        /// <summary>
        /// The tests expect 1 when the type is added and 0 when its TypeName is empty; GetTaskType
        /// returns null for number 0.
        /// </summary>
        int AddTaskTypeType(TaskTypeInfo _TaskTypeInfo);
        bool DeleteTaskType(int _TaskTypeNO);
        int GetCount();
        DataSet GetTaskTypes();
        TaskTypeInfo GetTaskType(int _TaskTypeNO);
        bool UpdateTaskType(TaskTypeInfo _TaskTypeInfo);
    }
}
