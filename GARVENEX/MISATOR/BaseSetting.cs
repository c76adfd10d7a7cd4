using System.Collections.Generic;
using DalbeRix;
using SystemSetting = GARVENEX.GARVENEXSetting.DB.SystemSetting;

namespace GARVENEX.MISATOR
{
    /// <summary>
    /// 联合出票身份认证设置，保存在本地库的系统配置表(SystemSetting)中
    /// </summary>
    public class BaseSetting
    {
        private const string keyPrefix = "lh800Base.";

        public static lh800SettingItem load()
        {
            lh800SettingItem item = new lh800SettingItem();
            Dictionary<string, string> values = new Dictionary<string, string>();
            try
            {
                foreach (SystemSetting row in Select(DbSearchTypeEnum.Like, keyPrefix))
                {
                    values[row.SetKey] = row.SetValue;
                }
            }
            catch (System.Exception ex)
            {
                GARVENEX.CommonFunction.Logger.Error("读取联合出票设置失败" + ex.ToString());
            }
            string v;
            if (values.TryGetValue(keyPrefix + "xt", out v)) item.xt = v;
            if (values.TryGetValue(keyPrefix + "SupplierKey", out v)) item.SupplierKey = v;
            if (values.TryGetValue(keyPrefix + "SupplierName", out v)) item.SupplierName = v;
            if (values.TryGetValue(keyPrefix + "BuyerKey", out v)) item.BuyerKey = v;
            if (values.TryGetValue(keyPrefix + "BuyerName", out v)) item.BuyerName = v;
            if (values.TryGetValue(keyPrefix + "IsUseSupplier", out v)) item.IsUseSupplier = v;
            if (values.TryGetValue(keyPrefix + "IsUseBuyer", out v)) item.IsUseBuyer = v;
            return item;
        }

        public static void save(lh800SettingItem item)
        {
            SetValue(keyPrefix + "xt", item.xt);
            SetValue(keyPrefix + "SupplierKey", item.SupplierKey);
            SetValue(keyPrefix + "SupplierName", item.SupplierName);
            SetValue(keyPrefix + "BuyerKey", item.BuyerKey);
            SetValue(keyPrefix + "BuyerName", item.BuyerName);
            SetValue(keyPrefix + "IsUseSupplier", item.IsUseSupplier);
            SetValue(keyPrefix + "IsUseBuyer", item.IsUseBuyer);
        }

        private static SystemSetting[] Select(DbSearchTypeEnum searchType, string key)
        {
            SystemSetting temp = new SystemSetting();
            temp.SearchCondition.Add("SetKey", new SearchCondition(searchType, key));
            return temp.Select<SystemSetting>();
        }

        /// <summary>
        /// 读取一个配置项，没有时返回null
        /// </summary>
        internal static string GetValue(string key)
        {
            SystemSetting[] rows = Select(DbSearchTypeEnum.Equal, key);
            return rows.Length > 0 ? rows[0].SetValue : null;
        }

        /// <summary>
        /// 写入一个配置项(先删后插，每个键只留一行)
        /// </summary>
        internal static void SetValue(string key, string value)
        {
            SystemSetting row = new SystemSetting();
            SystemSetting[] rows = Select(DbSearchTypeEnum.Equal, key);
            if (rows.Length > 0)
            {
                row.Tid = rows[0].Tid;
            }
            row.SetKey = key;
            row.SetValue = value;
            TELSANODbTableObject.CommitSql(row.GetDeleteByIdSql() + " ; " + row.GetInsertSql(), 0, "");
        }
    }
}
