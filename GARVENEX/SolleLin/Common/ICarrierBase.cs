using System.Collections.Generic;
using Common.Helpers;
using GARVENEX.Entity.Model;

namespace GARVENEX.SolleLin.Common
{
    /// <summary>
    /// B2C承运人
    /// </summary>
    public interface ICarrierBase
    {
        HttpWebClient WebClient { get; }
        string AirCode { get; }
        string SaleChannel { get; }
        string AirCorpName { get; }
        string SerialCode { get; }
        string FlightSelectTip { get; }
        List<string> SupportTripType { get; }
        List<FlightStep> SearchTripSolution(CarrierContext context);
        bool ValidateSelectedTripSolution(CarrierContext context, List<FlightCabinSelectedItem> selected, out string error);
    }

    /// <summary>
    /// 查询上下文
    /// </summary>
    public class CarrierContext
    {
        public HttpWebClient WebClient { get; set; }
        public FlightSearchFilter SearchFilter { get; set; }
    }
}
