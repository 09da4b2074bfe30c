/*
 * Checks each chart dialog's Query against a freshly reset database, then drives the main window's
 * menu handlers end to end. The data tests call TestDb.Reset, add access rows, and compare labels
 * and values through AssertChart. The window tests open Form1, call a private handler by name,
 * pick the new window out of the open forms, and wait until its status label leaves its
 * placeholder or in-progress text. Expected date labels come from ToShortDateString, so they
 * follow the current culture.
 */
using System;
using System.IO;
using System.Xml;
using System.Web;
using System.Text;
using System.Windows.Forms;
using ApacheLoga.App_Code;
using Xunit;

namespace ApacheLoga.Tests
{
    public class AnalysisTests
    {
        /// <summary>
        /// Runs Query synchronously outside any window and compares both arrays element by element,
        /// so bar order counts as much as the numbers.
        /// </summary>
        private static void AssertChart(BarChartDlg dlg, string[] labels, int[] values)
        {
            string[] l;
            int[] v;
            dlg.Query(out l, out v);
            Assert.Equal(labels, l);
            Assert.Equal(values, v);
        }

        /// <summary>
        /// Builds a label the same way WeeklyAccessDlg does, so expectations match under any
        /// culture's short date format.
        /// </summary>
        private static string Day(int year, int month, int day)
        {
            return new DateTime(year, month, day).ToShortDateString();
        }

        [Fact]
        public void DailyAccessCountsEachDayInDateOrder()
        {
            TestDb.Reset();
            // Rows are added out of date order, and the midnight row and the one a second before
            // it fall on different days, giving 1 for the first day and 2 for the second.
            TestDb.AddAccess("2007-03-02 10:00:00");
            TestDb.AddAccess("2007-03-01 23:59:59");
            TestDb.AddAccess("2007-03-02 00:00:00");
            AssertChart(new DailyAccessDlg(), new string[] { Day(2007, 3, 1), Day(2007, 3, 2) }, new int[] { 1, 2 });
        }

        [Fact]
        public void WeeklyAccessCountsLiveFromTheOldestWeekToTheNewest()
        {
            TestDb.Reset();
            // 2007-03-07 は水曜日、その週は 2007-03-04 の日曜日から
            TestDb.AddAccess("2007-03-07 10:00:00");
            TestDb.AddAccess("2007-03-10 23:59:59");
            TestDb.AddAccess("2007-03-20 10:00:00");
            // The first two rows share the first week, the middle week has no rows but still
            // appears with 0, and the newest row makes the third week 1.
            AssertChart(new WeeklyAccessDlg(), new string[] { Day(2007, 3, 4), Day(2007, 3, 11), Day(2007, 3, 18) }, new int[] { 2, 0, 1 });
        }

        [Fact]
        public void CachedWeeklyAndMonthlyCountsAreTheSummaryTables()
        {
            TestDb.Reset();
            // Rows are inserted newest first, so the ascending results show that the dialogs sort
            // them rather than keep insertion order.
            TestDb.Exec("INSERT INTO weekly VALUES('2007-03-11', 5), ('2007-03-04', 7)");
            TestDb.Exec("INSERT INTO monthly VALUES('2007-02-01', 30), ('2007-01-01', 20)");
            AssertChart(new WeeklyCasheDlg(), new string[] { Day(2007, 3, 4), Day(2007, 3, 11) }, new int[] { 7, 5 });
            AssertChart(new MonthlyAccessDlg(), new string[] { Day(2007, 1, 1), Day(2007, 2, 1) }, new int[] { 20, 30 });
        }

