/*
 * Reads and writes rows of a key/value settings table and moves their values to and from in-memory
 * caches such as InfoCache. Each load method looks up a key through GetSystemSetting, which
 * selects rows by SetKey and returns the first match or null. When a key has no row or a null
 * value, the load method leaves the cache field as it was. Each update method builds an instance
 * with the public two-argument constructor, which first finds the existing row's Tid, then commits
 * a delete-by-id followed by an insert, so every save replaces the row for that key. Load methods
 * share the static settingItem field for the row most recently read, and failures are turned into
 * the setting-specific exception types.
 */
using System;
using System.Linq;
using GARVENEX.DBObject;
using DalbeRix.Exception;
using DalbeRix;
using GARVENEX.GARVENEXSetting.Exception;
using GARVENEX.CommonObject;
using System.Drawing;

namespace GARVENEX.GARVENEXSetting.DB
{
    /// <summary>
    /// One row of the settings table, identified by SetKey and holding its text in SetValue. It
    /// also carries the search conditions and SQL builders inherited from FHDBObjectBase.
    /// </summary>
    public class SystemSetting : FHDBObjectBase
    {
        private string _setkey;
        public string SetKey
        {
            get { return _setkey; }
            set
            {
                _setkey = value;
                // Only while RecordModify is true does the setter record the property name in
                // ModifyProperties. Setting the field directly, as the constructors do, is never
                // recorded.
                if (this.RecordModify)
                {
                    this.ModifyProperties.Add("SetKey");
                }
            }
        }

        private string _setvalue;
        public string SetValue
        {
            get { return _setvalue; }
            set
            {
                _setvalue = value;
                if (this.RecordModify)
                {
                    this.ModifyProperties.Add("SetValue");
                }
            }
        }

        /// <summary>
        /// Leaves both properties as empty strings rather than null.
        /// </summary>
        public SystemSetting()
        {
            _setkey = System.String.Empty;
            _setvalue = System.String.Empty;
        }
        /// <summary>
        /// Builds a query template only. No key or value is stored, just an Equal condition on
        /// SetKey. Select on it then returns the rows for that one key.
        /// </summary>
        private SystemSetting(string key)
        {
            _setkey = System.String.Empty;
            _setvalue = System.String.Empty;

            SearchCondition.Add("SetKey", new DalbeRix.SearchCondition(DalbeRix.DbSearchTypeEnum.Equal, key));
        }

        /// <summary>
        /// Prepares a row for a delete-then-insert save. If the key already exists, the first
        /// match's Tid is copied, so GetDeleteByIdSql targets that row. If the key does not exist,
        /// Tid keeps its default.
        /// </summary>
        public SystemSetting(string key, string value)
        {
            _setkey = System.String.Empty;
            _setvalue = System.String.Empty;

            // The lookup runs against the database inside the constructor, so building an instance
            // can throw a database exception.
            SystemSetting tempSetting = new SystemSetting(key);
            SystemSetting[] settingList = tempSetting.Select<SystemSetting>();
            if (settingList != null && settingList.Length > 0)
            {
                this.Tid = settingList[0].Tid;
            }

            // Assigned through the properties, not the fields, so modification tracking applies
            // when RecordModify is on.
            SetKey = key;
            SetValue = value;
        }

        /// <summary>
        /// 当前读取的配置项
        /// </summary>
        static SystemSetting settingItem;
        /// <summary>
        /// 加载系统字体缓存
        /// </summary>
        internal static void LoadFontCache()
        {
            try
            {
                settingItem = GetSystemSetting("FontColor");
                // A missing key or null value skips the assignment, so the cached colour keeps its
                // earlier value.
                if (settingItem != null && settingItem.SetValue != null)
                {
                    // ColorTranslator.FromHtml reads forms such as "#FF0000" or a colour name.
                    // Text it cannot read throws, and the general catch turns that into the font
                    // SettingException.
                    InfoCache.Cache.fontColorItem.Color = System.Drawing.ColorTranslator.FromHtml(settingItem.SetValue);
                }
                settingItem = GetSystemSetting("BackColor");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.Cache.fontColorItem.BgColor = System.Drawing.ColorTranslator.FromHtml(settingItem.SetValue);
                }
                // Size and family are read as a pair. A Font is built only when both rows exist
                // with values, so one key alone changes nothing.
                var fSize = GetSystemSetting("FontSize");
                settingItem = GetSystemSetting("FontFamily");
                if (fSize != null && settingItem != null && fSize.SetValue != null && settingItem.SetValue != null)
                {
                    // float.Parse uses the current culture, the same culture that Size.ToString()
                    // in UpdateFontInfo writes with. For example, "10.5" saved under an
                    // invariant-style culture parses back to 10.5.
                    float size = float.Parse(fSize.SetValue);
                    string fanmly = settingItem.SetValue;
                    InfoCache.Cache.fontColorItem.Font = new Font(fanmly, size);
                }
            }
            catch (SettingException ex)
            {
                // A SettingException from GetSystemSetting is passed on as it is, keeping its
                // message that names the failing key. Other errors are replaced by the generic
                // font message.
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new SettingException("初始化字体失败!");
            }

        }

