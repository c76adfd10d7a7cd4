using GARVENEX.BaseEtermConnector.Exception;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace GARVENEX.BaseEtermConnector.TravelSky2
{
    /// <summary>
    /// Builds outgoing packets for the reservation service and turns its raw replies into screen
    /// text. pidNumber must be set before GetSendCommand, because it selects how the header code is
    /// derived.
    /// </summary>
    internal class TravelSky2CommandParse
    {
        private string pidNumber = string.Empty;

        /// <summary>
        /// 获取字节的十进制字符串
        /// </summary>
        private static string GetByteStr(byte[] b, int count)
        {
            // Formats the first count bytes as space-separated decimals, e.g. {1, 0, 53} gives "1
            // 0 53 ".
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                str.Append(b[i].ToString() + " ");
            }
            return str.ToString();
        }

        /// <summary>
        /// 获取对服务器的发送命令
        /// </summary>
        internal byte[] GetSendCommand(byte[] cmd, byte serverIndex)
        {
            #region 数据封包与解包
            //数据内容  OS数据是两个byte表示一个字符  Win数据是一个byte表示一个字符
            //01 00 00 35 4D 00 00 01 CD 4D 70 02 11 38 44 38 30 36 41 30 42 32 37 39 31 46 45 44 32 42 31 32 39 46 36 59 32 20 20 20 20 
            //01 00/回应结果标识符 00 35/数据总长度 4D 00 00 01 CD 4D 70 02 11 38 44 38 30 36 41 30 42 32 37 39 31 46 45 44 32 42 31 32 39 46 36 59 32 20 20 20 20 /内容 1a59/内容长度+3 03/固定计算标账符
            //如果查询记录超过255，则计算8位码时，应以256进制表示。如12345则用11位码表示为0x30、0x12、0x03、0x03
            byte[] cmdHeadandFoot = new byte[] { 0x01, 0x00, 0x00, 0x35, 0x4D, 0x00, 0x00, 0x01, 0xCD, 0x4D, 0x70, 0x02, 0x11, 0x38, 0x44,
                                                 0x38, 0x30, 0x36, 0x41, 0x30, 0x42, 0x32, 0x37, 0x39, 0x31, 0x46, 0x45, 0x44, 0x32, 0x42, 
                                                 0x31, 0x32, 0x39, 0x46, 0x36, 0x59, 0x20, 0x32, 0x20, 0x20, 0x20, 0x20 };
            //加密码分两种情况，如果T+后面跟着的文字总数量小于10个字节时为7位，如果大于等于10个字节，则为8位
            //字符串加密，不同PID所取的 字符串截取规则不同。
            string before = Encoding.Default.GetString(cmd).ToUpper();
            // The encrypted code must be at least 22 ASCII characters, since bytes 13 to 34 of the
            // header are filled from it.
            string encyptStr = TravelSky2CommandEncrypt.GetEncryptCode(before, this.pidNumber);
            //以下为了系统编码不一致导致超出原有字符范围的字符做补充处理
            byte[] str = Encoding.ASCII.GetBytes(encyptStr);
            for (int i = 13; i < 35; i++)
            {
                cmdHeadandFoot[i] = str[i - 13];
            }

            // Short commands (under 10 bytes) are written twice plus the end byte, so 2n+1. For
            // example, n = 4 gives 9 extra bytes and a 51-byte packet. Longer commands take a
            // 10-byte prefix, the full text and the end byte, so n+11.
            int cmdHeadandFootLength = cmd.Length >= 10 ? 11 + cmd.Length : cmd.Length + cmd.Length + 1;
            byte[] result = new byte[cmdHeadandFoot.Length + cmdHeadandFootLength];

            // The 42-byte template goes first. The byte writes below for the length, the count
            // digits and the end marker depend on this layout.
            Array.Copy(cmdHeadandFoot, 0, result, 0, cmdHeadandFoot.Length);
            if (cmd.Length < 10)
            {
                Array.Copy(cmd, 0, result, cmdHeadandFoot.Length, cmd.Length);
                Array.Copy(cmd, 0, result, cmdHeadandFoot.Length + cmd.Length, cmd.Length);
            }
            else
            {
                Array.Copy(cmd, 0, result, cmdHeadandFoot.Length, 10);
                // Offset 52 is just after the 42-byte header and the 10-byte prefix. The last
                // byte, 52+n, is left for the 0x03 end marker.
                Array.Copy(cmd, 0, result, 46 + 6, cmd.Length);
            }

            //数量少于255时
            if (result.Length <= 255)
            {
                // Packets up to 255 bytes keep byte 2 as 0 from the template and put the whole
                // length in byte 3.
                result[3] = Convert.ToByte(result.Length);
            }
            else //数量大于255时
            {
                // Longer packets store the length big-endian in bytes 2 and 3, e.g. 300 gives 1
                // and 44. Convert.ToByte throws OverflowException once the length reaches 65536.
                int firset = result.Length / 256;
                int second = result.Length % 256;
                result[2] = Convert.ToByte(firset);
                result[3] = Convert.ToByte(second);
            }

            //指令字节数量
            switch (cmd.Length)
            {
                // Bytes 37 and 38 hold the command length as ASCII digits. Any length outside 1 to
                // 9 is written as "10".
                case 1:
                    result[37] = 0x31;
                    break;
                case 2:
                    result[37] = 0x32;
                    break;
                case 3:
                    result[37] = 0x33;
                    break;
                case 4:
                    result[37] = 0x34;
                    break;
                case 5:
                    result[37] = 0x35;
                    break;
                case 6:
                    result[37] = 0x36;
                    break;
                case 7:
                    result[37] = 0x37;
                    break;
                case 8:
                    result[37] = 0x38;
                    break;
                case 9:
                    result[37] = 0x39;
                    break;
                default:
                    result[37] = 0x31;
                    result[38] = 0x30;
                    break;
            }

            // The final byte is always the 0x03 end marker. This must come after the copies so
            // that it is not overwritten.
            result[result.Length - 1] = 0x03;
            return result;
            #endregion
        }

        /// <summary>
        /// 解析返回值
        /// </summary>
        internal byte[] ParseReceiveCommand(byte[] cmdAll)
        {
            //上级发送 4D 00 00 1B 02 11 38 44 38 30 36 41 30 42 32 37 39 31 46 45 44 32 42 31 32 39 46 36 59 32 20 20 20 20 
            //下级回 Y4F 00 01 00 00 ^ 00 53 01 0D 0D 31 ^ 46 4E 49 01 30 33 41 47 4F ^ 2E 30 30 20 20 32 33 2E ^ 30 1D 0D 30 35 ^ 21 46 1E 49 13 1E 18 10 31 34 5E 54 57 31 31 34 33 31 ^ 4B 4D 47 4C 30 33 30 33 E6 50 58 20 31 20 20 ^ 31 34 2E 33 30 20 20 34 35 ^ 20 20 36 20 D6 20 36 35 ^ 35 20 01 01 20 A4 4B 20 ^ 20 49 4E 46 e9 50 e6 0d 0e ^ 01 58 50 20 31 20 20 31 34 ^ 2E 33 0D 30 20 20 34 35 ^ 20 20 36 20 44 20 38 30 ^ 30 20 01 01 20 20 20 20 ^ 20 20 20 49 4E 46 e9 e9 58 50 ^ 20 31 20 20 31 34 2E 33 30 ^ 20 20 34 35 20 20 36 20 ^ 44 20 38 30 30 20 20 20 ^ 20 20 20 20 20 20 20 49 ^ 4e 46 e9 e9 e9 0D 1A 01 ^ 30 33 41 54 4f 30 0D 2E 30 ^ 30 20 20 32 33 0D 30 1D ^ 0d 0d 35 21 46 1E 49 13 ^ 1e 18 10 31 34 5E 54 0D 57 31 ^ 31 34 33 31 4B 4D 47 4C ^ 30 33 30 33 E6 50 58 20 ^ 20 20 45 38 31 38 32 38 ^ 37 33 31 35 30 38 38 33 ^ 36 33 33 31 20 20 20 20 ^ 20 20 38 35 31 30 31 34 33 ^ 20 31 34 37 33 20 20 20 ^ 20 20 4b 5d 46 64 57 62 ^
            //下级返回 49 00 01 00 00 4e 00 53 01 0d 0d 31 ^ 46 4e 49 01 30 33 41 47 4f ^ 2e 30 30 20 20 32 33 2e ^ 30 1d 0d 30 35 21 46 1e 49 ^ 13 1e 18 10 31 34 5e 54 57 31 31 ^ 34 33 31 4b 4D 47 4C 30 33 30 ^ 33 e6 50 58 20 31 20 20 38 35 ^ 20 20 20 31 35 30 30 20 20 20 20 ^ 20 20 20 20 20 20 20 20 ^ 01 01 20 20 20 20 20 20 ^ 20 20 49 4e 46 e9 50 e6 34 ^ 01 58 50 20 31 20 20 20 20 ^ 20 20 20 20 20 20 20 20 ^ 20 20 20 20 20 20 20 32 ^ 35 30 30 20 01 01 20 20 ^ 20 20 20 20 20 20 20 49 ^ 4E 46 e9 e9 e9 0D 1A 01 30 33 ^ 41 54 4f 30 0D 2e 30 30 ^ 20 20 32 33 0D 30 1D 0D 0D ^ 35 21 46 1E 49 13 1E 18 ^ 10 31 34 5E 54 0D 57 31 31 34 ^ 33 31 4B 4D 47 4C 30 33 30 33 ^ E6 50 58 20 20 20 45 38 31 38 ^ 32 38 37 33 31 35 30 38 38 33 ^ 36 33 33 31 20 20 20 20 20 ^ 20 38 35 31 30 31 34 33 20 ^ 31 34 33 32 20 20 20 20 20 ^ 4B 4B 4D 47 4C 30 33 30 33 ^
            //如果是超结果15屏的，则是从xyy=xyy这里结束。

            if (cmdAll.Length < 20)
            {
                // Replies under 20 bytes are treated as failures. An empty reply means the wait
                // timed out. Other short replies are reported as their byte values.
                if (cmdAll.Length == 0)
                {
                    throw new EtermConnectorException("等待缓存中的命令超时");
                }
                throw new EtermConnectorException("通讯状态：" + GetByteStr(cmdAll, cmdAll.Length));
            }
            string whole = Encoding.Default.GetString(cmdAll);
            // If nothing matches, the Match value is empty, so the method returns an empty array.
            Regex rex = new Regex(@"(?<=\x49\x00)....*", RegexOptions.IgnoreCase);
            //针对特殊符号Y4F进行匹配
            string output = rex.Match(whole).Value.Replace("\0", " ").Replace("^", "^\r\n").TrimEnd();
            if (output.EndsWith("^"))
                output = output.TrimEnd("^".ToCharArray());
            output = output.TrimEnd('\x10');

            // The busy notice is stripped so that any screen content around it is still returned.
            Regex regex = new Regex(@"\*\^\|BUSY\(1\) - TRY LATER", RegexOptions.IgnoreCase);
            if (regex.IsMatch(output))
                output = regex.Replace(output, "");

            // Every match keeps its own text and is followed by a line break.
            Regex regex1 = new Regex(@".*([\d][\.])([\d]*)[*].*[a-z]|.*([\d]*[\.][\d]*)[*]|.*([\d]+)[*]", RegexOptions.IgnoreCase);
            if (regex1.IsMatch(output))
                output = regex1.Replace(output, "$0\r\n");

            output = output.Replace("\n&^", "\r\n");

            return Encoding.Default.GetBytes(output);
        }
        /// <summary>
        /// 设置PID
        /// </summary>
        internal string PidNumber
        {
            // Write-only; it is read only when building the encrypted header.
            set { pidNumber = value; }
        }
    }
}
