/*
 * Charts access counts per month taken from the monthly table, with rows ordered by month;
 * QueryCounts from BarChartDlg fills both output arrays.
 */
using System;

namespace ApacheLoga
{
    /// <summary>
    /// 月単位のアクセス数（ツールの集計で作った monthly テーブル）
    /// </summary>
    public class MonthlyAccessDlg : BarChartDlg
    {
        public MonthlyAccessDlg()
        {
            this.Text = "月単位アクセス数(キャッシュ)";
        }

        protected internal override void Query(out string[] labels, out int[] values)
        {
            QueryCounts("SELECT month, access FROM monthly ORDER BY month", out labels, out values);
        }
    }
}
