/*
 * Shows one flight as a card: a fixed header with carrier logo, flight number, times, cities,
 * aircraft and lowest price sits above a panel that stacks one XCtlCabinMU row per cabin. On Load,
 * only cabins whose minFlag is true become rows, and the toggle button then adds the remaining
 * cabins or removes them again. start_y (the top of the next row) and the control's Height grow
 * and shrink together with each row. After every toggle the height change is published through
 * InfoCache as "index,delta" followed by Change(). Hovering the flight number or the code-share
 * icon opens a popup, which the matching leave handler hides and disposes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using GARVENEX.CommonFunction;
using Common.Helpers;

namespace GARVENEX.SolleLin.Controls
{
    public class XCtlFlightMU : UserControl
    {
        public XCtlFlightMU()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shared by both hover handlers: each hover replaces it with a new popup, and the matching
        /// leave handler hides and disposes it.
        /// </summary>
        private PopupControl.Popup complex = null;
        private UCInfo complexPopup = null;

        private FlightItemMU flightitem = null;
        public FlightItemMU FlightItem
        {
            get { return flightitem; }
            set { flightitem = value; }
        }

        /// <summary>
        /// Top of the next cabin row inside panelCabin; it equals the summed height of the rows
        /// currently present.
        /// </summary>
        private int start_y = 0;
        /// <summary>
        /// Height change from the last toggle: positive after an expand, negative after a collapse,
        /// and reset to zero at each click.
        /// </summary>
        private int changevalue = 0;
        /// <summary>
        /// Number of cabin rows added by load; a collapse keeps these.
        /// </summary>
        private int loadedCount = 0;
        /// <summary>
        /// view loadded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XCtlFlightMU_Load(object sender, EventArgs e)
        {
            load();
        }
        /// <summary>
        /// load 
        /// </summary>
        private void load()
        {
            // Without a flight item the card hides itself and adds no rows, so its Height stays at
            // the designer size.
            if (flightitem == null)
            {
                this.Hide();
                return;
            }
            txtCarrierName.Text = flightitem.airlineName;
            txtFlightNo.Text = flightitem.flightNo;
            // Only the hour and minute are shown; a value Convert.ToDateTime can't read throws and
            // stops the rest of load.
            txtDepTime.Text = Convert.ToDateTime(flightitem.deptTime).ToString("HH:mm");
            txtArrTime.Text = Convert.ToDateTime(flightitem.arrTime).ToString("HH:mm");
            txtAircraft.Text = flightitem.acfamily;
            txtDepCity.Text = flightitem.deptNm;
            txtArrCity.Text = flightitem.arrNm;
            txtLowPrice.Text = flightitem.lowerPrice;
            // Any other carrier code leaves the logo empty.
            if (flightitem.carrier == "MU")
            {
                pblogo.Image = Properties.Resources.mu;
            }
            else if (flightitem.carrier == "HU")
            {
                pblogo.Image = Properties.Resources.hu;
            }
            if (flightitem.codeShare)
            {
                pbShare.Image = Properties.Resources.icon_share;
            }
            // The button is offered only when there is more than one cabin; with a single cabin it
            // stays hidden even if that cabin has minFlag false and so is never shown.
            if (flightitem.cabins.Count > 1)
            {
                btnShowAll.Visible = true;
            }
            else
            {
                btnShowAll.Visible = false;
            }
            //add cabin panel
            for (int i = 0; i < flightitem.cabins.Count; i++)
            {
                try
                {
                    if (flightitem.cabins[i].minFlag == true)
                    {
                        XCtlCabinMU ctl = new XCtlCabinMU();
                        ctl.Cab = flightitem.cabins[i];
                        ctl.Location = new Point(3, start_y);
                        panelCabin.Controls.Add(ctl);
                        // Worked example: with rows 30 px high and one minFlag cabin, Height goes
                        // from 93 to 123 and start_y from 0 to 30.
                        this.Height += ctl.Height;
                        start_y += ctl.Height;
                    }
                }
                catch (Exception ex)
                {
                    // A failing cabin is logged as JSON and skipped; the loop goes on with the
                    // next one.
                    Logger.Error(string.Format("东航B2C【cabin】错误数据：{0}", SerializeHelper.JsonSerialize(flightitem.cabins[i], false)));
                }
            }
            // Counted from the panel, not the cabin list, so cabins skipped by the catch above are
            // not included.
            loadedCount = panelCabin.Controls.Count;
        }

        private void btnShowAll_Click(object sender, EventArgs e)
        {
            changevalue = 0;
            // The button's caption is the toggle state, so these two strings must match the
            // designer text and the captions set in each branch.
            if (btnShowAll.Text == "显示全部")
            {
                btnShowAll.Text = "点击关闭";
                for (int i = 0; i < flightitem.cabins.Count; i++)
                {
                    if (flightitem.cabins[i].minFlag == false)
                    {
                        XCtlCabinMU ctl = new XCtlCabinMU();
                        ctl.Cab = flightitem.cabins[i];
                        ctl.Location = new Point(3, start_y);
                        panelCabin.Controls.Add(ctl);
                        this.Height += ctl.Height;
                        start_y += ctl.Height;
                        changevalue += ctl.Height;
                    }
                }
                // Continuing the example, two more 30 px cabins make changevalue 60 and publish
                // "index,60".
                GARVENEX.CommonObject.InfoCache.Cache.b2cmuflightheight.Info = flightitem.index + "," + changevalue;
                GARVENEX.CommonObject.InfoCache.Cache.b2cmuflightheight.Change();
                return;
            }
            else if (btnShowAll.Text == "点击关闭")
            {
                btnShowAll.Text = "显示全部";
                // Removes every row added by the expand, so all rows added by load survive a
                // collapse.
                while (panelCabin.Controls.Count > loadedCount)
                {
                    // Reading index loadedCount each time works because every removal shifts the
                    // later rows down into that slot.
                    XCtlCabinMU ctl = (XCtlCabinMU)panelCabin.Controls[loadedCount];
                    this.Height -= ctl.Height;
                    start_y -= ctl.Height;
                    // Since changevalue starts the click at 0, it ends as minus the removed
                    // height, e.g. -60 for the two rows above.
                    changevalue -= ctl.Height;
                    panelCabin.Controls.RemoveAt(loadedCount);
                }
                GARVENEX.CommonObject.InfoCache.Cache.b2cmuflightheight.Info = flightitem.index + "," + changevalue;
                GARVENEX.CommonObject.InfoCache.Cache.b2cmuflightheight.Change();
                return;
            }
        }

        private void txtFlightNo_MouseHover(object sender, EventArgs e)
        {
            if (complex != null)
                complex = null;

            // A new popup is built on every hover, showing departure and arrival time, city and
            // terminal, the stop city and the duration.
            complex = new PopupControl.Popup(complexPopup = new UCInfo());
            complexPopup._info1 = "";
            complexPopup._info2 = "起飞时间：" + flightitem.deptTime + "    " + flightitem.deptNm + flightitem.deptTerm + "\n" + "到达时间：" + flightitem.arrTime + "    " + flightitem.arrNm + flightitem.arrTerm + "\n" + "经停城市：" + flightitem.segVia + "   历时：" + flightitem.duration;
            complex.Resizable = true;
            complex.Show(sender as TextBox);
        }

        private void txtFlightNo_MouseLeave(object sender, EventArgs e)
        {
            if (complex != null)
            {
                complex.Hide();
                complex.Dispose();
            }
        }
        /// <summary>
        /// 共享图片--鼠标悬浮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbShare_MouseHover(object sender, EventArgs e)
        {
            if (complex != null)
                complex = null;
            // Without code share no popup is made, so complex stays null and the leave handler
            // does nothing.
            if (flightitem.codeShare)
            {
                complex = new PopupControl.Popup(complexPopup = new UCInfo());
                complexPopup._info1 = "共享自：" + flightitem.shareFlightNo;
                complex.Height = 25;
                complex.Resizable = false;
                complex.Show(sender as PictureBox);
            }
        }
        //共享图片--鼠标移除
        private void pbShare_MouseLeave(object sender, EventArgs e)
        {
            if (complex != null)
            {
                complex.Hide();
                complex.Dispose();
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pblogo;
        private System.Windows.Forms.PictureBox pbShare;
        private System.Windows.Forms.TextBox txtCarrierName;
        private System.Windows.Forms.TextBox txtFlightNo;
        private System.Windows.Forms.TextBox txtArrTime;
        private System.Windows.Forms.TextBox txtDepTime;
        private System.Windows.Forms.TextBox txtDepCity;
        private System.Windows.Forms.PictureBox pbarrow;
        private System.Windows.Forms.TextBox txtAircraft;
        private System.Windows.Forms.TextBox txtArrCity;
        private System.Windows.Forms.Panel panelCabin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLowPrice;
        private System.Windows.Forms.Label lbRMB;
        private GARVENEX.AirLineB2B.Controls.NiceLine niceLine1;
        private System.Windows.Forms.Button btnShowAll;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panel1 is docked to the top at 82 px and panelCabin fills the rest, so
        /// every Height change made by load or the toggle becomes room for cabin rows; the starting
        /// 93 px is 3 padding + 82 + 5 + 3 padding.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLowPrice = new System.Windows.Forms.TextBox();
            this.lbRMB = new System.Windows.Forms.Label();
            this.txtAircraft = new System.Windows.Forms.TextBox();
            this.txtArrCity = new System.Windows.Forms.TextBox();
            this.txtDepCity = new System.Windows.Forms.TextBox();
            this.pbarrow = new System.Windows.Forms.PictureBox();
            this.txtArrTime = new System.Windows.Forms.TextBox();
            this.txtDepTime = new System.Windows.Forms.TextBox();
            this.txtFlightNo = new System.Windows.Forms.TextBox();
            this.txtCarrierName = new System.Windows.Forms.TextBox();
            this.pbShare = new System.Windows.Forms.PictureBox();
            this.pblogo = new System.Windows.Forms.PictureBox();
            this.panelCabin = new System.Windows.Forms.Panel();
            this.niceLine1 = new GARVENEX.AirLineB2B.Controls.NiceLine();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbarrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbShare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pblogo)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnShowAll);
            this.panel1.Controls.Add(this.niceLine1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtLowPrice);
            this.panel1.Controls.Add(this.lbRMB);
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
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(730, 82);
            this.panel1.TabIndex = 0;
            // 
            // btnShowAll
            // 
            this.btnShowAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowAll.Location = new System.Drawing.Point(593, 53);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 23);
            this.btnShowAll.TabIndex = 17;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            this.btnShowAll.Click += new System.EventHandler(this.btnShowAll_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.label1.Location = new System.Drawing.Point(672, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 14);
            this.label1.TabIndex = 15;
            this.label1.Text = "";
            // 
            // txtLowPrice
            // 
            this.txtLowPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtLowPrice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLowPrice.Font = new System.Drawing.Font(DefaultFont.FontFamily, 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLowPrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.txtLowPrice.Location = new System.Drawing.Point(574, 8);
            this.txtLowPrice.Name = "txtLowPrice";
            this.txtLowPrice.ReadOnly = true;
            this.txtLowPrice.Size = new System.Drawing.Size(94, 49);
            this.txtLowPrice.TabIndex = 14;
            this.txtLowPrice.Text = "";
            this.txtLowPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbRMB
            // 
            this.lbRMB.Font = new System.Drawing.Font(DefaultFont.FontFamily, 12F);
            this.lbRMB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbRMB.Location = new System.Drawing.Point(557, 28);
            this.lbRMB.Name = "lbRMB";
            this.lbRMB.Size = new System.Drawing.Size(15, 14);
            this.lbRMB.TabIndex = 13;
            this.lbRMB.Text = "";
            // 
            // txtAircraft
            // 
            this.txtAircraft.BackColor = System.Drawing.SystemColors.Window;
            this.txtAircraft.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAircraft.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAircraft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtAircraft.Location = new System.Drawing.Point(248, 36);
            this.txtAircraft.Name = "txtAircraft";
            this.txtAircraft.ReadOnly = true;
            this.txtAircraft.Size = new System.Drawing.Size(25, 16);
            this.txtAircraft.TabIndex = 12;
            this.txtAircraft.Text = "";
            // 
            // txtArrCity
            // 
            this.txtArrCity.BackColor = System.Drawing.SystemColors.Window;
            this.txtArrCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtArrCity.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtArrCity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.txtArrCity.Location = new System.Drawing.Point(300, 39);
            this.txtArrCity.Name = "txtArrCity";
            this.txtArrCity.ReadOnly = true;
            this.txtArrCity.Size = new System.Drawing.Size(100, 16);
            this.txtArrCity.TabIndex = 11;
            this.txtArrCity.Text = "";
            // 
            // txtDepCity
            // 
            this.txtDepCity.BackColor = System.Drawing.SystemColors.Window;
            this.txtDepCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDepCity.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDepCity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.txtDepCity.Location = new System.Drawing.Point(123, 39);
            this.txtDepCity.Name = "txtDepCity";
            this.txtDepCity.ReadOnly = true;
            this.txtDepCity.Size = new System.Drawing.Size(100, 16);
            this.txtDepCity.TabIndex = 10;
            this.txtDepCity.Text = "";
            this.txtDepCity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pbarrow
            // 
            this.pbarrow.Image = Properties.Resources.muarrow;
            this.pbarrow.Location = new System.Drawing.Point(233, 23);
            this.pbarrow.Name = "pbarrow";
            this.pbarrow.Size = new System.Drawing.Size(60, 12);
            this.pbarrow.TabIndex = 9;
            this.pbarrow.TabStop = false;
            // 
            // txtArrTime
            // 
            this.txtArrTime.BackColor = System.Drawing.SystemColors.Window;
            this.txtArrTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtArrTime.Font = new System.Drawing.Font(DefaultFont.FontFamily, 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtArrTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.txtArrTime.Location = new System.Drawing.Point(300, 15);
            this.txtArrTime.Name = "txtArrTime";
            this.txtArrTime.ReadOnly = true;
            this.txtArrTime.Size = new System.Drawing.Size(61, 28);
            this.txtArrTime.TabIndex = 8;
            this.txtArrTime.Text = "";
            // 
            // txtDepTime
            // 
            this.txtDepTime.BackColor = System.Drawing.SystemColors.Window;
            this.txtDepTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDepTime.Font = new System.Drawing.Font(DefaultFont.FontFamily, 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDepTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.txtDepTime.Location = new System.Drawing.Point(170, 15);
            this.txtDepTime.Name = "txtDepTime";
            this.txtDepTime.ReadOnly = true;
            this.txtDepTime.Size = new System.Drawing.Size(61, 28);
            this.txtDepTime.TabIndex = 7;
            this.txtDepTime.Text = "";
            // 
            // txtFlightNo
            // 
            this.txtFlightNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtFlightNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFlightNo.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtFlightNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtFlightNo.Location = new System.Drawing.Point(27, 39);
            this.txtFlightNo.Name = "txtFlightNo";
            this.txtFlightNo.ReadOnly = true;
            this.txtFlightNo.Size = new System.Drawing.Size(56, 16);
            this.txtFlightNo.TabIndex = 6;
            this.txtFlightNo.Text = "";
            this.txtFlightNo.MouseLeave += new System.EventHandler(this.txtFlightNo_MouseLeave);
            this.txtFlightNo.MouseHover += new System.EventHandler(this.txtFlightNo_MouseHover);
            // 
            // txtCarrierName
            // 
            this.txtCarrierName.BackColor = System.Drawing.SystemColors.Window;
            this.txtCarrierName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCarrierName.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCarrierName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.txtCarrierName.Location = new System.Drawing.Point(27, 17);
            this.txtCarrierName.Name = "txtCarrierName";
            this.txtCarrierName.ReadOnly = true;
            this.txtCarrierName.Size = new System.Drawing.Size(56, 16);
            this.txtCarrierName.TabIndex = 5;
            this.txtCarrierName.Text = "";
            // 
            // pbShare
            // 
            this.pbShare.Location = new System.Drawing.Point(5, 39);
            this.pbShare.Name = "pbShare";
            this.pbShare.Size = new System.Drawing.Size(16, 16);
            this.pbShare.TabIndex = 1;
            this.pbShare.TabStop = false;
            this.pbShare.MouseLeave += new System.EventHandler(this.pbShare_MouseLeave);
            this.pbShare.MouseHover += new System.EventHandler(this.pbShare_MouseHover);
            // 
            // pblogo
            // 
            this.pblogo.Location = new System.Drawing.Point(5, 17);
            this.pblogo.Name = "pblogo";
            this.pblogo.Size = new System.Drawing.Size(16, 16);
            this.pblogo.TabIndex = 0;
            this.pblogo.TabStop = false;
            // 
            // panelCabin
            // 
            this.panelCabin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCabin.Location = new System.Drawing.Point(3, 85);
            this.panelCabin.Name = "panelCabin";
            this.panelCabin.Size = new System.Drawing.Size(730, 5);
            this.panelCabin.TabIndex = 1;
            // 
            // niceLine1
            // 
            this.niceLine1.Location = new System.Drawing.Point(5, -8);
            this.niceLine1.Name = "niceLine1";
            this.niceLine1.Size = new System.Drawing.Size(722, 16);
            this.niceLine1.TabIndex = 16;
            // 
            // XCtlFlightMU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelCabin);
            this.Controls.Add(this.panel1);
            this.Name = "XCtlFlightMU";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(736, 93);
            this.Load += new System.EventHandler(this.XCtlFlightMU_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbarrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbShare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pblogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
