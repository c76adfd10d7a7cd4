/*
 * Static front for the list of call servers, each given by IP address or domain name. Add, delete
 * and load forward to ServerList. Any failure other than a PidAccountException is reported as a
 * PidAccountException with a generic message.
 */
using System;
using System.Collections.Generic;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.GARVENEXSetting.Exception;

namespace GARVENEX.GARVENEXSetting.OP
{
    /// <summary>
    /// 调用服务器列表的业务逻辑操作类
    /// </summary>
    public static class ServerListOP
    {
        /// <summary>
        /// 添加调用服务器
        /// </summary>
        /// <param name="serverStr">IP或域名</param>
        public static void AddServer(string serverStr)
        {
            try
            {
                ServerList.AddServer(serverStr);
            }
            catch (PidAccountException)
            {
                // A bare throw keeps the stack trace. Server-list errors share the
                // PidAccountException type with the pid account operations.
                throw ;
            }
            catch (System.Exception)
            {
                throw new PidAccountException("添加调用服务器时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 删除调用服务器
        /// </summary>
        /// <param name="serverStr">IP或域名</param>
        public static void DeleteServer(string serverStr)
        {
            try
            {
                ServerList.DeleteServer(serverStr);
            }
            catch (PidAccountException)
            {
                throw ;
            }
            catch (System.Exception)
            {
                throw new PidAccountException("删除调用服务器时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 加载所有调用服务器
        /// </summary>
        /// <returns></returns>
        public static List<string> LoadServerList()
        {
            try
            {
                // The list is returned from ServerList as it comes, with no sorting or duplicate
                // removal here.
                return ServerList.LoadServerList();
            }
            catch (PidAccountException)
            {
                throw ;
            }
            catch (System.Exception)
            {
                throw new PidAccountException("获取调用服务器时发生异常,请联系系统管理员!");
            }
        }
    }
}
