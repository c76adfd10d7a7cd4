/*
 * Parses fare-quote text into fare, tax, yq and total amounts. The entry point is
 * GetPatInfoByPatString. When the text contains "SSR FQTV", it cuts out each ".SFC<n> … /S"
 * segment and builds one PatInfo per segment through the two-string constructor. That constructor
 * reads each amount from its segment with label-anchored regexes and resolves letter-code matches
 * through GetAmountText. The single-string constructor handles a contract form with "契约=" and
 * "基建费=" fields instead. Every constructor builds its own copies of the regex fields.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonObject.Objects 
{
    /// <summary>
    /// PAT信息
    /// </summary>
    [Serializable]
    public class PatInfo
    {
        /// <summary>
        /// 票面价
        /// </summary>
        private double fare;
        public double Fare
        {
            get { return fare; }
            set { fare = value; }
        }
        /// <summary>
        /// 税费
        /// </summary>
        private double tax;
        public double Tax
        {
            get { return tax; }
            set { tax = value; }
        }

        /// <summary>
        /// yq
        /// </summary>
        private double yq;
        public double Yq
        {
            get { return yq; }
            set { yq = value; }
        }
        /// <summary>
        /// 总价
        /// </summary>
        private double total;
        public double Total
        {
            get { return total; }
            set { total = value; }
        }

        /// <summary>
        /// 1-based position of the segment this object was parsed from; only GetPatInfoByPatString
        /// sets it, otherwise it stays 0.
        /// </summary>
        private int sfcIndex;

        public int SfcIndex
        {
            get { return sfcIndex; }
            set { sfcIndex = value; }
        }

        /// <summary>
        /// Trimmed regCabin match; it may include a cabin-class word after the code, e.g. "CABIN: Y
        /// 经济舱" gives "Y 经济舱".
        /// </summary>
        private string cabinStr;

        public string CabinStr
        {
            get { return cabinStr; }
            set { cabinStr = value; }
        }

        /// <summary>
        /// Each pattern starts with a lookbehind on a label, a colon and an optional space, so
        /// Match.Value holds only the value and never the label.
        /// </summary>
        Regex regTopPrice;//总价
        Regex regPrice;//temp
        Regex regCabin;//舱位
        Regex regFare;//票面价
        Regex regTax;//税费
        Regex regYq;//yq
        Regex regTotal;//AD

        /// <summary>
        /// 契约 国际PAT
        /// </summary>
        Regex regFareCH;
        /// <summary>
        /// regFareCH takes the decimal between "契约=" and ";基建费", and this one the decimal between
        /// "基建费=" and ";最终"; only the single-string constructor uses them.
        /// </summary>
        Regex regYQCH;

        /// <summary>
        /// 创建一个正则表达式
        /// </summary>
        public PatInfo()
        {
            // Builds the regexes only, so every amount stays 0 and CabinStr stays null.
            regTopPrice = new Regex(@"(?<=(TOTAL|总价)\:\s?)(\d[0-9]*\.[\d]{2})(?!=\/\d+)", RegexOptions.IgnoreCase);
            regPrice = new Regex(@"(?<=(FARE|票价|票面价)\:\s?)([a-zA-Z]{3,4}|\d[0-9]*\.[\d]{2})(?!=\/\d+)", RegexOptions.IgnoreCase);
            regCabin = new Regex(@"(?<=(CABIN|舱位|亚舱位)\:\s?)([a-zA-Z0-9]+(\s?经济舱|\s?头等舱|\s?公务舱|\/旅行团代码|\s?)?)", RegexOptions.IgnoreCase);
            regFare = new Regex(@"(?<=(FARE|票价|票面价)\:\s?)([a-zA-Z]{3,5}|\d+\.?\d+)", RegexOptions.IgnoreCase);
            regTax = new Regex(@"(?<=(TAX|税价|税费)\:\s?)([a-zA-Z]{3,4}|\d[0-9]*\.?[\d]{0,2})(?!=\/\d+)", RegexOptions.IgnoreCase);
            regYq = new Regex(@"(?<=(YQ|燃油附加费\/基建费|json：基建费|json:基建费|基建费)\:\s?)((\.?\d+\.?\d+\s?)|[a-zA-Z]{3,4})(?!\/\d+)", RegexOptions.IgnoreCase);
            regTotal = new Regex(@"(?<=(TOTAL|总计|计算机可读格式|计算机识别格式)\:\s?)([a-zA-Z]{3,4}|\d+\.?\d+)(?!=\/\d+)", RegexOptions.IgnoreCase);
            //国际
            regFareCH = new Regex(@"(?<=契约\=)(\d*\.\d*)\w*(?=\;基建费)", RegexOptions.IgnoreCase);
            regYQCH = new Regex(@"(?<=基建费\=)(\d*\.\d*)\w*(?=\;最终)", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 获取pat信息
        /// </summary>
        /// <param name="patStr"></param>
        public PatInfo(string patStr)
        {
            regTopPrice = new Regex(@"(?<=(TOTAL|总价)\:\s?)(\d[0-9]*\.[\d]{2})(?!=\/\d+)", RegexOptions.IgnoreCase);
            regPrice = new Regex(@"(?<=(FARE|票价|票面价)\:\s?)([a-zA-Z]{3,4}|\d[0-9]*\.[\d]{2})(?!=\/\d+)", RegexOptions.IgnoreCase);
            regCabin = new Regex(@"(?<=(CABIN|舱位|亚舱位)\:\s?)([a-zA-Z0-9]+(\s?经济舱|\s?头等舱|\s?公务舱|\/旅行团代码|\s?)?)", RegexOptions.IgnoreCase);
            regFare = new Regex(@"(?<=(FARE|票价|票面价)\:\s?)([a-zA-Z]{3,5}|\d+\.?\d+)", RegexOptions.IgnoreCase);
            regTax = new Regex(@"(?<=(TAX|税价|税费)\:\s?)([a-zA-Z]{3,4}|\d[0-9]*\.?[\d]{0,2})(?!=\/\d+)", RegexOptions.IgnoreCase);
            regYq = new Regex(@"(?<=(YQ|燃油附加费\/基建费|json：基建费|json:基建费|基建费)\:\s?)((\.?\d+\.?\d+\s?)|[a-zA-Z]{3,4})(?!\/\d+)", RegexOptions.IgnoreCase);
            regTotal = new Regex(@"(?<=(TOTAL|总计|计算机可读格式|计算机识别格式)\:\s?)([a-zA-Z]{3,4}|\d+\.?\d+)(?!=\/\d+)", RegexOptions.IgnoreCase);
            //国际
            regFareCH = new Regex(@"(?<=契约\=)(\d*\.\d*)\w*(?=\;基建费)", RegexOptions.IgnoreCase);
            regYQCH = new Regex(@"(?<=基建费\=)(\d*\.\d*)\w*(?=\;最终)", RegexOptions.IgnoreCase);
            // These two collections are only compared by count in the non-contract branch below.
            MatchCollection mcIntelTop = this.regTopPrice.Matches(patStr);
            MatchCollection mcIntelnal = this.regPrice.Matches(patStr);
            // Contract form, e.g. "契约=1200.00;基建费=50.00;最终…" gives fare 1200, yq 50, tax 0 and
            // total 1250.
            if (patStr.Contains("政策/PAT契约SFC"))//国际
            {
                this.fare = Convert.ToDouble(this.regFareCH.Match(patStr).Value);
                // A missing yq is accepted only when the text carries the "免基建费" marker, which
                // sets yq to 0; otherwise construction fails.
                if (this.regYQCH.IsMatch(patStr))
                {
                    this.yq = Convert.ToDouble(this.regYQCH.Match(patStr).Value.Trim());
                }
                else
                {
                    if (patStr.Contains("免基建费"))
                    {
                        this.yq = 0;
                    }
                    else
                    {
                        throw new Exception("pat 获取基金建设费失败");
                    }
                }
                this.tax = 0;
                this.total = this.fare + this.yq;
            }
            else
            {
                // In this branch nothing is assigned, so all amounts remain 0; a mismatch between
                // total and fare counts is only logged.
                if (mcIntelTop.Count != mcIntelnal.Count)
                {
                    GARVENEX.CommonFunction.Logger.Error("获取价格信息格式有误" + patStr + "不包含FARE或TAX或YQ的字段");
                }
            }
        }

        /// <summary>
        /// Reads cabin and every amount from sfcStr alone.
        /// </summary>
        public PatInfo(string patStr, string sfcStr)
        {
            this.regTopPrice = new Regex("(?<=(TOTAL|总价)\\:\\s?)(\\d[0-9]*\\.[\\d]{2})(?!=\\/\\d+)", RegexOptions.IgnoreCase);
            this.regPrice = new Regex("(?<=(FARE|票价|票面价)\\:\\s?)([a-zA-Z]{3,4}|\\d[0-9]*\\.[\\d]{2})(?!=\\/\\d+)", RegexOptions.IgnoreCase);
            this.regCabin = new Regex("(?<=(CABIN|舱位|亚舱位)\\:\\s?)([a-zA-Z0-9]+(\\s?经济舱|\\s?头等舱|\\s?公务舱|\\/旅行团代码|\\s?)?)", RegexOptions.IgnoreCase);
            this.regFare = new Regex("(?<=(FARE|票价|票面价)\\:\\s?)([a-zA-Z]{3,5}|\\d+\\.?\\d+)", RegexOptions.IgnoreCase);
            this.regTax = new Regex("(?<=(TAX|税价|税费)\\:\\s?)([a-zA-Z]{3,4}|\\d[0-9]*\\.?[\\d]{0,2})(?!=\\/\\d+)", RegexOptions.IgnoreCase);
            this.regYq = new Regex("(?<=(YQ|燃油附加费\\/基建费|json：基建费|json:基建费|基建费)\\:\\s?)((\\.?\\d+\\.?\\d+\\s?)|[a-zA-Z]{3,4})(?!\\/\\d+)", RegexOptions.IgnoreCase);
            this.regTotal = new Regex("(?<=(TOTAL|总计|计算机可读格式|计算机识别格式)\\:\\s?)([a-zA-Z]{3,4}|\\d+\\.?\\d+)(?!=\\/\\d+)", RegexOptions.IgnoreCase);
            this.regFareCH = new Regex("(?<=契约\\=)(\\d*\\.\\d*)\\w*(?=\\;基建费)", RegexOptions.IgnoreCase);
            this.regYQCH = new Regex("(?<=基建费\\=)(\\d*\\.\\d*)\\w*(?=\\;最终)", RegexOptions.IgnoreCase);
            MatchCollection mcIntelTop = this.regTopPrice.Matches(patStr);
            this.cabinStr = this.regCabin.Match(sfcStr).Value.Trim();
            this.fare = Convert.ToDouble(GetAmountText(this.regFare.Match(sfcStr), sfcStr));
            if (this.regTax.IsMatch(sfcStr))
            {
                // GetDoubleValue maps "" to 0, so a letter code with no amount after it yields tax
                // 0, whereas the same case throws for fare. A missing TAX label is allowed only
                // with "免税费".
                this.tax = GetDoubleValue(GetAmountText(this.regTax.Match(sfcStr), sfcStr));
            }
            else
            {
                if (!sfcStr.Contains("免税费"))
                {
                    throw new Exception("pat 获取税费失败");
                }
                this.tax = 0.0;
            }

            if (this.regYq.IsMatch(sfcStr))
            {
                // Trim is needed because the numeric alternative in regYq can capture one trailing
                // space.
                this.yq = GetDoubleValue(GetAmountText(this.regYq.Match(sfcStr), sfcStr).Trim());
            }
            else
            {
                if (!sfcStr.Contains("免基建费"))
                {
                    throw new Exception("pat 获取基金建设费失败");
                }
                this.yq = 0.0;
            }
            // The total is not passed through GetAmountText, so the match text itself must parse
            // as a number. A letter-code or missing match throws here.
            this.total = Convert.ToDouble(this.regTotal.Match(sfcStr).Value);
        }

        /// <summary>
        /// Null or empty gives 0; anything else goes to double.Parse, which uses the current
        /// culture and throws on non-numeric text.
        /// </summary>
        private double GetDoubleValue(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            else
            {
                return double.Parse(str);
            }
        }

        /// <summary>
        /// Returns the numeric text of a field match; when the match is a letter code, the amount
        /// that directly follows it is returned, or an empty string if there is none.
        /// </summary>
        private static string GetAmountText(Match m, string str)
        {
            // A failed match has an empty Value, so it returns "" through this branch.
            if (m.Value.Length == 0 || !char.IsLetter(m.Value[0]))
            {
                return m.Value;
            }
            // The ^ anchor accepts only an amount right after the code, with at most one
            // whitespace character between them. "CNY 1200.00" gives " 1200.00", which is trimmed
            // to "1200.00".
            Match num = Regex.Match(str.Substring(m.Index + m.Length), @"^\s?\d+(\.\d+)?");
            return num.Success ? num.Value.Trim() : "";
        }

        /// <summary>
        /// Null is treated as empty. Input without "SSR FQTV" returns an empty list rather than
        /// failing.
        /// </summary>
        public static List<PatInfo> GetPatInfoByPatString(string patStr)
        {
            try
            {
                if (patStr == null)
                {
                    patStr = "";
                }
                var listInfo = new List<PatInfo>();
                if (patStr.Contains("SSR FQTV"))
                {
                    // "." does not match a newline, so each line yields at most one segment. The
                    // greedy ".+" runs to the last "/S" on that line.
                    var reg = new Regex(@"(?<=\.SFC\d+\s)(.+)(?=\/S)", RegexOptions.IgnoreCase);
                    var strArr = reg.Matches(patStr);
                    for (int i = 0; i < strArr.Count; i++)
                    {
                        // The index follows match order, not the number written after "SFC".
                        listInfo.Add(new PatInfo(patStr, strArr[i].Value) { SfcIndex = i + 1 });
                    }
                }
                return listInfo;
            }
            catch (Exception ex)
            { 
                // Any parse failure from a constructor ends here. The input and the exception text
                // are logged, then a new exception is thrown without the original attached as its
                // inner exception.
                CommonFunction.Logger.Error("价格转义失败。PAT内容【{0}】,错误信息【{1}】", patStr, ex.ToString());
                throw new Exception("价格转义失败，请手动查看PAT价格");
            }
        }
    }
}
