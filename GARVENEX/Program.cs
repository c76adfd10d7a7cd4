/*
 * Entry point of the desktop application. It initializes the run context, allows one running
 * instance per product name through a named mutex, enables SSL3 and TLS 1.0 to 1.2 for outgoing
 * connections, and then runs MainForm. UI-thread exceptions are logged and shown in a message box,
 * while exceptions escaping Application.Run are only logged.
 */
using System;
using System.Windows.Forms;
using GARVENEX.CommonObject.Control;

namespace GARVENEX
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread] 
        internal static void Main()
        {
            //先调用初始化方法
            CarrierCommon.Context.RunContext.Current.InitContext(CarrierCommon.Context.RunVersion.GARVENEX);

            bool createNew = false;
            // The mutex is named after Application.ProductName, and createNew is false when
            // another process already owns it, which leads to the already-running message.
            System.Threading.Mutex instence = new System.Threading.Mutex(true, Application.ProductName, out createNew);
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

            if (createNew)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

                try
                {
                    Application.Run(new MainForm());
                }
                catch(Exception ex)
                {
                    CommonFunction.Logger.Error("系统发生异常，上层托管出现未处理异常，导致未正常关闭！错误信息：" + ex);
                }
            }
            else
            {
                MyMessageBox.Show("程序已经启动，无需重复启动!", "票据处理系统");
            }
            // Keeps the mutex reachable until Main ends, so it is not collected and released while
            // the form is running.
            GC.KeepAlive(instence);
        }
        /// <summary>
        /// 异常处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            CommonFunction.Logger.Error("应用程序发生异常：" + e.Exception);
            // Only an ApplicationException message reaches the user; other exceptions show a
            // generic text, with details kept in the log.
            string errorMsg = e.Exception is ApplicationException ? e.Exception.Message : "系统运行发生异常";
            MyMessageBox.Show(errorMsg, "票据处理系统");
        }
    }
}
