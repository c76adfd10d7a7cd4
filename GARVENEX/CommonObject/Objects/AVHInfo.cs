/*
 * Holds one parsed AVH or AVF availability reply. SetAvInfo cleans the raw terminal text and
 * passes it to AnalyseAvInfo.AnalyseAV, which fills the summary, route, date parts and flightsInfo
 * on this same object. Clone gives a copy whose flight list is rebuilt from cloned FlightInfo
 * entries, so the two objects do not share that list.
 */
using System;
using System.Collections.Generic;

using GARVENEX.CommonObject.Enum;
using static GARVENEX.CommonObject.Config;
namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// 完整的avh数据信息
    /// </summary>
    public class AVHInfo
    {
        public string summaryInfo;  //汇总信息
        public string hangbanRiQi;  //航班日期

        public DateTime hangbanDate;  //航班日期

        public string fromTo;  //始发城市和到达城市

        public int year;
        public int month;
        public int day;
        public int weekDay;

        public string extendInfo;  //扩展信息，多出的总价
        public List<FlightInfo> flightsInfo;
        public int lowestPrice;

        /// <summary>
        /// Resets the summary, route and date fields before each parse. extendInfo, lowestPrice and
        /// flightsInfo keep their earlier values here, and flightsInfo is replaced only once the
        /// AVH parser reaches its segment step.
        /// </summary>
        void Init()
        {
            this.summaryInfo = "";
            this.hangbanRiQi = "";
            this.hangbanDate = new DateTime();
            this.fromTo = "";
            this.year = 0;
            this.month = 0;
            this.day = 0;
            this.weekDay = 0;

        }
        public void SetAvInfo(string avInfo, string avBaseCmd)
        {
            Init();
            //去掉前边的">"和"\x10"
            avInfo = avInfo.Trim(new char[] { '>' }).Trim();
            avInfo = avInfo.Trim(new char[] { (char)16 }).Trim();
            //去掉结尾的no more output非航班信息（如航班有供应商代码的信息）。
            avInfo = avInfo.TrimEnd(Config.formatEnd);
            avInfo = avInfo.Replace((char)TeminalChar.CharacterReturn, (char)TeminalChar.SpaceShift);
            // After this line every newline becomes '\r', which is what the AVF page cut (">\r")
            // and the AVH extension split ("\r<") look for.
            avInfo = avInfo.Replace('\n', '\r');
            AnalyseAvInfo.AnalyseAV(this, avInfo, avBaseCmd);

        }

        /// <summary>
        /// Needs flightsInfo to be non-null. That holds only after an AVH or AVF reply has been
        /// parsed, because the constructor does not create the list.
        /// </summary>
        public AVHInfo Clone()
        {
            AVHInfo avInfo = new AVHInfo();
            avInfo = (AVHInfo)this.MemberwiseClone();
            avInfo.flightsInfo = new List<FlightInfo>();
            for (int i = 0; i < this.flightsInfo.Count; i++)
            {
                avInfo.flightsInfo.Add(this.flightsInfo[i].Clone());
            }
            return avInfo;
        }


        public AVHInfo()
        {
            this.summaryInfo = "";
            this.hangbanRiQi = "";
            this.hangbanDate = new DateTime();
            this.fromTo = "";
            this.extendInfo = "";
            this.lowestPrice = 0;
        }
    }
}
