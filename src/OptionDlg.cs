/*
 * Edits the application options held by AppOptions: the constructor loads current values into the
 * controls, and OK copies them back and calls Save. The three multi-line boxes map to string
 * lists, one entry per line. The combo boxes map by index, so their item order must line up with
 * keywordEncoding and the CustomLog values. Cancel never runs BtnOK_Click, so nothing is written
 * back.
 */
using System;
using System.Windows.Forms;
using ApacheLoga.App_Code;

namespace ApacheLoga
{
    /// <summary>
    /// オプションの編集。開いたときにデータベースから読み、OK で保存する。
    /// </summary>
    public class OptionDlg : OkCancelDlg
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textRobots;
        private System.Windows.Forms.TextBox textAgents;
        private System.Windows.Forms.TextBox textDirectories;
        private System.Windows.Forms.CheckBox checkImportant;
        private System.Windows.Forms.CheckBox checkDoc;
        private System.Windows.Forms.CheckBox checkError;
        private System.Windows.Forms.CheckBox checkSearchKeyword;
        private System.Windows.Forms.CheckBox checkRefererNotSelf;
        private System.Windows.Forms.ComboBox comboEncoding;
        private System.Windows.Forms.TextBox textSelfUrl;
        private System.Windows.Forms.ComboBox comboLogType;
        /// <summary>
        /// Public so the caller can read the edited values after the dialog returns OK.
        /// </summary>
        public AppOptions Options;

        public OptionDlg()
        {
            InitializeComponent();
            Options = new AppOptions();
            textRobots.Lines = Options.robotID.ToArray();
            textAgents.Lines = Options.agentID.ToArray();
            textDirectories.Lines = Options.directoryID.ToArray();
            checkImportant.Checked = Options.queryOptionsImportant;
            checkDoc.Checked = Options.queryOptionsDoc;
            checkError.Checked = Options.queryOptionsError;
            checkSearchKeyword.Checked = Options.searchKeyword;
            checkRefererNotSelf.Checked = Options.refererNotSelf;
            // A stored index outside 0..2 makes SelectedIndex throw ArgumentOutOfRangeException
            // here.
            comboEncoding.SelectedIndex = Options.keywordEncoding;
            textSelfUrl.Text = Options.selfUrl;
            // The enum is cast to its int value, which must fall in 0..3 to match the four items.
            comboLogType.SelectedIndex = (int)Options.logType;
        }

