using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace ApacheLoga.App_Code
{
	public class ErrorLog
	{
		/// <summary>
		/// The failure text of the last QueryByDate, "" when it succeeded.
		/// </summary>
		public static string ErrorMessage = "";
		/// <summary>
		/// Returns error-log rows from beginDate through endDate, newest first. Any failure gives
		/// an empty table with no columns rather than an exception, and its text in ErrorMessage.
		/// </summary>
		public static DataTable QueryByDate(DateTime beginDate, DateTime endDate)
		{
			DataTable ret;
			// The second argument chooses the start or the end of the day for the bounds, so both
			// dates count as whole days.
			string begin = UtilClass.GetDateString(beginDate, false);
			string end = UtilClass.GetDateString(endDate, true);

			string query = "SELECT * FROM error WHERE logdate >= @begin AND logdate <= @end ORDER BY logdate DESC";
			MySqlConnection con = null;
			ErrorMessage = "";
			try
			{
				// 接続文字列を取得して、MySqlのインスタンスをオープンする。
                string connString = UtilClass.GetConnString();
				con = new MySqlConnection(connString);
				con.Open();
				// 通常のSELECT文を発行してデータテーブルを取得する
				DataSet ds = MySqlHelper.ExecuteDataset(con, query, new MySqlParameter("@begin", begin), new MySqlParameter("@end", end));
				ret = ds.Tables[0];
				con.Close();
			}
			catch(Exception e)
			{
				ret = new DataTable();
				ErrorMessage = e.Message;
				if (con != null) con.Close();
			}
			return ret;
		}
	}
}
