// 代替品: System.Data.OleDb.OleDbDataAdapter, 交给 Mono.Data.Sqlite 的 SqliteDataAdapter
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        internal SqliteDataAdapter Inner;

        public OleDbDataAdapter(string _Sql, OleDbConnection _Conn)
        {
            // Unlike the real adapter, the select text first gets the same Jet date rewrite as
            // OleDbCommand.
            Inner = new SqliteDataAdapter(OleDbCommand.ToSqlite(_Sql), _Conn.Inner);
            _Conn.Commands.Add(Inner.SelectCommand);
        }

        public int Fill(DataSet _DataSet, string _SrcTable)
        {
            try
            {
                return Inner.Fill(_DataSet, _SrcTable);
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        public int Update(DataSet _DataSet, string _SrcTable)
        {
            try
            {
                return Inner.Update(_DataSet, _SrcTable);
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }
    }
}
