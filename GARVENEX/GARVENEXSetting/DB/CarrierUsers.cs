/*
 * Maps carrier user records onto FHDBObjectBase: each property setter stores its value and, while
 * RecordModify is true, adds the property's name to ModifyProperties. There are two sets of write
 * methods. The public AddCarrierUser, DeleteUser and UpdateUser act on the CarrierUsers passed in,
 * not on the instance they are called on. The internal Add, Delete and Update act on the instance
 * itself. GetUsersByCondition reads the rows that match the conditions set on a given object, and
 * every method turns any failure into a plain System.Exception with a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARVENEX.DBObject;
using DalbeRix;
using DalbeRix;
using GARVENEX.CommonFunction;

namespace GARVENEX.GARVENEXSetting.DB
{
    public class CarrierUsers:FHDBObjectBase
    {

        /// <summary>
        /// Fields start as string.Empty, and inuse starts as 0, so reading a property on a fresh
        /// object yields null only if a caller has assigned null.
        /// </summary>
        private string _b2buser = string.Empty;
        public string b2buser
        {
            get { return _b2buser; }
            set
            {
                _b2buser = value;
                // Only the property name is recorded, not the old value. Assignments made while
                // RecordModify is false leave ModifyProperties unchanged.
                if (RecordModify)
                    ModifyProperties.Add("b2buser");
            }
        }

        private string _b2bpwd = string.Empty;
        public string b2bpwd
        {
            get { return _b2bpwd; }
            set
            {
                _b2bpwd = value;
                if (RecordModify)
                    ModifyProperties.Add("b2bpwd");
            }
        }



        private string _carrier = string.Empty;
        public string carrier
        {
            get { return _carrier; }
            set
            {
                _carrier = value;
                if (RecordModify)
                    ModifyProperties.Add("carrier");
            }
        }
        private string _vipcode = string.Empty;

        public string vipcode
        {
            get { return _vipcode; }
            set
            {
                _vipcode = value;

                if (RecordModify)
                    ModifyProperties.Add("vipcode");
            }
        }
        private int _inuse = 0;

        public int inuse
        {
            get { return _inuse; }
            set
            {
                _inuse = value;

                if (RecordModify)
                    ModifyProperties.Add("inuse");
            }
        }
        private string _linkphone = string.Empty;

        public string linkphone
        {
            get { return _linkphone; }
            set
            {
                _linkphone = value;

                if (RecordModify)
                    ModifyProperties.Add("linkphone");
            }
        }
        private string _linkman = string.Empty;

        public string linkman
        {
            get { return _linkman; }
            set
            {
                _linkman = value;

                if (RecordModify)
                    ModifyProperties.Add("linkman");
            }
        }
        private string _ext1 = string.Empty;

        public string ext1
        {
            get { return _ext1; }
            set
            {
                _ext1 = value;

                if (RecordModify)
                    ModifyProperties.Add("ext1");
            }
        }
        private string _ext2 = string.Empty;

        public string ext2
        {
            get { return _ext2; }
            set
            {
                _ext2 = value;

                if (RecordModify)
                    ModifyProperties.Add("ext2");
            }
        }
        /// <summary>
        /// Returns true on success and never returns false. Any failure, including one from
        /// InsertOne, is thrown instead, so checking the returned bool alone cannot detect a
        /// failure.
        /// </summary>
        public bool AddCarrierUser(CarrierUsers users)
        {
            try
            {
                users.InsertOne();
                return true;
            }
            catch (System.Exception ex)
            {
                // The caught exception is not attached as an inner exception, so callers see only
                // this fixed message and lose the database detail.
                throw new System.Exception("添加承运商用户管理失败!");

            }
        }
        public bool DeleteUser(CarrierUsers users)
        {
            try
            {
                users.DeleteById();
                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("删除承运商用户管理失败!");
            }
        }

        /// <summary>
        /// RecordModify is set on the argument before UpdateById, so setters called on that object
        /// afterwards record their property names.
        /// </summary>
        public bool UpdateUser(CarrierUsers users)
        {
            try
            {
                users.RecordModify = true;
                users.UpdateById();
                return true;
            }
            catch (System.Exception)
            {

                throw new System.Exception("修改承运商用户管理失败!");
            }

        }
        /// <summary>
        /// Static. The filter comes from whatever search conditions the caller has set on user, and
        /// the array from Select is copied into a new list.
        /// </summary>
        public static List<CarrierUsers> GetUsersByCondition(CarrierUsers user)
        {
            try
            {
                List<CarrierUsers> list = new List<CarrierUsers>();
               
                CarrierUsers[] coll = user.Select<CarrierUsers>();
                list.AddRange(coll);

                return list;
            }
            catch (System.Exception)
            {

                throw new System.Exception("获取承运商用户管理失败!");
            }
        }

        /// <summary>
        /// Unlike AddCarrierUser, this acts on the instance itself and returns nothing. A failure
        /// shows up only as the thrown exception.
        /// </summary>
        internal void Add()
        {
            try
            {
                InsertOne();
            }
            catch (System.Exception)
            {
                throw new System.Exception("添加承运商用户管理失败!");
            }
        }
        internal void Delete()
        {
            try
            {
                DeleteById();
            }
            catch (System.Exception )
            {

                throw new System.Exception("删除承运商用户管理失败!");
            }
        }
        internal void Update()
        {
            try
            {
                RecordModify = true;
                UpdateById(); 
            }
            catch (System.Exception )
            {

                throw new System.Exception("修改承运商用户管理失败!");
            }
        }

    }
}
