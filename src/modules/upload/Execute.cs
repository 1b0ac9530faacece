/*
 * Uploads one local file to a remote location and records the result on a database record. start
 * gets an iUpload connection and, unless force upload is allowed, checks the file's MD5 for
 * duplicates. It then builds an hour-based remote directory, uploads the file when no matching
 * remote copy exists, and passes control to afterUploadSuccess. That method moves the local file
 * into a backup folder, writes the changed fields, and registers the MD5. Helpers return "" on
 * success and an error message otherwise, and callers test for "" to decide the next step. Results
 * use UploadResult codes: -1 failure, 9 duplicate, 0 uploaded with backup failed, and 16 done.
 */
using file_upload_v2019.defines;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Dynamic;
using Newtonsoft.Json;

namespace file_upload_v2019.modules.upload
{
    /// <summary>
    /// Holds no instance state; every member is static, so calls share only the objects passed in
    /// and the static rt settings.
    /// </summary>
    public class Execute
    {
        /// <summary>
        /// 开始上传处理
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        public static UploadResult start(uploadFileInfo fi, DbRecord r)
        {
            /// 要操作文件的类
            iUpload conn = ConnectFactory.CreateConnection();
            // A null connection stops the run before any check or database write, with code -1.
            if (conn == null)
            {
                return new UploadResult() { code= -1, message = "没有网络" };
            }

            // 检查metadata的md5是否已经存在，如果存在并且在非强制上传状态， 则终止处理
            CheckMd5ExistResult md5CheckResult = checkMd5(fi, r);
            // A null result means the MD5 check was skipped for a forced upload. Success with
            // Exist false falls through to the upload. Success false means the duplicate check
            // itself failed, so the run aborts rather than risk a duplicate.
            if (md5CheckResult != null)
            {
                if (md5CheckResult.Success)
                {
                    if (md5CheckResult.Exist)
                    {
                        // dl_status 9 is first set on the record so onlyUpdateStatus can write it.
                        // Code 9 is returned only if that write succeeds; otherwise the caller
                        // gets -1.
                        r.dl_status = 9;
                        string err = onlyUpdateStatus(r);
                        if (err == "")
                        {
                            return new UploadResult() { code = 9, message = "MD5重复" };
                        }
                        else
                        {
                            Logger.log("设置为9失败：" + err);
                            return new UploadResult() { code = -1, message = "MD5重复，但设置字段失败" };
                        }
                    }
                }
                else
                {
                    string msg = "验证复制功能失效，请管理员检查";
                    Logger.log(msg);
                    return new UploadResult() { code = -1, message = msg };
                }
            }

            string dt = generateRemoteDir() ?? ""; // 远程相对目录，如 \2020\02\28\10\
            // remote_rel_path is assigned before conn.getRemotePath(fi) is called, so that call
            // can read it from fi.
            fi.remote_rel_path = dt + fi.name;
            fi.remote_path = conn.getRemotePath(fi);
            fi.remote_dir = dt ?? "";
            r.dateDir = dt;
            Logger.log("远程路径为 " + fi.remote_path);

            // When the remote copy already exists, directory creation and upload are skipped, and
            // the flow still goes on to backup and the database update.
            if (!conn.remoteExistThisFile(fi))
            {
                if (conn.createDir(fi) != "")
                {
                    Logger.log("不能创建共享文件路径(" + fi.remote_dir + ")");
                    return new UploadResult() { code = -1, message = "未上传，不能创建远程目录" };
                }
                else
                {
                    Logger.log("创建远程文件夹(" + fi.remote_dir + ")成功");
                    if (conn.up(fi) != "")
                    {
                        return new UploadResult() { code = -1, message = "上传失败" };
                    }
                    else
                    {
                        Logger.log("上传成功");
                    }
                }
            }
            else
            {
                Logger.log("远程文件存在");
            }

            // Converts the relative path to forward slashes, e.g. "\2020\02\28\10\a.pdf" becomes
            // "/2020/02/28/10/a.pdf".
            fi.urlforpublish = (fi.remote_rel_path.Replace("\\", "/")) ?? "";
            // Status 16 is set on fi before the diff, so getNeedUpdateFields sees it differ from
            // the record's status and writes it.
            fi.dl_status = 16;

            return afterUploadSuccess(fi, r);
        }

