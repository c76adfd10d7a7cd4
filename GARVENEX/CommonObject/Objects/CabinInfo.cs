/*
 * Turns a cabin token from an availability line into a CabinInfo. The constructor splits the token
 * into a cabin name and one availability character, then encodes that character as residueCount,
 * which GetActionCode and GetStatus turn into a booking status code. CabinComparer orders cabins
 * by name. CabinInfoColl is an untyped list of CabinInfo with lookup by cabin name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARVENEX.CommonFunction;
namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// 舱位排序器
    /// </summary>
    public class CabinComparer : IComparer<CabinInfo>
    {
        public int Compare(CabinInfo x, CabinInfo y)
        {
            // string.CompareTo is a culture-sensitive comparison; a null cabinName on x throws.
            return x.cabinName.CompareTo(y.cabinName);
        }
    }

    /// <summary>
    /// 舱位信息
    /// </summary>
    public class CabinInfo
    {
        public string cabinName;

        /// <summary>
        /// 舱位的剩余数量
        /// </summary>
        public int residueCount;

        public int discount;
        public string leftCount;

        /// <summary>
        /// 是否是儿童（小孩）
        /// </summary>
        public bool isChild;

        public int ticketPrice;
        public double commission;
        public double commPrice;
        public int shouldPay;
        public string tuiGaiQian;

    

        public CabinInfo()
        {
            
        }

        /// <summary>
        /// 根据舱位字符串构造
        /// </summary>
        /// <param name="info"></param>
        public CabinInfo(string info)
        {
            // count stays empty when the token is empty or longer than three characters. cabinName
            // is then null, and the last else branch sets -18 and logs the token.
            string count = "";
            // A one-character token is the name alone; "Y" gives cabinName "Y", residueCount -13
            // and leftCount "N".
            if (info.Length == 1)
            {
                this.cabinName = info;
                this.residueCount = -13;
                this.leftCount = "N";
            }
            else
            {
                // The last character is always the availability code: "Y5" gives name "Y" and code
                // "5", and "F1A" gives name "F1" and code "A".
                if (info.Length == 2)
                {
                    this.cabinName = info.Substring(0, 1);
                    count = info.Substring(1, 1);
                }
                else if (info.Length == 3)
                {
                    cabinName = info.Substring(0, 2);
                    count = info.Substring(2, 1);
                }
                this.leftCount = count;
                if (count == "L")
                {
                    this.residueCount = -1;
                }
                else if (count == "A")
                {
                    this.residueCount = -2;
                }
                else if (count == "9")
                {
                    // "9" is tested before the general digit branch, so it gives residueCount 11
                    // and leftCount "Q" rather than 9. Other digits keep their value, so "5" gives
                    // 5 and "5".
                    this.residueCount = 11;
                    this.leftCount = "Q";
                }
                else if (count == "/")
                {
                    this.residueCount = -11;  //无座
                }
                else if (count == ".")
                {
                    this.residueCount = -12;  //无座
                }
                else if (count.Length > 0 && char.IsNumber(count, 0))
                {
                    this.residueCount = Convert.ToInt32(count);
                    this.leftCount = Convert.ToInt32(count).ToString();
                }
                else if (count == ":")
                {
                    this.residueCount = -13;  //无座
                }
                else if (count == "!")
                {
                    this.residueCount = -14;  //无座
                }
                else if (count == "<")
                {
                    this.residueCount = -15;
                }
                else if (count == "C")
                {
                    this.residueCount = -16;
                }
                else if (count == "X")
                {
                    this.residueCount = -17;
                }
                else
                {
                    this.residueCount = -18;
                    GARVENEX.CommonFunction.Logger.Error("拆分出的舱位信息出错" + info);
                }
            }

        }


        /// <summary>
        /// GARVENEX 中提交指令的动作代码。
        /// </summary>
        /// <returns></returns>
        public string GetActionCode()
        {
            string actionCode;
            // Codes "L", "A" and "<" (residueCount -1, -2, -15) give HX, and any positive count
            // gives HK. Zero and every other negative value give HL.
            if (residueCount == -1 || residueCount == -2 || residueCount == -15)
                actionCode = "HX";
            else if (residueCount > 0)
                actionCode = "HK";
            else
                actionCode = "HL";  //弹位
            return actionCode;
        }

        /// <summary>
        /// EPT中的舱位信息。
        /// </summary>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public string GetStatus(int orderCount)
        {
            string actionCode = this.GetActionCode();
            string status;
            // "Y5" (residueCount 5, HK) gives HL for orderCount 6 and stays HK for 5. An
            // orderCount of 10 or more gives HL whatever the action code, HX included.
            if ((residueCount < orderCount && actionCode == "HK") || orderCount >= 10)
            {
                status = "HL"; //弹位
            }
            else
            {
                status = actionCode;
            }

            return status;

        }
        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns></returns>
        public CabinInfo Clone()
        {
            // Every field is a value type or a string, so changing the copy does not affect the
            // source.
            return (CabinInfo)this.MemberwiseClone();
        }
    }
    /// <summary>
    /// 舱位信息的集合
    /// </summary>
    public class CabinInfoColl : ArrayList
    {
        /// <summary>
        /// 根据舱位名称查找，舱位信息，未找到则抛出异常。
        /// </summary>
        public CabinInfo this[string cabinName]
        {
            // Linear search that returns the first cabin with exactly that name. A missing name
            // throws rather than returning null.
            get
            {
                foreach (CabinInfo info in this)
                {
                    if (info.cabinName == cabinName)
                        return info;
                }
                throw new Exception("未定义的舱位名称！");
            }
        }


        /// <summary>
        /// Hides the ArrayList indexer only when called through a CabinInfoColl reference. The cast
        /// throws if a non-CabinInfo object was added through the base Add.
        /// </summary>
        public new CabinInfo this[int index]
        {
            get
            {
                return (CabinInfo)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public CabinInfoColl() { }
        /// <summary>
        /// The new cabin has only its name set, so residueCount is 0 and GetActionCode gives HL.
        /// </summary>
        public CabinInfoColl(string cabinName)
        {
            CabinInfo cabinInfo = new CabinInfo();
            cabinInfo.cabinName = cabinName;
            Add(cabinInfo);
        }
        public CabinInfoColl(CabinInfo cabinInfo)
        {
            Add(cabinInfo);
        }

        /// <summary>
        /// 是否包含指定的配置舱位
        /// </summary>
        /// <param name="cabinName"></param>
        /// <returns></returns>
        public bool Contains(string cabinName)
        {
            // Overloads ArrayList.Contains(object) rather than replacing it. A string argument
            // uses this name match, while a CabinInfo argument still uses Equals, which CabinInfo
            // does not override.
            foreach (CabinInfo item in this)
            {
                if (item.cabinName == cabinName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
