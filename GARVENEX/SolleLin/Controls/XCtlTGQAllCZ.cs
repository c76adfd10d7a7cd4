using System.Drawing;
using System.Windows.Forms;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 南航舱位列表：第0个子控件是表头，其后是各舱位行（XCtlTGQCZ）
    /// </summary>
    public class XCtlTGQAllCZ : UserControl
    {
        public XCtlTGQAllCZ()
        {
            Margin = new Padding(0);
            XCtlTGQTilteCZ title = new XCtlTGQTilteCZ();
            title.Location = new Point(0, 0);
            Controls.Add(title);
            Size = new Size(755, title.Height);
        }
    }

    /// <summary>
    /// 南航航班列表表头
    /// </summary>
    public class XCtlFlightTitleCZ : UserControl
    {
        public XCtlFlightTitleCZ()
        {
            Margin = new Padding(0);
            Size = new Size(755, 44);
        }
    }
}
