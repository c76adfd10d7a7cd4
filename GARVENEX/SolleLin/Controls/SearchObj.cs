using System.Linq;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// Plain holder of order search criteria; every field is an unchecked string and may be null.
    /// </summary>
    class SearchObj
    {
        public string pnr { get; set; }
        public string state { get; set; }
        public string orderno { get; set; }
        public string tktno { get; set; }
        public string from { get; set; }
        public string end { get; set; }
        public string telphone { get; set; }

        public SearchObj()
        {
        }
    }
}
