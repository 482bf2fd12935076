/*
 * Maintains the TaskType table by inserting, updating, deleting and counting task types. It
 * fetches them either one at a time as TaskTypeInfo or all together as a DataSet ordered by
 * TypeNO. Writes check TaskTypeInfo.IsValid first and return 0 or false without database access
 * when it fails. Each method concatenates SQL with escaped strings, runs one command on a DbHelper
 * connection and closes it in finally. Failures are rethrown as plain Exception.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Data;

using ElmeTro.WorkLog.Modal;
using ElmeTro.WorkLog.IDAL;
namespace ElmeTro.WorkLog.DAL
{
    /// <summary>
    /// 对应数据库表TaskType的操作
    /// </summary>
    public class TaskType:ITaskType
    {
        #region TaskType构造函数
        public TaskType()
        { 
            
        }
        #endregion

        #region 转义SQL字符串
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string p_Value)
        {
            return p_Value == null ? null : p_Value.Replace("'", "''");
        }
        #endregion

        #region 插入记录
        ///<summary>
        /// 插入记录
        ///</summary>
        public int AddTaskTypeType(TaskTypeInfo _TaskTypeInfo)
        {
            // Uses IsValid negated, the reverse of the IsInvalid checks used for plans and tasks.
            if (!_TaskTypeInfo.IsValid())
            {
                return 0;
            }

            // DbHelper is constructed outside the try, so an exception from its constructor
            // propagates unwrapped and skips the finally block.
            DbHelper vHelper = new DbHelper();
            OleDbConnection vConn = new OleDbConnection();

            // TypeNO and IsComplete are unquoted, the number as digits and the bool as True or
            // False. The three text columns are quoted and escaped.
            string vSQL = "Insert Into TaskType(TypeNO,TypeName,TypeColor,Password,IsComplete) "
                          +" Values(" + _TaskTypeInfo.TypeNO + ",'" + EscapeSql(_TaskTypeInfo.TypeName) + "','" + EscapeSql(_TaskTypeInfo.TypeColor) + "','" + EscapeSql(_TaskTypeInfo.PassWord) + "'," + _TaskTypeInfo.IsComplete + ")";
            try
            {
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL,vConn);
                // Returns the affected row count, 1 when the type was stored.
                return vRet;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion

        #region 删除记录
        /// <summary>
        /// 删除记录
        /// </summary>
        public bool DeleteTaskType(int _TaskTypeNO)
        {
            if (_TaskTypeNO <= 0)
            {
                return false;
            }

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();

            // Deletes by TypeNO only; tasks that still use this type stay in Task, and the inner
            // join in Task.GetTasks then leaves them out of its result.
            string vSQL = "Delete From TaskType Where TypeNo = " + _TaskTypeNO.ToString() + "";
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
                // False when no type had this number.
                return vRet > 0 ? true : false;
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion

        #region 获取记录条数
        /// <summary>
        /// 获取记录条数
        /// </summary>
        public int GetCount()
        {
            DbHelper vHelper = new DbHelper();
            OleDbConnection vConn = new OleDbConnection();

            string vSQL = "Select Count(1) From TaskType";

            try
            {
                vConn = vHelper.CreateConnection();
                // The unboxing cast requires the count as a boxed Int32.
                int vRet = (int)vHelper.ExecuteScalar(vSQL, vConn);
                return vRet;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion

        #region 获取记录集
        /// <summary>
        /// 获取记录集
        /// </summary>
        public DataSet GetTaskTypes()
        {
            // Ordered by TypeNO; the rows land in a DataTable named TaskType in the returned
            // DataSet.
            string vSQL = "Select TypeNO,TypeName,TypeColor,Password,IsComplete From TaskType Order by TypeNO ";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();

            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                DataSet vDataSet = vHelper.ExecuteDataSet(vSQL, vConn, "TaskType");
                return vDataSet;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion

        #region 获取记录
        /// <summary>
        /// 获取记录
        /// </summary>
        public TaskTypeInfo GetTaskType(int _TaskTypeNO)
        {
            // Non-positive numbers return null without a query.
            if (_TaskTypeNO <= 0)
            {
                return null;
            }

            string vSQL = "Select TypeNO,TypeName,TypeColor,Password,IsComplete From TaskType  "
                          +" Where TypeNO = " + _TaskTypeNO.ToString() +"";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();

            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                OleDbDataReader vReader = vHelper.ExecuteReader(vSQL,vConn);
                TaskTypeInfo vTaskTypeInfo = new TaskTypeInfo();
                // When no row matches, the loop never runs and a default TaskTypeInfo is returned
                // rather than null, unlike Plan.GetPlan.
                while (vReader.Read())
                {
                    vTaskTypeInfo.TypeNO = vReader.GetInt32(0);
                    vTaskTypeInfo.TypeName = vReader.GetString(1);
                    // TypeColor and Password are guarded against null and then keep their
                    // defaults; TypeName and IsComplete are read directly.
                    if(!vReader.IsDBNull(2))
                        vTaskTypeInfo.TypeColor = vReader.GetString(2);
                    if(!vReader.IsDBNull(3))
                        vTaskTypeInfo.PassWord = vReader.GetString(3);
                    vTaskTypeInfo.IsComplete = vReader.GetBoolean(4); 
                }
                return vTaskTypeInfo;
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion

        #region 更新记录
        /// <summary>
        /// 更新记录
        /// </summary>
        public bool UpdateTaskType(TaskTypeInfo _TaskTypeInfo)
        {
            if (!_TaskTypeInfo.IsValid())
            {
                return false;
            }

            // TypeNO only selects the row, so it cannot be changed here; every other column is
            // overwritten, including Password.
            string vSQL = "Update TaskType set TypeName = '" + EscapeSql(_TaskTypeInfo.TypeName) + "'"
                          + ",TypeColor = '" + EscapeSql(_TaskTypeInfo.TypeColor) + "'"
                          + ",Password = '" + EscapeSql(_TaskTypeInfo.PassWord) + "'"
                          + ",IsComplete = " + _TaskTypeInfo.IsComplete.ToString()
                          +" Where TypeNO = " + _TaskTypeInfo.TypeNO.ToString();
            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
                // True when a type with this TypeNO existed.
                return vRet > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion


    }
}
