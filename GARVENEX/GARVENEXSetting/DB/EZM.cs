/*
 * Stores EZM number strings together with a category name and wraps the base class's insert,
 * delete, update and select calls. Setters log the changed property name into ModifyProperties
 * only while RecordModify is on, and Update switches that flag on before UpdateById. Each method
 * catches DBException first, writes it to Logger and throws EzmException. Any other exception
 * becomes the same EzmException without being logged. GetEZM returns sorted, joined display
 * strings, while GetEZMList returns the matching objects themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARVENEX.DBObject;
using DalbeRix;
using DalbeRix.Exception;
using GARVENEX.GARVENEXSetting.Exception;
using DalbeRix;
using GARVENEX.CommonFunction;

namespace GARVENEX.GARVENEXSetting.DB
{
    /// <summary>
    /// One shipment number code per category. The EZMStr property maps to the "EZMStr" column and
    /// ChName to "ChName".
    /// </summary>
    internal class EZM : FHDBObjectBase
    {
        private string _ezmstr=string.Empty;
        /// <summary>
        /// EZM单号
        /// </summary>
        public string EZMStr
        {
            get { return _ezmstr; }
            set
            {
                _ezmstr = value;
                if (RecordModify)
                    ModifyProperties.Add("EZMStr");
            }
        }
        private string _chname=string.Empty;
        /// <summary>
        /// EZM分类（航空、航空、重货）
        /// </summary>
        public string ChName
        {
            get { return _chname; }
            set
            {
                _chname = value;
                if (RecordModify)
                    ModifyProperties.Add("ChName");
            }
        }
        /// <summary>
        /// 添加一条EZM单号
        /// </summary>
        internal void Add()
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
                throw new GARVENEX.GARVENEXSetting.Exception.EzmException("操作EZM失败！");
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.EzmException("操作EZM失败！");
            }
        }

        /// <summary>
        /// 删除一条EZM单号
        /// </summary>
        internal void Delete()
        {
            try
            {
                DeleteById();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new EzmException("删除EZM失败！");
            }
            catch (System.Exception)
            {
                throw new EzmException("删除EZM失败！");
            }
        }

        /// <summary>
        /// 按Key值更新EZM单号
        /// </summary>
        internal void Update()
        {
            try
            {
                // Setters that ran before this line, while RecordModify was off, have not recorded
                // their names in ModifyProperties.
                RecordModify = true;
                UpdateById();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.EzmException("操作EZM失败！");
            }
            catch(System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.EzmException("操作EZM失败！");
            }
        }

        /// <summary>
        /// 获取model下的所有EZM单号
        /// </summary>
        /// <returns></returns>
        internal static string[] GetEZM(EZM ezmCondition)
        {
            try
            {
                // This overwrites any OrderBy already on the condition object, so results are
                // always sorted by the EZMStr column.
                ezmCondition.OrderBy = "EZMStr";
                // Select still applies any search conditions the caller put on ezmCondition; only
                // the ordering is forced above.
                EZM[] ezmList = ezmCondition.Select<EZM>();
                // The result array has one slot per selected row, so no rows gives an empty array.
                string[] ezmStrList = new string[ezmList.Length];
                for (int i = 0; i < ezmList.Length; i++)
                {
                    // EZMStr and ChName are joined with no separator, so EZMStr "A100" and ChName
                    // "Air" give "A100Air". The two parts cannot be split apart again without
                    // knowing the length of one of them.
                    ezmStrList[i] = ezmList[i].EZMStr + ezmList[i].ChName;
                }
                return ezmStrList;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.EzmException("获取EZM失败！");
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.EzmException("获取EZM失败！");
            }
        }

        /// <summary>
        /// Unlike GetEZM, this keeps whatever OrderBy the condition already carries and returns the
        /// full objects in a new list.
        /// </summary>
        internal static System.Collections.Generic.List<EZM> GetEZMList(EZM ezmCondition)
        {
            try
            {
                System.Collections.Generic.List<EZM> ezmList = new System.Collections.Generic.List<EZM>();
                
                EZM[] coll = ezmCondition.Select<EZM>();
                ezmList.AddRange(coll);
                return ezmList;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.EzmException("获取EZM失败！");
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.EzmException("获取EZM失败！");
            }
        }
    }

}
