/*
 * Passenger record for a booking. It holds the name, child flag, ID type and number, infant
 * details, ticket numbers and an index that ToFoidString can use. The string constructor sets the
 * child flag from a name suffix and strips the marker.
 */
using System;
using System.Collections.Generic;

namespace GARVENEX.CommonObject.Objects
{
    public class Traveler
    {
        /// <summary>
        /// 姓名
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool isCHD;
        /// <summary>
        /// 是否是儿童
        /// </summary>
        public bool IsCHD
        {
            get { return isCHD; }
            set { isCHD = value; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        private string foidType;
        public string FoidType
        {
            get { return foidType; }
            set { foidType = value; }
        }
        /// <summary>
        /// 号码
        /// </summary>
        private string foid;

        public string Foid
        {
            get { return foid; }
            set { foid = value; }
        }

        /// <summary>
        /// 是否抱婴儿
        /// </summary>
        private bool takeBaby;
        public bool TakeBaby
        {
            get { return takeBaby; }
            set { takeBaby = value; }
        }
        /// <summary>
        /// 宝宝姓名
        /// </summary>
        private string babyName;
        public string BabyName
        {
            get { return babyName; }
            set { babyName = value; }
        }
        /// <summary>
        /// 票号
        /// </summary>
        private List<string> ticketNum;
        public List<string> TicketNum
        {
            get { return ticketNum; }
            set { ticketNum = value; }
        }

        /// <summary>
        /// 标记 XS SSR时的序列号
        /// </summary>
        public int index;

        public string ToFoidString(int index)
        {
            // Numbers passengers from 1: with index 0 the output is the foid followed by "/P1". It
            // uses the parameter, not the index field.
            return string.Format("{0}/P{1}", foid, index + 1);
        }

        public Traveler()
        {
            // Both constructors create the ticket list, so callers can add to it without a null
            // check.
            this.ticketNum = new List<string>();
        }

        public Traveler(string name)
        {
            this.ticketNum = new List<string>();
            // The flag needs the marker at the end of the name, but Replace removes it wherever it
            // appears: "ABC(CHD)" gives isCHD true and name "ABC". A null name throws here.
            if (name.EndsWith("(CHD)") || name.EndsWith("(儿童)"))
            {
                this.isCHD = true;

            }
            this.name = name.Replace("(CHD)", "");
            this.name = this.name.Replace("(儿童)", "");
        }

    }
}
