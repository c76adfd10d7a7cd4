using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace GARVENEX.CommonObject
{
    //Eterm 信息的改变事件"GARVENEX.GARVENEXManager."
    public delegate void InfoChangeHandler(CommonItem commonItem);
}
