using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Carrier.Base;
using Carrier.DB;
using GARVENEX.AirLineB2B.OP;
using GARVENEX.CarrierClass;
using GARVENEX.CarrierClass.Carrier;
using GARVENEX.CarrierClass.Platform;
using GARVENEX.CommonObject;
using GARVENEX.GARVENEXManager;
using Xunit;

namespace GARVENEX.Tests
{
    [Collection("b2bsite")]
    public class B2bRunTests
    {
        private static object CallOP(string name, params object[] args)
        {
            return typeof(GarvenexOP).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, args);
        }

        // B13: an other-platform order runs unattended: policy, order, pay, tickets back to the platform
        [Fact]
        public void OtherPlatformOrderIsTicketedAndReturned()
        {
            InfoCache.Cache.b2bBaseSetting = new SettingItem();
            InfoCache.Cache.b2bPaymentItem = new PaymentItem { accountno = "pay@test" };
            InfoCache.Cache.PlatformY8Setting = new PlatformInfo { Code = ENUM_PlatformCode.Y8, Url = "http://127.0.0.1:" + B2bSiteFixture.Port + "/platform", UserName = "y8", Key = "PLATKEY" };
            string orderId = "Y8" + Guid.NewGuid().ToString("N").Substring(0, 8);
            PNRQueueInfo pqi = new PNRQueueInfo
            {
                PNR = "EUR" + orderId.Substring(2, 3).ToUpper(),
                SmallPNR = "",
                State = PNRState.Policy,
                TicketState = TicketState.No,
                carrierUserBase = new CarrierUsersBase { carrier = "CZ", b2buser = "plat" + orderId, b2bpwd = "pw", vipcode = "", linkman = "王", linkphone = "139" },
                AUTOHAND = "begin",
                PlatformCode = "Y8",
                PlatformOrderNo = orderId,
                ticketPrice = "800",
                allTax = "50",
                platTicketPrice = "800",
                MinPayPrice = 0,
                MaxPayPrice = 10000,
                passengersinfos = new List<PassengersInfo> { new PassengersInfo { PassengerName = "ZHANG/SAN", IdNo = "110101199001011234" } }
            };
            PNRProcessor.RunPNR(pqi);
            Stopwatch sw = Stopwatch.StartNew();
            while (InfoCache.Cache.isRunningPNR.runPNRItem.ContainsKey(pqi.PNR) && sw.Elapsed.TotalSeconds < 30)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(PNRState.OK, pqi.State);
            Assert.Equal(TicketState.PlatformBackSuccess, pqi.TicketState);
            Assert.StartsWith("784-", pqi.lcti[0].tktno);
            DataRow row = LocalOrder.getNewOrder().Select("订单号='" + pqi.AirOrderNO + "'")[0];
            Assert.Equal("OutTicketSucceed", row["订单状态"]);
            Assert.Equal((800 - 44 + 50).ToString(), pqi.payPrice);
        }

        // B2, B3, B10: the carrier lookup finds a B2B site client in this program for the airlines of the 航空公司设置 page
        [Fact]
        public void CarrierLookupFindsProgramClasses()
        {
            Assert.IsType<CarrierCZCrs>(GarvenexOP.getICarrier(new CarrierInfo { carrierCode = "CZ" }));
            Assert.IsType<CarrierCACrs>(GarvenexOP.getICarrier(new CarrierInfo { carrierCode = "CA" }));
            Assert.IsType<CarrierMUG>(GarvenexOP.getICarrier(new CarrierInfo { carrierCode = "MU" }));
            foreach (string code in new[] { "Z8", "HU", "E8", "ZH", "MF", "CS", "KNA", "HZ", "3U", "UQ", "BK", "GS", "HO", "MAU", "KY", "DZH", "ZS", "XL", "JC", "ZP", "WHP", "ZU", "RN", "GJ" })
                Assert.IsAssignableFrom<DefaultCarrier>(GarvenexOP.getICarrier(new CarrierInfo { carrierCode = code }));
            Assert.Null(GarvenexOP.getICarrier(new CarrierInfo { carrierCode = "XX" }));
        }

        // B3 / not-logged-in path: the small code is turned into the big one by the converter setting
        [Fact]
        public void SmallCodeConvertsToBigCode()
        {
            string air;
            Assert.Equal("DEF456", GarvenexOP.ConvertSmallToBigPNR("abc123 ", out air));
            Assert.Equal("CZ", air);
        }

        // rule: which record locators the PNR box accepts
        [Fact]
        public void RecordLocatorCheck()
        {
            Assert.True((bool)CallOP("isRight", "ABC123"));
            Assert.True((bool)CallOP("isRight", " abc123 , DEF456"));
            Assert.False((bool)CallOP("isRight", "ABC12"));
            Assert.False((bool)CallOP("isRight", "ABC1234"));
            Assert.False((bool)CallOP("isRight", "RT ABC123"));
        }

        // rule: the 新订单 state names shown for the store's states
        [Fact]
        public void NewOrderStateNames()
        {
            Assert.Equal("待支付", CallOP("GetOrderStateName", "PendingPayment"));
            Assert.Equal("出票中", CallOP("GetOrderStateName", "OutTicketNow"));
            Assert.Equal("成功出票", CallOP("GetOrderStateName", "OutTicketSucceed"));
            Assert.Equal("已取消", CallOP("GetOrderStateName", "Cancelled"));
        }
    }
}