        /// <summary>
        /// 更新字体信息
        /// </summary>
        internal static void UpdateFontInfo()
        {
            try
            {
                // Each of the four keys is committed in its own CommitSql call. If a later key
                // fails, the keys already written stay in the table.
                SystemSetting fontcolorSet = new SystemSetting("FontColor", System.Drawing.ColorTranslator.ToHtml(FontColorItem.Color));
                // The delete removes the row whose Tid the constructor found, and the insert
                // writes the new key and value. Joined with " ; ", both run from a single SQL
                // string.
                string fcolorsql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(fcolorsql, 0, "");

                fontcolorSet = new SystemSetting("BackColor", System.Drawing.ColorTranslator.ToHtml(FontColorItem.BgColor));
                string bcolorsql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(bcolorsql, 0, "");

                // Written with ToString() so that LoadFontCache can read it back with float.Parse.
                fontcolorSet = new SystemSetting("FontSize", FontColorItem.Font.Size.ToString());
                string fsizesql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(fsizesql, 0, "");

                fontcolorSet = new SystemSetting("FontFamily", FontColorItem.Font.FontFamily.Name);
                string ffamilysql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(ffamilysql, 0, "");
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                // Only database errors are logged before being replaced. Other errors are replaced
                // without logging.
                GARVENEX.CommonFunction.Logger.Error(ex.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.FontAndColorException("更新字体失败!");
            }
            catch (System.Exception ex)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.FontAndColorException("更新字体失败!");
            }

        }

        /// <summary>
        /// 基本设置
        /// </summary>
        internal static void LoadBasicCache()
        {
            try
            {
                // bool.Parse accepts "True" or "False" in any letter case, which matches what
                // bool.ToString() writes in UpdateBasicSet. Any other text throws and becomes the
                // basic-settings SettingException.
                settingItem = GetSystemSetting("AutoClientUpdate");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.AutoClientUpdate = bool.Parse(settingItem.SetValue);
                }
                else
                {
                    // AutoClientUpdate is the one basic key with a fallback. A missing row sets it
                    // to true, while the other keys keep their previous cached values.
                    InfoCache.AutoClientUpdate = true;
                }

                settingItem = GetSystemSetting("DefaultPrinter");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.printSettingItem.PrinterNo = settingItem.SetValue;
                }

