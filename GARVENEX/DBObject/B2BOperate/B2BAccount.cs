/*
 * Maps one B2B account record onto the data layer that FHDBObjectBase provides. Add, Update and
 * Delete act on the current instance through the base methods InsertOne, UpdateById and
 * DeleteById. The static lookups each build a throwaway instance, add equality conditions to its
 * SearchCondition and call Select. Every property setter stores its value and, while RecordModify
 * is true, adds the property's name to ModifyProperties. A DBException is logged and then rethrown
 * as a DBOException carrying a DALString message; any other exception becomes the same
 * DBOException without being logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARVENEX.CommonFunction;
using DalbeRix;
using DalbeRix.Exception;

#pragma warning disable 1591

namespace GARVENEX.DBObject.B2BOperate
{
    /// <summary>
    /// Each backing field below is read and written only through the property of the same name,
    /// which also records changes.
    /// </summary>
    public class B2BAccount : FHDBObjectBase
    {
        /// <summary>
        /// AccountName
        /// </summary>
        private string accountName;
        /// <summary>
        /// AccountPwd
        /// </summary>
        private string accountPwd;
        /// <summary>
        /// BigCustomerCode
        /// </summary>
        private string bigCustomerCode;
        /// <summary>
        /// CustomerNo
        /// </summary>
        private string customerNo;
        /// <summary>
        /// Ezm
        /// </summary>
        private string ezm;
        /// <summary>
        /// IsUse
        /// </summary>
        private bool isUse;
        /// <summary>
        /// LinkEmail
        /// </summary>
        private string linkEmail;
        /// <summary>
        /// LinkMan
        /// </summary>
        private string linkMan;
        /// <summary>
        /// LinkMobile
        /// </summary>
        private string linkMobile;
        /// <summary>
        /// LinkTel
        /// </summary>
        private string linkTel;
        /// <summary>
        /// NoSupportCabin
        /// </summary>
        private string noSupportCabin;
        /// <summary>
        /// SaleCode
        /// </summary>
        private string saleCode;
        /// <summary>
        /// Tc
        /// </summary>
        private string tc;

        /// <summary>
        /// 构造函数
        /// </summary>
        public B2BAccount()
        {
            // Accounts start out enabled, so an Add that never sets IsUse stores true. The field
            // is assigned directly rather than through IsUse, so nothing is added to
            // ModifyProperties.
            isUse = true;
        }

        /// <summary>
        /// 新增
        /// </summary>
        public void Add()
        {
            // Both catch branches throw a DBOException with the DALString.Add message and pass it
            // only that message. Only a DBException is written to the log first, so other failures
            // reach the caller unlogged.
            try
            {
                this.InsertOne();
            }
            catch (DBException e)
            {
                Logger.Error(e.ToString());
                throw new DBOException(DALString.Add);
            }
            catch (Exception)
            {
                throw new DBOException(DALString.Add);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            try
            {
                // The row is removed through the base class's delete by id, so the instance needs
                // the id the base class uses before this is called.
                this.DeleteById();
            }
            catch (DBException e)
            {
                Logger.Error(e.ToString());
                throw new DBOException(DALString.Delete);
            }
            catch (Exception)
            {
                throw new DBOException(DALString.Delete);
            }
        }

        /// <summary>
        /// 通过ID获取对象
        /// </summary>
        /// <param name="tid"></param>
        /// <returns></returns>
        public static B2BAccount GetB2BAccountItem(long tid)
        {
            try
            {
                B2BAccount query = new B2BAccount();

                // A tid of 0 means "no id" and returns null without querying. For example,
                // GetB2BAccountItem(0) gives null, while any other value, negative ones included,
                // runs a Tid equality query.
                if (tid != 0)
                    query.SearchCondition.Add("Tid", DbSearchTypeEnum.Equal, tid);
                else
                    return null;

                B2BAccount[] result = query.Select<B2BAccount>();

                // When no row matches, the result is null. When several rows match, the first
                // element of the array is returned and the rest are dropped.
                if (result.Length >= 1)
                    return result[0];
                else
                    return null;
            }
            catch (DBException e)
            {
                Logger.Error(e.ToString());
                throw new DBOException(DALString.GetB2BAccountItem_Exception);
            }
            catch (Exception)
            {
                throw new DBOException(DALString.GetB2BAccountItem_Exception);
            }
        }

        /// <summary>
        /// 获取指定Ezm下的账户
        /// </summary>
        /// <param name="ezm"></param>
        /// <returns></returns>
        public static List<B2BAccount> GetB2BAccountList(string ezm)
        {
            try
            {
                B2BAccount query = new B2BAccount();

                // A null or empty ezm returns null rather than an empty list, so callers must
                // check for null. This also means a query with no condition is never run here.
                if (!string.IsNullOrEmpty(ezm))
                    query.SearchCondition.Add("Ezm", DbSearchTypeEnum.Equal, ezm);
                else
                    return null;
                // The Select array is copied into a new list. It holds every account with this
                // Ezm, whether enabled or not.
                return new List<B2BAccount>(query.Select<B2BAccount>());
            }
            catch (DBException e)
            {
                Logger.Error(e.ToString());
                // The error message reuses the one from the single-item lookup, so a failure here
                // reads the same as a failure in GetB2BAccountItem.
                throw new DBOException(DALString.GetB2BAccountItem_Exception);
            }
            catch (Exception)
            {
                throw new DBOException(DALString.GetB2BAccountItem_Exception);
            }
        }
        /// <summary>
        /// 获取指定Ezm下已启用的账户
        /// </summary>
        /// <param name="ezm"></param>
        /// <returns></returns>
        public static List<B2BAccount> GetB2BAccountUsedList(string ezm)
        {
            try
            {
                B2BAccount query = new B2BAccount();

                // The same null-or-empty guard as in GetB2BAccountList applies here: an empty ezm
                // returns null before the IsUse condition is added.
                if (!string.IsNullOrEmpty(ezm))
                    query.SearchCondition.Add("Ezm", DbSearchTypeEnum.Equal, ezm);
                else
                    return null;

                // This adds a second equality condition, IsUse = true, to the query after the Ezm
                // one.
                query.SearchCondition.Add("IsUse", DbSearchTypeEnum.Equal, true);
                return new List<B2BAccount>(query.Select<B2BAccount>());
            }
            catch (DBException e)
            {
                Logger.Error(e.ToString());
                throw new DBOException(DALString.GetB2BAccountItem_Exception);
            }
            catch (Exception)
            {
                throw new DBOException(DALString.GetB2BAccountItem_Exception);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            try
            {
                // RecordModify is switched on just before UpdateById. Nothing here switches it off
                // again, so setters called on this instance afterwards keep adding names to
                // ModifyProperties.
                this.RecordModify = true;
                this.UpdateById();
            }
            catch (DBException e)
            {
                Logger.Error(e.ToString());
                throw new DBOException(DALString.Update);
            }
            catch (Exception)
            {
                throw new DBOException(DALString.Update);
            }
        }

        /// <summary>
        /// 账号名
        /// </summary>
        public string AccountName
        {
            get { return accountName; }
            set
            {
                accountName = value;
                // The recorded name is a string literal equal to the property name. Renaming the
                // property without updating this string would leave the two out of step.
                if (RecordModify) ModifyProperties.Add("AccountName");
            }
        }
        /// <summary>
        /// 账号密码
        /// </summary>
        public string AccountPwd
        {
            get { return accountPwd; }
            set
            {
                accountPwd = value;
                if (RecordModify) ModifyProperties.Add("AccountPwd");
            }
        }
        /// <summary>
        /// 外部平台
        /// </summary>
        public string BigCustomerCode
        {
            get { return bigCustomerCode; }
            set
            {
                bigCustomerCode = value;
                if (RecordModify) ModifyProperties.Add("BigCustomerCode");
            }
        }
        /// <summary>
        /// 客户代码
        /// </summary>
        public string CustomerNo
        {
            get { return customerNo; }
            set
            {
                customerNo = value;
                if (RecordModify) ModifyProperties.Add("CustomerNo");
            }
        }
        /// <summary>
        /// Ezm is the value that both list lookups filter on.
        /// </summary>
        public string Ezm
        {
            get { return ezm; }
            set
            {
                ezm = value;
                if (RecordModify) ModifyProperties.Add("Ezm");
            }
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsUse
        {
            get { return isUse; }
            set
            {
                // This follows the same store-then-record pattern as the other setters, written on
                // one line.
                isUse = value; if (RecordModify) ModifyProperties.Add("IsUse");
            }
        }
        /// <summary>
        /// 联系人邮件
        /// </summary>
        public string LinkEmail
        {
            get { return linkEmail; }
            set
            {
                linkEmail = value;
                if (RecordModify) ModifyProperties.Add("LinkEmail");
            }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkMan
        {
            get { return linkMan; }
            set
            {
                linkMan = value;
                if (RecordModify) ModifyProperties.Add("LinkMan");
            }
        }
        /// <summary>
        /// 联系人手机号码
        /// </summary>
        public string LinkMobile
        {
            get { return linkMobile; }
            set
            {
                linkMobile = value;
                if (RecordModify) ModifyProperties.Add("LinkMobile");
            }
        }
        /// <summary>
        /// 联系人电话
        /// </summary>
        public string LinkTel
        {
            get { return linkTel; }
            set
            {
                linkTel = value;
                if (RecordModify) ModifyProperties.Add("LinkTel");
            }
        }
        /// <summary>
        /// 不支持舱位
        /// </summary>
        public string NoSupportCabin
        {
            get { return noSupportCabin; }
            set
            {
                noSupportCabin = value;
                if (RecordModify) ModifyProperties.Add("NoSupportCabin");
            }
        }
        public string SaleCode
        {
            get { return saleCode; }
            set
            {
                saleCode = value;
                if (RecordModify) ModifyProperties.Add("SaleCode");
            }
        }
        /// <summary>
        /// TC
        /// </summary>
        public string Tc
        {
            get { return tc; }
            set
            {
                tc = value;
                // Tc follows the same pattern. A setter called while RecordModify is false changes
                // the field but leaves ModifyProperties untouched.
                if (RecordModify) ModifyProperties.Add("Tc");
            }
        }
    }
}
