/*
 * Queries the server for records and data tables. get copies the search settings from rt into a
 * SearchFilter and turns it into a query string. It then fetches with GET and parses the JSON into
 * DbRecord items, logging how long fetching and parsing took. getMyTables filters the full table
 * list by a short name.
 */
using file_upload_v2019.defines;
using file_upload_v2019.prefix;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Uri = file_upload_v2019.prefix.Uri;
using Net = file_upload_v2019.modules.components.Net;
using Strings = file_upload_v2019.modules.components.Strings;

namespace file_upload_v2019.modules.fetch
{
    public class Search
    {
        public static List<DbRecord> get()
        {
            SearchFilter filter = createSearchFilter();
            if (filter == null)
            {
                Logger.log("没有检索条件");
                return null;
            }
            string query = getQuery(filter);
            string url = Uri.getFetchUrl() + "?" + query;
            Logger.log("检索数据: " + url);
            Stopwatch s = new Stopwatch();
            s.Start();
            // GetResult returns error text in place of JSON, which normally fails to parse below
            // and leaves the list null.
            string jsonResult = Net.GetResult(url);
            s.Stop();
            Logger.log("从接口获取数据用时" + s.ElapsedMilliseconds + "毫秒");
            List<DbRecord> list = null;
            // Restart zeroes the stopwatch, so the second timing covers parsing alone.
            s.Restart();
            try
            {
                list = JsonConvert.DeserializeObject<List<DbRecord>>(jsonResult);
            }
            catch (Exception e)
            {
                Logger.log($"在转换数据格式时出错({e.Message})");
            }
            s.Stop();
            Logger.log($"转换数据格式用时{s.ElapsedMilliseconds}毫秒");
            // A null return covers both a missing filter and a failed parse.
            return list;
        }

        public static List<DataTable> getAllTables()
        {
            try
            {
                string url = Uri.getFetchTableUrl();
                string result = Net.GetResult(url);
                var ret = components.Serialization.IntoList<DataTable>(result);
                // A blank reply gives null from IntoList, and errors below an empty list, so
                // getMyTables can filter without a null check.
                return ret ?? new List<DataTable>();
            }
            catch (Exception e)
            {
                Logger.log("获取数据表出错, " + e.Message);
                return new List<DataTable>();
            }
        }

        public static List<DataTable> getMyTables(string shortName)
        {
            List<DataTable> list = getAllTables();
            // Matches names that hold the short name between underscores, ignoring case: "ab"
            // matches "t_AB_x" but not "t_abc_x".
            return list.Where(a => a.table_name.ToLower().IndexOf("_" + shortName.ToLower() + "_") > -1).ToList();
        }

        /// <summary>
        /// Builds the query from whichever filter parts are filled in; the search text is
        /// URL-encoded, the other values go as they are.
        /// </summary>
        private static string getQuery(SearchFilter filter)
        {
            List<string> ps = new List<string>();

            // 表名条件
            string table = Strings.getNullString(filter.DataTable);
            // Each part is added only when getNullString gives a non-null value, so unset filters
            // add nothing to the query.
            if (table != null)
            {
                ps.Add("table=" + table);
            }

            // 查询内容条件
            string field_name = Strings.getNullString(filter.FieldValue.key);
            string field_value = Strings.getEmptyString(filter.FieldValue.value);
            // The value goes through getEmptyString rather than getNullString, and the field name
            // alone decides whether this pair is sent.
            if (field_name != null)
            {
                ps.Add("condition_name=" + field_name);
                ps.Add("condition_value=" + System.Uri.EscapeDataString(field_value));
            }

            // 状态码查询条件
            string status_name = Strings.getNullString(filter.StatusCode.key);
            string status_value = Strings.getNullString(filter.StatusCode.value);
            if (status_name != null && status_value != null)
            {
                ps.Add("status_name=" + status_name);
                // The comparison is sent in front of the value: logic ">=" with value "3" gives
                // status_value=>=3.
                ps.Add("status_value=" + filter.StatusCode.logic + status_value);

            }

            // 入库日期条件范围
            string date_from = Strings.getNullString(filter.DateFrom);
            string date_to = Strings.getNullString(filter.DateTo);
            // Dates are sent only as a pair; a range with just one end set is left out.
            if (date_from != null && date_to != null)
            {
                ps.Add("start_date=" + date_from);
                ps.Add("end_date=" + date_to);
            }

            // Parts are joined with &; with no part set the query is empty and the URL ends in
            // "?".
            string query = string.Join("&", ps);
            Console.WriteLine("检索请求url=" + query);
            return query;
        }

        private static SearchFilter createSearchFilter()
        {
            // Each call builds a fresh filter from the current rt search fields, so it reflects
            // the settings at the moment of the search.
            SearchFilter f = new SearchFilter();
            f.DataTable = rt.table;
            f.DateFrom = rt.search_date_from;
            f.DateTo = rt.search_date_to;
            f.FieldValue = new SearchCondition()
            {
                key = rt.search_field_name,
                logic = rt.search_field_logic,
                value = rt.search_field_text
            };
            f.StatusCode = new SearchCondition()
            {
                key = rt.search_status_field,
                logic = rt.search_status_logic,
                value = rt.search_status_code
            };
            return f;
        }


    }
}
