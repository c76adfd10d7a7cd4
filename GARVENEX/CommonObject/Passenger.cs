/*
 * Passenger data for booking screens. Passenger has two separate sets of fields: properties backed
 * by private fields, and a B2C group of auto-properties. PassengerItem wraps one passenger.
 * PassengersInfoListItem keeps a list of passengers and computes checks over those with IsAddToCrm
 * set, which the list item treats as selected.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonObject
{
    public class Passenger
    {
        public Passenger()
        {
                
        }

        #region 属性
        private int index;
        /// <summary>
        /// 序号
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        private string passengerName;
        /// <summary>
        /// 乘客姓名
        /// </summary>
        public string PassengerName
        {
            get { return passengerName; }
            set { passengerName = value; }
        }

        private string passengerType;
        /// <summary>
        /// 乘客类型
        /// </summary>
        public string PassengerType
        {
            get { return passengerType; }
            set { passengerType = value; }
        }

        private string idType;
        /// <summary>
        /// 证件类型
        /// </summary>
        public string IdType
        {
            get { return idType; }
            set { idType = value; }
        }

        private string idNum;
        /// <summary>
        /// 证件号码
        /// </summary>
        public string IdNum
        {
            get { return idNum; }
            set { idNum = value; }
        }

        private string phone;
        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        /// <summary>
        /// 是否添加到了Crm
        /// </summary>
        private bool isAddToCrm;
        public bool IsAddToCrm
        {
            get { return isAddToCrm; }
            set { isAddToCrm = value; }
        }

        /// <summary>
        /// 关于乘客的信息，用于存储类型与姓名不匹配的情况
        /// </summary>
        private string info;
        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        private string sex;
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        private DateTime _birthDay;
        /// <summary>
        /// 出生日期
        /// </summary>
        public DateTime birthDay
        {
            get { return _birthDay; }
            set { _birthDay = value; }
        }
        private string _passportID;
        /// <summary>
        /// 护照编号
        /// </summary>
        public string passportID
        {
            get { return _passportID; }
            set { _passportID = value; }
        }
        private DateTime _ppValidity;
        /// <summary>
        /// 护照有效期
        /// </summary>
        public DateTime ppValidity
        {
            get { return _ppValidity; }
            set { _ppValidity = value; }
        }
        private string _nationality;
        /// <summary>
        /// 国籍
        /// </summary>
        public string Nationality
        {
            get { return _nationality; }
            set { _nationality = value; }
        }
        #endregion

        #region B2C乘机人
        /// <summary>
        /// These auto-properties are independent of the fields above: setting FamilyName or
        /// CertificateNo does not change PassengerName or IdNum.
        /// </summary>
        public Carrier.Base.PaxType PaxType { get; set; }
        public Carrier.Base.Model.CertificateType CertificateType { get; set; }
        public string FamilyName { get; set; }
        public string GivenName { get; set; }
        public string CertificateNo { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Country { get; set; }
        public string CertIssuePlace { get; set; }
        public string MembershipNO { get; set; }
        public DateTime Born { get; set; }
        public DateTime CertExpiryDate { get; set; }
        public string PaxGender { get; set; }
        #endregion
    }
    public class PassengerItem : CommonItem
    {
        public Passenger newPassenger;

        public PassengerItem()
        {
            // The public field starts with a new passenger but can be reassigned, including to
            // null.
            this.newPassenger = new Passenger();
        }
    }

    public class PassengersInfoListItem : CommonItem
    {
        public List<Passenger> passengersInfoList;

        #region 构造函数
        public PassengersInfoListItem()
        {
            // The list starts empty, so the properties below return "", 0 and true until
            // passengers are added.
            passengersInfoList = new List<Passenger>();
        }
        #endregion
       
        /// <summary>
        /// 如果选中的，都有证件号
        /// </summary>
        public string AllHaveIDNum
        {
            get
            {
                // Builds a CRLF-separated list of the 1-based positions of selected passengers
                // whose IdNum is blank or whitespace. For example, if the 2nd and 4th are selected
                // without IDs, the result is "\r\n2\r\n4\r\n". If nothing was added past the
                // leading CRLF, it returns an empty string.
                string result = "\r\n";
                for (int i = 0; i < passengersInfoList.Count; i++)
                {
                    // Unselected passengers are skipped even when they have no ID number.
                    if (passengersInfoList[i].IsAddToCrm && string.IsNullOrWhiteSpace(passengersInfoList[i].IdNum))
                        result += (i + 1).ToString() + "\r\n";
                }
                if (result == "\r\n")
                    return string.Empty;
                else
                    return result;
            }
        }

        /// <summary>
        /// 选中了的乘机人数量
        /// </summary>
        public int CheckedCount
        {
            get
            {
                int result = 0;
                foreach (var item in passengersInfoList)
                {
                    // Counts only passengers with IsAddToCrm true, whatever their ID state.
                    if (item.IsAddToCrm) result++;
                }
                return result;

            }
        }

        /// <summary>
        /// 如果选中的，都有证件号 有其中一个没有就返回
        /// </summary>
        public bool CheckedHaveID
        {
            get
            {
                // Stays true for an empty list or when no one is selected. The loop does not stop
                // at the first failure.
                bool result = true;
                // Accepts a national ID number: 15 digits, or 17 digits and a digit or X.
                string regex = @"^(\d{15}|\d{17}[\dXx])$";        
                                
                foreach (var item in passengersInfoList)
                {
                    // IdNum is matched as is, so surrounding spaces or any format other than the
                    // pattern make it fail.
                    if (item.IsAddToCrm && (string.IsNullOrEmpty(item.IdNum) || !Regex.IsMatch(item.IdNum, regex)))
                        result = false;
                }
                return result;
            }
        }

    }

}
