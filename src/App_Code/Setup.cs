/*
 * Creates the MySQL database and tables that the other classes use, and seeds the options table
 * with the names AppOptions loads. The constructor builds a server-level connection string from
 * the given credentials. InitDb then extends that same field with the database name, so the tables
 * and seed rows land inside the new database. With retry set, InitDb first drops the old database
 * through DeleteDb. Each statement is echoed to install.log after it succeeds, so the log ends at
 * the last step that worked.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Xml;
using MySql.Data.MySqlClient;

namespace ApacheLoga.App_Code
{
    class Setup
    {
		/// <summary>
		/// システムインストール用のSQL文
		/// </summary>
        private const string cmdCreateDatabase = "CREATE DATABASE apache";
		private const string cmdCreateAccessTable = "CREATE TABLE access (number bigint primary key,iaddress char(16) not null,hostname varchar(100),jst datetime,method char(6),directory varchar(150),protocol char(10),status int,bytes int,referer varchar(250),agent varchar(150))";
		private const string cmdCreateErrorTable = "CREATE TABLE error (number int primary key,logdate timestamp,ipaddress char(16),hostname varchar(100),status char(10),message varchar(100))";
        /// <summary>
        /// The date primary key is what lets REPLACE INTO in the monthly and weekly writers
        /// overwrite a period's total.
        /// </summary>
        private const string cmdCreateMonthlyTable = "CREATE TABLE monthly (month DATE PRIMARY KEY,access INT)";
        private const string cmdCreateWeeklyTable = "CREATE TABLE weekly (week DATE PRIMARY KEY,access INT)";
        /// <summary>
        /// Inserts elsewhere use VALUES(name, value) with no column list, so these two columns must
        /// stay in this order.
        /// </summary>
        private const string cmdCreateOptionsTable = "CREATE TABLE options (name VARCHAR(50) PRIMARY KEY,value VARCHAR(100))";
		private string connString;
		private string logfile;
        private string UserID;
        private string Password;
        public string ErrorMessage = "";

        public Setup(string userID, string password)
        {
            this.UserID = userID;
            this.Password = password;
            logfile = Application.StartupPath + "\\install.log";
            // No database is named here, because it may not exist yet; InitDb appends it after
            // CREATE DATABASE.
            connString = "server=localhost;" + "userid=" + this.UserID + ";" + "password=" + this.Password;
        }
        /// <summary>
        /// Reports only whether a connection to the apache database on localhost opens, with no
        /// credentials in the string. It does not check the tables.
        /// </summary>
        public static bool IsDbReady()
        {
            bool ret = true;
            try
            {
                MySqlConnection conn = new MySqlConnection("server=localhost;database=apache");
                conn.Open();
                conn.Close();
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// MySqlとApacheLogaの連携をとるのに必要な、
        /// データベース、テーブルおよびオプション値
        /// の初期化を行う。
        /// </summary>
        /// <returns></returns>
        public bool InitDb(bool retry)
        {
			bool ret = true;
			// The log is overwritten on each run, and the using block closes it even when a step
			// throws.
			using(StreamWriter writer = new StreamWriter(logfile))
			{
				try
				{
					// 新規作成の場合
					if(retry)
					{
						// The drops run inside the apache database, so it is selected first and
						// unselected again before the database is created anew.
						string serverConnString = connString;
						connString += ";database=apache";
						DeleteDb();
						connString = serverConnString;
						writer.WriteLine("Deleted old database.");
					}
					// CREATE DATABASE throws if the database already exists, so running setup
					// again needs retry set.
					MySqlHelper.ExecuteNonQuery(connString, cmdCreateDatabase);
					writer.WriteLine(cmdCreateDatabase);
					connString += ";database=apache";

					MySqlHelper.ExecuteNonQuery(connString, cmdCreateAccessTable);
					writer.WriteLine(cmdCreateAccessTable);

					MySqlHelper.ExecuteNonQuery(connString, cmdCreateErrorTable);
					writer.WriteLine(cmdCreateErrorTable);

                    MySqlHelper.ExecuteNonQuery(connString, cmdCreateMonthlyTable);
                    writer.WriteLine(cmdCreateMonthlyTable);

                    MySqlHelper.ExecuteNonQuery(connString, cmdCreateWeeklyTable);
                    writer.WriteLine(cmdCreateWeeklyTable);
					
					MySqlHelper.ExecuteNonQuery(connString, cmdCreateOptionsTable);
					writer.WriteLine(cmdCreateOptionsTable);

					// オプション設定
					this.InitOptions();
					writer.WriteLine("Initialized options.");
					writer.WriteLine("Setup succeeded.");
				}
				catch(Exception e)
				{
                    // The exception text is kept in ErrorMessage but is not written to the log.
                    ret = false;
                    ErrorMessage = e.Message;
				}
				writer.Close();
			}
			return ret;
        }
        /// <summary>
        /// Each name seeded here is one that AppOptions.Load reads. The lowercase boolean values
        /// are accepted by Boolean.Parse.
        /// </summary>
        private void InitOptions()
        {
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('agent.0','MSIE')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('agent.1','Firefox')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('directory.0','index.html')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('keywordEncoding','0')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('OptionsDoc','true')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('OptionsError','false')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('OptionsImportant','true')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('refererNotSelf','true')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('robot.0','Googlebot')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('robot.1','msnbot')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('robot.2','Yahoo! Slurp')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('selfUrl','www')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('searchKeyword','true')");
			MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('logType','Combined')");
        }
		/// <summary>
		/// データベースを削除
		/// </summary>
		private void DeleteDb()
		{
			// A table may be missing after a setup that failed partway, so each drop skips a
			// missing table and the database is still dropped.
			MySqlHelper.ExecuteNonQuery(connString, "DROP TABLE IF EXISTS access");
			MySqlHelper.ExecuteNonQuery(connString, "DROP TABLE IF EXISTS error");
            MySqlHelper.ExecuteNonQuery(connString, "DROP TABLE IF EXISTS monthly");
            MySqlHelper.ExecuteNonQuery(connString, "DROP TABLE IF EXISTS weekly");
			try
			{
				MySqlHelper.ExecuteNonQuery(connString, "DELETE FROM options");
			}
			catch(MySqlException)
			{
				// options がない（前回のセットアップが途中で失敗した）
			}
			MySqlHelper.ExecuteNonQuery(connString, "DROP TABLE IF EXISTS options");
			// Unlike the drops above, this has no IF EXISTS, and the connection string names the
			// database. So DeleteDb throws when the database is absent, and InitDb reports that as
			// a failure.
			MySqlHelper.ExecuteNonQuery(connString, "DROP DATABASE apache");
		}
		/// <summary>
		/// app.configを書き換える。
		/// </summary>
		/// <returns></returns>
		private bool RewriteConfig()
		{
			// Loads App.config from the current working directory and writes the document back out
			// as UTF-8 under App.Config. Setting XmlResolver to null stops external resources from
			// being resolved during the load. Exceptions are not caught here.
			DataSet ds = new DataSet();
			XmlDataDocument config = new XmlDataDocument(ds);
			config.XmlResolver = null;
			config.Load("App.config");
			
			XmlTextWriter writer = new XmlTextWriter("App.Config", System.Text.Encoding.UTF8);
			config.WriteTo(writer);
			writer.Close();
			return true;
		}
    }
}
