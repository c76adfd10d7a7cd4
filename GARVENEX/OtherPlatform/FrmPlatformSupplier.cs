using System;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.CarrierClass;
using GARVENEX.CarrierClass.Platform;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Objects;
using GARVENEX.GARVENEXManager;
using GARVENEX.MISATOR.Controls;

namespace GARVENEX.OtherPlatform
{
    /// <summary>
    /// 其它平台出票：窗口开着时每分钟取各平台的待出票订单并自动出票；出票过程的消息，以及出票失败的PNR（可重新出票或移除）
    /// </summary>
    public class FrmPlatformSupplier : Form
    {
        private static FrmPlatformSupplier instance;

        public static FrmPlatformSupplier Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                    instance = new FrmPlatformSupplier();
                return instance;
            }
        }

        private readonly ListBox lstMsg = new ListBox { Dock = DockStyle.Top, Height = 160, HorizontalScrollbar = true };
        private readonly Timer timerGetOrders = new Timer { Interval = 60000 };
        private readonly DataGridView dgvFailed = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        private FrmPlatformSupplier()
        {
            Text = "其它平台出票";
            Size = new Size(760, 480);
            StartPosition = FormStartPosition.CenterScreen;
            dgvFailed.Columns.Add("PNR", "PNR");
            dgvFailed.Columns.Add("PlatformCode", "平台");
            dgvFailed.Columns.Add("PlatformOrderNo", "平台订单号");
            dgvFailed.Columns.Add("B2BUser", "B2B账号");
            dgvFailed.Columns.Add("Error_msg", "失败原因");
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            Button btnRetry = new Button { Text = "重新出票", Width = 80 };
            Button btnRemove = new Button { Text = "移除", Width = 80 };
            bottom.Controls.AddRange(new Control[] { btnRetry, btnRemove });
            Controls.Add(dgvFailed);
            Controls.Add(bottom);
            Controls.Add(lstMsg);
            btnRetry.Click += btnRetry_Click;
            btnRemove.Click += btnRemove_Click;
            InfoCache.Cache.OtherPlatformTktInfo.OnChange += OtherPlatformTktInfo_OnChange;
            InfoCache.Cache.OtherPlatformOrder.OnChange += OtherPlatformTktInfo_OnChange;
            InfoCache.Cache.isFailedPnr.OnChange += isFailedPnr_OnChange;
            timerGetOrders.Tick += delegate { GetOrders(); };
            FormClosed += delegate
            {
                timerGetOrders.Stop();
                InfoCache.Cache.OtherPlatformTktInfo.OnChange -= OtherPlatformTktInfo_OnChange;
                InfoCache.Cache.OtherPlatformOrder.OnChange -= OtherPlatformTktInfo_OnChange;
                InfoCache.Cache.isFailedPnr.OnChange -= isFailedPnr_OnChange;
            };
            Load += delegate { isFailedPnr_OnChange(InfoCache.Cache.isFailedPnr); GetOrders(); timerGetOrders.Start(); };
        }

        /// <summary>
        /// 取设置了接口地址的平台的待出票订单；新订单按自动出票其他设置(航空公司的B2B账号、价格上下限)自动出票
        /// </summary>
        private void GetOrders()
        {
            foreach (PlatformInfo info in new PlatformInfo[] { InfoCache.Cache.PlatformY8Setting, InfoCache.Cache.PlatformB5Setting, InfoCache.Cache.PlatformJRSetting })
            {
                if (info == null || string.IsNullOrEmpty(info.Url))
                    continue;
                try
                {
                    PlatformBase p = info.Code == ENUM_PlatformCode.B5 ? new PlatformB5(info) : info.Code == ENUM_PlatformCode.JR ? (PlatformBase)new PlatformJR(info) : new PlatformY8(info);
                    foreach (PlatformOrder order in p.GetOrders())
                    {
                        if (!InfoCache.Cache.platNewOrderItem.Add(order))
                            continue;
                        InfoCache.Cache.OtherPlatformOrder.Info = "订单：" + order.orderNo + "(" + info.Code + ") " + order.SmallPnrNo + " " + order.passengers;
                        InfoCache.Cache.OtherPlatformOrder.Change();
                        PNRQueueInfo pqi = Supplier.GetQueueInfo(order, "begin");
                        if (pqi == null)
                        {
                            InfoCache.Cache.platNewOrderItem.Remove(order.orderNo);
                            InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + order.orderNo + "的航空公司" + order.airLineCode + "未设置B2B账号(自动出票其他设置)";
                            InfoCache.Cache.OtherPlatformTktInfo.Change();
                            continue;
                        }
                        pqi.PlatformCode = info.Code.ToString();
                        PNRProcessor.RunPNR(pqi);
                    }
                }
                catch (Exception ex)
                {
                    InfoCache.Cache.OtherPlatformTktInfo.Info = info.Code + "取订单失败：" + ex.Message;
                    InfoCache.Cache.OtherPlatformTktInfo.Change();
                }
            }
        }

        private void OtherPlatformTktInfo_OnChange(CommonItem item)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InfoChangeHandler(OtherPlatformTktInfo_OnChange), item);
                return;
            }
            lstMsg.Items.Insert(0, DateTime.Now.ToString("HH:mm:ss") + "  " + item.Info);
        }

        private void isFailedPnr_OnChange(CommonItem item)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InfoChangeHandler(isFailedPnr_OnChange), item);
                return;
            }
            dgvFailed.Rows.Clear();
            foreach (PNRQueueInfo pqi in InfoCache.Cache.isFailedPnr.runPNRItem.Values)
            {
                int i = dgvFailed.Rows.Add(pqi.PNR, pqi.PlatformCode, pqi.PlatformOrderNo, pqi.carrierUserBase == null ? "" : pqi.carrierUserBase.b2buser, pqi.Error_msg);
                dgvFailed.Rows[i].Tag = pqi;
            }
        }

        private PNRQueueInfo Selected()
        {
            return dgvFailed.CurrentRow == null ? null : dgvFailed.CurrentRow.Tag as PNRQueueInfo;
        }

        private void btnRetry_Click(object sender, EventArgs e)
        {
            PNRQueueInfo pqi = Selected();
            if (pqi == null)
                return;
            InfoCache.Cache.isFailedPnr.Remove(pqi.PNR);
            pqi.State = PNRState.Policy;
            pqi.Error_msg = "";
            PNRProcessor.RunPNR(pqi);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            PNRQueueInfo pqi = Selected();
            if (pqi != null)
                InfoCache.Cache.isFailedPnr.Remove(pqi.PNR);
        }
    }
}
