/*
 * Decrypts data in 8-byte blocks using two tables of 32-bit words that the static constructor
 * parses once from the hex text held in this class. The string overload decodes Base64, runs the
 * byte overload, and turns the result into text. The byte overload splits each block into two
 * 32-bit halves and hands them to OneDecrypt. OneDecrypt runs 16 rounds, each mixing one word of
 * the short table with four lookups into the long table, then masks both halves with two more
 * long-table words.
 */
using System;
using System.Text;

namespace GARVENEX.CommonFunction
{
  public  class PrintDecrypt
    {
        /// <summary>
        /// OneDecrypt reads digital at indexes 1 to 1024 and at 0x401 and 0x402, and reads stack
        /// only at indexes 15 down to 0.
        /// </summary>
        static uint[] digital, stack;
        static string digitalS, stackS;
        static PrintDecrypt()
        {
            digitalS = @"
307762F0 981187CC 677D1C21 32A2FE17 
78B0D727 DC8548F9 EE4BDBD2 3214CB1E 
66F53A71 F6E04F08 71A7C531 870D4BBB 
7D581695 8EF9A2A5 C37CEE80 50E178DC 
88C37585 0149391A B488A274 99263274 
36045EB8 84CEA7BE F4F7D189 3BBC1B2 
2F338E07 E20DED66 BF6984B4 E0E09A1B 
5148E204 B5AE5155 5EACDE27 14B3271D 
3B7CD6AD F2675AA0 B1333AEE 6E546DA7 
B6DB21E8 70FD1343 2C544142 FC9CA37D 
CFB3F6E1 EB284300 B67A7BCE CEF335FD 
D8E76F38 76F09D5F 6B9C99FD 56ABFBF4 
37228C2A CB0003D7 C21FB148 482DA3BF 
4B615C0F 458F788F 214F95FA 9EF6DC77 
A9147243 3D609ACD FD493CBC AD1F7E51 
5976B9CE E5187520 6EE3AEC1 C942ADCF 
21891FF1 50EDCF5C 7C9257C0 52181378 
6BAB6D23 483F440C 79B2000C B25BC7D0 
24A626F8 F66433AD 8DC48E6C C24BE85 
988A5598 107D7A51 4B58D721 59E8A94D 
7D0A4C86 5D8C0BE0 21FB27A6 E4A6775 
6439334E E9148CB3 C200271C 4181B1D9 
284C5F02 913F7813 4C1E0E4B 151308A3 
8EEC3FE7 8E5D812C 39E6DFCE FAFB103B 
8E4D479A 1A268F5E E98C25B7 E396EC1C 
217E75B3 92217F1E DB4C6414 C77400D5 
3FD0BD21 6F03CB09 3FF61D82 CA1D01C9 
679DCEE1 BEA5F8D6 6ABD418E 909BC283 
49A8E210 39A5AB4 98C07697 9816AE20 
61779DA2 9DA50C69 22843E93 1EE8655B 
16C0F071 7C36094D E5C9A980 DE44C2AE 
CA584862 FC45B50A 103F055F 780B874 
32A3E248 AF631752 8C1BB60E F89C9349 
5844CEFC 9DE1DA90 D800536d 87F6CA7 
341275F1 A53A70C1 77084BDD B3956F61 
2815A1E2 88C516DA F764C262 8D1CB8B1 
FE6A92A4 25F75A83 C3E2F95B FD6C084 
38D89DF0 B1801BE CABAC350 F21375E 
EEB066DA 81585F7E 5E6F799F FBAE57A9 
CEFCC3D3 C2F9484F A2C53B21 CDFF35A5 
BE100272 8B5D298F BEF7ACA7 B0E5C65 
45E83F81 2434097E 6077FC99 783CBC35 
4A2E57F5 FE75F4EA C231D0FA 9EB3C37 
756AC0B8 1E5D8B93 907E7D52 8D309693 
3A304A64 99A7B09D AD879442 C6E446D3 
A32C566A 2F9EAC4A 669F4B45 43AB6BBE 
CCEDFC9C CBA8BE71 C6F1F0B1 8707482B 
16254B89 4C7DF200 9D92A96A 5E37AFFD 
E227BDD2 2701057F FFD2BA18 4B1A15A7 
A110BE2D DE46BE4D 8EF33096 3AE84D42 
D72414ED 4C6A893A EDD8BA1B 5917DCCD 
3939C736 5EB742E3 AC0B49CF 5486680B 
9BA5FB1F 3D0DB1C0 F0DC7256 3E8D97B3 
E6390B4 ED63EBEE C10C428F C044F9F2 
18523925 C66A312B B33FB7DA 4F747684 
5C56F469 45028AC6 E2739058 3759B04B 
C69600FD CAC578BA 2A1B12A1 FDE57193 
469AB005 4A020B27 4A5C61F3 1636B61 
E59605DE B4B93EB 6A0B79EB EDB4BDEA 
C33842AE 1C53190D A26607X6 937D79ED 
1F390862 B4A929D7 2C72220F 180CB35B 
87D14F46 836F7704 8A896F65 C2F9040 
1C25F49F 7FB9EDA1 CCD60129 261362A9 
4DA8BB8F 2D2DE110 9DBC06F5 A54DA020 
7E2451C 78D297FB C47C66D0 ED7D67A9 
D168E7A 3A06D700 DD29DD90 3D7C1D7F 
B583962 76EC91F A4DF78F 4C7E9A17 
E388C7DC 4E3C34C4 B34232F4 97C9B14F 
7A5BF062 5E224CE4 C606CF1B 622EF0E4 
AF42155C FE0AA762 7A596C9 8B97C138 
D69B5F7 4AD22B2C 7A52EA64 5154F69A 
E85EA2A 17883182 98CD53F5 C78831A1 
5E968E86 D065B032 63711478 EA717D2D 
53085C94 2C4FDB44 8AAEFB37 E6F02692 
4EC61084 C6E3D5EC CFF18DAB 2E068DD4 
4CD65F87 1CC11FA7 B04B5208 5DC96206 
BC87EC4 F5251011 F89C8968 E41104A1 
7F76F6CF EA1C95AE 683E0AC3 9D4D4379 
9B37A154 282B9A2D 97761C3C 21433187 
7EE81441 38A05297 33E97B02 C7E175C0 
E56C31C5 C06FEEB9 C32535A6 C4ADC398 
591BB08A F3F0325E D580BF47 1A499923 
B309A883 8F1A6C63 F3539E19 819BC276 
BA29E195 4BDC42D0 2A468100 E06D5701 
298BF416 12AF7916 73889BEB 3FB13E73 
3EFC952C 220F6B12 BBE18651 65F0D119 
84572509 452CD1F6 76A0D5E8 EBD294DF 
D8F750B0 78F2E3E1 AF01115C 509181B7 
E1DEA667 B7F6F64E AB892464 868F701A 
D311CBCB 2B2139C1 893B2D73 154FC35D 
CD8E98DE 26A5F17B F5907CB4 B0D37194 
3058D30E 1883336E CC9A6739 2A3A3B3A 
ED24A8A6 932654EA 8855E0C0 C5892D9D 
B3A7DBE9 5D7336B6 69DE1E4F 897385E3 
D200E695 35F38484 B7F13477 5BA03242 
677A1E63 11520402 73911B3E 193B54FD 
B50696C4 BF8D93F4 836B388D D5B03D12 
7C80BF2A C66DE577 F08F17D0 15BBFBC7 
2113C3E 55BE812E 357084CF B03BFC49 
DAB3C730 15B5C781 3DC2611E A5732C40 
63A8DC61 53AF47B3 6E4B9B95 4A6BB3EC 
7147D660 3F37E2F0 728194BD 7B908C54 
AE844CEC 171B2D9F 3CB9C767 7759D724 
7D8B7F86 B0E5F98C 51E3E653 1329BA7F 
624C6B93 8DA6BB87 C1FC5EA5 333488FC 
728E14E4 CA1BDCC9 615B2668 9039C2C2 
394B3E78 274B3565 9F4A94A0 49845C94 
DD588F49 D81019E1 B3E51D74 251A8926 
DEA5F477 8C65D534 F880810A 69861632 
FD8591C6 4170338C D76BA256 3CAD213 
4307BC64 9BD945A2 B8E95569 48841DE6 
37473450 382557A9 92F09D4 74F35009 
70989E4A F9572A95 46437BF 283EC1BD 
63C02BD8 43D937B3 2ABA578D 7631B29B 
4967C201 474170C2 73FD2CB6 71E8E252 
95A8FE00 96F4EFA0 DF81144F F2A93A21 

";
            stackS = @"
76F4DB05 
F2E00B54 
9F94172B 
C01B9223 
76BF129F 
A1AF212C 
00C44139 
9511FBC5 
1FA0E8E0 
D904A050 
003FC1EE 
03B2B40E 
CFC08331 
6CA4E2AE 
C3C20EFF 
FByF0B8B 
2AAE705E 
02301CA6 
2C28EC67 
E3979123 
29E88384 
3C96FC49 
43CE7F7D 
157F57D7 
4C00E860 
7A36D1D3 
0206F0B4 
7D2F4EEC 
3041E39F 
2D012130 
FC119A98 
";
            // Both tables are built here, once per application domain, before any static member
            // can run; if parsing throws, every later use of the type fails with
            // TypeInitializationException.
            GetStack();
            GetDigital();
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="beDecrypt">需要解密的byte</param>
        public static byte[] Decrypt(byte[] beDecrypt)
        {

            // The result has the input's length, but only whole 8-byte blocks are decrypted, so
            // trailing bytes stay zero: 20 input bytes give 2 blocks (bytes 0 to 15) and bytes 16
            // to 19 remain 0. An empty array gives an empty result.
            byte[] resultByte = new byte[beDecrypt.Length];

            //循环解密
            for (int i = 0; i < beDecrypt.Length / 8; i++)
            {
                //得到需要解密的4字节 
                byte[] a1 = new byte[4];
                byte[] a2 = new byte[4];

                // Bytes 4 to 7 of the block become the first argument (EAX) and bytes 0 to 3 the
                // second (ECX); BitConverter reads them in machine byte order.
                Array.Copy(beDecrypt, i * 8 + 4, a1, 0, a1.Length);
                Array.Copy(beDecrypt, i * 8, a2, 0, a2.Length);

                uint msg1 = BitConverter.ToUInt32(a1, 0);
                uint msg2 = BitConverter.ToUInt32(a2, 0);

                //每次解密8字节
                byte[] r = OneDecrypt(msg1, msg2);
                // OneDecrypt always returns 8 bytes, which are written back to the same block
                // position the input came from.
                Array.Copy(r, 0, resultByte, i * 8, r.Length);

            }

            return resultByte;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="base64Str">需要解密的字符串</param>
        public static string Decrypt(string base64Str)
        {
            // Convert throws FormatException if the text is not valid Base64.
            byte[] beDecrypt = Convert.FromBase64String(base64Str);
            byte[] result = Decrypt(beDecrypt);

            // Encoding.Default depends on the machine's settings, so the same bytes can yield
            // different text on another system; zero padding left by the byte overload becomes
            // '\0' characters.
            return Encoding.Default.GetString(result);
        }

        /// <summary>
        /// Splits the literal at carriage returns, trims each row, and breaks it at spaces. It
        /// builds each word from four space-separated parts in reverse order and parses it as base
        /// 16. The array is sized at four words per row.
        /// </summary>
        private static void GetDigital()
        {
            var digitalArr = digitalS.Split('\r');

            uint[] a = new uint[digitalArr.Length * 4];
            int j = 0;
            foreach (string s02 in digitalArr)
            {
                var s01 = s02.Trim();
                var s03 = s01.Split(' ');
                for (int k = 0; k < 4; k++)
                {
                    string s04 = s03[k * 4 + 3] + s03[k * 4 + 2] + s03[k * 4 + 1] + s03[k * 4];
                    a[j++] = Convert.ToUInt32(s04, 0x10);
                }
            }
            digital = a;
        }

        /// <summary>
        /// Produces one word per carriage-return-separated segment, trimmed and parsed as base 16,
        /// so the array length equals the segment count.
        /// </summary>
        private static void GetStack()
        {
            var stackArr = stackS.Split('\r');
            uint[] a = new uint[stackArr.Length];
            int j = 0;
            foreach (var s01 in stackArr)
            {
                string s04 = s01;
                s04 = s01.Trim();
                a[j++] = Convert.ToUInt32(s04, 0x10);
            }
            stack = a;
        }

        /// <summary>
        /// 一次解密8字节
        /// </summary>
        /// <param name="EAX">初始解密密文高4字节</param>
        /// <param name="ECX">初始解密密文低4字节</param>
        private static byte[] OneDecrypt(uint EAX, uint ECX)
        {
            // tag and pos carry the two halves from round to round; from round 1 on, ECX takes the
            // previous pos and EAX the previous tag, so the halves swap each round.
            uint tag = 0;
            uint pos = 0;
            uint tmp = 0;

            for (int i = 0; i < 16; i++)
            {
                tmp = ECX;
                if (i > 0)
                {
                    ECX = pos;
                    EAX = tag;
                }

                // The short table is consumed backwards, stack[15] in round 0 down to stack[0] in
                // round 15, and the mixed value is kept in tag as the next round's EAX.
                ECX = stack[15 - i] ^ ECX;
                tag = ECX;
                // The four bytes of ECX, low to high, index four 256-word sections of digital at
                // offsets 1, 257, 513 and 769; for ECX = 0x11223344 the lookups are digital[69],
                // digital[308], digital[547] and digital[786].
                tmp = ECX % 256;
                uint tmp1 = (ECX / 256) % 256;
                uint tmp01 = digital[tmp1 + 257];
                uint tmp02 = digital[tmp + 1];
                // uint addition wraps modulo 2^32, so the sum of two table words never overflows
                // into an exception.
                tmp1 = tmp01 + tmp02;
                tmp = (ECX / 65536) % 256;
                uint tmp03 = digital[tmp + 513];
                tmp1 = tmp1 ^ tmp03;
                tmp = (ECX / 16777216) % 256;
                uint tmp04 = digital[tmp + 769];
                tmp = tmp04 + tmp1;
                // The round result is ((d[257+b1] + d[1+b0]) ^ d[513+b2]) + d[769+b3], XORed with
                // the other half to become the next round's ECX.
                tmp = tmp ^ EAX;
                pos = tmp;
            }

            // After the rounds, tag and pos are masked with digital[1025] and digital[1026]; the
            // tag-derived word goes first in the 8 output bytes.
            uint ECX01 = digital[0x401] ^ tag;
            uint EAX01 = digital[0x402] ^ pos;

            byte[] resBytes1 = BitConverter.GetBytes(ECX01);
            byte[] resBytes2 = BitConverter.GetBytes(EAX01);

            byte[] resBytes = new byte[resBytes1.Length + resBytes2.Length];
            Array.Copy(resBytes1, resBytes, resBytes1.Length);
            Array.Copy(resBytes2, 0, resBytes, resBytes1.Length, resBytes2.Length);

            return resBytes;
        }
    }
}
