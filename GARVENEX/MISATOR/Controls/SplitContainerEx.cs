using System.Windows.Forms;

namespace GARVENEX.MISATOR.Controls
{
    public class SplitContainerEx : SplitContainer
    {
    }
}
