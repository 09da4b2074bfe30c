/*
 * Base dialog with a start and an end date picker. Begin and End return only the date part and
 * drop the time of day.
 */
using System;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// 開始日と終了日を指定するダイアログ（期間を指定する各ダイアログの基本クラス）
    /// </summary>
    public class DateRangeDlg : OkCancelDlg
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;

        public DateRangeDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 開始日
        /// </summary>
        public DateTime Begin
        {
            // Nothing enforces Begin <= End. With a reversed range, an inclusive check like the
            // one in LogCutter.CutLog matches nothing.
            get { return dateTimePicker1.Value.Date; }
        }

        /// <summary>
        /// 終了日
        /// </summary>
        public DateTime End
        {
            get { return dateTimePicker2.Value.Date; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Text = "開始日";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Text = "終了日";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(78, 12);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 19);
            this.dateTimePicker1.TabIndex = 0;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(78, 40);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(200, 19);
            this.dateTimePicker2.TabIndex = 1;
            // 
            // DateRangeDlg
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.dateTimePicker2);
            this.Name = "DateRangeDlg";
            this.Text = "期間の指定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
