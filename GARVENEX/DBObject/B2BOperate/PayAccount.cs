/*
 * Holds a payment account's name, password and default flag, with Add, Delete, Update and two
 * queries over the same records. Add reads the existing accounts through GetPayAccount so that the
 * first account stored becomes the default, and GetDefaultPayAccount reads that flag back. Setters
 * add their names to ModifyProperties only while RecordModify is true, and database failures reach
 * callers as DBOException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARVENEX.CommonFunction;
using DalbeRix;

namespace GARVENEX.DBObject.B2BOperate
{
    public class PayAccount : FHDBObjectBase
    {
        private string accountName;

        private string accountPwd;

        private bool isDefaultAccount;

        /// <summary>
        /// If no accounts exist yet, the new one is flagged as default before insertion. Otherwise
        /// the flag keeps the value the caller set, and no other account is changed here.
        /// </summary>
        public void Add()
        {
            try
            {
                // A DBOException thrown inside GetPayAccount is caught by the handlers below and
                // replaced by this method's own message.
                var list = GetPayAccount();

                if (list == null || list.Count == 0)
                {
                    IsDefaultAccount = true;
                }

                InsertOne();
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("操作失败：数据库操作失败，请重试！");
            }
            catch (Exception)
            {
                throw new DBOException("操作失败：数据库操作失败，请重试！");
            }
        }

        public void Delete()
        {
            try
            {
                DeleteById();
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("账户删除失败！");
            }
            catch (Exception)
            {
                throw new DBOException("账户删除失败！");
            }
        }

        /// <summary>
        /// Returns an account only when exactly one row has IsDefaultAccount true. Zero rows, or
        /// two or more, both yield null.
        /// </summary>
        public static PayAccount GetDefaultPayAccount()
        {
            try
            {
                PayAccount account = new PayAccount();
                account.SearchCondition.Add("IsDefaultAccount", DbSearchTypeEnum.Equal, true);
                PayAccount[] aryAccount = account.Select<PayAccount>();

                return aryAccount != null && aryAccount.Length == 1
                           ? aryAccount[0]
                           : null;
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("查询账户列表失败!");
            }
            catch (Exception)
            {
                throw new DBOException("查询账户列表失败!");
            }
        }

        /// <summary>
        /// Reads every account with no filter. The result is never null on return: an empty table
        /// gives an empty list, and a null from Select would make the List constructor throw, which
        /// the catch turns into a DBOException.
        /// </summary>
        public static List<PayAccount> GetPayAccount()
        {
            try
            {
                PayAccount account = new PayAccount();
                PayAccount[] aryAccount = account.Select<PayAccount>();

                return new List<PayAccount>(aryAccount);
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("查询账户列表失败!");
            }
            catch (Exception)
            {
                throw new DBOException("查询账户列表失败!");
            }
        }

        /// <summary>
        /// Turns RecordModify on right before UpdateById; a failure reports an account-update
        /// message instead of the generic one.
        /// </summary>
        public void Update()
        {
            try
            {
                RecordModify = true;
                UpdateById();
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("账户更新失败！");
            }
            catch (Exception)
            {
                throw new DBOException("账户更新失败！");
            }
        }

        public string AccountName
        {
            get
            {
                return this.accountName;
            }
            set
            {
                this.accountName = value;
                if (this.RecordModify)
                {
                    this.ModifyProperties.Add("AccountName");
                }
            }
        }

        public string AccountPwd
        {
            get
            {
                return this.accountPwd;
            }
            set
            {
                this.accountPwd = value;
                if (this.RecordModify)
                {
                    this.ModifyProperties.Add("AccountPwd");
                }
            }
        }

        public bool IsDefaultAccount
        {
            get
            {
                return this.isDefaultAccount;
            }
            set
            {
                this.isDefaultAccount = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("IsDefaultAccount");
                }
            }
        }
    }
}
