/*
 * Dialog with one multi-line box for a free-form SQL statement; the caller reads the text through
 * SQL exactly as typed, and the dialog neither checks nor runs it.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// 実行する SQL 文の入力
    /// </summary>
    public class SQLExecDlg : OkCancelDlg
    {
        private System.Windows.Forms.TextBox textSQL;

        public SQLExecDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SQL 文
        /// </summary>
        public string SQL
        {
            get { return textSQL.Text; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// AcceptsReturn makes Enter insert a line break instead of triggering the form's accept
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            this.textSQL = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textSQL
            // 
            this.textSQL.AcceptsReturn = true;
            this.textSQL.Location = new System.Drawing.Point(12, 12);
            this.textSQL.Multiline = true;
            this.textSQL.Name = "textSQL";
            this.textSQL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textSQL.Size = new System.Drawing.Size(436, 150);
            this.textSQL.TabIndex = 0;
            // 
            // SQLExecDlg
            // 
            this.ClientSize = new System.Drawing.Size(460, 206);
            this.Controls.Add(this.textSQL);
            this.Name = "SQLExecDlg";
            this.Text = "SQL文の入力";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
