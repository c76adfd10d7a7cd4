/*
 * Holds the order request for the CA carrier, kept as three plain data classes. OrderIn_CA carries
 * a passenger count, a list of travellersInfo_CA entries and one linkInfo_CA contact. Each
 * passenger's details are all strings and are stored as separate parts rather than as typed
 * values. For example, birth and document-expiry dates are split into year, month, day and date
 * fields, and there are two parallel sets of birth fields (dob* and travellerBirth*). Nothing here
 * checks that travellersCount matches the number of entries in psgs, fills in default values, or
 * validates formats. Any such consistency and the conditional required fields must be ensured by
 * the code that builds the object.
 */
using System.Collections.Generic;

namespace Carrier.Base
{
    /// <summary>
    /// 乘机人信息
    /// </summary>
    public class travellersInfo_CA
    {
        /// <summary>
        ///乘机人类型
        /// </summary>
        public string travellerType { get;set;}

        /// <summary>
        /// 乘机人年龄
        /// </summary>
        public string travellerAge { get; set; }

        /// <summary>
        /// 出生年份
        /// </summary>
        public string dobYear { get; set; }

        /// <summary>
        /// 乘机人出生日期
        /// </summary>
        public string dobDate { get; set; }


        /// <summary>
        /// 乘机人出生月份
        /// </summary>
        public string dobMonth { get; set; }

        /// <summary>
        /// 乘机人出生日
        /// </summary>
        public string dobDay { get; set; }

        /// <summary>
        /// 乘机人生日-年份
        /// </summary>
        public string travellerBirthYear { get; set; }

        /// <summary>
        /// 乘机人生日-日期
        /// </summary>
        public string travellerBirthDate { get; set; }

        /// <summary>
        /// 乘机人生日-月份
        /// </summary>
        public string travellerBirthMonth { get; set; }


        /// <summary>
        /// 乘机人生日-日
        /// </summary>
        public string travellerBirthDay { get; set; }

        /// <summary>
        /// 是否为常旅客 0:否；1：是
        /// </summary>
        public string isLogged { get; set; }
        /// <summary>
        /// 常旅客Id 当“isLogged”为1之时必填（若同时填birthday、gender，则以該填写的信息为准）
        /// </summary>
        public string profileId { get; set; }

        /// <summary>
        /// 乘机人姓
        /// </summary>
        public string lastName { get; set; }

        /// <summary>
        /// 乘机人-->名 firstName
        /// </summary>
        public string firstName { get; set; }

        /// <summary>
        /// 乘机人证件类型
        /// </summary>
        public string foid { get; set; }

        /// <summary>
        /// 乘机人证件号
        /// </summary>
        public string foidNumber { get; set; }

        /// <summary>
        /// 证件过期年份（若carriertype为“1”，则此处为必填项）
        /// </summary>
        public string foidExpireYear { get; set; }

        /// <summary>
        /// 证件过期日期（若carriertype为“1”，则此处为必填项）
        /// </summary>
        public string foidExpireDate { get; set; }


        /// <summary>
        /// 证件过期月份（若carriertype为“1”，则此处为必填项）
        /// </summary>
        public string foidExpireMonth { get; set; }


        /// <summary>
        /// 证件过期日（若carriertype为“1”，则此处为必填项）
        /// </summary>
        public string foidExpireDay { get; set; }

        /// <summary>
        /// 证件国家（若carriertype为“1”，则此处为必填项）
        /// </summary>
        public string foidCountry { get; set; }

        /// <summary>
        /// 奖励计划比如：NH
        /// </summary>
        public string loyaltyMemberships { get; set; }

        /// <summary>
        /// 奖励计划号码
        /// </summary>
        public string loyaltyNumbers { get; set; }

        /// <summary>
        /// 乘机人电话
        /// </summary>
        public string phoneNumber { get; set; }

        /// <summary>
        /// This is held as a single string, and the class neither parses nor checks it, so its
        /// format is whatever the code filling it and the receiver reading it agree on.
        /// </summary>
        public string assignedItems { get; set; }
    }

    /// <summary>
    /// 联系人信息
    /// </summary>
    public class linkInfo_CA
    {
        /// <summary>
        /// 联系人姓
        /// </summary>
        public string lastName { get; set; }

        /// <summary>
        /// 联系人名
        /// </summary>
        public string firstName { get; set; }
        /// <summary>
        /// 联系人邮箱
        /// </summary>
        public string emailAddress { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string mobilePhone { get; set; }

        /// <summary>
        /// 家里电话
        /// </summary>
        public string homePhone { get; set; }
    }

    /// <summary>
    /// 下单IN
    /// </summary>
    public class OrderIn_CA
    {

        /// <summary>
        /// 乘机人数量
        /// </summary>
        public int travellersCount { get; set; }

        /// <summary>
        /// 乘机人合计
        /// </summary>
        public List<travellersInfo_CA> psgs { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public linkInfo_CA linkMan { get; set; }
    }
}
