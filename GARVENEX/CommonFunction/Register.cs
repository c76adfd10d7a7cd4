/*
 * Holds licensing helpers. GetPCKey hashes hardware identifiers into a formatted machine code,
 * CheckKey verifies a registration key as an RSA signature over given text, and GetRegKey and
 * SaveRegKey move that key to and from a UTF-8 file.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace GARVENEX.CommonFunction
{
  public  class Register
    {
        public static bool isRegSuccess = false;
        private static string PcKey = "";

        /// <summary>
        /// Returns false for a null or empty key before any RSA work. Otherwise the key is parsed
        /// by GetData as comma-separated decimal bytes, and VerifyData checks it against the SHA-1
        /// hash of the UTF-8 bytes of pcKeyAndMaybeTime. publickey must be RSA key XML.
        /// </summary>
        public static bool CheckKey(string regkey, string publickey, string pcKeyAndMaybeTime)
        {    
            byte[] pcKeyandTime = Encoding.UTF8.GetBytes(pcKeyAndMaybeTime);
            if (regkey == null || regkey == "")
            {
                return false;
            }
            byte[] RegText = GetData(regkey);
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(publickey);
            return rsa.VerifyData(pcKeyandTime, "SHA1", RegText);
        }



        /// <summary>
        /// Turns a string such as "12,0,255" into {12, 0, 255}; any part that is not a number from
        /// 0 to 255, or a null command, lands in the catch and yields a single zero byte.
        /// </summary>
        public static byte[] GetData(string command)
        {
            try
            {
                string[] strtmp = command.Split(Convert.ToChar(","));
                byte[] bytetmp = new byte[strtmp.Length];
                int j = 0;
                foreach (string s in strtmp)
                {
                    bytetmp[j] = Convert.ToByte(s);
                    j++;
                }
                return bytetmp;
            }
            catch
            {
                byte[] bytetmp = new byte[1];
                return bytetmp;
            }
        }



        /// <summary>
        /// The result is cached in PcKey, so the hardware is queried only on the first call.
        /// </summary>
        public static string GetPCKey()
        {
            if (PcKey == null || PcKey == "")
            {
                string pk = new SerialCheck().GetComputerKey();
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                Encoding encoding = Encoding.GetEncoding("gb2312");
                // MD5 runs over the gb2312 bytes of the hardware string plus a fixed suffix.
                // ToString(hash, 4, 8) takes hash bytes 4 to 11 as 16 hex digits once the dashes
                // are removed. Inserting at 4, 9 and 14 yields the form XXXX-XXXX-XXXX-XXXX.
                PcKey = BitConverter.ToString(md5.ComputeHash(encoding.GetBytes(pk + "#527114")), 4, 8).Replace("-", "").Insert(4, "-").Insert(9, "-").Insert(14, "-");
            }
            return PcKey;

        }



        /// <summary>
        /// Returns an empty string if the file cannot be read, after logging the exception.
        /// </summary>
        public static string GetRegKey(string regkeyPath)
        {
            StreamReader sReader = null;

            string tmp = "";
            try
            {
                sReader = new StreamReader(regkeyPath, Encoding.UTF8);
                tmp = sReader.ReadToEnd();
            }
            catch (Exception e)
            {
                Logger.Error("读取注册文件：" + e.ToString());
            }
            finally
            {
                if (sReader != null)
                    sReader.Close();
            }
            return tmp;

        }



        /// <summary>
        /// Overwrites any existing file; write errors are logged and not passed to the caller.
        /// </summary>
        public static void SaveRegKey(string regkey, string regkeyPath)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(regkeyPath, false, Encoding.UTF8);
                sw.Write(regkey);
            }
            catch (Exception e)
            {
                Logger.Error("写入注册文件：" + e.ToString());
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }

        }

    }
}
