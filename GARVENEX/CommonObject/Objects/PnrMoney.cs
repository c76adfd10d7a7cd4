/*
 * Reads fare amounts out of one FN string by regex and stores each in a float property at
 * construction. Every amount is found after a tag preceded by a slash, optionally followed by
 * another slash-tag. A tag that is absent yields 0, so missing fields read as zero rather than
 * failing.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// 解析PNR中的FN，得到正确的价格
    /// </summary>
    public class PnrMoney
    {
        private float fcny;
        private float cny;
        private float scny;
        private float c;
        private float xcny;
        private float tcnyCN;
        private float tcnyYQ;
        private float acny;

        public float Fcny
        {
            get { return fcny; }
            set { fcny = value; }
        }
        public float Cny
        {
            get { return cny; }
            set { cny = value; }
        }
        public float Scny
        {
            get { return scny; }
            set { scny = value; }
        }
        public float C
        {
            get { return c; }
            set { c = value; }
        }
        public float Xcny
        {
            get { return xcny; }
            set { xcny = value; }
        }
        public float TcnyCN
        {
            get { return tcnyCN; }
            set { tcnyCN = value; }
        }
        public float TcnyYQ
        {
            get { return tcnyYQ; }
            set { tcnyYQ = value; }
        }
        public float Acny
        {
            get { return acny; }
            set { acny = value; }
        }



        public PnrMoney (string fnString)
        {
            fcny = GetMoney(fnString, "FCNY");
            // "CNY" matches only a field written as "/CNY", because the lookbehind needs the slash
            // right before CNY; "/FCNY", "/SCNY" and "/ACNY" do not feed it.
            cny = GetMoney(fnString, "CNY");
            scny = GetMoney(fnString, "SCNY");
            c = GetMoney(fnString, @"/C");
            if (fnString.Contains("XCNY"))
            {
                xcny = GetMoney(fnString, "XCNY");
            }
            if (fnString.Contains("CNY") && !fnString.Contains("SCNY"))
            {
                tcnyYQ = GetMoney(fnString, "CNY", "CNY");
            }
            if (!fnString.Contains("SCNY"))
            {
                // TcnyCN takes the amount directly after "/CNY" when "/YQ" directly follows it,
                // and is computed only when the string has no SCNY.
                tcnyCN = GetMoney(fnString, "CNY", "YQ");
            }
            acny = GetMoney(fnString, "ACNY");
        }

        private float GetMoney (string fnString, string itemStringStart)
        {
            return GetMoney(fnString, itemStringStart,"");
        }

        private float GetMoney(string fnString, string itemStringStart, string itemStringEnd)
        {
            // With start "ACNY" and no end tag, the pattern is (?<=/ACNY)\d+.\d+, so
            // "X/ACNY1050.00/Y" yields 1050. An end tag adds a lookahead that needs "/" plus that
            // tag right after the number.
            itemStringStart = string.Format(@"(?<=/{0})", itemStringStart);
            if (itemStringEnd != "")
            {
                itemStringEnd = string.Format(@"(?=/{0})", itemStringEnd);
            }

            Regex r = new Regex(itemStringStart + @"\d+.\d+" + itemStringEnd, RegexOptions.IgnoreCase);
            float money;
            // No match gives 0. When a tag appears more than once, only the first match is used.
            if (r.IsMatch(fnString))
            {

                string m = r.Match(fnString).Value;
                money = float.Parse(m);

            }
            else
            {
                money = 0.0f;
            }
            return money;
        }
    }
}
