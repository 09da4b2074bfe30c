/*
 * Charts how many access rows carry each configured robot ID anywhere in their user agent, with
 * one COUNT query per ID, then sorts the bars largest first.
 */
using System;
using MySql.Data.MySqlClient;
using ApacheLoga.App_Code;

namespace ApacheLoga
{
    /// <summary>
    /// オプションのロボットごとの訪問数（エージェントにロボットIDを含むアクセスの数、多い順）
    /// </summary>
    public class RobotsVisitDlg : BarChartDlg
    {
        private string[] ids;

        /// <summary>
        /// The public constructor takes the IDs from the saved options; the protected one lets a
        /// subclass supply its own list.
        /// </summary>
        public RobotsVisitDlg()
            : this(new AppOptions().robotID.ToArray())
        {
            this.Text = "ロボット訪問数";
        }

        protected RobotsVisitDlg(string[] ids)
        {
            this.ids = ids;
        }

        protected internal override void Query(out string[] labels, out int[] values)
        {
            // Cloning gives labels its own array, so reordering it while sorting leaves ids in
            // option order.
            labels = (string[])ids.Clone();
            values = new int[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                values[i] = Convert.ToInt32(MySqlHelper.ExecuteScalar(UtilClass.GetConnString(),
                    "SELECT COUNT(*) FROM access WHERE LOCATE(@id, agent) > 0", new MySqlParameter("@id", ids[i])));
            }
            SortDescending(labels, values);
        }
    }
}
