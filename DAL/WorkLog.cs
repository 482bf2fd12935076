/*
 * Stores work log entries in the WorkLog table, each with a number, a date, a caption, a
 * completion value and a remark. Entries are counted, listed into an array sized by a prior
 * GetCount call, fetched and deleted by date, updated by number, and added with a caller-supplied
 * number. SQL text is concatenated with escaped strings and dates in their culture-dependent
 * ToString form. It runs on a DbHelper connection closed in finally, and errors are rethrown as
 * plain Exception with the original message.
 */
using System;
using System.Text;
using System.Data.OleDb;

using ElmeTro.WorkLog.IDAL;
using ElmeTro.WorkLog.Modal;

namespace ElmeTro.WorkLog.DAL
{
    /// <summary>
    /// Holds no fields, so each call stands alone.
    /// </summary>
    public class WorkLog:IWorkLog
    {
        #region WorkLog构造函数

        public WorkLog()
        { 
            
        }
        #endregion

        #region 转义SQL字符串
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string p_Value)
        {
            // Doubles single quotes so a value such as it's becomes it''s inside the literal; null
            // concatenates as an empty string.
            return p_Value == null ? null : p_Value.Replace("'", "''");
        }
        #endregion

        #region 获取记录条数

        /// <summary>
        /// 获取记录条数
        /// </summary>
        public int GetCount()
        {
            string vSQL = "Select Count(1) From WorkLog";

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

        #endregion 获取记录条数

        /// <summary>
        /// 获取记录集
        /// </summary>
        public WorkLogInfo[] GetWorkLogs()
        { 
     	    // NO is bracketed here, and the column order fixes the ordinals 0 to 4 read below.
     	    string vSQL = " SELECT [NO],LogDate,LogCaption,LogPercent,LogRemark FROM WorkLog ";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                // Counts over a separate connection before reading, so the array length comes from
                // that count; e.g. two rows give an array of two filled at indexes 0 and 1.
                int vCount = GetCount();
                WorkLogInfo[] workLog = new WorkLogInfo[vCount];
                OleDbDataReader vReader = vHelper.ExecuteReader(vSQL,vConn);
                int j = 0;
                while (vReader.Read())
                {
                    workLog[j] = new WorkLogInfo();
                    workLog[j].NO = vReader.GetInt32(0);
                    workLog[j].LogDate = vReader.GetDateTime(1);
                    if(!vReader.IsDBNull(2))
                        workLog[j].LogCaption = vReader.GetString(2);
                    // GetFloat needs LogPercent to come back as a single-precision value or it
                    // throws. Neither this column nor LogDate is checked for null.
                    workLog[j].LogPercent = vReader.GetFloat(3);
                    if(!vReader.IsDBNull(4))
                        workLog[j].LogRemark = vReader.GetString(4);
                    j++;
                }
                return workLog;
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
        /// 更新记录
        /// </summary>
        /// <param name="_WorkLogInfo">工作日志</param>
        /// <returns>返回执行成功或失败结果</returns>
        public bool UpdateWorkLog(WorkLogInfo _WorkLogInfo)
        { 
     	    // A null entry returns false without touching the database.
     	    if(object.Equals(_WorkLogInfo,null))
            {
                return false;
            }
            // LogDate is concatenated directly, which calls its ToString, so the written text
            // follows the current culture. NO only picks the row.
            string vSQL = "Update WorkLog set LogDate = '" + _WorkLogInfo.LogDate + "' "
                          + ",LogCaption = '" + EscapeSql(_WorkLogInfo.LogCaption) + "' "
                          + ",LogPercent = " + _WorkLogInfo.LogPercent.ToString() + " "
                          + ",LogRemark = '" + EscapeSql(_WorkLogInfo.LogRemark) + "' "
                          + "where NO = " + _WorkLogInfo.NO.ToString() +"";
            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
                // True when an entry with this NO existed.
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
        /// 删除记录
        /// </summary>
        /// <param name="_LogDate">日志日期</param>
        /// <returns>返回执行成功或失败结果</returns>
        public bool DeleteWorkLog(DateTime _LogDate)
        { 
        	if(object.Equals(_LogDate,null))
			{
				return false;
			}
			// Removes every entry whose LogDate matches this date's ToString text.
			string vSQL = "Delete From WorkLog Where LogDate = '" + _LogDate.ToString() + "'";
            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection(); 
			try
			{
				vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
				int vRet = vHelper.ExecuteNonQuery(vSQL,vConn);
				// Returns true unless the count is negative, so a date with no entries also gives
				// true.
				return vRet < 0 ? false : true;
			}
			catch(Exception ex)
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
        /// 根据工作日志日期获取工作日志信息
        /// </summary>
        /// <param name="_LogDate">工作日期</param>
        /// <returns>工作日志信息</returns>
        public WorkLogInfo GetWorkLog(DateTime _LogDate)
        { 
            // Looks up by date, the same key DeleteWorkLog uses, not by NO.
            string vSQL = " SELECT [NO],LogDate,LogCaption,LogPercent,LogRemark FROM WorkLog "
                         +" Where LogDate = '" + _LogDate.ToString() +"'";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                WorkLogInfo workLogInfo = new WorkLogInfo();
                OleDbDataReader vReader = vHelper.ExecuteReader(vSQL,vConn);
                // If several entries share the date, the last one read wins; with none, a default
                // WorkLogInfo is returned rather than null.
                while (vReader.Read())
                {
                    workLogInfo.NO = vReader.GetInt32(0);
                    workLogInfo.LogDate = vReader.GetDateTime(1);
                    if(!vReader.IsDBNull(2))
                        workLogInfo.LogCaption = vReader.GetString(2);
                    workLogInfo.LogPercent = vReader.GetFloat(3);
                    if(!vReader.IsDBNull(4))
                        workLogInfo.LogRemark = vReader.GetString(4);
                }
                return workLogInfo;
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
        /// 添加记录
        /// </summary>
        /// <param name="_WorkLogInfo">工作日志</param>
        /// <returns>返回执行成功或失败结果</returns>
        public int AddWorkLog(WorkLogInfo _WorkLogInfo)
        { 
            // There is no argument check and the SQL is built before the try, so a null argument
            // throws NullReferenceException directly instead of the wrapped Exception. NO comes
            // from the caller.
            string vSQL = " Insert Into WorkLog("
                          + "No,LogDate,LogCaption,LogPercent,LogRemark)"
                          + " Values("
                          +  _WorkLogInfo.NO.ToString() + ",'"
                          + _WorkLogInfo.LogDate + "','"
                          + EscapeSql(_WorkLogInfo.LogCaption) + "',"
                          + _WorkLogInfo.LogPercent.ToString() + ",'"
                          + EscapeSql(_WorkLogInfo.LogRemark) +"')";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
                // Returns the affected row count, 1 for an added entry.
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
    }
}
