/*
 * Sends field updates to the server as JSON POST requests and turns the reply into an error
 * string, where an empty string means success. UpdateField builds the body itself for one record
 * id. UpdateFields posts a body the caller prepared and reads a status code from the reply.
 */
using System;
using System.Collections.Generic;
using file_upload_v2019.prefix;
using file_upload_v2019.modules.components;
using file_upload_v2019.defines;
using Newtonsoft.Json;

using Uri = file_upload_v2019.prefix.Uri;

namespace file_upload_v2019.modules.fetch
{
    public class Update
    {
        public static string UpdateField(string tableName, int id, string fieldName, string subFieldName, string fieldValue)
        {
            var data = new
            {
                field = fieldName,
                where = new List<int> { id },
                sub_field = subFieldName,
                table = tableName,
                value = fieldValue
            };

            string body = components.Serialization.Stringify(data);
            string url = Uri.getUpdateUrl();
            string resultStr = components.Net.Post(body, url);
            // An empty reply or "[]" means success. Otherwise the reply is read first as a list of
            // record errors, then as a single error object, and the first that parses gives
            // "id:message"; for id 7 that is "7:" plus the message. Text that parses as neither,
            // such as a request error from Post, is returned raw after the prefix.
            if (resultStr != "" && resultStr != "[]")
            {
                try
                {
                    var ret = Serialization.From<List<UpdateRecordError>>(resultStr);
                    return $"{id}:{ret[0].message}";
                }
                catch
                {
                    try
                    {
                        var reply = Serialization.From<UpdateErrorReply>(resultStr);
                        return $"{id}:{reply.message}";
                    }
                    catch { }
                }
                return "未知错误:" + resultStr;
            }
            return "";
        }

        public static string UpdateFields(string body, string table_name, int id)
        {
            try
            {
                string url = Uri.getUpdateUrl();

                string resultStr = components.Net.Post(body, url);
                var result = JsonConvert.DeserializeObject<UpdateResult>(resultStr);
                // Status 200 is success; a reply that doesn't parse, or parses to null, throws
                // here and is caught below.
                if (result.status == 200)
                {
                    return "";
                }
                else
                {
                    return result.message;
                }
            }
            catch (Exception)
            {
                string err = $"请求更新数据库字段发生错误，id={id}, table_name={table_name}";
                Logger.log(err);
                return err;
            }
        }

    }
}
