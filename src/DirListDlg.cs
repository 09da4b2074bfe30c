/*
 * Charts the 30 most frequent values of the access table's directory column. Rows that tie at the
 * cut-off have no defined order in the SQL.
 */
using System;

namespace ApacheLoga
{
    /// <summary>
    /// 参照先オブジェクトごとのアクセス数（多い順に30件）
    /// </summary>
    public class DirListDlg : BarChartDlg
    {
        public DirListDlg()
        {
            this.Text = "参照先オブジェクト";
        }

        protected internal override void Query(out string[] labels, out int[] values)
        {
            QueryCounts("SELECT directory, COUNT(*) AS n FROM access GROUP BY directory ORDER BY n DESC LIMIT 30", out labels, out values);
        }
    }
}
