/*
 * Counts how many access rows in a seven-day window have a directory containing each given search
 * string and shows the counts as a ranked horizontal bar chart. Load, Prev and Next all set
 * current, hide the chart, start the timer and run the BackgroundWorker. DoWork calls
 * QueryDirRanking, which fills Labels, Values and errorMessage off the UI thread.
 * RunWorkerCompleted then pushes those results to the chart and restores the controls. The context
 * menu copies or saves the last results as XML.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using ApacheLoga.App_Code;
using System.IO;

namespace ApacheLoga {
    /// <summary>
    /// ディレクトリ別のランキング
    /// </summary>
    public class DirectoryRankingDlg : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button BtnClose;
		private System.Windows.Forms.Button BtnNext;
		private System.Windows.Forms.Button BtnPrev;
        private HorBarChart horBarChart1;
        /// <summary>
        /// The directory search strings. Labels is a copy, so the sort leaves the order the caller
        /// passed in unchanged.
        /// </summary>
        private string[] dirs;
        /// <summary>
        /// This is the last day of the window. It is changed only while the worker is idle and is
        /// read by DoWork.
        /// </summary>
        private DateTime current;
        /// <summary>
        /// Replaced on every query and cut to at most 30 entries. Values is kept in step with it.
        /// </summary>
        private string[] Labels;
        private int[] Values;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Set by the worker on failure. Prev and Next clear it before each new query.
        /// </summary>
        private string errorMessage = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Keeps the caller's array itself. Directories can replace it, and the next query uses
        /// whatever is set then.
        /// </summary>
        public DirectoryRankingDlg(string[] directories) {
            InitializeComponent();
            dirs = directories;
        }

        // 画面が表示されるとき
        private void DirectoryRankingDlg_Load(object sender, System.EventArgs e) {
            timer1.Start();
            current = DateTime.Today;               // 基準日初期化
            SetViewStyle(true);
            // SetViewStyle disables the Prev and Next buttons while a query runs, because calling
            // RunWorkerAsync while the worker is busy throws InvalidOperationException.
            backgroundWorker1.RunWorkerAsync();     // 別スレッドで動作
            label1.Text = "集計中です。しばらくお待ちください。";
        }

        // 画面が閉じられるとき
        private void BtnClose_Click(object sender, System.EventArgs e) {
            Close();
        }

        // 前の１週間
        private void BtnPrev_Click(object sender, System.EventArgs e) {
            current = current.AddDays(-7);          // 基準日から１週間前
            errorMessage = "";                      // エラーメッセージ初期化
            timer1.Start();
            SetViewStyle(true);
            backgroundWorker1.RunWorkerAsync();     // 別スレッドで動作
            label1.Text = "集計中です。しばらくお待ちください。";
        }

        // 次の１週間
        private void BtnNext_Click(object sender, System.EventArgs e) {
            current = current.AddDays(7);           // 基準日から１週間先
            errorMessage = "";                      // エラーメッセージ初期化
            timer1.Start();
            SetViewStyle(true);
            backgroundWorker1.RunWorkerAsync();     // 別スレッドで動作
            label1.Text = "集計中です。しばらくお待ちください。";
        }

        // 別スレッドでクエリを実行
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            QueryDirRanking(current);
            // QueryDirRanking never checks for cancellation. Only the result is marked cancelled
            // once closing has asked for it.
            e.Cancel = backgroundWorker1.CancellationPending;
        }

        // 別スレッドが終了した場合
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            if (e.Cancelled) {
                return;                             // 画面は閉じられた
            }
            try {
                // This runs after a failure too, so the chart shows whatever the worker had filled
                // by then: all zeros if the select failed.
                horBarChart1.SetData(Labels, Values);
                if (errorMessage == "") {
                    label1.Text = "クエリーが完了しました。" + current.ToShortDateString();
                } else {
                    label1.Text = errorMessage;
                }
            }catch(Exception ex){
                label1.Text = ex.Message;
            }
            progressBar1.Value = 0;
            timer1.Stop();
            SetViewStyle(false);
        }

        // タイマー
        private void timer1_Tick(object sender, System.EventArgs e) {
            // Steps once per one-second tick up to Maximum (200), then wraps back to 0.
            if (progressBar1.Value < progressBar1.Maximum) {
                progressBar1.Value += 1;
            } else {
                progressBar1.Value = 0;
            }
        }

        /// <summary>
        /// 検索文字列
        /// </summary>
        public string[] Directories {
            get { return dirs; }
            set { dirs = value; }
        }

        /// <summary>
        /// デイレクトリごとのヒット数
        /// </summary>
        private void QueryDirRanking(DateTime current) {
            string sql;
            // The window is the seven days that end with current, through the end of current, so
            // the current day is counted and neighbouring weeks do not overlap.
            string begin = current.AddDays(-6).ToShortDateString();
            string end = UtilClass.GetDateString(current, true);

            Labels = (string[])dirs.Clone();
            Values = new int[dirs.Length];
            Array.Clear(Values, 0, Values.Length);

            MySqlConnection conn = null;
            try {
                string connString = UtilClass.GetConnString();
                conn = new MySqlConnection(connString);
                conn.Open();
                sql = "SELECT directory FROM access WHERE jst >= @begin AND jst <= @end";
                DataSet ds = MySqlHelper.ExecuteDataset(conn, sql,
                    new MySqlParameter("@begin", begin),
                    new MySqlParameter("@end", end));
                // The rows are already in the DataSet, so the connection is closed before
                // counting.
                conn.Close();

                // Each directory is tested against every search string, so one row can count for
                // several of them. String.IndexOf(string) compares using the current culture.
                foreach (DataRow row in ds.Tables[0].Rows) {
                    string s = (string)row[0];
                    for (int i = 0; i < dirs.Length; i++) {
                        if (s.IndexOf(dirs[i]) >= 0) {
                            Values[i]++;
                        }
                    }
                    Application.DoEvents();
                }

                // 結果により表示整理
                Array.Sort(Values, Labels);
                Array.Reverse(Values);
                Array.Reverse(Labels);
                // Only the 30 highest counts are kept.
                if (Values.Length > 30) {
                    Array.Resize<int>(ref Values, 30);
                    Array.Resize<string>(ref Labels, 30);
                }

            } catch (Exception ex) {
                errorMessage = ex.Message;
                if (conn != null) conn.Close();
            }

        }                               // ~QueryDirRanking

        // 閉じる
        private void mnuClose_Click(object sender, System.EventArgs e) {
            Close();
        }

        // コピー
        private void mnuCopy_Click(object sender, System.EventArgs e) {
            // Uses the results of the last completed query. SetViewStyle disables this item while
            // a query runs.
            string s = UtilClass.GetXmlText(Labels, Values);
            Clipboard.SetText(s);                        // これは早かった
        }

        // 保存
        private void mnuSaveAs_Click(object sender, System.EventArgs e) {
            saveFileDialog1.Filter = "xml(*.xml)|*.xml|All(*.*)|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                try {
                    string s = UtilClass.GetXmlText(Labels, Values);
                    // A write or file error is shown in the label and does not escape the handler.
                    using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName)) {
                        sw.Write(s);
                        sw.WriteLine();
                    }
                } catch (Exception ex) {
                    label1.Text = ex.Message;
                }
            }
        }

        // 見た目
        private void SetViewStyle(bool working) {
            // The progress bar and the chart swap visibility while a query runs.
            progressBar1.Visible = working;
            horBarChart1.Visible = !working;
            mnuCopy.Enabled = !working;
            mnuSaveAs.Enabled = !working;
            BtnPrev.Enabled = !working;
            BtnNext.Enabled = !working;
        }

        // ※※※※※※※※※※※※※※※※※※　
        //  閉じられるとき backgroundWorker1 (別スレッド)が動作している場合
        // ※※※※※※※※※※※※※※※※※※
        private void DirectoryRankingDlg_FormClosing(object sender, FormClosingEventArgs e) {
            if (backgroundWorker1.IsBusy) {
                // The query still runs to completion, but DoWork then reports it cancelled, so the
                // completed handler leaves the controls of the closed form alone.
                backgroundWorker1.CancelAsync();
            }
        }

        /// <summary>
        /// components owns the timer and the context menu, so disposing it disposes them too.
        /// </summary>
        protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code

        // ※※※※※※※※※※※※※※※※※※※※※※※※※※※※※　
        // コンポーネントの初期化
        // ※※※※※※※※※※※※※※※※※※※※※※※※※※※※※
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectoryRankingDlg));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnClose = new System.Windows.Forms.Button();
            this.BtnNext = new System.Windows.Forms.Button();
            this.BtnPrev = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.horBarChart1 = new HorBarChart();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.BtnClose);
            this.panel1.Controls.Add(this.BtnNext);
            this.panel1.Controls.Add(this.BtnPrev);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 445);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(750, 40);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(182, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "-";
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(660, 7);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(78, 24);
            this.BtnClose.TabIndex = 0;
            this.BtnClose.Text = "閉じる";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // BtnNext
            // 
            this.BtnNext.Location = new System.Drawing.Point(94, 7);
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(78, 24);
            this.BtnNext.TabIndex = 0;
            this.BtnNext.Text = "次の１週間";
            this.BtnNext.UseVisualStyleBackColor = true;
            this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // BtnPrev
            // 
            this.BtnPrev.Location = new System.Drawing.Point(10, 7);
            this.BtnPrev.Name = "BtnPrev";
            this.BtnPrev.Size = new System.Drawing.Size(78, 24);
            this.BtnPrev.TabIndex = 0;
            this.BtnPrev.Text = "前の１週間";
            this.BtnPrev.UseVisualStyleBackColor = true;
            this.BtnPrev.Click += new System.EventHandler(this.BtnPrev_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.progressBar1);
            this.panel2.Controls.Add(this.horBarChart1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(750, 445);
            this.panel2.TabIndex = 1;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(26, 36);
            this.progressBar1.Maximum = 200;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(692, 25);
            this.progressBar1.TabIndex = 1;
            // 
            // horBarChart1
            // 
            this.horBarChart1.BackColor = System.Drawing.Color.White;
            this.horBarChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horBarChart1.Labels = new string[] {
        "a",
        "b",
        "c"};
            this.horBarChart1.Location = new System.Drawing.Point(0, 0);
            this.horBarChart1.Name = "horBarChart1";
            this.horBarChart1.Size = new System.Drawing.Size(750, 445);
            this.horBarChart1.TabIndex = 0;
            this.horBarChart1.Text = "horBarChart1";
            this.horBarChart1.Values = new int[] {
        100,
        50,
        120};
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopy,
            this.mnuSaveAs,
            this.toolStripMenuItem1,
            this.mnuClose});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(202, 76);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Size = new System.Drawing.Size(201, 22);
            this.mnuCopy.Text = "コピー(&C)";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(201, 22);
            this.mnuSaveAs.Text = "XMLファイルとして保存(&S) ...";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(198, 6);
            // 
            // mnuClose
            // 
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new System.Drawing.Size(201, 22);
            this.mnuClose.Text = "閉じる";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // DirectoryRankingDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 485);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DirectoryRankingDlg";
            this.Text = "ディレクトリ別参照ランキング";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DirectoryRankingDlg_FormClosing);
            this.Load += new System.EventHandler(this.DirectoryRankingDlg_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
