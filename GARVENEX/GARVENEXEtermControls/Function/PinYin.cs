/*
 * Converts Chinese text to upper-case pinyin, either as full spellings or as one initial letter
 * per character, using two static tables. Both public methods walk the input one char at a time
 * and pass each char to GetSinglePinYin. That method encodes the char with code page 936 and uses
 * the two resulting bytes as a row and column into pinYinIndex. The number found there is a
 * one-based position into pinYins, which gives the spelling. The methods only read the tables and
 * keep no state between calls, so calls can happen in any order. The one character handled outside
 * the tables is "〇", which maps to "ZERO".
 */
using System;
using System.Text;

namespace GARVENEX.GARVENEXEtermControls.Function
{
    /// <summary>
    /// 获取汉字的拼音
    /// </summary>
    public static partial class PinYin
    {
        //勿去重
        private static int[,] pinYinIndex = new int[,] {
            {45217,45253,45761,46318,46826,47010,47297,47614,866,1156,
              1616,3849,3638,3863,4845,4886,5181,5414,5511,5580,
              5744,5747,6755,7007,45397,7976,8018,8258,9324,9613}, {47934,10550,10813,11316,11622,11665,11963,
              12266,12777,12849,12954,13447,13678,13811,13885,13917,13916,14223,14517,14651,
              15149,15259,15552,32766,16125,16260,16532,16729,16913,17265}, {17293,17355,17450,17740,17861,17916,18127,18313,18480,18592,
              18686,18834,19385,19641,19743,20024,20108,20386,20530,20917,
              21099,21251,21660,21876,22005,22177,22452,22638,22768,22953},  {23154,23380,23611,23854,24042,24332,24538,24673,24810,25103,
              25259,25511,25578,25912,26071,26257,26475,26657,26926,27270,
              27372,27709,27872,28205,28355,28539,28687,28888,29082,29270}, {29535,29786,30042,30288,30586,30737,31045,31214,31406,31597,
              31799,32023,32346,32400,32603,32913,33226,33499,33636,33875,
              34045,34299,34419,34684,34822,35203,35458,35537,35864,35896}, {36287,36552,36664,36705,36965,37253,37368,37598,37846,38089,
              38479,38750,38951,39324,39598,39851,40140,40439,40948,41234,
              41639,41466,41947,42297,42500,42714,42905,43166,43403,43935}, {44279,44516,44743,44929,45190,45425,45628,45896,46098,46304,
              47044,47318,47770,47955,48273,48524,48939,49078,49232,49916,
              50022,50203,50405,50680,50947,51177,51564,52028,52255,52579}, 
              {52785,52960, 0,  0,  0,  0,  0,  57904,58453,59793,
              60315,60447,60902,61515,62105,62356,62450,63064,63261,64937,
              65418,65627,65761,66165,66592, 0,  0,  0,   0,  0}  };

