/*
 * Picks the upload implementation from the rt flags, preferring the local share over FTP, and
 * returns null when neither is available.
 */
namespace file_upload_v2019.modules.upload
{
  public class ConnectFactory
  {
    public static iUpload CreateConnection()
    {
      if (rt.availableShareConnection)
      {
        Logger.log("使用本地网络上传");
        return new UploadShareImpl();
      }
      else if (rt.availableFtpConnection)
      {
        Logger.log("使用FTP网络上传");
        return new UploadFtpImpl();
      }
      else
      {
        Logger.log("没有网络可用");
        return null;
      }
    }
  }
}
