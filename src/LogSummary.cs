/*
 * Plain carrier of counts and newest/oldest dates for both logs; the strings start empty so
 * unfilled fields never hold null.
 */
using System;

namespace ApacheLoga
{
    /// <summary>
    /// ログ情報（件数と、最新・最古の日時）。バックグラウンドで読み、ダイアログに渡す。
    /// </summary>
    public class LogSummary
    {
        public long CountAccessLog;
        public long CountErrorLog;
        public string LastAccess = "";
        public string LastError = "";
        public string OldestAccess = "";
        public string OldestError = "";
    }
}
