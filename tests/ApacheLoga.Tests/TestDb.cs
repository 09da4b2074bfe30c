/*
 * Prepares the shared MySQL database apache and adds rows to it for the tests. Reset builds the
 * database once through Setup, as a first start does, and stores the connection string. On every
 * call it empties the log and summary tables. Exec and Count run SQL through
 * UtilClass.GetConnString, so they work only after Reset or another call has stored a connection
 * string. AddAccess and AddError insert single rows, numbered from one counter that they share.
 */
using System;
using System.IO;
using MySql.Data.MySqlClient;
using ApacheLoga.App_Code;
using Xunit;

// すべてのテストが同じデータベース apache を使うので、順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ApacheLoga.Tests
{
    /// <summary>
    /// テスト用のデータベースの準備と、行の追加
    /// </summary>
    static class TestDb
    {
        public const string User = "apacheloga";
        public const string Password = "apacheloga";
        /// <summary>
        /// Static for the whole test process, so the database is dropped and rebuilt only on the
        /// first Reset.
        /// </summary>
        private static bool ready = false;
        /// <summary>
        /// Both AddAccess and AddError increment this before use, so the first row gets 1. It is
        /// never reset, so numbers stay unique across tests even though Reset deletes the rows.
        /// </summary>
        private static int number = 0;

        /// <summary>
        /// 初回起動と同じく Setup でデータベースを作って接続文字列を記憶し（最初の1回だけ）、ログと集計のテーブルを空にする
        /// </summary>
        public static void Reset()
        {
            if (!ready)
            {
                // Connects without selecting a database so that apache can be dropped, letting
                // InitDb(false) start from nothing and succeed.
                MySqlHelper.ExecuteNonQuery("server=localhost;userid=" + User + ";password=" + Password, "DROP DATABASE IF EXISTS apache");
                Assert.True(new Setup(User, Password).InitDb(false));
                UtilClass.CreateConnString("localhost", User, Password);
                ready = true;
            }
            // The options table and the backup tables are not cleared here, so saved options and
            // tables such as nov_2007 carry over between tests.
            foreach (string table in new string[] { "access", "error", "monthly", "weekly" })
            {
                Exec("DELETE FROM " + table);
            }
        }

        public static int Exec(string sql, params MySqlParameter[] parms)
        {
            return MySqlHelper.ExecuteNonQuery(UtilClass.GetConnString(), sql, parms);
        }

        public static long Count(string sql, params MySqlParameter[] parms)
        {
            // COUNT(*) and single values such as monthly.access both arrive as objects; if no row
            // matches, ExecuteScalar gives null and Convert.ToInt64 returns 0.
            return Convert.ToInt64(MySqlHelper.ExecuteScalar(UtilClass.GetConnString(), sql, parms));
        }

        /// <summary>
        /// プールに戻っていない、開いたままの接続の数（これを数える接続を含む）
        /// </summary>
        public static long OpenConnections()
        {
            // Clearing the pools closes idle pooled connections, so only the connections still
            // held open are listed next to the one running this query.
            MySqlConnection.ClearAllPools();
            return Count("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE USER=@user", new MySqlParameter("@user", User));
        }

        /// <summary>
        /// 表 table を別の名前に移したまま run を実行し、元に戻す
        /// </summary>
        public static void WithoutTable(string table, Action run)
        {
            // The finally block renames the table back even if run throws, so later tests find it
            // under its own name.
            Exec("RENAME TABLE " + table + " TO " + table + "_moved");
            try
            {
                run();
            }
            finally
            {
                Exec("RENAME TABLE " + table + "_moved TO " + table);
            }
        }

        /// <summary>
        /// access に1行追加する
        /// </summary>
        public static void AddAccess(string jst, string hostname = "localhost", string directory = "/index.html", string referer = "-", string agent = "Mozilla/5.0", int status = 200, string method = "GET")
        {
            // Values follow the column order of access: number, a fixed address, hostname, jst,
            // method, directory, protocol, status, 0, referer, agent.
            Exec("INSERT INTO access VALUES(@number,'127.0.0.1',@hostname,@jst,@method,@directory,'HTTP/1.1',@status,0,@referer,@agent)",
                new MySqlParameter("@number", ++number), new MySqlParameter("@hostname", hostname), new MySqlParameter("@jst", jst),
                new MySqlParameter("@method", method), new MySqlParameter("@directory", directory), new MySqlParameter("@status", status),
                new MySqlParameter("@referer", referer), new MySqlParameter("@agent", agent));
        }

        /// <summary>
        /// error に1行追加する
        /// </summary>
        public static void AddError(string logdate, string message = "File does not exist")
        {
            Exec("INSERT INTO error VALUES(@number,@logdate,'127.0.0.1','localhost','error',@message)",
                new MySqlParameter("@number", ++number), new MySqlParameter("@logdate", logdate), new MySqlParameter("@message", message));
        }

        /// <summary>
        /// テストデータのファイル
        /// </summary>
        public static string Data(string name)
        {
            // Test data files are read from a Data folder under the test's base directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }
    }
}
