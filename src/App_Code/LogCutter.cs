/*
 * Reads a raw access log line by line and copies each line whose timestamp date falls in an
 * inclusive day range to a new file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace ApacheLoga.App_Code
{
    /// <summary>
    /// Rawアクセスログから、指定した期間の行だけを別のファイルに切り出す
    /// </summary>
    public static class LogCutter
    {
        /// <summary>
        /// 行のタイムスタンプ [01/Mar/2007:02:03:44 +0900] の日付が begin から end の日に入る行を
        /// cutFile に書き、書いた行数を返す。タイムスタンプのない行は書かない。
        /// </summary>
        public static int CutLog(string rawFile, string cutFile, DateTime begin, DateTime end)
        {
            int count = 0;
            // Captures only the date before the first colon, e.g. "01/Mar/2007" from
            // "[01/Mar/2007:02:03:44 +0900]". The time and zone are ignored, and only the first
            // match in a line counts.
            Regex rx = new Regex(@"\[(\d{2}/\w{3}/\d{4}):");
            using (StreamReader sr = new StreamReader(rawFile))
            using (StreamWriter sw = new StreamWriter(cutFile))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    Match m = rx.Match(line);
                    if (!m.Success)
                    {
                        continue;
                    }
                    DateTime d = DateTime.ParseExact(m.Groups[1].Value, "dd/MMM/yyyy", CultureInfo.InvariantCulture);
                    // Both bounds compare by date only, so begin 2007-03-01 15:00 and end
                    // 2007-03-02 keep every line dated 1 or 2 March.
                    if (d >= begin.Date && d <= end.Date)
                    {
                        sw.WriteLine(line);
                        count++;
                    }
                }
            }
            return count;
        }
    }
}
