/*
 * Turns a parsed PNR into per-category collections of CommandReturn entries, each holding a
 * command prefix from wantGetCmd, the line text and its PNR line number. AnalyzeItems runs Init
 * and then fills the passengers first, because segment numbering and the FOID step both read
 * Traveler. Each later Get* step takes the base parse result, passes it through GetRealPNRItem and
 * stores it in its own field. Callers then flag entries as cancelled or modified. GetXEIndexArray
 * walks most of the collections through XE to build sorted index strings, and isXE reports whether
 * any exist.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections;

namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// 继承自<see cref="PnrInfo"/>,PNR操作类，用于修改PNR作为RT命令
    /// </summary>
    public class PNRInfo4RT : PnrInfo
    {
        /// <summary>
        /// Each collection holds the lines of one PNR category. GetXEIndexArray reads their
        /// isCancel and isModified flags, but agentInfoCmdReturn, agentCmdReturn and adtkCmdReturn
        /// are filled without being walked by it.
        /// </summary>
        public CommandReturnColl sdCmdReturn;
        public CommandReturnColl ctCmdReturn;
        public CommandReturnColl foidCmdReturn;
        public CommandReturnColl tktlCmdReturn;
        public CommandReturnColl adtkCmdReturn;
        public CommandReturnColl ssrCmdReturn;
        public CommandReturnColl tktCmdReturn;
        public CommandReturnColl rmkCmdReturn;
        public CommandReturnColl fcCmdReturn;
        public CommandReturnColl fnCmdReturn;
        public CommandReturnColl fpCmdReturn;
        public CommandReturnColl eiCmdReturn;
        public CommandReturnColl osiCmdReturn;
        public CommandReturnColl xnCmdReturn;
        public CommandReturnColl agentInfoCmdReturn;
        public CommandReturnColl agentCmdReturn;
        public CommandReturnColl tcCmdReturn;

        /// <summary>
        /// 各项修改时的指令：航段、CT、FOID、ADTK、SSR、票号、出票时限、FC、FP、FN、EI、OSI、RMK、XN
        /// </summary>
        protected static readonly string[] wantGetCmd = { "SS", "CT", "SSR FOID", "SSR ADTK", "SSR", "SSR TKNE", "TKTL", "FC", "FP", "FN", "EI", "OSI", "RMK", "XN" };

        /// <summary>
        /// Gives the collections empty instances so they are non-null before any parse.
        /// adtkCmdReturn is not among them and stays null until GetADTKInfo runs.
        /// </summary>
        public PNRInfo4RT () { Init(); }

        /// <summary>
        /// <see cref="PNRInfo4RT"/>
        /// </summary>
        public PNRInfo4RT (string pnrString)
            : base(pnrString) { }

        /// <summary>
        /// 将字段初始化
        /// </summary>
        private void Init ()
        {
            // Also called at the start of AnalyzeItems, so a re-parse starts from empty
            // collections; this matters for tcCmdReturn, which GetTC appends to instead of
            // replacing.
            sdCmdReturn = new CommandReturnColl();
            ctCmdReturn = new CommandReturnColl();
            foidCmdReturn = new CommandReturnColl();
            ssrCmdReturn = new CommandReturnColl();
            tktlCmdReturn = new CommandReturnColl();
            fcCmdReturn = new CommandReturnColl();
            fnCmdReturn = new CommandReturnColl();
            fpCmdReturn = new CommandReturnColl();
            tktCmdReturn = new CommandReturnColl();
            eiCmdReturn = new CommandReturnColl();
            osiCmdReturn = new CommandReturnColl();
            xnCmdReturn = new CommandReturnColl();
            rmkCmdReturn = new CommandReturnColl();
            tcCmdReturn = new CommandReturnColl();  //得到TC命令召回的信息
            agentInfoCmdReturn = new CommandReturnColl();
            agentCmdReturn = new CommandReturnColl();
        }

        /// <summary>
        /// 解析PNR的各行信息，生成对应的命令集合
        /// </summary>
        protected override void AnalyzeItems()
        {
            // Order matters: travellers come first because GetFlightInfo numbers segments after
            // Traveler.Length, and both FOID steps index Traveler by passenger number.
            Init();
            GetTravelerInfo(pnrItems); 
            GetFlightInfo(); 
            GetAgent(); 
            GetFoidInfo(); 
            GetADTKInfo(); 
            GetTKNEInfo(); 
            GetTKTLInfo(); 
            GetSSRInfo(); 
            GetAgentInfo(); 
            GetTKTInfo(); 
            GetRMK(); 
            GetFNInfo(); 
            GetFCInfo(); 
            GetFPInfo(); 
            GetEIInfo(); 
            GetOSIInfo(); 
            GetXNInfo(); 
            GetTC(); 
            GetCT(); 
        }

        protected void GetTravelerInfo(string[] pnrItems)
        {
            // Stores the base passenger list; every later step that numbers lines or looks up a
            // passenger reads this array.
            Traveler = base.GetTravelerInfo(pnrItems);
        }

        protected override int GetFlightInfo()
        {
            // sdStart is the position in pnrItems where segment lines begin, as returned by the
            // base parse, so segment i is read from pnrItems[i + sdStart].
            int sdStart = base.GetFlightInfo();
            CommandReturnColl crc = new CommandReturnColl();

            for (int i = 0; i < FlightInfo.Length; i++)
            {
                crc.Add(new CommandReturn(wantGetCmd[0],pnrItems[i + sdStart]) { indexInMe = i, indexInPNR = (i + 1 + Traveler.Length) });
            }
            sdCmdReturn = crc;
            return sdStart;
        }

        protected void GetTC()
        {
            // The command text is the line itself rather than a prefixed form, and entries are
            // appended, relying on Init having cleared tcCmdReturn.
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetTC());
            foreach (PNRItemInfo pnri in pnris)
                tcCmdReturn.Add(new CommandReturn(pnri.pnrItemStr,pnri.pnrItemStr,pnri.index));
        }

        protected void GetCT()
        {
            // The command is "CT" joined directly to the line text, so a line "ABC" yields
            // "CTABC".
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetCT());
            ctCmdReturn = new CommandReturnColl();
            foreach (PNRItemInfo pnri in pnris)
                ctCmdReturn.Add(new CommandReturn(wantGetCmd[1] + pnri.pnrItemStr, pnri.pnrItemStr, pnri.index));
        }

        protected void GetAgentInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetAgentInfo());
            // Built with an empty command prefix. GetXEIndexArray does not read this collection,
            // so cancelling an agent-info entry produces no index string.
            agentInfoCmdReturn = new CommandReturnColl("", pnris);
        }

        protected void GetAgent()
        {
            // Unlike the other steps, the base result is used here without going through
            // GetRealPNRItem.
            PNRItemInfo[] pnris = base.GetAgent();
            agentCmdReturn = new CommandReturnColl("", pnris);
        }

        protected void GetRMK()
        {
            // base.GetRMK also sets Ezm and LargePNR as a side effect. The three remark sets are
            // then concatenated as MP remarks, plain remarks and the full remark list, and all of
            // them go under the RMK prefix.
            PNRItemInfo[] rmkmp = GetRealPNRItem(base.GetRMKMP());
            PNRItemInfo[] rmk = GetRealPNRItem(base.GetRMK());
            PNRItemInfo[] rmkAll = GetRealPNRItem(base.GetRMKAll());
            ArrayList al = new ArrayList(rmkmp);
            al.AddRange(rmk);
            al.AddRange(rmkAll);
            PNRItemInfo[] items = (PNRItemInfo[])al.ToArray(typeof(PNRItemInfo));
            rmkCmdReturn = new CommandReturnColl(wantGetCmd[12], items);

        }

        protected void GetFoidInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetFoidInfo());
            foidCmdReturn = new CommandReturnColl(wantGetCmd[2], pnris);
            // Takes the digits that follow a slash and P as the passenger number.
            Regex reg = new Regex(@"(?<=/P)\d+", RegexOptions.IgnoreCase);
            // Each passenger named by a /P number gets that number as its index, so /P2 sets
            // Traveler[1].index to 2. The number must lie within 1..Traveler.Length, or the array
            // access throws. base.GetFoidInfo has already written FoidType and Foid for the same
            // passengers.
            foreach (PNRItemInfo pnri in pnris)
            {
                if (reg.IsMatch(pnri.pnrItemStr))
                {
                    string result = reg.Match(pnri.pnrItemStr).ToString();
                    int i = Convert.ToInt32(result);
                    Traveler[i - 1].index = i;
                }

            }

        }

        protected void GetADTKInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetADTKInfo());
            // adtkCmdReturn is first created here, not in Init.
            adtkCmdReturn = new CommandReturnColl(wantGetCmd[3], pnris);
        }

        protected void GetTKNEInfo()
        {
        }

        protected void GetSSRInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetSSRInfo());
            ssrCmdReturn = new CommandReturnColl(wantGetCmd[4], pnris);
        }

        protected void GetTKTInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetTKTInfo());
            tktCmdReturn = new CommandReturnColl(wantGetCmd[5], pnris);
        }

        protected void GetTKTLInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetTKTLInfo());
            tktlCmdReturn = new CommandReturnColl(wantGetCmd[6], pnris);
        }
        protected void GetFCInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetFCInfo());
            fcCmdReturn = new CommandReturnColl(wantGetCmd[7], pnris);
        }

        protected void GetFPInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetFPInfo());
            fpCmdReturn = new CommandReturnColl(wantGetCmd[8], pnris);
        }
        protected void GetFNInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetFNInfo());
            fnCmdReturn = new CommandReturnColl(wantGetCmd[9], pnris);
        }

        protected void GetEIInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetEIInfo());
            // Only the first EI line feeds Ei, minus its first three characters, so "EI/ABC" gives
            // "ABC". A line of exactly three characters gives an empty string, and a shorter one
            // throws ArgumentOutOfRangeException.
            if (pnris.Length > 0)
            {
                string i = pnris[0].pnrItemStr.Substring(3);
                Ei = i;
            }
            eiCmdReturn = new CommandReturnColl(wantGetCmd[10], pnris);
        }

        protected void GetOSIInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetOSIInfo());
            osiCmdReturn = new CommandReturnColl(wantGetCmd[11], pnris);
        }

        protected void GetXNInfo()
        {
            PNRItemInfo[] pnris = GetRealPNRItem(base.GetXNInfo());
            xnCmdReturn = new CommandReturnColl(wantGetCmd[13], pnris);
        }

        /// <summary>
        /// rt后指纹发生更改调用
        /// 对整个pnr数据进行检查，如果有会XE的命令在XEs中加入需要的数据，并
        /// 添加到RT的命令中
        /// </summary>
        /// <returns></returns>
        public bool isXE()
        {
            // Returns true exactly when at least one walked collection has a cancelled or modified
            // entry. The full array is built and then discarded here.
            string[] pnrStrs = GetXEIndexArray();

            if (pnrStrs.Length != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public string[] GetXEIndexArray()
        {
            // The collections are visited in a fixed order, but the list is then sorted with
            // XEComparer, so the output order comes from that comparer and not from the visiting
            // order.
            ArrayList xes = new ArrayList();
            XE(sdCmdReturn, xes);
            XE(ctCmdReturn, xes);

            XE(foidCmdReturn, xes);
            XE(ssrCmdReturn, xes);
            XE(tktlCmdReturn, xes);

            XE(fcCmdReturn, xes);
            XE(fnCmdReturn, xes);
            XE(fpCmdReturn, xes);

            XE(tktCmdReturn, xes);
            XE(eiCmdReturn, xes);
            XE(osiCmdReturn, xes);

            XE(xnCmdReturn, xes);
            XE(rmkCmdReturn, xes);
            XE(tcCmdReturn, xes);

            xes.Sort(new XEComparer());

            return (string[])xes.ToArray(typeof(string));
        }

        private void XE(CommandReturnColl crc, ArrayList al)
        {
            // A null collection adds nothing.
            if (crc != null)
            {
                foreach (CommandReturn cr in crc)
                {
                    // Cancellation takes precedence, so a cancelled entry is never also reported
                    // as modified.
                    if (cr.isCancel)
                    {
                        // With no cmdReturnFlag, the whole line is cancelled by its bare number,
                        // so indexInPNR 5 gives "5".
                        if (cr.cmdReturnFlag == "")
                        {
                            al.Add(cr.indexInPNR.ToString());
                        }
                        else
                        {                           
                            // Trailing slashes are cut from the flag before it is appended.
                            // indexInPNR 5 with flag "/P1/" gives "5/P1", and the leading slash
                            // then makes it "-5/P1"; a flag "P1" gives "5P1".
                            string strIndex = cr.indexInPNR.ToString() + cr.cmdReturnFlag.TrimEnd('/');

                            if (cr.cmdReturnFlag.StartsWith("/"))
                            {
                                al.Add("-" + strIndex);
                            }
                            else 
                            {
                                al.Add(strIndex);
                            }
                        }
                    }
                    else
                    {
                        if (cr.isModified)
                        {
                            // A modified line becomes its number, a slash and the new text, so 5
                            // with modifyStr "ABC" gives "5/ABC".
                            al.Add(cr.indexInPNR.ToString() +"/"+ cr.modifyStr);
                        }
                    }
                }
            }
        }
    }
}
