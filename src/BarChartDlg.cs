/*
 * Base window for the analysis charts. On Load it starts a BackgroundWorker whose DoWork calls the
 * overridable Query on a worker thread and stores the result in the Labels and Values fields.
 * RunWorkerCompleted then runs on the UI thread, passes those arrays to the chart and shows either
 * a completion note or the caught exception's text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ApacheLoga.App_Code;

namespace ApacheLoga
{
    /// <summary>
    /// 解析結果を横棒グラフで表示するウィンドウ（解析メニューの各ウィンドウの基本クラス）。
    /// 開くと別スレッドで Query を実行し、失敗したときはそのメッセージを表示する。
    /// </summary>
    public class BarChartDlg : Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BtnClose;
        private HorBarChart horBarChart1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private string[] Labels;
        private int[] Values;
        /// <summary>
        /// Empty means success; DoWork sets this only when Query throws.
        /// </summary>
        private string errorMessage = "";

        public BarChartDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表示するラベルと値をデータベースから求める
        /// </summary>
        protected internal virtual void Query(out string[] labels, out int[] values)
        {
            labels = new string[0];
            values = new int[0];
        }

        /// <summary>
        /// 1列目がラベル、2列目が件数の SELECT 文を実行する。日付のラベルは短い日付の形式にする。
        /// </summary>
        protected static void QueryCounts(string sql, out string[] labels, out int[] values, params MySqlParameter[] parms)
        {
            DataTable table = MySqlHelper.ExecuteDataset(UtilClass.GetConnString(), sql, parms).Tables[0];
            labels = new string[table.Rows.Count];
            values = new int[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                object label = table.Rows[i][0];
                // Date columns are shown in the current culture's short date format. A NULL label
                // becomes the empty string through DBNull.ToString.
                labels[i] = label is DateTime ? ((DateTime)label).ToShortDateString() : label.ToString();
                values[i] = Convert.ToInt32(table.Rows[i][1]);
            }
        }

        /// <summary>
        /// 値の多い順に並べ替える
        /// </summary>
        protected static void SortDescending(string[] labels, int[] values)
        {
            // Sorts ascending by value with the labels carried along, then reverses both. For
            // example, values {3,7,5} with labels {a,b,c} become {7,5,3} with {b,c,a}. Equal
            // values come out in no fixed order.
            Array.Sort(values, labels);
            Array.Reverse(values);
            Array.Reverse(labels);
        }

        private void BarChartDlg_Load(object sender, EventArgs e)
        {
            label1.Text = "集計中です。しばらくお待ちください。";
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Query writes straight into the fields. If it throws before assigning them, they
                // keep their earlier values (null on the first run), and SetData draws those as no
                // rows.
                Query(out Labels, out Values);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            horBarChart1.SetData(Labels, Values);
            label1.Text = errorMessage == "" ? "クエリーが完了しました。" : errorMessage;
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnClose = new System.Windows.Forms.Button();
            this.horBarChart1 = new HorBarChart();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.BtnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 445);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(750, 40);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 13);
            this.label1.Name = "label1";
            this.label1.Text = "-";
            // 
            // BtnClose
            // 
            this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnClose.Location = new System.Drawing.Point(660, 7);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(78, 24);
            this.BtnClose.TabIndex = 0;
            this.BtnClose.Text = "閉じる";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // horBarChart1
            // 
            this.horBarChart1.BackColor = System.Drawing.Color.White;
            this.horBarChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horBarChart1.Location = new System.Drawing.Point(0, 0);
            this.horBarChart1.Name = "horBarChart1";
            this.horBarChart1.Size = new System.Drawing.Size(750, 445);
            this.horBarChart1.TabIndex = 1;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // BarChartDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 485);
            this.Controls.Add(this.horBarChart1);
            this.Controls.Add(this.panel1);
            this.Name = "BarChartDlg";
            this.Load += new System.EventHandler(this.BarChartDlg_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
