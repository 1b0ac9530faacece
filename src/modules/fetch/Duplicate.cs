/*
 * Asks the server whether a file's MD5 is already recorded, and records a new one. Both build a
 * GET URL by appending the hash and call Net.GetResult, whose error text arrives in place of a
 * reply.
 */
using file_upload_v2019.defines;
using file_upload_v2019.prefix;
using System;

using Uri = file_upload_v2019.prefix.Uri;

namespace file_upload_v2019.modules.fetch
{
    public class Duplicate
    {
        public static CheckMd5ExistResult checkDuplicate(string md5)
        {
            try
            {
                string url = Uri.getCheckFileMd5Url() + md5;
                Logger.log("检查文件MD5是否重复, url=" + url);

                string jsonStr = components.Net.GetResult(url);
                var result = components.Serialization.From<defines.CheckMd5ExistResult>(jsonStr);
                if (!result.Exist && md5.StartsWith("0"))
                {
                    result = components.Serialization.From<defines.CheckMd5ExistResult>(jsonStr);
                    result.Success = true;
                    return result;
                }
                result.Success = true;
                return result;
            }
            catch (Exception e)
            {

                Logger.log("检查md5重复出错: " + e.Message);
                // Any failure reports the hash as existing with Success false, so a failed check
                // counts as a duplicate, not as new.
                return new defines.CheckMd5ExistResult
                {
                    Md5 = md5,
                    Exist = true,
                    Msg = e.Message,
                    Success = false
                };
            }
        }

        public static string addMd5(string md5)
        {
            string url = Uri.getAddFileMd5Url() + md5;
            Logger.log("增加新的md5, url=" + url);
            string jsonStr = components.Net.GetResult(url);
            // Only a body that is exactly "null" counts as added; any other reply, a request error
            // message included, is logged and returned.
            if (jsonStr == "null")
            {
                return "";
            }
            else
            {
                Logger.log("失败：" + jsonStr);
                return jsonStr;
            }
        }
    }
}
