/*
 * Searches flights between two airports picked from lookup lists, shows each priced itinerary as a
 * row control, and turns the chosen flight and cabin into an order request. The search button
 * stores the airports and date in fields and starts a BackgroundWorker. When it completes, the
 * SOAP response is parsed into the shared XmlDocument and one XCtlFlightCZ per PricedItinerary is
 * stacked in panel1. Two shared cache items drive the selection: a change to b2cczflightheight
 * moves that flight's cabins control into panel2, and a change to b2cczindex, holding "NO|cabin
 * code", clears the radio buttons of the other cabins. The Next button reads the same XmlDocument,
 * so it only works after a finished search; it builds a CZArg string and opens the passenger form
 * with the order result.
 */
using GARVENEX.CommonObject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Web;
using Carrier.DB.Entity;
using Carrier.DB.DAL;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 单程航班搜索界面
    /// </summary>
    public class FrmSearchCZ : Form
    {
        /// <summary>
        /// Maps each airport TextBox's Name to the dropdown ListBox that shows its matches.
        /// LoadControlData fills it, and the shared key and click handlers use it to find the box
        /// or list that belongs to the sender.
        /// </summary>
        private Dictionary<string, ListBox> dctInputBoxNameAndShowListBox = new Dictionary<string, ListBox>();
        /// <summary>
        /// Holds the last search response. bWorker_RunWorkerCompleted loads it, and btnNext_Click,
        /// getCityName, getPlaneName and getAirTax all query it later, so it must come from a
        /// finished search.
        /// </summary>
        XmlDocument doc = new XmlDocument();
        BackgroundWorker bWorker = new BackgroundWorker();
        /// <summary>
        /// hidDep, hidArr and date are set by button1_Click before the worker starts, then read
        /// both by the worker call and by btnNext_Click when it builds the order string.
        /// </summary>
        string hidDep = null;
        string hidArr = null;
        string date = null;
        int adunum = 0;
        int chdnum = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtArr;
        private System.Windows.Forms.TextBox txtDep;
        private System.Windows.Forms.Panel panelWait;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private GARVENEX.AirLineB2B.Controls.NiceLine niceLine1;
        private System.Windows.Forms.Panel panel2;
        private XCtlFlightTitleCZ xCtlFlightTitleCZ1;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.ListBox lstDepart;
        private System.Windows.Forms.ListBox lstArrival;

        /// <summary>
        /// InitializeComponent must run first so panel1 and panel2 exist before either cache event
        /// can reach the handlers. The subscriptions on the shared cache items are removed again in
        /// Dispose.
        /// </summary>
        public FrmSearchCZ()
        {
            InitializeComponent();

            bWorker.DoWork += new DoWorkEventHandler(bWorker_DoWork);
            bWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bWorker_RunWorkerCompleted);
            GARVENEX.CommonObject.InfoCache.Cache.b2cczflightheight.OnChange+=new InfoChangeHandler(b2cczflightheight_OnChange);
            GARVENEX.CommonObject.InfoCache.Cache.b2cczindex.OnChange += new InfoChangeHandler(b2cczindex_OnChange);
        }

        void b2cczindex_OnChange(CommonItem item)
        {
            // The cache may raise the event from another thread, so the handler re-enters itself
            // on the UI thread through Invoke before it touches any control.
            if (InvokeRequired)
            {
                Invoke(new InfoChangeHandler(b2cczindex_OnChange), item);
            }
            else
            {
                // Info is expected as "flight NO|cabin code"; only the part after the first '|' is
                // compared here. A text without '|' would make Split(...)[1] throw.
                string info = item.Info;
                // It walks panel2, then each XCtlTGQAllCZ, then its XCtlTGQCZ children. It
                // unchecks every radio button of each cabin whose cab differs from the chosen
                // code, so only the chosen cabin can stay checked.
                foreach (Control con in panel2.Controls)
                {
                    if (con is XCtlTGQAllCZ)
                    {
                        foreach (System.Windows.Forms.Control con2 in con.Controls)
                        {
                            if (con2 is XCtlTGQCZ)
                            {
                                if (((XCtlTGQCZ)con2).cab == info.Split('|')[1]) { }
                                else
                                {
                                    foreach (Control c in con2.Controls)
                                    {
                                        if (c is System.Windows.Forms.RadioButton)
                                            ((RadioButton)c).Checked = false;
                                    }

                                }
                            }
                        }
                    }
                }
            }



        }
        void b2cczflightheight_OnChange(CommonItem item)
        {
            // As in b2cczindex_OnChange, a call from another thread is marshalled to the UI thread
            // first.
            if (InvokeRequired)
            {
                Invoke(new InfoChangeHandler(b2cczflightheight_OnChange), item);
            }
            else
            {
                // Info must be an integer text equal to the zero-based index that
                // bWorker_RunWorkerCompleted gave one XCtlFlightCZ; int.Parse throws on any other
                // text.
                string info = item.Info;
                // Controls are removed, not disposed, because what panel2 shows is each flight's
                // own cabins control, which is added back when that flight is chosen again.
                while (panel2.Controls.Count > 0)
                {
                    panel2.Controls.RemoveAt(0);
                }
                System.Windows.Forms.Control ccc;
                foreach (System.Windows.Forms.Control control in panel1.Controls)
                {
                    if (control is XCtlFlightCZ)
                    {
                        // For the matching flight, its cabins control is reparented into panel2
                        // and panel2's height is set to match. WinForms removes a control from its
                        // old parent when it is added to a new one.
                        if (((XCtlFlightCZ)control).index == int.Parse(info))
                        {
                            ccc = ((XCtlFlightCZ)control).cabins;
                            panel2.Controls.Add(ccc);
                            panel2.Height = ccc.Height;
                        }
                        else
                        {
                            // For every other flight, radio buttons two levels down are unchecked,
                            // so a cabin left over from an earlier flight no longer looks
                            // selected.
                            foreach (System.Windows.Forms.Control cab in control.Controls)
                            {

                                foreach (Control c in cab.Controls)
                                {
                                    if (c is System.Windows.Forms.RadioButton)
                                        ((RadioButton)c).Checked = false;
                                }
                            }
                        }

                    }
                }
            }


        }
        /// <summary>
        /// Receives the raw response from the worker thread; only bWorker_RunWorkerCompleted reads
        /// it.
        /// </summary>
        string s = null;
        void bWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread and only stores the raw response in the field s. All
            // parsing and control changes wait for RunWorkerCompleted on the UI thread. A call that
            // throws leaves s null, so an earlier response is not shown again.
            s = null;
            s = (GARVENEX.CommonObject.InfoCache.Cache.cz).AirSearchFlight(this.hidDep,this.hidArr, this.date, "A", "");
        }

        void bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This reverses the wait state set in button1_Click. The handler runs on the UI
            // thread, so it may change controls directly.
            panelWait.Visible = false;
            panel1.Visible = true;
            // Rows from the previous search are removed and disposed, so each result list starts
            // from an empty panel1.
            while (panel1.Controls.Count > 0)
            {
                Control oldCtl = panel1.Controls[0];
                panel1.Controls.RemoveAt(0);
                oldCtl.Dispose();
            }
            if (s == null)
            {
                MessageBox.Show("没有任何结果！");
                return;
            }
            try
            {
                // A response that is not well-formed XML makes LoadXml throw; that is caught and
                // reported without touching the row list.
                doc.LoadXml(s);
            }
            catch
            {
                MessageBox.Show("无任何符合条件的数据");
                return;
            }

            // The listing goes on only when the response has no Error node and at least one
            // PricedItinerary. Otherwise the user sees the "no flights" message and panel1 stays
            // empty.
            if (doc.SelectSingleNode("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/Errors/Error", SoapNs(doc)) != null
                || doc.SelectNodes("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/PricedItineraries/PricedItinerary", SoapNs(doc)).Count == 0)
            {
                MessageBox.Show("没有航班信息返回");
                return;
            }

            int x = 0;
            int y = 0;
            int index = 0;
            // Airports and Airs are passed as whole XML fragments and Taxs as text. Each row gets
            // the same shared data and parses what it needs itself.
            string airports=doc.SelectSingleNode("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/Airports", SoapNs(doc)).OuterXml;
            string planes = doc.SelectSingleNode("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/Airs", SoapNs(doc)).OuterXml;
            string taxs = doc.SelectSingleNode("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/Taxs", SoapNs(doc)).InnerText;
            // Rows are stacked top to bottom: y grows by each row's height. For rows 40 px high,
            // the first three sit at y 0, 40 and 80, with indexes 0, 1 and 2.
            foreach (XmlNode node in doc.SelectNodes("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/PricedItineraries/PricedItinerary", SoapNs(doc)))
            {
                XCtlFlightCZ tPriceItem = new XCtlFlightCZ();
                tPriceItem.flightstr = node.OuterXml;
                tPriceItem.AIRPORTS = airports;
                tPriceItem.PLANES = planes;
                tPriceItem.ADULTFUELTAX = taxs;
                // This index is the value that b2cczflightheight's Info is compared with to find
                // the selected row.
                tPriceItem.index = index;
                tPriceItem.Location = new Point(x, y);
                panel1.Controls.Add(tPriceItem);
                y += tPriceItem.Height;
                index++;

            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // A second click during a running search only shows a message, because a
                // BackgroundWorker can't be started while it is busy.
                if (bWorker.IsBusy == true)
                {
                    MessageBox.Show("正在查询中");
                    return;
                }
                // The date is kept as yyyy-MM-dd; btnNext_Click strips the dashes from it and also
                // adds a day to it for overnight flights.
                this.date = dateTimePicker1.Value.ToString("yyyy-MM-dd");
                // A picked list item reads "code|city|name", so the part before the first '|' is
                // the airport code. Text typed without '|' is taken whole.
                this.hidDep = this.txtDep.Text.Split('|')[0]; //机场代码
                this.hidArr = this.txtArr.Text.Split('|')[0];
                if (string.IsNullOrEmpty(hidDep))
                {
                    MessageBox.Show("请选择起飞城市的机场");
                    return;
                }
                if (string.IsNullOrEmpty(hidArr))
                {
                    MessageBox.Show("请选择到达城市的机场");
                    return;
                }
                // The wait panel stays up until bWorker_RunWorkerCompleted hides it again.
                panelWait.Visible = true;
                panel1.Visible = false;
                if(bWorker.IsBusy==false)
                bWorker.RunWorkerAsync();
            }
            catch { }
        }

        /// <summary>
        /// 根据三字码获取对应的名称
        /// </summary>
        /// <param name="code">三字码</param>
        /// <returns></returns>
        private static XmlNamespaceManager SoapNs(XmlDocument d)
        {
            // Every XPath here starts at /soap:Envelope, so each query needs a manager that maps
            // the "soap" prefix to the SOAP 1.1 envelope namespace.
            XmlNamespaceManager ns = new XmlNamespaceManager(d.NameTable);
            ns.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            return ns;
        }

        /// <summary>
        /// This is used for the departure and arrival names in the order string; those names are
        /// URL-encoded later.
        /// </summary>
        private string getCityName(string code)
        {
            // This searches under "Airports" in the loaded response and returns "" when no
            // airport has the given code.
            foreach (XmlNode airport in doc.SelectNodes("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/Airports/Airport", SoapNs(doc)))
            {
                // An Airport without a Code child makes SelectSingleNode return null, and reading
                // InnerText then throws.
                if (airport.SelectSingleNode("Code").InnerText == code)
                {
                    return airport.SelectSingleNode("Name").InnerText;
                }
            }
            return "";

        }
        /// <summary>
        /// 获取飞机机型名称
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string getPlaneName(string code)
        {
            // This looks up the plane name by plane code under Airs/Air and returns "" when no
            // entry matches.
            foreach (XmlNode airport in doc.SelectNodes("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/Airs/Air", SoapNs(doc)))
            {
                if (airport.SelectSingleNode("Code").InnerText == code)
                {
                    return airport.SelectSingleNode("Name").InnerText;
                }
            }
            return "";

        }

        /// <summary>
        /// 获取机场建设费、燃油附加费
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string getAirTax(string code)
        {
            // This reads the Taxs child of the matching Air entry, the same entry that
            // getPlaneName searches, and returns "" when none matches.
            foreach (XmlNode airport in doc.SelectNodes("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/Airs/Air", SoapNs(doc)))
            {
                if (airport.SelectSingleNode("Code").InnerText == code)
                {
                    return airport.SelectSingleNode("Taxs").InnerText;
                }
            }
            return "";
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // b2cczindex holds the current selection as "flight NO|cabin code". Empty means
                // nothing has been chosen since startup.
                if (string.IsNullOrEmpty(GARVENEX.CommonObject.InfoCache.Cache.b2cczindex.Info))
                {
                    MessageBox.Show("请选择航班");
                    return;
                }

                #region 查询出下单需要的字符串
                // Example: departure AAA and arrival BBB with date yyyy-MM-dd give
                // "AAABBB-yyyyMMddADU". The child id differs only in the CHD suffix.
                string QueryDate = this.hidDep + this.hidArr + "-"
                    + date.Replace("-", "") + "ADU";
                string QueryChildDate = this.hidDep + this.hidArr + "-"
                    + date.Replace("-", "") + "CHD";

                string number = (GARVENEX.CommonObject.InfoCache.Cache.b2cczindex.Info).Split('|')[0];
                string agecode = (GARVENEX.CommonObject.InfoCache.Cache.b2cczindex.Info).Split('|')[1];

                string agecode_;
                XmlNode node = null;
                XmlNode node4 = null;

                #region 验证舱位、票号是否能查询到
                // The first itinerary whose NO matches is taken, and the search stops there even
                // if none of its cabins has the selected code. In that case node4 stays null and
                // the user is asked to choose again.
                foreach (XmlNode node3 in doc.SelectNodes("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/PricedItineraries/PricedItinerary", SoapNs(doc)))
                {
                    if (node3.SelectSingleNode("NO").InnerText == number)
                    {
                        node = node3;
                        foreach (XmlNode node4i in node.SelectNodes("Cabins/Cabin"))
                        {
                            if (node4i.SelectSingleNode("Code").InnerText == agecode)
                            {
                                node4 = node4i;
                                break;
                            }
                        }
                        break;
                    }
                }

                if (node == null || node4 == null)
                {
                    MessageBox.Show("请选择航班");
                    return;
                }
                #endregion

                //舱位字符串
                agecode_ = node4.SelectSingleNode("Agency").InnerText;
                string cabinCode = "";
                try
                {
                    // The first character of Agency fills three fields of the pricing query. An
                    // empty Agency makes Substring throw, which is caught, and leaves the code "".
                    cabinCode = agecode_.Substring(0, 1);
                }
                catch { }

                // A fixed '|'-separated template carrying Class, Costcode, Rule, SubClass and the
                // Agency initial. It is URL-encoded when it goes into the order string.
                string STR_xcly_res_v2_PricerQuery
                    = node4.SelectSingleNode("Class").InnerText + "|"
                    + node4.SelectSingleNode("Costcode").InnerText + "|||||||||||||||"
                    + node4.SelectSingleNode("Rule").InnerText + "|"
                    + node4.SelectSingleNode("SubClass").InnerText + "|||||||||||||||"
                    + cabinCode
                    + "||||||||||||||||||||||||||||||||||" + cabinCode
                    + "|||||||" + cabinCode
                    + "||||||||||||||||||||||||||||||||||||||";

                string STR_cabinCloseHour = node4.SelectSingleNode("CloseHour").InnerText;
                string STR_depAirport = node.SelectSingleNode("DepAirport").InnerText;
                string STR_arriAirport = node.SelectSingleNode("ArriAirport").InnerText;
                string STR_depCity = getCityName(STR_depAirport);
                string STR_arriCity = getCityName(STR_arriAirport);
                string STR_deaDate = this.date;
                // Times come as HHmm and get a colon after the hour, so "2230" becomes "22:30".
                string STR_qini = node.SelectSingleNode("DepTime").InnerText.Insert(2, ":");
                string STR_niqi = node.SelectSingleNode("ArriTime").InnerText.Insert(2, ":");
                string STR_nextDateOrNot = STR_deaDate;
                // An arrival hour below the departure hour counts as next-day arrival. Example:
                // departure 22:30 and arrival 01:15 give 1 < 22, so the arrival date is the search
                // date plus one day. Equal hours count as the same day.
                if (int.Parse(STR_niqi.Substring(0, 2)) < int.Parse(STR_qini.Substring(0, 2)))
                {
                    DateTime tTime = Convert.ToDateTime(STR_deaDate);
                    tTime = tTime.AddDays(1);
                    STR_nextDateOrNot = tTime.ToString("yyyy-MM-dd");
                }

                string STR_timestr = STR_nextDateOrNot + "-" + STR_niqi; //最终时间
                string STR_planeCode = node.SelectSingleNode("Air").InnerText;
                string STR_planeName = getPlaneName(STR_planeCode);//机型名称
                string STR_planeTax = getAirTax(STR_planeCode);

                // Both tax values are read from the single response-level Taxs node; only the
                // per-plane value comes from getAirTax.
                string STR_takeOffAirPortTax = doc.SelectSingleNode("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/Taxs", SoapNs(doc)).InnerText;
                string STR_fuelTax
                    = doc.SelectSingleNode("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/Taxs", SoapNs(doc)).InnerText;
                string STR_source
                    = doc.SelectSingleNode("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/DataSource", SoapNs(doc)).InnerText;

                string STR_money = node4.SelectSingleNode("Money").InnerText;
                string STR_isyoupiao
                    = node4.SelectSingleNode("Printout").InnerText;
                string STR_returnpolicy
                    = node4.SelectSingleNode("Refund").InnerText;
                string STR_yc_Rebate
                    = node.SelectSingleNode("Promotion").InnerText;
                string STR_goBackMoney = node4.SelectSingleNode("GoBackMoney").InnerText;
                string STR_grantpolicy
                    = node4.SelectSingleNode("Rd").InnerText;
                string STR_change
                    = node4.SelectSingleNode("Rebook").InnerText;

                //折扣
                string STR_cabinAgencycode
                   = node4.SelectSingleNode("Agency").InnerText;

                //价格
                string tPrice
                    = node4.SelectSingleNode("Price").InnerText;
                string STR_comment = node4.SelectSingleNode("Comment").InnerText;

                //舱位名称
                string STR_cabinClassName
                    = node4.SelectSingleNode("Class").InnerText;
                // CabinCode is the only cabin child checked for null; a missing one gives "". Any
                // other missing child throws and ends in the outer catch.
                string STR_cabinCodeNo = node4.SelectSingleNode("CabinCode") == null ? "" : node4.SelectSingleNode("CabinCode").InnerText;

                string STR_searchXML = doc.SelectSingleNode("/soap:Envelope/soap:Body/OTA_AirLowFareSearchRS/SearchXML", SoapNs(doc)).InnerText;
                string STR_orderflightNo = node.SelectSingleNode("Flight").InnerText; //航班号
                string STR_meal = node.SelectSingleNode("Meal").InnerText;
                string STR_stay = node.SelectSingleNode("Stay").InnerText;

                string NF_yindaoziya = "";
                string QC_yindaoziya = "";
                string goBackMoney = "";
                // All cabins of the chosen itinerary are scanned for two fixed codes to pick up
                // their Money values. goBackMoney keeps the value of whichever of the two comes
                // last. A missing child is caught and leaves the earlier value.
                foreach (XmlNode tN in node.SelectNodes("Cabins/Cabin"))
                {
                    if (tN.SelectSingleNode("Code").InnerText == "NF_YINDAOZIYUAN")
                    {
                        try
                        {
                            NF_yindaoziya = tN.SelectSingleNode("Money").InnerText;
                            goBackMoney = tN.SelectSingleNode("GoBackMoney").InnerText;
                        }
                        catch { }
                    }
                    if (tN.SelectSingleNode("Code").InnerText == "QC_YINDAOZIYUAN")
                    {
                        try
                        {
                            QC_yindaoziya = tN.SelectSingleNode("Money").InnerText;
                            goBackMoney = tN.SelectSingleNode("GoBackMoney").InnerText;
                        }
                        catch { }
                    }
                }
                #endregion

                #region 拼接下单报文
                // Each field is written as CZArg.name='value';. Only city names, plane name,
                // pricing query and the two GoBackMoney values are URL-encoded; the rest go in as
                // read.
                StringBuilder builder = new StringBuilder();
                builder.Append("CZArg.queryadultid='" + QueryDate + "';");
                builder.Append("CZArg.querychildid='" + QueryChildDate + "';");
                builder.Append("CZArg.deadline='" + number + "';");
                builder.Append("CZArg.xcly_res_v2_PricerQuery='" + System.Web.HttpUtility.UrlEncode(STR_xcly_res_v2_PricerQuery) + "';");
                builder.Append("CZArg.cabinclosedhour='" + STR_cabinCloseHour + "';");
                builder.Append("CZArg.depairport='" + (STR_depAirport) + "';");
                builder.Append("CZArg.arriairport='" + (STR_arriAirport) + "';");
                builder.Append("CZArg.orgcity='" + System.Web.HttpUtility.UrlEncode(STR_depCity) + "';");
                builder.Append("CZArg.dstcity='" + System.Web.HttpUtility.UrlEncode(STR_arriCity) + "';");
                builder.Append("CZArg.deaDate='" + (STR_deaDate) + "';");
                builder.Append("CZArg.nextdayflag='" + (STR_nextDateOrNot) + "';");
                builder.Append("CZArg.qini='" + STR_deaDate + "-" + STR_qini + "';");
                builder.Append("CZArg.timestr='" + (STR_timestr) + "';");
                builder.Append("CZArg.planetypecode='" + (STR_planeCode) + "';");
                builder.Append("CZArg.planetype='" + System.Web.HttpUtility.UrlEncode(STR_planeName) + "';");
                builder.Append("CZArg.planetax1='" + (STR_planeTax) + "';");
                builder.Append("CZArg.takeOffAirPortTax='" + (STR_takeOffAirPortTax) + "';");
                builder.Append("CZArg.fuelTax='" + (STR_fuelTax) + "';");
                builder.Append("CZArg.source='" + (STR_source) + "';");
                builder.Append("CZArg.yindaoziyuan1='" + (STR_money) + "';");
                builder.Append("CZArg.dhuangpiao='" + (STR_isyoupiao) + "';");
                builder.Append("CZArg.returnpolicy='" + (STR_returnpolicy) + "';");
                builder.Append("CZArg.yc_Rebate='" + (STR_yc_Rebate) + "';");
                builder.Append("CZArg.cabincode='" + (agecode) + "';");
                builder.Append("CZArg.yindaoziyuan2='" + System.Web.HttpUtility.UrlEncode(STR_goBackMoney) + "';");
                builder.Append("CZArg.grantpolicy='" + (STR_grantpolicy) + "';");
                builder.Append("CZArg.change='" + (STR_change) + "';");
                builder.Append("CZArg.adudiscount='" + (STR_cabinAgencycode) + "';");
                builder.Append("CZArg.adultPrice1='" + (tPrice) + "';");
                builder.Append("CZArg.yindaoziyuan9='" + (STR_comment) + "';");
                builder.Append("CZArg.cabinclass='" + (STR_cabinClassName) + "';");
                builder.Append("CZArg.cabincodeno='" + (STR_cabinCodeNo) + "';");
                builder.Append("CZArg.searchXML='" + (STR_searchXML) + "';");
                builder.Append("CZArg.flightnumber='" + (STR_orderflightNo) + "';");
                builder.Append("CZArg.meal='" + (STR_meal) + "';");
                builder.Append("CZArg.stay='" + (STR_stay) + "';");
                builder.Append("CZArg.yindaoziyuan5='" + System.Web.HttpUtility.UrlEncode(goBackMoney) + "';");
                builder.Append("CZArg.yindaoziyuan3='" + (NF_yindaoziya) + "';");
                builder.Append("CZArg.yindaoziyuan4='" + (QC_yindaoziya) + "';");
                // The cabin Money and the selected cabin code are appended last with no name or
                // quotes.
                builder.Append(STR_money);
                builder.Append(agecode);

                // ProcessOrder reports failure through ErrMsg; any non-empty text stops here and
                // the passenger form is not opened.
                string pinjie = GARVENEX.CommonObject.InfoCache.Cache.cz.ProcessOrder(builder.ToString());
                if (GARVENEX.CommonObject.InfoCache.Cache.cz.ErrMsg != "")
                {
                    MessageBox.Show("下单错误：" + GARVENEX.CommonObject.InfoCache.Cache.cz.ErrMsg);
                    return;
                }
                #endregion

                // The order result is handed over as datastring, and the passenger form opens
                // non-modally beside this one.
                FrmInputPassengerCZ ps = new FrmInputPassengerCZ();
                ps.datastring = pinjie;
                ps.Show();
            }
            catch (Exception ee)
            {
                // Any exception from parsing or ordering is logged with its full text, while the
                // user only sees a short message.
                GARVENEX.CommonFunction.Logger.Info("航旅纵横下单出错" + ee.ToString());
                MessageBox.Show("下单出错");
            }
        }
        /// <summary>
        /// Both airport boxes share this handler, and the box's Name finds its own list.
        /// </summary>
        private void txtDep_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (dctInputBoxNameAndShowListBox.ContainsKey(tb.Name))
            {
                ListBox lst = dctInputBoxNameAndShowListBox[tb.Name];
                // The Down key moves focus into the list and selects the first match, so the user
                // can pick by keyboard; no new search runs for it.
                if(e.KeyCode == Keys.Down)
                {
                    lst.Focus();
                    if(lst.Items.Count>0)
                    {
                        lst.SelectedIndex = 0;
                    }
                    return;
                }
                // Every other key release with non-empty trimmed text runs a new database search
                // and refills the list as "code|city|name". Empty text leaves the list as it was.
                string searchStr = tb.Text.Trim();
                if (searchStr.Length > 0)
                {
                    lst.Items.Clear();
                    AirPortDAL dal = new AirPortDAL();

                    List<AirPort> listAirport = dal.SearchAirport(searchStr);
                    string tempText;
                    foreach (AirPort item in listAirport)
                    {
                        tempText = string.Format("{0}|{1}|{2}", item.AirPortCode, item.CityName, item.AirPortName);
                        lst.Items.Add(tempText);
                    }
                    lst.Show();
                    lst.BringToFront();
                }
            }
        }
        private void txtDep_Leave(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (dctInputBoxNameAndShowListBox.ContainsKey(tb.Name))
            {
                ListBox lst = dctInputBoxNameAndShowListBox[tb.Name];
                // The list stays visible when focus has moved into it, so it can still be used
                // after Down or a click; otherwise it is hidden when the box loses focus.
                if (!lst.Focused)
                {
                    lst.Visible = false;
                }
            }
        }
        private void lstAirport_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter commits a choice from the keyboard; arrow keys just move the selection.
            if (e.KeyCode == Keys.Return)
            {
                ProcessAirportSelect(sender);
            }
        }
        private void lstAirport_Click(object sender, EventArgs e)
        {
            ProcessAirportSelect(sender);
        }
        /// <summary>
        /// Click and Enter both end here. Null sender or no selection returns without hiding the
        /// list.
        /// </summary>
        private void ProcessAirportSelect(object sender)
        {
            ListBox lst = sender as ListBox;
            if (lst == null)
            {
                return;
            }
            if(lst.SelectedItem ==null)
                return;
            lst.Visible = false;
            if (lst.SelectedIndex >= lst.Items.Count)
            {
                return;
            }
            string inputBoxName = string.Empty;
            // The owning text box is found by reverse lookup of the list in the dictionary,
            // because the list itself doesn't record its box.
            foreach (KeyValuePair<string, ListBox> item in dctInputBoxNameAndShowListBox)
            {
                if (item.Value.Equals(lst))
                {
                    inputBoxName = item.Key;
                    break;
                }
            }
            if (string.IsNullOrEmpty(inputBoxName))
            {
                return;
            }
            string selected = lst.SelectedItem.ToString();
            // Find searches nested controls too, so the box is found even if it is moved into a
            // panel. The box gets the whole "code|city|name" text, and button1_Click later takes
            // the code from it.
            Control[] ctrls = this.Controls.Find(inputBoxName, true);
            Control ctrl;
            if (ctrls != null && ctrls.Length > 0)
            {
                ctrl = ctrls[0];
                ctrl.Text = selected;
                // After a departure pick, focus jumps to the arrival box so the user can type on.
                if (ctrl.Name == txtDep.Name)
                {
                    txtArr.Focus();
                }
            }
        }
        private void FrmSearchCZ_Load(object sender, EventArgs e)
        {
            LoadControlData();
        }
        private void LoadControlData()
        {
            // The Count check keeps a second Load from adding the same keys again, which would
            // throw.
            if (dctInputBoxNameAndShowListBox.Count == 0)
            {
                dctInputBoxNameAndShowListBox.Add(txtDep.Name, lstDepart);
                dctInputBoxNameAndShowListBox.Add(txtArr.Name, lstArrival);

            }
            // Both lists are parented directly to the form, so they are positioned and shown in
            // form coordinates.
            lstDepart.Parent = this;
            lstArrival.Parent = this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The cache items are shared, so their events would keep a reference to this form
                // and call its handlers after disposal; unsubscribing first prevents that.
                GARVENEX.CommonObject.InfoCache.Cache.b2cczflightheight.OnChange -= b2cczflightheight_OnChange;
                GARVENEX.CommonObject.InfoCache.Cache.b2cczindex.OnChange -= b2cczindex_OnChange;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both airport boxes share the same KeyUp and Leave handlers, and both
        /// lists share the same KeyUp and Click handlers. This is why those handlers work from the
        /// sender and its Name. The lists and panelWait start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSearchCZ));
            this.txtArr = new System.Windows.Forms.TextBox();
            this.txtDep = new System.Windows.Forms.TextBox();
            this.panelWait = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Button();
            this.lstDepart = new System.Windows.Forms.ListBox();
            this.lstArrival = new System.Windows.Forms.ListBox();
            this.niceLine1 = new GARVENEX.AirLineB2B.Controls.NiceLine();
            this.xCtlFlightTitleCZ1 = new XCtlFlightTitleCZ();
            this.panelWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // txtArr
            // 
            this.txtArr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtArr.Location = new System.Drawing.Point(218, 26);
            this.txtArr.Name = "txtArr";
            this.txtArr.Size = new System.Drawing.Size(121, 21);
            this.txtArr.TabIndex = 140;
            this.txtArr.Leave += new System.EventHandler(this.txtDep_Leave);
            this.txtArr.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDep_KeyUp);
            // 
            // txtDep
            // 
            this.txtDep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDep.Location = new System.Drawing.Point(68, 26);
            this.txtDep.Name = "txtDep";
            this.txtDep.Size = new System.Drawing.Size(121, 21);
            this.txtDep.TabIndex = 139;
            this.txtDep.Leave += new System.EventHandler(this.txtDep_Leave);
            this.txtDep.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDep_KeyUp);
            // 
            // panelWait
            // 
            this.panelWait.BackColor = System.Drawing.SystemColors.Window;
            this.panelWait.Controls.Add(this.label4);
            this.panelWait.Location = new System.Drawing.Point(17, 85);
            this.panelWait.Name = "panelWait";
            this.panelWait.Size = new System.Drawing.Size(753, 100);
            this.panelWait.TabIndex = 138;
            this.panelWait.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(266, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(137, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(45, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 137;
            this.label3.Text = "";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox3.Location = new System.Drawing.Point(15, 57);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabIndex = 136;
            this.pictureBox3.TabStop = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(346, 26);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker1.TabIndex = 135;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(195, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 134;
            this.label2.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(45, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 133;
            this.label1.Text = "";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Location = new System.Drawing.Point(15, 126);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(755, 288);
            this.panel1.TabIndex = 132;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Location = new System.Drawing.Point(688, 25);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 131;
            this.button1.Text = "";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Location = new System.Drawing.Point(17, 439);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(753, 20);
            this.panel2.TabIndex = 148;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNext.Location = new System.Drawing.Point(688, 615);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 150;
            this.btnNext.Text = "";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lstDepart
            // 
            this.lstDepart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstDepart.FormattingEnabled = true;
            this.lstDepart.ItemHeight = 12;
            this.lstDepart.Location = new System.Drawing.Point(68, 45);
            this.lstDepart.Name = "lstDepart";
            this.lstDepart.Size = new System.Drawing.Size(220, 242);
            this.lstDepart.TabIndex = 178;
            this.lstDepart.Visible = false;
            this.lstDepart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstAirport_KeyUp);
            this.lstDepart.Click += new System.EventHandler(this.lstAirport_Click);
            // 
            // lstArrival
            // 
            this.lstArrival.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstArrival.FormattingEnabled = true;
            this.lstArrival.ItemHeight = 12;
            this.lstArrival.Location = new System.Drawing.Point(218, 45);
            this.lstArrival.Name = "lstArrival";
            this.lstArrival.Size = new System.Drawing.Size(220, 242);
            this.lstArrival.TabIndex = 179;
            this.lstArrival.Visible = false;
            this.lstArrival.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstAirport_KeyUp);
            this.lstArrival.Click += new System.EventHandler(this.lstAirport_Click);
            // 
            // niceLine1
            // 
            this.niceLine1.BackColor = System.Drawing.Color.Transparent;
            this.niceLine1.Caption = "";
            this.niceLine1.Location = new System.Drawing.Point(12, 417);
            this.niceLine1.Name = "niceLine1";
            this.niceLine1.Size = new System.Drawing.Size(751, 16);
            this.niceLine1.TabIndex = 147;
            // 
            // xCtlFlightTitleCZ1
            // 
            this.xCtlFlightTitleCZ1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("xCtlFlightTitleCZ1.BackgroundImage")));
            this.xCtlFlightTitleCZ1.Location = new System.Drawing.Point(15, 82);
            this.xCtlFlightTitleCZ1.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlFlightTitleCZ1.Name = "xCtlFlightTitleCZ1";
            this.xCtlFlightTitleCZ1.Size = new System.Drawing.Size(755, 44);
            this.xCtlFlightTitleCZ1.TabIndex = 149;
            // 
            // FrmSearchCZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = GARVENEX.Properties.Resources.BodyBackgroundImage2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(811, 650);
            this.Controls.Add(this.lstArrival);
            this.Controls.Add(this.lstDepart);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.niceLine1);
            this.Controls.Add(this.txtArr);
            this.Controls.Add(this.txtDep);
            this.Controls.Add(this.panelWait);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.xCtlFlightTitleCZ1);
            this.Icon = GARVENEX.Properties.Resources.garvenex16;
            this.Name = "FrmSearchCZ";
            this.Text = "";
            this.Load += new System.EventHandler(this.FrmSearchCZ_Load);
            this.panelWait.ResumeLayout(false);
            this.panelWait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
