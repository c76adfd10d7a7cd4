/*
 * Checks whether a TCP endpoint accepts a connection within a timeout. The connect runs
 * asynchronously through a delegate while the caller polls Connected every 50 ms. The client is
 * closed on every path, so the result only reports reachability. The two-argument overload uses
 * 3000 ms.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace GARVENEX.CommonFunction
{
  public  sealed class SocketHelper
    {
      private static int connThreadSleepTime = 50;

      /// <summary>
      /// Exceptions from the connect attempt are swallowed, so a refused connection shows up only
      /// as polling that never sees Connected.
      /// </summary>
      private static void ConnectThread(object obj)
      {
          try
          {
              ((SocketObj)obj).Connect();
          }
          catch
          {
          }
      }

      public static bool TryConnect(string hostIP, int port)
      {
          return TryConnect(hostIP, port, 3000);
      }



      public static bool TryConnect(string hostIP, int hostPort, int timeout)
      {
          TcpClient tcpClient = new TcpClient();
          return TryConnect(tcpClient, hostIP, hostPort, timeout);
      }



      private static bool TryConnect(TcpClient tcpClient, string hostIP, int hostPort, int timeout)
      {
          SocketObj socketObj = null;
          try
          {
              // 3000 ms gives 60 checks, each followed by a 50 ms sleep; any timeout of 50 or less
              // gives one immediate check.
              int loopCount = timeout <= connThreadSleepTime ? 1 : timeout / connThreadSleepTime;
              SocketObjConnDel socketObjConnDel = new SocketObjConnDel(ConnectThread);
              socketObj = new SocketObj(true)
              {
                  TcpClient = tcpClient,
                  IpEndPoint = new IPEndPoint(IPAddress.Parse(hostIP), hostPort),
                  TimeOut = timeout
              };

              // Delegate BeginInvoke is available on .NET Framework only.
              socketObjConnDel.BeginInvoke(socketObj, null, null);

              while (loopCount-- > 0)
              {
                  if (socketObj.TcpClient != null && socketObj.TcpClient.Connected)
                      return true;
                  Thread.Sleep(connThreadSleepTime);
              }
          }
          catch (Exception ex)
          {
              // Errors such as an unparsable IP address are logged and the method returns false.
              Logger.Fatal("发送数据出错：" + ex.ToString());
          }
          finally
          {
              // Closing the client also ends any connect still pending.
              if (socketObj != null && socketObj.TcpClient != null)
                  socketObj.TcpClient.Close();
          }
          return false;
      }

      public static bool TryConnect(string localIP, int localPort, string hostIP, int hostPort, int timeout)
      {
          // The local bind happens outside the try, so a local address or port that cannot be
          // bound throws to the caller instead of returning false.
          TcpClient tcpClient = new TcpClient(new IPEndPoint(IPAddress.Parse(localIP), localPort));
          return TryConnect(tcpClient, hostIP, hostPort, timeout);
      }



      private delegate void SocketObjConnDel(SocketObj socketObj);
    }
}
