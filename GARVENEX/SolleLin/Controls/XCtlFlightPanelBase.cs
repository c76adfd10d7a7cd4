/*
 * Lists the flights of one trip step as a label naming the step's TripSortNo followed by one
 * XCtlFlightBase per flight in FlightList, stacked top to bottom. load runs on the Load event, so
 * FlightStep must be set before the control first loads; if it is null, the control hides itself.
 */
using System;
using System.Windows.Forms;
using GARVENEX.Entity.Model;

namespace GARVENEX.SolleLin.Controls
{
    public class XCtlFlightPanelBase : UserControl
    {
        public XCtlFlightPanelBase()
        {
            InitializeComponent();
        }
        /// <summary>
        /// flightstep
        /// </summary>
        private FlightStep flightStep = null;
        /// <summary>
        /// get/set
        /// </summary>
        public FlightStep FlightStep { get { return this.flightStep; } set { this.flightStep = value; } }
        //load
        private void XCtlFlightPanel_Load(object sender, EventArgs e)
        {
            load();
        }
        //load
        private void load()
        {
            if (flightStep == null)
            {
                this.Hide();
                return;
            }
            // Rows start just below the label; x stays 0 and width is always 0, so every row sits
            // at the left edge.
            int x = 0;
            int y = label1.Location.Y + label1.Height;
            label1.Text = String.Format("未知行程,TripSortNo:{0}",flightStep.TripSortNo);
            foreach (FlightItem flight in flightStep.FlightList)
            {
                int width = 0;
                XCtlFlightBase ctl = new XCtlFlightBase();
                ctl.FlightItem = flight;
                ctl.Location = new System.Drawing.Point(x + width, y);
                //加入面板
                this.Controls.Add(ctl);
                y += ctl.Height;
                // Each row adds its height to the panel, so an empty FlightList leaves the panel
                // at its designer height of 50.
                this.Height += ctl.Height;
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 0;
            // 
            // XCtlFlightPanelBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.label1);
            this.Name = "XCtlFlightPanelBase";
            this.Size = new System.Drawing.Size(727, 50);
            this.Load += new System.EventHandler(this.XCtlFlightPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
