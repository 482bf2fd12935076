/*
 * Reads and saves the sub-items of a task in the TaskSub table through DataSets. GetTaskSub fills
 * a DataTable named TaskSub with one task's sub-items, ordered by caption descending.
 * UpdateTaskSub hands an edited DataSet to the static DbHelper.UpdateDataSet, together with a
 * SELECT over the whole table and the same table name, so a DataSet from GetTaskSub can be passed
 * back to it.
 */
using System;
using System.Data.OleDb;
using System.Data;

using ElmeTro.WorkLog.IDAL;

namespace ElmeTro.WorkLog.DAL
{
    /// <summary>
    /// 对应TaskSub表的数据操作层
    /// </summary>
    public class TaskSub:ITaskSub
    {
        public TaskSub()
        { 
            
        }

        #region 根据TaskNO获取对应任务的子项
        /// <summary>
        /// 根据TaskNO获取对应任务的子项
        /// </summary>
        /// <param name="p_intTaskNO">任务编号</param>
        /// <returns>该任务的子项</returns>
        public DataSet GetTaskSub(int p_intTaskNO)
        {
            //得到任务子项的SQL语句
            string sql = "SELECT TaskSub.TaskNO, TaskSub.TaskSubDate, TaskSub.TaskSpanTime, TaskSub.TaskSubCaption, TaskSub.TaskSubContent,TaskSub.TaskSubRes "
                         + "FROM TaskSub "
                         + "WHERE "
                         + " TaskSub.TaskNO = " + p_intTaskNO.ToString() + " "
                         + "Order by TaskSub.TaskSubCaption desc ";

            DbHelper vHelper = null;
            OleDbConnection vConn = null;
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                // The table name TaskSub is the one UpdateTaskSub passes along with the DataSet.
                DataSet vDataSet = vHelper.ExecuteDataSet(sql, vConn, "TaskSub");
                return vDataSet;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn != null && vConn.State != ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion

        #region 更新TaskSub表
        /// <summary>
        /// 更新 TaskSub表
        /// </summary>
        /// <param name="p_DataSet">数据集</param>
        /// <returns>更新的结果</returns>
        public int UpdateTaskSub(DataSet p_DataSet)
        {

            //查询TaskSub的SQL语句
            string SQL = "SELECT * FROM TaskSub ";


            // Unlike the other methods, this uses a static DbHelper call and opens no connection
            // of its own.
            int iRet = DbHelper.UpdateDataSet(p_DataSet, SQL, "TaskSub");//更新数据集
            // AcceptChanges runs only on a zero result and clears the rows' Added, Modified and
            // Deleted states. Any other value leaves those changes pending in the DataSet.
            if (iRet == 0)
            {
                //如果返回结果为0则更新数据集
                p_DataSet.AcceptChanges();
            }
            // The raw UpdateDataSet result is passed through to the caller.
            return iRet;
        }
        #endregion
    }
}
