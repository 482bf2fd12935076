/*
 * Reads and writes rows of the Plan table through OleDb, with one public method per operation.
 * Each method builds its SQL text by concatenation, passing string values through EscapeSql and
 * inserting numbers directly. It then gets a connection from DbHelper, runs one command and closes
 * the connection in finally. GetPlans calls GetCount first to size its result array, so it opens
 * two connections in turn. Failures are rethrown as plain Exception carrying only the original
 * message.
 */
using System;
using System.Text;
using System.Data.OleDb;

using ElmeTro.WorkLog.IDAL;
using ElmeTro.WorkLog.Modal;

namespace ElmeTro.WorkLog.DAL
{
    /// <summary>
    /// Implements IPlan with no fields, so instances hold nothing between calls and any instance
    /// can serve any request.
    /// </summary>
    public class Plan:IPlan
    {
        public Plan()
        { 
            
        }

        #region 转义SQL字符串
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string p_Value)
        {
            // Doubling each single quote stops a quote inside a value from ending the SQL string
            // literal, e.g. O'Neil becomes O''Neil. A null passes through and concatenates as
            // empty text, giving ''.
            return p_Value == null ? null : p_Value.Replace("'", "''");
        }
        #endregion

        #region 获取小计划的条数

        /// <summary>
        /// 获取小计划的条数
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            string vSQL = "Select Count(1) From Plan";

            DbHelper vHelper;
            // Created up front so the finally block can read State even when CreateConnection
            // throws before the assignment below.
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                // The unboxing cast succeeds only when the provider returns the count as a boxed
                // Int32. Any other type raises InvalidCastException, which the catch below
                // rethrows.
                int vRet = (int)vHelper.ExecuteScalar(vSQL, vConn);
                return vRet;
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are
                // dropped, so callers can catch only Exception.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closes the connection only if it is still open; a connection that was never
                // opened is left alone.
                if (vConn.State != System.Data.ConnectionState.Closed)
                {
                    vConn.Close();
                }
            }
        }

        #endregion

        #region 根据编号获取小计划

        /// <summary>
        /// 根据编号获取小计划
        /// </summary>
        /// <param name="_PlanNO"></param>
        /// <returns></returns>
        public PlanInfo GetPlan(int _PlanNO)
        {
            // Non-positive numbers return null without touching the database.
            if (_PlanNO <= 0)
            {
                return null;
            }
            string vSQL = " SELECT PlanNO, PlanName, PlanColor FROM Plan where PlanNO = " +_PlanNO.ToString() + "";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                OleDbDataReader vReader = vHelper.ExecuteReader(vSQL, vConn);
                PlanInfo vPlanInfo = new PlanInfo();
                // If several rows shared the number, each would overwrite the previous one, so the
                // last row read is what gets returned.
                while (vReader.Read())
                {
                    vPlanInfo.PlanNO = vReader.GetInt32(0);
                    vPlanInfo.PlanName = vReader.GetString(1);
                    vPlanInfo.PlanColor = vReader.GetString(2);
                }
                // With no row read, PlanNO keeps the value the PlanInfo constructor gave it, and
                // any non-positive value makes the method return null rather than an empty object.
                return vPlanInfo.PlanNO > 0 ? vPlanInfo : null;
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

        #region 更新小计划

        /// <summary>
        /// 更新小计划
        /// </summary>
        /// <param name="_PlanInfo"></param>
        /// <returns></returns>
        public bool UpdatePlan(PlanInfo _PlanInfo)
        {
            // Invalid input returns false before any SQL is built.
            if (_PlanInfo.IsInvalid())
            {
                return false;
            }
            // PlanNO appears only in the WHERE clause, so a plan cannot be renumbered here; only
            // its name and colour are overwritten.
            string vSQL = "Update Plan set PlanName = '" + EscapeSql(_PlanInfo.PlanName) + "' "
                           +",PlanColor = '" + EscapeSql(_PlanInfo.PlanColor) + "' "
                           + "where PlanNO = " + _PlanInfo.PlanNO + "";
            
            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection(); 
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
                // True when a row with this PlanNO existed; an unknown number affects zero rows
                // and gives false.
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

        #endregion

        #region 删除小计划

        /// <summary>
        /// 删除小计划
        /// </summary>
        /// <param name="_PlanNO"></param>
        /// <returns></returns>
        public bool DeletePlan(int _PlanNO)
        {
            if (_PlanNO <= 0)
            {
                return false;
            }
            // Removes the one plan with this number; a number with no row gives zero affected rows
            // and false.
            string vSQL = "Delete From Plan Where PlanNO = " + _PlanNO.ToString();
            
            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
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

        #endregion

        #region 添加小计划

        /// <summary>
        /// 添加小计划
        /// </summary>
        /// <param name="_PlanInfo"></param>
        /// <returns></returns>
        public int AddPlan(PlanInfo _PlanInfo)
        {
            if (_PlanInfo.IsInvalid())
            {
                return 0;
            }
            // PlanNO is taken from the caller and written unquoted as digits, while name and
            // colour are quoted and escaped.
            string vSQL = " Insert Into Plan(PlanNO,PlanName,PlanColor) Values(" + _PlanInfo.PlanNO.ToString() + ",'" + EscapeSql(_PlanInfo.PlanName) + "','" + EscapeSql(_PlanInfo.PlanColor) + "')";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();
            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                int vRet = vHelper.ExecuteNonQuery(vSQL, vConn);
                // Returns the affected row count, 1 for a stored row, and the check above returns
                // 0 for invalid input, so 0 means nothing was added.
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

        #region 获取小计划集

        /// <summary>
        /// 获取小计划集
        /// </summary>
        /// <returns></returns>
        public PlanInfo[] GetPlans()
        {
            string vSQL = " SELECT PlanNO, PlanName, PlanColor FROM Plan ";

            DbHelper vHelper;
            OleDbConnection vConn = new OleDbConnection();

            try
            {
                vHelper = new DbHelper();
                vConn = vHelper.CreateConnection();
                // GetCount opens its own connection and fixes the array length before the rows are
                // read; e.g. three rows in Plan give a three-element array filled at indexes 0 to
                // 2.
                int vCount = this.GetCount();
                PlanInfo[] vPlanInfo = new PlanInfo[vCount];
                OleDbDataReader vReader = vHelper.ExecuteReader(vSQL, vConn);
                int j = 0;
                // j advances once per row, so each element is a fresh PlanInfo. The SELECT has no
                // ORDER BY, so the order is whatever the provider returns.
                while (vReader.Read())
                {
                    vPlanInfo[j] = new PlanInfo();
                    vPlanInfo[j].PlanNO = vReader.GetInt32(0);
                    vPlanInfo[j].PlanName = vReader.GetString(1);
                    vPlanInfo[j].PlanColor = vReader.GetString(2);
                    j++;
                }
                return vPlanInfo;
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
