/*
 * Shows the given agent IDs through RobotsVisitDlg, passing the array straight to its constructor
 * and changing only the window title.
 */
using System;

namespace ApacheLoga
{
    /// <summary>
    /// エージェントIDごとのアクセス数（エージェントにIDを含むアクセスの数、多い順）
    /// </summary>
    public class AgentListDlg : RobotsVisitDlg
    {
        public AgentListDlg(string[] agents)
            : base(agents)
        {
            this.Text = "エージェント別アクセス";
        }
    }
}
