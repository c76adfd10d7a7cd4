/*
 * Two mutable records carry one flight's schedule and one fare option from the code that fills
 * them to the code that reads them. Neither type has a constructor, method or check. Every
 * property reads and writes only its own private field, so objects are built by setting properties
 * one at a time, in any order. Unset fields keep the language defaults: null for strings, false
 * for flags and zero for numbers.
 */
namespace Carrier.Base.MU
{
    /// <summary>
    /// Times, days and duration are stored as text exactly as assigned. Any parsing or time-zone
    /// handling is left to callers, and comparing or sorting on these properties compares strings
    /// rather than times.
    /// </summary>
    public class FlightItem
    {
        private string _acfamily;
        private string _airlineName;
        private string _arrCd;
        private string _arrCity;
        private string _arrCityNm;
        private string _arrNm;
        private string _arrTerm;
        private string _arrTime;
        /// <summary>
        /// The flags are independent booleans with no link to any string field, and a new item
        /// reports them all as false until they are set.
        /// </summary>
        private bool _asrType;
        private string _carrier;
        /// <summary>
        /// codeShare and the three share fields are stored separately, so nothing keeps them
        /// consistent. The flag can be true while the share fields are null, or the reverse.
        /// </summary>
        private bool _codeShare;
        private string _deptCd;
        private string _deptCity;
        private string _deptCityNm;
        private string _deptDay;
        private string _deptNm;
        private string _deptTerm;
        private string _deptTime;
        private string _duration;
        private string _flightNo;
        private bool _lingyanFlag;
        private bool _mealType;
        private string _shareAirlineName;
        private string _shareCarrier;
        private string _shareFlightNo;
        /// <summary>
        /// Defaults to zero when never assigned, so a reader cannot tell an unset value from an
        /// explicit zero.
        /// </summary>
        private int _segVia;

        public string acfamily { get { return _acfamily; } set { _acfamily = value; } }
        public string airlineName { get { return _airlineName; } set { _airlineName = value; } }
        public string arrCd { get { return _arrCd; } set { _arrCd = value; } }
        public string arrCity { get { return _arrCity; } set { _arrCity = value; } }
        public string arrCityNm { get { return _arrCityNm; } set { _arrCityNm = value; } }
        public string arrNm { get { return _arrNm; } set { _arrNm = value; } }
        public string arrTerm {get { return _arrTerm; } set { _arrTerm = value; } }
        public string arrTime { get { return _arrTime; } set { _arrTime = value; } }
        public bool asrType { get { return _asrType; } set { _asrType = value; } }
        public string carrier { get { return _carrier; } set { _carrier = value; } }
        public bool codeShare { get { return _codeShare; } set { _codeShare = value; } }
        public string deptCd { get { return _deptCd; } set { _deptCd = value; } }
        public string deptCity { get { return _deptCity; } set { _deptCity = value; } }
        public string deptCityNm { get { return _deptCityNm; } set { _deptCityNm = value; } }
        public string deptDay { get { return _deptDay; } set { _deptDay = value; } }
        public string deptNm { get { return _deptNm; } set { _deptNm = value; } }
        public string deptTerm { get { return _deptTerm; } set { _deptTerm = value; } }
        public string deptTime { get { return _deptTime; } set { _deptTime = value; } }
        public string duration { get { return _duration; } set { _duration = value; } }
        public string flightNo { get { return _flightNo; } set { _flightNo = value; } }
        public bool lingyanFlag { get { return _lingyanFlag; } set { _lingyanFlag = value; } }
        public bool mealType { get { return _mealType; } set { _mealType = value; } }
        public string shareAirlineName { get { return _shareAirlineName; } set { _shareAirlineName = value; } }
        public string shareCarrier { get { return _shareCarrier; } set { _shareCarrier = value; } }
        public string shareFlightNo { get { return _shareFlightNo; } set { _shareFlightNo = value; } }
        public int segVia { get { return _segVia; } set { _segVia = value; } }
    }

    /// <summary>
    /// Nothing here ties an instance to a FlightItem, so whoever holds both objects must keep track
    /// of which fare belongs to which flight.
    /// </summary>
    public class CabinItem
    {
        private string _baseCabin;
        private string _cabinCode;
        private string _comment;
        private string _productDetail;
        /// <summary>
        /// No relation is enforced among the four integer prices: price is not computed from the
        /// adult, child or infant amounts. All of them default to zero, so an unpriced fare and a
        /// free one look the same.
        /// </summary>
        private int _price;
        private int _priceAmountAdt;
        private int _priceAmountChd;
        private int _priceAmountInf;
        private string _productCd;
        private string _productNm;
        private string _productType;
        /// <summary>
        /// Unlike the prices, this is a decimal. Assigning a decimal amount to a price field needs
        /// an explicit cast, which truncates toward zero: 12.9 becomes 12.
        /// </summary>
        private decimal _rewardPoint;

        public string baseCabin { get { return _baseCabin; } set { _baseCabin = value; } }
        public string cabinCode { get { return _cabinCode; } set { _cabinCode = value; } }
        public string comment { get { return _comment; } set { _comment = value; } }
        public string productDetail { get { return _productDetail; } set { _productDetail = value; } }
        public int price { get { return _price; } set { _price = value; } }
        public int priceAmountAdt { get { return _priceAmountAdt; } set { _priceAmountAdt = value; } }
        public int priceAmountChd { get { return _priceAmountChd; } set { _priceAmountChd = value; } }
        public int priceAmountInf { get { return _priceAmountInf; } set { _priceAmountInf = value; } }
        public string productCd { get { return _productCd; } set { _productCd = value; } }
        public string productNm { get { return _productNm; } set { _productNm = value; } }
        public string productType { get { return _productType; } set { _productType = value; } }
        public decimal rewardPoint { get { return _rewardPoint; } set { _rewardPoint = value; } }
    }
}
