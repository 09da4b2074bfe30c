/*
 * Gathers the options for copying a date range of log records into a backup table. The user picks
 * which log, the target table name, whether to delete the copied rows and whether to empty the
 * target first. The properties read the controls directly, so they reflect their state when the
 * dialog closes.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// テーブルの保守：期間のログをバックアップテーブルに保存する
    /// </summary>
    public class MaintDlg : DateRangeDlg
    {
        private System.Windows.Forms.RadioButton radioAccess;
        private System.Windows.Forms.RadioButton radioError;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textTableName;
        private System.Windows.Forms.CheckBox checkDelete;
        private System.Windows.Forms.CheckBox checkOverwrite;

        public MaintDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// エラーログを保存する（false のときはアクセスログ）
        /// </summary>
        public bool ErrorLog
        {
            // The two radio buttons share one container, so exactly one is checked; access starts
            // checked, so the default is false.
            get { return radioError.Checked; }
        }

        /// <summary>
        /// 保存先のテーブル名
        /// </summary>
        public string TableName
        {
            get { return textTableName.Text; }
        }

        /// <summary>
        /// 保存した期間のレコードを元のテーブルから消去する
        /// </summary>
        public bool DeleteOldRecord
        {
            get { return checkDelete.Checked; }
        }

        /// <summary>
        /// 保存先のテーブルを空にしてから保存する
        /// </summary>
        public bool Overwrite
        {
            get { return checkOverwrite.Checked; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.radioAccess = new System.Windows.Forms.RadioButton();
            this.radioError = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.textTableName = new System.Windows.Forms.TextBox();
            this.checkDelete = new System.Windows.Forms.CheckBox();
            this.checkOverwrite = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // radioAccess
            // 
            this.radioAccess.AutoSize = true;
            this.radioAccess.Checked = true;
            this.radioAccess.Location = new System.Drawing.Point(78, 68);
            this.radioAccess.Name = "radioAccess";
            this.radioAccess.TabIndex = 2;
            this.radioAccess.TabStop = true;
            this.radioAccess.Text = "アクセスログ";
            // 
            // radioError
            // 
            this.radioError.AutoSize = true;
            this.radioError.Location = new System.Drawing.Point(180, 68);
            this.radioError.Name = "radioError";
            this.radioError.TabIndex = 3;
            this.radioError.Text = "エラーログ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 98);
            this.label3.Name = "label3";
            this.label3.Text = "テーブル名";
            // 
            // textTableName
            // 
            this.textTableName.Location = new System.Drawing.Point(78, 94);
            this.textTableName.Name = "textTableName";
            this.textTableName.Size = new System.Drawing.Size(200, 19);
            this.textTableName.TabIndex = 4;
            // 
            // checkDelete
            // 
            this.checkDelete.AutoSize = true;
            this.checkDelete.Location = new System.Drawing.Point(78, 122);
            this.checkDelete.Name = "checkDelete";
            this.checkDelete.TabIndex = 5;
            this.checkDelete.Text = "保存したレコードを消去する";
            // 
            // checkOverwrite
            // 
            this.checkOverwrite.AutoSize = true;
            this.checkOverwrite.Location = new System.Drawing.Point(78, 146);
            this.checkOverwrite.Name = "checkOverwrite";
            this.checkOverwrite.TabIndex = 6;
            this.checkOverwrite.Text = "上書き";
            // 
            // MaintDlg
            // 
            this.ClientSize = new System.Drawing.Size(290, 210);
            this.Controls.Add(this.radioAccess);
            this.Controls.Add(this.radioError);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textTableName);
            this.Controls.Add(this.checkDelete);
            this.Controls.Add(this.checkOverwrite);
            this.Name = "MaintDlg";
            this.Text = "テーブルの保守";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
