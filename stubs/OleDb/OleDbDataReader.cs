// 代替品: System.Data.OleDb.OleDbDataReader, 读 SQLite 的结果; 读完最后一行即关闭, 不留语句占着数据库
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataReader
    {
        private SqliteDataReader m_Reader;

        internal OleDbDataReader(SqliteDataReader _Reader)
        {
            m_Reader = _Reader;
        }

        public bool Read()
        {
            if (m_Reader.Read())
            {
                return true;
            }
            // The real OleDbDataReader does not close itself when Read returns false; it stays
            // open until Close or Dispose is called.
            m_Reader.Close();
            return false;
        }

        public bool IsDBNull(int i)
        {
            return m_Reader.IsDBNull(i);
        }

        public object GetValue(int i)
        {
            return m_Reader.GetValue(i);
        }

        public int GetInt32(int i)
        {
            return Convert.ToInt32(m_Reader.GetValue(i));
        }

        public string GetString(int i)
        {
            return m_Reader.GetString(i);
        }

        public DateTime GetDateTime(int i)
        {
            return m_Reader.GetDateTime(i);
        }

        public bool GetBoolean(int i)
        {
            return Convert.ToBoolean(m_Reader.GetValue(i));
        }

        public float GetFloat(int i)
        {
            return Convert.ToSingle(m_Reader.GetValue(i));
        }
    }
}
