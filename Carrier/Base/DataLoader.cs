namespace Carrier.Base
{
    public class DataLoader
    {
        /// <summary>
        /// 重新检查机场（城市）表，缺少时建表并装入数据
        /// </summary>
        public static void ReLoadAirport()
        {
            CheckData.checkAll();
        }
    }
}