        // 1行に1つの項目
        private static void CopyLines(TextBox textBox, System.Collections.Generic.List<string> list)
        {
            // Clears first so the list ends up matching the box exactly; each line is trimmed and
            // blank lines are dropped, so " bot " followed by an empty line gives just "bot".
            list.Clear();
            foreach (string s in textBox.Lines)
            {
                if (s.Trim() != "")
                {
                    list.Add(s.Trim());
                }
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            CopyLines(textRobots, Options.robotID);
            CopyLines(textAgents, Options.agentID);
            CopyLines(textDirectories, Options.directoryID);
            Options.queryOptionsImportant = checkImportant.Checked;
            Options.queryOptionsDoc = checkDoc.Checked;
            Options.queryOptionsError = checkError.Checked;
            Options.searchKeyword = checkSearchKeyword.Checked;
            Options.refererNotSelf = checkRefererNotSelf.Checked;
            Options.keywordEncoding = comboEncoding.SelectedIndex;
            Options.selfUrl = textSelfUrl.Text;
            Options.logType = (CustomLog)comboLogType.SelectedIndex;
            // Save runs only on OK, after every field has been copied back.
            Options.Save();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textRobots = new System.Windows.Forms.TextBox();
            this.textAgents = new System.Windows.Forms.TextBox();
            this.textDirectories = new System.Windows.Forms.TextBox();
            this.checkImportant = new System.Windows.Forms.CheckBox();
            this.checkDoc = new System.Windows.Forms.CheckBox();
            this.checkError = new System.Windows.Forms.CheckBox();
            this.checkSearchKeyword = new System.Windows.Forms.CheckBox();
            this.checkRefererNotSelf = new System.Windows.Forms.CheckBox();
            this.comboEncoding = new System.Windows.Forms.ComboBox();
            this.textSelfUrl = new System.Windows.Forms.TextBox();
            this.comboLogType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "ロボット";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(174, 9);
            this.label2.Name = "label2";
            this.label2.Text = "エージェント";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(336, 9);
            this.label3.Name = "label3";
            this.label3.Text = "ディレクトリ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(236, 140);
            this.label4.Name = "label4";
            this.label4.Text = "キーワードの文字コード";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(236, 168);
            this.label5.Name = "label5";
            this.label5.Text = "自サイトのURL";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(236, 196);
            this.label6.Name = "label6";
            this.label6.Text = "ログ形式";
            // 
            // textRobots
            // 
            this.textRobots.AcceptsReturn = true;
            this.textRobots.Location = new System.Drawing.Point(12, 26);
            this.textRobots.Multiline = true;
            this.textRobots.Name = "textRobots";
            this.textRobots.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textRobots.Size = new System.Drawing.Size(156, 100);
            this.textRobots.TabIndex = 0;
            // 
            // textAgents
            // 
            this.textAgents.AcceptsReturn = true;
            this.textAgents.Location = new System.Drawing.Point(174, 26);
            this.textAgents.Multiline = true;
            this.textAgents.Name = "textAgents";
            this.textAgents.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textAgents.Size = new System.Drawing.Size(156, 100);
            this.textAgents.TabIndex = 1;
            // 
            // textDirectories
            // 
            this.textDirectories.AcceptsReturn = true;
            this.textDirectories.Location = new System.Drawing.Point(336, 26);
            this.textDirectories.Multiline = true;
            this.textDirectories.Name = "textDirectories";
            this.textDirectories.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textDirectories.Size = new System.Drawing.Size(156, 100);
            this.textDirectories.TabIndex = 2;
            // 
            // checkImportant
            // 
            this.checkImportant.AutoSize = true;
            this.checkImportant.Location = new System.Drawing.Point(12, 138);
            this.checkImportant.Name = "checkImportant";
            this.checkImportant.TabIndex = 3;
            this.checkImportant.Text = "検索：重要な項目だけ";
            // 
            // checkDoc
            // 
            this.checkDoc.AutoSize = true;
            this.checkDoc.Location = new System.Drawing.Point(12, 160);
            this.checkDoc.Name = "checkDoc";
            this.checkDoc.TabIndex = 4;
            this.checkDoc.Text = "検索：ドキュメントだけ";
            // 
            // checkError
            // 
            this.checkError.AutoSize = true;
            this.checkError.Location = new System.Drawing.Point(12, 182);
            this.checkError.Name = "checkError";
            this.checkError.TabIndex = 5;
            this.checkError.Text = "検索：エラーだけ";
            // 
            // checkSearchKeyword
            // 
            this.checkSearchKeyword.AutoSize = true;
            this.checkSearchKeyword.Location = new System.Drawing.Point(12, 204);
            this.checkSearchKeyword.Name = "checkSearchKeyword";
            this.checkSearchKeyword.TabIndex = 6;
            this.checkSearchKeyword.Text = "キーワードをデコードする";
            // 
            // checkRefererNotSelf
            // 
            this.checkRefererNotSelf.AutoSize = true;
            this.checkRefererNotSelf.Location = new System.Drawing.Point(12, 226);
            this.checkRefererNotSelf.Name = "checkRefererNotSelf";
            this.checkRefererNotSelf.TabIndex = 7;
            this.checkRefererNotSelf.Text = "自サイトからの参照元を除く";
            // 
            // comboEncoding
            // 
            this.comboEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEncoding.Items.AddRange(new object[] {
            "UTF-8",
            "Shift_JIS",
            "EUC-JP"});
            this.comboEncoding.Location = new System.Drawing.Point(380, 136);
            this.comboEncoding.Name = "comboEncoding";
            this.comboEncoding.Size = new System.Drawing.Size(112, 20);
            this.comboEncoding.TabIndex = 8;
            // 
            // textSelfUrl
            // 
            this.textSelfUrl.Location = new System.Drawing.Point(380, 164);
            this.textSelfUrl.Name = "textSelfUrl";
            this.textSelfUrl.Size = new System.Drawing.Size(112, 19);
            this.textSelfUrl.TabIndex = 9;
            // 
            // comboLogType
            // 
            this.comboLogType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLogType.Items.AddRange(new object[] {
            "Common",
            "Referer",
            "Agent",
            "Combined"});
            this.comboLogType.Location = new System.Drawing.Point(380, 192);
            this.comboLogType.Name = "comboLogType";
            this.comboLogType.Size = new System.Drawing.Size(112, 20);
            this.comboLogType.TabIndex = 10;
            // 
            // BtnOK
            // 
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // OptionDlg
            // 
            this.ClientSize = new System.Drawing.Size(504, 296);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textRobots);
            this.Controls.Add(this.textAgents);
            this.Controls.Add(this.textDirectories);
            this.Controls.Add(this.checkImportant);
            this.Controls.Add(this.checkDoc);
            this.Controls.Add(this.checkError);
            this.Controls.Add(this.checkSearchKeyword);
            this.Controls.Add(this.checkRefererNotSelf);
            this.Controls.Add(this.comboEncoding);
            this.Controls.Add(this.textSelfUrl);
            this.Controls.Add(this.comboLogType);
            this.Name = "OptionDlg";
            this.Text = "オプション";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
