/*
 * Reports counts and newest or oldest timestamps for the access and error tables. Every property
 * read runs its own scalar query with the shared connection string, so nothing is cached between
 * reads.
 */
using System;
using MySql.Data.MySqlClient;

namespace ApacheLoga.App_Code
{
    /// <summary>
    /// データベース中のログの件数と、最新・最古の日時。日時はログがなければ空文字列。
    /// </summary>
    public static class LogInfo
    {
        public static long CountAccessLog { get { return Convert.ToInt64(Query("SELECT COUNT(*) FROM access")); } }
        public static long CountErrorLog { get { return Convert.ToInt64(Query("SELECT COUNT(*) FROM error")); } }
        /// <summary>
        /// On an empty table MAX yields NULL, which arrives as DBNull and which Convert.ToString
        /// turns into the empty string.
        /// </summary>
        public static string LastAccess { get { return Convert.ToString(Query("SELECT MAX(jst) FROM access")); } }
        public static string LastError { get { return Convert.ToString(Query("SELECT MAX(logdate) FROM error")); } }
        public static string OldestAccess { get { return Convert.ToString(Query("SELECT MIN(jst) FROM access")); } }
        public static string OldestError { get { return Convert.ToString(Query("SELECT MIN(logdate) FROM error")); } }

        private static object Query(string sql)
        {
            return MySqlHelper.ExecuteScalar(UtilClass.GetConnString(), sql);
        }
    }
}
