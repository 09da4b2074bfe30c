/*
 * Copies one date range of the access or error log table into a named table and can then delete
 * that range from the source. Each backup method first tests whether the target exists by looking
 * it up in TableList. It then reads the whole range, creates the target if it is absent or empties
 * it when overwrite is set, and inserts the rows one at a time. It deletes from the source only
 * after every insert has succeeded. No transaction wraps these steps, so a failure partway leaves
 * the rows already inserted in place and the source untouched.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace ApacheLoga.App_Code {

    // データーベースのテーブルを保存する。
    internal class BackupTable {
        /// <summary>
        /// When true, the copied range is removed from the source table, and only after all of its
        /// rows were inserted without an exception.
        /// </summary>
        private bool deleteOldRecord;                       // 消去するかどうか
        /// <summary>
        /// Matters only when the target table already exists: it is emptied first. Otherwise rows
        /// are appended, and a row whose number is already there violates the primary key and ends
        /// the run through the catch.
        /// </summary>
        private bool overwrite;                             // 上書きするかどうか
        /// <summary>
        /// Holds the message of the last caught exception. The backup methods never clear it, so
        /// check their return value before reading it.
        /// </summary>
        public string errorMessage = "";
        /// <summary>
        /// Starts at begin and then follows each inserted row's timestamp. The select sorts newest
        /// first, so it moves backward through the range.
        /// </summary>
        private DateTime current = new DateTime();

        /// <summary>
        /// The two flags are fixed for the life of the instance and apply to every backup it runs.
        /// </summary>
        public BackupTable(bool delete, bool overwrite) {
            deleteOldRecord = delete;
            this.overwrite = overwrite;
        }

        /// <summary>
        /// テーブル名のリストを返す。
        /// </summary>
        public static string[] TableList {
            // Runs SHOW TABLES on every read. If that fails, it returns an empty array, so a
            // backup then treats its target as absent and its CREATE TABLE fails when the table
            // does exist.
            get {
                List<string> aList = new List<string>();
                // Only names starting with "v_" are excluded.
                Regex rx = new Regex(@"^v_.+");          // 正規表現でV_***を除外
                try {
                    string connString = UtilClass.GetConnString();
                    DataSet ds = MySqlHelper.ExecuteDataset(connString, "SHOW TABLES");
                    foreach (DataRow row in ds.Tables[0].Rows) {
                        string s = (string)row[0];
                        // Because these fixed names and every v_ name never appear in the list, a
                        // backup aimed at one of them sees no existing table and tries CREATE
                        // TABLE.
                        if (s != "access" &&
                            s != "error" &&
                            s != "monthly" &&
                            s != "weekly" &&
                            s != "options" &&
                            !rx.IsMatch(s)) {
                            aList.Add(s);
                        }
                    }
                } catch (Exception) {
                    // ignore
                }
                return aList.ToArray();
            }
        }

        // テーブル名を識別子として引用符で囲む
        private static string QuoteName(string name) {
            // Wraps the name in backticks and doubles any backtick inside it, so a`b becomes
            // `a``b` and null becomes an empty quoted name.
            return "`" + (name ?? "").Replace("`", "``") + "`";
        }

        // 行の値をパラメータにする
        private static MySqlParameter[] RowParameters(DataRow row, int count) {
            // Binds the first count columns of the row, in column order, to @p0 through
            // @p(count-1). The positional INSERT therefore needs the source and target to have the
            // same column order. A count above the row's column count throws.
            MySqlParameter[] parms = new MySqlParameter[count];
            for (int i = 0; i < count; i++) {
                parms[i] = new MySqlParameter("@p" + i, row[i]);
            }
            return parms;
        }

        /// <summary>
        /// アクセスログの保存
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="begin">年月日 start</param>
        /// <param name="end">年月日 end</param>
        /// <returns></returns>
        public bool BackupAccessLog(string tableName,      // テーブル名
                                    DateTime begin,        // クエリー日 start
                                    DateTime end) {        // 終了日
            // The order is select, then create or clear, then insert, then delete. If the select
            // fails, the target is not touched at all.
            bool result = true;
            bool exists = false;
            current = begin;

            string start = UtilClass.GetDateString(begin, false);
            string fini = UtilClass.GetDateString(end, true);

            // SQLs
            string sqlSelect = "SELECT * FROM access WHERE jst >= @start AND jst <= @fini ORDER BY jst DESC";
            // The eleven columns are filled by position from SELECT * on access, so this layout
            // must stay in step with the source table's columns.
            string sqlCreate = "CREATE TABLE " + QuoteName(tableName) + " (number bigint primary key,iaddress char(16) not null,hostname varchar(100),jst datetime,method char(6),directory varchar(150),protocol char(10),status int,bytes int,referer varchar(250),agent varchar(150))";
            string sqlClear = "DELETE FROM " + QuoteName(tableName);
            string sqlDelete = "DELETE FROM access WHERE jst >= @start AND jst <= @fini";

            // テーブルの存在を確認
            foreach (string s in TableList) {
                // This is an exact, case-sensitive match against the filtered list.
                if (tableName == s) {
                    exists = true;
                    break;
                }
            }

            try {
                string connString = UtilClass.GetConnString();
                // The whole range is held in memory before any insert begins.
                DataSet ds = MySqlHelper.ExecuteDataset(connString, sqlSelect,
                    new MySqlParameter("@start", start),
                    new MySqlParameter("@fini", fini));

                // テーブルの作成、または、データの消去
                if (!exists) {
                    MySqlHelper.ExecuteNonQuery(connString, sqlCreate);
                } else if (overwrite) {
                    MySqlHelper.ExecuteNonQuery(connString, sqlClear);
                }

                // レコードを挿入
                foreach (DataRow row in ds.Tables[0].Rows) {
                    // Each row is a separate INSERT sent with the connection string, which is the
                    // slow part the note below refers to.
                    StringBuilder sb = new StringBuilder("INSERT INTO " + QuoteName(tableName) + " VALUES(");
                    sb.Append("@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,");
                    sb.Append("@p8,");          // bytes
                    sb.Append("@p9,");          // referer
                    sb.Append("@p10");          // agent
                    sb.Append(")");

                    // Column 3 is jst. Parsing its text form keeps Current at the row just
                    // written.
                    this.current = DateTime.Parse(row[3].ToString()); // timestamp

                    MySqlHelper.ExecuteNonQuery(connString, sb.ToString(), RowParameters(row, 11));
                                                                // ここが結構遅い…
                }

                // 指定日付分を消去
                if (deleteOldRecord) {
                    // Uses the same bounds as the select, so it removes the range that was read.
                    MySqlHelper.ExecuteNonQuery(connString, sqlDelete,
                        new MySqlParameter("@start", start),
                        new MySqlParameter("@fini", fini));
                }

            } catch (Exception ex) {
                errorMessage = ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// エラーログのバックアップ
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="begin">年月日 start</param>
        /// <param name="end">年月日 end</param>
        /// <returns></returns>
        public bool BackupErrorLog(string tableName,      // テーブル名
                                    DateTime begin,        // クエリー日 start
                                    DateTime end) {        // 終了日
            // This follows the same sequence as BackupAccessLog for the six-column error table,
            // where the timestamp is column 1.
            bool result = true;
            bool exists = false;
            current = begin;

            string start = UtilClass.GetDateString(begin, false);
            string fini = UtilClass.GetDateString(end, true);

            // SQL をつぎつぎに実行
            string sqlSelect = "SELECT * FROM error WHERE logdate >= @start AND logdate <= @fini ORDER BY logdate DESC";
            // The six columns are filled by position from SELECT * on error, so their order must
            // match the source.
            string sqlCreate = "CREATE TABLE " + QuoteName(tableName) + " (number int primary key,logdate timestamp,ipaddress char(16),hostname varchar(100),status char(10),message varchar(100))";
            string sqlClear = "DELETE FROM " + QuoteName(tableName);
            string sqlDelete = "DELETE FROM error WHERE logdate >= @start AND logdate <= @fini";

            // テーブルの存在を確認
            foreach (string s in TableList) {
                if (tableName == s) {
                    exists = true;
                    break;
                }
            }

            try {
                string connString = UtilClass.GetConnString();
                DataSet ds = MySqlHelper.ExecuteDataset(connString, sqlSelect,
                    new MySqlParameter("@start", start),
                    new MySqlParameter("@fini", fini));

                // テーブルの作成、または、データの消去
                if (!exists) {
                    MySqlHelper.ExecuteNonQuery(connString, sqlCreate);
                } else if (overwrite) {
                    MySqlHelper.ExecuteNonQuery(connString, sqlClear);
                }

                // レコードを挿入
                foreach (DataRow row in ds.Tables[0].Rows) {
                    StringBuilder sb = new StringBuilder("INSERT INTO " + QuoteName(tableName) + " VALUES(");
                    sb.Append("@p0,@p1,@p2,@p3,@p4,@p5");
                    sb.Append(")");

                    this.current = DateTime.Parse(row[1].ToString()); // timestamp

                    MySqlHelper.ExecuteNonQuery(connString, sb.ToString(), RowParameters(row, 6));
                                                                // ここが結構遅い…
                }

                // 指定日付分を消去
                if (deleteOldRecord) {
                    MySqlHelper.ExecuteNonQuery(connString, sqlDelete,
                        new MySqlParameter("@start", start),
                        new MySqlParameter("@fini", fini));
                }

            } catch (Exception ex) {
                errorMessage = ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns the timestamp of the last row copied, or begin when the range held no rows.
        /// </summary>
        public DateTime Current { get { return current; } }

    }                                                           // class BackupTable

}
