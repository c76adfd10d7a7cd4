using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Carrier.Base
{
    public static class Helper
    {
        /// <summary>
        /// 毫秒时间戳转为时间（UTC）
        /// </summary>
        public static DateTime ConvertStampToDateTime(string timeStamp)
        {
            return new DateTime(1970, 1, 1).AddMilliseconds(long.Parse(timeStamp));
        }

        /// <summary>
        /// GB2312编码的MD5，length 为 32 或 16 位
        /// </summary>
        public static string GetMD5bygb2312(string str, int length)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.GetEncoding("GB2312").GetBytes(str));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return length == 16 ? sb.ToString(8, 16) : sb.ToString();
            }
        }

        /// <summary>
        /// 取节点文本，节点不存在时返回空串
        /// </summary>
        public static string XmlGetText(XmlElement element, string xpath)
        {
            XmlNode node = element.SelectSingleNode(xpath);
            return node == null ? string.Empty : node.InnerText;
        }

        /// <summary>
        /// Base64解码
        /// </summary>
        public static string DecodeBase64(string code, string encodingName)
        {
            return Encoding.GetEncoding(encodingName).GetString(Convert.FromBase64String(code));
        }

        /// <summary>
        /// 由身份证号取性别：M 男，F 女
        /// </summary>
        public static string GetSexFromIdCard(string idCard)
        {
            char c = idCard.Length == 18 ? idCard[16] : idCard[14];
            return (c - '0') % 2 == 1 ? "M" : "F";
        }
    }
}
