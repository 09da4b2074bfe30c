/*
 * Shows access-log and error-log counts with their newest and oldest timestamps as a grid of
 * labels. Callers push values through write-only properties that write straight into the labels.
 * Any value never set keeps the designer's "-" placeholder. Only OK is offered, because the
 * inherited Cancel button is hidden below.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// ログ情報：アクセスログとエラーログの件数と、最新・最古の日時
    /// </summary>
    public class LogInfoDialog : OkCancelDlg
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelCountAccessLog;
        private System.Windows.Forms.Label labelLastAccessLog;
        private System.Windows.Forms.Label labelOldestAccessLog;
        private System.Windows.Forms.Label labelCountErrorLog;
        private System.Windows.Forms.Label labelLastErrorLog;
        private System.Windows.Forms.Label labelOldestErrorLog;

        public LogInfoDialog()
        {
            InitializeComponent();
        }

        public long CountAccessLog
        {
            // Uses the default long formatting, so 1234 shows as "1234" with no digit grouping.
            set { labelCountAccessLog.Text = value.ToString(); }
        }

        public long CountErrorLog
        {
            set { labelCountErrorLog.Text = value.ToString(); }
        }

        public string LastAccessLog
        {
            // Dates arrive already formatted as strings; an empty string blanks the label rather
            // than restoring the "-" placeholder.
            set { labelLastAccessLog.Text = value; }
        }

        public string LastErrorLog
        {
            set { labelLastErrorLog.Text = value; }
        }

        public string OldestAccessLog
        {
            set { labelOldestAccessLog.Text = value; }
        }

        public string OldestErrorLog
        {
            set { labelOldestErrorLog.Text = value; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelCountAccessLog = new System.Windows.Forms.Label();
            this.labelLastAccessLog = new System.Windows.Forms.Label();
            this.labelOldestAccessLog = new System.Windows.Forms.Label();
            this.labelCountErrorLog = new System.Windows.Forms.Label();
            this.labelLastErrorLog = new System.Windows.Forms.Label();
            this.labelOldestErrorLog = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(80, 12);
            this.label1.Name = "label1";
            this.label1.Text = "アクセスログ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(240, 12);
            this.label2.Name = "label2";
            this.label2.Text = "エラーログ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 34);
            this.label3.Name = "label3";
            this.label3.Text = "件数";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 56);
            this.label4.Name = "label4";
            this.label4.Text = "最新";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 78);
            this.label5.Name = "label5";
            this.label5.Text = "最古";
            // 
            // labelCountAccessLog
            // 
            this.labelCountAccessLog.AutoSize = true;
            this.labelCountAccessLog.Location = new System.Drawing.Point(80, 34);
            this.labelCountAccessLog.Name = "labelCountAccessLog";
            this.labelCountAccessLog.Text = "-";
            // 
            // labelLastAccessLog
            // 
            this.labelLastAccessLog.AutoSize = true;
            this.labelLastAccessLog.Location = new System.Drawing.Point(80, 56);
            this.labelLastAccessLog.Name = "labelLastAccessLog";
            this.labelLastAccessLog.Text = "-";
            // 
            // labelOldestAccessLog
            // 
            this.labelOldestAccessLog.AutoSize = true;
            this.labelOldestAccessLog.Location = new System.Drawing.Point(80, 78);
            this.labelOldestAccessLog.Name = "labelOldestAccessLog";
            this.labelOldestAccessLog.Text = "-";
            // 
            // labelCountErrorLog
            // 
            this.labelCountErrorLog.AutoSize = true;
            this.labelCountErrorLog.Location = new System.Drawing.Point(240, 34);
            this.labelCountErrorLog.Name = "labelCountErrorLog";
            this.labelCountErrorLog.Text = "-";
            // 
            // labelLastErrorLog
            // 
            this.labelLastErrorLog.AutoSize = true;
            this.labelLastErrorLog.Location = new System.Drawing.Point(240, 56);
            this.labelLastErrorLog.Name = "labelLastErrorLog";
            this.labelLastErrorLog.Text = "-";
            // 
            // labelOldestErrorLog
            // 
            this.labelOldestErrorLog.AutoSize = true;
            this.labelOldestErrorLog.Location = new System.Drawing.Point(240, 78);
            this.labelOldestErrorLog.Name = "labelOldestErrorLog";
            this.labelOldestErrorLog.Text = "-";
            // 
            // BtnCancel
            // 
            this.BtnCancel.Visible = false;
            // 
            // LogInfoDialog
            // 
            this.ClientSize = new System.Drawing.Size(410, 136);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelCountAccessLog);
            this.Controls.Add(this.labelLastAccessLog);
            this.Controls.Add(this.labelOldestAccessLog);
            this.Controls.Add(this.labelCountErrorLog);
            this.Controls.Add(this.labelLastErrorLog);
            this.Controls.Add(this.labelOldestErrorLog);
            this.Name = "LogInfoDialog";
            this.Text = "ログ情報";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
