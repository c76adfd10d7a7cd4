/*
 * A WinForms control that shows one flight's header (carrier code, flight number, times, airports,
 * plane type, code-share icon) and stacks one XCtlCabinBase row per cabin price item beneath it.
 * FlightItem must be set before Load; load then fills the header, or hides the control when no
 * flight was given, and passes the order data, passenger list and web client down to each row.
 * Every added row grows Height and moves start_y to the next row's top. The toggle button adds or
 * removes the rows after the first and reports the net height change through Cache so a container
 * can reflow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using Common.Helpers;
using static GARVENEX.CommonObject.InfoCache;
using GARVENEX.CommonObject;
using GARVENEX.Entity.Model;
using GARVENEX.Properties;
using PopupControl;

namespace GARVENEX.SolleLin.Controls
{
    public class XCtlFlightBase : UserControl
    {
        /// <summary>
        /// Popup shown while hovering the flight number or share icon; a new one is built on each
        /// hover and hidden and disposed on mouse leave.
        /// </summary>
        private Popup complex;
        private UCInfo complexPopup;
        private FlightItem flightitem;
        private FlightItem orderResult;
        /// <summary>
        /// Top offset inside panelCabin for the next cabin row; it grows and shrinks by each row's
        /// height as rows are added or removed.
        /// </summary>
        private int start_y;
        /// <summary>
        /// Net pixels added (positive) or removed (negative) by the latest toggle, reported
        /// together with the flight's SortNo.
        /// </summary>
        private int changevalue;
        private IContainer components;
        private Panel panel1;
        private Button btnShowAll;
        private GARVENEX.AirLineB2B.Controls.NiceLine niceLine1;
        private TextBox txtAircraft;
        private TextBox txtArrCity;
        private TextBox txtDepCity;
        private PictureBox pbarrow;
        private TextBox txtArrTime;
        private TextBox txtDepTime;
        private TextBox txtFlightNo;
        private TextBox txtCarrierName;
        private PictureBox pbShare;
        private PictureBox pblogo;
        private Panel panelCabin;

        public XCtlFlightBase()
        {
            this.flightitem = null;
            this.orderResult = null;
            this.start_y = 0;
            this.changevalue = 0;
            this.components = null;
            this.InitializeComponent();
        }

        /// <summary>
        /// Read only when the control loads, so setting it later does not refresh the display.
        /// </summary>
        public FlightItem FlightItem
        {
            get
            {
                return this.flightitem;
            }
            set
            {
                this.flightitem = value;
            }
        }

        public object orderData { get; set; }

        public List<Passenger> paxList { get; set; }

        public HttpWebClient WebClient { get; set; }

        private void XCtlFlightBase_Load(object sender, EventArgs e)
        {
            this.load();
        }

        private void load()
        {
            // With no flight the control hides itself and adds no rows.
            if (this.flightitem == null)
            {
                this.Hide();
            }
            else
            {
                this.txtCarrierName.Text = this.flightitem.AirCode;
                this.txtFlightNo.Text = this.flightitem.FlightNo;
                // Both times are parsed with Convert.ToDateTime, so a value that cannot be parsed
                // throws here.
                this.txtDepTime.Text = Convert.ToDateTime(this.flightitem.DepartTime).ToString("yyyy-MM-dd HH:mm");
                this.txtArrTime.Text = Convert.ToDateTime(this.flightitem.ArriveTime).ToString("yyyy-MM-dd HH:mm");
                this.txtAircraft.Text = this.flightitem.PlaneType;
                this.txtDepCity.Text = this.flightitem.DepartAirport;
                this.txtArrCity.Text = this.flightitem.ArriveAirport;
                if (this.flightitem.IsShare)
                {
                    this.pbShare.Image = Resources.icon_share;
                }
                // The button stays hidden whatever the cabin count.
                if (this.flightitem.CabinPriceItems.Count > 1)
                {
                    this.btnShowAll.Visible = false;
                }
                else
                {
                    this.btnShowAll.Visible = false;
                }
                // Stacks rows top to bottom; for example three rows 30 pixels high add 90 to
                // Height and leave start_y at 90.
                for (int index = 0; index < this.flightitem.CabinPriceItems.Count; ++index)
                {
                    XCtlCabinBase xctlCabinBase = new XCtlCabinBase();
                    xctlCabinBase.Cab = this.flightitem.CabinPriceItems[index];
                    xctlCabinBase.orderData = this.orderData;
                    xctlCabinBase.paxList = this.paxList;
                    // The row's orderResult gets the flight item itself, not this control's
                    // orderResult field.
                    xctlCabinBase.orderResult = this.flightitem;
                    xctlCabinBase.WebClient = this.WebClient;
                    xctlCabinBase.Location = new Point(3, this.start_y);
                    this.panelCabin.Controls.Add(xctlCabinBase);
                    this.Height += xctlCabinBase.Height;
                    this.start_y += xctlCabinBase.Height;
                }
            }
        }

        private void btnShowAll_Click(object sender, EventArgs e)
        {
            this.changevalue = 0;
            // The button caption holds the toggle state; any caption other than the two known ones
            // makes the click do nothing.
            if (this.btnShowAll.Text == "展开\x25bc")
            {
                this.btnShowAll.Text = "收起\x25b2";
                for (int index = 0; index < this.flightitem.CabinPriceItems.Count; ++index)
                {
                    // Row 0 is assumed to be present already, so only the later items get rows;
                    // these rows get only Cab set.
                    if (index != 0)
                    {
                        XCtlCabinBase xctlCabinBase = new XCtlCabinBase();
                        xctlCabinBase.Cab = this.flightitem.CabinPriceItems[index];
                        xctlCabinBase.Location = new Point(3, this.start_y);
                        this.panelCabin.Controls.Add(xctlCabinBase);
                        this.Height += xctlCabinBase.Height;
                        this.start_y += xctlCabinBase.Height;
                        this.changevalue += xctlCabinBase.Height;
                    }
                }
                // Message format is SortNo, a bar, then the height change; SortNo 4 with two
                // 30-pixel rows gives "4|60".
                Cache.b2cflightheight.Info = string.Concat(this.flightitem.SortNo, "|", this.changevalue);
                Cache.b2cflightheight.Change();
            }
            else
            {
                if (!(this.btnShowAll.Text == "收起\x25b2"))
                    return;
                this.btnShowAll.Text = "展开\x25bc";
                // Removes every child after index 0 and casts each to XCtlCabinBase. Since
                // changevalue was reset to 0, it ends negative, for example "4|-60".
                while (this.panelCabin.Controls.Count > 1)
                {
                    XCtlCabinBase control = (XCtlCabinBase)this.panelCabin.Controls[1];
                    this.Height -= control.Height;
                    this.start_y -= control.Height;
                    this.changevalue -= control.Height;
                    this.panelCabin.Controls.RemoveAt(1);
                }
                // A collapse is reported through b2cmuflightheight, an expand through
                // b2cflightheight.
                Cache.b2cmuflightheight.Info = string.Concat(this.flightitem.SortNo, "|", this.changevalue);
                Cache.b2cmuflightheight.Change();
            }
        }

        private void txtFlightNo_MouseHover(object sender, EventArgs e)
        {
            if (this.complex != null)
                this.complex = (Popup)null;
            // Any earlier popup reference is dropped and replaced by a fresh one holding the
            // departure and arrival times with terminals and the plane type.
            this.complex = new Popup(this.complexPopup = new UCInfo());
            this.complexPopup._info1 = "航班信息";
            this.complexPopup._info2 = "出发时间:" + this.flightitem.DepartTime + " " + this.flightitem.DepartTerm + ";横线间的/表示的是共享航班;到达时间:" + this.flightitem.ArriveTime + " " + this.flightitem.ArriveTerm + ";机型:" + this.flightitem.PlaneType;
            this.complex.Resizable = true;
            this.complex.Show(sender as TextBox);
        }

        private void txtFlightNo_MouseLeave(object sender, EventArgs e)
        {
            if (this.complex == null)
                return;
            // The field still refers to the disposed popup until the next hover replaces it.
            this.complex.Hide();
            this.complex.Dispose();
        }

        private void pbShare_MouseHover(object sender, EventArgs e)
        {
            if (this.complex != null)
                this.complex = (Popup)null;
            // Only code-share flights get a popup; otherwise the field was just cleared, so mouse
            // leave does nothing.
            if (!this.flightitem.IsShare)
                return;
            this.complex = new Popup(this.complexPopup = new UCInfo());
            this.complexPopup._info1 = "运营承运人" + this.flightitem.ShareFlightNo;
            this.complex.Height = 25;
            this.complex.Resizable = false;
            this.complex.Show(sender as PictureBox);
        }

        private void pbShare_MouseLeave(object sender, EventArgs e)
        {
            if (this.complex == null)
                return;
            this.complex.Hide();
            this.complex.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header panel is docked at the top at 81 pixels high and panelCabin fills the rest.
        /// The control starts 88 pixels high and grows as rows are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.btnShowAll = new Button();
            this.txtAircraft = new TextBox();
            this.txtArrCity = new TextBox();
            this.txtDepCity = new TextBox();
            this.pbarrow = new PictureBox();
            this.txtArrTime = new TextBox();
            this.txtDepTime = new TextBox();
            this.txtFlightNo = new TextBox();
            this.txtCarrierName = new TextBox();
            this.pbShare = new PictureBox();
            this.pblogo = new PictureBox();
            this.panelCabin = new Panel();
            this.niceLine1 = new GARVENEX.AirLineB2B.Controls.NiceLine();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.pbarrow).BeginInit();
            ((ISupportInitialize)this.pbShare).BeginInit();
            ((ISupportInitialize)this.pblogo).BeginInit();
            this.SuspendLayout();
            this.panel1.BackColor = SystemColors.Window;
            this.panel1.Controls.Add(this.btnShowAll);
            this.panel1.Controls.Add(this.niceLine1);
            this.panel1.Controls.Add(this.txtAircraft);
            this.panel1.Controls.Add(this.txtArrCity);
            this.panel1.Controls.Add(this.txtDepCity);
            this.panel1.Controls.Add(this.pbarrow);
            this.panel1.Controls.Add(this.txtArrTime);
            this.panel1.Controls.Add(this.txtDepTime);
            this.panel1.Controls.Add(this.txtFlightNo);
            this.panel1.Controls.Add(this.txtCarrierName);
            this.panel1.Controls.Add(this.pbShare);
            this.panel1.Controls.Add(this.pblogo);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(744, 81);
            this.panel1.TabIndex = 3;
            this.btnShowAll.FlatStyle = FlatStyle.Flat;
            this.btnShowAll.Location = new Point(598, 37);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new Size(75, 23);
            this.btnShowAll.TabIndex = 32;
            this.btnShowAll.Text = "展开\x25bc";
            this.btnShowAll.UseVisualStyleBackColor = true;
            this.btnShowAll.Visible = false;
            this.btnShowAll.Click += new EventHandler(this.btnShowAll_Click);
            this.txtAircraft.BackColor = SystemColors.Window;
            this.txtAircraft.BorderStyle = BorderStyle.None;
            this.txtAircraft.Font = new Font("微软雅黑", 9f, FontStyle.Underline, GraphicsUnit.Point, (byte)134);
            this.txtAircraft.ForeColor = Color.FromArgb(153, 153, 153);
            this.txtAircraft.Location = new Point(251, 37);
            this.txtAircraft.Name = "txtAircraft";
            this.txtAircraft.ReadOnly = true;
            this.txtAircraft.Size = new Size(25, 16);
            this.txtAircraft.TabIndex = 27;
            this.txtAircraft.Text = "机型";
            this.txtArrCity.BackColor = SystemColors.Window;
            this.txtArrCity.BorderStyle = BorderStyle.None;
            this.txtArrCity.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtArrCity.ForeColor = Color.FromArgb(102, 102, 102);
            this.txtArrCity.Location = new Point(303, 40);
            this.txtArrCity.Name = "txtArrCity";
            this.txtArrCity.ReadOnly = true;
            this.txtArrCity.Size = new Size(100, 16);
            this.txtArrCity.TabIndex = 26;
            this.txtArrCity.Text = "北京";
            this.txtDepCity.BackColor = SystemColors.Window;
            this.txtDepCity.BorderStyle = BorderStyle.None;
            this.txtDepCity.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtDepCity.ForeColor = Color.FromArgb(102, 102, 102);
            this.txtDepCity.Location = new Point(126, 40);
            this.txtDepCity.Name = "txtDepCity";
            this.txtDepCity.ReadOnly = true;
            this.txtDepCity.Size = new Size(100, 16);
            this.txtDepCity.TabIndex = 25;
            this.txtDepCity.Text = "北京";
            this.txtDepCity.TextAlign = HorizontalAlignment.Right;
            this.pbarrow.Image = (Image)Resources.muarrow;
            this.pbarrow.Location = new Point(236, 24);
            this.pbarrow.Name = "pbarrow";
            this.pbarrow.Size = new Size(60, 12);
            this.pbarrow.TabIndex = 24;
            this.pbarrow.TabStop = false;
            this.txtArrTime.BackColor = SystemColors.Window;
            this.txtArrTime.BorderStyle = BorderStyle.None;
            this.txtArrTime.Font = new Font("微软雅黑", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtArrTime.ForeColor = Color.FromArgb(102, 102, 102);
            this.txtArrTime.Location = new Point(303, 16);
            this.txtArrTime.Name = "txtArrTime";
            this.txtArrTime.ReadOnly = true;
            this.txtArrTime.Size = new Size(61, 28);
            this.txtArrTime.TabIndex = 23;
            this.txtArrTime.Text = "00:00";
            this.txtDepTime.BackColor = SystemColors.Window;
            this.txtDepTime.BorderStyle = BorderStyle.None;
            this.txtDepTime.Font = new Font("微软雅黑", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtDepTime.ForeColor = Color.FromArgb(102, 102, 102);
            this.txtDepTime.Location = new Point(173, 16);
            this.txtDepTime.Name = "txtDepTime";
            this.txtDepTime.ReadOnly = true;
            this.txtDepTime.Size = new Size(61, 28);
            this.txtDepTime.TabIndex = 22;
            this.txtDepTime.Text = "00:00";
            this.txtFlightNo.BackColor = SystemColors.Window;
            this.txtFlightNo.BorderStyle = BorderStyle.None;
            this.txtFlightNo.Font = new Font("微软雅黑", 9f, FontStyle.Underline, GraphicsUnit.Point, (byte)134);
            this.txtFlightNo.ForeColor = Color.FromArgb(153, 153, 153);
            this.txtFlightNo.Location = new Point(30, 40);
            this.txtFlightNo.Name = "txtFlightNo";
            this.txtFlightNo.ReadOnly = true;
            this.txtFlightNo.Size = new Size(56, 16);
            this.txtFlightNo.TabIndex = 21;
            this.txtFlightNo.Text = "5123456";
            this.txtFlightNo.MouseLeave += new EventHandler(this.txtFlightNo_MouseLeave);
            this.txtFlightNo.MouseHover += new EventHandler(this.txtFlightNo_MouseHover);
            this.txtCarrierName.BackColor = SystemColors.Window;
            this.txtCarrierName.BorderStyle = BorderStyle.None;
            this.txtCarrierName.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtCarrierName.ForeColor = Color.FromArgb(102, 102, 102);
            this.txtCarrierName.Location = new Point(30, 18);
            this.txtCarrierName.Name = "txtCarrierName";
            this.txtCarrierName.ReadOnly = true;
            this.txtCarrierName.Size = new Size(56, 16);
            this.txtCarrierName.TabIndex = 20;
            this.txtCarrierName.Text = "东航";
            this.pbShare.Location = new Point(8, 40);
            this.pbShare.Name = "pbShare";
            this.pbShare.Size = new Size(16, 16);
            this.pbShare.TabIndex = 19;
            this.pbShare.TabStop = false;
            this.pbShare.MouseLeave += new EventHandler(this.pbShare_MouseLeave);
            this.pbShare.MouseHover += new EventHandler(this.pbShare_MouseHover);
            this.pblogo.Location = new Point(8, 18);
            this.pblogo.Name = "pblogo";
            this.pblogo.Size = new Size(16, 16);
            this.pblogo.TabIndex = 18;
            this.pblogo.TabStop = false;
            this.panelCabin.BackColor = SystemColors.Window;
            this.panelCabin.Dock = DockStyle.Fill;
            this.panelCabin.Location = new Point(0, 81);
            this.panelCabin.Name = "panelCabin";
            this.panelCabin.Size = new Size(744, 7);
            this.panelCabin.TabIndex = 4;
            this.niceLine1.Location = new Point(8, -7);
            this.niceLine1.Name = "niceLine1";
            this.niceLine1.Size = new Size(722, 16);
            this.niceLine1.TabIndex = 31;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelCabin);
            this.Controls.Add(this.panel1);
            this.Name = "XCtlFlightBase";
            this.Size = new Size(744, 88);
            this.Load += new EventHandler(this.XCtlFlightBase_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.pbarrow).EndInit();
            ((ISupportInitialize)this.pbShare).EndInit();
            ((ISupportInitialize)this.pblogo).EndInit();
            this.ResumeLayout(false);
        }
    }
}
