using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ApacheLoga.App_Code;
using Xunit;

namespace ApacheLoga.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartSetupCreatesTheDatabaseThatOptionsLoad()
        {
            TestDb.Reset();
            MySqlHelper.ExecuteNonQuery(UtilClass.GetConnString(), "DROP DATABASE apache");
            Setup setup = new Setup(TestDb.User, TestDb.Password);
            Assert.True(setup.InitDb(false), setup.ErrorMessage);
            string[] log = File.ReadAllLines(Path.Combine(Application.StartupPath, "install.log"));
            Assert.Equal("Setup succeeded.", log[log.Length - 1]);

            AppOptions options = new AppOptions();
            Assert.Equal(new string[] { "Googlebot", "msnbot", "Yahoo! Slurp" }, options.robotID.ToArray());
            Assert.Equal(CustomLog.Combined, options.logType);
            Assert.Equal("www", options.selfUrl);
            Assert.True(options.refererNotSelf);

            // 既にあるデータベースは作り直すときだけ作れる
            Setup again = new Setup(TestDb.User, TestDb.Password);
            Assert.False(again.InitDb(false));
            Assert.NotEqual("", again.ErrorMessage);
            Assert.True(new Setup(TestDb.User, TestDb.Password).InitDb(true));
        }

        [Fact]
        public void NextStartOpensTheStoredConnectionOrShowsItsError()
        {
            UI.OpenMain().Close();
            try
            {
                UtilClass.CreateConnString("localhost", TestDb.User, "wrong");
                Form1 form = new Form1();
                form.Show();
                Assert.Contains("接続文字列 = server=localhost;userid=apacheloga;password=wrong;database=apache", form.StatusLabel);
                form.Close();
            }
            finally
            {
                UtilClass.CreateConnString("localhost", TestDb.User, TestDb.Password);
            }
        }

        [Fact]
        public void WindowPlacementIsSavedOnCloseAndRestored()
        {
            Form1 form = UI.OpenMain();
            form.Location = new Point(30, 40);
            form.Size = new Size(700, 500);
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
