using System;
namespace GARVENEX.SolleLin.Controls
{
    public class FrmInputPassengerMU : System.Windows.Forms.Form
    {
        private static FrmInputPassengerMU _instance = null;
        public static FrmInputPassengerMU Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new FrmInputPassengerMU();
                        }
                    }
                }
                return FrmInputPassengerMU._instance;
            }
        }
        public Carrier.Base.OrderPreIn_Price_MU oi = null;
        private static object objLock = new object();
        private System.ComponentModel.IContainer components = null;

        public FrmInputPassengerMU()
        {
            this.InitializeComponent();
            GARVENEX.CommonObject.InfoCache.Cache.b2cmuorderheight.OnChange += new GARVENEX.CommonObject.InfoChangeHandler(this.b2cmuorderheight_OnChange);
        }

        private void b2cmuorderheight_OnChange(GARVENEX.CommonObject.CommonItem item)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GARVENEX.CommonObject.InfoChangeHandler(this.b2cmuorderheight_OnChange), new object[] { item });
            }
            else
            {
                try
                {
                    int height = int.Parse(item.Info);
                    this.Height += height;
                    xCtlOrderPsgMUs1.Height += height;
                }
                catch
                { }
            }
        }

        private void FrmInputPassengerMU_Load(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Control con in this.xCtlOrderPsgMUs1.Controls)
            {
                if (con is XCtlOrderFlightMU)
                {
                    ((XCtlOrderFlightMU)con).routingInfo = oi.routingInfo;
                    ((XCtlOrderFlightMU)con).paxPrice = oi.paxPriceList;
                    ((XCtlOrderFlightMU)con).loadinfo();
                }
            }
            this.xCtlOrderPsgMUs1.oi = oi;
            this.xCtlOrderPsgMUs1.loadinfo();
        }

        private void xCtlOrderPsgMUs1_Load(object sender, EventArgs e)
        {

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                GARVENEX.CommonObject.InfoCache.Cache.b2cmuorderheight.OnChange -= new GARVENEX.CommonObject.InfoChangeHandler(this.b2cmuorderheight_OnChange);
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.xCtlOrderPsgMUs1 = new XCtlOrderPsgMUs();
            this.SuspendLayout();
            // 
            // xCtlOrderPsgMUs1
            // 
            this.xCtlOrderPsgMUs1.AutoScroll = true;
            this.xCtlOrderPsgMUs1.Location = new System.Drawing.Point(13, 9);
            this.xCtlOrderPsgMUs1.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderPsgMUs1.Name = "xCtlOrderPsgMUs1";
            this.xCtlOrderPsgMUs1.Size = new System.Drawing.Size(950, 381);
            this.xCtlOrderPsgMUs1.TabIndex = 0;
            this.xCtlOrderPsgMUs1.Load += new System.EventHandler(this.xCtlOrderPsgMUs1_Load);
            // 
            // FrmInputPassengerMU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::GARVENEX.Properties.Resources.BodyBackgroundImage2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(972, 418);
            this.Controls.Add(this.xCtlOrderPsgMUs1);
            this.Icon = global::GARVENEX.Properties.Resources.garvenex16;
            this.MaximizeBox = false;
            this.Name = "FrmInputPassengerMU";
            this.Text = "客票信息";
            this.Load += new System.EventHandler(this.FrmInputPassengerMU_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private XCtlOrderPsgMUs xCtlOrderPsgMUs1;
    }
}
