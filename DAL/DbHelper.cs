/*
 * Wraps OLE DB access for the DAL, reading connection strings from appSettings under a key held by
 * each instance, or under the fixed key DBConnectionString for the static members. Callers either
 * build a connection with CreateConnection and pass it to the Execute methods, which open it
 * themselves, or use Open and Close on the instance's own connection. An OleDbException from these
 * calls is rethrown as a plain Exception carrying only its message. UpdateDataSet writes DataSet
 * changes back through a command builder on a fresh connection.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
namespace ElmeTro.WorkLog.DAL
{
	public class DbHelper
	{
		/// <summary>
		/// This holds the appSettings key, not the connection string itself.
		/// </summary>
		protected string strDB;
								
		/// <summary>
		/// Open sets this and replaces it on every call, so Close needs Open to have run first.
		/// </summary>
		protected OleDbConnection OleConn;

		#region 构造函数

		public DbHelper()
		{
			this.strDB="DBConnectionString";
		}

		public DbHelper(string _strDB)
		{
			this.strDB=_strDB;
		}
		
		#endregion

		#region 通用方法

		#region 得到配置文件中的链接字符串
		
		private string GetConnectionString()
		{
			// An empty key gives null, so the connection is built with no connection string.
			if(strDB!="")
			{
				return System.Configuration.ConfigurationSettings.AppSettings[strDB];
			}
			return null;
		}

		private static string GetConnString()
		{
			return System.Configuration.ConfigurationSettings.AppSettings["DBConnectionString"];
		}

		#endregion
				
		#region 得到一个数据链接
		
		public OleDbConnection CreateConnection()
		{
			return new OleDbConnection(GetConnectionString());
		}

		public static OleDbConnection CreateConn()
		{
			return new OleDbConnection(GetConnString());
		}

		public OleDbConnection CreateConnection(string _ConnectionString)
		{
			return new OleDbConnection(_ConnectionString);
		}
		
		#endregion

		#region 打开连接

		/// <summary>
		/// Returns the connection state as an int, which is 1 (Open) after success.
		/// </summary>
		public int Open() 
		{
			try 
			{
				string connectionString=GetConnectionString();
				OleConn=new OleDbConnection(connectionString);
				if(OleConn.State!=ConnectionState.Open)
				{
					OleConn.Open();
				}
				return (int)OleConn.State;
			} 
			catch(OleDbException ex) 
			{
				throw new Exception(ex.Message);
			}
		}

		#endregion

		#region 关闭 OleDbConnection

		public void Close()
		{
			if(OleConn.State!=ConnectionState.Closed)
				OleConn.Close();
		}
		
		#endregion

		#region 传入连接Connection参数， 不返回值 (SQL语句)

		public int ExecuteNonQuery(string _strSql, OleDbConnection _DbConn)
		{
			try
			{
				// A null connection or empty SQL returns 0 without opening anything.
				if(_DbConn==null||_strSql.Length<=0)
					return 0;
				
				_DbConn.Open();
				OleDbCommand OleCommand=new OleDbCommand(_strSql,_DbConn);
				int retVal=OleCommand.ExecuteNonQuery();
				return retVal;
			}
			catch(OleDbException ex)
			{
				throw new Exception(ex.Message);			
			}
			finally
			{
				// Closing here, even on success, lets the same connection be passed to the next
				// Execute call, which opens it again.
				if(_DbConn!=null&&_DbConn.State!=ConnectionState.Closed)
					_DbConn.Close();
			}			
		}

		#endregion

		#region 传入连接Connection参数， 返回结果集中的第一行第一列 (SQL语句)

		public object ExecuteScalar(string _strSql, OleDbConnection _DbConn)
		{
			try
			{
				// Here the early exit returns a boxed 0, which looks the same as a real scalar
				// result of 0.
				if(_DbConn==null||_strSql.Length<=0)
					return 0;
				
				_DbConn.Open();
				OleDbCommand OleCommand=new OleDbCommand(_strSql,_DbConn);
				object objVal=OleCommand.ExecuteScalar();
				return objVal;
			}
			catch(OleDbException ex)
			{
				throw new Exception(ex.Message);			
			}
			finally
			{
				if(_DbConn!=null&&_DbConn.State!=ConnectionState.Closed)
					_DbConn.Close();
			}			
		}

		#endregion

		#region 传入连接Connection参数， 返回结果集DataReader (SQL语句)
	
		public OleDbDataReader ExecuteReader(string _strSql, OleDbConnection _DbConn)
		{
			if(_DbConn==null||_strSql.Length<=0)
				return null;
			try
			{
				// The connection stays open because the reader reads through it, so the caller
				// must close the reader and the connection.
				_DbConn.Open();
				OleDbCommand OleCommand=new OleDbCommand(_strSql,_DbConn);
				return OleCommand.ExecuteReader();
			}
			catch(OleDbException ex)
			{
				throw new Exception(ex.Message);			
			}
		}

		#endregion

		#region 传入连接Connection参数， 返回结果集DataSet (SQL语句)

		public DataSet ExecuteDataSet(string _strSql, OleDbConnection _DbConn, string srcTable)
		{
			if(_DbConn==null||_strSql.Length<=0)
				return null;
			try
			{
				_DbConn.Open();
				OleDbDataAdapter OleComAdap= new OleDbDataAdapter(_strSql, _DbConn);
				DataSet dataSet = new DataSet();
				// Fill leaves a connection it found open still open, so the caller closes _DbConn.
				OleComAdap.Fill(dataSet, srcTable);
				return dataSet;
			}
			catch(OleDbException ex)
			{
				throw new Exception(ex.Message);			
			}
		}

		#endregion
 
		#region 传入连接参数， 用DataSet更新数据库数据
		public static int UpdateDataSet(DataSet p_DataSet,string p_CommandText,string p_TableName)
		{
			int returnInt=-1;
			OleDbConnection conn=CreateConn();		
			try
			{
				if(p_DataSet==null)
					return returnInt;

				OleDbDataAdapter OleComAdap= new OleDbDataAdapter(p_CommandText, conn);
                // The builder derives insert, update and delete commands from p_CommandText, which
                // must select from one table that has a primary key.
                OleDbCommandBuilder cb= new OleDbCommandBuilder(OleComAdap);  //自动跟踪数据库的改变
				conn.Open();
				returnInt=OleComAdap.Update(p_DataSet,p_TableName);
				// This marks all rows unchanged, so a repeated call sends nothing again.
				p_DataSet.Tables[p_TableName].AcceptChanges();		//修改p_DataSet中表的状态
			}
			catch
			{
				// Any failure, not only a key error, is reported with this one message about the
				// primary key.
				throw new Exception("主键不能为空或主键冲突,请检查!");
			}
			finally
			{
				if(conn.State!=ConnectionState.Closed)
					conn.Close();
			}
			return returnInt;
		}

		#endregion

		#endregion
		
	}
}
