/*
 * Fetches every referer containing '?' and splits its query part on '&'. For each referer, the
 * first q, p or query pair with a non-empty value is counted once, optionally URL-decoded first.
 * The dictionary of counts is then sorted with SortDescending and cut to 30.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using MySql.Data.MySqlClient;
using ApacheLoga.App_Code;

namespace ApacheLoga
{
    /// <summary>
    /// 検索エンジンのキーワード（参照元のクエリ文字列の q=, p=, query=）ごとの数（多い順に30件）。
    /// searchKeyword のときは keywordEncoding（0 UTF-8, 1 Shift_JIS, 2 EUC-JP）で URL デコードする。
    /// </summary>
    public class KeywordListDdg : BarChartDlg
    {
        private static readonly string[] encodings = { "utf-8", "shift_jis", "euc-jp" };
        private bool searchKeyword;
        private int keywordEncoding;

        public KeywordListDdg(bool searchKeyword, int keywordEncoding)
        {
            this.Text = "検索エンジンキーワード";
            this.searchKeyword = searchKeyword;
            this.keywordEncoding = keywordEncoding;
        }

        protected internal override void Query(out string[] labels, out int[] values)
        {
            // keywordEncoding must be 0, 1 or 2. Other values throw IndexOutOfRangeException here,
            // and the base window shows that exception's message.
            Encoding encoding = Encoding.GetEncoding(encodings[keywordEncoding]);
            Dictionary<string, int> counts = new Dictionary<string, int>();
            DataTable table = MySqlHelper.ExecuteDataset(UtilClass.GetConnString(), "SELECT referer FROM access WHERE referer LIKE '%?%'").Tables[0];
            foreach (DataRow row in table.Rows)
            {
                string referer = (string)row[0];
                foreach (string pair in referer.Substring(referer.IndexOf('?') + 1).Split('&'))
                {
                    string[] nv = pair.Split(new char[] { '=' }, 2);
                    if (nv.Length < 2 || nv[1] == "" || (nv[0] != "q" && nv[0] != "p" && nv[0] != "query"))
                    {
                        continue;
                    }
                    // Without decoding, the raw percent-encoded text is the key, so different
                    // encodings of one word are counted separately. UrlDecode also turns '+' into
                    // a space.
                    string keyword = searchKeyword ? HttpUtility.UrlDecode(nv[1], encoding) : nv[1];
                    int n;
                    counts.TryGetValue(keyword, out n);
                    counts[keyword] = n + 1;
                    // Stops at the first matching pair, so "?q=a&p=b" counts only a.
                    break;
                }
            }
            // Keys and Values of an unchanged dictionary enumerate in the same order, which keeps
            // each label paired with its count.
            labels = new List<string>(counts.Keys).ToArray();
            values = new List<int>(counts.Values).ToArray();
            SortDescending(labels, values);
            if (values.Length > 30)
            {
                Array.Resize<int>(ref values, 30);
                Array.Resize<string>(ref labels, 30);
            }
        }
    }
}
