namespace GARVENEX.Properties {
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;

    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。图片与图标为空白占位图。
    /// </summary>
    internal class Resources {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new BlankResourceManager();
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   按名称查找本类的资源属性；没有的名称返回空白图片。
        /// </summary>
        private class BlankResourceManager : ResourceManager {
            public override object GetObject(string name, CultureInfo culture) {
                var p = typeof(Resources).GetProperty(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                return p != null ? p.GetValue(null, null) : BlankBitmap();
            }

            public override object GetObject(string name) {
                return GetObject(name, null);
            }

            public override string GetString(string name, CultureInfo culture) {
                return GetObject(name, culture) as string;
            }

            public override string GetString(string name) {
                return GetString(name, null);
            }
        }

        internal static Bitmap BlankBitmap() {
            return new Bitmap(16, 16);
        }

        /// <summary>
        ///   16x16 32 位空白图标（ICO 格式在内存中生成）。
        /// </summary>
        internal static Icon BlankIcon() {
            const int size = 16;
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            int imageBytes = 40 + size * size * 4 + size * 4;
            w.Write((short)0); w.Write((short)1); w.Write((short)1);
            w.Write((byte)size); w.Write((byte)size); w.Write((byte)0); w.Write((byte)0);
            w.Write((short)1); w.Write((short)32); w.Write(imageBytes); w.Write(22);
            w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32);
            w.Write(0); w.Write(size * size * 4); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            w.Write(new byte[size * size * 4 + size * 4]);
            w.Flush();
            ms.Position = 0;
            return new Icon(ms);
        }

        internal static Icon garvenex16 {
            get { return BlankIcon(); }
        }

        internal static Bitmap BodyBackgroundImage {
            get { return BlankBitmap(); }
        }

        internal static Bitmap XFrmBtnimage {
            get { return BlankBitmap(); }
        }

        internal static Bitmap copy {
            get { return BlankBitmap(); }
        }

        internal static Bitmap tiao {
            get { return BlankBitmap(); }
        }

        internal static Bitmap conn {
            get { return BlankBitmap(); }
        }

        internal static Bitmap disconn {
            get { return BlankBitmap(); }
        }

        internal static Bitmap syssetting {
            get { return BlankBitmap(); }
        }

        internal static Bitmap fontsetting {
            get { return BlankBitmap(); }
        }

        internal static Bitmap carrierUsersetting {
            get { return BlankBitmap(); }
        }

        internal static Bitmap payAccountSetting {
            get { return BlankBitmap(); }
        }

        internal static Bitmap lh800BaseSetting {
            get { return BlankBitmap(); }
        }

        internal static Bitmap keyboardfree {
            get { return BlankBitmap(); }
        }

        internal static Bitmap keyboardlock {
            get { return BlankBitmap(); }
        }

        internal static Bitmap BodyBackgroundImage2 {
            get { return BlankBitmap(); }
        }

        internal static Bitmap icon_share {
            get { return BlankBitmap(); }
        }

        internal static Bitmap muarrow {
            get { return BlankBitmap(); }
        }

        internal static Bitmap cz1 {
            get { return BlankBitmap(); }
        }

        internal static Bitmap mu {
            get { return BlankBitmap(); }
        }

        internal static Bitmap hu {
            get { return BlankBitmap(); }
        }

        internal static Bitmap cz2 {
            get { return BlankBitmap(); }
        }

        internal static Bitmap cz3 {
            get { return BlankBitmap(); }
        }

        internal static Bitmap PROCESS_PROCESSING {
            get { return BlankBitmap(); }
        }

        internal static string HY_51BK {
            get { return "-1"; }
        }

        internal static string HY_error51bk {
            get { return "用户名或密码错误"; }
        }

        internal static string HY_51BKV2 {
            get { return "-2"; }
        }

        internal static string HY_error51bkv2 {
            get { return "账号已被禁用"; }
        }

        internal static string HY_51BKV3 {
            get { return "-3"; }
        }

        internal static string HY_error51bkv3 {
            get { return "账号不存在"; }
        }

        internal static string HY_51BKG {
            get { return "-4"; }
        }

        internal static string HY_error51bkg {
            get { return "登录IP受限"; }
        }

