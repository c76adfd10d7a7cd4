using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARVENEX.MISATOR
{
    /// <summary>
    /// 监控的航空公司
    /// </summary>
    public class MonitorAirline
    {
        public string AirCode { get; set; }
        /// <summary>
        /// 备用设备
        /// </summary>
        public bool UseMonitor { get; set; }
        /// <summary>
        /// 客票一律
        /// </summary>
        public bool EqualTicket { get; set; }
        public DataType DataType { get; set; }
        public float LowerLimit { get; set; }
        public float UpperLimit { get; set; }
        public string b2buser { get; set; }
        public string vipcode { get; set; }
    }

    public class ComboBoxDataTypeData
    {
        public DataType Value { get; set; }
        public string Text { get; set; }
    }

    public class MonitorAirlines
    {
        private const string key = "lh800MonitorAirlines";
        private static readonly string[] airCodes = { "CA", "MU", "CZ", "3U" };

        /// <summary>
        /// 读取监控航空公司，未保存过时每个航空公司一行(禁用)
        /// </summary>
        public static List<MonitorAirline> load()
        {
            List<MonitorAirline> list = null;
            try
            {
                string v = BaseSetting.GetValue(key);
                if (!string.IsNullOrEmpty(v)) list = JsonConvert.DeserializeObject<List<MonitorAirline>>(v);
            }
            catch (System.Exception ex)
            {
                GARVENEX.CommonFunction.Logger.Error("读取监控航空公司失败" + ex.ToString());
            }
            if (list == null)
            {
                list = new List<MonitorAirline>();
                foreach (string code in airCodes)
                {
                    list.Add(new MonitorAirline { AirCode = code, DataType = DataType.No, b2buser = "", vipcode = "" });
                }
            }
            return list;
        }

        public static void Save(List<MonitorAirline> list)
        {
            BaseSetting.SetValue(key, JsonConvert.SerializeObject(list));
        }
    }
}
