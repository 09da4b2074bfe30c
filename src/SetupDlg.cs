/*
 * Setup dialog that adds one check box to DbLoginDlg's MySQL user ID and password inputs. Retry
 * only reports that box; dropping and recreating the database is left to the caller.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// 初回起動時のセットアップ：データベースを作る MySQL のユーザIDとパスワード
    /// </summary>
    public class SetupDlg : DbLoginDlg
    {
        private System.Windows.Forms.CheckBox checkRetry;

        public SetupDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 既存のデータベースを削除して作り直す
        /// </summary>
        public bool Retry
        {
            get { return checkRetry.Checked; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.checkRetry = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkRetry
            // 
            this.checkRetry.AutoSize = true;
            this.checkRetry.Location = new System.Drawing.Point(78, 68);
            this.checkRetry.Name = "checkRetry";
            this.checkRetry.TabIndex = 2;
            this.checkRetry.Text = "データベースを作り直す";
            // 
            // SetupDlg
            // 
            this.ClientSize = new System.Drawing.Size(290, 136);
            this.Controls.Add(this.checkRetry);
            this.Name = "SetupDlg";
            this.Text = "セットアップ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
