// 代替品: System.Data.OleDb.OleDbCommandBuilder, 由 Mono.Data.Sqlite 的 SqliteCommandBuilder 生成 INSERT, UPDATE 和 DELETE
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommandBuilder
    {
        private SqliteCommandBuilder m_Builder;

        /// <summary>
        /// Unlike the real class, there is no Get*Command member.
        /// </summary>
        public OleDbCommandBuilder(OleDbDataAdapter _Adapter)
        {
            m_Builder = new SqliteCommandBuilder(_Adapter.Inner);
        }
    }
}
