/*
 * Represents a user record built on FHDBObjectBase, with add, delete, update and query calls that
 * act on the Users object passed in rather than on the one they are called on. Every property
 * setter stores its value, and adds the property's name to ModifyProperties only while
 * RecordModify is true. Each data call returns true or a list on success; a DBException is logged
 * and replaced by a PidAccountException with a fixed message, and any other exception is replaced
 * by the same exception without logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARVENEX.DBObject;
using DalbeRix.Exception;
using GARVENEX.CommonFunction;
using GARVENEX.GARVENEXSetting.Exception;

namespace GARVENEX.GARVENEXSetting.DB
{
    //GARVENEX.GARVENEXSetting.DB.Users
    public class Users : FHDBObjectBase
    {
        /// <summary>
        /// Same pattern for every property below: the value is always stored, and only the
        /// recording of the name depends on RecordModify.
        /// </summary>
        public string UserName
        {
            get { return _username; }
            set
            {
                _username = value;
                if (this.RecordModify)
                {
                    ModifyProperties.Add("UserName");
                }
            }
        }
        public string Pwd
        {
            get { return _pwd; }
            set
            {
                _pwd = value;
                if (this.RecordModify)
                {
                    ModifyProperties.Add("Pwd");
                }
            }
        }

        public string Ip
        {
            get { return _ip; }
            set
            {
                _ip = value;
                if (this.RecordModify)
                {
                    ModifyProperties.Add("Ip");
                }
            }
        }

        public int Port
        {
            get { return _port; }
            set
            {
                _port = value;
                if (this.RecordModify)
                {
                    ModifyProperties.Add("Port");
                }
            }
        }

        public int LoginType
        {
            get { return _logintype; }
            set
            {
                _logintype = value;
                if (this.RecordModify)
                {
                    ModifyProperties.Add("LoginType");
                }
            }

        }

        /// <summary>
        /// Starts as the local clock time when the object is built (see the constructor), not
        /// DateTime.MinValue.
        /// </summary>
        public DateTime SetIndex
        {
            get { return _setindex; }
            set
            {
                _setindex = value;
                if (this.RecordModify)
                {
                    ModifyProperties.Add("SetIndex");
                }
            }
        }
        public bool IsSavePwd
        {
            get { return _issavepwd; }
            set
            {
                _issavepwd = value;
                if (this.RecordModify)
                {
                    ModifyProperties.Add("IsSavePwd");
                }

            }
        }

        public bool IsAutoLogin
        {
            get { return _isautologin; }
            set
            {
                _isautologin = value;
                if (this.RecordModify)
                {
                    ModifyProperties.Add("IsAutoLogin");
                }

            }
        }
        /// <summary>
        /// Inserts the argument, not this instance, and never returns false, because every failure
        /// leaves as a PidAccountException.
        /// </summary>
        public bool AddUser(Users users)
        {
            try
            {
                users.InsertOne();
                return true;
            }
            catch (DBException ex)
            {
                // Only database errors reach the log; the general catch below throws the same
                // message without logging anything.
                Logger.Error(ex.ToString());
                throw new PidAccountException("添加失败,账户可能已经存在！");
            }
            catch (System.Exception )
            {
                throw new PidAccountException("添加失败,账户可能已经存在！");
            }
        }
        /// <summary>
        /// Deletes the argument's row through DeleteById and, like AddUser, either returns true or
        /// throws PidAccountException.
        /// </summary>
        public bool DeleteUser(Users users)
        {
            try
            {
                users.DeleteById();
                return true;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PidAccountException("删除失败！");
            }
            catch (System.Exception )
            {
                throw new PidAccountException("删除失败！");
            }
        }

        public bool UpdateUser(Users users)
        {
            try
            {
                // Switches tracking on for the argument before UpdateById; properties assigned to
                // it earlier while tracking was off were stored but not recorded in
                // ModifyProperties.
                users.RecordModify = true;

                users.UpdateById();
                return true;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PidAccountException("修改失败！");
            }
            catch (System.Exception )
            {
                throw new PidAccountException("修改失败！");
            }
        }

        /// <summary>
        /// Queries through the argument's Select and copies the rows into a new list, so the caller
        /// gets its own list; a null from Select makes AddRange throw, which surfaces as
        /// PidAccountException.
        /// </summary>
        public List<Users> GetUsersByCondition(Users user)
        {
            try
            {
                List<Users> result = new List<Users>();
                result.AddRange(user.Select<Users>());
                return result;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new PidAccountException("获取账户失败！");
            }
            catch (System.Exception )
            {
                throw new PidAccountException("获取账户失败！");
            }
        }

        private string _username;

        private string _pwd;

        private string _ip;

        private int _port;

        private int _logintype;

        private DateTime _setindex;

        private bool _issavepwd;


        private bool _isautologin;

        /// <summary>
        /// Fields are set directly, bypassing the setters, so building an object records nothing in
        /// ModifyProperties whatever RecordModify is.
        /// </summary>
        public Users()
        {
            _username = string.Empty;

            _pwd = string.Empty;

            _ip = string.Empty;

            _port = 0;

            _logintype = 0;
            _setindex = DateTime.Now;

            _issavepwd = false;


            _isautologin = false;
        }
    }
}
