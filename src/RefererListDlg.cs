/*
 * Counts accesses per referring URL for a bar chart, at most 30 and largest first, skipping blank
 * and "-" referers and, on request, referers that contain the site's own address.
 */
using System;
using MySql.Data.MySqlClient;

namespace ApacheLoga
{
    /// <summary>
    /// 参照元サイトごとのアクセス数（多い順に30件）。refererNotSelf のときは selfUrl を含む参照元を除く。
    /// </summary>
    public class RefererListDlg : BarChartDlg
    {
        private bool refererNotSelf;
        private string selfUrl;

        public RefererListDlg(bool refererNotSelf, string selfUrl)
        {
            this.Text = "参照元サイト";
            this.refererNotSelf = refererNotSelf;
            this.selfUrl = selfUrl;
        }

        protected internal override void Query(out string[] labels, out int[] values)
        {
            string sql = "SELECT referer, COUNT(*) AS n FROM access WHERE referer <> '' AND referer <> '-'";
            // The self filter is added only when refererNotSelf is set and selfUrl has text.
            if (refererNotSelf && selfUrl != "")
            {
                // LOCATE returns 0 when @self does not occur in referer, so only referers that do
                // not contain selfUrl are counted.
                sql += " AND LOCATE(@self, referer) = 0";
            }
            QueryCounts(sql + " GROUP BY referer ORDER BY n DESC LIMIT 30", out labels, out values, new MySqlParameter("@self", selfUrl));
        }
    }
}
