/*
 * Holds string search filters as auto-properties, each null until set, with no checks or logic.
 */
using System.Linq;

namespace GARVENEX.AirLineB2B.Controls
{
     /// <summary>
     /// No access modifier makes the class internal, so only its own assembly can use it.
     /// </summary>
     class SearchObj
    {
        /// <summary>
        /// PNR
        /// </summary>
        public string pnr { get; set; }
        public string state { get; set; }
        public string orderno { get; set; }
        public string bankno { get; set; }
        public string from { get; set; }
        public string end { get; set; }
    }
}
