namespace GARVENEX.SolleLin.Controls
{
    partial class FrmOrders
    {
        private System.ComponentModel.IContainer components = null;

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
            this.web = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // web
            // 
            this.web.Dock = System.Windows.Forms.DockStyle.Fill;
            this.web.Location = new System.Drawing.Point(0, 0);
            this.web.MinimumSize = new System.Drawing.Size(20, 20);
            this.web.Name = "web";
            this.web.Size = new System.Drawing.Size(792, 573);
            this.web.TabIndex = 1;
            // 
            // FrmOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.web);
            this.Name = "FrmOrders";
            this.Text = "Orders";
            this.Icon = GARVENEX.Properties.Resources.garvenex16;
            this.Load += new System.EventHandler(this.FrmOrders_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser web;
    }
}
