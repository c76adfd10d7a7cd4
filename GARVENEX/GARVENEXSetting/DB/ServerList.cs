/*
 * Keeps a list of server strings, one per row in the SetValue column. AddServer calls
 * CountServerList first and inserts only when no row holds the same SetValue. DeleteServer removes
 * the first row that matches, and LoadServerList reads every row and returns the distinct values
 * in the order Select yields them. All failures are rethrown as PidAccountException, and
 * DBException is logged first.
 */
using GARVENEX.CommonFunction;
using DalbeRix;
using DalbeRix;
using DalbeRix.Exception;
using GARVENEX.DBObject;
using GARVENEX.GARVENEXSetting.Exception;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GARVENEX.GARVENEXSetting.DB
{
    public class ServerList : FHDBObjectBase
    {
        private string _setvalue = string.Empty;
        public string SetValue
        {
            get { return _setvalue; }
            set
            {
                _setvalue = value;
                if (RecordModify)
                    ModifyProperties.Add("SetValue");
            }
        }
        public ServerList() { }
        /// <summary>
        /// Assigns through the SetValue setter, so the value is recorded in ModifyProperties only
        /// if RecordModify is already on when the object is constructed.
        /// </summary>
        private ServerList(string serverStr)
        {
            SetValue = serverStr;
        }
        /// <summary>
        /// 添加服务器
        /// </summary>
        /// <param name="serverStr"></param>
        public static void AddServer(string serverStr)
        {
            try
            {
                // A failure inside CountServerList is caught here as well and replaced by the
                // add-failure message. A string that already exists is skipped with no exception.
                if (CountServerList(serverStr) == 0)
                {
                    new ServerList(serverStr).InsertOne();
                }
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PidAccountException("添加服务器配置失败，请检查数据库！");
            }
            catch (System.Exception)
            {
                throw new PidAccountException("添加服务器配置失败，请检查数据库！");
            }
        }
        /// <summary>
        /// 获取服务器配置数目：当为0时表示没有这条配置
        /// </summary>
        /// <param name="serverStr"></param>
        /// <returns></returns>
        public static int CountServerList(string serverStr)
        {
            try
            {
                // The object is built with SetValue already set, but the filter comes from the
                // Equal condition added next. The count returned is the length of the selected
                // array.
                ServerList server = new ServerList(serverStr);
                server.SearchCondition.Add("SetValue", new SearchCondition(DbSearchTypeEnum.Equal, serverStr));
                return server.Select<ServerList>().Length;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PidAccountException("查询服务器设置失败！");
            }
            catch (System.Exception)
            {
                throw new PidAccountException("查询服务器设置失败！");
            }
        }
        /// <summary>
        /// 获取服务器
        /// </summary>
        /// <returns></returns>
        public static List<String> LoadServerList()
        {
            try
            {
                List<String> serverList = new List<string>();
                ServerList[] coll = new ServerList().Select<ServerList>();
                foreach (var item in coll)
                {
                    // Duplicates are dropped in first-seen order, so rows "a", "b", "a" give ["a",
                    // "b"]. List.Contains scans the whole list, so the work grows with the square
                    // of the row count.
                    if (!serverList.Contains(item.SetValue))
                        serverList.Add(item.SetValue);
                }
                return serverList;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PidAccountException("查询服务器失败！");
            }
            catch (System.Exception)
            {
                throw new PidAccountException("查询服务器失败！");
            }
        }


        /// <summary>
        ///删除服务器
        /// </summary>
        /// <param name="serverStr"></param>
        public static void DeleteServer(string serverStr)
        {
            try
            {
                ServerList server = new ServerList();
                server.SearchCondition.Add("SetValue", new SearchCondition(DbSearchTypeEnum.Equal, serverStr));
                ServerList[] coll = server.Select<ServerList>();
                // Only the first matching row is deleted, so when several rows share the value the
                // rest remain. With no match nothing is deleted and no exception is thrown.
                if (coll != null && coll.Length > 0)
                {
                    ServerList serv = coll[0];
                    serv.DeleteById();
                }
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PidAccountException("删除服务器配置失败！");
            }
            catch (System.Exception)
            {
                throw new PidAccountException("删除服务器配置失败！");
            }
        }
    }
}
