/*
 * Lets the user pick one backup table name from BackupTable.TableList, which is loaded once when
 * the dialog is built.
 */
using System;
using System.Windows.Forms;
using ApacheLoga.App_Code;

namespace ApacheLoga
{
    /// <summary>
    /// 表示するバックアップテーブルの選択
    /// </summary>
    public class BackupTableDlg : OkCancelDlg
    {
        private System.Windows.Forms.ListBox listTables;

        public BackupTableDlg()
        {
            InitializeComponent();
            listTables.Items.AddRange(BackupTable.TableList);
        }

        /// <summary>
        /// 選択したテーブル名。選択されていなければ空文字列。
        /// </summary>
        public string SelectedTable
        {
            // Returns the empty string when nothing is selected, so callers test for "" rather
            // than null.
            get { return listTables.SelectedItem == null ? "" : listTables.SelectedItem.ToString(); }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.listTables = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listTables
            // 
            this.listTables.ItemHeight = 12;
            this.listTables.Location = new System.Drawing.Point(12, 12);
            this.listTables.Name = "listTables";
            this.listTables.Size = new System.Drawing.Size(266, 148);
            this.listTables.TabIndex = 0;
            // 
            // BackupTableDlg
            // 
            this.ClientSize = new System.Drawing.Size(290, 206);
            this.Controls.Add(this.listTables);
            this.Name = "BackupTableDlg";
            this.Text = "バックアップテーブルの表示";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