        [Fact]
        public void HostsAndObjectsAreCountedMostFirst()
        {
            TestDb.Reset();
            TestDb.AddAccess("2007-03-01 10:00:00", hostname: "a.example", directory: "/b.html");
            TestDb.AddAccess("2007-03-01 11:00:00", hostname: "b.example", directory: "/b.html");
            TestDb.AddAccess("2007-03-01 12:00:00", hostname: "b.example", directory: "/a.html");
            // One host and one path each appear twice, so each ranking lists that one first with
            // 2, then the other with 1.
            AssertChart(new HostListDlg(), new string[] { "b.example", "a.example" }, new int[] { 2, 1 });
            AssertChart(new DirListDlg(), new string[] { "/b.html", "/a.html" }, new int[] { 2, 1 });
        }

        [Fact]
        public void RobotsOfTheOptionsAndGivenAgentsAreCountedMostFirst()
        {
            TestDb.Reset();
            TestDb.AddAccess("2007-03-01 10:00:00", agent: "Mozilla/5.0 (compatible; Googlebot/2.1)");
            TestDb.AddAccess("2007-03-01 11:00:00", agent: "msnbot/1.0");
            TestDb.AddAccess("2007-03-01 12:00:00", agent: "msnbot/1.0");
            // The robot list comes from the saved options, and an ID with no matching agent still
            // gets a bar with 0; for AgentListDlg the shorter ID is a substring of all three
            // agents (3), while the longer matches only one (1).
            AssertChart(new RobotsVisitDlg(), new string[] { "msnbot", "Googlebot", "Yahoo! Slurp" }, new int[] { 2, 1, 0 });
            AssertChart(new AgentListDlg(new string[] { "Googlebot", "bot" }), new string[] { "bot", "Googlebot" }, new int[] { 3, 1 });
        }

        [Fact]
        public void ReferersLeaveOutEmptyOnesAndTheSiteItselfWhenAsked()
        {
            TestDb.Reset();
            TestDb.AddAccess("2007-03-01 10:00:00", referer: "http://www.example.com/a.html");
            TestDb.AddAccess("2007-03-01 11:00:00", referer: "http://other.example.org/");
            TestDb.AddAccess("2007-03-01 12:00:00", referer: "http://other.example.org/");
            TestDb.AddAccess("2007-03-01 13:00:00", referer: "-");
            TestDb.AddAccess("2007-03-01 14:00:00", referer: "");
            // With filtering on, the row whose referer contains the site's host is dropped along
            // with the "-" and blank rows; with it off, that row returns as a 1 after the repeated
            // referer's 2.
            AssertChart(new RefererListDlg(true, "www.example.com"), new string[] { "http://other.example.org/" }, new int[] { 2 });
            AssertChart(new RefererListDlg(false, "www.example.com"), new string[] { "http://other.example.org/", "http://www.example.com/a.html" }, new int[] { 2, 1 });
        }

        [Fact]
        public void KeywordsAreTakenFromTheQueryAndDecodedWithTheChosenEncoding()
        {
            TestDb.Reset();
            string sjis = HttpUtility.UrlEncode("日本語", Encoding.GetEncoding("shift_jis"));
            TestDb.AddAccess("2007-03-01 10:00:00", referer: "http://search.example.jp/search?ei=sjis&p=" + sjis);
            TestDb.AddAccess("2007-03-01 11:00:00", referer: "http://www.example.com/search?hl=ja&q=apache+log");
            TestDb.AddAccess("2007-03-01 12:00:00", referer: "http://search.example.com/results?query=apache+log");
            TestDb.AddAccess("2007-03-01 13:00:00", referer: "http://www.example.com/page?id=3");
            // With the first argument true the keywords are decoded, so the same phrase from two
            // different query parameters adds up to 2 and the Shift_JIS term reads back only if
            // decoded with that encoding; with it false the labels stay as raw query text, and a
            // referer without a keyword parameter adds nothing.
            AssertChart(new KeywordListDdg(true, 1), new string[] { "apache log", "日本語" }, new int[] { 2, 1 });
            AssertChart(new KeywordListDdg(false, 1), new string[] { "apache+log", sjis }, new int[] { 2, 1 });
        }

