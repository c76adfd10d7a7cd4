using System;
using System.IO;
using System.Xml.Serialization;

namespace GARVENEX.CarrierClass
{
    /// <summary>
    /// B2B渠道的公共设置
    /// </summary>
    public class SettingItem
    {
        public bool IsUseGarvenex { get; set; }
        /// <summary>
        /// "AllIn" 半自动：支付前提示
        /// </summary>
        public string OpType { get; set; }
        /// <summary>
        /// "0" 复制票号时只取10位
        /// </summary>
        public string TKTLENTH { get; set; }
        public string MUURL { get; set; }
        public string CZURL { get; set; }
        public string B2BBlackNotice { get; set; }
    }

    /// <summary>
    /// 读写 B2B 公共设置（程序目录下 B2bSetting.xml）
    /// </summary>
    public class BaseSettings
    {
        private static string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "B2bSetting.xml"); }
        }

        public static SettingItem load()
        {
            if (!File.Exists(FileName))
            {
                return new SettingItem();
            }
            using (FileStream fs = File.OpenRead(FileName))
            {
                return (SettingItem)new XmlSerializer(typeof(SettingItem)).Deserialize(fs);
            }
        }

        public static void save(SettingItem item)
        {
            using (FileStream fs = File.Create(FileName))
            {
                new XmlSerializer(typeof(SettingItem)).Serialize(fs, item);
            }
        }
    }
}
