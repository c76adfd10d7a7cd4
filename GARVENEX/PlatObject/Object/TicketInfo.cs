/*
 * Groups the agent, ticket, passenger and segment records of one electronic ticket so they can be
 * passed around together. Each property only reads or writes its backing field with no checks, so
 * every member stays null until a caller assigns it, and readers must check for null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GARVENEX.CarrierClass.PNR;
using GARVENEX.Entity;
using Carrier.Base.Object;

namespace GARVENEX.PlatObject.Object
{
    /// <summary>
    /// 电子客票信息
    /// (用于平台退改签处理)
    /// </summary>
    public class TicketInfo
    {
        /// <summary>
        /// 代理人信息
        /// </summary>
        private ETAgentInfo agentInfo;
        /// <summary>
        /// 客票信息
        /// </summary>
        private ETTicketInfo etTicketInfo;
        /// <summary>
        /// 乘机人信息
        /// </summary>
        private ETPassengerInfo passengerInfo;
        /// <summary>
        /// 航段
        /// </summary>
        private List<ETSegmentInfo> sengments;

        /// <summary>
        /// 代理人信息
        /// </summary>
        public ETAgentInfo AgentInfo
        {
            get { return agentInfo; }
            set { agentInfo = value; }
        }

        /// <summary>
        /// 客票信息
        /// </summary>
        public ETTicketInfo EtTicketInfo
        {
            get { return etTicketInfo; }
            set { etTicketInfo = value; }
        }

        /// <summary>
        /// 乘机人信息
        /// </summary>
        public ETPassengerInfo PassengerInfo
        {
            get { return passengerInfo; }
            set { passengerInfo = value; }
        }

        /// <summary>
        /// 航段
        /// </summary>
        public List<ETSegmentInfo> Sengments
        {
            // Returns the stored list itself, so callers that add or remove segments change this
            // object's contents directly.
            get { return sengments; }
            set { sengments = value; }
        }
    }
}
