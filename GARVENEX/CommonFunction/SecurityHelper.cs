/*
 * Returns the MD5 of the Encoding.Default bytes as lowercase hex; format "x" drops leading zeros,
 * so byte 0x0A becomes "a" and the string can be shorter than 32 characters.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GARVENEX.CommonFunction
{
  public  class SecurityHelper
    {
        public static string GetMd5Hash(string input)
        {
            MD5 md5 = MD5.Create();
            Byte[] encrypted = md5.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < encrypted.Length; i++)
            {
                sb.Append(encrypted[i].ToString("x"));
            }
            return sb.ToString();
           
        }
    }
}
