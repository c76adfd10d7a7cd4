/*
 * A WinForms user control that shows one flight step: header labels with the step number, cities
 * and flight count, a read-only grid of the step's flights, and a list of cabin prices for the
 * clicked flight. The constructor stores the step, Load binds the labels and grid, and a click on
 * a grid row rebinds the cabin list. A change of cabin raises SelectedCabinPriceItemChanged, and
 * SelectedFlightCabin reads the current grid row and cabin together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using GARVENEX.Entity.Model;

namespace GARVENEX.SolleLin.Controls
{
    public class XCtlFlightStep : UserControl
    {
        private IContainer components;
        private SplitContainer splitContainer1;
        private Label lblFlightCount;
        private Label label6;
        private Label lblArrival;
        private Label label4;
        private Label lblDepart;
        private Label lblTripStepSortNo;
        private Label label1;
        private DataGridView gvFlightList;
        private Panel panel1;
        private ComboBox cboCabin;
        private DataGridViewTextBoxColumn clnAirCode;
        private DataGridViewTextBoxColumn clnFlightNo;
        private DataGridViewTextBoxColumn clnDepart;
        private DataGridViewTextBoxColumn clnArrival;
        private DataGridViewTextBoxColumn clnDepartTime;
        private DataGridViewTextBoxColumn clnArrivalTime;
        private DataGridViewTextBoxColumn clnFlyingTime;
        private DataGridViewTextBoxColumn clnLowerPrice;
        private DataGridViewCheckBoxColumn clnIsConnectionFlight;
        private DataGridViewCheckBoxColumn clnHasMeal;
        private DataGridViewCheckBoxColumn clnIsSegVia;
        private DataGridViewCheckBoxColumn clnIsShare;

        /// <summary>
        /// 航班行程节
        /// </summary>
        public FlightStep FlightStep { get; set; }
        /// <summary>
        /// 当前选择的航班以及舱位
        /// </summary>
        public FlightCabinSelectedItem SelectedFlightCabin
        {
            // Returns null when no row is selected. Otherwise it pairs the first selected row's
            // bound FlightItem with the current cabin; either part can be null if the row holds no
            // FlightItem or no cabin is selected.
            get
            {
                FlightCabinSelectedItem result = null;
                if (this.gvFlightList.SelectedRows.Count > 0)
                {
                    result = new FlightCabinSelectedItem();
                    DataGridViewRow row = this.gvFlightList.SelectedRows[0];
                    result.FlightItem = row.DataBoundItem as FlightItem;
                    result.CabinPriceItem = this.cboCabin.SelectedItem as CabinPriceItem;
                }
                return result;
            }
        }
        /// <summary>
        /// The step is only read in Load, so it just has to be assigned before the control is first
        /// shown.
        /// </summary>
        public XCtlFlightStep(FlightStep flightStep)
        {

            this.components = null;
            this.InitializeComponent();
            this.FlightStep = flightStep;
        }
        private void XCtlFlightStep_Load(object sender, EventArgs e)
        {
            // Attached before the cabin list is bound in the CellClick call below, so the first
            // flight's cabins are already formatted.
            this.cboCabin.Format += new ListControlConvertEventHandler(this.cboCabin_Format);

            FlightStep fltstep = this.FlightStep;
            if (fltstep != null)
            {
                this.Tag = fltstep;
                // TripSortNo is zero-based, so it is shown plus one: 0 is displayed as "1".
                this.lblTripStepSortNo.Text = (fltstep.TripSortNo + 1).ToString();
                this.lblDepart.Text = fltstep.DepartCity;
                this.lblArrival.Text = fltstep.ArriveCity;
                // A null flight list shows a count of 0 rather than throwing.
                this.lblFlightCount.Text = (fltstep.FlightList == null ? 0 : fltstep.FlightList.Count).ToString();

                // Keeps the grid to the designer-defined columns instead of adding one per
                // property.
                this.gvFlightList.AutoGenerateColumns = false;
                this.gvFlightList.DataSource = fltstep.FlightList;

                if (this.gvFlightList.Rows.Count > 0)
                {
                    // Simulates a click on row 0 so the first flight's cabins are listed without
                    // user input.
                    this.gvFlightList_CellClick(this.gvFlightList, new DataGridViewCellEventArgs(0, 0));
                }
            }
        }
        private void gvFlightList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clearing first ensures an out-of-range row or a non-FlightItem row leaves the list
            // empty instead of showing the previous flight's cabins.
            this.cboCabin.DataSource = null;
            if (e.RowIndex >= 0 && this.gvFlightList.Rows.Count > e.RowIndex)
            {
                DataGridViewRow row = this.gvFlightList.Rows[e.RowIndex];
                FlightItem flight = row.DataBoundItem as FlightItem;
                if (flight != null)
                {
                    this.cboCabin.DataSource = flight.CabinPriceItems;
                }
            }
        }
        /// <summary>
        /// Builds each cabin's text as PriceType,Cabin(seats,Price); a Seat count of 3 gives
        /// "剩余3个", while any count above 9 gives the fixed text "充足" instead of a number.
        /// </summary>
        private void cboCabin_Format(object sender, ListControlConvertEventArgs e)
        {
            CabinPriceItem cabinItem = e.Value as CabinPriceItem;
            if (cabinItem != null)
            {
                string seats = cabinItem.Seat > 9 ? "充足" : string.Format("剩余{0}个", cabinItem.Seat);
                e.Value = cabinItem.PriceType + "," + cabinItem.Cabin + "(" + seats + "," + cabinItem.Price + ")";
            }
        }
        /// <summary>
        /// The item is null when the list has been cleared, and that null is passed on to handlers.
        /// </summary>
        private void cboCabin_SelectedIndexChanged(object sender, EventArgs e)
        {
            CabinPriceItem item = this.cboCabin.SelectedItem as CabinPriceItem;
            EventArgs<CabinPriceItem> ne = new EventArgs<CabinPriceItem>(item);
            this.OnSelectedCabinPriceItemChanged(ne);
        }
        public event EventHandler<EventArgs<CabinPriceItem>> SelectedCabinPriceItemChanged;
        /// <summary>
        /// The null check lets the event fire safely when nobody has subscribed.
        /// </summary>
        protected void OnSelectedCabinPriceItemChanged(EventArgs<CabinPriceItem> e)
        {
            if (this.SelectedCabinPriceItemChanged != null)
            {
                this.SelectedCabinPriceItemChanged(this, e);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Panel1 is fixed at 45 pixels for the header labels, and the Simple style keeps the cabin
        /// list permanently open.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle departStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle arrivalStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle departTimeStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle arrivalTimeStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle flyingTimeStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle lowerPriceStyle = new DataGridViewCellStyle();
            this.splitContainer1 = new SplitContainer();
            this.lblFlightCount = new Label();
            this.label6 = new Label();
            this.lblArrival = new Label();
            this.label4 = new Label();
            this.lblDepart = new Label();
            this.lblTripStepSortNo = new Label();
            this.label1 = new Label();
            this.gvFlightList = new DataGridView();
            this.clnAirCode = new DataGridViewTextBoxColumn();
            this.clnFlightNo = new DataGridViewTextBoxColumn();
            this.clnDepart = new DataGridViewTextBoxColumn();
            this.clnArrival = new DataGridViewTextBoxColumn();
            this.clnDepartTime = new DataGridViewTextBoxColumn();
            this.clnArrivalTime = new DataGridViewTextBoxColumn();
            this.clnFlyingTime = new DataGridViewTextBoxColumn();
            this.clnLowerPrice = new DataGridViewTextBoxColumn();
            this.clnIsConnectionFlight = new DataGridViewCheckBoxColumn();
            this.clnHasMeal = new DataGridViewCheckBoxColumn();
            this.clnIsSegVia = new DataGridViewCheckBoxColumn();
            this.clnIsShare = new DataGridViewCheckBoxColumn();
            this.panel1 = new Panel();
            this.cboCabin = new ComboBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)this.gvFlightList).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.BackColor = SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.lblFlightCount);
            this.splitContainer1.Panel1.Controls.Add(this.label6);
            this.splitContainer1.Panel1.Controls.Add(this.lblArrival);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.lblDepart);
            this.splitContainer1.Panel1.Controls.Add(this.lblTripStepSortNo);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.gvFlightList);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new Size(1280, 168);
            this.splitContainer1.SplitterDistance = 45;
            this.splitContainer1.TabIndex = 8;
            // 
            // lblFlightCount
            // 
            this.lblFlightCount.AutoSize = true;
            this.lblFlightCount.Font = new Font("", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.lblFlightCount.Location = new Point(805, 16);
            this.lblFlightCount.Name = "lblFlightCount";
            this.lblFlightCount.Size = new Size(19, 19);
            this.lblFlightCount.TabIndex = 13;
            this.lblFlightCount.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.label6.Location = new Point(705, 16);
            this.label6.Name = "label6";
            this.label6.Size = new Size(95, 19);
            this.label6.TabIndex = 12;
            this.label6.Text = "";
            // 
            // lblArrival
            // 
            this.lblArrival.AutoSize = true;
            this.lblArrival.Font = new Font("", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.lblArrival.Location = new Point(405, 16);
            this.lblArrival.Name = "lblArrival";
            this.lblArrival.Size = new Size(47, 19);
            this.lblArrival.TabIndex = 11;
            this.lblArrival.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.label4.Location = new Point(265, 16);
            this.label4.Name = "label4";
            this.label4.Size = new Size(49, 19);
            this.label4.TabIndex = 10;
            this.label4.Text = "";
            // 
            // lblDepart
            // 
            this.lblDepart.AutoSize = true;
            this.lblDepart.Font = new Font("", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.lblDepart.Location = new Point(142, 16);
            this.lblDepart.Name = "lblDepart";
            this.lblDepart.Size = new Size(47, 19);
            this.lblDepart.TabIndex = 9;
            this.lblDepart.Text = "";
            // 
            // lblTripStepSortNo
            // 
            this.lblTripStepSortNo.AutoSize = true;
            this.lblTripStepSortNo.Font = new Font("", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.lblTripStepSortNo.Location = new Point(74, 16);
            this.lblTripStepSortNo.Name = "lblTripStepSortNo";
            this.lblTripStepSortNo.Size = new Size(19, 19);
            this.lblTripStepSortNo.TabIndex = 8;
            this.lblTripStepSortNo.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.label1.Location = new Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(57, 19);
            this.label1.TabIndex = 7;
            this.label1.Text = "";
            // 
            // gvFlightList
            // 
            this.gvFlightList.AllowUserToAddRows = false;
            this.gvFlightList.AllowUserToDeleteRows = false;
            this.gvFlightList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gvFlightList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.False;
            this.gvFlightList.ColumnHeadersDefaultCellStyle = headerStyle;
            this.gvFlightList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvFlightList.Columns.AddRange(new DataGridViewColumn[] {
                this.clnAirCode,
                this.clnFlightNo,
                this.clnDepart,
                this.clnArrival,
                this.clnDepartTime,
                this.clnArrivalTime,
                this.clnFlyingTime,
                this.clnLowerPrice,
                this.clnIsConnectionFlight,
                this.clnHasMeal,
                this.clnIsSegVia,
                this.clnIsShare});
            this.gvFlightList.Dock = DockStyle.Fill;
            this.gvFlightList.Location = new Point(0, 0);
            this.gvFlightList.MultiSelect = false;
            this.gvFlightList.Name = "gvFlightList";
            this.gvFlightList.ReadOnly = true;
            this.gvFlightList.RowHeadersVisible = false;
            this.gvFlightList.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.gvFlightList.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.gvFlightList.RowTemplate.Height = 23;
            this.gvFlightList.RowTemplate.ReadOnly = true;
            this.gvFlightList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvFlightList.Size = new Size(1006, 119);
            this.gvFlightList.TabIndex = 10;
            this.gvFlightList.CellClick += new DataGridViewCellEventHandler(this.gvFlightList_CellClick);
            // 
            // clnAirCode
            // 
            this.clnAirCode.DataPropertyName = "";
            this.clnAirCode.FillWeight = 50f;
            this.clnAirCode.HeaderText = "";
            this.clnAirCode.Name = "clnAirCode";
            this.clnAirCode.ReadOnly = true;
            // 
            // clnFlightNo
            // 
            this.clnFlightNo.DataPropertyName = "";
            this.clnFlightNo.FillWeight = 80f;
            this.clnFlightNo.HeaderText = "";
            this.clnFlightNo.Name = "clnFlightNo";
            this.clnFlightNo.ReadOnly = true;
            // 
            // clnDepart
            // 
            this.clnDepart.DataPropertyName = "";
            departStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.clnDepart.DefaultCellStyle = departStyle;
            this.clnDepart.FillWeight = 81.40286f;
            this.clnDepart.HeaderText = "";
            this.clnDepart.Name = "clnDepart";
            this.clnDepart.ReadOnly = true;
            // 
            // clnArrival
            // 
            this.clnArrival.DataPropertyName = "";
            arrivalStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.clnArrival.DefaultCellStyle = arrivalStyle;
            this.clnArrival.FillWeight = 81.40286f;
            this.clnArrival.HeaderText = "";
            this.clnArrival.Name = "clnArrival";
            this.clnArrival.ReadOnly = true;
            // 
            // clnDepartTime
            // 
            this.clnDepartTime.DataPropertyName = "";
            departTimeStyle.Format = "";
            this.clnDepartTime.DefaultCellStyle = departTimeStyle;
            this.clnDepartTime.FillWeight = 81.40286f;
            this.clnDepartTime.HeaderText = "";
            this.clnDepartTime.Name = "clnDepartTime";
            this.clnDepartTime.ReadOnly = true;
            // 
            // clnArrivalTime
            // 
            this.clnArrivalTime.DataPropertyName = "";
            arrivalTimeStyle.Format = "";
            arrivalTimeStyle.NullValue = null;
            this.clnArrivalTime.DefaultCellStyle = arrivalTimeStyle;
            this.clnArrivalTime.FillWeight = 81.40286f;
            this.clnArrivalTime.HeaderText = "";
            this.clnArrivalTime.Name = "clnArrivalTime";
            this.clnArrivalTime.ReadOnly = true;
            // 
            // clnFlyingTime
            // 
            this.clnFlyingTime.DataPropertyName = "";
            flyingTimeStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.clnFlyingTime.DefaultCellStyle = flyingTimeStyle;
            this.clnFlyingTime.FillWeight = 81.40286f;
            this.clnFlyingTime.HeaderText = "";
            this.clnFlyingTime.Name = "clnFlyingTime";
            this.clnFlyingTime.ReadOnly = true;
            // 
            // clnLowerPrice
            // 
            this.clnLowerPrice.DataPropertyName = "";
            lowerPriceStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lowerPriceStyle.Format = "";
            lowerPriceStyle.NullValue = null;
            this.clnLowerPrice.DefaultCellStyle = lowerPriceStyle;
            this.clnLowerPrice.FillWeight = 81.40286f;
            this.clnLowerPrice.HeaderText = "";
            this.clnLowerPrice.Name = "clnLowerPrice";
            this.clnLowerPrice.ReadOnly = true;
            // 
            // clnIsConnectionFlight
            // 
            this.clnIsConnectionFlight.DataPropertyName = "";
            this.clnIsConnectionFlight.FillWeight = 81.40286f;
            this.clnIsConnectionFlight.HeaderText = "";
            this.clnIsConnectionFlight.Name = "clnIsConnectionFlight";
            this.clnIsConnectionFlight.ReadOnly = true;
            this.clnIsConnectionFlight.Resizable = DataGridViewTriState.True;
            this.clnIsConnectionFlight.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clnHasMeal
            // 
            this.clnHasMeal.DataPropertyName = "";
            this.clnHasMeal.FillWeight = 81.40286f;
            this.clnHasMeal.HeaderText = "";
            this.clnHasMeal.Name = "clnHasMeal";
            this.clnHasMeal.ReadOnly = true;
            this.clnHasMeal.Resizable = DataGridViewTriState.True;
            this.clnHasMeal.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clnIsSegVia
            // 
            this.clnIsSegVia.DataPropertyName = "";
            this.clnIsSegVia.FillWeight = 81.40286f;
            this.clnIsSegVia.HeaderText = "";
            this.clnIsSegVia.Name = "clnIsSegVia";
            this.clnIsSegVia.ReadOnly = true;
            this.clnIsSegVia.Resizable = DataGridViewTriState.True;
            this.clnIsSegVia.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clnIsShare
            // 
            this.clnIsShare.DataPropertyName = "";
            this.clnIsShare.FillWeight = 81.40286f;
            this.clnIsShare.HeaderText = "";
            this.clnIsShare.Name = "clnIsShare";
            this.clnIsShare.ReadOnly = true;
            this.clnIsShare.Resizable = DataGridViewTriState.True;
            this.clnIsShare.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cboCabin);
            this.panel1.Dock = DockStyle.Right;
            this.panel1.Location = new Point(1006, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(274, 119);
            this.panel1.TabIndex = 9;
            // 
            // cboCabin
            // 
            this.cboCabin.DropDownStyle = ComboBoxStyle.Simple;
            this.cboCabin.FormattingEnabled = true;
            this.cboCabin.Location = new Point(6, 3);
            this.cboCabin.Name = "cboCabin";
            this.cboCabin.Size = new Size(261, 114);
            this.cboCabin.TabIndex = 0;
            this.cboCabin.SelectedIndexChanged += new EventHandler(this.cboCabin_SelectedIndexChanged);
            // 
            // XCtlFlightStep
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "XCtlFlightStep";
            this.Size = new Size(1280, 168);
            this.Load += new EventHandler(this.XCtlFlightStep_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)this.gvFlightList).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
