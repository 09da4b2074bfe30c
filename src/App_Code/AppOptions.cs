/*
 * Holds the log-analysis filter settings and moves them between memory and the options table,
 * which stores name/value string pairs. Creating an instance reads every setting; callers then
 * change the public fields and call Save to write them back. The robot, agent and directory lists
 * are stored as rows numbered prefix.0, prefix.1 and so on, and each scalar setting has one row
 * under a fixed name. Load and Save both stop at the first exception and discard it, so the
 * settings after that step keep whatever values they already had.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using MySql.Data.MySqlClient;

namespace ApacheLoga.App_Code
{
	public class AppOptions
	{
		public List<string> robotID = new List<string>();
		public List<string> agentID = new List<string>();
		public List<string> directoryID = new List<string>();
		public bool queryOptionsImportant = false;
		public bool queryOptionsDoc = false;
		public bool queryOptionsError = false;
		public bool searchKeyword = false;
		/// <summary>
		/// Stored as a decimal string and read back with Int32.Parse, so 0 is written as '0'.
		/// </summary>
		public int keywordEncoding = 0;
        public bool refererNotSelf = false;
		public string selfUrl = "";
		/// <summary>
		/// Load maps the logType row's text onto this enum; any text other than the four names it
		/// checks leaves this default in place.
		/// </summary>
		public CustomLog logType = CustomLog.Combined;

		public AppOptions()
		{
			// Every new instance reads the database: three list queries and eight single-row
			// queries.
			this.Load();
		}
		/// <summary>
		/// カスタムオプションをデータベースから読み込む。
		/// このオプションは解析開始時に読込まれ、ロボット、
		/// エージェントおよび検索文字列のネットワーク
		/// トラフィック除外のために使われる。
		/// </summary>
		/// <returns></returns>
		public void Load()
		{
			// Every query and parse below shares this one try, so an exception ends Load at that
			// step, later fields keep their initial values, and no error is reported.
			try
			{
                string connString = UtilClass.GetConnString();

				DataSet ds;
				// robots
				ds = MySqlHelper.ExecuteDataset(connString, "SELECT * FROM options WHERE name LIKE 'robot.%'");
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					robotID.Add((string)row["value"]);
				}
				// agents
				ds = MySqlHelper.ExecuteDataset(connString, "SELECT * FROM options WHERE name LIKE 'agent.%'");
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					agentID.Add((string)row["value"]);
				}
				// directories
				ds = MySqlHelper.ExecuteDataset(connString, "SELECT * FROM options WHERE name LIKE 'directory.%'");
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					directoryID.Add((string)row["value"]);
				}
                DataRow optionRow;
				// OptionsImportant
				optionRow = MySqlHelper.ExecuteDataRow(connString, "SELECT * FROM options WHERE name='OptionsImportant'");
				// Boolean.Parse ignores case, so it accepts both the 'true' written at setup and
				// the 'True' written by Save. Any other text throws and ends the load here.
				queryOptionsImportant = Boolean.Parse((string)optionRow["value"]);
				// OptionsDoc
				optionRow = MySqlHelper.ExecuteDataRow(connString, "SELECT * FROM options WHERE name='OptionsDoc'");
				queryOptionsDoc = Boolean.Parse((string)optionRow["value"]);
				// OptionsError
				optionRow = MySqlHelper.ExecuteDataRow(connString, "SELECT * FROM options WHERE name='OptionsError'");
				queryOptionsError = Boolean.Parse((string)optionRow["value"]);
				// searchKeyword
				optionRow = MySqlHelper.ExecuteDataRow(connString, "SELECT * FROM options WHERE name='searchKeyword'");
				searchKeyword = Boolean.Parse((string)optionRow["value"]);
				// keywordEncoding
				optionRow = MySqlHelper.ExecuteDataRow(connString, "SELECT * FROM options WHERE name='keywordEncoding'");
				keywordEncoding = Int32.Parse((string)optionRow["value"]);
                // refererNotSelf
                optionRow = MySqlHelper.ExecuteDataRow(connString, "SELECT * FROM options WHERE name='refererNotSelf'");
                refererNotSelf = Boolean.Parse((string)optionRow["value"]);
				// selfUrl
				optionRow = MySqlHelper.ExecuteDataRow(connString, "SELECT * FROM options WHERE name='selfUrl'");
				selfUrl = optionRow["value"].ToString();
				// LogType
				optionRow = MySqlHelper.ExecuteDataRow(connString, "SELECT * FROM options WHERE name='logType'");
				// The comparison is case-sensitive, so a stored 'combined' matches no case and
				// leaves logType unchanged.
				switch(optionRow["value"].ToString())
				{
					case "Common":
						logType = CustomLog.Common;
						break;
					case "Referer":
						logType = CustomLog.Referer;
						break;
					case "Agent":
						logType = CustomLog.Agent;
						break;
					case "Combined":
						logType = CustomLog.Combined;
						break;
				}
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// カスタムオプションをデータベースに保存する
		/// </summary>
		public void Save()
		{
			// Save writes the three lists first and then the scalars. An exception stops it at
			// that point and is discarded, so nothing later in this order is written.
			try
			{
                string connString = UtilClass.GetConnString();
				// robot
				MySqlHelper.ExecuteNonQuery(connString, "DELETE FROM options WHERE name LIKE 'robot.%'");
				// An empty list is not saved as empty: the default rows below are written instead,
				// and the in-memory list stays empty until the next Load.
				if(robotID.Count == 0)
				{
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('robot.0', 'Googlebot')");
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('robot.1', 'msnbot')");
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('robot.2', 'Yahoo! Slurp;')");
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('robot.3', 'psbot')");
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('robot.4', 'BecomeBot')");
				}
				else
				{
					for(int i=0; i<robotID.Count; i++)
					{
                        // Each name is built from the list index, so a three-item list produces
                        // robot.0, robot.1 and robot.2. Values are passed as parameters and are
                        // stored as given.
                        MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES(@name,@value)", new MySqlParameter("@name", "robot." + i), new MySqlParameter("@value", robotID[i]));
					}
				}
				// agent
				MySqlHelper.ExecuteNonQuery(connString, "DELETE FROM options WHERE name LIKE 'agent.%'");
				// Same delete-then-rewrite pattern as the robots, with its own defaults for an
				// empty list.
				if(agentID.Count == 0)
				{
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('agent.0', 'MSIE')");
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('agent.1', 'FireFox')");
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('agent.2', 'Netscape')");
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('agent.3', 'Opera')");
				}
				else
				{
					for(int i=0; i<agentID.Count; i++)
					{
						MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES(@name,@value)", new MySqlParameter("@name", "agent." + i), new MySqlParameter("@value", agentID[i]));
					}
				}
				// directory
				MySqlHelper.ExecuteNonQuery(connString, "DELETE FROM options WHERE name LIKE 'directory.%'");
				if(directoryID.Count == 0)
				{
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('directory.0', '/index.html')");
				}
				else
				{
					for(int i=0; i<directoryID.Count; i++)
					{
						MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES(@name,@value)", new MySqlParameter("@name", "directory." + i), new MySqlParameter("@value", directoryID[i]));
					}
				}
				// query options
				string flagOption = queryOptionsImportant.ToString();
				if(MySqlHelper.ExecuteNonQuery(connString, "UPDATE options SET value='" + flagOption + "' WHERE name='OptionsImportant'") == 0)
				{
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('OptionsImportant','" + flagOption + "')");
				}
				flagOption = queryOptionsDoc.ToString();
				if(MySqlHelper.ExecuteNonQuery(connString, "UPDATE options SET value='" + flagOption + "' WHERE name='OptionsDoc'") == 0)
				{
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('OptionsDoc','" + flagOption + "')");
				}
				flagOption = queryOptionsError.ToString();
				if(MySqlHelper.ExecuteNonQuery(connString, "UPDATE options SET value='" + flagOption + "' WHERE name='OptionsError'") == 0)
				{
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('OptionsError','" + flagOption + "')");
				}
				flagOption = searchKeyword.ToString();
				if(MySqlHelper.ExecuteNonQuery(connString, "UPDATE options SET value='" + flagOption + "' WHERE name='searchKeyword'") == 0)
				{
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('searchKeyword','" + flagOption + "')");
				}
				if(MySqlHelper.ExecuteNonQuery(connString, "UPDATE options SET value='" + this.keywordEncoding + "' WHERE name='keywordEncoding'") == 0)
				{
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('keywordEncoding','" + this.keywordEncoding + "')");
				}
                flagOption = refererNotSelf.ToString();
                if (MySqlHelper.ExecuteNonQuery(connString, "UPDATE options SET value='" + flagOption + "' WHERE name='refererNotSelf'") == 0)
                {
                    MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('refererNotSelf','" + flagOption + "')");
                }
				// selfUrl is free text, so unlike the other scalars it goes in as a parameter
				// instead of being concatenated into the statement.
				if(MySqlHelper.ExecuteNonQuery(connString, "UPDATE options SET value=@value WHERE name='selfUrl'", new MySqlParameter("@value", selfUrl)) == 0)
				{
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('selfUrl',@value)", new MySqlParameter("@value", selfUrl));
				}
				// logType
				string logTypeValue = "";
				// Reverses the mapping in Load: the four names written here are exactly the four
				// texts Load accepts.
				switch(logType)
				{
					case CustomLog.Common:
						logTypeValue = "Common";
						break;
					case CustomLog.Referer:
						logTypeValue = "Referer";
						break;
					case CustomLog.Agent:
						logTypeValue = "Agent";
						break;
					case CustomLog.Combined:
						logTypeValue = "Combined";
						break;
				}
				if(MySqlHelper.ExecuteNonQuery(connString, "UPDATE options SET value='" + logTypeValue + "' WHERE name='logType'") == 0)
				{
					MySqlHelper.ExecuteNonQuery(connString, "INSERT INTO options VALUES('logType','" + logTypeValue + "')");
				}
			}
			catch(Exception)
			{
			}
		}
	}
}
