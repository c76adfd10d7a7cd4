/*
 * Base for platform clients: it holds a platform account, an HTTP request helper and a map of
 * refund apply types, and tracks a login flag with its timestamp. GetRefundOptionsByPlat reads the
 * embedded refund-option XML and picks the element named after the account's numeric platform
 * code. It fills ApplyTypeDic as a side effect and returns the other options as a RefundOption.
 * IsConnected treats a login as valid for under ten minutes, and KeepLoginOn is an empty hook that
 * subclasses can override.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using GARVENEX.PlatObject.Entity;
using GARVENEX.PlatObject.Function;
using GARVENEX.PlatObject.Object;
using GARVENEX.PlatObject.PlatEnums;
using GARVENEX.PlatObject.Exceptions;
using GARVENEX.CarrierClass.PNR;
using GARVENEX.Entity;
using GARVENEX.PlatObject.Properties;
using GARVENEX.CommonFunction;
using Carrier.DB;
using Newtonsoft.Json;
using GARVENEX.PlatObject.Entity.Lhjps;

namespace GARVENEX.PlatObject
{
    /// <summary>
    /// 接口基类
    /// </summary>
    public class PlatBase
    {
        /// <summary>
        /// TELSANOHttpWebRequest对象
        /// </summary>
        protected TELSANOHttpWebRequest request;
        /// <summary>
        /// 平台账号
        /// </summary>
        public PlatAccount account;
        /// <summary>
        /// 申请类型字典
        /// </summary>
        protected Dictionary<string, string> ApplyTypeDic;

        /// <summary>
        /// 退票选项
        /// </summary>
        private static string xmlFile = Properties.Resources.RefundOptions;

        /// <summary>
        /// 是否登录成功
        /// </summary>
        protected bool isConnected;
        /// <summary>
        /// 登录时间
        /// </summary>
        protected DateTime loginTime;

        /// <summary>
        /// PlatBase
        /// </summary>
        public PlatBase()
        {
            // Because the account constructor chains to this one, the dictionary and request
            // helper already exist before the account check runs.
            ApplyTypeDic = new Dictionary<string, string>();
            isConnected = false;
            request = new TELSANOHttpWebRequest();
        }

        /// <summary>
        /// PlatBase
        /// </summary>
        /// <param name="platAccount"></param>
        public PlatBase(PlatAccount platAccount)
            : this()
        {
            if (platAccount == null)
            {
                // Reached only when platAccount is null, so the concatenation adds nothing and the
                // message is just the prefix.
                throw new PlatLoginException("平台登录账户错误：" + platAccount);
            }
            account = platAccount;
        }

        /// <summary>
        /// Needs account to be set, since the element name comes from account.PlatCode. If account
        /// is null, the lookup throws inside the try, and the method logs the error and returns
        /// null.
        /// </summary>
        public RefundOption GetRefundOptionsByPlat()
        {
            if (string.IsNullOrEmpty(xmlFile))
                return null;
            string applyReason = string.Empty;
            string applyType = string.Empty;
            string cancelTravel = string.Empty;
            string seatDealType = string.Empty;

            XmlDocument xmlDoc = new XmlDocument();
            // LoadXml runs before the try, so malformed resource XML throws to the caller instead
            // of returning null.
            xmlDoc.LoadXml(xmlFile);
            try
            {
                // The XPath is built from the enum's integer value, so PlatCode 10 selects
                // //platRefundOption10. Because // searches the whole document, the first match
                // wins.
                XmlNode node = xmlDoc.DocumentElement.SelectSingleNode("//platRefundOption" + (int)account.PlatCode);
                if (node == null)
                    return null;

                XmlNode node1 = node.SelectSingleNode("applyType");
                if (node1 != null)
                {
                    // ApplyType keeps the raw inner XML of applyType, including the cardType
                    // markup, while the parsed entries go into ApplyTypeDic.
                    applyType = node1.InnerXml;
                    try
                    {
                        XmlNodeList xnl = node1.SelectNodes("cardType");
                        // Each cardType maps its type attribute to typeName, falling back to type
                        // when typeName is empty. A repeated key overwrites the earlier value, and
                        // the dictionary is never cleared, so entries from earlier calls remain.
                        foreach (XmlElement xe in xnl)
                        {
                            string key = xe.GetAttribute("type");
                            string value = xe.GetAttribute("typeName");
                            if (string.IsNullOrEmpty(value))
                            {
                                value = key;
                            }
                            if (!ApplyTypeDic.ContainsKey(key))
                            {
                                ApplyTypeDic.Add(key, value);
                            }
                            else
                                ApplyTypeDic[key] = value;
                        }
                    }
                    catch (Exception ex) { Logger.Error("退票选项Xml解析异常\r\n{0}", ex.ToString()); }
                }

                XmlNode node2 = node.SelectSingleNode("applyReason");
                if (node2 != null)
                {
                    // The reasons child elements are returned as raw inner XML, not parsed into a
                    // list.
                    applyReason = node2.InnerXml;
                }
                // The seat handling value comes from the element spelled sitDealType. Any missing
                // child leaves its field as an empty string rather than null.
                XmlNode node3 = node.SelectSingleNode("sitDealType");
                if (node3 != null)
                {
                    seatDealType = node3.InnerXml;
                }
                XmlNode node4 = node.SelectSingleNode("cancelTravel");
                if (node4 != null)
                {
                    cancelTravel = node4.InnerXml;
                }
                var option = new RefundOption
                {
                    PlatCode = account.PlatCode,
                    ApplyReason = applyReason,
                    ApplyType = applyType,
                    SeatDealType = seatDealType,
                    CancelTravel = cancelTravel
                };

                return option;
            }
            catch (Exception ex)
            {
                Logger.Error("获取退票选项时发生异常\r\n{0}", ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 判断平台是否登录
        /// </summary>
        /// <returns>true:已登录；false:未登录；</returns>
        protected virtual bool IsConnected()
        {
            // A login counts only while the flag is set and less than 10 minutes have passed since
            // loginTime. For example, 9.5 minutes returns true, while 10 returns false and clears
            // the flag.
            if (isConnected && DateTime.Now.Subtract(loginTime).TotalMinutes < 10)
                return isConnected;
            isConnected = false;
            return isConnected;
        }

        /// <summary>
        /// 登录平台的时候调用，保持平台登录
        /// </summary>
        protected virtual void KeepLoginOn()
        {
        }

    }
}