        /// <summary>
        /// 主要是检查md5是否重复
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private static CheckMd5ExistResult checkMd5(uploadFileInfo fi, DbRecord r)
        {
            // Only a non-forced upload asks the duplicate store; a forced one returns null, which
            // start treats as "no duplicate".
            if (!r.allowForceUpload)
            {
                return fetch.Duplicate.checkDuplicate(fi.file_md5);
            }
            Logger.log("强制上传，不检查md5重复");
            return null;
        }

        /// <summary>
        /// 上传成功之后的善后处理
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private static UploadResult afterUploadSuccess(uploadFileInfo fi, DbRecord r)
        {
            // Backup runs first because it sets fi.backup_path, which the next steps use. If it
            // fails, the file is already uploaded, but code 0 is returned and neither the database
            // nor the MD5 store is touched.
            if (localFileBackup(fi, r) != "")
            {
                return new UploadResult() { code = 0, message = "上传完成，本地文件备份失败" };
            }

            Logger.log("备份本地文件成功");
            // Stored local path is the machine ip joined to the backup path with "@".
            fi.new_local_path = fi.ip + "@" + fi.backup_path;
            if (updateDbFields(fi, r) != "")
            {
                string err2 = "已上传，但写数据库失败, 需要重新写库";
                Logger.log(err2);
                return new UploadResult() { code = -1, message = err2 };
            }
            Logger.log("修改字段成功");

            // The MD5 is registered only after the record is written. A failure here still returns
            // 16, since the upload and record are complete; the message says whether this was a
            // forced upload.
            if (fetch.Duplicate.addMd5(fi.file_md5) != "")
            {
                string msg = "已上传并记录数据，但保存MD5值失败(" + (r.allowForceUpload ? "强制上传" : "可能重复") + ")";
                return new UploadResult() { code = 16, message = msg };
            }
            Logger.log("保存MD5成功");

            return new UploadResult() { code = 16, message = "ok" };
        }

        /// <summary>
        /// 只是减少了一次调用数据库
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        private static string onlyUpdateStatus(DbRecord r)
        {
            Logger.log("md5重复，设置状态为9");
            // A one-entry list makes updateFields send only process_json.dl_status and skips the
            // full field diff.
            List<UpdateField> updateFieldList = new List<UpdateField>()
            {
                new UpdateField()
                {
                    id=r.id,field_name="process_json",subfield_name="dl_status",table_name=rt.table,value = r.dl_status
                }
            };
            return updateFields(updateFieldList);
        }

        /// <summary>
        /// File.Copy is called without overwrite, so an existing target throws and is returned as
        /// the message. The copy is then checked by size; getFileSize gives -1 on error, which
        /// counts as a mismatch.
        /// </summary>
        private static string uploadToSharePath(uploadFileInfo fi)
        {
            try
            {
                File.Copy(fi.local_path, fi.remote_path);
                if (getFileSize(fi.remote_path) == fi.file_size)
                {
                    return "";
                }
                else
                {
                    string err = "已上传，但文件大小不一致";
                    Logger.log(err);
                    return err;
                }
            }
            catch (Exception e)
            {
                string err = "上传失败：" + e.Message;
                Logger.log(err);
                return err;
            }
        }

        private static string updateDbFields(uploadFileInfo fi, DbRecord r)
        {
            List<UpdateField> l = getNeedUpdateFields(fi, r);
            // An empty list returns "" without a database call. This matters because updateFields
            // reads fields.First(), which throws on an empty list.
            if (l != null && l.Count > 0)
            {
                return updateFields(l);
            }
            else
            {
                return "";
            }
        }