        /// <summary>
        /// メニューで開いたウィンドウのグラフが集計を終えるまで待つ
        /// </summary>
        private static T OpenWindow<T>(Form1 form, string handler) where T : Form
        {
            // The handler is called by name with the form as sender; the loop keeps the last form
            // of type T in Application.OpenForms.
            UI.Call(form, handler, form, EventArgs.Empty);
            T window = null;
            foreach (Form f in Application.OpenForms)
            {
                window = (f as T) ?? window;
            }
            Label label = UI.Find<Label>(window, "label1");
            // "-" and the in-progress prefix are the label's states before and during counting;
            // any other text means counting finished or failed.
            UI.WaitFor(() => label.Text != "-" && !label.Text.StartsWith("集計中"));
            return window;
        }

        [Fact]
        public void AnalysisWindowShowsTheChartOrTheFailure()
        {
            Form1 form = UI.OpenMain();
            TestDb.AddAccess("2007-03-01 10:00:00", hostname: "a.example");
            HostListDlg window = OpenWindow<HostListDlg>(form, "menuVisitor_Click");
            // The status label shows the completion message and the chart holds the single host
            // that was added.
            Assert.Equal("クエリーが完了しました。", UI.Find<Label>(window, "label1").Text);
            Assert.Equal(new string[] { "a.example" }, UI.Find<HorBarChart>(window, "horBarChart1").Labels);
            window.Close();

            // With the monthly table gone, the label ends up naming that table instead of showing
            // a chart.
            TestDb.WithoutTable("monthly", () =>
            {
                MonthlyAccessDlg failed = OpenWindow<MonthlyAccessDlg>(form, "menuMonthlyAccess_Click");
                Assert.Contains("monthly", UI.Find<Label>(failed, "label1").Text);
                failed.Close();
            });
            form.Close();
        }

        [Fact]
        public void DirectoryRankingCountsTheSevenDaysThroughTheEndOfTodayAndSavesLoadableXml()
        {
            Form1 form = UI.OpenMain();
            // Rows at today, six days back and seven days back: the first two fall inside the
            // seven days ending today and count as 2, and the label shows the path without its
            // leading slash.
            TestDb.AddAccess(UtilClass.GetDateString(DateTime.Today, true), directory: "/index.html");
            TestDb.AddAccess(UtilClass.GetDateString(DateTime.Today.AddDays(-6), false), directory: "/index.html");
            TestDb.AddAccess(UtilClass.GetDateString(DateTime.Today.AddDays(-7), true), directory: "/index.html");
            DirectoryRankingDlg window = OpenWindow<DirectoryRankingDlg>(form, "menuUserDirectory_Click");
            HorBarChart chart = UI.Find<HorBarChart>(window, "horBarChart1");
            Assert.Equal(new string[] { "index.html" }, chart.Labels);
            Assert.Equal(new int[] { 2 }, chart.Values);

            // XMLファイルとして保存するときと同じく StreamWriter で書いたファイルを読み込める
            string path = Path.Combine(Path.GetTempPath(), "apacheloga-ranking.xml");
            using (StreamWriter sw = new StreamWriter(path))
            {
                // GetXmlText writes one item per bar under root, with label and value children.
                sw.Write(UtilClass.GetXmlText(chart.Labels, chart.Values));
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            Assert.Equal("index.html", doc.SelectSingleNode("/root/item/label").InnerText);
            Assert.Equal("2", doc.SelectSingleNode("/root/item/value").InnerText);

            // 集計中は前後の週へ移れない
            Label label = UI.Find<Label>(window, "label1");
            Button prev = UI.Find<Button>(window, "BtnPrev");
            // The second click lands while the first move's count is still running and is ignored,
            // so the label ends with the date seven days back, not fourteen.
            prev.PerformClick();
            prev.PerformClick();
            UI.WaitFor(() => label.Text.StartsWith("クエリーが完了"));
            Assert.Equal("クエリーが完了しました。" + DateTime.Today.AddDays(-7).ToShortDateString(), label.Text);
            window.Close();
            form.Close();
        }
    }
}
