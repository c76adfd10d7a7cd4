/*
 * Forwards add, delete, update and query calls for pid accounts to one shared Users instance. A
 * PidAccountException from the data layer passes through unchanged, and any other failure becomes
 * a PidAccountException with a generic message. The bool results come straight from the Users
 * methods. UserComparer supplies a high-to-low order by SetIndex for sorting Users lists.
 */
using System;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.GARVENEXSetting.Exception;
using System.Collections.Generic;

namespace GARVENEX.GARVENEXSetting.OP
{
    /// <summary>
    /// carrier账号和pid账号业务逻辑处理类
    /// </summary>
    public class PidAccountOp
    {
        /// <summary>
        /// This static instance is shared by every call. The record to act on is always passed in
        /// as an argument rather than held here.
        /// </summary>
        private static GARVENEX.GARVENEXSetting.DB.Users UsersItem = new GARVENEX.GARVENEXSetting.DB.Users();

        /// <summary>
        /// 添加pid账号
        /// </summary>
        /// <returns></returns>
        public static bool AddUser(GARVENEX.GARVENEXSetting.DB.Users users)
        {
            try
            {
                return UsersItem.AddUser(users);
            }
            catch (PidAccountException)
            {
                // A bare throw keeps the stack trace of the data layer's own exception.
                throw ;
            }
            catch (System.Exception)
            {
                throw new PidAccountException("添加数据时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 删除pid账号
        /// </summary>
        /// <returns></returns>
        public static bool DeleteUser(GARVENEX.GARVENEXSetting.DB.Users users)
        {
            try
            {
                return UsersItem.DeleteUser(users);
            }
            catch (PidAccountException)
            {
                throw ;
            }
            catch (System.Exception)
            {
                throw new PidAccountException("删除数据时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 通过条件查询用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static List<GARVENEX.GARVENEXSetting.DB.Users> GetUsersByCondition(GARVENEX.GARVENEXSetting.DB.Users user)
        {
            try
            {
                // The argument is passed as the condition. Users.GetUsersByCondition decides which
                // of its fields filter the query.
                return UsersItem.GetUsersByCondition(user);
            }
            catch (PidAccountException)
            {
                throw ;
            }
            catch (System.Exception)
            {
                throw new PidAccountException("查询数据时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 编辑pid账号
        /// </summary>
        /// <returns></returns>
        public static bool UpdateUser(GARVENEX.GARVENEXSetting.DB.Users users)
        {
            try
            {
                return UsersItem.UpdateUser(users);
            }
            catch (PidAccountException)
            {
                throw ;
            }
            catch (System.Exception)
            {
                throw new PidAccountException("编辑数据时发生异常,请联系系统管理员!");
            }
        }

        public class UserComparer : IComparer<GARVENEX.GARVENEXSetting.DB.Users>
        {

            #region IComparer<Users> Members

            public int Compare(GARVENEX.GARVENEXSetting.DB.Users x, GARVENEX.GARVENEXSetting.DB.Users y)
            {
                // The arguments are swapped to sort high to low. For x with SetIndex 5 and y with
                // 3, 3.CompareTo(5) is negative, so 5 sorts first.
                return y.SetIndex.CompareTo(x.SetIndex);
            }

            #endregion
        }
    }
}
