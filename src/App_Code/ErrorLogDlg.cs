/*
 * Reuses the start and end date pickers of DateRangeDlg unchanged and only retitles the window.
 */
using System;

namespace ApacheLoga.App_Code
{
    /// <summary>
    /// エラーログを検索する期間の指定
    /// </summary>
    public class ErrorLogDlg : DateRangeDlg
    {
        public ErrorLogDlg()
        {
            this.Text = "エラーログの検索";
        }
    }
}