        private static string generateRemoteDir()
        {
            DateTime t = DateTime.Now;
            // Uses local time with a 24-hour hour, so every file uploaded within the same hour
            // shares one directory. For example, "2020-02-28-10" becomes "\2020\02\28\10\".
            string dt = t.ToString("yyyy-MM-dd-HH");
            return "\\" + dt.Replace("-","\\") + "\\";
        }


        private static bool remoteExistThisFile(uploadFileInfo localFileInfo)
        {
            // A remote file whose length differs from file_size counts as absent, so start uploads
            // again.
            if (File.Exists(localFileInfo.remote_path))
            {
                FileInfo f = new FileInfo(localFileInfo.remote_path);
                if (f.Length == localFileInfo.file_size)
                {
                    return true;
                }
            }
            return false;
        }

        private static string createDir(string dir)
        {
            // Returns "" both when the directory already exists and when it is created; any
            // exception becomes its message.
            if (Directory.Exists(dir))
            {
                return "";
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(dir);
                    return "";
                }
                catch (Exception e)
                {
                    return e.Message;
                }
            }
        }
 
        private static string localFileBackup(uploadFileInfo fi, DbRecord r)
        {
            try
            {
                string yearMonth = DateTime.Now.ToString("yyyyMM");
                // Takes the first character of local_path as the drive letter, so the backup stays
                // on the same drive as the source. An empty path makes Substring throw, which the
                // catch reports.
                string disk = fi.local_path.Substring(0, 1); //本地盘符
                string backupUrl = disk + ":\\采编备份\\" + yearMonth + "\\" + r.db_name + "\\"+ r.ref_domain;
                // The result of createDir is not checked here. If the folder is missing, File.Move
                // throws and the error surfaces through the catch.
                createDir(backupUrl);
                string backup = backupUrl + "\\" + fi.name;
                Logger.log("要备份的目标地址：" + backup);
                // Move removes the file from its original location. backup_path is set only after
                // the move succeeds.
                File.Move(fi.local_path, backup);
                fi.backup_path = backup;
                return "";
            }
            catch (Exception e)
            {
                Logger.log("备份本地文件(" + fi.local_path + ")出错：" + e.Message);
                return e.Message;
            }
        }

        /// <summary>
        /// Adds one entry per value that differs between fi and the record. The string fields are
        /// also added whenever the record's value is null or "", even if fi holds the same empty
        /// value.
        /// </summary>
        private static List<UpdateField> getNeedUpdateFields(uploadFileInfo fi, DbRecord r)
        {
            List<UpdateField> l = new List<UpdateField>();

            if ((r.file_md5 == null || r.file_md5 == "") || fi.file_md5 != r.file_md5)
            {
                l.Add(new UpdateField() { id=r.id,table_name=rt.table, field_name = "source_json", subfield_name = "file_md5", value = fi.file_md5 });
                Logger.log("file_md5=" + fi.file_md5);
            }

            if (fi.file_size != r.file_size)
            {
                l.Add(new UpdateField() { id = r.id, table_name = rt.table, field_name = "source_json", subfield_name = "file_size", value = fi.file_size });
                Logger.log("file_size=" + fi.file_size);
            }

            if (fi.pages != r.pages)
            {
                l.Add(new UpdateField() { id = r.id, table_name = rt.table, field_name = "evaluation_json", subfield_name = "pages", value = fi.pages });
                Logger.log(string.Format("page={0}", fi.pages));
            }
            if (fi.words != r.words)
            {
                l.Add(new UpdateField() { id = r.id, table_name = rt.table, field_name = "evaluation_json", subfield_name = "words", value = fi.words });
                Logger.log(string.Format("words={0}", fi.words));
            }

            if (fi.dl_status != r.dl_status)
            {
                l.Add(new UpdateField() { id = r.id, table_name = rt.table, field_name = "process_json", subfield_name = "dl_status", value = fi.dl_status });
                Logger.log(string.Format("dl_status={0}", fi.dl_status));
            }

            if ((r.remote_path == null || r.remote_path == "") || fi.remote_path != r.remote_path)
            {
                l.Add(new UpdateField() { id = r.id, table_name = rt.table, field_name = "source_json", subfield_name = "remote_path", value = fi.remote_path });
                Logger.log("remote_path=" + fi.remote_path);
            }

            if ((r.urlforpublish == null || r.urlforpublish == "") || fi.urlforpublish != r.urlforpublish)
            {
                l.Add(new UpdateField() { id = r.id, table_name = rt.table, field_name = "source_json", subfield_name = "urlforpublish", value = fi.urlforpublish });
                Logger.log("urlforpublish=" + fi.urlforpublish);
            }
            // Compares the composed "ip@backup" path against the stored local_path, not
            // fi.local_path.
            if ((r.local_path == null || r.local_path == "")|| fi.new_local_path != r.local_path)
            {
                l.Add(new UpdateField() { id = r.id, table_name = rt.table, field_name = "source_json", subfield_name = "local_path", value = fi.new_local_path });
                Logger.log("local_path=" + fi.new_local_path);
            }
            Logger.log("需要修改的字段有：" + string.Join(",", l.Select(a => a.subfield_name).ToList()));
            return l;
        }

