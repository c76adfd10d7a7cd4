/*
 * Builds a machine identifier from WMI by joining processor ID, disk serial number and MAC
 * address, in that order; Register.GetPCKey hashes it. Each getter keeps the value from the last
 * instance enumerated, so with several processors or disks only the final one counts. The MAC
 * comes from the last adapter whose IPEnabled is true, or is empty if there is none. A null part
 * joins as an empty string.
 */
using System;
using System.Management;

namespace GARVENEX.CommonFunction
{
    public class SerialCheck
    {

        /// <summary>
        /// 取出机器的CPU、硬盘和网卡组合标识
        /// </summary>
        public string GetComputerKey()
        {
            return GetCPU() + GetHardDisk() + GetMac();
        }

        /// <summary>
        /// 获得CPU的序列号
        /// </summary>
        private string GetCPU()
        {
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();

            String strCpuID = null;
            foreach (ManagementObject mo in moc)
            {
                strCpuID = mo.Properties["ProcessorId"].Value.ToString();
            }
            return strCpuID;
        }

        /// <summary>
        /// 硬盘
        /// </summary>
        private string GetHardDisk()//获得硬盘序列号
        {
            string result = null;
            ManagementClass moc2 = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection moc3 = moc2.GetInstances();
            foreach (ManagementObject mo in moc3)
            {
                result = (string)mo.Properties["SerialNumber"].Value;
            }
            return result;
        }



        /// <summary>
        /// 取出机器的网卡MAC
        /// </summary>
        private string GetMac()
        {
            string mac = "";
            ManagementClass mc;
            mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc2 = mc.GetInstances();

            foreach (ManagementObject mo in moc2)
            {
                if ((bool)mo["IPEnabled"] == true)
                    mac = mo["MacAddress"].ToString();
            }
            return mac;
        }

    }
}
