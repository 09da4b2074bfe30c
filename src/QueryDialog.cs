/*
 * Search dialog that adds four filter check boxes to the date range chosen in DateRangeDlg. After
 * it closes, the caller reads the inherited begin and end through BeginDateTime and EndDateTime,
 * and each box's Checked state through the bool properties. The dialog only reports these choices
 * and applies none of them itself.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// 条件を設定して検索：期間と絞り込みの条件
    /// </summary>
    public class QueryDialog : DateRangeDlg
    {
        private System.Windows.Forms.CheckBox checkDocFiles;
        private System.Windows.Forms.CheckBox checkImportant;
        private System.Windows.Forms.CheckBox checkError;
        private System.Windows.Forms.CheckBox checkExceptGET;

        public QueryDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read-only public view of the inherited Begin value; EndDateTime below does the same for
        /// End.
        /// </summary>
        public DateTime BeginDateTime
        {
            get { return Begin; }
        }

        public DateTime EndDateTime
        {
            get { return End; }
        }

        /// <summary>
        /// ドキュメント（.html, .php など）だけ
        /// </summary>
        public bool IsDocFilesOnly
        {
            get { return checkDocFiles.Checked; }
        }

        /// <summary>
        /// 重要な項目（列）だけ
        /// </summary>
        public bool IsImportantItemsOnly
        {
            get { return checkImportant.Checked; }
        }

        /// <summary>
        /// エラーだけ
        /// </summary>
        public bool IsErrorOnly
        {
            get { return checkError.Checked; }
        }

        /// <summary>
        /// GET 以外だけ
        /// </summary>
        public bool ExceptGET
        {
            get { return checkExceptGET.Checked; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Stacks the four boxes 22 pixels apart starting at y 68, with tab order 2 to 5.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkDocFiles = new System.Windows.Forms.CheckBox();
            this.checkImportant = new System.Windows.Forms.CheckBox();
            this.checkError = new System.Windows.Forms.CheckBox();
            this.checkExceptGET = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkDocFiles
            // 
            this.checkDocFiles.AutoSize = true;
            this.checkDocFiles.Location = new System.Drawing.Point(78, 68);
            this.checkDocFiles.Name = "checkDocFiles";
            this.checkDocFiles.TabIndex = 2;
            this.checkDocFiles.Text = "ドキュメントだけ";
            // 
            // checkImportant
            // 
            this.checkImportant.AutoSize = true;
            this.checkImportant.Location = new System.Drawing.Point(78, 90);
            this.checkImportant.Name = "checkImportant";
            this.checkImportant.TabIndex = 3;
            this.checkImportant.Text = "重要な項目だけ";
            // 
            // checkError
            // 
            this.checkError.AutoSize = true;
            this.checkError.Location = new System.Drawing.Point(78, 112);
            this.checkError.Name = "checkError";
            this.checkError.TabIndex = 4;
            this.checkError.Text = "エラーだけ";
            // 
            // checkExceptGET
            // 
            this.checkExceptGET.AutoSize = true;
            this.checkExceptGET.Location = new System.Drawing.Point(78, 134);
            this.checkExceptGET.Name = "checkExceptGET";
            this.checkExceptGET.TabIndex = 5;
            this.checkExceptGET.Text = "GET 以外";
            // 
            // QueryDialog
            // 
            this.ClientSize = new System.Drawing.Size(290, 196);
            this.Controls.Add(this.checkDocFiles);
            this.Controls.Add(this.checkImportant);
            this.Controls.Add(this.checkError);
            this.Controls.Add(this.checkExceptGET);
            this.Name = "QueryDialog";
            this.Text = "条件を設定して検索";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
