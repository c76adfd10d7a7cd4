/*
 * Runs an action on the thread that owns a WinForms control. From another thread, Control.Invoke
 * marshals the action there and blocks until it finishes; otherwise the action runs directly.
 */
using System;
using System.Windows.Forms;

namespace GARVENEX.CommonFunction
{
    /// <summary>
    /// 个人定义UI助手
    /// </summary>
    public class UIHelper
    {
        #region 函数

        /// <summary>
        /// 在UI上渲染，原因是：判断是否跨线程访问错误
        /// </summary>
        public static void RenderOnUIThread<TInput>(Control frmOrControl, Action<TInput> execAction, TInput args)
        {
            if (frmOrControl.InvokeRequired)
            {
                frmOrControl.Invoke(execAction, new object[] { args });
            }
            else
            {
                execAction(args);
            }
        }

        #endregion
    }
}
