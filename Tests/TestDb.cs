// 测试用: 在测试目录下按 WorkLog.sql 建立一个新的 WorkLog.db (App.config 的 DBConnectionString 所指)
using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElmeTro.WorkLog.Tests
{
    public static class TestDb
    {
        public static void Create()
        {
            string vDir = AppDomain.CurrentDomain.BaseDirectory;
            string vFile = Path.Combine(vDir, "WorkLog.db");
            // Pooled connections may still hold the old file open, so the pools are cleared before
            // the file is deleted. The whole script then runs as one command. Tests do not run in
            // parallel because they all share this file.
            SqliteConnection.ClearAllPools();
            File.Delete(vFile);
            using (SqliteConnection vConn = new SqliteConnection("Data Source=" + vFile))
            {
                vConn.Open();
                new SqliteCommand(File.ReadAllText(Path.Combine(vDir, "WorkLog.sql")), vConn).ExecuteNonQuery();
            }
        }
    }
}
