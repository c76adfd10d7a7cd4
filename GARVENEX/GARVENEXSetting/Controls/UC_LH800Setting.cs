/*
 * Shows and edits the LH800 authorization held in InfoCache.Cache.lh800BaseSetting. Its xt value
 * picks which label pair is live: "L" fills the two distribution status labels, "P" fills the two
 * sorting (_fx) labels. load() fills the labels and the enable/disable radio pairs when the
 * control loads, and BaseSetting_OnChange refreshes only the labels whenever the cached item
 * raises OnChange. The authorize button hands a role string to FrmLogin and reloads on success.
 * The cancel buttons clear keys on the cached item, raise Change, persist it with BaseSetting.save
 * and switch off the IsUseSupplier/IsUseBuyer flags. Save writes just the two use flags, after
 * checking that the matching key exists.
 */
using System;
using System.Windows.Forms;
using GARVENEX.CommonObject.Interface;
using InfoCache = GARVENEX.CommonObject.InfoCache;
using GARVENEX.MISATOR;
using GARVENEX.MISATOR.Controls;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;

namespace GARVENEX.GARVENEXSetting.Controls
{
    public partial class UC_LH800Setting : FHBaseUserControl, IControlReset
    {
        /// <summary>
        /// Shared instance; it is rebuilt once the old one is disposed, so callers never get a dead
        /// control back.
        /// </summary>
        private static UC_LH800Setting _instance = null;
        private static object objLock = new object();
        public static UC_LH800Setting Instance
        {
            get
            {
                // Double-checked lock: the outer test skips locking on the usual path, and the
                // inner test stops two threads that both saw null or disposed from each building a
                // control.
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new UC_LH800Setting();
                        }
                    }
                }
                return _instance;
            }
        }
        /// <summary>
        /// Nothing is reset on either logout; the control keeps showing whatever the cached item
        /// holds.
        /// </summary>
        public void Reset4FHLogout()
        {
        }


        public void Reset4PidLogout()
        {
        }

        /// <summary>
        /// InitializeComponent must run before subscribing, so every label exists before the change
        /// handler can touch it.
        /// </summary>
        public UC_LH800Setting()
        {
            InitializeComponent();
            // Every new instance subscribes to the shared cache's change event. The subscription
            // is removed when the control is disposed.
            lh800SettingItem subscribedSetting = InfoCache.Cache.lh800BaseSetting;
            // The item is held in a local so the Disposed lambda unsubscribes from the same
            // object, even if the cache property holds another one by then.
            subscribedSetting.OnChange += BaseSetting_OnChange;
            this.Disposed += (s, e) => subscribedSetting.OnChange -= BaseSetting_OnChange;
        }

        void BaseSetting_OnChange(GARVENEX.MISATOR.lh800SettingItem commonItem)
        {
            // OnChange may be raised on a worker thread; Invoke blocks until the UI thread
            // re-enters this method with the same item.
            if (this.InvokeRequired)
            {
                this.Invoke(new lh800ChangeHandler(BaseSetting_OnChange), commonItem);
            }
            else
            {

                // A null item leaves the labels unchanged. A mode other than L or P also
                // leaves them untouched.
                if (commonItem != null)
                {
                    // Trace with BuyerKey "k1", BuyerName "A", SupplierKey "k2", SupplierName "B":
                    // the buyer label first reads "已授权/A", then the supplier block sets supplier
                    // to "已授权/B" and buyer back to "未授权". So with both keys set, only the supplier
                    // shows as authorized.
                    if (commonItem.xt == "L")
                    {
                        if (!string.IsNullOrEmpty(commonItem.BuyerKey))
                        {
                            lbBuyerAuth.Text = "已授权/" + commonItem.BuyerName;
                        }
                        else
                        {
                            lbBuyerAuth.Text = "未授权";
                        }

                        if (!string.IsNullOrEmpty(commonItem.SupplierKey))
                        {
                            lbSupplierAuth.Text = "已授权/" + commonItem.SupplierName;
                            lbBuyerAuth.Text = "未授权";
                        }
                        else
                        {
                            lbSupplierAuth.Text = "未授权";
                        }
                        // Only one mode is active at a time. Showing the L mode resets both
                        // sorting labels to unauthorized.
                        lbBuyerAuth_fx.Text = "未授权";
                        lbSupplierAuth_fx.Text = "未授权";
                    }
                    else if (commonItem.xt == "P")
                    {
                        // The same rules as the L branch, applied to the sorting labels.
                        if (!string.IsNullOrEmpty(commonItem.BuyerKey))
                        {
                            lbBuyerAuth_fx.Text = "已授权/" + commonItem.BuyerName;
                        }
                        else
                        {
                            lbBuyerAuth_fx.Text = "未授权";
                        }

                        if (!string.IsNullOrEmpty(commonItem.SupplierKey))
                        {
                            lbSupplierAuth_fx.Text = "已授权/" + commonItem.SupplierName;
                            // This mirrors the L branch: a sorting supplier key forces the
                            // sorting buyer label to unauthorized, whatever the buyer key holds.
                            lbBuyerAuth_fx.Text = "未授权";
                        }
                        else
                        {
                            lbSupplierAuth_fx.Text = "未授权";
                        }

                        // Clears the distribution pair so only the P-mode labels can read
                        // authorized.
                        lbBuyerAuth.Text = "未授权";
                        lbSupplierAuth.Text = "未授权";
                    }
                }
            }
        }

        /// <summary>
        /// Load fires once, when the control is first shown; later refreshes come from the OnChange
        /// handler or from load() after a successful authorization.
        /// </summary>
        private void UC_LH800Setting_Load(object sender, EventArgs e)
        {
            load();
        }

        /// <summary>
        /// Reads the cache directly rather than taking an argument. Unlike the OnChange handler, it
        /// also sets both enable/disable radio pairs. When xt is neither "L" nor "P", nothing
        /// changes: the labels keep their designer text "暂无" and the radios stay as they were.
        /// </summary>
        void load()
        {
            if (InfoCache.Cache.lh800BaseSetting != null)
            {
                if (InfoCache.Cache.lh800BaseSetting.xt == "L")
                {
                    lbBuyerAuth_fx.Text = "未授权";
                    lbSupplierAuth_fx.Text = "未授权";

                    if (!string.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.BuyerKey))
                    {
                        lbBuyerAuth.Text = "已授权/" + InfoCache.Cache.lh800BaseSetting.BuyerName;
                    }
                    else
                    {
                        lbBuyerAuth.Text = "未授权";
                    }
                    if (!string.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.SupplierKey))
                    {
                        lbSupplierAuth.Text = "已授权/" + InfoCache.Cache.lh800BaseSetting.SupplierName;
                        lbBuyerAuth.Text = "未授权";
                    }
                    else
                    {
                        lbSupplierAuth.Text = "未授权";
                    }

                    #region 是否使用
                    // Only the exact string "1" counts as enabled; "0", null or any other value
                    // checks 停用. Both buttons of a pair are set explicitly, so the result does not
                    // depend on the panel's radio grouping.
                    if (InfoCache.Cache.lh800BaseSetting.IsUseBuyer == "1")
                    {
                        rbtnUseBuyer.Checked = true;
                        rbtnNoUseBuyer.Checked = false;
                    }
                    else
                    {
                        rbtnUseBuyer.Checked = false;
                        rbtnNoUseBuyer.Checked = true;
                    }

                    if (InfoCache.Cache.lh800BaseSetting.IsUseSupplier == "1")
                    {
                        rbtnUseSupplier.Checked = true;
                        rbtnNoUseSupplier.Checked = false;
                    }
                    else
                    {
                        rbtnUseSupplier.Checked = false;
                        rbtnNoUseSupplier.Checked = true;
                    }
                    #endregion
                }
                else if (InfoCache.Cache.lh800BaseSetting.xt == "P")
                {
                    lbBuyerAuth.Text = "未授权";
                    lbSupplierAuth.Text = "未授权";
                    if (!string.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.BuyerKey))
                    {
                        lbBuyerAuth_fx.Text = "已授权/" + InfoCache.Cache.lh800BaseSetting.BuyerName;
                    }
                    else
                    {
                        lbBuyerAuth_fx.Text = "未授权";
                    }
                    if (!string.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.SupplierKey))
                    {
                        lbSupplierAuth_fx.Text = "已授权/" + InfoCache.Cache.lh800BaseSetting.SupplierName;
                        lbBuyerAuth_fx.Text = "未授权";
                    }
                    else
                    {
                        lbSupplierAuth_fx.Text = "未授权";
                    }
                    #region 是否使用
                    if (InfoCache.Cache.lh800BaseSetting.IsUseBuyer == "1")
                    {
                        rbtnUseBuyer.Checked = true;
                        rbtnNoUseBuyer.Checked = false;
                    }
                    else
                    {
                        rbtnUseBuyer.Checked = false;
                        rbtnNoUseBuyer.Checked = true;
                    }

                    if (InfoCache.Cache.lh800BaseSetting.IsUseSupplier == "1")
                    {
                        rbtnUseSupplier.Checked = true;
                        rbtnNoUseSupplier.Checked = false;
                    }
                    else
                    {
                        rbtnUseSupplier.Checked = false;
                        rbtnNoUseSupplier.Checked = true;
                    }
                    #endregion
                }
            }
            else
            {
                // With no cached item, all four status labels show 未授权, and the use radios keep
                // whatever they held.
                lbBuyerAuth.Text = "未授权";
                lbSupplierAuth.Text = "未授权";
                lbBuyerAuth_fx.Text = "未授权";
                lbSupplierAuth_fx.Text = "未授权";
            }
        }

        //授权
        private void btnAuth_Click(object sender, EventArgs e)
        {
            // All four role radios sit in one panel, so at most one can be checked; this guard
            // covers the case where none is.
            if (!rbtnAuthBuyer.Checked && !rbtnAuthSupplier.Checked && !rbtnAuthBuyer_fx.Checked && !rbtnAuthSupplier_fx.Checked)
            {
                MyMessageBox.Show("请选择授权类型");
                return;
            }
            string AuthType = string.Empty;
            // Each checked radio maps to one role string: 采购 gives "Buyer", 备料 "Supplier", 采拣
            // "Both", 备拣 "UnionBuyer".
            if (rbtnAuthBuyer.Checked)
            {
                AuthType = "Buyer";
            }
            else if (rbtnAuthSupplier.Checked)
            {
                AuthType = "Supplier";
            }
            else if (rbtnAuthBuyer_fx.Checked)
            {
                AuthType = "Both";
            }
            else if (rbtnAuthSupplier_fx.Checked)
            {
                // The four role names are the ones FrmLogin matches: Buyer and Supplier give
                // xt L, Both and UnionBuyer give xt P.
                AuthType = "UnionBuyer";
            }
            // The role goes into a static property before the dialog opens, because the dialog
            // instance is shared and reads it from there.
            FrmLogin.AuthType = AuthType;
            // ShowDialog blocks until the login form closes. OK reloads and confirms, No reports
            // that authorization was cancelled, and any other result closes silently.
            DialogResult result = FrmLogin.Instance.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Re-reads the cache so the labels and radios show whatever the dialog stored
                // there.
                load();//重新加载
                MyMessageBox.Show("您已成功授权");
            }
            else if (result == DialogResult.No)
            {
                MyMessageBox.Show("您已取消授权模式");
            }
        }
        //取消授权-备料
        private void btnCancelSupplier_Click(object sender, EventArgs e)
        {
            // Acts only when a cached item exists and is in L mode; in P mode, or with no item,
            // the click does nothing and shows no message.
            lh800SettingItem _base = InfoCache.Cache.lh800BaseSetting;
            if (_base != null)
            {
                if (_base.xt == "L")
                {
                    if (!string.IsNullOrEmpty(_base.SupplierKey))
                    {
                        #region 序列号为空，不授权为true
                        // Cancelling the supplier clears the buyer as well: both keys, both names
                        // and both use flags are reset, so the L mode ends up with no
                        // authorization at all.
                        _base.SupplierKey = "";
                        _base.SupplierName = "";
                        _base.IsUseSupplier = "0";
                        _base.BuyerName = "";
                        _base.BuyerKey = "";
                        _base.IsUseBuyer = "0";

                        // Change runs before save, so subscribers, including this control's
                        // labels, refresh even if saving fails afterwards. The two flag objects
                        // are then switched off and raise their own Change events.
                        InfoCache.Cache.lh800BaseSetting = _base;
                        InfoCache.Cache.lh800BaseSetting.Change();//调用相应的事件进行后续处理
                        BaseSetting.save(_base);
                        InfoCache.Cache.IsUseSupplier.isSuccess = false;
                        InfoCache.Cache.IsUseSupplier.Change();//调用相应的事件进行后续处理

                        InfoCache.Cache.IsUseBuyer.isSuccess = false;
                        InfoCache.Cache.IsUseBuyer.Change();
                        #endregion

                        // The radios are set by hand because the OnChange handler only updates
                        // labels.
                        rbtnNoUseSupplier.Checked = true;
                        rbtnUseSupplier.Checked = false;
                        rbtnUseBuyer.Checked = false;
                        rbtnNoUseBuyer.Checked = true;
                        MyMessageBox.Show("已取消备料授权");
                    }
                    else
                    {
                        MyMessageBox.Show("尚未授权备料");
                    }
                }
            }
        }
        //取消授权-采购
        private void btnCancelBuyer_Click(object sender, EventArgs e)
        {
            // Cancelling the buyer touches only the buyer fields; the supplier key, name and flag
            // stay as they were.
            lh800SettingItem _base = InfoCache.Cache.lh800BaseSetting;
            if (_base != null)
            {
                if (_base.xt == "L")
                {
                    if (!string.IsNullOrEmpty(_base.BuyerKey))
                    {
                        _base.BuyerKey = "";
                        _base.BuyerName = "";
                        _base.IsUseBuyer = "0";
                        InfoCache.Cache.lh800BaseSetting = _base;
                        // This is the same object the cache holds, so calling Change on it
                        // directly reaches the same subscribers as the supplier path.
                        _base.Change();
                        BaseSetting.save(_base);
                        InfoCache.Cache.IsUseBuyer.isSuccess = false;
                        InfoCache.Cache.IsUseBuyer.Change();
                        rbtnUseBuyer.Checked = false;
                        rbtnNoUseBuyer.Checked = true;
                        MyMessageBox.Show("已取消采购授权");
                    }
                    else
                    {
                        MyMessageBox.Show("尚未授权采购");
                    }
                }
            }
        }
        //保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Both checks run before anything is changed, so a failed check leaves the cache and
            // the flags untouched. For example, 启用 for supplier with an empty SupplierKey shows
            // the message and returns.
            if (rbtnUseSupplier.Checked)
            {
                if (string.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.SupplierKey))
                {
                    MyMessageBox.Show("请先授权备料");
                    return;
                }
            }

            if (rbtnUseBuyer.Checked)
            {
                if (string.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.BuyerKey))
                {
                    MyMessageBox.Show("请先授权采购");
                    return;
                }
            }
            // A pair with neither radio checked leaves its IsUse value and flag as they were; the
            // designer checks none by default, and load() sets them only in L or P mode.
            lh800SettingItem _base = InfoCache.Cache.lh800BaseSetting;
            if (rbtnUseSupplier.Checked)
            {
                _base.IsUseSupplier = "1";
                InfoCache.Cache.IsUseSupplier.isSuccess = true;
            }
            if (rbtnNoUseSupplier.Checked)
            {
                _base.IsUseSupplier = "0";
                InfoCache.Cache.IsUseSupplier.isSuccess = false;
            }

            if (rbtnUseBuyer.Checked)
            {
                _base.IsUseBuyer = "1";
                InfoCache.Cache.IsUseBuyer.isSuccess = true;
            }
            if (rbtnNoUseBuyer.Checked)
            {
                _base.IsUseBuyer = "0";
                InfoCache.Cache.IsUseBuyer.isSuccess = false;
            }

            // No lh800BaseSetting.Change is raised here, since keys and names did not change; only
            // the two use flags announce the new state.
            InfoCache.Cache.lh800BaseSetting = _base;
            BaseSetting.save(_base);
            InfoCache.Cache.IsUseSupplier.Change();
            InfoCache.Cache.IsUseBuyer.Change();
            MyMessageBox.Show("保存成功");
        }
        //取消授权-备料-分拣
        private void btnCancelSupplier_fx_Click(object sender, EventArgs e)
        {
            // The sorting counterpart of btnCancelSupplier_Click: it needs xt "P" and clears both
            // keys, names and use flags in the same order.
            lh800SettingItem _base = InfoCache.Cache.lh800BaseSetting;
            if (_base != null)
            {
                if (_base.xt == "P")
                {
                    if (!string.IsNullOrEmpty(_base.SupplierKey))
                    {
                        #region 序列号为空，不授权为true
                        _base.SupplierKey = "";
                        _base.SupplierName = "";
                        _base.IsUseSupplier = "0";
                        _base.BuyerKey = "";
                        _base.BuyerName = "";
                        _base.IsUseBuyer = "0";

                        InfoCache.Cache.lh800BaseSetting = _base;
                        InfoCache.Cache.lh800BaseSetting.Change();//调用相应的事件进行后续处理
                        BaseSetting.save(_base);
                        InfoCache.Cache.IsUseSupplier.isSuccess = false;
                        InfoCache.Cache.IsUseSupplier.Change();//调用相应的事件进行后续处理

                        InfoCache.Cache.IsUseBuyer.isSuccess = false;
                        InfoCache.Cache.IsUseBuyer.Change();
                        #endregion

                        rbtnNoUseSupplier.Checked = true;
                        rbtnUseSupplier.Checked = false;
                        rbtnUseBuyer.Checked = false;
                        rbtnNoUseBuyer.Checked = true;
                        MyMessageBox.Show("已取消备料分拣授权");
                    }
                    else
                    {
                        MyMessageBox.Show("尚未授权备料分拣");
                    }
                }
            }
        }
        //取消授权-采购-分拣
        private void btnCancelBuyer_fx_Click(object sender, EventArgs e)
        {
            // The sorting counterpart of btnCancelBuyer_Click: it needs xt "P" and clears only the
            // buyer fields, keeping the supplier authorization.
            lh800SettingItem _base = InfoCache.Cache.lh800BaseSetting;
            if (_base != null)
            {
                if (_base.xt == "P")
                {
                    if (!string.IsNullOrEmpty(_base.BuyerKey))
                    {
                        _base.BuyerKey = "";
                        _base.BuyerName = "";
                        _base.IsUseBuyer = "0";
                        InfoCache.Cache.lh800BaseSetting = _base;
                        _base.Change();
                        BaseSetting.save(_base);
                        InfoCache.Cache.IsUseBuyer.isSuccess = false;
                        InfoCache.Cache.IsUseBuyer.Change();
                        rbtnUseBuyer.Checked = false;
                        rbtnNoUseBuyer.Checked = true;
                        MyMessageBox.Show("已取消采购分拣授权");
                    }
                    else
                    {
                        MyMessageBox.Show("尚未授权采购分拣");
                    }
                }
            }
        }
    }
}