        /// <summary>
        /// GetSinglePinYin looks spellings up by position (table value minus one), so an entry's
        /// place in the array, not its text, ties it to its characters. That is why repeated
        /// spellings such as "QIE" or "NING" stay as separate entries: removing one would shift
        /// every later position, and characters would map to the wrong spelling. Every entry is
        /// non-empty, which GetPY relies on when it takes the first letter.
        /// </summary>
        private static string[] pinYins = new string[]{ "PEI","QIE","QIE","CHAO","XIAN","XIANG","CHEN","DIAO","DONG","SHE",
                                                         "JIA","TANG","HU","ZHI","CHI","FEI","YU","ZHAI","BIAN","GAN",
                                                         "TIAN","HAO","XING","JIE","HUN","XU","TANG","ZI","BEN","XI",
                                                         "PO","GU","PO","PU","LIAN","SUO","E","KA","KE","TUO",
                                                         "TUO","NUO","ME","MO","SUO","NIE","DI","JU","NING","NING",
                                                         "NAI","QIE","JI","ZHAO","PI","ZHUI","TA","LA","SA","NIE",
                                                         "MIE","SA","NE","PAN","BA","LI","PO","PIE","MIE","LIAO",
                                                         "DA","LAI","SA","HUA","CUO","DIE","DIE","NUO","KAI","A",
                                                         "KANG","ZUO","QIE","MA","ZHUI","PA","KOU","DA","QIA","C",
                                                         "MO","SUO","DIE","DIE","KOU","CUO","LU","KUN","SHI","NIE",
                                                         "KOU","LE","SA","RONG","SU","SOU","SU","LA","CUO","XIE",
                                                         "RONG","GU","SU","RONG","NIE","LUO","E","DUO","DUO","NUO",
                                                         "QIE","ZI","NA","YAN","SE","GAO","E","YAN","CHAN","YIN",
                                                         "BEI","CHEN","YUE","ZONG","ZANG","ZANG","ZHUO","DUN","GU","NIE",
                                                         "LE","LE","MO","F","LEI","F","LUO","LU","LU","LV",
                                                         "LUO","MIE","SHAI","LV","XIE","NI","MIE","BI","JIA","DING",
                                                         "MO","E","TIAO","JING","CHING","BAO","BEI","ZHAI","JIA","LU",
                                                         "E","NIE","NIE","MO","TIAN","TIAN","GU","GUI","HAO","HE",
                                                         "HE","QIE","KUI","YU","MO","SO","GE","YAN","BIE","MEI",
                                                         "GE","KE","LING","SHA","NAO","DIAO","SHENG","DING","ZHI","ZHUO",
                                                         "SHEN","GUO","HONG","QING","HUI","YI","YO","ER","CUO","SHE",
                                                         "TOU","HE","RU","A","PEN","NA","GOU","ZHAI","CHI","NA",
                                                         "JIA","NING","GUI","A","YUN","QIE","KA","QIE","AI","RONG",
                                                         "DU","ZAO","QIE","HEI","REN","KOU","QING","QIE","BEI","NAI",
                                                         "ZHONG","HUA","MEI","NIE","XU","XIAO","RU","YOU","CHUI","MI",
                                                         "RU","GAN","ZI","YOU","TAO","A","NIE","REN","JIU","XI",
                                                         "HONG","E","FU","ER","DI","GUN","DOU","YANG","DN","REN",
                                                         "YUAN","QU","ZUO","RAN","SHEN","NIE","POU","CHI","LAN","MO",
                                                         "THE","JING","NIE","DIAO","YUE","WO","WO","SHUN","MI","E",
                                                         "LE","CHE","WEI","JIA","MIAO","YIN","MA","CHI","CHI","ZI",
                                                         "BING","HUAN","XIE","TA","GONG","HUA","MI","BI","YING","YING",
                                                         "BA","ER","REN","YING","WA","WA","SHENG","XING","TA","TANG",
                                                         "QIN","KUO","KUO","HAI","SHI","DUN","WAN","ZHU","CHI","CHI", 
                                                         "FU","YA","SONG","SHA","HONG","YIN","JIAN","WEN","TING","NEN",
                                                         "A","MEI","NV","SHEN","XI","XING","ZHU","TING","HUA","MANG",
                                                         "KE","GE","WU","EN","XI","MA","E","PA","YAN","NA",
                                                         "GU","YA","WA","BEN","LV","GA","HA","NIE","QIE","NAI",
                                                         "CHA","WA","MI","GA","DENG","JI","LIAO","GA","HAN","BAO",
                                                         "YA","KA","X","GA","É","HA","HAI","HOU","YAO","MI",
                                                         "GUO","MEO","KE","NIE","HE","MA","ZHI","E","KA","LE",
                                                         "LI","SE","SE","SE","DE","BEN","QIE","LU","LU","NV",
                                                         "KO","L","LE","DIAN","LING","ZHAO","TIE","QIE","BA","WA",
                                                         "YUAN","ZHU","YA","YA","NIE","GA","GUO","NIE","LEI","MIE",
                                                         "FA","BIAO","DI","GAI","LIAO","LIAN","BA","YU","MAO","MO",
                                                         "CHU","KUI","NING","HONG","ONG","LE","SHANG","LIAO","TA","LIAO",
                                                         "HOU","SH","NIE","NIE","XING","YAO","DIE","XU","NV","WEN",
                                                         "MEI","MANG","ZHONG","WANG","TE","KUI","WEI","LUO","NAI","QI",
                                                         "YIN","YAO","KUI","QUE","CHUAI","NIE","NIE","XUN","WEI","O",
                                                         "NO","LOU","S","LOU","YA","LING","LIAO","S","HU","N",
                                                         "P","JIE","JIAO","JIAO","M","CHUAI","HUI","SHA","SUO","DONG",
                                                         "JIAO","LIAO","JIAO","XIAN","XIE","GONG","J","CH","YAN","QIAO",
                                                         "JUN","KEN","PIAN","LA","JIAO","CHUO","YN","QIU","HE","LUO",
                                                         "Q","TAN","CHN","HONG","JIU","GOU","QUN","QIA","RO","NAO",
                                                         "J","P","GOU","MENG","LNG","GAI","NUE","BA","HUAI","KU",
                                                         "PI","GU","HE","KUANG","A","NG","BEI","GU","NIAO","WU",
                                                         "ZHE","YU","ZHE","LOU","PI","SAO","CHI","KUAN","RI","WA",
                                                         "YN","QIA","P","P","YAO","PN","SHNG","SO","SU","G",
                                                         "HN","E","TO","WN","LOU","LING","SAI","LIAN","JI","WA",
                                                         "RAN","P","P","SA","QIANG","SHNG","YIN","TO","SE","QIE",
                                                         "YA","YIN","NO","ZHA","JI","REN","DIAN","XIAN","JNZ","SO",
                                                         "ZHA","PIN","PIN","HNG","XUN","DOU","NNG","MIN","ZO","SAI",
                                                         "LIN","HAN","TAO","NI","XIAN","X","LI","YI","DIAO","RAN",
                                                         "N","B","N","N","HAI","S","E","CI","M","H",
                                                         "YNG","XIE","NI","DIAN","JN","JING","DO","BI","SOU","QUE",
                                                         "TUO","NIAN","XUN","NI","JN","TOU","K","JIANG","K","LE",
                                                         "WO","QING","SHENG","MING","YIN","ZHI","WA","WN","LOU","XNG",
                                                         "JIAO","Y","WNG","LI","LIAO","ZHI","LENG","CHU","SH","LEI",
                                                         "FN","U","WNG","LING","MG","JU","PIE","GU","BO","TOU",
                                                         "T","JI","YU","N","KE","JU","SHU","JN","YAO","Z",
                                                         "FU","DI","JIAN","GUO","YIN","H","XN","XU","WU","ZHA",
                                                         "QIU","LUO","P","C","H","TI","JUE","XIN","L","GU",
                                                         "CHUAI","ZH","NENG","RONG","TUAN","JING","PING","QIN","LIN","NING",
                                                         "NING","ZH","DN","TUN","NE","CI","XI","WANG","JI","BA",
                                                         "WO","KE","DU","SH","HAN","QI","YA","JIE","ZHA","BEI",
                                                         "TA","KUANG","FU","KUI","HE","BO","YUN","NI","WAN","WEI",
                                                         "SUO","GAN","O","NAN","MAI","N","FU","LE","DAI","ZHI",
                                                         "KUA","KN","X","M","DING","OU","SH","Y","NV","K",
                                                         "L","B","HAN","YU","XIE","X","JING","SHU","SHU","SHU",
                                                         "XU","KU","XN","SONG","DN","FN","FN","CH","A","HAN",
                                                         "HE","KAI","X","HU","GU","OU","C","KU","K","JIANG",
                                                         "GU","DIE","WAN","BU","ZHI","ZHEN","GU","HE","QIE","MI",
                                                         "JU","SU","SOU","HT","ES","SUO","X","L","LE","FA",
                                                         "KU","J","CHN","DIN","XI","DAI","BO","WEI","RU","PING",
                                                         "ZH","WA","TA","NI","TNG","LNG","SENG","NNG","P","GN",
                                                         "N","QIAN","JI","QIN","MN","DI","LI","ZHAI","YU","E",
                                                         "M","DENG","PI","NI","LI","DING","GU","MAI","NIU","A",
                                                         "JNG","LUN","L","KAI","GN","LUO","MO","YU","OU","QIA",
                                                         "G","DI","SAI","YA","PIAO","HU","TU","XING","GN","LUO",
                                                         "QIN","MA","M","NIAO","SH","L","LNG","K","SH","GU",
                                                         "J","GAN","ZH","CHI","N","MI","T","J","F","TI",
                                                         "JIA","XU","HAI","OU","QN","ZHI","NG","MI","QIN","YO",
                                                         "KU","TING","CHAI","NE","NI","NGO","EI","E","YNG","YU",
                                                         "XIAO","L","CU","QIN","KU","B","BI","E","BU","JIAN",
                                                         "YNG","QI","CH","ZHU","KUA","LU","JIAN","BAI","JI","LIU",
                                                         "ZI","ZONG","YO","SONG"
                                                       };


