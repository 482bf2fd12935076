// 代替品: System.Data.OleDb.OleDbCommand. 把 DAL 的 Jet SQL 交给 SQLite, 并做 Jet 做过的事:
// #...# 日期和按本机区域格式写成的 '...' 日期变为可排序的 'yyyy-MM-dd HH:mm:ss' (两位数以下的年份按 Jet: 0-29 为 20xx, 其余 19xx);
// 整数标量 (如 Count) 以 Int32 返回, 同 Jet 的 Long.
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        private SqliteCommand m_Command;

        public OleDbCommand(string _Sql, OleDbConnection _Conn)
        {
            m_Command = new SqliteCommand(ToSqlite(_Sql), _Conn.Inner);
            _Conn.Commands.Add(m_Command);
        }

        public int ExecuteNonQuery()
        {
            try
            {
                return m_Command.ExecuteNonQuery();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        public object ExecuteScalar()
        {
            try
            {
                object vValue = m_Command.ExecuteScalar();
                // Unlike the real class, which returns the provider's value as is, a SQLite long
                // is narrowed here, so a value beyond Int32 range makes Convert.ToInt32 throw
                // OverflowException, not OleDbException.
                return vValue is long ? (object)Convert.ToInt32(vValue) : vValue;
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public OleDbDataReader ExecuteReader(CommandBehavior _Behavior)
        {
            try
            {
                return new OleDbDataReader(m_Command.ExecuteReader(_Behavior));
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        #region Jet SQL 转为 SQLite SQL

        internal static string ToSqlite(string _Sql)
        {
            StringBuilder vSql = new StringBuilder();
            int i = 0;
            while (i < _Sql.Length)
            {
                char c = _Sql[i];
                DateTime vDate;
                int k = c == '#' ? _Sql.IndexOf('#', i + 1) : -1;
                if (c == '\'')
                {
                    //引号内的文本, '' 为一个单引号
                    StringBuilder vText = new StringBuilder();
                    int j = i + 1;
                    while (j < _Sql.Length && (_Sql[j] != '\'' || (j + 1 < _Sql.Length && _Sql[j + 1] == '\'')))
                    {
                        vText.Append(_Sql[j]);
                        j += _Sql[j] == '\'' ? 2 : 1;
                    }
                    j = Math.Min(j + 1, _Sql.Length);
                    // Unlike Jet, any quoted literal that parses as a date in the current
                    // culture's "G" format is rewritten, wherever it appears.
                    vSql.Append(ParseDate(vText.ToString(), out vDate) ? ToText(vDate) : _Sql.Substring(i, j - i));
                    i = j;
                }
                else if (k > i && ParseDate(_Sql.Substring(i + 1, k - i - 1).Trim(), out vDate))
                {
                    //Jet 的 #...# 日期
                    vSql.Append(ToText(vDate));
                    i = k + 1;
                }
                else
                {
                    vSql.Append(c);
                    i++;
                }
            }
            return vSql.ToString();
        }

        private static bool ParseDate(string _Text, out DateTime _Date)
        {
            //DateTime.ToString() 的格式即 "G"
            if (!DateTime.TryParseExact(_Text, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out _Date))
            {
                return false;
            }
            if (_Date.Year < 100)
            {
                _Date = _Date.AddYears(_Date.Year < 30 ? 2000 : 1900);
            }
            return true;
        }

        private static string ToText(DateTime _Date)
        {
            return "'" + _Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
        }

        #endregion
    }
}
