/*
 * Tests the tool commands of the main form: cutting a raw log by date, backing up log ranges into
 * named tables, listing and showing backup tables, monthly and weekly summaries, shifting times,
 * running free SQL and editing options. Most tests open Form1 through UI.OpenMain, which empties
 * the log tables. They then add rows with TestDb, fill each dialog through UI.Run and check the
 * status label and table contents with TestDb.Count. Backup tables and options outlive Reset, so
 * tests drop them first or restore them afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ApacheLoga.App_Code;
using Xunit;

namespace ApacheLoga.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void LogCuttingWritesTheLinesOfTheRange()
        {
            Form1 form = UI.OpenMain();
            // The output goes to a fixed file in the temp folder, which is rewritten on each run.
            string cut = Path.Combine(Path.GetTempPath(), "apacheloga-cut.log");
            UI.Run<LogCuttingDlg>(form, "menuCutRawLog_Click", dlg =>
            {
                UI.Set(dlg, "textFileName1", TestDb.Data("access.log"));
                UI.Set(dlg, "textFileName2", cut);
                UI.Set(dlg, "dateTimePicker1", new DateTime(2007, 3, 1));
                UI.Set(dlg, "dateTimePicker2", new DateTime(2007, 3, 2));
            });
            // The range from 2007-03-01 to 2007-03-02 must match exactly three lines, and they
            // must be the first three lines of the sample log, copied in file order.
            Assert.Equal("切り出した行数：3", form.StatusLabel);
            string[] raw = File.ReadAllLines(TestDb.Data("access.log"));
            Assert.Equal(new string[] { raw[0], raw[1], raw[2] }, File.ReadAllLines(cut));
            form.Close();
        }

        /// <summary>
        /// Uses the same day for start and end, so one whole day is backed up. delete removes the
        /// copied rows from the source log, and overwrite empties an existing backup table first.
        /// Every call must end with the backup-finished status.
        /// </summary>
        private static void Maintain(Form1 form, bool errorLog, string table, DateTime day, bool delete, bool overwrite)
        {
            UI.Run<MaintDlg>(form, "menuMaintenance_Click", dlg =>
            {
                UI.Set(dlg, "radioError", errorLog);
                UI.Set(dlg, "textTableName", table);
                UI.Set(dlg, "dateTimePicker1", day);
                UI.Set(dlg, "dateTimePicker2", day);
                UI.Set(dlg, "checkDelete", delete);
                UI.Set(dlg, "checkOverwrite", overwrite);
            });
            Assert.Equal("テーブルのバックアップが終了しました。", form.StatusLabel);
        }

        [Fact]
        public void MaintenanceBacksUpTheRangeAndBackupTablesAreShown()
        {
            Form1 form = UI.OpenMain();
            // Backup tables survive Reset, so this one is dropped to make the first backup create
            // it.
            TestDb.Exec("DROP TABLE IF EXISTS nov_2007");
            // access と同じく 250 文字までの参照元を保存する
            TestDb.AddAccess("2007-11-01 00:00:00", directory: "/first.html", referer: "http://www.example.com/" + new string('a', 177));
            TestDb.AddAccess("2007-11-01 23:59:59", directory: "/second.html");
            TestDb.AddAccess("2007-11-02 12:00:00", directory: "/third.html");

            // 作って保存し、元のレコードは残す
            Maintain(form, false, "nov_2007", new DateTime(2007, 11, 1), false, false);
            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM nov_2007"));
            Assert.Equal(3, TestDb.Count("SELECT COUNT(*) FROM access"));
            Assert.Contains("nov_2007", BackupTable.TableList);

            // 既にあるテーブルを空にしてから保存し、元のレコードを消去する
            Maintain(form, false, "nov_2007", new DateTime(2007, 11, 2), true, true);
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM nov_2007 WHERE directory='/third.html'"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM nov_2007"));
            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM access"));

            // 上書きしなければ追加する
            Maintain(form, false, "nov_2007", new DateTime(2007, 11, 1), false, false);
            Assert.Equal(3, TestDb.Count("SELECT COUNT(*) FROM nov_2007"));

            UI.Run<BackupTableDlg>(form, "menuBackupTable_Click", dlg => UI.Set(dlg, "listTables", "nov_2007"));
            Assert.Equal("バックアップテーブル：nov_2007", form.StatusLabel);
            DataTable shown = (DataTable)UI.Find<DataGridView>(form, "dataGridView1").DataSource;
            // The test expects the row saved first after the table was emptied, /third.html, at
            // the top of the grid.
            Assert.Equal("/third.html", shown.Rows[0]["directory"]);
            Assert.Equal(3, shown.Rows.Count);

            // Answering nothing leaves the list unselected; pressing OK then only sets a status
            // message.
            UI.Run<BackupTableDlg>(form, "menuBackupTable_Click", dlg => { });
            Assert.Equal("テーブルが選択されていません。", form.StatusLabel);
            form.Close();
        }

        [Fact]
        public void MaintenanceBacksUpTheErrorLog()
        {
            Form1 form = UI.OpenMain();
            TestDb.Exec("DROP TABLE IF EXISTS error_2007");
            TestDb.AddError("2007-03-01 10:00:00");
            TestDb.AddError("2007-03-02 10:00:00");
            // delete true moves the 03-01 error row into error_2007, leaving one row in error.
            Maintain(form, true, "error_2007", new DateTime(2007, 3, 1), true, false);
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM error_2007 WHERE logdate='2007-03-01 10:00:00'"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM error"));
            form.Close();
        }

        [Fact]
        public void BackupTableListHidesOnlyLogTablesAndViews()
        {
            TestDb.Reset();
            // CREATE TABLE IF NOT EXISTS is used because these tables survive Reset and later
            // runs. The list must show nov_test and hide v_test and the log table access.
            TestDb.Exec("CREATE TABLE IF NOT EXISTS v_test (id int)");
            TestDb.Exec("CREATE TABLE IF NOT EXISTS nov_test (id int)");
            Assert.Contains("nov_test", BackupTable.TableList);
            Assert.DoesNotContain("v_test", BackupTable.TableList);
            Assert.DoesNotContain("access", BackupTable.TableList);
        }

        /// <summary>
        /// Clearing radioWeekly stands for a monthly summary; the two pickers give the start and
        /// end of the range.
        /// </summary>
        private static void Summarize(Form1 form, bool monthly, DateTime begin, DateTime end)
        {
            UI.Run<SumDialog>(form, "menuOrganize_Click", dlg =>
            {
                UI.Set(dlg, "radioWeekly", !monthly);
                UI.Set(dlg, "dateTimePicker1", begin);
                UI.Set(dlg, "dateTimePicker2", end);
            });
        }

        [Fact]
        public void MonthlySummaryCountsEveryMonthOfTheRangeToItsLastSecond()
        {
            Form1 form = UI.OpenMain();
            TestDb.AddAccess("2007-01-31 23:59:59");
            TestDb.AddAccess("2007-02-01 00:00:00");
            TestDb.AddAccess("2007-02-20 10:00:00");
            // 開始が終了より後なら集計しない
            Summarize(form, true, new DateTime(2007, 2, 10), new DateTime(2007, 1, 20));
            // The status is still the start-up text, showing that no summary ran for the reversed
            // range.
            Assert.Equal("初期化完了", form.StatusLabel);
            // Every month touched by the range is counted whole: January gets the 01-31 23:59:59
            // row (1), and February gets 02-01 00:00:00 and 02-20 (2), although 02-20 lies after
            // the end date.
            Summarize(form, true, new DateTime(2007, 1, 20), new DateTime(2007, 2, 10));
            Assert.Equal("月単位の集計を終了しました。", form.StatusLabel);
            Assert.Equal(1, TestDb.Count("SELECT access FROM monthly WHERE month='2007-01-01'"));
            Assert.Equal(2, TestDb.Count("SELECT access FROM monthly WHERE month='2007-02-01'"));
            // 他の処理の実行中は集計を始めない
            Assert.Contains("MessageBox", UI.WhileBusy(form, "menuOrganize_Click"));
            form.Close();
        }

        [Fact]
        public void WeeklySummaryCountsWeeksFromSundayToTheLastSecondOfSaturday()
        {
            Form1 form = UI.OpenMain();
            // 2007-03-04 は日曜日
            TestDb.AddAccess("2007-03-03 23:59:59");
            TestDb.AddAccess("2007-03-04 00:00:00");
            TestDb.AddAccess("2007-03-10 23:59:59");
            TestDb.AddAccess("2007-03-11 00:00:00");
            Summarize(form, false, new DateTime(2007, 3, 4), new DateTime(2007, 3, 11));
            Assert.Equal("週単位の集計を終了しました。", form.StatusLabel);
            Assert.Equal(2, TestDb.Count("SELECT access FROM weekly WHERE week='2007-03-04'"));
            Assert.Equal(1, TestDb.Count("SELECT access FROM weekly WHERE week='2007-03-11'"));
            Assert.Equal(2, TestDb.Count("SELECT COUNT(*) FROM weekly"));
            form.Close();
        }

        [Fact]
        public void TimeShiftMovesAccessOrErrorTimes()
        {
            Form1 form = UI.OpenMain();
            TestDb.AddAccess("2007-03-01 23:00:00");
            TestDb.AddError("2007-03-01 01:00:00");
            // Shifting by +2 hours moves the access row from 03-01 23:00 to 03-02 01:00 and leaves
            // the error row alone.
            UI.Run<TimeShiftDlg>(form, "menuTimeShift_Click", dlg => UI.Set(dlg, "numericHours", 2));
            Assert.Equal("1行の時間を変更しました。", form.StatusLabel);
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM access WHERE jst='2007-03-02 01:00:00'"));
            // With checkErrorLog set, -3 hours moves the error row from 03-01 01:00 to 02-28
            // 22:00, because 2007 has no February 29; the access row keeps its time.
            UI.Run<TimeShiftDlg>(form, "menuTimeShift_Click", dlg =>
            {
                UI.Set(dlg, "numericHours", -3);
                UI.Set(dlg, "checkErrorLog", true);
            });
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM error WHERE logdate='2007-02-28 22:00:00'"));
            Assert.Equal(1, TestDb.Count("SELECT COUNT(*) FROM access WHERE jst='2007-03-02 01:00:00'"));
            form.Close();
        }

        [Fact]
        public void SqlInputRunsTheStatementOrShowsItsError()
        {
            Form1 form = UI.OpenMain();
            TestDb.AddAccess("2007-03-01 10:00:00");
            TestDb.AddAccess("2007-03-02 10:00:00");
            UI.Run<SQLExecDlg>(form, "menuSQLInput_Click", dlg => UI.Set(dlg, "textSQL", "DELETE FROM access"));
            Assert.Equal("コマンドを実行しました。影響を受けた行数=2", form.StatusLabel);
            // A failing statement shows its error text, which names the missing table; an empty
            // statement gives an error mentioning CommandText.
            UI.Run<SQLExecDlg>(form, "menuSQLInput_Click", dlg => UI.Set(dlg, "textSQL", "DELETE FROM nothing"));
            Assert.Contains("nothing", form.StatusLabel);
            UI.Run<SQLExecDlg>(form, "menuSQLInput_Click", dlg => UI.Set(dlg, "textSQL", ""));
            Assert.Contains("CommandText", form.StatusLabel);
            form.Close();
        }

        [Fact]
        public void OptionsAreShownAndSavedForTheNextStart()
        {
            Form1 form = UI.OpenMain();
            // Snapshot of the options before the dialog changes them; the finally block saves it
            // back so later tests keep the setup defaults.
            AppOptions saved = new AppOptions();
            string shownSelfUrl = null;
            try
            {
                UI.Run<OptionDlg>(form, "menuOption_Click", dlg =>
                {
                    shownSelfUrl = UI.Find<TextBox>(dlg, "textSelfUrl").Text;
                    // The robot text is split into lines, and the empty line after the last break
                    // is dropped, giving bot1 and bot2.
                    UI.Set(dlg, "textRobots", "bot1\r\nbot2\r\n");
                    UI.Set(dlg, "textDirectories", "/docs/");
                    UI.Set(dlg, "checkSearchKeyword", false);
                    UI.Set(dlg, "comboEncoding", 1);
                    UI.Set(dlg, "textSelfUrl", "example.com");
                    UI.Set(dlg, "comboLogType", 0);
                });
                Assert.Equal(saved.selfUrl, shownSelfUrl);
                AppOptions options = new AppOptions();
                Assert.Equal(new string[] { "bot1", "bot2" }, options.robotID.ToArray());
                Assert.Equal(new string[] { "/docs/" }, options.directoryID.ToArray());
                // agentID and queryOptionsDoc are not touched in the dialog, so they must keep
                // their saved values.
                Assert.Equal(saved.agentID, options.agentID);
                Assert.False(options.searchKeyword);
                Assert.Equal(1, options.keywordEncoding);
                Assert.Equal("example.com", options.selfUrl);
                // Index 0 of comboLogType is expected to store CustomLog.Common.
                Assert.Equal(CustomLog.Common, options.logType);
                Assert.Equal(saved.queryOptionsDoc, options.queryOptionsDoc);
            }
            finally
            {
                saved.Save();
                form.Close();
            }
        }
    }
}
