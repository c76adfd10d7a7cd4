using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Carrier.Base.ClientPay
{
    [WebServiceBinding(Name = "GARVENEXServiceSoap", Namespace = "http://tempuri.org/")]
    public class GARVENEXService : SoapHttpClientProtocol
    {
        public GARVENEXService()
        {
            this.Url = global::Carrier.Base.Properties.Settings.Default.Carrier_Base_ClientPay_GARVENEXService;
        }

        [SoapDocumentMethod("http://tempuri.org/setGARVENEXChinaPay", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string setGARVENEXChinaPay(string Version, string MerId, string OrdId, string GateId, string Priv1, string TransAmt, string CuryId, string TransDate, string TransType, string BgRetUrl, string PageRetUrl, string ChkValue, string ChinaPayUrl, string Sign, string certSerial, NewDataSet ds)
        {
            object[] results = this.Invoke("setGARVENEXChinaPay", new object[] { Version, MerId, OrdId, GateId, Priv1, TransAmt, CuryId, TransDate, TransType, BgRetUrl, PageRetUrl, ChkValue, ChinaPayUrl, Sign, certSerial, ds });
            return (string)results[0];
        }
    }

    /// <summary>
    /// 客户付款单，TicketOrder 表的列同 TicketOrderDateSet
    /// </summary>
    public class NewDataSet : DataSet
    {
        public NewDataSet()
        {
            this.DataSetName = "NewDataSet";
            TicketOrder = new TicketOrderDataTable();
            Tables.Add(TicketOrder);
        }

        public TicketOrderDataTable TicketOrder { get; private set; }

        public class TicketOrderDataTable : DataTable
        {
            public TicketOrderDataTable() : base(TicketOrderDateSet.Table_TicketOrder)
            {
                foreach (DataColumn c in new TicketOrderDateSet().Tables[TicketOrderDateSet.Table_TicketOrder].Columns)
                {
                    Columns.Add(c.ColumnName, c.DataType);
                }
            }

            public DataRow AddTicketOrderRow(params string[] values)
            {
                return Rows.Add(values);
            }
        }
    }
}
