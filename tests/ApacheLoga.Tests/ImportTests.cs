/*
 * Feeds sample Apache log files through LogReader and checks the rows it writes to the access and
 * error tables, then exercises the main window's search, view, find and save commands. Import
 * tests start from TestDb.Reset and read single rows back through Row. Window tests open Form1
 * through UI.OpenMain, call private handlers or methods by name, and wait for the form to go idle
 * before reading the grid's DataTable or the status label. Several tests remove a table for a
 * moment with TestDb.WithoutTable, to show that the failure text, not a completion message,
 * reaches the screen. The option change in the common-log test is undone in a finally block
 * because AppOptions saves it for every later reader.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using MySql.Data.MySqlClient;
using ApacheLoga.App_Code;
using Xunit;

namespace ApacheLoga.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// MySqlHelper.ExecuteDataRow returns only the first row, so each query below picks one row
        /// by a distinct column.
        /// </summary>
        private static DataRow Row(string sql)
        {
            return MySqlHelper.ExecuteDataRow(UtilClass.GetConnString(), sql);
        }

        [Fact]
        public void CombinedAccessLogBecomesRowsInJst()
        {
            TestDb.Reset();
            LogReader reader = new LogReader();
            // Read returns the number of rows inserted and LineCount the lines read, so every line
            // of the sample became a row, with no error message.
            Assert.Equal(4, reader.Read(TestDb.Data("access.log")));
            Assert.Equal(4, reader.LineCount);
            Assert.Equal("", reader.ErrorMessage);

            // +0000 は9時間進めて日本時間にする
            DataRow row = Row("SELECT * FROM access WHERE directory='/index.html'");
            // The expected host name comes from the same reverse lookup of the client address
            // instead of a fixed string, so it holds on any machine.
            Assert.Equal(Dns.GetHostEntry("127.0.0.1").HostName, row["hostname"]);
            Assert.Equal(new DateTime(2007, 3, 1, 11, 3, 44), row["jst"]);
            Assert.Equal("GET", row["method"]);
            Assert.Equal("HTTP/1.1", row["protocol"]);
            Assert.Equal(200, row["status"]);
            Assert.Equal(1234, row["bytes"]);
            Assert.Equal("http://www.example.com/", row["referer"]);
            // The agent is stored as the detected browser name followed by the full agent string
            // in parentheses.
            Assert.Equal("Firefox (Mozilla/5.0 (Windows; U; Windows NT 5.1; ja; rv:1.8.1.2) Gecko/20070219 Firefox/2.0.0.2)", row["agent"]);

            // +0900 はそのまま、"-" のバイト数は 0
            row = Row("SELECT * FROM access WHERE directory='/cgi-bin/form.cgi'");
            Assert.Equal(new DateTime(2007, 3, 1, 15, 10, 0), row["jst"]);
            Assert.Equal("POST", row["method"]);
            Assert.Equal(0, row["bytes"]);
            Assert.StartsWith("MSIE (", (string)row["agent"]);

            // 同じ行は重複として追加されず、ログファイルに記録される
            Assert.Equal(0, new LogReader().Read(TestDb.Data("access.log")));
            Assert.Contains("INSERT INTO access", File.ReadAllText(Path.Combine(Application.StartupPath, "ApacheLoga.log")));
        }

        [Fact]
        public void CommonAccessLogImportsWithoutRefererAndAgent()
        {
            TestDb.Reset();
            AppOptions options = new AppOptions();
            // The format is taken from the saved options, so the change is saved before reading.
            options.logType = CustomLog.Common;
            options.Save();
            try
            {
                Assert.Equal(2, new LogReader().Read(TestDb.Data("common.log")));
                DataRow row = Row("SELECT * FROM access WHERE directory='/common.html'");
                Assert.Equal(100, row["bytes"]);
                // The common format has no referer or agent fields, so both columns are NULL
                // rather than text.
                Assert.Equal(DBNull.Value, row["referer"]);
                Assert.Equal(DBNull.Value, row["agent"]);
            }
            finally
            {
                options.logType = CustomLog.Combined;
                options.Save();
            }
        }

        [Fact]
        public void ErrorLogLinesWithAndWithoutClientOrItsNameBecomeRows()
        {
            TestDb.Reset();
            LogReader reader = new LogReader();
            // ReadError inserts 3 rows from 4 lines, so one line of the sample produces no row.
            Assert.Equal(3, reader.ReadError(TestDb.Data("error.log")));
            Assert.Equal(4, reader.LineCount);

            DataRow row = Row("SELECT * FROM error WHERE status='error'");
            Assert.Equal(new DateTime(2007, 3, 1, 2, 3, 44), row["logdate"]);
            Assert.Equal("127.0.0.1", row["ipaddress"]);
            Assert.Equal("File does not exist: /var/www/favicon.ico", row["message"]);
            // 名前を引けないクライアントの行も Unknown として残す
            row = Row("SELECT * FROM error WHERE ipaddress='nohost.invalid'");
            Assert.Equal("Unknown", row["hostname"]);
            Assert.Equal(new DateTime(2007, 3, 1, 2, 5, 0), row["logdate"]);
            row = Row("SELECT * FROM error WHERE status='notice'");
            // A line with no client part stores "-" as the address and keeps the rest of the line
            // as the message.
            Assert.Equal("-", row["ipaddress"]);
            Assert.Equal("Apache/2.2.3 configured -- resuming normal operations", row["message"]);

            // 日付の読めない行で止まっても、接続は閉じる
            string bad = Path.Combine(Path.GetTempPath(), "apacheloga-bad-error.log");
            // The month and day in this line cannot be parsed, so ReadError throws FormatException
            // instead of skipping the line.
            File.WriteAllText(bad, "[Thu Foo 99 02:03:44 2007] [error] [client 127.0.0.1] bad date\n");
            long open = TestDb.OpenConnections();
            Assert.Throws<FormatException>(() => new LogReader().ReadError(bad));
            Assert.True(TestDb.OpenConnections() <= open, "connection left open");
        }

        [Fact]
        public void ReadCommandsAreRefusedWhileAnotherJobRuns()
        {
            Form1 form = UI.OpenMain();
            // Each read command is invoked while another job is marked running, and what it shows
            // must be a message box rather than the start of a new read.
            Assert.Contains("MessageBox", UI.WhileBusy(form, "menuRawErrorLog_Click"));
            Assert.Contains("MessageBox", UI.WhileBusy(form, "toolStripButton1_Click"));
            form.Close();
        }

        [Fact]
        public void TimeStampIsShiftedFromItsZoneToJst()
        {
            TestDb.Reset();
            LogReader reader = new LogReader();
            // -0500 is five hours behind UTC and JST nine hours ahead, so 02:03:44 moves forward
            // 14 hours to 16:03:44 in the general date format.
            Assert.Equal(string.Format("{0:G}", new DateTime(2007, 3, 1, 16, 3, 44)), reader.GetTimeStamp("[01/Mar/2007:02:03:44", "-0500]"));
        }

        /// <summary>
        /// An agent naming two browsers still maps to a single name, and an agent naming none maps
        /// to "?".
        /// </summary>
        [Theory]
        [InlineData("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; Firefox)", "MSIE")]
        [InlineData("Mozilla/5.0 Gecko/20070219 Firefox/2.0.0.2", "Firefox")]
        [InlineData("Mozilla/5.0 Netscape/8.1 x", "Netscape")]
        [InlineData("Mozilla/5.0 Opera 9.10", "Opera")]
        [InlineData("Wget/1.10.2", "?")]
        public void ClientNameIsTheFirstKnownBrowser(string agent, string client)
        {
            TestDb.Reset();
            Assert.Equal(client, new LogReader().GetClientName(agent));
        }

        [Fact]
        public void QueryDialogConditionsFilterTheGrid()
        {
            Form1 form = UI.OpenMain();
            DateTime day = new DateTime(2007, 3, 1);
            TestDb.AddAccess("2007-03-01 10:00:00", directory: "/index.html");
            TestDb.AddAccess("2007-03-01 11:00:00", directory: "/img/a.png");
            TestDb.AddAccess("2007-03-01 23:59:59", directory: "/cgi-bin/form.cgi", status: 404, method: "POST");
            // Two rows are plain requests on the searched day, one is its last second with status
            // 404 and POST, and the midnight row of the next day must fall outside the one-day
            // range.
            TestDb.AddAccess("2007-03-02 00:00:00", directory: "/next.html");
            DataGridView grid = UI.Find<DataGridView>(form, "dataGridView1");
            // Each call opens the query dialog, sets both pickers to the same day and the four
            // boxes, waits for the completion status, and returns the grid's DataTable.
            Func<bool, bool, bool, bool, DataTable> query = (doc, important, error, exceptGet) =>
            {
                UI.Run<QueryDialog>(form, "mnuQueryDialog_Click", dlg =>
                {
                    UI.Set(dlg, "dateTimePicker1", day);
                    UI.Set(dlg, "dateTimePicker2", day);
                    UI.Set(dlg, "checkDocFiles", doc);
                    UI.Set(dlg, "checkImportant", important);
                    UI.Set(dlg, "checkError", error);
                    UI.Set(dlg, "checkExceptGET", exceptGet);
                });
                Assert.Equal("クエリー完了", form.StatusLabel);
                return (DataTable)grid.DataSource;
            };
            // Without filters, the day's three rows come back and the next-day midnight row is
            // left out.
            Assert.Equal(3, query(false, false, false, false).Rows.Count);
            // Documents only leaves 2 of the day's 3 rows, the image path being the one dropped.
            Assert.Equal(2, query(true, false, false, false).Rows.Count);
            // Important items only narrows the grid to 5 columns; the row count is not checked
            // here.
            Assert.Equal(5, query(false, true, false, false).Columns.Count);
            // Errors only and except GET each put the 404 POST row first.
            Assert.Equal("/cgi-bin/form.cgi", query(false, false, true, false).Rows[0]["directory"]);
            Assert.Equal("POST", query(false, false, false, true).Rows[0]["method"]);
            form.Close();
        }

        [Fact]
        public void TodayYesterdayAndThreeDaysShowThoseDays()
        {
            Form1 form = UI.OpenMain();
            for (int i = 0; i < 4; i++)
            {
                // One row for today and each of the three days before, so the three commands
                // should show 1, 2 and 3 rows.
                TestDb.AddAccess(UtilClass.GetDateString(DateTime.Today.AddDays(-i), false), directory: "/index.html");
            }
            DataGridView grid = UI.Find<DataGridView>(form, "dataGridView1");
            string[] handlers = { "mnuToday_Click", "mnuTwoDay_Click", "mnuThreeDay_Click" };
            for (int i = 0; i < handlers.Length; i++)
            {
                UI.Call(form, handlers[i], form, EventArgs.Empty);
                // The grid is read only after the form goes idle, since the command fills it after
                // the handler returns.
                UI.WaitIdle(form);
                Assert.Equal(i + 1, ((DataTable)grid.DataSource).Rows.Count);
            }

            // 検索に失敗すれば、完了ではなくその理由を表示する
            TestDb.WithoutTable("access", () =>
            {
                UI.Call(form, "mnuToday_Click", form, EventArgs.Empty);
                UI.WaitIdle(form);
                Assert.Contains("apache.access", form.StatusLabel);
            });
            form.Close();
        }

        [Fact]
        public void LogInformationShowsCountsAndOldestAndNewest()
        {
            Form1 form = UI.OpenMain();
            TestDb.AddAccess("2007-03-01 10:00:00");
            TestDb.AddAccess("2007-03-05 12:00:00");
            // Two access rows and one error row: the dialog shows both counts, the oldest and
            // newest access times and the latest error time, each in DateTime.ToString format.
            TestDb.AddError("2007-02-01 09:00:00");
            string[] shown = null;
            UI.Run<LogInfoDialog>(form, "mnuLogInformation_Click", dlg => shown = new string[] {
                UI.Find<Label>(dlg, "labelCountAccessLog").Text, UI.Find<Label>(dlg, "labelOldestAccessLog").Text,
                UI.Find<Label>(dlg, "labelLastAccessLog").Text, UI.Find<Label>(dlg, "labelCountErrorLog").Text,
                UI.Find<Label>(dlg, "labelLastErrorLog").Text });
            Assert.Equal(new string[] { "2", new DateTime(2007, 3, 1, 10, 0, 0).ToString(), new DateTime(2007, 3, 5, 12, 0, 0).ToString(),
                "1", new DateTime(2007, 2, 1, 9, 0, 0).ToString() }, shown);
        }

        [Fact]
        public void ErrorLogSearchShowsTheRangeNewestFirst()
        {
            Form1 form = UI.OpenMain();
            TestDb.AddError("2007-02-28 23:59:59", "before");
            TestDb.AddError("2007-03-01 00:00:00", "first");
            TestDb.AddError("2007-03-02 23:59:59", "last");
            // Rows one second outside each end show that the range runs from the start of the
            // first day through the last second of the second day.
            TestDb.AddError("2007-03-03 00:00:00", "after");
            UI.Run<ApacheLoga.App_Code.ErrorLogDlg>(form, "menuErrorLog_Click", dlg =>
            {
                UI.Set(dlg, "dateTimePicker1", new DateTime(2007, 3, 1));
                UI.Set(dlg, "dateTimePicker2", new DateTime(2007, 3, 2));
            });
            DataTable table = (DataTable)UI.Find<DataGridView>(form, "dataGridView1").DataSource;
            Assert.Equal(2, table.Rows.Count);
            // Results are newest first, so the later message is row 0.
            Assert.Equal("last", table.Rows[0]["message"]);
            Assert.Equal("first", table.Rows[1]["message"]);

            TestDb.WithoutTable("error", () =>
            {
                // With the error table gone, the search puts the failure naming that table into
                // the status label.
                UI.Run<ApacheLoga.App_Code.ErrorLogDlg>(form, "menuErrorLog_Click", dlg => { });
                Assert.Contains("apache.error", form.StatusLabel);
            });
            form.Close();
        }

        [Fact]
        public void FindTextHighlightsMatchingCellsUntilCleared()
        {
            Form1 form = UI.OpenMain();
            TestDb.AddAccess(UtilClass.GetDateString(DateTime.Today, false), directory: "/index.html", agent: "Googlebot/2.1");
            TestDb.AddAccess(UtilClass.GetDateString(DateTime.Today, false), directory: "/about.html", agent: "Mozilla/5.0");
            UI.Call(form, "mnuToday_Click", form, EventArgs.Empty);
            UI.WaitIdle(form);
            DataGridView grid = UI.Find<DataGridView>(form, "dataGridView1");
            UI.Run<FindTextDlg>(form, "mnuFindText_Click", dlg => UI.Set(dlg, "textSearch", "Googlebot"));
            int agent = grid.Columns["agent"].Index;
            // Both rows share today, so their order in the grid is not fixed and the test first
            // finds which row holds the matching agent.
            int googlebot = grid.Rows[0].Cells[agent].Value.ToString().StartsWith("Googlebot") ? 0 : 1;
            Assert.Equal(System.Drawing.Color.Tomato, grid.Rows[googlebot].Cells[agent].Style.ForeColor);
            Assert.NotEqual(System.Drawing.Color.Tomato, grid.Rows[1 - googlebot].Cells[agent].Style.ForeColor);
            UI.Call(form, "mnuClearHilight_Click", form, EventArgs.Empty);
            // Clearing sets the matched cell to Black, not back to its default color.
            Assert.Equal(System.Drawing.Color.Black, grid.Rows[googlebot].Cells[agent].Style.ForeColor);
            form.Close();
        }

        [Fact]
        public void SavedDataIsCsvOrXmlByExtension()
        {
            Form1 form = UI.OpenMain();
            DataTable table = new DataTable();
            table.Columns.Add("hostname");
            table.Columns.Add("status", typeof(int));
            table.Rows.Add("localhost", 200);
            table.Rows.Add("example", 404);
            UI.Find<DataGridView>(form, "dataGridView1").DataSource = table;
            string csv = Path.Combine(Path.GetTempPath(), "apacheloga-test.csv");
            // The upper-case extension shows that the XML format is chosen regardless of case.
            string xml = Path.Combine(Path.GetTempPath(), "apacheloga-test.XML");
            UI.Call(form, "SaveToFile", csv);
            UI.Call(form, "SaveToFile", xml);
            // The CSV has no header line, and every line ends with a comma after its last field.
            Assert.Equal(new string[] { "localhost,200,", "example,404," }, File.ReadAllLines(csv));
            XmlDocument doc = new XmlDocument();
            doc.Load(xml);
            // The XML holds one item per row under root, with one child element per column.
            Assert.Equal("example", doc.SelectSingleNode("/root/item[2]/hostname").InnerText);
            Assert.Equal("404", doc.SelectSingleNode("/root/item[2]/status").InnerText);
            form.Close();
        }
    }
}
