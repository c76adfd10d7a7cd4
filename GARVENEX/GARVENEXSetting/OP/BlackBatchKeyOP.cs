/*
 * Keeps an in-memory table of named terminal command batches and answers lookups of a batch's
 * content by key. LoadCache fills the table once from a fixed built-in set of twenty batches,
 * re-keys it through convertBatchKey, and then lays stored database rows over the matching
 * entries. GetBatchContent triggers that load on first use, using the flag on UC_BlackBatkey, and
 * looks keys up in the same converted form. AddorUpdate only writes to the database, so a saved
 * change shows up in lookups only after updateBatchCache or another LoadCache call.
 */
using GARVENEX.DBObject.Black;
using DalbeRix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace GARVENEX.GARVENEXSetting.OP
{
    /// <summary>
    /// All state is the static batchkeyCache, shared by every caller and never locked here.
    /// </summary>
    public class BlackBatchKeyOP
    {
        //黑屏指令key缓存
        public static Dictionary<string, BlackBatchKey> batchkeyCache = new Dictionary<string, BlackBatchKey>();

        /// <summary>
        /// Upserts by BatchKey. It adds an equality condition on BatchKey before Select; if a row
        /// comes back, the first match's Tid is copied so UpdateById rewrites that row, otherwise a
        /// new row is inserted. The cache is not touched here.
        /// </summary>
        public static void AddorUpdate(BlackBatchKey batchkey)
        {
            batchkey.SearchCondition.Add("BatchKey", DbSearchTypeEnum.Equal, batchkey.BatchKey);
            BlackBatchKey[] bkA=batchkey.Select<BlackBatchKey>();
            if(bkA!=null&&bkA.Length>0)
            {
                batchkey.RecordModify = true;
                batchkey.Tid=bkA[0].Tid;
                batchkey.UpdateById();
            }
            else
            {
                batchkey.InsertOne();
            }
        }

        /// <summary>
        /// Normalises a key so two spellings reach the same cache entry. A key ending in ⓣ that
        /// contains Ⓘ has its first character replaced by ⒤, so "Ⓘ0ⓣ" becomes "⒤0ⓣ". A lowercase
        /// letter followed only by digit-led groups gets ⒤ prefixed, so "c1" becomes "⒤c1".
        /// Anything else is returned unchanged.
        /// </summary>
        public static string convertBatchKey(string batchKey)
        {
            if (Regex.IsMatch(batchKey, @"Ⓘ(.*)ⓣ$"))
            {
                // "⒤0ⓣ" has no Ⓘ and fails the second pattern, so it converts to itself. A stored
                // key in either form therefore lands on the same entry.
                batchKey = "⒤" + batchKey.Remove(0, 1);
                return batchKey;
            }
            else
            {
                // "clsgate", "rlx" and "tktmask2" fail this pattern because every character after
                // the first letter must belong to a group that starts with a digit. Plain-word
                // keys stay as they are.
                if (Regex.IsMatch(batchKey, @"^[a-z]([0-9]+[a-z]*)*$"))
                    batchKey = "⒤" + batchKey;
                return batchKey;
            }
        }

        /// <summary>
        /// 获取缓存中批指令
        /// </summary>
        public static string GetBatchContent(string batchKey)
        {
            //加载缓存
            if (!GARVENEXSetting.Controls.UC_BlackBatkey.isLoaded)
                LoadCache();

            // The cache is indexed by the converted key (see LoadCache).
            string key = convertBatchKey(batchKey);

            // An unknown key yields string.Empty rather than null or an exception.
            if (batchkeyCache.ContainsKey(key))
            {
                return batchkeyCache[key].BatchContent;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the built-in batches under their raw keys. It must run only on an empty cache:
        /// Dictionary.Add throws ArgumentException on a repeated key, so a second call would fail
        /// on the first entry.
        /// </summary>
        private static void InitEtermBatchKeys()
        {
            var batch0 = new BlackBatchKey()
            {
                BatchKey="Ⓘ0ⓣ",
                BatchName="清除屏幕",
                BatchContent="CDⓝⓝⅠ1ⓢⅠ0ⓢⅠ2ⓢⅠ3ⓢⅠ4ⓢⅠ5ⓢⅠ6ⓢⅠ7ⓢⅠ8ⓢⅠ9ⓢⅠ2Ⓑ"
            };
            var batch00 = new BlackBatchKey()
            {
                BatchKey = "Ⓘ00ⓣ",
                BatchName = "清除屏幕",
                BatchContent = "CDⓝⓝⅠ1ⓢⅠ0ⓢⅠ2ⓢⅠ3ⓢⅠ4ⓢⅠ5ⓢⅠ6ⓢⅠ7ⓢⅠ8ⓢⅠ9ⓢⅠ2ⒷⓢⓘⅠ0ⓢⅠ0ⓣ"
            };
            var batchclsgate = new BlackBatchKey()
            {
                BatchKey = "clsgate",
                BatchName="清除Gate订位记录",
                BatchContent= "QGⓝⅠ8ⓢⅠ6ⓢⅠ7️⓿ⓢ⼀︒⓺ⓢⅠ5ⓢⅠ4ⓢⅠ3ⓢⅠ2ⓢⅠ1ⓢⅠ0Ⓑ"
                             + System.Environment.NewLine
                             + "ⓢⅠ9️⓿ⓢ⼀︒⓺ⓢⅠ8ⓢⅠ7ⓢⅠ6ⓢⅠ5ⓢⅠ4ⓢⅠ3ⓢⅠ2ⓢⅠ1ⓢⅠ0Ⓑ"
                             + System.Environment.NewLine
                             + "ⓢⅠ1️⓿0ⓢ⼀︒⓺ⓢⅠ9ⓢⅠ8ⓢⅠ7ⓢⅠ6ⓢⅠ5ⓢⅠ4ⓢⅠ3ⓢⅠ2ⓢⅠ1ⓢⅠ0Ⓑ"
                             + System.Environment.NewLine
                             + "ⓢ⅑9️⓿3ⓢ⼀2️⓿0ⓢ3️⓿Ⓑ"
            };
            var batch1 = new BlackBatchKey()
            {
                BatchKey = "Ⓘ1ⓣ",
                BatchName = "执行剩余转移",
                BatchContent="RTⓝⒶⓜⓝⒷⓜⓝⒸⓜⓝⒹⓜⓝⒺⓜⓝⒻⓜⓝⒼⓜⓝⒽⓜⓝⒾⓜⓝⒿⓜⓝⓀⓜⓝⓁⓜⓝⓂⓜⓝⓃⓜⓝⓄⓜⓝⓅⓜⓝⓆⓜⓝⓇⓜⓝⓈⓜⓝⓉⓜⓝⓊⓜⓝⓋⓜⓝⓌⓜⓝⓍⓜⓝⓎⓖ"
            };
            var batch11 = new BlackBatchKey()
            {
                BatchKey = "Ⓘ11ⓣ",
                BatchName = "执行团体转移",
                BatchContent = "GTⓝⒶⓜⓝⒷⓜⓝⒸⓜⓝⒹⓜⓝⒺⓜⓝⒻⓜⓝⒼⓜⓝⒽⓜⓝⒾⓜⓝⒿⓜⓝⓀⓜⓝⓁⓜⓝⓂⓜⓝⓃⓜⓝⓄⓜⓝⓅⓜⓝⓆⓜⓝⓇⓜⓝⓈⓜⓝⓉⓜⓝⓊⓜⓝⓋⓜⓝⓌⓜⓝⓍⓜⓝⓎⓗ"
            };
            var batch2 = new BlackBatchKey()
            {
                BatchKey = "Ⓘ2ⓣ",
                BatchName = "关闭跳单",
                BatchContent="SPCLOSE↵CDⓝⓝⅠ1ⓢⅠ3ⓢⅠ5ⓢⅠ7ⓢⅠ9ⓢⅠ1ⓢⅠ3ⓢⅠ1ⓢⅠ0Ⓑ"
            };
            var btachflush = new BlackBatchKey()
            {
                BatchKey = "btachflush",
                BatchName="刷新当前页面",
                BatchContent = "⒤ⒷⓢⅠ9ⓢ1ⓣⓢⅠ0ⓢⅠ0Ⓑ"
            };
            var batch2A = new BlackBatchKey()
            {
                BatchKey = "Ⓘ2Ⓐⓣ",
                BatchName = "政采名单",
                BatchContent=@"FXF/RT/PNL,DES-600
CDⓝⓝⅠ1ⓢⅠ1ⓢⅠ2ⓢⅠ0ⓢⅠ0ⓢⅠ4ⓢⅠ5ⓢⅠ5ⓢⅠ7ⓢⅠ2ⓢⅠ1ⓢⅠ5ⓢⅠ8ⓢⅠ4ⓢⅠ5Ⓑ
FXF/RT/PNL,DES-600
QCⓝ2Ⓑⓠ
FXF/RT/PNL,DES-600
RFZFBDZFXFⓝ2Ⓑ
FXF/RT/PNL,DES-600
CDⓝⓝⅠ1ⓢⅠ6ⓢⅠ8ⓢⅠ6ⓢⅠ2ⓢⅠ7ⓢⅠ0ⓢⅠ0ⓢⅠ1ⓢⅠ5ⓢⅠ7ⓢⅠ8Ⓑ
FXF/RT/PNL,DES-600
CDⓝⓝⅠ1ⓢⅠ8ⓢⅠ0ⓢⅠ2ⓢⅠ5ⓢⅠ7ⓢⅠ0ⓢⅠ4ⓢⅠ8ⓢⅠ2ⓢⅠ0Ⓑ
FXF/RT/PNL,DES-600
CW564390/Ⓑ
FXF/RT/PNL,DES-600
CW268472/Ⓑ
FXF/RT/PNL,DES-600
CW258501/Ⓑ
FXF/RT/PNL,DES-600
CW8590/Ⓑ
FXF/RT/PNL,DES-600
CW8591/Ⓑ
FXF/RT/PNL,DES-600
CW1800282/Ⓑ
FXF/RT/PNL,DES-600
XEPHⓝDD/1Ⓑ
FXF/RT/PNL,DES-600
RF8090FXFⓝ2Ⓑ
FXF/RT/PNL,DES-600
AV4/ⓜⓝⓉⅠ4ⓢⅠ2ⓢⅠ1ⓢⅠ1ⓢⅠ2ⓢⅠ1ⓢⅠ1ⓢⅠ8ⓢⅠ6ⓢⅠ4ⓢⅠ5ⓢⅠ7ⓢⅠ0ⓢⅠ0ⓢⅠ1ⓢⅠ3ⓖⓢⓝ"
            };
            var batch3 = new BlackBatchKey()
            {
                BatchKey="Ⓘ3ⓣ",
                BatchName="关闭E-TERM",
                BatchContent="CTCLOSE↵SPCLOSE↵⒤ⒷⓢⅠ9ⓢ1ⓣⓢⅠ0ⓢⅠ0Ⓑ"
            };
            var batchPNR = new BlackBatchKey()
            {
                BatchKey="PNR",
                BatchName="调出PNR内容",
                BatchContent="RTⓝⒶⓜⓝⒷⓜⓝⒸⓜⓝⒹⓜⓝⒺⓜⓝⒻⓜⓝⒼⓜⓝⒽⓜⓝⒾⓜⓝⒿⓜⓝⓀⓜⓝⓁⓜⓝⓂⓜⓝⓃⓜⓝⓄⓜⓝⓅⓜⓝⓆⓜⓝⓇⓜⓝⓈⓜⓝⓉⓜⓝⓊⓜⓝⓋⓜⓝⓌⓜⓝⓍⓜⓝⓎⓖ"
            };
            var batchtktmask = new BlackBatchKey()
            {
                BatchKey="tktmask",
                BatchName="TKTMASK敲打",
                BatchContent="TKTMASK↵AV/ⓣⅠ9ⓢ9ⓢ3ⓢ6ⓢ7ⓢ6ⓢ6ⓢ7ⓢ6ⓉⒷⓣⓢⅠ8ⓢ0ⓢ6ⓢ0ⓢ5ⓉⒿⓐⓢⅠ1ⓢ0ⓢ0ⓢ0ⓢ8ⓢ0ⓢ0ⓢ0ⓢⅠ5ⓢ6ⓢ9ⓢ3ⓢ6ⒾⓓⓣⓢⅠ0ⓢ0ⓢ0ⓢⅠ5ⓢ6ⓢ9ⓢ3ⓢ6Ⓙⓔⓣⓢ0ⓢ0ⓢⅠ5ⓢ6ⓢ9ⓢ3ⓢ6Ⓚⓕⓣⓢ0ⓢ0ⓢ0ⓢⅠ5ⓢ6ⓢ9ⓢ3ⓢ6ⓖⓉⒶⓣⓢ0ⓢ0ⓢ0ⓣⓣⓢⓢⅠ2ⓢ7ⓢ3ⓢ5ⓢ3Ⓚⓤⓣ⒚Ⓑⓢ0ⓢⅠ9ⓢ9ⓢ3ⓢ6ⓢ7ⓢ6ⓢ6ⓢ7ⓢ6ⓣⓢⅠ9ⓢ9ⓢ3ⓢ6ⓢ7ⓢ7ⓢ5ⓣⓢⅠ6ⓢ6ⓢⅠ9ⓢ9ⓉⒷⓣⓢⅠ2ⓢⅠ2ⓢⅠ7ⓢ1ⓣⓢⅠ0ⓢⅠ5ⓢ0ⓢ0Ⓣⓢ⅑9ⓢ9ⓢ3ⓢ6ⓢ7ⓢ7ⓢ5ⓉⓢⒶⓣⓢ0ⓢ0ⓢ0ⓣⓣⓢⓢⅠ2ⓢ7ⓢ3ⓢ5ⓢ3Ⓚⓤⓣ⒚ⒷⓢⅠ0ⓢⅠ0"
            };
            var batchtktmask2 = new BlackBatchKey()
            {
                BatchKey="tktmask2",
                BatchName="TKTMASK方式二",
                BatchContent="TKTMASK↵rf↵Ⅰ9ⓢ9ⓢ5ⓢ5ⓢ6ⓢ4ⓢ2ⓢ2ⓢⅠ8ⓉⒷⓣⓢⅠ1ⓢⅠ0ⓢⅠ0ⓢⅠ0ⓣⓢ→Ⓘⓣ⒛ⒶⓣⓣⓣⓢⅠ2ⓢ5ⓢ1ⓢ0ⓢ1ⓢ2ⓢ5ⓢ7ⓣⓉ⒝ⓖ↵DⓝⓝⅠ1ⓢⅠ8ⓣ↵Ⅰ9ⓢ9ⓢ5ⓢ5ⓢ6ⓢ4ⓢ2ⓢ2ⓢⅠ8ⓢⅠ9ⓉⒷⓣⓢⅠ2ⓢⅠ0ⓢⅠ2ⓢⅠ0ⓣ︙"
            };
            var batchfxhxf = new BlackBatchKey()
            {
                BatchKey="fxhxf",
                BatchName="敲打FKOFSV3内容",
                BatchContent="FKⓝ2ⓢⅠ7️⓿ⓢⅠ7️⓿ⓢⅠ0ⓢⅠ0ⓢⅠ1ⓢⅠ1ⒷⓢⅠ0ⓢⅠ0ⓢⅠ3ⓢⅠ2ⓢ⼀︒*ⓢ0ⓣⓢⅠ0ⓢⅠ7ⓢⅠ7ⓢⅠ1ⓢⅠ5ⓢ⼀︒*ⓢ0ⓣⓢⅠ2ⓢⒶⒶⓢⒷⒷⓢⒸⒸⓢⅠ0ⓢ1ⓢⅠ0ⓢⅠ8⓲⓱ⓢ0ⓣⓢ×2ⓣⓢⅠ0ⓢⅠ0ⓢⅠ8ⓢⅠ3ⓢ⅑9️⓿0ⓢⅠ7ⓢⅠ2ⓢⅠ0ⓢⅠ1ⓣⓢⅠ0ⓢⅠ8ⓢⅠ6ⓢⅠ9ⓢ0ⓣⓢⅠ0ⓢⅠ9ⓢⅠ3ⓢⅠ7ⓢ1️⓿3️⓿ⓣⓔⓢⅠ8ⓢⅠ6ⓢⅠ7ⓢⅠ5ⓣⓢⒶⒶⓉⒺⅠⅠⓘ︙ⓉⒺⅠⅠⓘⓣ︙ⓣⓢⅠ2ⓢⅠ3ⓢⅠ0ⓨ︙⅚1ⓣ⅚0ⓣⓣ︙"
            };
            var batchboardpoint = new BlackBatchKey()
            {
                BatchKey = "boardpoint",
                BatchName="查看出发地Boardpoint",
                BatchContent="FVⓝ∇Ⓑ⓺"
            };
            var batch36 = new BlackBatchKey()
            {
                BatchKey="36",
                BatchName="分割组团",
                BatchContent="NMUMAKE↵SPCLOSE↵🕈"+System.Environment.NewLine+"ⓣℐⓘ"+System.Environment.NewLine+"余下名单"
            };
            var batch194 = new BlackBatchKey()
            {
                BatchKey="194",
                BatchName="分割组团，无Xe,Xi",
                BatchContent="NMUMAKE↵SPCLOSE↵✒ⓣ"+System.Environment.NewLine+"ⓣℐⓘ"+System.Environment.NewLine+"余下名单"
            };
            var batchofficeid = new BlackBatchKey()
            {
                BatchKey="officeid",
                BatchName="查看Office号",
                BatchContent="FVⓝⓞⓡⒾ∇Ⓑ⓺"
            };
            var batchrlx = new BlackBatchKey()
            {
                BatchKey="rlx",
                BatchName="保持PNR记录格式",
                BatchContent="RLXF"
            };
            var batchrlxa = new BlackBatchKey()
            {
                BatchKey="rlxa",
                BatchName="政采国航方式",
                BatchContent="RLXⓜⒶⓜ⓹6"
            };
            var batchrlxnc = new BlackBatchKey()
            {
                BatchKey="rlxnc",
                BatchName="保持PNR记录格式+第二个政采",
                BatchContent="RLX/n@c"
            };

            // Keys here are still unconverted; LoadCache rebuilds the dictionary under converted
            // keys right after this method returns.
            batchkeyCache.Add(batch0.BatchKey, batch0);
            batchkeyCache.Add(batch00.BatchKey, batch00);
            batchkeyCache.Add(batchclsgate.BatchKey, batchclsgate);
            batchkeyCache.Add(batch1.BatchKey, batch1);
            batchkeyCache.Add(batch11.BatchKey, batch11);
            batchkeyCache.Add(batch2.BatchKey, batch2);
            batchkeyCache.Add(btachflush.BatchKey, btachflush);
            batchkeyCache.Add(batch2A.BatchKey, batch2A);
            batchkeyCache.Add(batch3.BatchKey, batch3);
            batchkeyCache.Add(batchPNR.BatchKey, batchPNR);
            batchkeyCache.Add(batchtktmask.BatchKey, batchtktmask);
            batchkeyCache.Add(batchtktmask2.BatchKey, batchtktmask2);
            batchkeyCache.Add(batchfxhxf.BatchKey, batchfxhxf);
            batchkeyCache.Add(batchboardpoint.BatchKey, batchboardpoint);
            batchkeyCache.Add(batch36.BatchKey, batch36);
            batchkeyCache.Add(batch194.BatchKey, batch194);
            batchkeyCache.Add(batchofficeid.BatchKey, batchofficeid);
            batchkeyCache.Add(batchrlx.BatchKey, batchrlx);
            batchkeyCache.Add(batchrlxa.BatchKey, batchrlxa);
            batchkeyCache.Add(batchrlxnc.BatchKey, batchrlxnc);

        }

        public static void LoadCache()
        {
            // The built-ins are loaded only when the table is empty. Later calls skip this step
            // but still re-apply the database rows below.
            if (batchkeyCache.Count ==0)
            {
                InitEtermBatchKeys();
                // ToDictionary would throw if two built-in keys converted to the same string. With
                // the current set, only the Ⓘ…ⓣ keys change, for example "Ⓘ11ⓣ" becomes "⒤11ⓣ".
                batchkeyCache = batchkeyCache.Values.ToDictionary(b => convertBatchKey(b.BatchKey));
            }

            BlackBatchKey[] bbkA = new BlackBatchKey().Select<BlackBatchKey>();
            // Database rows can only override built-in entries. A row whose converted key has no
            // built-in counterpart is ignored, so custom keys never enter the cache.
            foreach (var item in bbkA)
            {
                if(batchkeyCache.ContainsKey(convertBatchKey(item.BatchKey)))
                    updateBatchCache(item);
            }

            // Setting the flag stops GetBatchContent from reloading on every call.
            GARVENEXSetting.Controls.UC_BlackBatkey.isLoaded = true;
        }

        /// <summary>
        /// Throws KeyNotFoundException when bk.BatchKey has no cache entry (looked up under its
        /// converted form). It changes the cached object in place, so BatchKey and Tid keep their
        /// built-in values.
        /// </summary>
        public static void updateBatchCache(BlackBatchKey bk)
        {
            string key = convertBatchKey(bk.BatchKey);
            batchkeyCache[key].BatchContent = bk.BatchContent;
            batchkeyCache[key].BatchName = bk.BatchName;
            batchkeyCache[key].ValidDate = bk.ValidDate;
            batchkeyCache[key].ExecuteTime = bk.ExecuteTime;
        }
    }
}