        private static string updateFields(List<UpdateField> fields)
        {
            // Requires a non-empty list. The id and table come from the first entry, so every
            // entry is expected to target the same record.
            dynamic dyna = new ExpandoObject();    
            dyna.id = fields.First().id;
            dyna.user_id = rt.user.userId;
            dyna.table_name = fields.First().table_name;

            // All three groups are always created; a group that gets no members serializes as an
            // empty object.
            dyna.source_json = new ExpandoObject();
            dyna.process_json = new ExpandoObject();
            dyna.evaluation_json = new ExpandoObject();

            // A field or subfield name not matched below is silently dropped from the payload.
            fields.ForEach(f =>
            {
                if (f.field_name == "source_json")
                {
                    if (f.subfield_name == "local_path")
                    {
                        dyna.source_json.local_path = f.value;
                    }
                    else if (f.subfield_name == "remote_path")
                    {
                        dyna.source_json.remote_path = f.value;
                    }
                    else if (f.subfield_name == "urlforpublish")
                    {
                        dyna.source_json.urlforpublish = f.value;
                    }
                    else if (f.subfield_name == "file_md5")
                    {
                        dyna.source_json.file_md5 = f.value;
                    }
                    else if (f.subfield_name == "file_size")
                    {
                        dyna.source_json.file_size = f.value;
                    }
                }

                if (f.field_name == "evaluation_json")
                {
                    if (f.subfield_name == "words")
                    {
                        dyna.evaluation_json.words = f.value;
                    }
                    else if (f.subfield_name == "pages")
                    {
                        dyna.evaluation_json.pages = f.value;
                    }
                }

                if (f.field_name == "process_json")
                {
                    if (f.subfield_name == "dl_status")
                    {
                        dyna.process_json.dl_status = f.value;
                    }
                }
            });

            // Null-valued members are left out of the JSON, so a null value is never sent as an
            // explicit null.
            var updateJson = JsonConvert.SerializeObject(dyna, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });

            // The returned string is passed back unchanged; callers treat "" as success.
            string result = fetch.Update.UpdateFields(updateJson, dyna.table_name, dyna.id);
            return result;
        }

        private static int getFileSize(string url)
        {
            try
            {
                // Returns the length as an int, or -1 if reading the file info throws.
                return (int)new FileInfo(url).Length;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private static void setDynaField(dynamic dyna, string fieldName)
        {
            bool found = false;
            // ExpandoObject implements IDictionary<string, object>, so the cast lets its member
            // names be scanned for fieldName.
            foreach (KeyValuePair<string, object> fi in (IDictionary<string, object>)dyna)
            {
                if (fi.Key == fieldName)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                dyna[fieldName] = new ExpandoObject();
            }
        }
    }
}