        /// <summary>
        /// 获取字符串拼音
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPinYin(string chrstr)
        {
            // The result is built by repeated +=, which creates a new string for every character,
            // so the work grows with the square of the input length.
            string Pinyin = "";
            char Chstr;
            // The loop steps through UTF-16 char values, so each Chinese character in the Basic
            // Multilingual Plane is one step. A null argument makes foreach throw
            // NullReferenceException, and an empty string returns "".
            foreach (char tempchar in chrstr)
            {
                Chstr = tempchar;
                // Full spellings are joined with no separator; for example "〇〇" yields "ZEROZERO".
                // A character that cannot be looked up throws inside GetSinglePinYin, which
                // abandons the whole string rather than skipping that character.
                Pinyin += GetSinglePinYin(Chstr.ToString());
            }
            // Every piece already comes back upper case from GetSinglePinYin, so this call leaves
            // the letters as they are.
            return Pinyin.ToUpper();
        }

        /// <summary>
        /// 获取字符串首字母
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPY(string chrstr)
        {
            // This is the same walk as GetPinYin but keeps one letter per character, so the output
            // always has as many chars as the input. For example "〇〇" gives "ZZ".
            string Pinyin = "";
            char Chstr;
            foreach (char tempchar in chrstr)
            {
                Chstr = tempchar;
                // This takes character 0 of the spelling, which works because "ZERO" and every
                // pinYins entry have at least one letter. A multi-letter onset such as "ZH" or
                // "CH" therefore shrinks to its first letter, "Z" or "C". Any exception from the
                // lookup stops the whole string here as well.
                Pinyin += GetSinglePinYin(Chstr.ToString())[0].ToString();
            }
            // The letters taken from GetSinglePinYin are already upper case, so this step does not
            // change them.
            return Pinyin.ToUpper();
        }

