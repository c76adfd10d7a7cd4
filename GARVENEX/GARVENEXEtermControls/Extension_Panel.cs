/*
 * A plain Panel that carries one untyped reference, MyParent, which starts as null and is only
 * stored and returned.
 */
namespace GARVENEX.GARVENEXEtermControls
{
    using System.Windows.Forms;

    public class Extension_Panel : Panel
    {
        private object myParent;

        public Extension_Panel()
        {
            myParent = null;
        }

        public object MyParent
        {
            set
            {
                myParent = value;
            }
            get
            {
                return myParent;
            }
        }
    }
}
