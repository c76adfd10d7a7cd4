using System.Windows.Forms;

namespace GARVENEX.MISATOR.Controls
{
    /// <summary>
    /// 双缓冲的分隔容器，拖动分隔条时不闪烁
    /// </summary>
    public class SplitContainerEx : SplitContainer
    {
        public SplitContainerEx()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
