using System.Windows.Forms;
using GARVENEX.CommonObject;

namespace GARVENEX.CommonObject.Control
{
    /// <summary>
    /// 执行完控件方法后，通知调用者处理方法.
    /// </summary>
    public delegate void ExecutedInvokeHeandle();



}
