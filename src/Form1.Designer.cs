namespace ApacheLoga
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRawAccessLog = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRawErrorLog = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQueryDialog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLogInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTwoDay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuThreeDay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuErrorLog = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAnalyze = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCountByDay = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWeeklyAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCountByWeek = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMonthlyAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGetObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRobotVisitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSearchKeywords = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRefererList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUserDirectory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAgentList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCutRawLog = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMaintenance = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackupTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOrganize = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTimeShift = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSQLInput = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonToday = new System.Windows.Forms.ToolStripButton();
            this.toolButtonYesterday = new System.Windows.Forms.ToolStripButton();
            this.toolButton3days = new System.Windows.Forms.ToolStripButton();
            this.toolButtonQuery = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonDailyAccess = new System.Windows.Forms.ToolStripButton();
            this.toolButtonWeeklyAccessCache = new System.Windows.Forms.ToolStripButton();
            this.toolButtonDirRanking = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonLogCutter = new System.Windows.Forms.ToolStripButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.mnuFindText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopyCell = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearHilight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.mnuQuery,
            this.menuAnalyze,
            this.menuTools,
            this.ヘルプHToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(833, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuRawAccessLog,
            this.menuRawErrorLog,
            this.menuExport,
            this.toolStripMenuItem1,
            this.menuExit});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // menuRawAccessLog
            // 
            this.menuRawAccessLog.Name = "menuRawAccessLog";
            this.menuRawAccessLog.Size = new System.Drawing.Size(210, 22);
            this.menuRawAccessLog.Text = "Rawアクセスログを読み込む ...";
            this.menuRawAccessLog.Click += new System.EventHandler(this.menuRawAccessLog_Click);
            // 
            // menuRawErrorLog
            // 
            this.menuRawErrorLog.Name = "menuRawErrorLog";
            this.menuRawErrorLog.Size = new System.Drawing.Size(210, 22);
            this.menuRawErrorLog.Text = "Rawエラーログを読み込む ...";
            this.menuRawErrorLog.Click += new System.EventHandler(this.menuRawErrorLog_Click);
            // 
            // menuExport
            // 
            this.menuExport.Enabled = false;
            this.menuExport.Name = "menuExport";
            this.menuExport.Size = new System.Drawing.Size(210, 22);
            this.menuExport.Text = "データを保存(&S) ...";
            this.menuExport.Click += new System.EventHandler(this.menuSaveAs);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(207, 6);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(210, 22);
            this.menuExit.Text = "終了(&X)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // mnuQuery
            // 
            this.mnuQuery.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQueryDialog,
            this.mnuLogInformation,
            this.mnuToday,
            this.mnuTwoDay,
            this.mnuThreeDay,
            this.toolStripMenuItem4,
            this.menuErrorLog,
            this.toolStripMenuItem5,
            this.mnuFindText});
            this.mnuQuery.Name = "mnuQuery";
            this.mnuQuery.Size = new System.Drawing.Size(56, 20);
            this.mnuQuery.Text = "検索(&S)";
            // 
            // mnuQueryDialog
            // 
            this.mnuQueryDialog.Name = "mnuQueryDialog";
            this.mnuQueryDialog.Size = new System.Drawing.Size(179, 22);
            this.mnuQueryDialog.Text = "条件を設定して検索 ...";
            this.mnuQueryDialog.Click += new System.EventHandler(this.mnuQueryDialog_Click);
            // 
            // mnuLogInformation
            // 
            this.mnuLogInformation.Name = "mnuLogInformation";
            this.mnuLogInformation.Size = new System.Drawing.Size(179, 22);
            this.mnuLogInformation.Text = "ログ情報を見る ...";
            this.mnuLogInformation.Click += new System.EventHandler(this.mnuLogInformation_Click);
            // 
            // mnuToday
            // 
            this.mnuToday.Name = "mnuToday";
            this.mnuToday.Size = new System.Drawing.Size(179, 22);
            this.mnuToday.Text = "今日のログ";
            this.mnuToday.Click += new System.EventHandler(this.mnuToday_Click);
            // 
            // mnuTwoDay
            // 
            this.mnuTwoDay.Name = "mnuTwoDay";
            this.mnuTwoDay.Size = new System.Drawing.Size(179, 22);
            this.mnuTwoDay.Text = "昨日と今日のログ";
            this.mnuTwoDay.Click += new System.EventHandler(this.mnuTwoDay_Click);
            // 
            // mnuThreeDay
            // 
            this.mnuThreeDay.Name = "mnuThreeDay";
            this.mnuThreeDay.Size = new System.Drawing.Size(179, 22);
            this.mnuThreeDay.Text = "3日間のログ";
            this.mnuThreeDay.Click += new System.EventHandler(this.mnuThreeDay_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(176, 6);
            // 
            // menuErrorLog
            // 
            this.menuErrorLog.Name = "menuErrorLog";
            this.menuErrorLog.Size = new System.Drawing.Size(179, 22);
            this.menuErrorLog.Text = "エラーログの検索 ...";
            this.menuErrorLog.Click += new System.EventHandler(this.menuErrorLog_Click);
            // 
            // menuAnalyze
            // 
            this.menuAnalyze.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCountByDay,
            this.menuWeeklyAccess,
            this.menuCountByWeek,
            this.menuMonthlyAccess,
            this.menuVisitor,
            this.menuGetObjects,
            this.menuRobotVisitor,
            this.menuSearchKeywords,
            this.menuRefererList,
            this.menuUserDirectory,
            this.mnuAgentList});
            this.menuAnalyze.Name = "menuAnalyze";
            this.menuAnalyze.Size = new System.Drawing.Size(57, 20);
            this.menuAnalyze.Text = "解析(&A)";
            // 
            // menuCountByDay
            // 
            this.menuCountByDay.Name = "menuCountByDay";
            this.menuCountByDay.Size = new System.Drawing.Size(215, 22);
            this.menuCountByDay.Text = "日単位アクセス数 ...";
            this.menuCountByDay.Click += new System.EventHandler(this.menuCountByDay_Click);
            // 
            // menuWeeklyAccess
            // 
            this.menuWeeklyAccess.Name = "menuWeeklyAccess";
            this.menuWeeklyAccess.Size = new System.Drawing.Size(215, 22);
            this.menuWeeklyAccess.Text = "週単位アクセス数(キャッシュ) ...";
            this.menuWeeklyAccess.Click += new System.EventHandler(this.menuWeeklyAccess_Click);
            // 
            // menuCountByWeek
            // 
            this.menuCountByWeek.Name = "menuCountByWeek";
            this.menuCountByWeek.Size = new System.Drawing.Size(215, 22);
            this.menuCountByWeek.Text = "週単位アクセス数 ...";
            this.menuCountByWeek.Click += new System.EventHandler(this.menuCountByWeek_Click);
            // 
            // menuMonthlyAccess
            // 
            this.menuMonthlyAccess.Name = "menuMonthlyAccess";
            this.menuMonthlyAccess.Size = new System.Drawing.Size(215, 22);
            this.menuMonthlyAccess.Text = "月単位アクセス数(キャッシュ) ...";
            this.menuMonthlyAccess.Click += new System.EventHandler(this.menuMonthlyAccess_Click);
            // 
            // menuVisitor
            // 
            this.menuVisitor.Name = "menuVisitor";
            this.menuVisitor.Size = new System.Drawing.Size(215, 22);
            this.menuVisitor.Text = "アクセス元 ..";
            this.menuVisitor.Click += new System.EventHandler(this.menuVisitor_Click);
            // 
            // menuGetObjects
            // 
            this.menuGetObjects.Name = "menuGetObjects";
            this.menuGetObjects.Size = new System.Drawing.Size(215, 22);
            this.menuGetObjects.Text = "参照先オブジェクト ...";
            this.menuGetObjects.Click += new System.EventHandler(this.menuGetObjects_Click);
            // 
            // menuRobotVisitor
            // 
            this.menuRobotVisitor.Name = "menuRobotVisitor";
            this.menuRobotVisitor.Size = new System.Drawing.Size(215, 22);
            this.menuRobotVisitor.Text = "ロボット訪問数 ...";
            this.menuRobotVisitor.Click += new System.EventHandler(this.menuRobotVisitor_Click);
            // 
            // menuSearchKeywords
            // 
            this.menuSearchKeywords.Name = "menuSearchKeywords";
            this.menuSearchKeywords.Size = new System.Drawing.Size(215, 22);
            this.menuSearchKeywords.Text = "検索エンジンキーワード";
            this.menuSearchKeywords.Click += new System.EventHandler(this.menuSearchKeywords_Click);
            // 
            // menuRefererList
            // 
            this.menuRefererList.Name = "menuRefererList";
            this.menuRefererList.Size = new System.Drawing.Size(215, 22);
            this.menuRefererList.Text = "参照元サイト ...";
            this.menuRefererList.Click += new System.EventHandler(this.menuRefererList_Click);
            // 
            // menuUserDirectory
            // 
            this.menuUserDirectory.Name = "menuUserDirectory";
            this.menuUserDirectory.Size = new System.Drawing.Size(215, 22);
            this.menuUserDirectory.Text = "ディレクトリ別アクセス ...";
            this.menuUserDirectory.Click += new System.EventHandler(this.menuUserDirectory_Click);
            // 
            // mnuAgentList
            // 
            this.mnuAgentList.Name = "mnuAgentList";
            this.mnuAgentList.Size = new System.Drawing.Size(215, 22);
            this.mnuAgentList.Text = "エージェント別アクセス ...";
            this.mnuAgentList.Click += new System.EventHandler(this.mnuAgentList_Click);
            // 
            // menuTools
            // 
            this.menuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCutRawLog,
            this.menuMaintenance,
            this.menuBackupTable,
            this.menuOrganize,
            this.menuTimeShift,
            this.toolStripMenuItem3,
            this.menuSQLInput,
            this.menuOption});
            this.menuTools.Name = "menuTools";
            this.menuTools.Size = new System.Drawing.Size(61, 20);
            this.menuTools.Text = "ツール(&T)";
            // 
            // menuCutRawLog
            // 
            this.menuCutRawLog.Name = "menuCutRawLog";
            this.menuCutRawLog.Size = new System.Drawing.Size(202, 22);
            this.menuCutRawLog.Text = "Rawログの切り出し(&C) ...";
            this.menuCutRawLog.Click += new System.EventHandler(this.menuCutRawLog_Click);
            // 
            // menuMaintenance
            // 
            this.menuMaintenance.Name = "menuMaintenance";
            this.menuMaintenance.Size = new System.Drawing.Size(202, 22);
            this.menuMaintenance.Text = "テーブルの保守(&M) ...";
            this.menuMaintenance.Click += new System.EventHandler(this.menuMaintenance_Click);
            // 
            // menuBackupTable
            // 
            this.menuBackupTable.Name = "menuBackupTable";
            this.menuBackupTable.Size = new System.Drawing.Size(202, 22);
            this.menuBackupTable.Text = "バックアップテーブルの表示 ...";
            this.menuBackupTable.Click += new System.EventHandler(this.menuBackupTable_Click);
            // 
            // menuOrganize
            // 
            this.menuOrganize.Name = "menuOrganize";
            this.menuOrganize.Size = new System.Drawing.Size(202, 22);
            this.menuOrganize.Text = "集計 ...";
            this.menuOrganize.Click += new System.EventHandler(this.menuOrganize_Click);
            // 
            // menuTimeShift
            // 
            this.menuTimeShift.Name = "menuTimeShift";
            this.menuTimeShift.Size = new System.Drawing.Size(202, 22);
            this.menuTimeShift.Text = "時刻データの変換 ...";
            this.menuTimeShift.Click += new System.EventHandler(this.menuTimeShift_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(199, 6);
            // 
            // menuSQLInput
            // 
            this.menuSQLInput.Name = "menuSQLInput";
            this.menuSQLInput.Size = new System.Drawing.Size(202, 22);
            this.menuSQLInput.Text = "SQL文の入力 ...";
            this.menuSQLInput.Click += new System.EventHandler(this.menuSQLInput_Click);
            // 
            // menuOption
            // 
            this.menuOption.Name = "menuOption";
            this.menuOption.Size = new System.Drawing.Size(202, 22);
            this.menuOption.Text = "オプション(&O) ....";
            this.menuOption.Click += new System.EventHandler(this.menuOption_Click);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpContents,
            this.toolStripMenuItem2,
            this.menuAbout});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // menuHelpContents
            // 
            this.menuHelpContents.Name = "menuHelpContents";
            this.menuHelpContents.Size = new System.Drawing.Size(165, 22);
            this.menuHelpContents.Text = "ヘルプの内容(&C)";
            this.menuHelpContents.Click += new System.EventHandler(this.menuHelpContents_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(162, 6);
            // 
            // menuAbout
            // 
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(165, 22);
            this.menuAbout.Text = "バージョン情報(&A) ...";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 476);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(833, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabel1.Text = "-";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.toolButtonToday,
            this.toolButtonYesterday,
            this.toolButton3days,
            this.toolButtonQuery,
            this.toolStripSeparator1,
            this.toolButtonDailyAccess,
            this.toolButtonWeeklyAccessCache,
            this.toolButtonDirRanking,
            this.toolStripSeparator3,
            this.toolButtonLogCutter});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(833, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "アクセスログを読み込む";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Enabled = false;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "データを保存";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonToday
            // 
            this.toolButtonToday.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonToday.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonToday.Image")));
            this.toolButtonToday.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonToday.Name = "toolButtonToday";
            this.toolButtonToday.Size = new System.Drawing.Size(23, 22);
            this.toolButtonToday.Text = "今日のログ";
            this.toolButtonToday.Click += new System.EventHandler(this.toolButtonToday_Click);
            // 
            // toolButtonYesterday
            // 
            this.toolButtonYesterday.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonYesterday.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonYesterday.Image")));
            this.toolButtonYesterday.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonYesterday.Name = "toolButtonYesterday";
            this.toolButtonYesterday.Size = new System.Drawing.Size(23, 22);
            this.toolButtonYesterday.Text = "今日と昨日のログ";
            this.toolButtonYesterday.Click += new System.EventHandler(this.toolButtonYesterday_Click);
            // 
            // toolButton3days
            // 
            this.toolButton3days.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButton3days.Image = ((System.Drawing.Image)(resources.GetObject("toolButton3days.Image")));
            this.toolButton3days.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButton3days.Name = "toolButton3days";
            this.toolButton3days.Size = new System.Drawing.Size(23, 22);
            this.toolButton3days.Text = "3日間のログ";
            this.toolButton3days.Click += new System.EventHandler(this.toolButton3days_Click);
            // 
            // toolButtonQuery
            // 
            this.toolButtonQuery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonQuery.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonQuery.Image")));
            this.toolButtonQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonQuery.Name = "toolButtonQuery";
            this.toolButtonQuery.Size = new System.Drawing.Size(23, 22);
            this.toolButtonQuery.Text = "条件を設定してリグを検索";
            this.toolButtonQuery.Click += new System.EventHandler(this.toolButtonQuery_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonDailyAccess
            // 
            this.toolButtonDailyAccess.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonDailyAccess.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonDailyAccess.Image")));
            this.toolButtonDailyAccess.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonDailyAccess.Name = "toolButtonDailyAccess";
            this.toolButtonDailyAccess.Size = new System.Drawing.Size(23, 22);
            this.toolButtonDailyAccess.ToolTipText = "日単位アクセス数";
            this.toolButtonDailyAccess.Click += new System.EventHandler(this.toolButtonDailyAccess_Click);
            // 
            // toolButtonWeeklyAccessCache
            // 
            this.toolButtonWeeklyAccessCache.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonWeeklyAccessCache.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonWeeklyAccessCache.Image")));
            this.toolButtonWeeklyAccessCache.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonWeeklyAccessCache.Name = "toolButtonWeeklyAccessCache";
            this.toolButtonWeeklyAccessCache.Size = new System.Drawing.Size(23, 22);
            this.toolButtonWeeklyAccessCache.ToolTipText = "週単位アクセス数(キャッシュ)";
            this.toolButtonWeeklyAccessCache.Click += new System.EventHandler(this.toolButtonWeeklyAccessCache_Click);
            // 
            // toolButtonDirRanking
            // 
            this.toolButtonDirRanking.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonDirRanking.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonDirRanking.Image")));
            this.toolButtonDirRanking.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonDirRanking.Name = "toolButtonDirRanking";
            this.toolButtonDirRanking.Size = new System.Drawing.Size(23, 22);
            this.toolButtonDirRanking.ToolTipText = "ディレクトリアクセス別ランキング";
            this.toolButtonDirRanking.Click += new System.EventHandler(this.toolButtonDirRanking_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonLogCutter
            // 
            this.toolButtonLogCutter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonLogCutter.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonLogCutter.Image")));
            this.toolButtonLogCutter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonLogCutter.Name = "toolButtonLogCutter";
            this.toolButtonLogCutter.Size = new System.Drawing.Size(23, 22);
            this.toolButtonLogCutter.ToolTipText = "Rawログの切り出し";
            this.toolButtonLogCutter.Click += new System.EventHandler(this.toolButtonLogCutter_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // dataGridView1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 49);
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(833, 427);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.DataSourceChanged += new System.EventHandler(this.dataGridView1_DataSourceChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // mnuFindText
            // 
            this.mnuFindText.Enabled = false;
            this.mnuFindText.Name = "mnuFindText";
            this.mnuFindText.Size = new System.Drawing.Size(179, 22);
            this.mnuFindText.Text = "テキスト検索(&F) ...";
            this.mnuFindText.Click += new System.EventHandler(this.mnuFindText_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(176, 6);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopyCell,
            this.mnuClearHilight});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 70);
            // 
            // mnuCopyCell
            // 
            this.mnuCopyCell.Name = "mnuCopyCell";
            this.mnuCopyCell.Size = new System.Drawing.Size(152, 22);
            this.mnuCopyCell.Text = "コピー(&C)";
            this.mnuCopyCell.Click += new System.EventHandler(this.mnuCopyCell_Click);
            // 
            // mnuClearHilight
            // 
            this.mnuClearHilight.Name = "mnuClearHilight";
            this.mnuClearHilight.Size = new System.Drawing.Size(152, 22);
            this.mnuClearHilight.Text = "ハイライト消去";
            this.mnuClearHilight.Click += new System.EventHandler(this.mnuClearHilight_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(833, 498);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Apacheログ解析 (ApacheLoga) for .NET 2.0 + MySQL 5.0";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuRawAccessLog;
        private System.Windows.Forms.ToolStripMenuItem menuRawErrorLog;
        private System.Windows.Forms.ToolStripMenuItem menuExport;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuQuery;
        private System.Windows.Forms.ToolStripMenuItem mnuQueryDialog;
        private System.Windows.Forms.ToolStripMenuItem mnuLogInformation;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem mnuToday;
        private System.Windows.Forms.ToolStripMenuItem mnuTwoDay;
        private System.Windows.Forms.ToolStripMenuItem mnuThreeDay;
        private System.Windows.Forms.ToolStripMenuItem menuAnalyze;
        private System.Windows.Forms.ToolStripMenuItem menuCountByDay;
        private System.Windows.Forms.ToolStripMenuItem menuTools;
        private System.Windows.Forms.ToolStripMenuItem menuCutRawLog;
        private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuHelpContents;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem menuVisitor;
        private System.Windows.Forms.ToolStripMenuItem menuCountByWeek;
        private System.Windows.Forms.ToolStripMenuItem menuGetObjects;
        private System.Windows.Forms.ToolStripMenuItem menuRobotVisitor;
        private System.Windows.Forms.ToolStripMenuItem menuSearchKeywords;
        private System.Windows.Forms.ToolStripMenuItem menuMaintenance;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem menuTimeShift;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuOption;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuErrorLog;
        private System.Windows.Forms.ToolStripMenuItem menuSQLInput;
        private System.Windows.Forms.ToolStripMenuItem menuRefererList;
        private System.Windows.Forms.ToolStripMenuItem menuOrganize;
        private System.Windows.Forms.ToolStripMenuItem menuMonthlyAccess;
        private System.Windows.Forms.ToolStripMenuItem menuWeeklyAccess;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolButtonToday;
        private System.Windows.Forms.ToolStripButton toolButtonYesterday;
        private System.Windows.Forms.ToolStripButton toolButton3days;
        private System.Windows.Forms.ToolStripButton toolButtonQuery;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem menuUserDirectory;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolButtonDailyAccess;
        private System.Windows.Forms.ToolStripButton toolButtonWeeklyAccessCache;
        private System.Windows.Forms.ToolStripButton toolButtonLogCutter;
        private System.Windows.Forms.ToolStripButton toolButtonDirRanking;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuBackupTable;
        private System.Windows.Forms.ToolStripMenuItem mnuAgentList;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnuFindText;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyCell;
        private System.Windows.Forms.ToolStripMenuItem mnuClearHilight;
    }
}
