/*
 * Provides the data operations on the Task table: updating, inserting and deleting tasks, listing
 * distinct task dates, and fetching tasks for one day or all at once. The fetches join TaskType to
 * get the type name. Each method builds SQL by concatenation and escapes strings with EscapeSql.
 * It writes DateTime values through ToString and bools as True or False, then runs the SQL on a
 * DbHelper connection that finally closes. The read queries return TaskPercent multiplied by 100,
 * while UpdateTask and AddTask write the value as given. GetTasksByDay opens its own command and
 * reader instead of calling DbHelper's execute methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;

namespace ElmeTro.WorkLog.DAL
{
    /// <summary>
    /// Holds no fields, so instances are interchangeable and carry nothing between calls.
    /// </summary>
    public class Task:ElmeTro.WorkLog.IDAL.ITask
    {
        public Task()
        { 
            
        }

        #region 转义SQL字符串
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string p_Value)
        {
            return p_Value == null ? null : p_Value.Replace("'", "''");
        }
        #endregion

        #region 更新任务

        /// <summary>
        /// 更新任务
        /// </summary>
        /// <param name="_TaskInfo"></param>
        /// <returns></returns>
        public bool UpdateTask(ElmeTro.WorkLog.Modal.TaskInfo _TaskInfo)
        {
            // An invalid task returns false with no database access.
            if (_TaskInfo.IsInvalid())
            {
                return false;
            }

            // DateTime fields go through ToString, so each literal follows the current culture's
            // date format and must be one the database can parse. Bools render as True or False
            // and are left unquoted. TaskNO only selects the row.
            string vSQL = "Update Task set TaskCaption = '" + EscapeSql(_TaskInfo.TaskCaption) + "'"
                        + " ,TaskType = " + _TaskInfo.TaskType.ToString() + ""
                        + " ,TaskContent = '" + EscapeSql(_TaskInfo.TaskContent.ToString()) + "'"
                        + " ,TaskPerCent = " + _TaskInfo.TaskPercent.ToString() + ""
                        + " ,Res ='" + EscapeSql(_TaskInfo.Res) + "'" 
                        + ",TaskReckonDate = '" + _TaskInfo.TaskReckonDate.ToString() + "'"
                        + ",TaskCompleteDate = '" + _TaskInfo.TaskCompleteDate.ToString() + "'"
                        + ",[Date] = '" + _TaskInfo.Date.ToString() + "'"
                        + ",IsAlarm = " + _TaskInfo.IsAlarm.ToString() + ""
                        + ",IsDay = " + _TaskInfo.IsDay.ToString() + ""
                        + ",IsWeek = " + _TaskInfo.IsWeek.ToString() + ""
                        + ",IsMonth = " + _TaskInfo.IsMonth.ToString() + "" //此处写成('" + isalarm.ToString() + "'这种形式是不对的。因为只有字符串的访问格式才是'sss'形式的.bool不是字符串
                        + " Where TaskNO = " + _TaskInfo.TaskNo.ToString() + "";
           
            DbHelper vHelper = null;
            // Starts as null, so the finally block checks for null before reading State when
            // CreateConnection throws.
            OleDbConnection vConn = null; 
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
                // True only when a task with this TaskNO existed and was updated.
                return vRet > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn != null && vConn.State != System.Data.ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }

        #endregion

        #region 获取日期集

        /// <summary>
        /// 获取日期集
        /// </summary>
        public IList<DateTime> GetDates()
        {
            IList<DateTime> vList = new List<DateTime>();
            // The alias a lets ORDER BY name the column; distinct yields one entry per date,
            // newest first.
            string vSQL = " Select distinct TaskDate From Task a  order by a.TaskDate desc";
            
            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                OleDbDataReader vReader = vHelper.ExecuteReader(vSQL, vConn);
                while (vReader.Read())
                {
                    // Null TaskDate values are skipped, so the list can be one shorter than the
                    // number of distinct values returned.
                    if (!vReader.IsDBNull(0))
                    {
                        vList.Add(vReader.GetDateTime(0));
                    }
                }
            }
            catch (OleDbException ex)
            {
                // Only provider errors are caught and wrapped here; any other exception, such as
                // an invalid cast, propagates unchanged.
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != System.Data.ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
            // Reached only when no exception escaped; an empty table yields an empty list, not
            // null.
            return vList;
        }
        #endregion

        #region 根据时间获取任务

        /// <summary>
        /// 根据时间获取任务
        /// </summary>
        /// <param name="_TaskDate"></param>
        /// <returns></returns>
        public IList<ElmeTro.WorkLog.Modal.TaskInfo> GetTasksByDay(DateTime _TaskDate)
        {
            IList<ElmeTro.WorkLog.Modal.TaskInfo> vTaskInfo = new List<ElmeTro.WorkLog.Modal.TaskInfo>();

            // Returns a task for day D when D lies within TaskDate..TaskReckonDate, or when the
            // task started before D and TaskPercent is still below 1. E.g. a task dated D-4, due
            // D-2, at 0.6 appears, but at 1.0 it does not. The # delimiters mark date literals,
            // and the join drops tasks whose type number has no TaskType row.
            string vSQL = " SELECT a.TaskNO, a.TaskDate, a.TaskCaption, a.TaskType,b.TypeName, a.TaskContent, a.TaskPercent*100 as TaskPercent , a.Res, a.TaskReckonDate, a.TaskCompleteDate, a.[Date], a.IsAlarm, a.IsDay, a.IsWeek, a.IsMonth "
                         + " FROM Task a,TaskType b "
                         + " where ((TaskDate <= # " + _TaskDate.ToString() + "# and TaskReckonDate >= # " + _TaskDate.ToString() + "# ) or ( TaskDate < # " + _TaskDate.ToString() + "# and TaskPercent < 1 )) and a.Tasktype = b.TypeNO  order by a.TaskDate Desc ";

            
            OleDbConnection vConn = null;
            try
            {
                DbHelper vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();

                OleDbCommand vCommand = new OleDbCommand(vSQL, vConn);
                // The connection is opened explicitly because this command runs directly rather
                // than through DbHelper.
                vConn.Open();

                // With CloseConnection, closing the reader also closes the connection; the finally
                // block closes the connection itself in any case.
                OleDbDataReader vDataReader = vCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                while (vDataReader.Read())
                {
                    ElmeTro.WorkLog.Modal.TaskInfo mTaskInfo = new ElmeTro.WorkLog.Modal.TaskInfo();
                    mTaskInfo.TaskNo = vDataReader.GetInt32(0);
                    mTaskInfo.TaskDate = vDataReader.GetDateTime(1);
                    mTaskInfo.TaskCaption = vDataReader.GetString(2);
                    mTaskInfo.TaskType = vDataReader.GetInt32(3);
                    mTaskInfo.TaskTypeName = vDataReader.GetString(4);
                    mTaskInfo.TaskContent = vDataReader.GetString(5);
                    // Column 6 is the computed percentage, so a stored 0.35 becomes 35. Parsing
                    // its text accepts whatever numeric type the provider returns for the product.
                    mTaskInfo.TaskPercent = float.Parse(vDataReader.GetValue(6).ToString());
                    // Res and TaskCompleteDate may be null in the table and then keep the TaskInfo
                    // defaults. The other columns are read without a null check, so a null there
                    // raises an exception, which the catch below rethrows.
                    if (!vDataReader.IsDBNull(7))
                        mTaskInfo.Res = vDataReader.GetString(7);
                    mTaskInfo.TaskReckonDate = vDataReader.GetDateTime(8);
                    if (!vDataReader.IsDBNull(9))
                        mTaskInfo.TaskCompleteDate = vDataReader.GetDateTime(9);
                    mTaskInfo.Date = vDataReader.GetDateTime(10);
                    mTaskInfo.IsAlarm = vDataReader.GetBoolean(11);
                    mTaskInfo.IsDay = vDataReader.GetBoolean(12);
                    mTaskInfo.IsWeek = vDataReader.GetBoolean(13);
                    mTaskInfo.IsMonth = vDataReader.GetBoolean(14);

                    vTaskInfo.Add(mTaskInfo);
                }
                return vTaskInfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn != null && vConn.State != System.Data.ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }

        #endregion

        #region 获取任务集

        /// <summary>
        /// 获取任务集 
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetTasks()
        {
            // Same columns and join as GetTasksByDay but without the day filter, ordered by
            // TaskDate and then TaskReckonDate, both newest first.
            string vSQL = " SELECT a.TaskNO, a.TaskDate, a.TaskCaption, a.TaskType,b.TypeName, a.TaskContent, a.TaskPercent*100 as TaskPercent , a.Res, a.TaskReckonDate, a.TaskCompleteDate, a.[Date], a.IsAlarm, a.IsDay, a.IsWeek, a.IsMonth "
                         + " FROM Task a,TaskType b "
                         + " where a.Tasktype = b.TypeNO  order by a.taskdate desc, a.TaskReckonDate DESC";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                // The rows land in a DataTable named Tasks inside the returned DataSet.
                System.Data.DataSet vDataSet = vHelper.ExecuteDataSet(vSQL, vConn, "Tasks");
                return vDataSet;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != System.Data.ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion

        #region 根据日期和任务编号删除任务

        /// <summary>
        /// 根据日期编号删除任务
        /// </summary>
        /// <param name="_TaskDate"></param>
        /// <returns></returns>
        public bool DeleteTask(DateTime _TaskDate)
        {
            if (object.Equals(_TaskDate, null))
            {
                return false;
            }
            // Removes every task whose TaskDate matches the date's ToString text, not just one
            // task.
            string vSQL = "Delete From Task Where TaskDate = '" + _TaskDate.ToString() + "'";
 
            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
                // True when at least one task on that date was deleted.
                return vRet > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != System.Data.ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }

        /// <summary>
        /// 根据编号删除任务
        /// </summary>
        /// <param name="_TaskNO"></param>
        /// <returns></returns>
        public bool DeleteTask(int _TaskNO)
        {
            if (_TaskNO <= 0)
            {
                return false;
            }
            // Deletes the single task with this number.
            string vSQL = "Delete From Task Where TaskNO = " + _TaskNO.ToString() + "";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
                // False when no task had this number.
                return vRet > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != System.Data.ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion 根据编号删除任务

        #region 添加任务
        
        /// <summary>
        /// 添加任务
        /// </summary>
        /// <param name="_TaskInfo"></param>
        public int AddTask(ElmeTro.WorkLog.Modal.TaskInfo _TaskInfo)
        {
            if (_TaskInfo.IsInvalid())
            {
                return 0;
            }
            // TaskNO is absent from the column list, so its value is left to the database. Dates,
            // bools and strings follow the same literal rules as UpdateTask.
            string vSQL = " Insert Into task(  TaskDate, TaskCaption, TaskType, TaskContent, TaskPercent, Res, TaskReckonDate, TaskCompleteDate, [Date], IsAlarm, IsDay, IsWeek, IsMonth ) "
                                     + " Values( '" + _TaskInfo.TaskDate.ToString() + "','" + EscapeSql(_TaskInfo.TaskCaption) + "'," + _TaskInfo.TaskType.ToString() + ",'" + EscapeSql(_TaskInfo.TaskContent) + "'," + _TaskInfo.TaskPercent.ToString() + ",'" + EscapeSql(_TaskInfo.Res) + "','" + _TaskInfo.TaskReckonDate.ToString() + "','" + _TaskInfo.TaskCompleteDate.ToString() + "','" + _TaskInfo.Date.ToString() + "'," + _TaskInfo.IsAlarm.ToString() + "," + _TaskInfo.IsDay.ToString() + "," + _TaskInfo.IsWeek.ToString() + "," + _TaskInfo.IsMonth.ToString() +")";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
                // Returns the affected row count: 1 for a stored task, while the check above
                // returns 0 for an invalid one.
                return vRet;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != System.Data.ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion

        #region 获取任务条数

        /// <summary>
        /// 获取任务条数
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            string vSQL = "Select Count(1) From Task";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                // The unboxing cast requires the count to come back as a boxed Int32.
                int vRet = (int)vHelper.ExecuteScalar(vSQL, vConn);
                return vRet;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (vConn.State != System.Data.ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }
        #endregion 
    }
}
