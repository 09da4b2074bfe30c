/*
 * Counts access rows per calendar month over a date range and saves the totals to the monthly
 * table. Compute fills the public counts dictionary, keyed by each month's first day.
 * AddResultToDb writes whatever that dictionary holds, so it has to run after Compute. Both
 * methods return false on failure and leave the exception text in Message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ApacheLoga.App_Code
{
    class MonthlyAccess
    {
        /// <summary>
        /// Filled with Dictionary.Add, so running Compute twice on one instance over overlapping
        /// ranges throws on the repeated month and returns false. Months added before that point
        /// stay in the dictionary.
        /// </summary>
        public Dictionary<DateTime, int> counts = new Dictionary<DateTime, int>();
        public string Message = "";
        /// <summary>
        /// アクセス数を取得して各月をキーとしてハッシュテーブルに格納する
        /// </summary>
        /// <returns></returns>
        public bool Compute(DateTime begin, DateTime end)
        {
            bool ret = true;
            MySqlConnection con = null;
            try
            {
                string connString = UtilClass.GetConnString();
                con = new MySqlConnection(connString);
                con.Open();

                // Steps from the first of begin's month, so every month from begin through end is
                // counted, e.g. begin Jan 20 and end Feb 10 counts January and February.
                DateTime month = new DateTime(begin.Year, begin.Month, 1);
                System.Globalization.GregorianCalendar cal = new System.Globalization.GregorianCalendar();
                // Whole months are counted even when end falls mid-month. If end is March 5, March
                // 1 is not after end, so all of March through the 31st is queried.
                while (month <= end)
                {
                    DateTime beginDay = new DateTime(month.Year, month.Month, 1);
                    // The upper bound is the last day 23:59:59, compared with less-than-or-equal,
                    // so the month's final second is included. GetDaysInMonth handles leap years,
                    // e.g. 29 for February 2024.
                    DateTime endDay = new DateTime(month.Year, month.Month, cal.GetDaysInMonth(beginDay.Year, beginDay.Month), 23, 59, 59);

                    string query = "SELECT COUNT(*) FROM access WHERE jst>=@begin AND jst<=@end";
                    long cnt = (long)MySqlHelper.ExecuteScalar(con, query, new MySqlParameter("@begin", beginDay), new MySqlParameter("@end", endDay));
                    counts.Add(beginDay, (int)cnt);
                    // 一ヶ月後
                    month = month.AddMonths(1);
                    // Lets the Windows Forms message loop run between queries, so the window keeps
                    // responding over a long range.
                    Application.DoEvents();
                }
                con.Close();
            }
            catch (Exception e)
            {
                ret = false;
                this.Message = e.Message;
                if (con != null) con.Close();
            }
            return ret;
        }
        /// <summary>
        /// ハッシュテーブルのデータベースに格納する
        /// </summary>
        /// <returns></returns>
        public bool AddResultToDb()
        {
            bool ret = true;
            MySqlConnection con = null;
            try
            {
                string connString = UtilClass.GetConnString();
                con = new MySqlConnection(connString);
                MySqlCommand com = new MySqlCommand();
                com.Connection = con;

                con.Open();
                foreach (DateTime day in counts.Keys)
                {
                    // REPLACE INTO removes any row with the same month key before inserting, so
                    // recomputing a month overwrites its earlier total. A failure partway leaves
                    // the months already written in place.
                    com.CommandText = "REPLACE INTO monthly VALUES(@month,@access)";
                    com.Parameters.Clear();
                    com.Parameters.AddWithValue("@month", day.Date);
                    com.Parameters.AddWithValue("@access", counts[day]);
                    com.ExecuteNonQuery();
                }
                con.Close();
            }
            catch (Exception e)
            {
                this.Message = e.Message;
                ret = false;
                if (con != null) con.Close();
            }
            return ret;
        }
    }
}
