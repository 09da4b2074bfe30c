/*
 * Counts accesses per week live, from the Sunday of the oldest access's week through the newest
 * access, and turns the counts into short-date labels in ascending week order.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
            DataRow range = MySqlHelper.ExecuteDataRow(UtilClass.GetConnString(), "SELECT MIN(jst), MAX(jst) FROM access");
            // MIN over an empty table is NULL, so with no rows the chart stays empty instead of
            // failing on the DateTime cast.
            if (range[0] is DBNull)
            {
                return;
            }
            // 最古のアクセスを含む週の日曜日から数える
            DateTime begin = ((DateTime)range[0]).Date;
            // DayOfWeek is 0 for Sunday, so an oldest access on a Wednesday (3) moves the start
            // back three days.
            begin = begin.AddDays(-(int)begin.DayOfWeek);
            WeeklyAccess wa = new WeeklyAccess();
            // A false result carries its reason in Message and is raised as an exception to the
            // caller.
            if (!wa.Compute(begin, (DateTime)range[1]))
            {
                throw new Exception(wa.Message);
            }
            // The keys are sorted here so the bars run in date order whatever order the collection
            // returns them in.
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
