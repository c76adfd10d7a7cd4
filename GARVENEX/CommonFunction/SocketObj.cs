/*
 * Wraps a TcpClient and its target endpoint, which callers assign through the public fields.
 * Connect opens the connection, and an optional background thread closes the client after about
 * TimeOut milliseconds plus a fixed margin.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GARVENEX.CommonFunction
{
    internal class SocketObj
    {
        int closeSleepTime;
        public IPEndPoint IpEndPoint;
        public TcpClient TcpClient;
        public int TimeOut;

        public SocketObj(bool autoClose)
        {
            // Set before the thread can start, because AutoCloseThread divides by this value.
            this.closeSleepTime = 500;

            if (autoClose && this.TimeOut > 0)
                new Thread(this.AutoCloseThread).Start();
        }

        void AutoCloseThread()
        {
            // Counts 500 ms sleeps. For example, a TimeOut of 3000 gives 3000/500+5 = 11 sleeps,
            // about 5.5 seconds, before the client is closed.
            int times = this.TimeOut / closeSleepTime + 5;

            while (times-- > 0)
            {
                Thread.Sleep(closeSleepTime);
            }

            if (this.TcpClient != null)
                this.TcpClient.Close();
        }

        public void Connect()
        {
            this.TcpClient.Connect(this.IpEndPoint);
        }
    }
}