                settingItem = GetSystemSetting("IsBoloOne");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.printSettingItem.IsBoloOne = settingItem.SetValue;
                }

                settingItem = GetSystemSetting("OfficeNum");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.OfficeNum = settingItem.SetValue;
                }
                settingItem = GetSystemSetting("FlightArea");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.FlightArea = settingItem.SetValue;
                }

                settingItem = GetSystemSetting("SMSEndInfo");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.SMSEndInfo = settingItem.SetValue;
                }

                settingItem = GetSystemSetting("ShowCommission");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.Cache.ShowCommission = bool.Parse(settingItem.SetValue);
                }

                settingItem = GetSystemSetting("LinkmanName");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.LinkmanName = settingItem.SetValue;
                }

                settingItem = GetSystemSetting("LinkmanPhone");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.LinkmanPhone = settingItem.SetValue;
                }

                settingItem = GetSystemSetting("CtInfo");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.CtInfo = settingItem.SetValue;
                }
            }
            catch (SettingException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new SettingException("初始化基本设置失败!");
            }

        }

        /// <summary>
        /// Writes six of the keys that LoadBasicCache reads. SMSEndInfo, LinkmanName, LinkmanPhone
        /// and CtInfo are not written here. Each key is committed separately, so a failure part way
        /// leaves the earlier keys saved.
        /// </summary>
        internal static void UpdateBasicSet()
        {
            try
            {
                // bool.ToString() gives "True" or "False", which bool.Parse reads back on load.
                SystemSetting fontcolorSet = new SystemSetting("AutoClientUpdate", BasicSetting.AutoClientUpdate.ToString());
                string autoClientUpdateSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(autoClientUpdateSql, 0, "");

                fontcolorSet = new SystemSetting("IsBoloOne", BasicSetting.IsBoloOne);
                string IsBoloOneSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(IsBoloOneSql, 0, "");

                fontcolorSet = new SystemSetting("DefaultPrinter", BasicSetting.PrinterNo);
                string DefaultPrinterSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(DefaultPrinterSql, 0, "");

                fontcolorSet = new SystemSetting("OfficeNum", BasicSetting.OfficeNum);
                string OfficeNumSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(OfficeNumSql, 0, "");

                fontcolorSet = new SystemSetting("FlightArea", BasicSetting.FlightArea);
                string FlightAreaSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(FlightAreaSql, 0, "");

                fontcolorSet = new SystemSetting("ShowCommission", BasicSetting.ShowCommission.ToString());
                string ShowCommissionSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(ShowCommissionSql, 0, "");

            }
            catch (DalbeRix.Exception.DBException ex)
            {
                GARVENEX.CommonFunction.Logger.Error(ex.ToString());
                throw new SettingException("更新基本设置失败!");
            }
            catch (System.Exception ex)
            {
                throw new SettingException("更新基本设置失败!");
            }
        }

        internal static void UpdateIsUseFreePidSet()
        {
            try
            {
                // Saves a single flag. Its matching loader is LoadIsUseFreePidginCache.
                SystemSetting fontcolorSet = new SystemSetting("IsUseFreePid", BasicSetting.IsUseFreePid.ToString());
                string isUseFreePidSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(isUseFreePidSql, 0, "");
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                GARVENEX.CommonFunction.Logger.Error(ex.ToString());
                throw new SettingException("更新基本设置中免PID开关失败!");
            }
            catch (System.Exception ex)
            {
                throw new SettingException("更新基本设置中免PID开关失败!");
            }
        }
        internal static void LoadIsUseFreePidginCache()
        {
            try
            {
                settingItem = GetSystemSetting("IsUseFreePid");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    bool isbool = false;
                    // TryParse is used here instead of Parse. Text that is not a boolean sets the
                    // flag to false instead of throwing.
                    bool.TryParse(settingItem.SetValue,out isbool);
                    InfoCache.Cache.IsUseFreePid = isbool;
                }
            }
            catch (SettingException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new SettingException("初始化免PID设置失败!");
            }
        }

        /// <summary>
        /// 加载默认出发、到达三字码
        /// </summary>
        internal static void LoadDefaultSzm()
        {
            try
            {
                // The from and to codes are read independently. Either one may update while the
                // other stays unchanged.
                settingItem = GetSystemSetting("DefaultFromSzm");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.DefaultFromSzm = settingItem.SetValue;
                }
                settingItem = GetSystemSetting("DefaultToSzm");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.DefaultToSzm = settingItem.SetValue;
                }
            }
            catch (SettingException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new SettingException("加载默认收银员失败!");
            }
        }

        /// <summary>
        /// 更新默认出发三字码
        /// </summary>
        internal static void UpdateDefaultFromSzm()
        {
            try
            {
                // Only the store is written. InfoCache.DefaultFromSzm is not reloaded here, so it
                // changes only after LoadDefaultSzm runs again.
                SystemSetting fontcolorSet = new SystemSetting("DefaultFromSzm", DefalutSzmItem.DefaultFromSzm);
                string autoClientUpdateSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(autoClientUpdateSql, 0, "");
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                GARVENEX.CommonFunction.Logger.Error(ex.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException("修改默认收银员失败!");
            }
            catch (System.Exception ex)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException("修改默认收银员失败!");
            }
        }

        internal static void UpdateDefaultToSzm()
        {
            try
            {
                // The same delete-then-insert pattern as UpdateDefaultFromSzm, applied to the
                // arrival code.
                SystemSetting fontcolorSet = new SystemSetting("DefaultToSzm", DefalutSzmItem.DefaultToSzm);
                string autoClientUpdateSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(autoClientUpdateSql, 0, "");
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                GARVENEX.CommonFunction.Logger.Error(ex.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException("修改默认收银员失败!");
            }
            catch (System.Exception ex)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException("修改默认收银员失败!");
            }
        }

        /// <summary>
        /// 加载短信模板
        /// </summary>
        internal static void LoadSmsTemplate()
        {
            try
            {
                // The stored template text is the list of semicolon-wrapped indices that
                // UpdateSmsTemplate edits.
                settingItem = GetSystemSetting("SMSTemplate");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    InfoCache.SMSTemplate = settingItem.SetValue;
                }
            }
            catch (SettingException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new SettingException("加载默认收SMS模板失败!");
            }
        }

        /// <summary>
        /// Adds or removes one index in the semicolon-wrapped list held in InfoCache.SMSTemplate,
        /// saves the result, and reloads the cache. The list is read from the cache, not the
        /// database, so it assumes LoadSmsTemplate has already run.
        /// </summary>
        public static void UpdateSmsTemplate(int templateIndex, bool isShow)
        {
            try
            {
                string templateStr = InfoCache.SMSTemplate;
                if (isShow)
                {
                    // isShow true removes the entry. For example, (2, true) turns ";2;;5;" into
                    // ";5;". Each entry carries both of its semicolons, so ";2;" cannot match part
                    // of ";12;".
                    templateStr = templateStr.Replace(";" + templateIndex.ToString() + ";", string.Empty);
                }
                else
                {
                    // isShow false appends the entry unless it is already present, so duplicates
                    // are not added. For example, (3, false) turns ";5;" into ";5;;3;". A null
                    // cached template throws here and surfaces as SzmException.
                    templateStr = templateStr.Contains(";" + templateIndex.ToString() + ";") ? templateStr : templateStr + ";" + templateIndex.ToString() + ";";
                }
                SystemSetting fontcolorSet = new SystemSetting("SMSTemplate", templateStr);
                string autoClientUpdateSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(autoClientUpdateSql, 0, "");

                // The cache is reloaded right after the commit, so the next call edits the saved
                // list instead of an older copy.
                LoadSmsTemplate();
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                GARVENEX.CommonFunction.Logger.Error(ex.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException("修改默认收银员失败!");
            }
            catch (System.Exception ex)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException("修改默认收银员失败!");
            }
        }

        /// <summary>
        /// 加载接单电话
        /// </summary>
        internal static void LoadAgetPhone()
        {
            try
            {
                settingItem = GetSystemSetting("AgentPhone");
                if (settingItem != null && settingItem.SetValue != null)
                {
                    // A missing row leaves InfoCache.AgentPhone unchanged.
                    InfoCache.AgentPhone = settingItem.SetValue;
                }
            }
            catch (SettingException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new SettingException("加载接单电话失败!");
            }
        }
        /// <summary>
        /// 更新接单电话
        /// </summary>
        internal static void UpdateAgentPhone(string phone)
        {
            try
            {
                // The phone text is saved exactly as given, with no checks.
                SystemSetting fontcolorSet = new SystemSetting("AgentPhone", phone);
                string autoClientUpdateSql = fontcolorSet.GetDeleteByIdSql() + " ; " + fontcolorSet.GetInsertSql();
                TELSANODbTableObject.CommitSql(autoClientUpdateSql, 0, "");
                // Reloads the cache so InfoCache.AgentPhone matches what was just stored.
                LoadAgetPhone();
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                GARVENEX.CommonFunction.Logger.Error(ex.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.OSIException("修改接单电话失败!");
            }
            catch (SettingException ex)
            {
                // A SettingException raised by LoadAgetPhone during the reload is passed on as it
                // is. Other failures become OSIException.
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.OSIException("修改接单电话失败!");
            }
        }

        /// <summary>
        /// 获取设置
        /// </summary>
        private static SystemSetting GetSystemSetting(string settingConfig)
        {
            // Turns a key into a row: it builds the private query template for settingConfig and
            // selects the matching rows.
            SystemSetting setting = null;
            try
            {
                SystemSetting tempset = new SystemSetting(settingConfig);
                SystemSetting[] settingItems = tempset.Select<SystemSetting>();

                if (settingItems != null && settingItems.Length > 0)
                {
                    // If several rows share the key, only the first one returned by Select is
                    // used.
                    setting = settingItems[0];

                    return setting;
                }
                else
                {
                    // No match gives null rather than throwing. Every caller checks for null
                    // before reading SetValue.
                    return null;
                }
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                GARVENEX.CommonFunction.Logger.Error(ex.ToString());
                // Database errors are logged, then rethrown as SettingException with the key in
                // the message, so callers can tell which setting failed.
                throw new SettingException("查找配置表：" + settingConfig + " 失败!");
            }
            catch (System.Exception ex)
            {
                throw new SettingException("查找配置表：" + settingConfig + " 失败!");
            }
        }
    }
}