        /// <summary>
        /// Maps one character, passed as a one-char string, to its upper-case spelling. The code
        /// page 936 bytes must number at least two. The first byte selects a row counted from 129
        /// and the second a column counted from 64. Because pinYinIndex is 8 rows by 30 columns,
        /// only lead bytes 129 to 136 with trail bytes 64 to 93 fall inside it. Other byte values
        /// throw IndexOutOfRangeException instead of returning a spelling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetSinglePinYin(string singleChr)
        {
            string Pinyin = "";
            // "〇" is checked before encoding and returns "ZERO" at once, so it never reaches the
            // byte arithmetic or the tables.
            if (singleChr == "〇")
                return "ZERO";
            // Code page 936 is the Simplified Chinese code page, in which a Chinese character
            // encodes to a lead byte followed by a trail byte. A plain ASCII character such as a
            // letter, digit or space encodes to a single byte. In that case ChrByte[1] does not
            // exist and the next line throws IndexOutOfRangeException.
            byte[] ChrByte = System.Text.Encoding.GetEncoding(936).GetBytes(singleChr);
            // Worked example: lead byte 130 and trail byte 70 give row 130 − 129 = 1 and column 70
            // − 64 = 6, the seventh value in the second row. Lead byte 137 gives row 8 and trail
            // byte 94 gives column 30, and both are past the end of the table.
            int Index = pinYinIndex[ChrByte[0] - 129, ChrByte[1] - 64];
            // Table values are one-based, so a value n selects pinYins[n − 1]. A value of 0 gives
            // index −1, and a value larger than the length of pinYins runs past its end; both
            // throw IndexOutOfRangeException.
            Pinyin = pinYins[Index - 1];
            // Table entries are already upper case, so this returns the entry unchanged; a
            // non-ASCII entry such as "É" also stays as written.
            return Pinyin.ToUpper();
        }
    }
}
