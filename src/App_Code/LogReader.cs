/*
 * Reads Apache access and error log files line by line and inserts each line as one row into the
 * access or error table. Read and ReadError each open one connection and reuse one command for the
 * whole file. For every line, AddNew or AddNewError clears the command's parameters and rebuilds
 * its SQL text. The first column of each row is the line's string hash, so identical lines get the
 * same key. The line and row counters belong to the instance and are reset by each read.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;

namespace ApacheLoga.App_Code {
    internal class LogReader {
        /// <summary>
        /// This counter is shared by Read and ReadError and is reset at the start of each.
        /// </summary>
        private int countAdded = 0;                     // 追加したレコード数
        private int lineCount = 0;                      // 処理した行数
        private string connString;
        /// <summary>
        /// Combined is replaced by the configured type in the constructor and can be changed
        /// through LogType. It decides whether the referer and agent columns get values or NULL.
        /// </summary>
        private CustomLog logType = CustomLog.Combined;
        /// <summary>
        /// Read clears it and stores any exception's message there. ReadError never touches it.
        /// </summary>
        public string ErrorMessage = "";

        public LogReader() {
            logType = UtilClass.GetLogType();
            connString = UtilClass.GetConnString();
        }

        /// <summary>
        /// The connection opens outside the try, so a failure to open it reaches the caller. Any
        /// other exception stops reading at that line, keeps the rows already inserted and returns
        /// their count.
        /// </summary>
        public int Read(string filename) {
            ErrorMessage = "";
            countAdded = 0;
            lineCount = 0;
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = conn;
            conn.Open();

            try {
                using (StreamReader sr = new StreamReader(filename)) {
                    string line;
                    while ((line = sr.ReadLine()) != null) {
                        lineCount++;
                        // AddNew returns 0 for a line whose insert failed, so countAdded can be
                        // lower than lineCount.
                        countAdded += AddNew(cmd, line);
                    }
                }
            } catch (Exception ex) {
                ErrorMessage = ex.Message;
            }

            conn.Close();
            return countAdded;

        }

        // 処理した行数
        public int LineCount { get { return lineCount; } }

        // 追加したレコード数
        public int CountAdded { get { return countAdded; } }

        // アクセスログのレコードを追加
        // command, 接続されたMySqlCommand
        // line, 1行分のログ
        internal int AddNew(MySqlCommand command, string line) {
            // Splits on every single whitespace character. For a combined line, s[0] is the
            // address, s[3] and s[4] are the bracketed time and zone, s[5] through s[7] are the
            // quoted request, s[8] is the status, s[9] is the byte count and s[10] is the quoted
            // referer. A space inside a field shifts every later index. A short line throws
            // IndexOutOfRangeException, which ends the whole file in Read.
            int hashcode = 0;
            int n = 0;
            Regex rx = new Regex(@"\s");
            string[] s = rx.Split(line);                    // token

            command.Parameters.Clear();
            StringBuilder sb = new StringBuilder("INSERT INTO access VALUES(");
            // The hash is written into the SQL as a literal rather than as a parameter.
            hashcode = line.GetHashCode();
            sb.Append(hashcode.ToString() + ",");
            sb.Append("@iaddress,");                        // 追加: 20070324
            command.Parameters.AddWithValue("@iaddress", s[0]);
            // A reverse DNS lookup runs for every line and blocks until it resolves or fails.
            string hostname = GetHostName(s[0]);

            sb.Append("@hostname,");                        // 追加: 20070324
            command.Parameters.AddWithValue("@hostname", hostname);

            sb.Append("@jst,");
            command.Parameters.AddWithValue("@jst", GetTimeStamp(s[3], s[4]));
            sb.Append("@method,");
            // Drops the opening quote, so "\"GET" becomes "GET".
            command.Parameters.AddWithValue("@method", s[5].Substring(1));
            sb.Append("@directory,");
            command.Parameters.AddWithValue("@directory", s[6]);
            sb.Append("@protocol,");
            // Drops the closing quote, so "HTTP/1.1\"" becomes "HTTP/1.1".
            command.Parameters.AddWithValue("@protocol", s[7].Substring(0, s[7].Length - 1));
            sb.Append("@status,");
            command.Parameters.AddWithValue("@status", s[8]);
            rx = new Regex(@"^\d+");                       // .. checking s[9] string
            // A "-" byte count does not start with a digit, so the literal 0 is written instead of
            // a parameter.
            if (rx.IsMatch(s[9])) {
                sb.Append("@bytes");
                command.Parameters.AddWithValue("@bytes", s[9]);
            } else {
                sb.Append("0");
            }
            if (logType == CustomLog.Referer || logType == CustomLog.Combined) {
                sb.Append(",@referer");
                // Strips the surrounding quotes, so "\"-\"" becomes "-".
                command.Parameters.AddWithValue("@referer", s[10].Substring(1, s[10].Length - 2));
            } else {
                sb.Append(",NULL");
            }

            if (logType == CustomLog.Agent || logType == CustomLog.Combined) {
                // Splitting on double quotes leaves an empty last element after the closing quote.
                // The agent is therefore the second-to-last element. It is stored as the client
                // name followed by the full agent in parentheses.
                rx = new Regex("\"");                   // Split with '"'.
                string[] ss = rx.Split(line);
                sb.Append(",@agent");
                command.Parameters.AddWithValue("@agent", GetClientName(ss[ss.Length - 2]) + " (" + ss[ss.Length - 2] + ")");
            } else {
                sb.Append(",NULL");
            }
            sb.Append(")");
            command.CommandText = sb.ToString();
            try {
                // n stays 0 when the insert throws, and the message and SQL text go to the
                // application log.
                n = command.ExecuteNonQuery();
            } catch (MySqlException ex){
                UtilClass.AppendLog(ex.Message + "\n" + command.CommandText);
            }
            return n;

        }

        // 逆引きしたホスト名
        internal string GetHostName(string address) {
            // Returns "Unknown" when the lookup throws ArgumentException or SocketException. Other
            // exceptions reach the caller.
            string hostname = "Unknown";
            try {
                IPHostEntry hostEntry = Dns.GetHostEntry(address);
                hostname = hostEntry.HostName;
            } catch (System.ArgumentException) {
            } catch (System.Net.Sockets.SocketException) {
            }
            return hostname;
        }

        // timeStamp, タイムスタンプ2007/3/1 2:3:44
        // timeZone, タイムゾーン(GMTからの差)9:00JSTの場合は、+0900
        internal string GetTimeStamp(string timeStamp, string timeZone) {
            // timeStamp looks like [01/Mar/2007:02:03:44. The bracket is dropped and only the first
            // colon becomes a space, giving "01/Mar/2007 02:03:44" for DateTime.Parse.
            string[] ss = timeStamp.Substring(1).Split(new char[] { ':' }, 2);
            DateTime localTime = DateTime.Parse(ss[0] + " " + ss[1]);

            timeZone = timeZone.Substring(0, timeZone.Length - 1);  // Delete-']'
            // The zone is parsed as a whole number and divided by 100. "+0900" gives 0 hours, and
            // "-0500" gives 5+9=14, turning 02:03:44 into 16:03:44. "+0530" gives -5+9=4 because
            // integer division drops the 30 minutes.
            int hoursToJst = -int.Parse(timeZone) / 100 + 9;        // Difference with JST
            DateTime jst = localTime.Add(new TimeSpan(hoursToJst, 0, 0));

            // The "G" format follows the current culture, so the text sent to the server depends
            // on the machine's settings.
            return string.Format("{0:G}", jst);
        }

        // 接続してきたクライアント名について調べる
        // 調べ方は特に厳密ではない
        internal string GetClientName(string line) {
            // The tests run in this order and the first match wins, so an agent containing both
            // "compatible; MSIE" and "Opera" gives "MSIE". Each pattern needs at least one
            // character before and after the word.
            Regex rx = new Regex(@".+compatible; MSIE.+");
            if (rx.IsMatch(line)) {
                return "MSIE";
            }
            rx = new Regex(@".+Firefox.+");
            if (rx.IsMatch(line)) {
                return "Firefox";
            }
            rx = new Regex(@".+Netscape.+");
            if (rx.IsMatch(line)) {
                return "Netscape";
            }
            rx = new Regex(@".+Opera.+");
            if (rx.IsMatch(line)) {
                return "Opera";
            }

            return "?";
        }

        // Custom Log typeの指定
        public CustomLog LogType {
            get { return logType; }
            set { logType = value; }
        }

        // ※※※※※※※※※※※※※※※※※　
        // エラーログの拡張
        // ※※※※※※※※※※※※※※※※※
        public int ReadError(string filename) {
            // Unlike Read, this does not catch. A file or parse error, such as DateTime.Parse
            // failing in AddNewError, reaches the caller after the rows before it were inserted.
            countAdded = 0;
            lineCount = 0;
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = conn;
            conn.Open();

            // エラーログの読み込み
            // The connection is closed also when a line or the file throws.
            try {
                using (StreamReader sr = new StreamReader(filename)) {
                    string line;
                    while ((line = sr.ReadLine()) != null) {
                        lineCount++;
                        countAdded += AddNewError(cmd, line);
                    }
                }
            } finally {
                conn.Close();
            }
            return countAdded;

        }

        // command, 接続されたMySqlCommand
        // line, エラーログ 1行分のログ
        internal int AddNewError(MySqlCommand command, string line) {
            // Returns 1 for an inserted line and 0 for a line that GetErrorTokens rejected or
            // whose insert threw a MySqlException.
            int hashcode = 0;
            int result = 0;

            // データの分割
            string date, ipAddress, hostName, status, message;
            this.GetErrorTokens(line, out date, out ipAddress, out hostName, out status, out message);
            // An empty date means GetErrorTokens caught an exception for this line.
            if (date == "") {
                return 0;                   // 処理対象外のログだった。
            }

            // TIMESTAMP用　後でDateTime型にして渡す
            string[] ss = date.Split(' ');
            // A date such as "Sat Mar 03 10:11:12 2007" splits into weekday, month, day, time and
            // year. This gives "Mar-03-2007" and "10:11:12" for DateTime.Parse.
            string s1 = ss[1] + "-" + ss[2] + "-" + ss[4];      // 年月日の部分
            string s2 = ss[3];  // 時分秒は文字列でも渡せる

            DateTime logDate = DateTime.Parse(s1 + " " + s2);

            command.Parameters.Clear();
            StringBuilder sb = new StringBuilder("INSERT INTO error VALUES(");
            hashcode = line.GetHashCode();
            sb.Append(hashcode.ToString() + ",");
            sb.Append("@logdate,");
            // The value is sent as a culture-formatted string, the same as jst in AddNew.
            command.Parameters.AddWithValue("@logdate", string.Format("{0:G}", logDate));
            sb.Append("@ipaddress,");
            command.Parameters.AddWithValue("@ipaddress", ipAddress);
            sb.Append("@hostname,");
            command.Parameters.AddWithValue("@hostname", hostName);
            sb.Append("@status,");
            command.Parameters.AddWithValue("@status", status);
            sb.Append("@message");
            command.Parameters.AddWithValue("@message", message);
            sb.Append(")");
            command.CommandText = sb.ToString();

            try {
                // A duplicate line hash raises a MySqlException. Like a failed access-log insert,
                // it is written to the application log with the SQL text, and 0 is returned.
                result = command.ExecuteNonQuery();
            } catch (MySqlException ex) {
                // 重複したレコード...
                UtilClass.AppendLog(ex.Message + "\n" + command.CommandText);
            }

            return result;
        }

        // エラーログのトークンを取得
        internal void GetErrorTokens(string line,          // 入力
                                    out string date,        // 以下出力
                                    out string ipAddress,
                                    out string hostName,
                                    out string status,
                                    out string message) {
            // Splitting "[Sat Mar 03 10:11:12 2007] [error] [client ADDR] text" on ']' gives
            // "[date", " [error", " [client ADDR" and " text". A ']' inside the message makes more
            // pieces, and only the first of them is kept.
            string[] ss = line.Split(']');

            try {
                // Drops the leading '['.
                date = ss[0].Substring(1, ss[0].Length - 1);
                // Drops " [" so that only the level, such as "error", remains.
                status = ss[1].Substring(2, ss[1].Length - 2);

                // client clause is not always exist!
                if (ss.Length > 3) {
                    // " [client ADDR" splits into "", "[client" and the address, so the address is
                    // dd[2].
                    string[] dd = ss[2].Split(' ');                // [client IPアドレス
                    ipAddress = dd[2];
                    message = ss[3].Substring(1, ss[3].Length - 1);
                    // A failed lookup gives "Unknown", as in AddNew, and the line is kept.
                    hostName = GetHostName(ipAddress);
                } else {
                    // With no client clause, the message is the third piece, and "-" marks the
                    // missing address.
                    ipAddress = "-";
                    hostName = "";
                    message = ss[2].Substring(1, ss[2].Length - 1);
                }
            } catch (Exception) {
                // Any exception on the line blanks every output, and AddNewError then skips the
                // line.
                date = "";
                ipAddress = "";
                hostName = "";
                status = "";
                message = "";
            }
        }

    }                                                           // class

}
