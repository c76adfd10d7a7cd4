/*
 * Holds one OSI value per EZM key and wraps the base class's select, update and insert calls.
 * GetOSIValue looks up a value by EZM through an Equal search condition, while GetAll selects
 * through the instance it is called on. Setters record the changed property name in
 * ModifyProperties while RecordModify is on, and SaveUpdate turns that flag on before UpdateById.
 * DBException is logged and rethrown as OSIException, and other exceptions become the same
 * OSIException without logging.
 */
using System;
using System.Linq;
using GARVENEX.DBObject;
using DalbeRix;
using DalbeRix.Exception;
using GARVENEX.GARVENEXSetting.Exception;
using GARVENEX.CommonFunction;
using DalbeRix;

namespace GARVENEX.GARVENEXSetting.DB
{
    /// <summary>
    /// OSI设置
    /// </summary>
    public class OSISetting : FHDBObjectBase
    {
        private string _ezm = string.Empty;
        /// <summary>
        /// EZM
        /// </summary>
        public string EZM
        {
            get { return _ezm; }
            set 
            {
                _ezm = value;
                if(RecordModify)
                    ModifyProperties.Add("EZM");
            }
        }

        private string _osivalue = string.Empty;
        /// <summary>
        /// OSI值
        /// </summary>
        public string OSIValue
        {
            get { return _osivalue; }
            set 
            {
                _osivalue = value;
                if(RecordModify)
                    ModifyProperties.Add("OSIValue");

            }
        }

        /// <summary>
        /// 获取所有OSI
        /// </summary>
        /// <returns></returns>
        internal OSISetting[] GetAll()
        {
            try
            {
                // Selects through this instance, so any entries already added to its
                // SearchCondition narrow the result, in the same way GetOSIValue narrows its
                // query.
                return Select<OSISetting>();
            }
            catch(DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new OSIException("查询OSI设置失败！");
            }
            catch (System.Exception)
            {
                throw new OSIException("查询OSI设置失败！");
            }
        }


        /// <summary>
        /// 按ezm获取osi值
        /// </summary>
        /// <param name="ezm"></param>
        /// <returns></returns>
        public static OSISetting GetOSIValue(string ezm)
        {
            try
            {
                OSISetting config = new OSISetting();
                config.SearchCondition.Add("EZM", new SearchCondition(DbSearchTypeEnum.Equal, ezm));
                OSISetting[] config1 = config.Select<OSISetting>();
                // Only the first matching row is returned, even when several rows share the same
                // EZM. With no match the method returns null, so callers must check for null
                // rather than wait for an exception.
                if (config1 != null && config1.Length > 0)
                {
                    return config1[0];
                }
                else
                {
                    return null;
                }
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new OSIException("查询EZM的OSI失败！");
            }
            catch (System.Exception)
            {
                throw new OSIException("查询EZM的OSI失败！");
            }
        }

        public void SaveUpdate()
        {
            try
            {
                RecordModify = true;
                UpdateById();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new OSIException("更新OSI设置失败！"); 
            }
            catch (System.Exception)
            {
                throw new OSIException("更新OSI设置失败！");
            }
        }

        /// <summary>
        /// Unlike SaveUpdate, this inserts without touching RecordModify.
        /// </summary>
        public void AddOne()
        {
            try
            {
                InsertOne();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new OSIException("添加OSI设置失败！"); 
            }
            catch (System.Exception)
            {
                throw new OSIException("添加OSI设置失败！");
            }
        }
    }
}
