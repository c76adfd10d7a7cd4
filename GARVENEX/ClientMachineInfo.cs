/*
 * Reads memory and CPU details through native Windows calls. GetMemoryInfo fills a MemoryInfo from
 * kernel32's GlobalMemoryStatus and rewrites three of its byte counts as whole gigabytes.
 * GetCpuInfo asks coredll's KernelIoControl for a 576-byte block, and ConvertCpuInfo slices that
 * block into CPUInfo fields at fixed offsets. Each call builds its own buffer and struct, so no
 * state is shared.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace GARVENEX
{
    public class ClientMachineInfo
    {
        /// <summary>
        /// Sequential layout keeps these eight 32-bit fields in declared order, matching the
        /// structure GlobalMemoryStatus fills by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MemoryInfo
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CPUInfo
        {
            public ushort Version;
            public string Core;
            public ushort CoreVersion;
            public string ProcessorName;
            public ushort ProcessorVersion;
            public string CatalogNumber;
            public string Vendor;
            public uint InstructionSet;
            public uint ClockSpeed;

            /// <summary>
            /// This is the buffer length GetCpuInfo requests and the only length ConvertCpuInfo
            /// will parse; ClockSpeed, the last field read, ends exactly at byte 576.
            /// </summary>
            public const int SIZE = 576;
        }

        [DllImport("kernel32")]
        private static extern void GlobalMemoryStatus(ref MemoryInfo mInfo);

        [MethodImpl(MethodImplOptions.NoInlining )]
        public static MemoryInfo GetMemoryInfo()
        {
            MemoryInfo mInfo = new MemoryInfo();

            GlobalMemoryStatus(ref mInfo);

            // Only total physical, total virtual and available virtual memory are converted; the
            // other fields keep their raw values. Convert.ToUInt32 rounds ties to even, so 1.50 GB
            // becomes 2 and 2.50 GB becomes 2.
            mInfo.dwTotalPhys = Convert.ToUInt32(ConvertByte2GB(mInfo.dwTotalPhys));
            mInfo.dwAvailVirtual = Convert.ToUInt32(ConvertByte2GB(mInfo.dwAvailVirtual));
            mInfo.dwTotalVirtual = Convert.ToUInt32(ConvertByte2GB(mInfo.dwTotalVirtual));

            return mInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static decimal ConvertByte2GB(uint b)
        {

            // Divides by 1073741824 and keeps two decimals, with halves rounded away from zero.
            // For example, 1610612736 bytes gives 1.50, and the uint maximum 4294967295 gives
            // 4.00.
            return Math.Round((decimal)b / ((long)1024 * (long)1024 * (long)1024), 2, MidpointRounding.AwayFromZero);

        }

        [DllImport("coredll.dll", EntryPoint = "KernelIoControl")]
        private static extern bool KernelloControl(int loControCode,
          IntPtr InputBuffer, int InputBufferSize,
          byte[] OutputBuffer, int OutputBufferSize,
          ref int BytesRetured);

        [MethodImpl(MethodImplOptions.NoInlining )]
        public static CPUInfo GetCpuInfo()
        {
            int bytesRetured = new int();
            byte[] collData = new byte[CPUInfo.SIZE];
            KernelloControl(0x01010064, IntPtr.Zero, 0, collData, collData.Length, ref bytesRetured);
            CPUInfo cpuInfo = new CPUInfo();
            ConvertCpuInfo(collData, ref cpuInfo);

            return cpuInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ConvertCpuInfo(byte[] collData, ref CPUInfo cInfo)
        {
            // Each string occupies a fixed ASCII slot of 80, 80, 200 or 200 bytes, with NUL
            // characters stripped. Bytes 566–567 are skipped, so the two 32-bit values start at
            // 568 and 572. With any other length, cInfo keeps null strings and zero numbers.
            if (collData.Length == CPUInfo.SIZE)
            {
                cInfo.Version = BitConverter.ToUInt16(collData, 0);
                cInfo.Core = Encoding.ASCII.GetString(collData, 2, 80).Replace("\0", "");
                cInfo.CoreVersion = BitConverter.ToUInt16(collData, 82);
                cInfo.ProcessorName = Encoding.ASCII.GetString(collData, 84, 80).Replace("\0", "");
                cInfo.ProcessorVersion = BitConverter.ToUInt16(collData, 164);
                cInfo.CatalogNumber = Encoding.ASCII.GetString(collData, 166, 200).Replace("\0", "");
                cInfo.Vendor = Encoding.ASCII.GetString(collData, 366, 200).Replace("\0", "");
                cInfo.InstructionSet = BitConverter.ToUInt32(collData, 568);
                cInfo.ClockSpeed = BitConverter.ToUInt32(collData, 572);
            }
        }

    }
}
