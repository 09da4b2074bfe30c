/*
 * Tests the startup paths of the main form: Setup creating or refusing the apache database, the
 * setup dialog on a first start, reconnecting with the stored connection string or asking for a
 * user, saving the window placement, and the about box. Each test first puts the shared database
 * in a known state with TestDb.Reset or UI.OpenMain. It then opens Form1 and checks the status
 * label, the stored connection string or AppOptions. Dialogs that Form1 shows while it starts are
 * answered by wrapping Start in UI.Answer, so the answering timer runs while the dialog is modal.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ApacheLoga.App_Code;
using Xunit;

namespace ApacheLoga.Tests
{
    public class StartTests
    {
        [Fact]
        public void SetupRefusesAnExistingDatabaseUnlessAskedToRecreateIt()
        {
            // Reset leaves the log tables empty, so the row added next is the only access row, and
            // the database already exists when InitDb(false) runs.
            TestDb.Reset();
            TestDb.AddAccess("2007-03-01 10:00:00");
            Setup setup = new Setup(TestDb.User, TestDb.Password);
            // Without permission to recreate, InitDb returns false and sets a non-empty
            // ErrorMessage instead of touching the existing database.
            Assert.False(setup.InitDb(false));
            Assert.NotEqual("", setup.ErrorMessage);
            // 途中で失敗したセットアップのように表がいくつかなくても、作り直せる
            TestDb.Exec("DROP TABLE weekly");
            TestDb.Exec("DROP TABLE options");
            setup = new Setup(TestDb.User, TestDb.Password);
            Assert.True(setup.InitDb(true), setup.ErrorMessage);
            // A count of 0 shows that the row added before was removed along with the old
            // database.
            Assert.Equal(0, TestDb.Count("SELECT COUNT(*) FROM access"));
            // install.log sits in the startup directory; its first line records the deletion and
            // its last line the success.
            string[] log = File.ReadAllLines(Path.Combine(Application.StartupPath, "install.log"));
            Assert.Equal("Deleted old database.", log[0]);
            Assert.Equal("Setup succeeded.", log[log.Length - 1]);
        }

        /// <summary>
        /// Unlike UI.OpenMain, Start neither resets the database nor checks the status label, so it
        /// can run against a missing database or a bad connection string.
        /// </summary>
        private static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        /// <summary>
        /// 3日間のログの列数：オプションの OptionsImportant が有効なら主な5列だけ
        /// </summary>
        private static int ThreeDayColumns(Form1 form)
        {
            // The handler loads the grid in the background, so WaitIdle must return before the
            // DataTable is read.
            UI.Call(form, "mnuThreeDay_Click", form, EventArgs.Empty);
            UI.WaitIdle(form);
            return ((DataTable)UI.Find<DataGridView>(form, "dataGridView1").DataSource).Columns.Count;
        }

        [Fact]
        public void FirstStartWithoutInstallLogRunsTheSetupDialog()
        {
            TestDb.Reset();
            // Reset runs first so that a connection string is stored; dropping the database and
            // deleting install.log then makes the next Form1 start as if for the first time.
            MySqlHelper.ExecuteNonQuery(UtilClass.GetConnString(), "DROP DATABASE apache");
            File.Delete(Path.Combine(Application.StartupPath, "install.log"));
            Form1 form = null;
            UI.Answer<SetupDlg>(dlg =>
            {
                UI.Set(dlg, "textUserID", TestDb.User);
                UI.Set(dlg, "textPassword", TestDb.Password);
            }, () => form = Start());
            string[] log = File.ReadAllLines(Path.Combine(Application.StartupPath, "install.log"));
            Assert.Equal("Setup succeeded.", log[log.Length - 1]);
            // The stored string joins localhost with the user and password typed into SetupDlg, in
            // the order server, userid, password, database.
            Assert.Equal("server=localhost;userid=apacheloga;password=apacheloga;database=apache", UtilClass.GetConnString());

            // A new AppOptions reads the defaults that setup saved: three robot names, the
            // Combined log type and the self URL "www".
            AppOptions options = new AppOptions();
            Assert.Equal(new string[] { "Googlebot", "msnbot", "Yahoo! Slurp" }, options.robotID.ToArray());
            Assert.Equal(CustomLog.Combined, options.logType);
            Assert.Equal("www", options.selfUrl);
            Assert.True(options.refererNotSelf);
            // 同じ実行中から、セットアップが保存したオプションを使う
            Assert.Equal(5, ThreeDayColumns(form));
            form.Close();
        }

        [Fact]
        public void NextStartOpensTheStoredConnectionOrShowsItsError()
        {
            // Opening and closing once makes sure the database exists and a full connection string
            // is stored before the private field is overwritten.
            UI.OpenMain().Close();
            try
            {
                // 設定ファイルの接続文字列に userid= がなければ、ユーザを尋ねて記憶する
                typeof(UtilClass).GetField("connString", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "server=localhost;database=apache");
                Form1 asked = null;
                UI.Answer<DbLoginDlg>(dlg =>
                {
                    UI.Set(dlg, "textUserID", TestDb.User);
                    UI.Set(dlg, "textPassword", TestDb.Password);
                }, () => asked = Start());
                // "初期化完了" shows that Form1 connected with the credentials typed into DbLoginDlg.
                Assert.Equal("初期化完了", asked.StatusLabel);
                Assert.Equal(5, ThreeDayColumns(asked));
                Assert.Equal("server=localhost;userid=apacheloga;password=apacheloga;database=apache", UtilClass.GetConnString());
                asked.Close();

                // With userid= present, no login dialog opens; the failed connection puts the
                // whole connection string into the status label.
                UtilClass.CreateConnString("localhost", TestDb.User, "wrong");
                Form1 form = Start();
                Assert.Contains("接続文字列 = server=localhost;userid=apacheloga;password=wrong;database=apache", form.StatusLabel);
                form.Close();
            }
            finally
            {
                // Restores the working connection string even when an assertion fails, because
                // every later test uses the same database through it.
                UtilClass.CreateConnString("localhost", TestDb.User, TestDb.Password);
            }
        }

        [Fact]
        public void WindowPlacementIsSavedOnCloseAndRestored()
        {
            Form1 form = UI.OpenMain();
            form.Location = new Point(30, 40);
            form.Size = new Size(700, 500);
            // The exit handler hides the form and stores its location and size; the next OpenMain
            // reads them back.
            UI.Call(form, "menuExit_Click", form, EventArgs.Empty);
            Assert.False(form.Visible);

            Form1 next = UI.OpenMain();
            Assert.Equal(new Point(30, 40), next.Location);
            Assert.Equal(new Size(700, 500), next.Size);
            next.Close();
        }

        [Fact]
        public void AboutBoxShowsTheProduct()
        {
            Assert.Equal("ApacheLoga のバージョン情報", new AboutBox1().Text);
        }
    }
}
