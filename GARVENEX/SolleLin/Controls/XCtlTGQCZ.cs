/*
 * Shows one cabin fare as a 755×25 row. The caller sets cabinstr and flightno, and when the Load
 * event fires, load() parses cabinstr as XML and fills the radio button, price box and labels. Two
 * XML fields are comma-separated pairs split across four labels, and label5 gets a caption chosen
 * by cabin code. Clicking the radio button publishes flightno and the cabin code through
 * Cache.b2cczindex, which other code reads.
 */
using static GARVENEX.CommonObject.InfoCache;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace GARVENEX.SolleLin.Controls {
  public class XCtlTGQCZ : UserControl {
    public XCtlTGQCZ() {
      InitializeComponent();
      this.cabinstr = null;
      flightno = null;
      cab = null;
    }

    /// <summary>
    /// Must be set before Load fires; if it is null, load() does nothing and the labels keep their
    /// designer text.
    /// </summary>
    public string cabinstr;
    public string flightno;
    public string cab;

    private IContainer components = null;
    private RadioButton rbtnCabin;
    private TextBox txtSeat;
    private Panel panel1;
    private Label label1;
    private Panel panel2;
    private Label label2;
    private Panel panel3;
    private Label label3;
    private Panel panel4;
    private Label label4;
    private Panel panel5;
    private Label label5;

    void load() {
      if (cabinstr != null) {
        try {
          XmlDocument cabinDoc = new XmlDocument();
          cabinDoc.LoadXml(cabinstr);
          // cabinstr is one Cabin element; B2CCzCabinInfo is its child.
          XmlNode xd = cabinDoc.DocumentElement;
          // cab is the cabin's Code, which FrmSearchCZ looks the picked cabin up by; the radio
          // shows it before the description.
          string _cab = xd.SelectSingleNode("Code").InnerText;
          cab = _cab;
          string cabDesc = xd.SelectSingleNode("B2CCzCabinInfo/CabDesc").InnerText;
          string price = xd.SelectSingleNode("B2CCzCabinInfo/BuyPrice").InnerText;
          string discount = xd.SelectSingleNode("B2CCzCabinInfo/FlightDiscount").InnerText;
          string pickseat=xd.SelectSingleNode("B2CCzCabinInfo/PickSeat").InnerText ;
          rbtnCabin.Text = _cab + "  " + cabDesc;
          txtSeat.Text = price;
          // A value of "a, b" shows "a" here and "b" in label2. A value with no comma makes index
          // 1 throw, and the empty catch leaves the later labels unfilled.
          label1.Text = discount.Split(',')[0].Trim();
          label2.Text = discount.Split(',')[1].Trim();
          label3.Text = pickseat.Split(',')[0].Trim();
          label4.Text = pickseat.Split(',')[1].Trim();
          if (_cab == "C" || _cab == "F") {
            label5.Text = "公布舱位";
          } else {
            label5.Text = "协议运价";
          }
        } catch { }
      }
    }

    private void XCtlTGQCZ_Load(object sender, EventArgs e) {
      load();
    }

    private void rbtnCabin_Click(object sender, EventArgs e) {
      // cab stays null until load() succeeds, so an earlier click stores flightno followed by a
      // bare "|".
      Cache.b2cczindex.Info = flightno + "|" + cab;
      Cache.b2cczindex.Change();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.rbtnCabin = new RadioButton();
      this.txtSeat = new TextBox();
      this.panel1 = new Panel();
      this.label1 = new Label();
      this.panel2 = new Panel();
      this.label2 = new Label();
      this.panel3 = new Panel();
      this.label3 = new Label();
      this.panel4 = new Panel();
      this.label4 = new Label();
      this.panel5 = new Panel();
      this.label5 = new Label();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel3.SuspendLayout();
      this.panel4.SuspendLayout();
      this.panel5.SuspendLayout();
      this.SuspendLayout();
      // 
      // rbtnCabin
      // 
      this.rbtnCabin.AutoSize = true;
      this.rbtnCabin.BackColor = Color.Transparent;
      this.rbtnCabin.Location = new Point(16, 3);
      this.rbtnCabin.Name = "rbtnCabin";
      this.rbtnCabin.Size = new Size(71, 16);
      this.rbtnCabin.TabIndex = 0;
      this.rbtnCabin.TabStop = true;
      this.rbtnCabin.Text = "";
      this.rbtnCabin.UseVisualStyleBackColor = false;
      this.rbtnCabin.Click += new EventHandler(this.rbtnCabin_Click);
      // 
      // txtSeat
      // 
      this.txtSeat.BackColor = Color.DarkOrange;
      this.txtSeat.BorderStyle = BorderStyle.None;
      this.txtSeat.Location = new Point(96, 4);
      this.txtSeat.Name = "txtSeat";
      this.txtSeat.Size = new Size(22, 14);
      this.txtSeat.TabIndex = 1;
      // 
      // panel1
      // 
      this.panel1.BackColor = Color.Transparent;
      this.panel1.Controls.Add(this.label1);
      this.panel1.Location = new Point(124, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(124, 22);
      this.panel1.TabIndex = 2;
      // 
      // label1
      // 
      this.label1.Dock = DockStyle.Fill;
      this.label1.ForeColor = Color.ForestGreen;
      this.label1.Location = new Point(0, 0);
      this.label1.Name = "label1";
      this.label1.Size = new Size(124, 22);
      this.label1.TabIndex = 0;
      this.label1.Text = "label1";
      this.label1.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // panel2
      // 
      this.panel2.BackColor = Color.Transparent;
      this.panel2.Controls.Add(this.label2);
      this.panel2.Location = new Point(251, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size(124, 22);
      this.panel2.TabIndex = 3;
      // 
      // label2
      // 
      this.label2.Dock = DockStyle.Fill;
      this.label2.ForeColor = Color.ForestGreen;
      this.label2.Location = new Point(0, 0);
      this.label2.Name = "label2";
      this.label2.Size = new Size(124, 22);
      this.label2.TabIndex = 0;
      this.label2.Text = "label2";
      this.label2.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // panel3
      // 
      this.panel3.BackColor = Color.Transparent;
      this.panel3.Controls.Add(this.label3);
      this.panel3.Location = new Point(378, 0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new Size(124, 22);
      this.panel3.TabIndex = 4;
      // 
      // label3
      // 
      this.label3.Dock = DockStyle.Fill;
      this.label3.ForeColor = Color.ForestGreen;
      this.label3.Location = new Point(0, 0);
      this.label3.Name = "label3";
      this.label3.Size = new Size(124, 22);
      this.label3.TabIndex = 0;
      this.label3.Text = "label3";
      this.label3.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // panel4
      // 
      this.panel4.BackColor = Color.Transparent;
      this.panel4.Controls.Add(this.label4);
      this.panel4.Location = new Point(506, 0);
      this.panel4.Name = "panel4";
      this.panel4.Size = new Size(124, 22);
      this.panel4.TabIndex = 5;
      // 
      // label4
      // 
      this.label4.Dock = DockStyle.Fill;
      this.label4.ForeColor = Color.ForestGreen;
      this.label4.Location = new Point(0, 0);
      this.label4.Name = "label4";
      this.label4.Size = new Size(124, 22);
      this.label4.TabIndex = 0;
      this.label4.Text = "label4";
      this.label4.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // panel5
      // 
      this.panel5.BackColor = Color.Transparent;
      this.panel5.Controls.Add(this.label5);
      this.panel5.Location = new Point(634, 2);
      this.panel5.Name = "panel5";
      this.panel5.Size = new Size(105, 22);
      this.panel5.TabIndex = 6;
      // 
      // label5
      // 
      this.label5.Dock = DockStyle.Fill;
      this.label5.ForeColor = Color.ForestGreen;
      this.label5.Location = new Point(0, 0);
      this.label5.Name = "label5";
      this.label5.Size = new Size(105, 22);
      this.label5.TabIndex = 0;
      this.label5.Text = "label5";
      this.label5.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // XCtlTGQCZ
      // 
      this.AutoScaleDimensions = new SizeF(6F, 12F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackgroundImage = GARVENEX.Properties.Resources.cz2;
      this.Controls.Add(this.panel5);
      this.Controls.Add(this.panel4);
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.txtSeat);
      this.Controls.Add(this.rbtnCabin);
      this.Margin = new Padding(0);
      this.Name = "XCtlTGQCZ";
      this.Size = new Size(755, 25);
      this.Load += new EventHandler(this.XCtlTGQCZ_Load);
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      this.panel5.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
