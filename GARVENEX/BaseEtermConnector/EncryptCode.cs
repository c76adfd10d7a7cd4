/*
 * Turns a password string and a 32-byte block, taken from a larger argument array, into an 8-byte
 * ciphertext, using only static state. EncryptTheCode copies the block into byte0049B184, and
 * eTerm004486FA then assembles a 16-byte key in byte0059B3EC from fixed bytes and selected block
 * bytes. eTerm0040EC05 pads the first four password bytes to eight and runs the block routine
 * eTerm0040D6B4 twice, first with key bytes 0–6 and then with key bytes 7–13. The block routine
 * works inside one workspace array, eTerm0012F04C_0012F3A4, whose regions are named by
 * address-like offsets that the helpers turn into indices by subtracting base12F04C, while
 * byte0012F3B4 supplies every permutation, shift and substitution entry. Between unpacking and
 * packing, each bit is held in its own byte as 0 or 1, and because all arrays are static and
 * rewritten during a call, calls must not overlap.
 */
using System;
using System.Text;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// byte0049B184, byte0059B3EC, byte0012F194 and the workspace are overwritten on every
    /// encryption, so the result of a call depends only on its own inputs and the fixed hex texts.
    /// </summary>
    static class EncryptCode
    {
        //加密Office密码
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static byte[] EncryptTheCode(string codeString, byte[] arg)
        {
            // 进行改密，输出部分的地址
            eTerm0044897D(arg);

            // 转换为UTF8格式的密码
            char[] chars = codeString.ToCharArray();
            byte[] mbBuff = new byte[4];
            // The UTF-8 encoding is copied into the zero-padded 4-byte buffer above.
            // eTerm0040EC05 copies only the first four bytes, so any bytes after the fourth have
            // no effect.
            byte[] utf8Bytes = Encoding.UTF8.GetBytes(chars);
            Array.Copy(utf8Bytes, mbBuff, Math.Min(utf8Bytes.Length, mbBuff.Length));

            byte[] result = new byte[8];
            // eTerm0040EC05 returns a newly allocated array through the out parameter, replacing
            // the array allocated above, so the caller receives an array that no static field
            // refers to.
            eTerm0040EC05(mbBuff, out result);

            return result;
        }

        /// <summary>
        /// Parses text made of hexadecimal byte values separated by either of two separators, one
        /// byte per token. Empty tokens from doubled or trailing separators are dropped, so the
        /// length equals the number of real tokens. Convert.ToByte with base 16 throws
        /// FormatException for non-hex text and OverflowException for values above FF, and a null
        /// string throws on Split.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             internal static byte[] GetBytes(string s)
        {
            string[] array = s.Split(new string[] { btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(12332), btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2342) }, StringSplitOptions.RemoveEmptyEntries);

            var buff = new byte[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                // Example: the token "3A" becomes 58.
                buff[i] = Convert.ToByte(array[i], 16);
            }
            return buff;
        }

        #region 加密Office密码函数

        /// <summary>
        /// Every workspace index is written as an address-like value minus this base. For example,
        /// a = 0x12F04C + 0x324 in eTerm0040D6B4 is index 0x324, and a - 0x1DC is index 0x148.
        /// </summary>
        static  uint base12F04C = 0x0012F04C;

        /// <summary>
        /// Hex text for the workspace's starting contents, which eTerm0040EC05 parses afresh on
        /// every call.
        /// </summary>
        static  string streTerm0012F04C_0012F3A4 = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(21494);

        /// <summary>
        /// Lets eTerm004486FA address byte0049B184 with address-like values; subtracting it gives
        /// the array index.
        /// </summary>
        static  uint base49B184 = 0x0049B184;
        static  string str0049B184 = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(26840);

        /// <summary>
        /// Lets eTerm004486FA address the key array with address-like values; base59B3EC itself
        /// maps to key index 0.
        /// </summary>
        static  uint base59B3EC = 0x0059B3EC;
        static  string str0059B3EC = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(27188);

        /// <summary>
        /// Holds the block going into eTerm0040D6B4 and, after the pass, the block coming out.
        /// </summary>
        static  byte[] byte0012F194 = new byte[8];
        static  byte[] byte0040D6B4 = new byte[512];
        static  byte[] byte0040DA5B = new byte[132];

        static  uint base0012F3B4 = 0x0012F3B4;
        static  string str0012F3B4 = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(28470);

        /// <summary>
        /// Static initialisers run in textual order, so this field must stay below str0012F3B4,
        /// because GetBytes would otherwise receive null and type initialisation would fail. The
        /// helpers read table regions at offsets 4 (64 entries), 0x44 (48), 0x74 (56), 0xAC (16),
        /// 0xBC (48), 0xEC (8 blocks of 64), 0x2EC (32) and 0x30C (64), so the parsed text must
        /// yield at least 0x34C bytes.
        /// </summary>
        static  byte[] byte0012F3B4 = GetBytes(str0012F3B4);

        /// <summary>
        /// Assigned only in eTerm0040EC05 and passed by ref into the block routine, so it is null
        /// until the first encryption.
        /// </summary>
        static  byte[] eTerm0012F04C_0012F3A4;

        static  byte[] byte0059B3EC = GetBytes(str0059B3EC);

        static  byte[] byte0049B184 = GetBytes(str0049B184);

        /// <summary>
        /// Copies arg[4..35] into byte0049B184[3..34], which requires arg to hold at least 36 bytes
        /// and byte0049B184 at least 35, and then builds the key from that copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0044897D(byte[] arg)
        {
            uint a = 4;
            uint b = 3;

            for (int i = 0; i < 32; i++)
            {
                byte0049B184[b + i] = arg[a + i];
            }
            // eTerm004486FA reads from base49B184 + 3, the same start that the copy above used.
            eTerm004486FA(3, byte0049B184, byte0059B3EC);
        }

        /// <summary>
        /// Fills byte0059B3EC[0..15], putting fixed bytes at positions 0, 3, 6, 9, 10, 13 and 15
        /// and copied bytes everywhere else. A read at b + k is index 3 + k in byte0049B184, which
        /// holds arg[4 + k] from the caller. Both parameters refer to the same static arrays, and
        /// the eax and ecx assignments only recompute the base values without changing any output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm004486FA(int offset, byte[] arg49B184, byte[] arg59B3EC)
        {
            uint a = base59B3EC;
            uint b = base49B184 + 3;

            uint eax = a;
            uint ecx = b;

            byte0059B3EC[eax - base59B3EC] = 0xC1;

            eax = a;
            ecx = b;
            // Example: b + 0x1D - base49B184 = 32, so key position 1 receives byte0049B184[32],
            // which is arg[33].
            byte dl = arg49B184[ecx + 0x1D - base49B184];
            eax &= 0xFFFFFF00;
            eax += dl;
            arg59B3EC[a + 1 - base59B3EC] = dl;

            eax = a;
            ecx = b;
            dl = arg49B184[ecx + 0x0A - base49B184];
            eax &= 0xFFFFFF00;
            eax += dl;
            arg59B3EC[a + 2 - base59B3EC] = dl;

            eax = a;
            arg59B3EC[eax + 3 - base59B3EC] = 0x35;

            ecx = a;
            eax = b;
            dl = arg49B184[eax + 0x12 - base49B184];
            eax = a;
            eax &= 0xFFFFFF00;
            eax += dl;
            arg59B3EC[ecx + 4 - base59B3EC] = dl;

            ecx = a;
            eax = b;
            dl = arg49B184[eax + 0x0F - base49B184];
            arg59B3EC[ecx + 5 - base59B3EC] = dl;

            ecx = a;
            arg59B3EC[ecx + 6 - base59B3EC] = 0x54;

            eax = a;
            ecx = b;
            dl = arg49B184[ecx + 9 - base49B184];
            arg59B3EC[eax + 7 - base59B3EC] = dl;

            eax = a;
            ecx = b;
            dl = arg49B184[ecx + 0x10 - base49B184];
            arg59B3EC[eax + 8 - base59B3EC] = dl;

            eax = a;
            arg59B3EC[eax + 9 - base59B3EC] = 0xF2;

            ecx = a;
            arg59B3EC[ecx + 0x0A - base59B3EC] = 0x5D;

            eax = a;
            ecx = b;
            dl = arg49B184[ecx + 0x19 - base49B184];
            arg59B3EC[eax + 0x0B - base59B3EC] = dl;

            eax = a;
            ecx = b;
            dl = arg49B184[ecx + 0x17 - base49B184];
            arg59B3EC[eax + 0x0C - base59B3EC] = dl;

            eax = a;
            arg59B3EC[eax + 0x0D - base59B3EC] = 0x30;
            ecx = a;
            eax = b;
            dl = arg49B184[eax + 0x1F - base49B184];
            arg59B3EC[ecx + 0x0E - base59B3EC] = dl;

            eax = a;
            arg59B3EC[eax + 0x0F - base59B3EC] = 0;
        }

        /// <summary>
        /// Copies 32 bytes between two workspace regions. In eTerm0040D6B4 this moves the 32-bit
        /// halves between rounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040DE79(ref byte[] arg, uint arg1offSet, uint arg2offSet)
        {
            uint a = 0;
            for (a = 0; a < 32; a++)
            {
                uint b = arg2offSet + a;
                uint c = arg1offSet + a;
                byte dl = arg[c - base12F04C];
                arg[b - base12F04C] = dl;
            }
        }

        /// <summary>
        /// XORs two 32-entry regions into a third, entry by entry. For the 0/1 bit values stored
        /// there only the else branches run, so each result is 0 or 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040DE34(ref byte[] arg, uint arg1offSet, uint arg2offSet, uint arg3offSet)
        {
            uint a = 0;
            for (a = 0; a < 32; a++)
            {
                uint b = arg1offSet;
                b = b + a;
                byte dl = arg[b - base12F04C];
                uint eax;
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                uint c = arg2offSet + a;
                dl = arg[c - base12F04C];
                if (dl > 128)
                {
                    b = dl + 0xFFFFFF00;
                }
                else
                {
                    b = 0;
                    b = dl + b;
                }

                // Example: 1 ^ 1 gives 0 and 1 ^ 0 gives 1, and only the low byte of the result is
                // stored.
                eax ^= b;

                b = arg3offSet + a;
                arg[b - base12F04C] = BitConverter.GetBytes(eax)[0];

            }
        }

        /// <summary>
        /// Reorders 32 bits so that output i is input bit table[0x2EC + i]. Table positions are
        /// 1-based, hence the -1, so an entry of 16 copies input index 15. Source and destination
        /// regions differ, so no input is overwritten before it is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040DDEF(ref byte[] arg, uint arg1offSet, uint arg2offSet)
        {
            uint a = 0;

            for (a = 0; a < 32; a++)
            {
                uint b = base0012F3B4 + a;
                byte dl = byte0012F3B4[b + 0x2EC - base0012F3B4];

                uint eax;
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                uint c = arg2offSet + a;

                byte si = arg[arg1offSet + eax - 1 - base12F04C];
                arg[c - base12F04C] = si;
            }
        }

        /// <summary>
        /// Reduces 48 bits to 32: each of eight 6-bit groups picks one entry from its own 64-entry
        /// block, where group g's block starts at 0xEC + 64g. The row is first bit * 2 + sixth bit,
        /// and the column is bits two to five read as binary. Example: bits 1,0,1,1,0,1 give row 3
        /// and column 6, which is entry 3*16 + 6 = 54 of the block. Input advances by 6 and output
        /// by 4 for each group.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040DD28(ref byte[] arg, uint arg1offSet, uint arg2offSet)
        {
            uint a = 0;
            for (a = 0; a < 8; a++)
            {
                // a << 6 is the group number times 64, the size of one substitution block.
                uint eax = a << 6;
                uint ebx = base0012F3B4;
                uint ecx = ebx + eax + 0xEC;
                eax = arg1offSet;
                byte dl = arg[eax - base12F04C];
                if (dl > 128)
                {
                    ebx = dl + 0xFFFFFF00;
                }
                else
                {
                    ebx = 0;
                    ebx = dl + ebx;
                }

                dl = arg[eax + 5 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                // Gives row * 16, with the row being first bit * 2 + sixth bit.
                ebx = eax + ebx * 2;
                ebx = ebx << 4;
                ecx = ecx + ebx;
                eax = arg1offSet;
                dl = arg[eax + 1 - base12F04C];
                if (dl > 128)
                {
                    ebx = dl + 0xFFFFFF00;
                }
                else
                {
                    ebx = 0;
                    ebx = dl + ebx;
                }

                dl = arg[eax + 2 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                eax = eax << 2;
                // Starts the column as second bit * 8 + third bit * 4, and the next steps add
                // fourth bit * 2 and fifth bit.
                ebx = eax + ebx * 8;
                eax = arg1offSet;
                dl = arg[eax + 3 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                ebx = ebx + eax * 2;
                eax = arg1offSet;
                dl = arg[eax + 4 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                ebx = ebx + eax;
                dl = byte0012F3B4[ecx + ebx - base0012F3B4];
                if (dl > 128)
                {
                    ebx = dl + 0xFFFFFF00;
                }
                else
                {
                    ebx = 0;
                    ebx = dl + ebx;
                }

                uint var_ebx = ebx;
                // Writes the entry's bits 3, 2, 1 and 0 in that order, so an entry of 13 (binary
                // 1101) becomes 1,1,0,1.
                for (uint s = 0; s < 4; s++)
                {
                    eax = 3;
                    eax -= s;
                    ebx = var_ebx;
                    ebx = ebx >> (int)eax;
                    ebx = ebx & 1;
                    ecx = arg2offSet;
                    ecx += s;
                    arg[ecx - base12F04C] = BitConverter.GetBytes(ebx)[0];
                }
                arg2offSet = arg2offSet + 4;
                arg1offSet = arg1offSet + 6;
            }
        }

        /// <summary>
        /// XORs two 48-entry bit regions into a third. eTerm0040D6B4 uses it to combine the round
        /// key with the expanded right half.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040DCE3(ref byte[] arg, uint arg1offSet, uint arg2offSet, uint arg3offSet)
        {
            uint a = 0;
            for (a = 0; a < 48; a++)
            {
                uint b = arg1offSet + a;
                byte dl = arg[b - base12F04C];

                uint eax;
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                uint c = arg2offSet + a;
                dl = arg[c - base12F04C];
                if (dl > 128)
                {
                    b = dl + 0xFFFFFF00;
                }
                else
                {
                    b = 0;
                    b = dl + b;
                }

                uint edx = eax ^ b;
                arg[arg3offSet + a - base12F04C] = BitConverter.GetBytes(edx)[0];
            }

        }

        /// <summary>
        /// Expands the 32 bits at arg1offSet to 48 using the 1-based table at 0x44. Because there
        /// are more outputs than inputs, some input positions must appear more than once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040DA19(ref byte[] arg, uint arg1offSet, uint arg2offSet)
        {
            uint a = 0;
            for (a = 0; a < 48; a++)
            {
                uint b = base0012F3B4 + a;
                byte dl = byte0012F3B4[b + 0x44 - base0012F3B4];

                uint eax;
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                uint c = arg2offSet + a;
                byte si = arg[arg1offSet + eax - 1 - base12F04C];
                arg[c - base12F04C] = si;
            }

        }

        /// <summary>
        /// Selects 48 of the 56 key-state bits through the 1-based table at 0xBC to form the
        /// current round key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040DC9E(ref byte[] arg, uint arg1OffSet, uint arg2OffSet)
        {
            uint a = base0012F3B4;
            uint b = 0;

            for (b = 0; b < 48; b++)
            {
                byte dl0 = byte0012F3B4[a + b + 0xBC - base0012F3B4];
                uint eax0;
                if (dl0 > 128)
                {
                    eax0 = dl0 + 0xFFFFFF00;
                }
                else
                {
                    eax0 = 0;
                    eax0 = dl0 + eax0;
                }

                uint c = arg2OffSet + b;
                byte si = arg[arg1OffSet + eax0 - 1 - base12F04C];
                arg[c - base12F04C] = si;
            }
        }

        /// <summary>
        /// Rotates each 28-bit half of the 56-bit key state left by the count at table[0xAC +
        /// round]. The first three loops handle the first half and the last three handle the second
        /// half at +0x1C: each saves the leading bits at index 0x110, shifts the rest down, then
        /// appends the saved bits. Rotations accumulate over the 16 rounds because the key state
        /// persists between them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040DB4F(uint argDword, ref byte[] arg, uint argOffSet)
        {
            uint a = 0x12F04C + 0x114; //0x12 F160
            uint b = 0x12F3B4;

            // Only the low byte of the round number is used as the index into the count list.
            byte al = BitConverter.GetBytes(argDword)[0];
            uint eax;
            if (al > 128)
            {
                eax = al + 0xFFFFFF00;
            }
            else
            {
                eax = 0;
                eax = al + eax;
            }

            al = byte0012F3B4[b + eax + 0xAC - base0012F3B4];
            uint eax2;
            if (al > 128)
            {
                eax2 = al + 0xFFFFFF00;
            }
            else
            {
                eax2 = 0;
                eax2 = al + eax2;
            }

            uint esi = eax2;
            uint edi = 0;

            for (edi = 0; edi < esi; edi++)
            {
                eax2 = argOffSet + edi;
                byte edx = arg[eax2 - base12F04C];
                arg[a + edi - 4 - base12F04C] = edx;
            }

            edi = 0;
            // Example with a count of 2: bits b0..b27 become b2..b27, b0, b1.
            for (; edi < 0x1C - esi; edi++)
            {
                b = edi + esi;
                eax2 = argOffSet + edi;
                eax = argOffSet;
                al = arg[eax + b - base12F04C];
                arg[eax2 - base12F04C] = al;
            }

            edi = 0;
            for (; edi < esi; edi++)
            {
                b = 0x1C - esi + edi;
                eax2 = argOffSet;
                al = arg[a + edi - 4 - base12F04C];
                arg[eax2 + b - base12F04C] = al;
            }

            edi = 0;
            for (; edi < esi; edi++)
            {
                al = arg[edi + argOffSet - base12F04C + 0x1C];
                arg[edi + a - 4 - base12F04C] = al;
            }

            edi = 0;
            for (; edi < 0x1C - esi; edi++)
            {
                b = esi + edi + 0x1C;
                byte dl = arg[argOffSet + b - base12F04C];
                arg[argOffSet + edi + 0x1C - base12F04C] = dl;
            }

            edi = 0;
            for (; edi < esi; edi++)
            {
                b = 0x38;
                b -= esi;
                b += edi;
                eax2 = argOffSet;
                al = arg[a + edi - 4 - base12F04C];
                arg[eax2 + b - base12F04C] = al;
            }

        }

        /// <summary>
        /// Packs 64 bits, stored one per byte, into 8 bytes, with the first bit of each group of
        /// eight as the most significant bit. Example: 0,1,0,0,0,0,0,1 packs to 0x41.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040D8FE(ref byte[] arg, uint arg1offSet, uint arg2offSet)
        {
            uint a = 0;
            for (a = 0; a < 8; a++)
            {
                uint eax = arg1offSet;
                byte dl = arg[eax - base12F04C];
                uint eax2;
                if (dl > 128)
                {
                    eax2 = dl + 0xFFFFFF00;
                }
                else
                {
                    eax2 = 0;
                    eax2 = dl + eax2;
                }

                eax2 = eax2 << 7;

                eax = arg1offSet;
                dl = arg[eax + 1 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                eax = eax << 6;
                eax2 = eax2 + eax;

                eax = arg1offSet;
                dl = arg[eax + 2 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;

                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                eax = eax << 5;
                eax2 = eax2 + eax;

                eax = arg1offSet;
                dl = arg[eax + 3 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                eax = eax << 4;
                eax2 = eax2 + eax;

                eax = arg1offSet;
                dl = arg[eax + 4 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                eax = eax * 8;
                eax2 = eax2 + eax;

                eax = arg1offSet;
                dl = arg[eax + 5 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                eax = eax * 4;
                eax2 = eax2 + eax;

                eax = arg1offSet;
                dl = arg[eax + 6 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                eax = eax * 2;
                eax2 = eax2 + eax;

                eax = arg1offSet;
                dl = arg[eax + 7 - base12F04C];
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                eax2 = eax2 + eax;

                eax = arg2offSet;
                arg[eax - base12F04C] = BitConverter.GetBytes(eax2)[0];

                eax = arg1offSet + 8;
                arg1offSet = eax;

                uint eax1 = arg2offSet + 1;
                arg2offSet = eax1;
            }
        }

        /// <summary>
        /// Applies the 64-entry output permutation at table offset 0x30C. It reads the 64
        /// contiguous bits starting at arg1offSet, which in eTerm0040D6B4 are the left half at a -
        /// 0x40 followed directly by the right half at a - 0x20.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040D9D4(ref byte[] arg, uint arg1offSet, uint arg2offSet)
        {
            uint a = 0;
            for (a = 0; a < 64; a++)
            {
                uint b = base0012F3B4 + a;
                byte dl = byte0012F3B4[b + 0x30C - base0012F3B4];

                uint eax;
                if (dl > 128)
                {
                    eax = dl + 0xFFFFFF00;
                }
                else
                {
                    eax = 0;
                    eax = dl + eax;
                }

                uint c = arg2offSet + a;
                byte si = arg[arg1offSet + eax - 1 - base12F04C];
                arg[c - base12F04C] = si;
            }
        }

        /// <summary>
        /// Applies the 64-entry input permutation at table offset 4 to the unpacked block. Because
        /// the destination a - 0x40 is followed by a - 0x20, outputs 0–31 form the left half and
        /// outputs 32–63 form the right half.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040D992(ref byte[] arg, uint arg1offSet, uint arg2offSet)
        {
            uint a = 0x12F3B4;
            uint b = a;

            uint var_esi;
            uint edx;
            for (var_esi = 0; var_esi < 64; var_esi++)
            {
                a = b;
                a = a + var_esi;
                byte dl = byte0012F3B4[a - 0x12F3B4 + 4];
                if (dl > 128)
                {
                    edx = dl + 0xFFFFFF00;
                }
                else
                {
                    edx = 0;
                    edx = dl + edx;
                }

                arg[arg2offSet - base12F04C + var_esi] = arg[arg1offSet - base12F04C + edx - 1];
            }

        }

        /// <summary>
        /// Builds the 56-bit key state from seven bytes of byte0059B3EC starting at arg1offSet.
        /// First it unpacks the 56 bits MSB first to index 0x9C. Next it spreads them into eight
        /// 8-slot groups at index 0xD4, filling slots 0–6 and leaving slot 7 of each group
        /// untouched. Finally it selects 56 slots through the 1-based table at 0x74 into
        /// arg2offSet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040DA5B(byte[] arg1, uint arg1offSet, ref byte[] arg2, uint arg2offSet)
        {
            uint a = 0x12F3B4;
            uint b = 0x12F04C + 0x114;

            uint eax;
            uint ebx;
            uint edx;

            uint var_esi = 0;

            uint var_edi = 0;

            uint var_eax = arg1offSet;
            for (var_edi = 0; var_edi < 7; var_edi++)
            {
                for (var_esi = 0; var_esi < 8; var_esi++)
                {
                    ebx = 0x59B3EC + var_eax;
                    edx = 0;
                    edx = byte0059B3EC[ebx - 0x59b3ec] + edx;

                    a = 7;
                    a -= var_esi;
                    eax = a % 256;

                    edx = edx >> (int)eax;
                    edx = edx & 1;
                    a = var_esi + var_edi * 8;
                    // b - 120 - base12F04C is index 0x9C, so bit a of byte var_edi lands at 0x9C +
                    // var_edi * 8 + a.
                    arg2[b + a - 120 - base12F04C] = BitConverter.GetBytes(edx)[0];
                }

                var_eax += 1;
            }

            var_edi = 0;
            for (; var_edi < 8; var_edi++)
            {
                for (var_esi = 0; var_esi < 7; var_esi++)
                {
                    eax = var_edi * 7 + var_esi;
                    ebx = var_esi + var_edi * 8;
                    edx = arg2[b + eax - 120 - base12F04C];
                    // Example: stream bit 7, which is group 1 slot 0, moves to index 0xD4 + 8.
                    arg2[b + ebx - 0x40 - base12F04C] = (byte)edx;

                }
            }

            var_edi = 0;
            for (; var_edi < 56; var_edi++)
            {
                ebx = 0x12F3B4;
                ebx = ebx + var_edi;
                byte dl = byte0012F3B4[ebx + 0x74 - 0x12F3B4];
                uint eax7;
                if (dl > 128)
                {
                    eax7 = dl + 0xFFFFFF00;
                }
                else
                {
                    eax7 = 0;
                    eax7 = dl + eax7;
                }

                eax = arg2offSet + var_edi;
                // b - 0x41 - base12F04C is 0xD3, so a table entry n selects slot n - 1 of the
                // 64-slot area.
                edx = arg2[b + eax7 - 0x41 - base12F04C];
                arg2[eax - base12F04C] = (byte)edx;
            }

        }

        /// <summary>
        /// Unpacks eight bytes into 64 bits, most significant bit first, so 0x41 becomes
        /// 0,1,0,0,0,0,0,1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040D88F(byte[] arg1, ref byte[] arg2, uint arg2offSet)
        {
            int esi = 0;
            uint ebx = 0;
            uint ecx = 0;

            for (ebx = 0; ebx < 8; ebx++)
            {
                for (ecx = 0; ecx < 8; ecx++)
                {
                    uint edx = 0;
                    byte al = arg1[esi];
                    uint eax = 7 - ecx;
                    edx = edx + al;

                    edx = edx >> (int)eax;
                    edx = edx & 1;
                    eax = ecx + ebx * 8;
                    arg2[arg2offSet - base12F04C + eax] = BitConverter.GetBytes(edx)[0];
                }
                esi++;
            }
        }

        /// <summary>
        /// Runs one 16-round pass over one 8-byte block. With a at index 0x324, the regions are:
        /// key state a-0xE8, block bytes a-0x1DC, unpacked input a-0x188, halves a-0x40 and a-0x20,
        /// round key a-0x148, expanded half a-0x70, XOR result a-0x118, substitution output
        /// a-0x1FC, permuted output a-0x1A8, new half a-0x1CC and output bits a-0xB0. Each round
        /// rotates the key, picks the round key, expands the right half, XORs, substitutes,
        /// permutes and XORs the result with the left half.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040D6B4(byte[] arg1, ref byte[] result, byte[] arg3, uint arg3offSet, ref byte[] eTerm0012F04C_0012F3A4)
        {
            uint a = 0x12F04C + 0x324;

            eTerm0040DA5B(arg3, arg3offSet, ref eTerm0012F04C_0012F3A4, a - 0xE8);

            // The input is unpacked from this copy, not from arg1.
            Array.Copy(arg1, byte0012F194, 8);

            Array.Copy(arg1, 0, eTerm0012F04C_0012F3A4, a - 0x1DC - base12F04C, 8);

            eTerm0040D88F(byte0012F194, ref eTerm0012F04C_0012F3A4, a - 0x188);

            eTerm0040D992(ref eTerm0012F04C_0012F3A4, a - 0x188, a - 0x40);
            uint var_esi = 0;
            for (var_esi = 0; var_esi < 0x10; var_esi++)
            {
                uint var_eax = var_esi;

                eTerm0040DB4F(var_eax, ref eTerm0012F04C_0012F3A4, a - 0xE8);
                eTerm0040DC9E(ref eTerm0012F04C_0012F3A4, a - 0xE8, a - 0x148);

                eTerm0040DA19(ref eTerm0012F04C_0012F3A4, a - 0x20, a - 0x70);

                eTerm0040DCE3(ref eTerm0012F04C_0012F3A4, a - 0x148, a - 0x70, a - 0x118);
                eTerm0040DD28(ref eTerm0012F04C_0012F3A4, a - 0x118, a - 0x1FC);
                eTerm0040DDEF(ref eTerm0012F04C_0012F3A4, a - 0x1FC, a - 0x1A8);
                eTerm0040DE34(ref eTerm0012F04C_0012F3A4, a - 0x40, a - 0x1A8, a - 0x1CC);

                // Rounds 0–14 copy the right half to the left before overwriting the right half
                // with the new one; that order matters, because reversing it would lose the old
                // right half. Round 15 writes the new half into the left and keeps the right, so
                // the halves are not swapped after the last round.
                if (var_esi < 0x0F)
                {
                    eTerm0040DE79(ref eTerm0012F04C_0012F3A4, a - 0x20, a - 0x40);

                    eTerm0040DE79(ref eTerm0012F04C_0012F3A4, a - 0x1CC, a - 0x20);
                }
                else
                {
                    eTerm0040DE79(ref eTerm0012F04C_0012F3A4, a - 0x1CC, a - 0x40);
                }

            }
            eTerm0040D9D4(ref eTerm0012F04C_0012F3A4, a - 0x40, a - 0xB0);

            // The packed output overwrites the same region that received the input copy earlier.
            eTerm0040D8FE(ref eTerm0012F04C_0012F3A4, a - 0xB0, a - 0x1DC);

            for (int i = 0; i < 8; i++)
            {
                byte0012F194[i] = eTerm0012F04C_0012F3A4[a - 0x1DC - base12F04C + i];
            }

            Array.Copy(byte0012F194, 0, result, 0, 8);


        }

        /// <summary>
        /// Pads the password bytes into one 8-byte block and runs two passes, where the second pass
        /// encrypts the first pass's output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void eTerm0040EC05(byte[] argSource, out byte[] arg2)
        {
            // Reloading here gives every call identical starting workspace contents, regardless of
            // what earlier calls left behind.
            eTerm0012F04C_0012F3A4 = GetBytes(streTerm0012F04C_0012F3A4);

            byte[] result = new byte[8];
            int i = 0;
            for (; i < 4; i++)
            {
                result[i] = argSource[i];
            }

            // The block becomes the four password bytes followed by the fixed bytes 0, 0x54, 0x6D
            // and 0x25.
            result[4] = 0;
            result[5] = 0x54;
            result[6] = 0x6D;
            result[7] = 0x25;

            byte[] result1 = new byte[8];

            byte[] eax = new byte[8];

            eTerm0040D6B4(result, ref result1, byte0059B3EC, 0, ref eTerm0012F04C_0012F3A4);

            // With offset 7, eTerm0040DA5B reads byte0059B3EC[7..13], so the two passes use
            // different key bytes.
            eTerm0040D6B4(result1, ref eax, byte0059B3EC, 7, ref eTerm0012F04C_0012F3A4);

            arg2 = eax;
        }

        #endregion
    }
}
