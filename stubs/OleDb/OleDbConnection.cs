// 代替品: System.Data.OleDb.OleDbConnection (Jet/Access 的 OLE DB 提供程序在 Mono 下不可用).
// 连接串的 Data Source 是 SQLite 数据库文件 (相对路径在程序目录下), 由 Mono.Data.Sqlite 打开.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection Inner = new SqliteConnection();
        internal List<SqliteCommand> Commands = new List<SqliteCommand>();

        public OleDbConnection()
        {
        }

        public OleDbConnection(string _ConnectionString)
        {
            DbConnectionStringBuilder vBuilder = new DbConnectionStringBuilder();
            vBuilder.ConnectionString = _ConnectionString;
            // Only Data Source is read here; Provider and every other key are ignored, while the
            // real class passes them to the OLE DB provider.
            string vFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)vBuilder["Data Source"]);
            Inner.ConnectionString = "Data Source=" + vFile;
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        public void Close()
        {
            //同 Jet, 关闭连接即释放其上的语句; 语句未释放时 SQLite 关不掉连接, 数据库文件一直开着
            foreach (SqliteCommand vCommand in Commands)
            {
                vCommand.Dispose();
            }
            Commands.Clear();
            Inner.Close();
        }
    }
}
