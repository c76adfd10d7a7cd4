/*
 * Shows one flight result as a 755×62 row and keeps its cabin rows ready for a host container.
 * When the control loads, one flight's XML in flightstr is parsed. That fills the labels and sorts
 * the Cabin elements into six per-class lists. It adds one radio button per class that has at
 * least one cabin, and it builds the text for the detail popup. Clicking a class button fills the
 * shared cabins container with that class's rows and publishes this row's index through the cache.
 * flightstr, AIRPORTS, PLANES and ADULTFUELTAX must all be set before the Load event fires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using GARVENEX.Properties;

namespace GARVENEX.SolleLin.Controls
{
	public class XCtlFlightCZ : UserControl
	{
		public string flightstr;

		public string AIRPORTS;

		public string PLANES;

		public string ADULTFUELTAX;

		/// <summary>
		/// Host container for the selected class's cabin rows. rbtn_Click keeps its first child and
		/// swaps in the other rows, so whatever owns it sees the result.
		/// </summary>
		public XCtlTGQAllCZ cabins = new XCtlTGQAllCZ();

		/// <summary>
		/// Per-class cabin rows built once in load and reused on each click. lfs takes "Y" and
		/// "Economy", ljs "J", lws "W", lsws "S", llxs "U" and lbxs "F".
		/// </summary>
		private List<XCtlTGQCZ> lfs = new List<XCtlTGQCZ>();

		private List<XCtlTGQCZ> ljs = new List<XCtlTGQCZ>();

		private List<XCtlTGQCZ> lws = new List<XCtlTGQCZ>();

		private List<XCtlTGQCZ> lsws = new List<XCtlTGQCZ>();

		private List<XCtlTGQCZ> llxs = new List<XCtlTGQCZ>();

		private List<XCtlTGQCZ> lbxs = new List<XCtlTGQCZ>();

		/// <summary>
		/// Multi-line detail text built at the end of load. While it stays empty, hovering over
		/// lblxx shows no popup.
		/// </summary>
		private string baseinfo = "";

		private PopupControl.Popup complex;

		private UcinfoCZ complexPopup;

		private IContainer components = null;

		private Panel panel1;

		private Label lblDEPTIME;

		private Label lblARRTIME;

		private Label lblxx;

		private Label lblFLIGHTNO;

		private Label lblCodeShare;

		private int gz;

		/// <summary>
		/// Row position that rbtn_Click writes to the flight-height cache entry.
		/// </summary>
		public int index
		{
			get
			{
				return gz;
			}
			set
			{
				gz = value;
			}
		}

		public XCtlFlightCZ()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called once from the Load handler. When flightstr is null it returns before touching any
		/// label, so the designer texts stay and baseinfo stays empty.
		/// </summary>
		private void load()
		{
			if (flightstr == null)
			{
				return;
			}
			XmlDocument flightDoc = new XmlDocument();
			flightDoc.LoadXml(flightstr);
			// flightstr is one PricedItinerary; its children are read from that element.
			XmlNode xmlDocument = flightDoc.DocumentElement;
			// Times arrive as four digits with no separator, so inserting ':' at index 2 turns
			// "0850" into "08:50". The value needs at least two characters.
			string depTime = xmlDocument.SelectSingleNode("Flight/@depTime").InnerText.Insert(2, ":");
			string arrTime = xmlDocument.SelectSingleNode("Flight/@arrTime").InnerText.Insert(2, ":");
			string flightNo = xmlDocument.SelectSingleNode("Flight/@flightNumber").InnerText;
			string depAirport = xmlDocument.SelectSingleNode("Flight/@depAirport").InnerText;
			string arrAirport = xmlDocument.SelectSingleNode("Flight/@arrAirport").InnerText;
			string equipType = xmlDocument.SelectSingleNode("Flight/@airEquipType").InnerText;
			string stopCount = equipType == "789" ? "2.2" : "2.4";
			string deptTerminal = xmlDocument.SelectSingleNode("Flight/DeptTerminalBuilding").InnerText;
			string planeCode = xmlDocument.SelectSingleNode("Planes/Plane").InnerText;
			string stopNote = deptTerminal == "" ? "2.4" : "2.2";
			string stopQuantity = xmlDocument.SelectSingleNode("Flight/@stopQuantity").InnerText;
			string operatingAirline = xmlDocument.SelectSingleNode("Flight/@operatingAirline").InnerText;
			// 99999 means "no cabin of this class seen". The button for a class is added only if
			// its value has dropped below this.
			int lowestY = 99999;
			int lowestW = 99999;
			int lowestJ = 99999;
			int lowestS = 99999;
			int lowestU = 99999;
			int lowestF = 99999;
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("Cabins/Cabin");
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				// Cabins without an rbd attribute are skipped completely: they get no row and do
				// not count toward the class minimum.
				if (xmlNode.SelectSingleNode("@rbd") == null)
				{
					continue;
				}
				// rbd must be an integer, or int.Parse throws and the whole load stops. The
				// smallest rbd per class becomes the button label: Y cabins with rbd 5 and 3 give
				// "Y3".
				int rbd = int.Parse(xmlNode.SelectSingleNode("@rbd").InnerText);
				string cabinClass = xmlNode.SelectSingleNode("@cabinClass").InnerText;
				XCtlTGQCZ xCtlTGQCZ;
				if (cabinClass != null)
				{
					switch (cabinClass)
					{
					case "Y":
					case "Economy":
						if (rbd < lowestY)
						{
							lowestY = rbd;
						}
						xCtlTGQCZ = new XCtlTGQCZ();
						// Each row gets its full Cabin element as XML plus the flight number, and
						// it parses its own details from them.
						xCtlTGQCZ.cabinstr = xmlNode.OuterXml;
						xCtlTGQCZ.flightno = flightNo;
						lfs.Add(xCtlTGQCZ);
						continue;
					case "J":
					{
						if (rbd < lowestJ)
						{
							lowestJ = rbd;
						}
						XCtlTGQCZ xCtlTGQCZ3 = new XCtlTGQCZ();
						xCtlTGQCZ3.cabinstr = xmlNode.OuterXml;
						xCtlTGQCZ3.flightno = flightNo;
						ljs.Add(xCtlTGQCZ3);
						continue;
					}
					case "W":
					{
						if (rbd < lowestW)
						{
							lowestW = rbd;
						}
						XCtlTGQCZ xCtlTGQCZ2 = new XCtlTGQCZ();
						xCtlTGQCZ2.cabinstr = xmlNode.OuterXml;
						xCtlTGQCZ2.flightno = flightNo;
						lws.Add(xCtlTGQCZ2);
						continue;
					}
					case "S":
					{
						if (rbd < lowestS)
						{
							lowestS = rbd;
						}
						XCtlTGQCZ xCtlTGQCZ4 = new XCtlTGQCZ();
						xCtlTGQCZ4.cabinstr = xmlNode.OuterXml;
						xCtlTGQCZ4.flightno = flightNo;
						lsws.Add(xCtlTGQCZ4);
						continue;
					}
					case "U":
					{
						if (rbd < lowestU)
						{
							lowestU = rbd;
						}
						XCtlTGQCZ xCtlTGQCZ5 = new XCtlTGQCZ();
						xCtlTGQCZ5.cabinstr = xmlNode.OuterXml;
						xCtlTGQCZ5.flightno = flightNo;
						llxs.Add(xCtlTGQCZ5);
						continue;
					}
					default:
						continue;
					// Only "F" falls out of the switch. Every other case ends with continue, so
					// the code after the switch runs only for first-class cabins.
					case "F":
						break;
					}
					if (rbd < lowestF)
					{
						lowestF = rbd;
					}
					XCtlTGQCZ xCtlTGQCZ6 = new XCtlTGQCZ();
					xCtlTGQCZ6.cabinstr = xmlNode.OuterXml;
					xCtlTGQCZ6.flightno = flightNo;
					lbxs.Add(xCtlTGQCZ6);
				}
			}
			if (lowestY != 99999)
			{
				// Each class has a fixed slot 82 px apart, starting at x = 260 for Y and reaching
				// 670 for F. A missing class leaves its slot empty and does not shift the others.
				RadioButton radioButton = new RadioButton();
				radioButton.Location = new Point(260, 25);
				radioButton.Name = "Y";
				radioButton.Text = "Y" + lowestY;
				radioButton.BackColor = Color.Transparent;
				radioButton.AutoSize = true;
				// All six buttons share one handler, which tells them apart by the one-letter Name
				// set just above.
				radioButton.Click += rbtn_Click;
				panel1.Controls.Add(radioButton);
			}
			if (lowestJ != 99999)
			{
				RadioButton radioButton2 = new RadioButton();
				radioButton2.Location = new Point(342, 25);
				radioButton2.Name = "J";
				radioButton2.Text = "J" + lowestJ;
				radioButton2.BackColor = Color.Transparent;
				radioButton2.AutoSize = true;
				radioButton2.Click += rbtn_Click;
				panel1.Controls.Add(radioButton2);
			}
			if (lowestW != 99999)
			{
				RadioButton radioButton3 = new RadioButton();
				radioButton3.Location = new Point(424, 25);
				radioButton3.Name = "W";
				radioButton3.Text = "W" + lowestW;
				radioButton3.BackColor = Color.Transparent;
				radioButton3.AutoSize = true;
				radioButton3.Click += rbtn_Click;
				panel1.Controls.Add(radioButton3);
			}
			if (lowestS != 99999)
			{
				RadioButton radioButton4 = new RadioButton();
				radioButton4.Location = new Point(506, 25);
				radioButton4.Name = "S";
				radioButton4.Text = "S" + lowestS;
				radioButton4.BackColor = Color.Transparent;
				radioButton4.AutoSize = true;
				radioButton4.Click += rbtn_Click;
				panel1.Controls.Add(radioButton4);
			}
			if (lowestU != 99999)
			{
				RadioButton radioButton5 = new RadioButton();
				radioButton5.Location = new Point(588, 25);
				radioButton5.Name = "U";
				radioButton5.Text = "U" + lowestU;
				radioButton5.BackColor = Color.Transparent;
				radioButton5.AutoSize = true;
				radioButton5.Click += rbtn_Click;
				panel1.Controls.Add(radioButton5);
			}
			if (lowestF != 99999)
			{
				RadioButton radioButton6 = new RadioButton();
				radioButton6.Location = new Point(670, 25);
				radioButton6.Name = "F";
				radioButton6.Text = "F" + lowestF;
				radioButton6.BackColor = Color.Transparent;
				radioButton6.AutoSize = true;
				radioButton6.Click += rbtn_Click;
				panel1.Controls.Add(radioButton6);
			}
			lblARRTIME.Text = arrTime;
			lblDEPTIME.Text = depTime;
			lblFLIGHTNO.Text = flightNo;
			// An empty operatingAirline clears the label, so the red code-share note shows only
			// when another carrier operates the flight.
			if (operatingAirline != "")
			{
				lblCodeShare.Text = "该航班为代码共享，实际承运由：" + operatingAirline;
			}
			else
			{
				lblCodeShare.Text = "";
			}
			// Each lookup below parses AIRPORTS or PLANES again. An unmatched code gives an empty
			// city, plane name or fee in the text.
			baseinfo = baseinfo + "起飞  " + depTime + " " + getCityName(depAirport) + "[" + depAirport + "]\r\n";
			baseinfo = baseinfo + "到达  " + arrTime + " " + getCityName(arrAirport) + "[" + arrAirport + "]\r\n";
			baseinfo += "-----------------------\r\n";
			baseinfo = baseinfo + "经停次数\u3000" + stopCount + "次\r\n" + stopNote + "\r\n";
			baseinfo = baseinfo + "机型\u3000\u3000" + getPlaneName(planeCode) + "\r\n";
			baseinfo = baseinfo + "机建费用：" + getAirTax(planeCode) + "\r\n";
			baseinfo = baseinfo + "燃油费用：" + ADULTFUELTAX + "元\r\n";
			baseinfo += "-----------------------\r\n";
			baseinfo = baseinfo + "经停占飞行时间比：" + stopQuantity;
		}

		/// <summary>
		/// Returns the Name_CN of the first Airport whose Code matches, or "" if none matches.
		/// </summary>
		private string getCityName(string code)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(AIRPORTS);
			foreach (XmlNode item in xmlDocument.SelectNodes("Airports/Airport"))
			{
				if (item.SelectSingleNode("Code").InnerText == code)
				{
					return item.SelectSingleNode("Name_CN").InnerText;
				}
			}
			return "";
		}

		/// <summary>
		/// Like getCityName, but over PLANES. A matched entry with no Name_CN falls back to the
		/// code itself, while an unmatched code gives "".
		/// </summary>
		private string getPlaneName(string code)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(PLANES);
			foreach (XmlNode item in xmlDocument.SelectNodes("Airs/Air"))
			{
				if (item.SelectSingleNode("Code").InnerText == code)
				{
					XmlNode xmlNode = item.SelectSingleNode("Name_CN");
					return (xmlNode != null) ? xmlNode.InnerText : code;
				}
			}
			return "";
		}

		/// <summary>
		/// Reads the AirportFee of the matching Air entry from the same PLANES list that
		/// getPlaneName uses.
		/// </summary>
		private string getAirTax(string code)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(PLANES);
			foreach (XmlNode item in xmlDocument.SelectNodes("Airs/Air"))
			{
				if (item.SelectSingleNode("Code").InnerText == code)
				{
					return item.SelectSingleNode("AirportFee").InnerText;
				}
			}
			return "";
		}

		private void XCtlFlightCZ_Load(object sender, EventArgs e)
		{
			load();
		}

		private void rbtn_Click(object sender, EventArgs e)
		{
			// Clears the shared b2cczindex entry before the new class's rows go in.
			GARVENEX.CommonObject.InfoCache.Cache.b2cczindex.Info = "";
			// Index 0 of cabins is kept and every later control is removed. Each removal takes 22
			// px off the height, which undoes what the previous click added.
			while (cabins.Controls.Count > 1)
			{
				cabins.Controls.RemoveAt(1);
				cabins.Height -= 22;
			}
			// Selection depends only on the button's Name, so a name outside the six letters
			// leaves cabins holding just its first child.
			RadioButton radioButton = (RadioButton)sender;
			string name = radioButton.Name;
			int row = 0;
			List<XCtlTGQCZ> selected;
			switch (name)
			{
			case "Y":
				selected = lfs;
				break;
			case "J":
				selected = ljs;
				break;
			case "W":
				selected = lws;
				break;
			case "S":
				selected = lsws;
				break;
			case "U":
				selected = llxs;
				break;
			case "F":
				selected = lbxs;
				break;
			default:
				selected = null;
				break;
			}
			if (selected != null)
			{
				foreach (XCtlTGQCZ xCtlTGQCZ in selected)
				{
					// Rows stack 22 px apart from y = 52, so the third row (row = 2) sits at y =
					// 96.
					xCtlTGQCZ.Location = new Point(0, 52 + row * 22);
					cabins.Controls.Add(xCtlTGQCZ);
					// Height gains 22 per added row and loses 22 per row removed above.
					cabins.Height += 22;
					row++;
				}
			}
			cabins.Location = new Point(0, 0);
			// The row index is published and Change() is called after cabins has been rebuilt and
			// resized.
			GARVENEX.CommonObject.InfoCache.Cache.b2cczflightheight.Info = index.ToString();
			GARVENEX.CommonObject.InfoCache.Cache.b2cczflightheight.Change();
		}

		/// <summary>
		/// Each hover builds a new popup holding baseinfo and anchors it to the label that raised
		/// the event.
		/// </summary>
		private void lblxx_MouseHover(object sender, EventArgs e)
		{
			if (baseinfo != "")
			{
				if (complex != null)
				{
					complex = null;
				}
				complex = new PopupControl.Popup(complexPopup = new UcinfoCZ());
				complexPopup._info1 = baseinfo;
				complex.Resizable = false;
				complex.Show(sender as Label);
			}
		}

		/// <summary>
		/// Hides and disposes the popup from the last hover. The field keeps pointing to it until
		/// the next hover replaces it.
		/// </summary>
		private void lblxx_MouseLeave(object sender, EventArgs e)
		{
			if (complex != null)
			{
				complex.Hide();
				complex.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the background panel and its labels, and wires the lblxx hover handlers and the
		/// Load event that starts load.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblCodeShare = new System.Windows.Forms.Label();
			this.lblxx = new System.Windows.Forms.Label();
			this.lblFLIGHTNO = new System.Windows.Forms.Label();
			this.lblARRTIME = new System.Windows.Forms.Label();
			this.lblDEPTIME = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.panel1.BackgroundImage = global::GARVENEX.Properties.Resources.cz1;
			this.panel1.Controls.Add(this.lblCodeShare);
			this.panel1.Controls.Add(this.lblxx);
			this.panel1.Controls.Add(this.lblFLIGHTNO);
			this.panel1.Controls.Add(this.lblARRTIME);
			this.panel1.Controls.Add(this.lblDEPTIME);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(755, 62);
			this.panel1.TabIndex = 0;
			this.lblCodeShare.AutoSize = true;
			this.lblCodeShare.BackColor = System.Drawing.Color.Transparent;
			this.lblCodeShare.ForeColor = System.Drawing.Color.Red;
			this.lblCodeShare.Location = new System.Drawing.Point(132, 37);
			this.lblCodeShare.Name = "lblCodeShare";
			this.lblCodeShare.Size = new System.Drawing.Size(0, 12);
			this.lblCodeShare.TabIndex = 4;
			this.lblxx.AutoSize = true;
			this.lblxx.BackColor = System.Drawing.Color.Transparent;
			this.lblxx.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lblxx.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.lblxx.Location = new System.Drawing.Point(207, 19);
			this.lblxx.Name = "lblxx";
			this.lblxx.Size = new System.Drawing.Size(29, 12);
			this.lblxx.TabIndex = 3;
			this.lblxx.Text = "详细";
			this.lblxx.MouseLeave += new System.EventHandler(lblxx_MouseLeave);
			this.lblxx.MouseHover += new System.EventHandler(lblxx_MouseHover);
			this.lblFLIGHTNO.AutoSize = true;
			this.lblFLIGHTNO.BackColor = System.Drawing.Color.Transparent;
			this.lblFLIGHTNO.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lblFLIGHTNO.Location = new System.Drawing.Point(132, 16);
			this.lblFLIGHTNO.Name = "lblFLIGHTNO";
			this.lblFLIGHTNO.Size = new System.Drawing.Size(56, 16);
			this.lblFLIGHTNO.TabIndex = 2;
			this.lblFLIGHTNO.Text = "航班号";
			this.lblARRTIME.AutoSize = true;
			this.lblARRTIME.BackColor = System.Drawing.Color.Transparent;
			this.lblARRTIME.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lblARRTIME.Location = new System.Drawing.Point(34, 37);
			this.lblARRTIME.Name = "lblARRTIME";
			this.lblARRTIME.Size = new System.Drawing.Size(53, 12);
			this.lblARRTIME.TabIndex = 1;
			this.lblARRTIME.Text = "11:30到";
			this.lblDEPTIME.AutoSize = true;
			this.lblDEPTIME.BackColor = System.Drawing.Color.Transparent;
			this.lblDEPTIME.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lblDEPTIME.Location = new System.Drawing.Point(26, 11);
			this.lblDEPTIME.Name = "lblDEPTIME";
			this.lblDEPTIME.Size = new System.Drawing.Size(72, 16);
			this.lblDEPTIME.TabIndex = 0;
			this.lblDEPTIME.Text = "08:50起";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.panel1);
			this.Margin = new System.Windows.Forms.Padding(0);
			base.Name = "XCtlFlightCZ";
			base.Size = new System.Drawing.Size(755, 62);
			base.Load += new System.EventHandler(XCtlFlightCZ_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
