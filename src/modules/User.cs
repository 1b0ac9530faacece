/*
 * Saves, loads and deletes the serialized login info kept in the file userinfo.dec. Save and read
 * go through Storage and Serialization. Errors are logged, not thrown: ReadPassword returns null
 * and clear returns false.
 */
using file_upload_v2019.defines;
using file_upload_v2019.modules.components;
using file_upload_v2019.prefix;
using System;
using System.IO;

namespace file_upload_v2019.modules
{
    public class User
    {
        public static void SavePassword(UserLoginInfo uli)
        {
            try
            {
                string save = Serialization.Stringify(uli);
                Storage.Write(save, "userinfo.dec");
            }
            catch (Exception ex) {
                Logger.log(@"未能保存密码文件, "+ ex.Message);
            }
        }

        public static UserLoginInfo ReadPassword()
        {
            try
            {
                string userinfoString = Storage.Read("userinfo.dec");
                UserLoginInfo pass = Serialization.From<UserLoginInfo>(userinfoString);
                return pass;
            }
            catch (Exception ex)
            {
                Logger.log(@"未能获取保存的用户信息," + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Builds the app-data path itself rather than going through Storage. File.Delete raises no
        /// error for a missing file, so that case returns true.
        /// </summary>
        public static bool clear()
        {
            try
            {
                string appPath = components.Folder.getAppDataPath();
                string userinfoFile = Path.Combine(appPath, "userinfo.dec");
                File.Delete(userinfoFile);
                return true;

            }
            catch(Exception ex)
            {
                Logger.log("未能删除用户信息, " + ex.Message);
            }
            return false;
        }
    }
}
