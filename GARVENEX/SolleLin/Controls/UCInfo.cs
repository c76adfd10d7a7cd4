using System.Drawing;
using System.Windows.Forms;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 航班信息浮动提示
    /// </summary>
    public class UCInfo : UserControl
    {
        private Label lblInfo1 = new Label();
        private Label lblInfo2 = new Label();

        public UCInfo()
        {
            BackColor = Color.LightYellow;
            Size = new Size(360, 90);
            lblInfo1.AutoSize = true;
            lblInfo1.Location = new Point(3, 3);
            lblInfo2.AutoSize = true;
            lblInfo2.Location = new Point(3, 20);
            Controls.Add(lblInfo1);
            Controls.Add(lblInfo2);
        }

        public string _info1
        {
            set { lblInfo1.Text = value; }
        }

        public string _info2
        {
            set { lblInfo2.Text = value; }
        }
    }

    /// <summary>
    /// 南航舱位说明浮动提示
    /// </summary>
    public class UcinfoCZ : UserControl
    {
        private Label lblInfo1 = new Label();

        public UcinfoCZ()
        {
            BackColor = Color.LightYellow;
            Size = new Size(360, 210);
            lblInfo1.Dock = DockStyle.Fill;
            Controls.Add(lblInfo1);
        }

        public string _info1
        {
            set { lblInfo1.Text = value; }
        }
    }
}
