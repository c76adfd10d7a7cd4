/*
 * Converts a string to upper-case pinyin by encoding it with Config.telsanoEncoding and reading each
 * two-byte code as a lead byte and a trail byte. Those bytes index the shared pinYinIndex table,
 * whose 1-based entries select a spelling from pinYins. GetPinYin and GetPY return whole spellings
 * or first letters. The PuTong variants look for one special text and write a fixed replacement
 * for table entry 508 instead of its spelling. Both static tables must be filled before any method
 * is called, and each character must encode to exactly two bytes.
 */
using System;
using System.Text;

namespace GARVENEX.CommonFunction
{
    /*
     拼音模块
     */
    public sealed partial class PinYinHelper
    {
        /// <summary>
        /// 拼音表索引
        /// </summary>
        static int[,] pinYinIndex;

        /// <summary>
        /// 获取拼音数组
        /// </summary>
        static string[] pinYins;

        /// <summary>
        /// 获取汉字字符串的拼音, 并连成字符串
        /// </summary>
        /// <param name="chrstr">汉字字符串</param>
        /// <returns>所有汉字连成字符串</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetPinYin(string chrstr)
		{
			byte[] bytes = Config.telsanoEncoding.GetBytes(chrstr);
			string strGBK = "";
			for (int i = 0; i < bytes.Length; i += 2)
			{
				// Lead byte 129 maps to row 0 and trail byte 64 maps to column 0, so the pair 0x81
				// 0x40 reads pinYinIndex[0, 0].
				int idx = pinYinIndex[bytes[i] - 129, bytes[i + 1] - 64];
				// Table entries are 1-based, so an index of 1 selects pinYins[0].
				strGBK += pinYins[idx - 1];
			}
			// Upper-casing happens once on the joined result, so every returned spelling is
			// capitals.
			return strGBK.ToUpper();
		}

        /// <summary>
        /// 获取汉字字符串的拼音(特殊字符（这个字符串此时包含了* ， ? 等）拼音获取不出来的情况下不用拼音缩写的方式),并连成字符串
        /// </summary>
        /// <param name="chrstr">汉字字符串</param>
        /// <returns>所有汉字连成字符串</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPinYinPuTong(string chrstr)
        {
            byte[] bytes = Config.telsanoEncoding.GetBytes(chrstr);
            string strGBK = "";

            // Entry 508 is checked only when the input contains the special text; otherwise this
            // loop gives the same result as GetPinYin.
            if (chrstr.Contains(Strings.Decrypt(87774)))
            {
                for (int i = 0; i < bytes.Length; i += 2)
                {
                    int idx = pinYinIndex[bytes[i] - 129, bytes[i + 1] - 64];
                    // Entry 508 appends the fixed replacement text rather than pinYins[507].
                    if (idx == 508)
                        strGBK += Strings.Decrypt(87782);
                    else
                        strGBK += pinYins[idx - 1];
                }
            }
            else
            {
                for (int i = 0; i < bytes.Length; i += 2)
                {
                    int idx = pinYinIndex[bytes[i] - 129, bytes[i + 1] - 64];
                    strGBK += pinYins[idx - 1];
                }
            }
            return strGBK.ToUpper();
        }

        /// <summary>
        /// 获取拼音首字母
        /// </summary>
        /// <param name="chrstr">汉字字符串</param>
        /// <returns>所有汉字连成字符串</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPY(string chrstr)
        {
            byte[] bytes = Config.telsanoEncoding.GetBytes(chrstr);
            string strGBK = "";
            for (int i = 0; i < bytes.Length; i += 2)
            {
                int idx = pinYinIndex[bytes[i] - 129, bytes[i + 1] - 64];
                // Only the first character of each spelling is kept, so three characters give a
                // three-letter code.
                strGBK += pinYins[idx - 1][0].ToString();
            }
            return strGBK.ToUpper();
        }

        /// <summary>
        /// 获取拼音首字母（特殊字符拼音获取不出来的情况下不用拼音缩写的方式）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPYPuTong(string chrstr)
        {
            byte[] bytes = Config.telsanoEncoding.GetBytes(chrstr);
            string strGBK = "";

            if (chrstr.Contains(Strings.Decrypt(87774)))
            {
                for (int i = 0; i < bytes.Length; i += 2)
                {
                    int idx = pinYinIndex[bytes[i] - 129, bytes[i + 1] - 64];
                    if (idx == 508)
                        strGBK += Strings.Decrypt(87796);
                    else
                        strGBK += pinYins[idx - 1];
                }
            }
            else
            {
            // This initials loop runs only when the check above did not find the text, and it also swaps
            // entry 508 for its replacement text.
            for (int i = 0; i < bytes.Length; i += 2)
            {
                int idx = pinYinIndex[bytes[i] - 129, bytes[i + 1] - 64];
                if (idx == 508)
                    strGBK += Strings.Decrypt(87796);
                else
                    strGBK += pinYins[idx - 1][0].ToString();
            }
            }
            return strGBK.ToUpper();
        }
    }
}
