/*
 * Header strip with no child controls that only shows the cz3 background, 755 wide like each
 * XCtlTGQCZ row and 52 high.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARVENEX.SolleLin.Controls {
  public class XCtlTGQTilteCZ : UserControl {
    public XCtlTGQTilteCZ() {
      InitializeComponent();
    }

    private IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      // 
      // XCtlTGQTilteCZ
      // 
      this.AutoScaleDimensions = new SizeF(6F, 12F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackgroundImage = GARVENEX.Properties.Resources.cz3;
      this.Margin = new Padding(0);
      this.Name = "XCtlTGQTilteCZ";
      this.Size = new Size(755, 52);
      this.ResumeLayout(false);
    }
  }
}
