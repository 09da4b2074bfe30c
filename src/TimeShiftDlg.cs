/*
 * Dialog asking how many hours to shift stored timestamps and whether error-log rows are shifted
 * instead of access-log rows; the caller reads Hours and ErrorLog after it closes.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// 時刻データの変換：ずらす時間と対象のログ
    /// </summary>
    public class TimeShiftDlg : OkCancelDlg
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericHours;
        private System.Windows.Forms.CheckBox checkErrorLog;

        public TimeShiftDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ずらす時間（負の値は前へ）
        /// </summary>
        public int Hours
        {
            get
            {
                // Mono の NumericUpDown は入力した文字をまだ Value にしていないことがあるので、表示している値を使う
                decimal hours;
                // Parsing the visible text and clamping it into the -24 to 24 range keeps an
                // out-of-range entry from making the Value setter throw; text that does not parse
                // leaves Value unchanged.
                if (decimal.TryParse(numericHours.Text, out hours))
                {
                    numericHours.Value = Math.Max(numericHours.Minimum, Math.Min(numericHours.Maximum, hours));
                }
                // The cast drops any fraction toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
                return (int)numericHours.Value;
            }
        }

        /// <summary>
        /// エラーログの時刻を変換する（false のときはアクセスログ）
        /// </summary>
        public bool ErrorLog
        {
            get { return checkErrorLog.Checked; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.numericHours = new System.Windows.Forms.NumericUpDown();
            this.checkErrorLog = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericHours)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Text = "時間";
            // 
            // numericHours
            // 
            this.numericHours.Location = new System.Drawing.Point(78, 12);
            this.numericHours.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numericHours.Minimum = new decimal(new int[] {
            24,
            0,
            0,
            -2147483648});
            this.numericHours.Name = "numericHours";
            this.numericHours.Size = new System.Drawing.Size(80, 19);
            this.numericHours.TabIndex = 0;
            // 
            // checkErrorLog
            // 
            this.checkErrorLog.AutoSize = true;
            this.checkErrorLog.Location = new System.Drawing.Point(78, 42);
            this.checkErrorLog.Name = "checkErrorLog";
            this.checkErrorLog.TabIndex = 1;
            this.checkErrorLog.Text = "エラーログ";
            // 
            // TimeShiftDlg
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericHours);
            this.Controls.Add(this.checkErrorLog);
            this.Name = "TimeShiftDlg";
            this.Text = "時刻データの変換";
            ((System.ComponentModel.ISupportInitialize)(this.numericHours)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
