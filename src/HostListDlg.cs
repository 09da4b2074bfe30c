/*
 * Charts the 30 hostnames with the most rows in the access table, in the descending count order
 * the query returns.
 */
using System;

namespace ApacheLoga
{
    /// <summary>
    /// アクセス元のホスト名ごとのアクセス数（多い順に30件）
    /// </summary>
    public class HostListDlg : BarChartDlg
    {
        public HostListDlg()
        {
            this.Text = "アクセス元";
        }

        protected internal override void Query(out string[] labels, out int[] values)
        {
            QueryCounts("SELECT hostname, COUNT(*) AS n FROM access GROUP BY hostname ORDER BY n DESC LIMIT 30", out labels, out values);
        }
    }
}
