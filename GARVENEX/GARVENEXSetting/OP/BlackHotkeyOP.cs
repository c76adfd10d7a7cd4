/*
 * Applies user hotkey bindings stored in the database to the function-key table in KeyConfig, then
 * rebuilds a display list of every binding. AddorUpdate writes one binding to the database keyed
 * by FuncKey. LoadCache reads all rows back, parses each stored HotKey string into a KeyEventArgs
 * and replaces that function's entry. It then copies every KeyConfig entry, defaults included,
 * into hotkeyCache.
 */
using DalbeRix;
using GARVENEX.DBObject.Black;
using GARVENEX.GARVENEXEtermControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GARVENEX.GARVENEXSetting.OP
{
    class BlackHotkeyOP
    {
        public static List<ClsHotkey> hotkeyCache = new List<ClsHotkey>();

        /// <summary>
        /// Same upsert as the batch keys: the first row matching FuncKey supplies the Tid for
        /// UpdateById; with no match, the binding is inserted. Neither the cache nor KeyConfig
        /// changes here.
        /// </summary>
        public static void AddorUpdate(BlackHotkey hotkey)
        {
            hotkey.SearchCondition.Add("FuncKey", DbSearchTypeEnum.Equal, hotkey.FuncKey);
            BlackHotkey[] bkA = hotkey.Select<BlackHotkey>();
            if (bkA != null && bkA.Length > 0)
            {
                hotkey.RecordModify = true;
                hotkey.Tid = bkA[0].Tid;
                hotkey.UpdateById();
            }
            else
            {
                hotkey.InsertOne();
            }
        }

        public static void LoadCache()
        {
            hotkeyCache.Clear();
            BlackHotkey[] bbkA = new BlackHotkey().Select<BlackHotkey>();
            foreach (var item in bbkA)
            {
                // Rows for function keys that KeyConfig does not define are skipped.
                if (KeyConfig.keys.ContainsKey(item.FuncKey))
                {
                    KeyEventArgs key;

                    // The stored form is "Modifier+number" or just a number. "Ctrl+65" gives
                    // Keys.Control | Keys.A. An unknown prefix leaves Keys.None, so only the key
                    // code remains.
                    if (item.HotKey.Contains("+"))
                    {
                        string hk = item.HotKey.Split('+')[0];
                        Keys modifyKey = Keys.None;
                        switch (hk)
                        {
                            case "Ctrl":
                                modifyKey = Keys.Control;
                                break;
                            case "Shift":
                                modifyKey = Keys.Shift;
                                break;
                            case "Alt":
                                modifyKey = Keys.Alt;
                                break;
                            default:
                                break;
                        }
                        // Only the text after the first '+' is parsed. "Ctrl+Shift+65" would make
                        // int.Parse throw FormatException on "Shift".
                        int skey = int.Parse(item.HotKey.Split('+')[1]);
                        key = new KeyEventArgs(modifyKey | (Keys)skey);
                    }
                    else
                    {
                        key = new KeyEventArgs((Keys)int.Parse(item.HotKey));
                    }
                    // The Remark is kept; only the key changes.
                    KeyConfig.keys[item.FuncKey] = new KeyConfig.keyConfigEntity(KeyConfig.keys[item.FuncKey].Remark, key);
                }
            }
            foreach (var key in KeyConfig.keys.Keys)
            {
                hotkeyCache.Add(new ClsHotkey(key, KeyConfig.keys[key].Remark,KeyConfig.keys[key].Key));
            }
        }
    }
}
