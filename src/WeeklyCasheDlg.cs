/*
 * Charts the precomputed weekly table as stored, one bar per row in ascending week order, without
 * recounting the access table.
 */
using System;

namespace ApacheLoga
{
    /// <summary>
    /// 週単位のアクセス数（ツールの集計で作った weekly テーブル）
    /// </summary>
    public class WeeklyCasheDlg : BarChartDlg
    {
        public WeeklyCasheDlg()
        {
            this.Text = "週単位アクセス数(キャッシュ)";
        }

        protected internal override void Query(out string[] labels, out int[] values)
        {
            QueryCounts("SELECT week, access FROM weekly ORDER BY week", out labels, out values);
        }
    }
}
