/*
 * Computes a lowercase hex MD5 checksum of a file, and encrypts or decrypts strings with Rijndael
 * under a fixed key held in code. The hash returns an empty string instead of throwing, while
 * EncodeStr and DecodeStr let errors escape. DecodeStr reverses EncodeStr only while both keep the
 * same key, mode and padding.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace file_upload_v2019.modules.components
{
    /// <summary>
    /// 多种加密算法
    /// </summary>
    public class Crypto
    {
        
        /// <summary>
        /// 通过MD5 hash文件来得到校验和
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetMD5HashFromFile(string fileName)
        {
            // A missing file and a failed read both give "", so callers can't tell the two apart
            // from the result.
            if (!File.Exists(fileName)) return "";
            try
            {
                // ReadWrite sharing lets the hash be taken while another process has the file
                // open; the using closes it should the read fail.
                using FileStream file = new System.IO.FileStream(fileName, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);

                StringBuilder sb = new StringBuilder();
                // Each byte becomes two lowercase hex digits, so the 16-byte digest gives 32
                // characters; byte 0x0A adds "0a".
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                Logger.log("取得文件MD5出错：" + e.Message);
                return "";
            }
        }

        public static string EncodeStr(string plainText)
        {
            string EncryptKey = "<32-character-encryption-key--->";
            // The key text's UTF-8 bytes are used as the key as they stand, so their count must be
            // a length Rijndael accepts or setting Key throws.
            Byte[] Key = Encoding.UTF8.GetBytes(EncryptKey);
            Byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            RijndaelCipher.Key = Key;
            // ECB takes no IV, so equal plain text under this key gives equal output. PKCS7 pads
            // to the next 16-byte block: 5 bytes become 16 (24 Base64 characters), and 16 bytes
            // become 32 because a full pad block is added.
            RijndaelCipher.Mode = CipherMode.ECB;
            RijndaelCipher.Padding = PaddingMode.PKCS7;
            ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor();
            Byte[] rtnArray = Encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
            return Convert.ToBase64String(rtnArray);
        }

        public static string DecodeStr(string cipherText)
        {
            string EncryptKey = "<32-character-encryption-key--->";
            Byte[] Key = Encoding.UTF8.GetBytes(EncryptKey);
            // Text that isn't Base64 throws FormatException here; a wrong key or damaged input
            // usually throws CryptographicException when the padding is removed, and neither is
            // caught.
            Byte[] cipherBytes = Convert.FromBase64String(cipherText);
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            RijndaelCipher.Key = Key;
            RijndaelCipher.Mode = CipherMode.ECB;
            RijndaelCipher.Padding = PaddingMode.PKCS7;
            ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor();
            Byte[] rtnArray = Decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
            return Encoding.UTF8.GetString(rtnArray);
        }
    }
}
