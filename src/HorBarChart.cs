/*
 * Scrollable panel that draws one horizontal bar per label and value pair. SetData stores both
 * arrays, sizes the scroll area to the row count and invalidates. OnPaint then lays out rows 20
 * pixels apart, with a 240-pixel label column, bars scaled to the largest value and each number
 * drawn after its bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// 横棒グラフ。ラベルごとに1本の棒を、最大値に比例した長さで、ラベルと値とともに描く。
    /// 項目が多いときはスクロールする。
    /// </summary>
    public class HorBarChart : Panel
    {
        private const int RowHeight = 20;
        private const int LabelWidth = 240;
        private const int ValueWidth = 80;
        private string[] labels;
        private int[] values;

        public HorBarChart()
        {
            this.AutoScroll = true;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }

        /// <summary>
        /// 項目のラベル
        /// </summary>
        public string[] Labels
        {
            get { return labels; }
            set { SetData(value, values); }
        }

        /// <summary>
        /// 項目の値
        /// </summary>
        public int[] Values
        {
            get { return values; }
            set { SetData(labels, value); }
        }

        /// <summary>
        /// ラベルと値を設定して描き直す
        /// </summary>
        public void SetData(string[] labels, int[] values)
        {
            this.labels = labels;
            this.values = values;
            // Null arrays give 0 rows, and unequal lengths use the shorter one. For example, 30
            // rows set a scroll height of 30×20+20 = 620 pixels; the extra row covers the half-row
            // margins above and below.
            int rows = (labels == null || values == null) ? 0 : Math.Min(labels.Length, values.Length);
            this.AutoScrollMinSize = new Size(0, rows * RowHeight + RowHeight);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (labels == null || values == null)
            {
                return;
            }
            int rows = Math.Min(labels.Length, values.Length);
            // Starting at 1 avoids division by zero when there are no rows or every value is zero
            // or negative.
            int max = 1;
            for (int i = 0; i < rows; i++)
            {
                max = Math.Max(max, values[i]);
            }
            // Width left for bars; a 750-pixel client gives 750−240−80−20 = 410.
            int barWidth = Math.Max(1, ClientSize.Width - LabelWidth - ValueWidth - 20);
            // AutoScrollPosition is negative when scrolled, so shifting by it moves the rows up
            // with the scroll bar.
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            for (int i = 0; i < rows; i++)
            {
                int y = RowHeight / 2 + i * RowHeight;
                RectangleF labelRect = new RectangleF(4, y, LabelWidth - 8, RowHeight);
                e.Graphics.DrawString(labels[i], Font, Brushes.Black, labelRect);
                // The long product avoids int overflow. For example, value 50 with maximum 200
                // gives 410×50/200 = 102 pixels; negative values draw no bar.
                int width = (int)((long)barWidth * Math.Max(0, values[i]) / max);
                e.Graphics.FillRectangle(Brushes.SteelBlue, LabelWidth, y + 3, width, RowHeight - 6);
                e.Graphics.DrawString(values[i].ToString(), Font, Brushes.Black, LabelWidth + width + 4, y + 3);
            }
        }
    }
}
