/*
 * Asks for a MySQL user ID and password and exposes the typed text unchanged through read-only
 * properties once the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// MySQL のユーザIDとパスワードを尋ねるダイアログ
    /// </summary>
    public class DbLoginDlg : OkCancelDlg
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textUserID;
        private System.Windows.Forms.TextBox textPassword;

        public DbLoginDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ユーザID
        /// </summary>
        public string UserID
        {
            get { return textUserID.Text; }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password
        {
            // Returned exactly as typed, possibly empty. PasswordChar masks the text only on
            // screen, not in this property.
            get { return textPassword.Text; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textUserID = new System.Windows.Forms.TextBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Text = "ユーザID";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Text = "パスワード";
            // 
            // textUserID
            // 
            this.textUserID.Location = new System.Drawing.Point(78, 12);
            this.textUserID.Name = "textUserID";
            this.textUserID.Size = new System.Drawing.Size(200, 19);
            this.textUserID.TabIndex = 0;
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(78, 40);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(200, 19);
            this.textPassword.TabIndex = 1;
            // 
            // DbLoginDlg
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textUserID);
            this.Controls.Add(this.textPassword);
            this.Name = "DbLoginDlg";
            this.Text = "データベースへのログイン";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
