/*
 * Keeps one Connector per account Tid in a static dictionary, beside a BECEvent per Tid and a
 * count of consecutive keep-alive failures. GetOneConnector calls AddConnector, which keeps a
 * pooled connector whose account details match and otherwise closes it and builds a new one. A
 * thread started by the static constructor wakes every 30 seconds and sends a keep-alive to each
 * connector idle long enough. After three failed keep-alives it reconnects, and it removes the
 * connector if two reconnect attempts fail.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GARVENEX.BaseEtermConnector.Exception;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 连接池
    /// </summary>
    internal class ConnectorPool
    {
        #region 基础对象

        /// <summary>
        /// 连接池
        /// </summary>
        private static Dictionary<string, Connector> connPool;
        /// <summary>
        /// 事件池
        /// </summary>
        internal static Dictionary<string, BECEvent> eventPool;
        /// <summary>
        /// 各连接发送保持连接指令连续失败的次数
        /// </summary>
        private static Dictionary<string, int> keepConnectFailTimes = new Dictionary<string, int>();


        #endregion

        /// <summary>
        /// 初始化连接池
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ConnectorPool()
        {
            connPool = new Dictionary<string, Connector>();
            eventPool = new Dictionary<string, BECEvent>();
            // The loop never ends; it skips passes while the pool is empty.
            new Thread(KeepAllConnect).Start();
        }

        /// <summary>
        /// 添加连接对象，账号信息有变化时重建
        /// </summary>
        /// <param name="cadAccount"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddConnector(CadAccount cadAccount)
        {
            lock (connPool)
            {
                if (connPool.ContainsKey(cadAccount.Tid))
                {
                    //与原先的人证对象不一致则清除掉原先的连接对象重建一个
                    if (!connPool[cadAccount.Tid].CompareAccountInfo(cadAccount.OfficeNum, cadAccount.Signs, cadAccount.PidAccount,
                        cadAccount.Pwd, cadAccount.ServerIp, cadAccount.Port, cadAccount.AuthenticateServer,
                        Convert.ToInt32(cadAccount.AccountType), cadAccount.SecondLimit, cadAccount.ShouldTransfer))
                    { }
                    else { return; }
                }
            }
            // Reached when the Tid is new or its details changed. The lock is released while the
            // new connector connects, so another caller may add the same Tid meanwhile.
            DeleteConnector(cadAccount.Tid);

            var conn = new Connector(cadAccount.Tid, cadAccount.OfficeNum,
                cadAccount.Signs, cadAccount.PidAccount, cadAccount.Pwd, cadAccount.ServerIp, cadAccount.Port,
                cadAccount.AuthenticateServer, Convert.ToInt32(cadAccount.AccountType), cadAccount.SecondLimit, cadAccount.OutIp, cadAccount.ShouldTransfer);
            lock (eventPool)
                if (!eventPool.ContainsKey(cadAccount.Tid)) eventPool.Add(cadAccount.Tid, new BECEvent());
            // Transfer connectors are pooled without connecting here; if ReConnect throws, the
            // exception reaches the caller and nothing is added.
            if (!conn.shouldTrans)
                conn.ReConnect();
            // If another caller pooled this Tid first, that connector stays and this one is
            // closed, keeping at most one per Tid.
            lock (connPool)
                if (!connPool.ContainsKey(cadAccount.Tid)) connPool.Add(cadAccount.Tid, conn);
                else conn.Close();

        }

        /// <summary>
        /// 删除连接池中的指定连接对象
        /// </summary>
        /// <param name="tid"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DeleteConnector(string tid)
        {
            lock (connPool)
                if (connPool.ContainsKey(tid))
                {
                    connPool[tid].Close();
                    connPool.Remove(tid);
                }
        }

        /// <summary>
        /// 获取一个连接对象
        /// </summary>
        /// <param name="cadAccount"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Connector GetOneConnector(CadAccount cadAccount)
        {
            AddConnector(cadAccount);
            // If the background task removed the entry between AddConnector and this read, the
            // connector is added again.
            Connector conn;
            lock (connPool)
                if (connPool.TryGetValue(cadAccount.Tid, out conn)) return conn;
            return GetOneConnector(cadAccount);

        }

        /// <summary>
        /// 保持所有的连接池中的对象与终端保持连接状态
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void KeepAllConnect()
        {
            while (true)
            {
                // Sleeping first means a new connector waits at least 30 seconds for its first
                // check. Iterating a copy lets DeleteConnector remove entries during the pass.
                Thread.Sleep(30000);
                try
                {
                    if (connPool != null && connPool.Count != 0)
                        foreach (var conn in new List<Connector>(connPool.Values))
                        {
                            // A failure on one connector is swallowed so the others are still
                            // checked.
                            try
                            {
                                KeepConnectThread(conn);
                            }
                            catch { }
                        }
                }
                catch { }
            }

        }

        /// <summary>
        /// 保持一个连接对象的连接状态
        /// </summary>
        /// <param name="conn"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void KeepConnectThread(Connector conn)
        {
            // mins is compared with TotalSeconds, so the idle thresholds are 60 seconds for direct
            // connectors and 30 for transfer ones.
            int mins = 30;
            int tryTimes = 0;//发送保持连接指令的次数
            // tryTimes stays 0 when conn.pidId has no recorded failures.
            keepConnectFailTimes.TryGetValue(conn.pidId, out tryTimes);
            if (connPool.ContainsKey(conn.pidId))
            {
                if (!conn.shouldTrans)
                    mins = 60;
                else
                    mins = 30;
                // Example: a direct connector idle for 75 seconds gets a keep-alive (75 >= 60); at
                // 45 seconds it is left until a later pass.
                if (System.DateTime.Now.Subtract(conn.lastCmdTime).TotalSeconds >= mins)
                {
                    try
                    {
                        if (!conn.shouldTrans)
                            conn.RunWholeCommand(Config.keepConnectWords, true);
                        else
                        {
                            if (conn.serverStream != null)
                                conn.serverStream.KeepTransConnect();// 保持中转连接
                            // Transfer connectors refresh lastCmdTime here so the idle check
                            // restarts from now.
                            conn.lastCmdTime = DateTime.Now;
                        }
                        tryTimes = 0;
                        keepConnectFailTimes.Remove(conn.pidId);
                    }
                    catch (EtermConnectorException)
                    {
                        // Only EtermConnectorException counts toward the streak; other exceptions
                        // reach KeepAllConnect's catch and leave the count unchanged.
                        tryTimes++;
                        keepConnectFailTimes[conn.pidId] = tryTimes;
                        // Example: failures on three qualifying passes store 1, then 2, then reach
                        // 3, which clears the count and starts reconnecting.
                        if (tryTimes >= 3)//如果超过3次则判定连接被断开，重新连接
                        {
                            keepConnectFailTimes.Remove(conn.pidId);
                            int i = 0;
                            // At most two attempts, stopping early if the connector has left the
                            // pool. A successful ReConnect returns at once; a second failure
                            // closes and removes it, so the next GetOneConnector builds a new one.
                            while (i < 2 && connPool.ContainsKey(conn.pidId))
                            {
                                try
                                {
                                    conn.serverStream = null;//断开连接则引用表清空
                                    conn.ReConnect();
                                    return;
                                }
                                catch
                                {
                                    i++;
                                    if (i >= 2)
                                    {
                                        DeleteConnector(conn.pidId);
                                        return;
                                    }
                                }
                                Thread.Sleep(10);
                            }
                        }
                    }
                }
            }
        }

    }
}
