using System;
using GARVENEX.PlatObject.PlatEnums;

namespace GARVENEX.PlatObject.Object
{
    public class RefundOption
    {
        /// <summary>
        /// 申请原因
        /// </summary>
        private string applyReason;
        /// <summary>
        /// 申请类型
        /// </summary>
        private string applyType;
        /// <summary>
        /// 取消行程
        /// </summary>
        private string cancelTravel;
        /// <summary>
        /// 平台代码
        /// </summary>
        private PlatCodeEnum platCode;
        /// <summary>
        /// 如何处理已出的座位号
        /// </summary>
        private string seatDealType;

        /// <summary>
        /// 申请原因
        /// </summary>
        public string ApplyReason
        {
            get { return applyReason; }
            set { applyReason = value; }
        }
        /// <summary>
        /// 申请类型
        /// </summary>

        public string ApplyType
        {
            get { return applyType; }
            set { applyType = value; }
        }
        /// <summary>
        /// 取消行程
        /// </summary>
        public string CancelTravel
        {
            get { return cancelTravel; }
            set { cancelTravel = value; }
        }

        /// <summary>
        /// 平台代码
        /// </summary>
        public PlatCodeEnum PlatCode
        {
            get { return platCode; }
            set { platCode = value; }
        }
        /// <summary>
        /// 如何处理已出的座位号
        /// </summary>
        public string SeatDealType
        {
            get { return seatDealType; }
            set { seatDealType = value; }
        }
    }
}
