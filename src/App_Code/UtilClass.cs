/*
 * Keeps settings in the exe configuration file and provides helpers shared by other classes. The
 * connection string is cached in a static field. GetConnString loads it once from the "apache"
 * entry, while CreateConnString replaces both the cache and the stored entry, so later calls see
 * the new value without rereading. Window placement is stored as "x,y" and "w,h" strings that
 * GetParameters parses back. The other methods format day bounds, append to a log file and build
 * XML from chart data.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ApacheLoga.App_Code
{
    /// <summary>
    /// 設定ファイル（ApacheLoga.exe.config）の読み書きと、各クラスが共通で使う処理
    /// </summary>
    public static class UtilClass
    {
        /// <summary>
        /// CreateConnString で作った接続文字列。設定ファイルを読み直さずに同じ実行中でも使う。
        /// </summary>
        private static string connString = null;

        /// <summary>
        /// 設定ファイルの接続文字列
        /// </summary>
        public static string GetConnString()
        {
            // Read only on the first call. A missing "apache" entry makes the indexer return null,
            // and this line then throws.
            if (connString == null)
            {
                connString = ConfigurationManager.ConnectionStrings["apache"].ConnectionString;
            }
            return connString;
        }

        /// <summary>
        /// 接続文字列を作り、設定ファイルに書き込む
        /// </summary>
        public static string CreateConnString(string server, string userID, string password)
        {
            connString = "server=" + server + ";userid=" + userID + ";password=" + password + ";database=apache";
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Removing first lets the new entry replace any earlier one.
            config.ConnectionStrings.ConnectionStrings.Remove("apache");
            config.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings("apache", connString));
            config.Save(ConfigurationSaveMode.Modified);
            // Makes ConfigurationManager reread the saved section instead of keeping its cached
            // copy.
            ConfigurationManager.RefreshSection("connectionStrings");
            return connString;
        }

        /// <summary>
        /// 日付の始まり（end が true のときは終わり）を MySQL の日時文字列にする
        /// </summary>
        public static string GetDateString(DateTime d, bool end)
        {
            // Example: 1 March 2007 gives "2007-03-01 00:00:00", or "2007-03-01 23:59:59" with end
            // true, so a pair of calls bounds whole days inclusively.
            return d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + (end ? " 23:59:59" : " 00:00:00");
        }

        /// <summary>
        /// オプションのログ形式
        /// </summary>
        public static CustomLog GetLogType()
        {
            return new AppOptions().logType;
        }

        /// <summary>
        /// プログラムの横のログファイル（ApacheLoga.log）に時刻とメッセージを追加する
        /// </summary>
        public static void AppendLog(string message)
        {
            File.AppendAllText(Path.Combine(Application.StartupPath, "ApacheLoga.log"), string.Format("{0:G} {1}\n", DateTime.Now, message));
        }

        /// <summary>
        /// 保存したウィンドウの位置と大きさ。保存されていなければ、画面の中央に設計時の大きさ。
        /// </summary>
        public static void GetParameters(out Point location, out Size size)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationElement loc = config.AppSettings.Settings["Location"];
            KeyValueConfigurationElement siz = config.AppSettings.Settings["Size"];
            // Both keys must be present and non-empty. A stored value without a comma, or with
            // non-numbers, throws from the indexing or from int.Parse.
            if (loc != null && siz != null && loc.Value != "" && siz.Value != "")
            {
                string[] l = loc.Value.Split(',');
                string[] s = siz.Value.Split(',');
                location = new Point(int.Parse(l[0]), int.Parse(l[1]));
                size = new Size(int.Parse(s[0]), int.Parse(s[1]));
                return;
            }
            // On a 1280×1024 working area at the origin, (1280−849)/2=215 and (1024−537)/2=243
            // place the window at (215, 243). Math.Max keeps it from starting left of or above the
            // area.
            size = new Size(849, 537);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            location = new Point(area.Left + Math.Max(0, (area.Width - size.Width) / 2), area.Top + Math.Max(0, (area.Height - size.Height) / 2));
        }

        /// <summary>
        /// ウィンドウの位置と大きさを設定ファイルに保存する
        /// </summary>
        public static void SaveParameters(Point location, Size size)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("Location");
            config.AppSettings.Settings.Remove("Size");
            // Written as "x,y" and "w,h", the format that GetParameters splits on the comma.
            config.AppSettings.Settings.Add("Location", location.X + "," + location.Y);
            config.AppSettings.Settings.Add("Size", size.Width + "," + size.Height);
            config.Save(ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// ラベルと値の組を XML 文書にする（呼び出し元が UTF-8 で保存するので、宣言も UTF-8）
        /// </summary>
        public static string GetXmlText(string[] labels, int[] values)
        {
            // values must be at least as long as labels, or the loop throws
            // IndexOutOfRangeException.
            MemoryStream ms = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // No byte-order mark is written, so the decoded string begins directly with the XML
            // declaration.
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter writer = XmlWriter.Create(ms, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("root");
                for (int i = 0; i < labels.Length; i++)
                {
                    writer.WriteStartElement("item");
                    writer.WriteElementString("label", labels[i]);
                    writer.WriteElementString("value", values[i].ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            // Read after the using block has flushed and closed the writer, so the buffer holds
            // the whole document.
            return Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
