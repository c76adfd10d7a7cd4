using System;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.CarrierClass;
using GARVENEX.CommonObject;
using GARVENEX.GARVENEXManager;

namespace GARVENEX.OtherPlatform
{
    /// <summary>
    /// 其它平台出票：出票过程的消息，以及出票失败的PNR（可重新出票或移除）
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
            InfoCache.Cache.isFailedPnr.OnChange += isFailedPnr_OnChange;
            FormClosed += delegate
            {
                InfoCache.Cache.OtherPlatformTktInfo.OnChange -= OtherPlatformTktInfo_OnChange;
                InfoCache.Cache.isFailedPnr.OnChange -= isFailedPnr_OnChange;
            };
            Load += delegate { isFailedPnr_OnChange(InfoCache.Cache.isFailedPnr); };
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
