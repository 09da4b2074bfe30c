/*
 * Charts access counts per calendar day in date order. Days without any access get no bar, and the
 * labels are short dates because DATE() returns a date value.
 */
using System;

namespace ApacheLoga
{
    /// <summary>
    /// 日単位のアクセス数（日付順）
    /// </summary>
    public class DailyAccessDlg : BarChartDlg
    {
        public DailyAccessDlg()
        {
            this.Text = "日単位アクセス数";
        }

        protected internal override void Query(out string[] labels, out int[] values)
        {
            QueryCounts("SELECT DATE(jst), COUNT(*) FROM access GROUP BY DATE(jst) ORDER BY DATE(jst)", out labels, out values);
        }
    }
}
