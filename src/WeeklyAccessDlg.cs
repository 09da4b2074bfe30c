using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ApacheLoga.App_Code;

namespace ApacheLoga
{
    /// <summary>
    /// 週単位のアクセス数。最古のアクセスの週から最新のアクセスまでを WeeklyAccess でその場で数える。
    /// </summary>
    public class WeeklyAccessDlg : BarChartDlg
    {
        public WeeklyAccessDlg()
        {
            this.Text = "週単位アクセス数";
        }

        protected internal override void Query(out string[] labels, out int[] values)
        {
            labels = new string[0];
            values = new int[0];
            object oldest = MySqlHelper.ExecuteScalar(UtilClass.GetConnString(), "SELECT MIN(jst) FROM access");
            if (oldest is DBNull)
            {
                return;
            }
            object newest = MySqlHelper.ExecuteScalar(UtilClass.GetConnString(), "SELECT MAX(jst) FROM access");
            // 最古のアクセスを含む週の日曜日から数える
            DateTime begin = ((DateTime)oldest).Date;
            begin = begin.AddDays(-(int)begin.DayOfWeek);
            WeeklyAccess wa = new WeeklyAccess();
            if (!wa.Compute(begin, (DateTime)newest))
            {
                throw new Exception(wa.Message);
            }
            List<DateTime> weeks = new List<DateTime>(wa.counts.Keys);
            weeks.Sort();
            labels = new string[weeks.Count];
            values = new int[weeks.Count];
            for (int i = 0; i < weeks.Count; i++)
            {
                labels[i] = weeks[i].ToShortDateString();
                values[i] = wa.counts[weeks[i]];
            }
        }
    }
}