        internal static string HY_51BKPING {
            get { return "-5"; }
        }

        internal static string HY_error51bkping {
            get { return "安全码错误"; }
        }

        internal static string HY_51BKWAI {
            get { return "-6"; }
        }

        internal static string HY_error51bkwai {
            get { return "系统繁忙，请稍后再试"; }
        }

        internal static string HY_CreateSuccess {
            get { return "订单创建成功"; }
        }

        internal static string HY_AssignSuccess {
            get { return "订单分配成功"; }
        }

        internal static string HY_UnPayCranched {
            get { return "未支付已锁定"; }
        }

        internal static string HY_Cancel {
            get { return "申请取消"; }
        }

        internal static string HY_TicketOutSuccess {
            get { return "出票成功"; }
        }

        internal static string HY_Canceled {
            get { return "已取消"; }
        }

        internal static string HY_TicketOutSuccess2 {
            get { return "已出票"; }
        }

        internal static string HY_ApplyRefund {
            get { return "申请退票"; }
        }

        internal static string HY_TicketOutFailed {
            get { return "出票失败"; }
        }

        internal static string HY_UnTicketOut {
            get { return "未出票"; }
        }

        internal static string HY_ApplyChange {
            get { return "申请改期"; }
        }

        internal static string HY_ChangeSucceed {
            get { return "改期成功"; }
        }

        internal static string HY_ChangeFailed {
            get { return "改期失败"; }
        }

        internal static string HY_ChangeSucceed2 {
            get { return "已改期"; }
        }

        internal static string HY_AssignFailed {
            get { return "订单分配失败"; }
        }

        internal static string HY_CreateFailed {
            get { return "订单创建失败"; }
        }

        internal static string HY_TicketOutSuccess3 {
            get { return "出票完成"; }
        }

        internal static string HY_RefundSucceed {
            get { return "退票成功"; }
        }

        internal static string HY_NotOrder {
            get { return "未下单"; }
        }

        internal static string HY_CharterFlight {
            get { return "包机航班"; }
        }

        internal static string HY_InternationalFlight {
            get { return "国际航班"; }
        }

        internal static string HY_MilitaryFlight {
            get { return "军残航班"; }
        }

        internal static string HY_Overdue {
            get { return "已过期"; }
        }

        internal static string HY_TicketOutFailed2 {
            get { return "出票失败已退款"; }
        }

        internal static string HY_NewHyVersion {
            get { return "新版订单"; }
        }

        internal static string HY_NoRefound {
            get { return "不可退票"; }
        }

        internal static string HY_NoDisruptedSeats {
            get { return "无座位可出"; }
        }

        internal static string HY_ChangeFailed2 {
            get { return "改期失败已出票"; }
        }

        internal static string HY_RefundFailed {
            get { return "退票失败"; }
        }

        internal static string HY_TicketOutSuccess4 {
            get { return "出票成功待确认"; }
        }

        internal static string HY_TicketOutSuccess5 {
            get { return "出票成功已确认"; }
        }

        internal static string HY_RefundFailed2 {
            get { return "退票完成"; }
        }

        internal static string WRY_RefundFailed {
            get { return "退票失败"; }
        }

        internal static string WRY_RefundSuccess {
            get { return "退票成功"; }
        }

        internal static string WRY_RefundFailed2 {
            get { return "拒绝退票"; }
        }

        internal static string WRY_ApplyRefund {
            get { return "申请退票"; }
        }

        internal static string WRY_WaitRefund {
            get { return "等待退款"; }
        }

        internal static string WRY_CommunicationWithAirport {
            get { return "与航司沟通中"; }
        }

        internal static string WRY_WaitToPlatformRefund {
            get { return "等待平台退款"; }
        }

        internal static string WRY_CommunicationWithAirport2 {
            get { return "与航司沟通完成已退款"; }
        }

        internal static string WRY_CommunicationWithAirport3 {
            get { return "与航司沟通完成不可退"; }
        }

        internal static string WRY_CommunicationWithAirport4 {
            get { return "与航司沟通失败"; }
        }

        internal static string WRY_JR_Adult {
            get { return "成人"; }
        }

        internal static string WRY_JR_Children {
            get { return "儿童"; }
        }
    }
}
