using System.Web.Services;
using System.Web.Services.Protocols;

namespace Carrier.Base.WS_GARVENEX_PlatformService
{
    [WebServiceBinding(Name = "PlatFormServiceSoap", Namespace = "http://tempuri.org/")]
    public class PlatFormService : SoapHttpClientProtocol
    {
        public PlatFormService()
        {
            this.Url = global::Carrier.Base.Properties.Settings.Default.Carrier_Base_WS_GARVENEX_PlatformService_PlatFormService;
        }

        [SoapDocumentMethod("http://tempuri.org/setGARVENEXChinaPayByPlatForm", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string setGARVENEXChinaPayByPlatForm(string Version, string MerId, string OrdId, string GateId, string Priv1, string TransAmt, string CuryId, string TransDate, string TransType, string BgRetUrl, string PageRetUrl, string ChkValue, string ChinaPayUrl, string Sign, string certSerial, string PlatFormNo, string PlatFormOrderInfo, NewDataSet ds)
        {
            object[] results = this.Invoke("setGARVENEXChinaPayByPlatForm", new object[] { Version, MerId, OrdId, GateId, Priv1, TransAmt, CuryId, TransDate, TransType, BgRetUrl, PageRetUrl, ChkValue, ChinaPayUrl, Sign, certSerial, PlatFormNo, PlatFormOrderInfo, ds });
            return (string)results[0];
        }
    }

    /// <summary>
    /// 与 ClientPay 的付款单同一结构
    /// </summary>
    public class NewDataSet : ClientPay.NewDataSet
    {
    }
}
