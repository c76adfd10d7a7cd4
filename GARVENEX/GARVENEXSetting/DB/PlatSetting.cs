/*
 * Stores a platform account as a database row: platform enum value, account, password and a spare
 * field. It wraps the base class's insert, delete, update and select calls. Each setter stores its
 * value and, while RecordModify is on, records the property name in ModifyProperties; Update turns
 * the flag on before calling UpdateById. DBException is logged through Logger before being
 * rethrown as PlatSettingException, and any other exception becomes the same PlatSettingException
 * without logging.
 */
using GARVENEX.CommonFunction;
using DalbeRix;
using DalbeRix.Exception;
using GARVENEX.DBObject;
using DalbeRix;
using GARVENEX.GARVENEXSetting.Exception;
using System;

namespace GARVENEX.GARVENEXSetting.DB
{
    internal class PlatSetting : FHDBObjectBase
    {
        /// <summary>
        /// The doc comment that follows on this line belongs to PlatEnum. The field, like the
        /// others, starts as string.Empty.
        /// </summary>
        private string _platenum =string.Empty;/// <summary>
        /// 平台枚举
        /// </summary>
        public string PlatEnum
        {
            get { return _platenum; }
            set
            {
                _platenum = value;
                if (RecordModify)
                    ModifyProperties.Add("PlatEnum");
            }
        }

        private string _useraccount=string.Empty;
        /// <summary>
        /// 用户账号
        /// </summary>
        public string UserAccount
        {
            get { return _useraccount; }
            set
            {
                _useraccount = value;
                if (RecordModify)
                    ModifyProperties.Add("UserAccount");
            }
        }

        private string _userpassword=string.Empty;
        /// <summary>
        /// 用户密码
        /// </summary>
        public string UserPassword
        {
            get { return _userpassword; }
            set
            {
                _userpassword = value;
                if (RecordModify)
                    ModifyProperties.Add("UserPassword");
            }
        }
        private string _others=string.Empty;
        /// <summary>
        /// 备用
        /// </summary>
        public string Others
        {
            get { return _others; }
            set
            {
                _others = value;
                if (RecordModify)
                    ModifyProperties.Add("Others");
            }
        }

        /// <summary>
        /// 添加一条平台账号信息
        /// </summary>
        public void Add()
        {
            // Add and Update throw the same message text, so the message alone does not say which
            // of the two failed.
            try
            {
                InsertOne();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PlatSettingException("操作平台账户失败！");
            }
            catch(System.Exception)
            {
                throw new PlatSettingException("操作平台账户失败！");
            }
        }
        /// <summary>
        /// 删除一条平台账号信息
        /// </summary>
        public void Delete()
        {
            try
            {
                DeleteById();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PlatSettingException("删除平台账户失败！");
            }
            catch (System.Exception)
            {
                throw new PlatSettingException("删除平台账户失败！");
            }
        }
        /// <summary>
        /// 按Key值更新平台账户信息
        /// </summary>
        public void Update()
        {
            try
            {
                // Changes assigned before this line, while RecordModify was off, are not in
                // ModifyProperties.
                RecordModify = true;
                UpdateById();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PlatSettingException("操作平台账户失败！");
            }
            catch (System.Exception)
            {
                throw new PlatSettingException("操作平台账户失败！");
            }
        }

        /// <summary>
        /// Selects through this instance, so conditions or ordering already set on it shape the
        /// result. The array from Select is returned as is.
        /// </summary>
        public PlatSetting[] GetPlatSettings()
        {
            try
            {
                return Select<PlatSetting>();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PlatSettingException("获取平台账户失败！");
            }
            catch (System.Exception)
            {
                throw new PlatSettingException("获取平台账户失败！");
            }
        }
    }
}
