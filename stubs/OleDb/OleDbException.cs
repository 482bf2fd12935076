// 代替品: System.Data.OleDb.OleDbException, 带着 SQLite 的错误信息
namespace System.Data.OleDb
{
    /// <summary>
    /// Unlike the real class, there is no Errors collection.
    /// </summary>
    public class OleDbException : Exception
    {
        public OleDbException(string _Message, Exception _Inner) : base(_Message, _Inner)
        {
        }
    }
}
