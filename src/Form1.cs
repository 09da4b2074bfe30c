/*
 * Main window of an Apache log tool backed by MySQL. At load it checks the install log, then
 * either creates the database or builds and tests a connection string, and restores the saved
 * window placement. Commands that do long work share one pattern: a handler refuses to run while
 * backgroundWorker1 is busy, copies dialog input into form fields, sets task, and for most of them
 * starts timer1 and shows the progress bar before calling RunWorkerAsync. DoWork switches on task
 * and leaves its results in shared fields such as table1, asyncMessage and the counters.
 * RunWorkerCompleted switches on task again on the UI thread to bind results and reset the menus.
 * The remaining analysis menus open modeless dialogs that take their settings from Options at the
 * moment they are clicked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ApacheLoga.App_Code;
using System.Data;
using MySql.Data.MySqlClient;
using System.IO;
using System.Xml;
namespace ApacheLoga
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Selects which branch DoWork and RunWorkerCompleted take. A handler sets it just before
        /// RunWorkerAsync, and RunWorkerCompleted puts it back to Idle. timer1_Tick also reads it
        /// to decide which progress text, if any, to show while the worker runs.
        /// </summary>
        public enum BackgroundTask
        {
            Idle = 0,
            ReadRawAccessLog,
            ReadRawErrorLog,
            SummarizeMonthly,
            SummarizeWeekly,
            QueryToday,
            QueryYesterday,
            Query3Days,
            QueryAccess,
            QueryLogInfo,
            QueryErrorLog,
            SaveTo,
            BackupTables,
            TimeShift,
            ShowBackupTable,
            LogCutting
        }
        /// <summary>
        /// Filled only on the first-run setup path in Form1_Load from SetupDlg, then passed to
        /// Setup and CreateConnString.
        /// </summary>
        public string UserID;
        public string Password;
        //列幅設定
        Dictionary<string, int> DictColWidth = new Dictionary<string, int>(9) { {"jst",0},
            {"logdate",1},
            {"hostname",2},
            {"method",3},
            {"directory",4},
            {"status",5},
            {"referer",6},
            {"agent",7},
            {"message",8}};

        /// <summary>
        /// Holds the counts and dates that the QueryLogInfo branch of DoWork reads from LogInfo, so
        /// RunWorkerCompleted can copy them into LogInfoDialog on the UI thread.
        /// </summary>
        LogSummary logSummary = new LogSummary();
        private BackgroundTask task = BackgroundTask.Idle;
        /// <summary>
        /// Built once with the form and rebuilt in Form1_Load after a login or database setup, and
        /// replaced by menuOption_Click. Query and analysis commands read its fields at the moment
        /// they run, so a change applies to the next command only.
        /// </summary>
        AppOptions Options = new AppOptions();
        /// <summary>
        /// Created fresh in DoWork for each raw-log import; timer1_Tick polls its ErrorMessage,
        /// LineCount and CountAdded while that import runs.
        /// </summary>
        LogReader reader = null;
        /// <summary>
        /// Result slot written by DoWork for the query and backup-table tasks and bound to
        /// dataGridView1 in RunWorkerCompleted. A MySqlException in QueryData leaves it null, and
        /// other exceptions leave the previous value in place.
        /// </summary>
        DataTable table1 = null;
        /// <summary>
        /// Range shared by several tasks: the custom access query, the error-log query, monthly and
        /// weekly summaries, table backup and log cutting each set it from their own dialog just
        /// before starting the worker.
        /// </summary>
        DateTime beginDate;
        DateTime endDate;
        /// <summary>
        /// Query flags copied from QueryDialog and read only by the QueryAccess branch of DoWork.
        /// </summary>
        bool importantItem, docFiles, errorOnly, exceptGET;
        string saveFileName = "";
        /// <summary>
        /// Cleared at the start of DoWork. Any text left in it when the run ends replaces the
        /// task's own status message in RunWorkerCompleted.
        /// </summary>
        string asyncMessage = "";
        /// <summary>
        /// Created by menuMaintenance_Click before the worker starts, because timer1_Tick reads
        /// bt.Current while a backup runs.
        /// </summary>
        BackupTable bt;
        /// <summary>
        /// Chooses between BackupErrorLog and BackupAccessLog in DoWork; overwritten from MaintDlg
        /// before each backup, so the initial value is never the one used.
        /// </summary>
        bool ErrorLogBackup = true;
        /// <summary>
        /// Name chosen in MaintDlg as the backup target, or in BackupTableDlg as the table to
        /// display. In the display case it is placed straight into the SELECT text.
        /// </summary>
        string tableName = "";
        /// <summary>
        /// Result of the last backup call. RunWorkerCompleted shows asyncMessage instead of the
        /// success text when this is false.
        /// </summary>
        bool bResult = true;
        /// <summary>
        /// Rows changed by TimeShift.Shift; reported in the status when the task completes.
        /// </summary>
        int TimeShiftCount;
        /// <summary>
        /// Value from TimeShiftDlg.Hours, passed unchanged to TimeShift.Shift.
        /// </summary>
        int TimeShiftValue;
        bool ErrorLogTimeShift = true;
        /// <summary>
        /// The input path, the output path and the returned count for the LogCutting task. They are
        /// set from LogCuttingDlg and read back by DoWork and RunWorkerCompleted.
        /// </summary>
        string RawLogFile = "";
        string CutLogFile = "";
        int LogCutCount = 0;

        public Form1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 起動時の初期化処理
        /// ・Windows認証か
        /// ・コネクション文字列生成
        /// ・接続できるか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Declared outside the try so the catch can show the string that failed alongside the
            // error text.
            string connString = "";
            // The grid's context menu stays off until a query result is bound, which
            // RunWorkerCompleted does for every grid task.
            contextMenuStrip1.Enabled = false;
            // IsReady is true only when install.log records a successful setup; otherwise the
            // setup branch below creates the database.
            if (IsReady())
            {
                try
                {
                    connString = UtilClass.GetConnString();
                    //Windows認証の場合は、接続文字列中に"userid="を含まない
                    if (connString.IndexOf("userid=") < 0)
                    {
                        // A connection string without userid= is treated as Windows
                        // authentication. MySQL credentials are then requested, and
                        // CreateConnString stores them.
                        DbLoginDlg dlg = new DbLoginDlg();
                        //ダイアログを表示する
                        //CreateConnStringメソッド内でconfigファイルに追加する
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // Rebuilds the string for localhost with the entered credentials, and
                            // Options is reloaded so it reads through the new connection.
                            connString = UtilClass.CreateConnString("localhost", dlg.UserID, dlg.Password);
                            Options = new AppOptions();     // 記憶した接続文字列でオプションを読み直す
                            StatusLabel = "ユーザIDとパスワードを記憶しました。";
                        }
                        else
                        {
                            StatusLabel = "ユーザIDが指定されてません。";
                            // Cancelling leaves without testing the connection, and it also skips
                            // the window placement restore at the end of the method.
                            return;
                        }
                    }
                    // Opening and at once closing the connection only proves the string works. A
                    // failure lands in the catch, which shows the message followed by the
                    // connection string.
                    MySqlConnection conn = new MySqlConnection(connString);
                    conn.Open();
                    conn.Close();
                    StatusLabel = "初期化完了";
                }
                catch (Exception ex)
                {
                    StatusLabel = ex.Message + " 接続文字列 = " + connString;
                }
            }
            else
            {
                SetupDlg dlg = new SetupDlg();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    UserID = dlg.UserID;
                    Password = dlg.Password;
                    Setup setup = new Setup(UserID,Password);
                    // InitDb receives the dialog's Retry flag. On failure the message tells the
                    // user to drop the apache database before trying again and appends
                    // setup.ErrorMessage.
                    if (setup.InitDb(dlg.Retry))
                        {
                            connString = UtilClass.CreateConnString("localhost", UserID, Password);
                            Options = new AppOptions();     // 作成したデータベースのオプションを読む
                            MessageBox.Show("データベースを作成しました。", "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("データベースの作成に失敗しました。やり直すときは、データベース\"apache\"を削除してから行ってください。" + setup.ErrorMessage, "失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
              
            }
            //設定
            Point point = new Point();
            Size size = new Size();
            // Restores the position and size saved by Form1_FormClosing. Every path reaches this,
            // including a failed connection test, except a cancelled login.
            UtilClass.GetParameters(out point, out size);
            Location = point;
            Size = size;
        }
        /// <summary>
        /// インストールログファイルを読み、データベースが初期化済かを調べる
        /// </summary>
        /// <returns></returns>
        bool IsReady()
        {
            // Returns true at the first line that contains the success marker. Reaching end of
            // file gives false, and so does any exception, such as a missing install.log.
            bool b = true;
            try
            {
                string path = Application.StartupPath + "\\install.log";
                using (StreamReader sr = File.OpenText(path))
                {
                    string s;
                    while ((s = sr.ReadLine()) != null)
                    {
                        if (s.IndexOf("Setup succeeded.") >= 0)
                        {
                            return b;
                        }
                    }
                    b = false;
                }
            }
            catch (Exception)
            {
                b = false;
            }
            return b;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with UtilClass.GetParameters in Form1_Load, so the next start reopens at the
            // same place and size.
            UtilClass.SaveParameters(this.Location, this.Size);
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuRawAccessLog_Click(object sender, EventArgs e)
        {
            // Every command that starts the worker checks IsBusy first, because RunWorkerAsync
            // throws InvalidOperationException while a run is in progress.
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The file choice and worker start live in ReadRawAccessLog. toolStripButton1 reaches
            // it through this handler, so the busy check covers both.
            ReadRawAccessLog();
        }

        private void menuRawErrorLog_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Same filter as the access-log import: the first entry offers both *.log and *.txt
            // files.
            openFileDialog1.Filter = "log(*.log)|*.log;*.txt|All(*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // These three File menu items stay disabled until the shared tail of
                // RunWorkerCompleted enables them again.
                menuRawAccessLog.Enabled = false;
                menuRawErrorLog.Enabled = false;
                menuExport.Enabled = false;
                task = BackgroundTask.ReadRawErrorLog;
                timer1.Start();
                // DoWork takes the chosen path from openFileDialog1.FileName directly, not from a
                // field.
                backgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread and hands its results back only through fields, which
        /// RunWorkerCompleted reads after the run ends. Exceptions are caught here and turned into
        /// asyncMessage, so a failure reaches the UI only as status text.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reset per run, so a message from an earlier task cannot override this task's status.
            asyncMessage = "";
            try
            {
                switch (task)
                {
                    case BackgroundTask.ReadRawAccessLog:
                        // A new reader per run; timer1_Tick polls this instance for progress while
                        // Read works through the file.
                        reader = new LogReader();
                        reader.Read(openFileDialog1.FileName);
                        break;
                    case BackgroundTask.ReadRawErrorLog:
                        reader = new LogReader();
                        reader.ReadError(openFileDialog1.FileName);
                        break;
                    case BackgroundTask.Query3Days:
                        // Starts 48 hours before now, so the range touches three calendar dates.
                        // At 10:00 on the 10th it begins at 10:00 on the 8th. How far each end
                        // reaches within its day depends on GetDateString.
                        DateTime start = DateTime.Now.Subtract(new TimeSpan(48, 0, 0));
                        table1 = QueryData(start, DateTime.Now, Options.queryOptionsDoc, Options.queryOptionsImportant, Options.queryOptionsError, false);
                        break;
                    case BackgroundTask.QueryAccess:
                        table1 = QueryData(beginDate, endDate, docFiles, importantItem, errorOnly, exceptGET);
                        break;
                    case BackgroundTask.QueryLogInfo:
                        // LogInfo's properties are evaluated here, off the UI thread, and parked
                        // in logSummary for the dialog shown on completion.
                        logSummary.CountAccessLog = LogInfo.CountAccessLog;
                        logSummary.CountErrorLog = LogInfo.CountErrorLog;
                        logSummary.LastAccess = LogInfo.LastAccess;
                        logSummary.LastError = LogInfo.LastError;
                        logSummary.OldestAccess = LogInfo.OldestAccess;
                        logSummary.OldestError = LogInfo.OldestError;
                        break;
                    case BackgroundTask.QueryToday:
                        // Both ends are the current moment. The only difference between them is
                        // the begin/end flag that QueryData passes to GetDateString.
                        table1 = QueryData(DateTime.Now, DateTime.Now, Options.queryOptionsDoc, Options.queryOptionsImportant, Options.queryOptionsError, false);
                        break;
                    case BackgroundTask.QueryYesterday:
                        // Reuses the start variable declared in the Query3Days case. The 24-hour
                        // offset spans yesterday and today, for example from 10:00 on the 9th to
                        // the present on the 10th.
                        start = DateTime.Now.Subtract(new TimeSpan(24, 0, 0));
                        table1 = QueryData(start, DateTime.Now, Options.queryOptionsDoc, Options.queryOptionsImportant, Options.queryOptionsError, false);
                        break;
                    case BackgroundTask.QueryErrorLog:
                        // ErrorLog.ErrorMessage is copied whether or not the query worked. If it
                        // is non-empty it replaces the completion status.
                        table1 = ErrorLog.QueryByDate(beginDate, endDate);
                        asyncMessage = ErrorLog.ErrorMessage;
                        break;
                    case BackgroundTask.SummarizeMonthly:
                        MonthlyAccess ma = new MonthlyAccess();
                        // Results are written to the database only when Compute succeeds. A
                        // failure in either step leaves the object's Message for the status. The
                        // weekly branch below follows the same two steps.
                        if (ma.Compute(beginDate, endDate))
                        {
                            if (!ma.AddResultToDb())
                            {
                                asyncMessage = ma.Message;
                            }
                        }
                        else
                        {
                            asyncMessage = ma.Message;
                        }
                        break;
                    case BackgroundTask.SummarizeWeekly:
                        WeeklyAccess wa = new WeeklyAccess();
                        if (wa.Compute(beginDate, endDate))
                        {
                            if (!wa.AddResultToDb())
                            {
                                asyncMessage = wa.Message;
                            }
                        }
                        else
                        {
                            asyncMessage = wa.Message;
                        }
                        break;
                    case BackgroundTask.SaveTo:
                        // SaveToFile reads the grid's DataSource, so the file holds whatever
                        // result was last bound.
                        SaveToFile(saveFileName);
                        break;
                    case BackgroundTask.BackupTables:
                        if (ErrorLogBackup)
                        {
                            // Both calls take the same table name and range. errorMessage is
                            // copied afterwards whichever branch ran, so a non-empty one also
                            // reaches the status on success.
                            bResult = bt.BackupErrorLog(tableName, beginDate, endDate);
                        }
                        else
                        {
                            bResult = bt.BackupAccessLog(tableName, beginDate, endDate);
                        }
                        asyncMessage = bt.errorMessage;
                        break;
                    case BackgroundTask.TimeShift:
                        // Returns the number of rows changed, shown later in the status. The flag
                        // from TimeShiftDlg.ErrorLog is passed through unchanged.
                        TimeShiftCount = TimeShift.Shift(TimeShiftValue, ErrorLogTimeShift);
                        break;
                    case BackgroundTask.ShowBackupTable:
                        // The chosen table name is concatenated into the statement and the rows
                        // come back newest first, so the table is expected to have a jst column.
                        DataSet ds = MySqlHelper.ExecuteDataset(UtilClass.GetConnString(), "SELECT * FROM " + tableName + " ORDER BY jst DESC");
                        table1 = ds.Tables[0];
                        break;
                    case BackgroundTask.LogCutting:
                        // The returned count is kept in LogCutCount and shown in the status as the
                        // number of lines cut.
                        LogCutCount = LogCutter.CutLog(RawLogFile, CutLogFile, beginDate, endDate);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the current branch. The other fields keep whatever they held,
                // for example table1 from an earlier query, and the completion handler binds that
                // value again.
                asyncMessage = ex.Message;
            }

        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns, so results reach controls here. Each
        /// grid-producing branch binds table1 and enables text search, the context menu and export.
        /// The shared tail then resets task, hides and zeroes the progress bar, and enables the
        /// File menu items again.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            timer1.Stop();
            switch (task)
            {
                case BackgroundTask.ReadRawAccessLog:
                    StatusLabel = "アクセスログの読み込みを終了しました。";
                    break;
                case BackgroundTask.ReadRawErrorLog:
                    StatusLabel = "エラーログの読み込みを終了しました。";
                    break;
                case BackgroundTask.QueryAccess:
                    StatusLabel = "クエリー完了";
                    mnuFindText.Enabled = true;
                    contextMenuStrip1.Enabled = true;
                    // Assigning DataSource raises DataSourceChanged, which sets the headers and
                    // widths for known column names.
                    dataGridView1.DataSource = table1;
                    menuExport.Enabled = true;
                    toolStripButton2.Enabled = true;
                    break;
                case BackgroundTask.QueryLogInfo:
                    StatusLabel = "クエリー完了";
                    // Shown modally, so the status override and reset after the switch run only
                    // after the dialog closes.
                    LogInfoDialog dlg = new LogInfoDialog();
                    dlg.CountAccessLog = logSummary.CountAccessLog;
                    dlg.CountErrorLog = logSummary.CountErrorLog;
                    dlg.LastAccessLog = logSummary.LastAccess;
                    dlg.LastErrorLog = logSummary.LastError;
                    dlg.OldestAccessLog = logSummary.OldestAccess;
                    dlg.OldestErrorLog = logSummary.OldestError;
                    dlg.ShowDialog();
                    break;
                case BackgroundTask.QueryToday:
                    StatusLabel = "クエリー完了";
                    mnuFindText.Enabled = true;
                    contextMenuStrip1.Enabled = true;
                    dataGridView1.DataSource = table1;
                    menuExport.Enabled = true;
                    toolStripButton2.Enabled = true;
                    break;
                case BackgroundTask.QueryYesterday:
                    StatusLabel = "クエリー完了";
                    mnuFindText.Enabled = true;
                    dataGridView1.DataSource = table1;
                    contextMenuStrip1.Enabled = true;
                    menuExport.Enabled = true;
                    toolStripButton2.Enabled = true;
                    break;
                case BackgroundTask.Query3Days:
                    StatusLabel = "クエリー完了";
                    mnuFindText.Enabled = true;
                    dataGridView1.DataSource = table1;
                    contextMenuStrip1.Enabled = true;
                    menuExport.Enabled = true;
                    toolStripButton2.Enabled = true;
                    break;
                case BackgroundTask.QueryErrorLog:
                    StatusLabel = "クエリー完了";
                    mnuFindText.Enabled = true;
                    dataGridView1.DataSource = table1;
                    contextMenuStrip1.Enabled = true;
                    menuExport.Enabled = true;
                    toolStripButton2.Enabled = true;
                    break;
                case BackgroundTask.SummarizeMonthly:
                    timer1.Stop();
                    StatusLabel = "月単位の集計を終了しました。";
                    break;
                case BackgroundTask.SummarizeWeekly:
                    timer1.Stop();
                    StatusLabel = "週単位の集計を終了しました。";
                    break;
                case BackgroundTask.SaveTo:
                    StatusLabel = "ファイル保存が終了しました。";
                    break;
                case BackgroundTask.BackupTables:
                    // On failure the backup's own message is shown; asyncMessage holds that same
                    // text, and the tail below applies it again.
                    if (bResult)
                    {
                        StatusLabel = "テーブルのバックアップが終了しました。";
                    }
                    else
                    {
                        StatusLabel = asyncMessage;
                    }
                    timer1.Stop();
                    toolStripProgressBar1.Visible = false;
                    break;
                case BackgroundTask.TimeShift:
                    this.StatusLabel = TimeShiftCount + "行の時間を変更しました。";
                    break;
                case BackgroundTask.ShowBackupTable:
                    timer1.Stop();
                    toolStripProgressBar1.Visible = false;
                    this.StatusLabel = "バックアップテーブル：" + tableName;
                    mnuFindText.Enabled = true;
                    contextMenuStrip1.Enabled = true;
                    dataGridView1.DataSource = table1;
                    menuExport.Enabled = true;
                    toolStripButton2.Enabled = true;
                    break;
                case BackgroundTask.LogCutting:
                    timer1.Stop();
                    toolStripProgressBar1.Visible = false;
                    StatusLabel = "切り出した行数：" + LogCutCount;
                    break;
            }
            task = BackgroundTask.Idle;
            toolStripProgressBar1.Visible = false;
            menuRawAccessLog.Enabled = true;
            menuRawErrorLog.Enabled = true;
            // menuExport is enabled after every task, even ones that bound no table. SaveToFile
            // then returns without writing when the grid has no DataSource.
            menuExport.Enabled = true;
            toolStripProgressBar1.Value = 0;
            // A message from DoWork, QueryData or a task object takes precedence over the status
            // text set in the switch above.
            if (asyncMessage != "")
            {
                StatusLabel = asyncMessage;
            }
        }
        /// <summary>
        /// 最下段のステータスラベルの表示と設定
        /// </summary>
        public string StatusLabel
        {
            get
            {
                // Items[0] is toolStripStatusLabel1, the first item added to statusStrip1, so the
                // label's own Text is the only storage.
                return statusStrip1.Items[0].Text;
            }
            set
            {
                statusStrip1.Items[0].Text = value;
            }
        }

        /// <summary>
        /// Fires every 500 ms while a task runs. Besides live text for imports and backups, it
        /// moves the bar up by one and wraps to 0 at Maximum. With the default Maximum of 100, one
        /// sweep takes about 50 seconds, so the bar shows activity, not completion.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (task == BackgroundTask.ReadRawAccessLog || task == BackgroundTask.ReadRawErrorLog)
            {
                // An import error takes precedence over the counters; otherwise both lines read
                // and rows added are shown.
                if (reader.ErrorMessage != "")
                {
                    StatusLabel = reader.ErrorMessage;
                }
                else
                {
                    StatusLabel = "読み込んだデータ：" + reader.LineCount + "   追加されたデータ：" + reader.CountAdded;
                }
            }
            if (task == BackgroundTask.BackupTables)
            {
                // bt.Current is shown as a short date, as the day the backup is currently
                // handling.
                StatusLabel = bt.Current.ToShortDateString() + "を処理中";
            }
            if (toolStripProgressBar1.Value < toolStripProgressBar1.Maximum)
            {
                toolStripProgressBar1.Value += 1;
            }
            else
            {
                toolStripProgressBar1.Value = 0;
            }
        }

        private void mnuToday_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The timer starts before the worker so the bar moves while the query runs. The flags
            // for this query come from Options inside DoWork.
            timer1.Start();
            StatusLabel = "検索中。しばらくお待ちください。";
            task = BackgroundTask.QueryToday;
            toolStripProgressBar1.Visible = true;
            backgroundWorker1.RunWorkerAsync();

        }

        private void mnuTwoDay_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            timer1.Start();
            StatusLabel = "検索中。しばらくお待ちください。";
            task = BackgroundTask.QueryYesterday;
            toolStripProgressBar1.Visible = true;
            backgroundWorker1.RunWorkerAsync();
        }

        private void mnuThreeDay_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            timer1.Start();
            StatusLabel = "検索中。しばらくお待ちください。";
            task = BackgroundTask.Query3Days;
            toolStripProgressBar1.Visible = true;
            backgroundWorker1.RunWorkerAsync();
        }
        /// <summary>
        /// Same range filter as the overload below, but the caller supplies the column list and an
        /// extra condition. An empty whereClause adds no condition, and a MySqlException gives
        /// null and leaves its text in asyncMessage for the status.
        /// </summary>
        DataTable QueryData(DateTime beginDay, DateTime endDay, string itemList, string whereClause)
        {
            // itemList and whereClause are inserted verbatim. For example, itemList "hostname,jst"
            // with whereClause "status = 404" gives SELECT hostname,jst FROM access WHERE jst >=
            // '…' AND jst <= '…' AND status = 404 ORDER BY jst DESC.
            string begin = UtilClass.GetDateString(beginDay, false);
            string end = UtilClass.GetDateString(endDay, true);
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(itemList);
            sb.Append(" FROM access WHERE ");
            sb.Append("jst >= '");
            sb.Append(begin);
            sb.Append("' AND jst <= '");
            sb.Append(end + "'");
            if (whereClause != "")
            {
                sb.Append(" AND " + whereClause);
            }
            sb.Append(" ORDER BY jst DESC");
            string sql = sb.ToString();
            DataTable tbl;
            try
            {
                string connString = UtilClass.GetConnString();
                MySqlConnection conn = new MySqlConnection(connString);
                DataSet ds = MySqlHelper.ExecuteDataset(conn, sql);
                tbl = ds.Tables[0];
            }
            catch (MySqlException ex)
            {
                tbl = null;
                asyncMessage = ex.Message;
            }
            return tbl;
        }
        /// <summary>
        /// Builds a query on the access table between the two dates, newest first. Each flag adds
        /// one AND condition, and a MySqlException returns null and leaves its text in asyncMessage
        /// for the status. Other exceptions reach the catch in DoWork.
        /// </summary>
        DataTable QueryData(DateTime beginDay, DateTime endDay, bool bIsDocOnly, bool bIsImportant, bool bIsError, bool bIsExceptGet)
        {
            DataTable docs;
            // A directory that contains one of these as a substring matches. So '.htm' also
            // matches every '.html' path, and a path such as '/a.php?x' matches '.php'.
            string[] documents = { ".html", ".htm", ".shtml", ".php", ".cgi" };
            string begin = UtilClass.GetDateString(beginDay, false);
            string end = UtilClass.GetDateString(endDay, true);
            // All columns unless only the important ones are wanted. That list has five columns
            // and omits method and referer.
            string list = "*";
            if (bIsImportant)
            {
                list = "hostname,jst,directory,status,agent";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(list);
            sb.Append(" FROM access WHERE ");
            sb.Append("jst >= '");
            sb.Append(begin);
            sb.Append("' AND jst <= '");
            sb.Append(end + "'");
            if (bIsDocOnly)
            {
                // With all flags set, the tail reads: AND (directory LIKE '%.html%' OR directory
                // LIKE '%.htm%' OR … directory LIKE '%.cgi%' ) AND status > 400 AND method <>
                // 'GET' ORDER BY jst DESC.
                sb.Append(" AND (");
                for (int i = 0; i < documents.Length; i++)
                {
                    sb.Append("directory LIKE '%" + documents[i] + "%' ");
                    if (i != documents.Length - 1)
                    {
                        sb.Append("OR ");
                    }
                }
                sb.Append(")");
            }
            if (bIsError)
            {
                // Strictly greater, so rows with status 401 and above match and a row with 400
                // does not.
                sb.Append(" AND status > 400");
            }
            if (bIsExceptGet)
            {
                sb.Append(" AND method <> 'GET'");
            }
            sb.Append(" ORDER BY jst DESC");
            string sql = sb.ToString();
            try
            {
                string connString = UtilClass.GetConnString();
                MySqlConnection conn = new MySqlConnection(connString);
                DataSet ds = MySqlHelper.ExecuteDataset(conn, sql);
                docs = ds.Tables[0];
            }
            catch (MySqlException ex)
            {
                docs = null;
                asyncMessage = ex.Message;
            }
            return docs;
        }

        private void mnuQueryDialog_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            QueryDialog dlg = new QueryDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Copied into fields that the QueryAccess branch of DoWork reads after the dialog
                // has closed.
                docFiles = dlg.IsDocFilesOnly;
                importantItem = dlg.IsImportantItemsOnly;
                errorOnly = dlg.IsErrorOnly;
                exceptGET = dlg.ExceptGET;
                beginDate = dlg.BeginDateTime;
                endDate = dlg.EndDateTime;
                StatusLabel = "検索中。しばらくお待ちください。";
                toolStripProgressBar1.Visible = true;
                task = BackgroundTask.QueryAccess;
                timer1.Start();
                backgroundWorker1.RunWorkerAsync();
            }

        }

        private void mnuLogInformation_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            timer1.Start();
            StatusLabel = "検索中。しばらくお待ちください。";
            toolStripProgressBar1.Visible = true;
            task = BackgroundTask.QueryLogInfo;
            backgroundWorker1.RunWorkerAsync();
        }

        private void menuErrorLog_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The dialog's Begin and End reach ErrorLog.QueryByDate through beginDate and endDate.
            ApacheLoga.App_Code.ErrorLogDlg dlg = new ApacheLoga.App_Code.ErrorLogDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                beginDate = dlg.Begin;
                endDate = dlg.End;
                timer1.Start();
                StatusLabel = "検索中。しばらくお待ちください。";
                task = BackgroundTask.QueryErrorLog;
                toolStripProgressBar1.Visible = true;
                backgroundWorker1.RunWorkerAsync();
            }
        }


        private void menuCutRawLog_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            LogCuttingDlg dlg = new LogCuttingDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
                {
                timer1.Start();
                toolStripProgressBar1.Visible = true;
                StatusLabel = "Rawログの切り出し中";
                task = BackgroundTask.LogCutting;
                // Both paths and the range are set before RunWorkerAsync, since DoWork reads them
                // as soon as it starts.
                RawLogFile = dlg.FileName1;
                CutLogFile= dlg.FileName2;
                beginDate = dlg.Begin;
                endDate = dlg.End;
                backgroundWorker1.RunWorkerAsync();
            }
        }

        private void menuCountByDay_Click(object sender, EventArgs e)
        {
            // No busy check: the daily count opens its own modeless dialog and does not use
            // backgroundWorker1.
            if (MessageBox.Show("この処理はデータが多い場合、時間がかかることがあります。実行しますか?", "確認",
                 MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                DailyAccessDlg dlg = new DailyAccessDlg();
                dlg.Show();
            }
        }

        private void menuCountByWeek_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("この処理はデータが多い場合、時間がかかることがあります。実行しますか?", "確認",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                WeeklyAccessDlg dlg = new WeeklyAccessDlg();
                dlg.Show();
            }
        }

        private void menuVisitor_Click(object sender, EventArgs e)
        {
            HostListDlg dlg = new HostListDlg();
            dlg.Show();
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            AboutBox1 dlg = new AboutBox1();
            dlg.ShowDialog();
        }

        private void menuGetObjects_Click(object sender, EventArgs e)
        {
            DirListDlg dlg = new DirListDlg();
            dlg.Show();
        }

        private void menuRobotVisitor_Click(object sender, EventArgs e)
        {
            RobotsVisitDlg dlg = new RobotsVisitDlg();
            dlg.Show();
        }

        private void menuSearchKeywords_Click(object sender, EventArgs e)
        {
            // The option values are handed over once, at construction. Changing options later does
            // not update a window that is already open.
            KeywordListDdg dlg = new KeywordListDdg(Options.searchKeyword, Options.keywordEncoding);
            dlg.Show();
        }

        private void menuRefererList_Click(object sender, EventArgs e)
        {
            RefererListDlg dlg = new RefererListDlg(Options.refererNotSelf, Options.selfUrl);
            dlg.Show();
        }

        private void mnuAgentList_Click(object sender, EventArgs e)
        {
            // ToArray hands the dialog a snapshot of the configured agent list, taken when the
            // menu is clicked.
            AgentListDlg dlg = new AgentListDlg(Options.agentID.ToArray());
            dlg.Show();
        }

        private void menuTimeShift_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // This task neither starts timer1 nor shows the bar; only the final row count appears
            // in the status.
            TimeShiftDlg dlg = new TimeShiftDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                TimeShiftValue = dlg.Hours;
                ErrorLogTimeShift = dlg.ErrorLog;
                task = BackgroundTask.TimeShift;
                backgroundWorker1.RunWorkerAsync();
            }
        }

        private void menuMaintenance_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MaintDlg dlg = new MaintDlg();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ErrorLogBackup = dlg.ErrorLog;
                tableName = dlg.TableName;
                beginDate = dlg.Begin;
                endDate = dlg.End;
                // bt is built before task and the timer are set, because timer1_Tick reads
                // bt.Current as soon as task is BackupTables.
                bt = new BackupTable(dlg.DeleteOldRecord, dlg.Overwrite);
                task = BackgroundTask.BackupTables;
                timer1.Start();
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Visible = true;
                backgroundWorker1.RunWorkerAsync();
                // Set after RunWorkerAsync; the first timer tick, 500 ms later, replaces it with
                // the date being processed.
                StatusLabel = "バックアップを実行中。";
            }


        }

        private void menuSQLInput_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SQLExecDlg dlg = new SQLExecDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // ExecSQL runs on the UI thread. The busy check above keeps it from overlapping a
                // worker task, but the window waits until the statement finishes.
                ExecSQL(dlg.SQL);
            }
        }
        /// <summary>
        /// Runs on the UI thread, so a long statement freezes the window. Any exception's text is
        /// shown in the status, else the affected-row count that ExecuteNonQuery returns.
        /// </summary>
        void ExecSQL(string sql)
        {
            string connString = UtilClass.GetConnString();
            MySqlConnection conn = new MySqlConnection(connString);
            try
            {
                MySqlCommand command = new MySqlCommand();
                command.Connection = conn;
                command.CommandText = sql;
                conn.Open();
                int n = command.ExecuteNonQuery();
                conn.Close();
                StatusLabel = "コマンドを実行しました。影響を受けた行数=" + n;
            }
            catch (Exception ex)
            {
                // The catch closes the connection as well, so a failing statement does not leave
                // it open.
                conn.Close();
                StatusLabel = ex.Message;
            }
        }

        private void menuOption_Click(object sender, EventArgs e)
        {
            OptionDlg dlg = new OptionDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Replaced only on OK; Cancel keeps the current Options.
                Options = dlg.Options;
            }
        }

        private void menuOrganize_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SumDialog dlg = new SumDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Checked after OK and before task is set, so a reversed range starts nothing.
                if (dlg.Begin > dlg.End)
                {
                    MessageBox.Show("開始月か終了月より後です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The dialog's Monthly choice selects the branch; both branches share beginDate
                // and endDate.
                if (dlg.Monthly)
                {
                    task = BackgroundTask.SummarizeMonthly;
                }
                else
                {
                    task = BackgroundTask.SummarizeWeekly;
                }
                timer1.Start();
                StatusLabel = "集計中。しばらくお待ちください。";
                toolStripProgressBar1.Visible = true;
                beginDate = dlg.Begin;
                endDate = dlg.End;
                backgroundWorker1.RunWorkerAsync();
            }
        }

        private void menuMonthlyAccess_Click(object sender, EventArgs e)
        {
            MonthlyAccessDlg dlg = new MonthlyAccessDlg();
            dlg.Show();
        }

        private void menuWeeklyAccess_Click(object sender, EventArgs e)
        {
            WeeklyCasheDlg dlg = new WeeklyCasheDlg();
            dlg.Show();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Toolbar buttons forward to the menu handlers, so they share the same busy checks and
            // dialogs.
            menuRawAccessLog_Click(sender, e);
        }
        /// <summary>
        /// アクセスログファイルを選択して、バックグラウンドで読み込む
        /// </summary>
        void ReadRawAccessLog()
        {
            // Reached only after the busy check in menuRawAccessLog_Click.
            openFileDialog1.Filter = "log(*.log)|*.log;*.txt|All(*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                menuRawAccessLog.Enabled = false;
                menuRawErrorLog.Enabled = false;
                menuExport.Enabled = false;
                task = BackgroundTask.ReadRawAccessLog;
                timer1.Start();
                backgroundWorker1.RunWorkerAsync();
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            menuSaveAs(sender, e);
        }

        private void toolButtonToday_Click(object sender, EventArgs e)
        {
            // Passes this and a new EventArgs; the target handler uses neither argument.
            mnuToday_Click(this, new EventArgs());
        }

        private void toolButtonYesterday_Click(object sender, EventArgs e)
        {
            mnuTwoDay_Click(this, new EventArgs());
        }

        private void toolButton3days_Click(object sender, EventArgs e)
        {
            mnuThreeDay_Click(this, new EventArgs());
        }

        private void toolButtonQuery_Click(object sender, EventArgs e)
        {
            mnuQueryDialog_Click(this, new EventArgs());
        }

        private void menuUserDirectory_Click(object sender, EventArgs e)
        {
            DirectoryRankingDlg dlg = new DirectoryRankingDlg(Options.directoryID.ToArray());
            dlg.Show();
        }
        /// <summary>
        /// ファイル保存ダイアログを開いてから、データをファイルに保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuSaveAs(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Picking the XML entry does not by itself choose XML output: SaveToFile decides by
            // the extension of the file name that is returned.
            saveFileDialog1.Filter = "CSV(*.csv)|*.csv|XML(*.xml)|*xml|All(*.*)|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                saveFileName = saveFileDialog1.FileName;
                task = BackgroundTask.SaveTo;
                // No timer or bar for saving; the status reports only that it finished.
                backgroundWorker1.RunWorkerAsync();
            }

        }
        /// <summary>
        /// データをファイルに保存（アプリケーションをロックしない方法）
        /// </summary>
        /// <param name="filename"></param>
        void SaveToFile(string filename)
        {
            // Returns without writing when nothing has been bound, for example Save before any
            // query.
            if (dataGridView1.DataSource == null)
            {
                return;
            }
            FileInfo info = new FileInfo(filename);
            // The extension is compared in lower case, so 'out.XML' gives XML. Every other name,
            // including one with no extension, gives comma-separated text.
            if (info.Extension.ToLower() == ".xml")
            {
                // Encoding.Unicode writes UTF-16. Each row becomes an item element with one child
                // per column, named after the column and separated by newline text, for example
                // <item><hostname>h</hostname>\n<status>200</status>\n</item>\n.
                using (XmlTextWriter sw = new XmlTextWriter(filename, System.Text.Encoding.Unicode))
                {
                    sw.WriteStartDocument();
                    sw.WriteStartElement("root");
                    DataTable tbl = (DataTable)dataGridView1.DataSource;
                    foreach (DataRow row in tbl.Rows)
                    {
                        sw.WriteStartElement("item");
                        foreach (DataColumn col in tbl.Columns)
                        {
                            sw.WriteElementString(col.ColumnName, row[col].ToString());
                            sw.WriteString("\n");
                        }
                        sw.WriteEndElement();
                        sw.WriteString("\n");
                    }
                    sw.WriteEndElement();
                    sw.WriteEndDocument();
                    sw.Close();
                }
            }
            else
            {
                // A StreamWriter opened with no encoding writes UTF-8.
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    DataTable tbl = (DataTable)dataGridView1.DataSource;
                    foreach (DataRow row in tbl.Rows)
                    {
                        StringBuilder sb = new StringBuilder();
                        // Each value is followed by a comma, with no header row and no quoting. A
                        // row (h, 200) becomes the line "h,200,".
                        for (int i = 0; i < row.ItemArray.Length; i++)
                        {
                            sb.Append(row.ItemArray[i].ToString());
                            sb.Append(",");
                        }
                        sw.WriteLine(sb.ToString());
                    }
                    sw.Close();
                }

            }
        }

        private void toolButtonDailyAccess_Click(object sender, EventArgs e)
        {
            menuCountByDay_Click(sender, e);
        }

        private void toolButtonWeeklyAccessCache_Click(object sender, EventArgs e)
        {
            menuWeeklyAccess_Click(sender, e);
        }

        private void toolButtonDirRanking_Click(object sender, EventArgs e)
        {
            menuUserDirectory_Click(sender, e);
        }

        private void toolButtonLogCutter_Click(object sender, EventArgs e)
        {
            menuCutRawLog_Click(sender, e);
        }

        private void menuBackupTable_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("バックグランドで他のタスクが動作中のため、このコマンドは使用できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            BackupTableDlg dlg = new BackupTableDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.SelectedTable == "")
                {
                    this.StatusLabel = "テーブルが選択されていません。";
                    return;
                }
                tableName = dlg.SelectedTable;
                task = BackgroundTask.ShowBackupTable;
                timer1.Start();
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Visible = true;
                this.StatusLabel = "データを検索中です。";
                backgroundWorker1.RunWorkerAsync();
            }

        }
        /// <summary>
        /// 表示結果に合わせて列幅を調整する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_DataSourceChanged(object sender, EventArgs e)
        {
            // as gives null for a null DataSource or one that is not a DataTable, and both cases
            // leave the columns as they are.
            DataTable t = dataGridView1.DataSource as DataTable;
            if (t == null)
            {
                return;
            }
            int c = t.Columns.Count;
            // Grid columns are addressed by the table's column position, one to one with the
            // generated columns. Names not in DictColWidth keep their generated header and width.
            for (int i = 0; i < c; i++)
            {
                string s = t.Columns[i].ColumnName;
                int n;
                if (DictColWidth.TryGetValue(s, out n))
                {
                    switch (n)
                    {
                        // jst and logdate share the same header and a width of 100.
                        case 0:
                            dataGridView1.Columns[i].HeaderText = "日時";
                            dataGridView1.Columns[i].Width = 100;
                            break;
                        case 1:
                            dataGridView1.Columns[i].HeaderText = "日時";
                            dataGridView1.Columns[i].Width = 100;
                            break;
                        case 2:
                            dataGridView1.Columns[i].HeaderText = "アクセス元のホスト名";
                            dataGridView1.Columns[i].Width = 300;
                            break;
                        case 4:
                            dataGridView1.Columns[i].HeaderText = "参照先ディレクトリ";
                            dataGridView1.Columns[i].Width = 300;
                            break;
                        case 5:
                            dataGridView1.Columns[i].HeaderText = "結果";
                            dataGridView1.Columns[i].Width = 60;
                            break;
                        case 6:
                            dataGridView1.Columns[i].HeaderText = "参照元URL";
                            dataGridView1.Columns[i].Width = 300;
                            break;
                        case 7:
                            dataGridView1.Columns[i].HeaderText = "エージェント(ブラウザ)";
                            dataGridView1.Columns[i].Width = 400;
                            break;
                        case 8:
                            dataGridView1.Columns[i].HeaderText = "メッセージ";
                            dataGridView1.Columns[i].Width = 400;
                            break;
                    }
                }
            }

        }

        private void menuHelpContents_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "apacheloga.chm");
        }

        private void mnuFindText_Click(object sender, EventArgs e)
        {
            FindTextDlg dlg = new FindTextDlg();
            // Old highlights are cleared before the dialog opens, even if it is then cancelled.
            mnuClearHilight_Click(sender, e);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (DataGridViewRow dvr in dataGridView1.Rows)
                {
                    foreach (DataGridViewCell cell in dvr.Cells)
                    {
                        // A cell whose Value is null throws at ToString; the empty catch skips
                        // that cell and the scan goes on.
                        try
                        {
                            string s = cell.Value.ToString();
                            // IndexOf with a string argument is case-sensitive and culture-aware,
                            // and an empty search text matches every cell.
                            if (s.IndexOf(dlg.SearchText) >= 0)
                            {
                                cell.Style.BackColor = Color.FromArgb(0xff, 0xF0, 0xF0);
                                cell.Style.ForeColor = Color.Tomato;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        private void mnuClearHilight_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dvr in dataGridView1.Rows)
            {
                foreach (DataGridViewCell cell in dvr.Cells)
                {
                    // Sets every cell to white and black explicitly, overriding the grid's default
                    // Window and ControlText colors cell by cell.
                    cell.Style.BackColor = Color.White;
                    cell.Style.ForeColor = Color.Black;
                }
            }
        }

        private void mnuCopyCell_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // Values are joined with a newline after each one, in the order SelectedCells yields
            // them.
            if (dataGridView1.SelectedCells.Count > 0)
            {
                // A null Value stops the loop at that cell; the text gathered before it is still
                // copied.
                try
                {
                    foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
                    {
                        sb.Append(cell.Value.ToString());
                        sb.Append("\n");
                    }
                }
                catch (Exception)
                {
                }
                Clipboard.SetText(sb.ToString());
            }
        }
    }
}
