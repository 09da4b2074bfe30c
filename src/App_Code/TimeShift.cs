/*
 * Moves every timestamp in the access or error table by a whole number of hours in one UPDATE.
 */
using System;
using MySql.Data.MySqlClient;

namespace ApacheLoga.App_Code
{
    /// <summary>
    /// ログの時刻をまとめてずらす（タイムゾーンの違いを直すため）
    /// </summary>
    public static class TimeShift
    {
        /// <summary>
        /// access.jst（errorLog のときは error.logdate）を hours 時間ずらし、変更した行数を返す
        /// </summary>
        public static int Shift(int hours, bool errorLog)
        {
            // Negative hours shift backwards, and NULL timestamps stay NULL because DATE_ADD of
            // NULL yields NULL.
            string sql = errorLog
                ? "UPDATE error SET logdate = DATE_ADD(logdate, INTERVAL @hours HOUR)"
                : "UPDATE access SET jst = DATE_ADD(jst, INTERVAL @hours HOUR)";
            return MySqlHelper.ExecuteNonQuery(UtilClass.GetConnString(), sql, new MySqlParameter("@hours", hours));
        }
    }
}
