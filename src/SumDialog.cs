/*
 * Period dialog that adds a monthly or weekly choice to DateRangeDlg's date range. Both radio
 * buttons share one parent, so exactly one is checked at a time. Monthly starts checked, and a
 * false Monthly means weekly.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// 月単位または週単位のアクセス数を集計する期間の指定
    /// </summary>
    public class SumDialog : DateRangeDlg
    {
        private System.Windows.Forms.RadioButton radioMonthly;
        private System.Windows.Forms.RadioButton radioWeekly;

        public SumDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 月単位で集計する（false のときは週単位）
        /// </summary>
        public bool Monthly
        {
            get { return radioMonthly.Checked; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.radioMonthly = new System.Windows.Forms.RadioButton();
            this.radioWeekly = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioMonthly
            // 
            this.radioMonthly.Checked = true;
            this.radioMonthly.Location = new System.Drawing.Point(78, 68);
            this.radioMonthly.Name = "radioMonthly";
            this.radioMonthly.Size = new System.Drawing.Size(76, 16);
            this.radioMonthly.TabIndex = 2;
            this.radioMonthly.TabStop = true;
            this.radioMonthly.Text = "月単位";
            // 
            // radioWeekly
            // 
            this.radioWeekly.Location = new System.Drawing.Point(160, 68);
            this.radioWeekly.Name = "radioWeekly";
            this.radioWeekly.Size = new System.Drawing.Size(76, 16);
            this.radioWeekly.TabIndex = 3;
            this.radioWeekly.Text = "週単位";
            // 
            // SumDialog
            // 
            this.ClientSize = new System.Drawing.Size(290, 136);
            this.Controls.Add(this.radioMonthly);
            this.Controls.Add(this.radioWeekly);
            this.Name = "SumDialog";
            this.Text = "集計";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
