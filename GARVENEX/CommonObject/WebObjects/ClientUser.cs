/*
 * Holds one tenant account record: each private field is exposed by a property that reads and
 * writes it directly, with no checks, trimming or change tracking. The constructor sets only the
 * two bool flags, so every string stays null and every long stays 0 until a caller assigns it, and
 * readers must allow for null text. Contact details, message counts, security question data and
 * the outcome of an operation all travel together in this one object.
 */
using System;
using System.Runtime.InteropServices;


namespace GARVENEX.CommonObject.WebObjects{
    #region TorderWeb_ClientUser_Get
    /// <summary>
    /// TorderWeb租户表数据结构
    /// [修改说明-低价平台V3.0]组织机构id和组织机构名称删除
    /// </summary>
    public class ClientUser{
        #region 字段对象



        /// <summary>
        /// Apart from the two flags the constructor sets, these fields are written only through
        /// their matching properties.
        /// </summary>
        private string address;

        private string company;

        private string district;

        private string email;

        private string guid;


        /// <summary>
        /// False by default, and set to false again in the constructor.
        /// </summary>
        private bool isEmailEnableLogin;

        private string linkMan;

        private string loginIp;

        /// <summary>
        /// Both message counts are 64-bit and start at 0; nothing in this class keeps them
        /// non-negative.
        /// </summary>
        private long msgFreeCount;

        private long msgPayCount;

        private string msn;


        /// <summary>
        /// Read together with returnInfo to report how an operation went; it starts false, so an
        /// object nobody has filled reads as not successful.
        /// </summary>
        private bool operateSuccess;

        private string phone;

        private string qq;

        private string returnInfo;

        private string safeAnswer;

        private string safeQuestion;

        /// <summary>
        /// Table key; 0 until assigned, since a long field defaults to zero.
        /// </summary>
        private long tid;

        private string userName;

        /// <summary>
        /// Stored exactly as assigned; the setter applies no transformation.
        /// </summary>
        private string userPwd;

        #endregion


        #region 属性对象
        /// <summary>
        /// 租户地址
        /// </summary>
        public string Address {
            get {
                return this.address;
            }
            // Null and empty strings are accepted and stored as given.
            set {
                this.address = value;
            }
        }

        /// <summary>
        /// 租户例行公司
        /// </summary>
        public string Company {
            get {
                return this.company;
            }
            set {
                this.company = value;
            }
        }

        /// <summary>
        /// 身份证或者统一社会信用代码
        /// </summary>
        public string District {
            // Returns whatever was last assigned; the format of the number or code is not checked.
            get {
                return this.district;
            }
            set {
                this.district = value;
            }
        }

        /// <summary>
        /// 租户的电子信箱
        /// </summary>
        public string Email {
            get {
                return this.email;
            }
            set {
                this.email = value;
            }
        }


        /// <summary>
        /// 业务圈ID
        /// </summary>
        public string Guid {
            get {
                return this.guid;
            }
            set {
                this.guid = value;
            }
        }

        /// <summary>
        ///是否开Email登录
        /// </summary>
        public bool IsEmailEnableLogin {
            get {
                return this.isEmailEnableLogin;
            }
            set {
                this.isEmailEnableLogin = value;
            }
        }

        /// <summary>
        /// 租户的操作人姓名
        /// </summary>
        public string LinkMan {
            get {
                return this.linkMan;
            }
            set {
                this.linkMan = value;
            }
        }

        /// <summary>
        /// 租户最后一次的路由IP
        /// </summary>
        public string LoginIp {
            get {
                return this.loginIp;
            }
            set {
                this.loginIp = value;
            }
        }

        /// <summary>
        /// 租户当日免费订阅发送量
        /// </summary>
        public long MsgFreeCount {
            // Returns the stored count; no daily reset happens inside this class.
            get {
                return this.msgFreeCount;
            }
            set {
                this.msgFreeCount = value;
            }
        }

        /// <summary>
        /// 租户的付费订阅发送量
        /// </summary>
        public long MsgPayCount {
            get {
                return this.msgPayCount;
            }
            // Any long value is accepted, including negative ones.
            set {
                this.msgPayCount = value;
            }
        }

        /// <summary>
        /// 租户的MSN,留空则无效
        /// </summary>
        public string Msn {
            get {
                return this.msn;
            }
            set {
                this.msn = value;
            }
        }

        /// <summary>
        /// 操作成功与否标记
        /// </summary>
        public bool OperateSuccess {
            get {
                return this.operateSuccess;
            }
            // Set independently of ReturnInfo, so the two can disagree unless the caller keeps
            // them in step.
            set {
                this.operateSuccess = value;
            }
        }

        /// <summary>
        /// 租户的电话
        /// </summary>
        public string Phone {
            get {
                return this.phone;
            }
            set {
                this.phone = value;
            }
        }


         

        /// <summary>
        /// 租户的QQ,留空则无效
        /// </summary>
        public string QQ {
            get {
                return this.qq;
            }
            set {
                this.qq = value;
            }
        }

        /// <summary>
        /// 操作执行之后的返回值文本
        /// </summary>
        public string ReturnInfo {
            // Free text; null unless a caller sets it, even when OperateSuccess is true.
            get {
                return this.returnInfo;
            }
            set {
                this.returnInfo = value;
            }
        }

        /// <summary>
        /// 密码保护的答案
        /// </summary>
        public string SafeAnswer {
            get {
                return this.safeAnswer;
            }
            set {
                this.safeAnswer = value;
            }
        }

        /// <summary>
        /// 密码保护的问题
        /// </summary>
        public string SafeQuestion {
            get {
                return this.safeQuestion;
            }
            set {
                this.safeQuestion = value;
            }
        }

        /// <summary>
        /// 租户表的主键
        /// </summary>
        public long Tid {
            get {
                return this.tid;
            }
            // Any long is stored, so 0 cannot be told apart from a key that was never assigned.
            set {
                this.tid = value;
            }
        }

        /// <summary>
        /// 租户的用户名
        /// </summary>
        public string UserName {
            get {
                return this.userName;
            }
            set {
                this.userName = value;
            }
        }

        /// <summary>
        /// 租户的登录密码
        /// </summary>
        public string UserPwd {
            get {
                return this.userPwd;
            }
            set {
                this.userPwd = value;
            }
        }


        #endregion

        /// <summary>
        /// Both assignments match the bool defaults, so a new object starts with email login off
        /// and no successful operation recorded.
        /// </summary>
        public ClientUser() {
            isEmailEnableLogin=false;
            operateSuccess = false;
        }
    }
    #endregion



}
