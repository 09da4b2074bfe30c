/*
 * Single-field dialog that returns the entered search text exactly as typed, possibly empty. It
 * performs no search itself.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// 表示中のデータからテキストを検索する
    /// </summary>
    public class FindTextDlg : OkCancelDlg
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textSearch;

        public FindTextDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 検索するテキスト
        /// </summary>
        public string SearchText
        {
            get { return textSearch.Text; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textSearch = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Text = "テキスト";
            // 
            // textSearch
            // 
            this.textSearch.Location = new System.Drawing.Point(78, 12);
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(200, 19);
            this.textSearch.TabIndex = 0;
            // 
            // FindTextDlg
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textSearch);
            this.Name = "FindTextDlg";
            this.Text = "テキスト検索";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
