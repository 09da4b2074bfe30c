/*
 * Counts access rows per Sunday-to-Saturday week and saves the totals to the weekly table, in the
 * same Compute-then-AddResultToDb order as the monthly counter. Counts are keyed by each week's
 * starting Sunday, and failures return false with the text in Message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ApacheLoga.App_Code
{
    class WeeklyAccess
    {
        /// <summary>
        /// アクセス数を取得して各週をキーとしてハッシュテーブルに格納する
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
                // beginの直後の日曜日を開始日、nextを終了日とする
                int offset = 7 - (int)begin.DayOfWeek;
                if (offset == 7) offset = 0;
                DateTime startDay = begin.AddDays(offset);
                // １週間ごとにずらした時刻でカウントしていく
                DateTime next = startDay.AddDays(7);
                while (next <= end) next = next.AddDays(7);
                end = next;
                while (startDay < end)
                {
                    DateTime endDay = startDay.AddDays(6);
                    // The upper bound is Saturday 23:59:59 with less-than-or-equal, so rows in
                    // that last second are counted in their week.
                    endDay = new DateTime(endDay.Year, endDay.Month, endDay.Day, 23, 59, 59);

					string query = "SELECT COUNT(*) FROM access WHERE jst>=@begin AND jst<=@end";
                    long cnt = (long)MySqlHelper.ExecuteScalar(con, query, new MySqlParameter("@begin", startDay), new MySqlParameter("@end", endDay));
                    counts.Add(startDay, (int)cnt);
					// 一週間後
					startDay = startDay.AddDays(7);
                    Application.DoEvents();
                }
                con.Close();
			}
			catch(Exception e)
			{
				ret = false;
				this.Message = e.Message;
				if (con != null) con.Close();
			}
            return ret;
		}
        /// <summary>
        /// 生成したデータをデータベースに格納する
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
                    com.CommandText = "REPLACE INTO weekly VALUES(@week,@access)";
                    com.Parameters.Clear();
                    com.Parameters.AddWithValue("@week", day.Date);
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
        /// <summary>
        /// Filled with Dictionary.Add, so a week repeated within one instance throws and Compute
        /// returns false.
        /// </summary>
        public Dictionary<DateTime, int> counts = new Dictionary<DateTime, int>();
        public string Message = "";
    }
}
