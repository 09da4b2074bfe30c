/*
 * Collects the source log path and the output path for cutting raw log lines, on top of the date
 * range that DateRangeDlg supplies. Each browse button opens a file dialog and copies the chosen
 * path into its text box only when the user confirms. The two read-only properties return whatever
 * the text boxes hold, so a caller reads them after the dialog closes, and hand-typed paths come
 * through unchanged.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// Rawログの切り出し：元のログ、出力先と期間の指定
    /// </summary>
    public class LogCuttingDlg : DateRangeDlg
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textFileName1;
        private System.Windows.Forms.TextBox textFileName2;
        private System.Windows.Forms.Button BtnBrowse1;
        private System.Windows.Forms.Button BtnBrowse2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        public LogCuttingDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 元のRawアクセスログ
        /// </summary>
        public string FileName1
        {
            // Returns the raw text, which may be empty or typed by hand; nothing in this dialog
            // checks that the path exists.
            get { return textFileName1.Text; }
        }

        /// <summary>
        /// 切り出した行を書くファイル
        /// </summary>
        public string FileName2
        {
            get { return textFileName2.Text; }
        }

        private void BtnBrowse1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Cancelling the file dialog leaves any earlier text in the box untouched.
                textFileName1.Text = openFileDialog1.FileName;
            }
        }

        private void BtnBrowse2_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textFileName2.Text = saveFileDialog1.FileName;
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textFileName1 = new System.Windows.Forms.TextBox();
            this.textFileName2 = new System.Windows.Forms.TextBox();
            this.BtnBrowse1 = new System.Windows.Forms.Button();
            this.BtnBrowse2 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.Text = "元のログ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 100);
            this.label4.Name = "label4";
            this.label4.Text = "出力先";
            // 
            // textFileName1
            // 
            this.textFileName1.Location = new System.Drawing.Point(78, 68);
            this.textFileName1.Name = "textFileName1";
            this.textFileName1.Size = new System.Drawing.Size(200, 19);
            this.textFileName1.TabIndex = 2;
            // 
            // textFileName2
            // 
            this.textFileName2.Location = new System.Drawing.Point(78, 96);
            this.textFileName2.Name = "textFileName2";
            this.textFileName2.Size = new System.Drawing.Size(200, 19);
            this.textFileName2.TabIndex = 4;
            // 
            // BtnBrowse1
            // 
            this.BtnBrowse1.Location = new System.Drawing.Point(284, 66);
            this.BtnBrowse1.Name = "BtnBrowse1";
            this.BtnBrowse1.Size = new System.Drawing.Size(60, 23);
            this.BtnBrowse1.TabIndex = 3;
            this.BtnBrowse1.Text = "参照...";
            this.BtnBrowse1.Click += new System.EventHandler(this.BtnBrowse1_Click);
            // 
            // BtnBrowse2
            // 
            this.BtnBrowse2.Location = new System.Drawing.Point(284, 94);
            this.BtnBrowse2.Name = "BtnBrowse2";
            this.BtnBrowse2.Size = new System.Drawing.Size(60, 23);
            this.BtnBrowse2.TabIndex = 5;
            this.BtnBrowse2.Text = "参照...";
            this.BtnBrowse2.Click += new System.EventHandler(this.BtnBrowse2_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "log(*.log)|*.log;*.txt|All(*.*)|*.*";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "log(*.log)|*.log;*.txt|All(*.*)|*.*";
            // 
            // LogCuttingDlg
            // 
            this.ClientSize = new System.Drawing.Size(356, 160);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textFileName1);
            this.Controls.Add(this.textFileName2);
            this.Controls.Add(this.BtnBrowse1);
            this.Controls.Add(this.BtnBrowse2);
            this.Name = "LogCuttingDlg";
            this.Text = "Rawログの切り出し";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
