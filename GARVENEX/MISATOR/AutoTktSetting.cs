namespace GARVENEX.MISATOR
{
    /// <summary>
    /// 联合出票自动出票设置
    /// </summary>
    public class AutoTktSettingItem
    {
        /// <summary>
        /// 出票方式
        /// </summary>
        public ENUMAutoTktType AutoTktType = ENUMAutoTktType.HANDB2B;
        /// <summary>
        /// 自动处理的订单类型
        /// </summary>
        public PlatformOrderType OrderType = PlatformOrderType.B2B;
    }

    public class AutoTktSetting
    {
        public static AutoTktSettingItem load()
        {
            AutoTktSettingItem item = new AutoTktSettingItem();
            try
            {
                string v = BaseSetting.GetValue("lh800AutoTkt.AutoTktType");
                if (!string.IsNullOrEmpty(v)) item.AutoTktType = (ENUMAutoTktType)int.Parse(v);
                v = BaseSetting.GetValue("lh800AutoTkt.OrderType");
                if (!string.IsNullOrEmpty(v)) item.OrderType = (PlatformOrderType)int.Parse(v);
            }
            catch (System.Exception ex)
            {
                GARVENEX.CommonFunction.Logger.Error("读取自动出票设置失败" + ex.ToString());
            }
            return item;
        }

        public static void save(AutoTktSettingItem item)
        {
            BaseSetting.SetValue("lh800AutoTkt.AutoTktType", ((int)item.AutoTktType).ToString());
            BaseSetting.SetValue("lh800AutoTkt.OrderType", ((int)item.OrderType).ToString());
        }
    }
}
