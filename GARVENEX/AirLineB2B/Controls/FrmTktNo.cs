/*
 * Shows the ticket records supplied through the public fields in a read-only grid, with order
 * number and PNR labels, and copies a row's ticket number to the clipboard when its image cell is
 * clicked. Callers must set tkts, orderNo and PNR before the form loads, because Load reads them
 * only once. A tip label shows hover hints and copy confirmations, and timerTips clears it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX;
using GARVENEX.CarrierClass;
using Carrier.Base;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Control;

namespace GARVENEX.AirLineB2B.Controls
{
    public partial class FrmTktNo : Form
    {
        public List<CommTktInfo> tkts = new List<CommTktInfo>();
        public string orderNo = string.Empty;
        public string PNR = string.Empty;
        public FrmTktNo()
        {
            InitializeComponent();
        }

        #region 页面加载事件 & 从机票中截取票号，删除前缀

        /// <summary>
        /// Builds a DataTable whose column names match the grid columns' DataPropertyName values,
        /// so binding fills the four text columns. The image copy column has no data property and
        /// keeps its designer image.
        /// </summary>
        private void FrmTktNo_Load(object sender, EventArgs e)
        {
            lblOrderNo.Text = string.Format("订单号：{0}", orderNo);
            lblPNR.Text = string.Format("PNR：{0}", PNR);
            DataTable dt = new DataTable();
            dt.Columns.Add("Seq");
            dt.Columns.Add("Name");
            dt.Columns.Add("ID");
            dt.Columns.Add("TktNo");

            foreach (CommTktInfo tkt in tkts)
            {
                DataRow dr = dt.NewRow();
                dr["Seq"] = tkt.seq;
                dr["Name"] = tkt.name;
                dr["ID"] = tkt.id;
                dr["TktNo"] = tkt.tktno;
                dt.Rows.Add(dr);
            }
            dt.AcceptChanges();
            gridTkt.DataSource = dt;
        }

        private void gridTkt_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex >= 0 skips clicks on the column header.
                if ((e.ColumnIndex == copyColumn.Index) && (e.RowIndex >= 0))
                {
                    if ((gridTkt.RowCount > 0) && (e.RowIndex < gridTkt.RowCount))
                    {
                        // A null cell value throws here; the catch below reports it.
                        string sboTktNo = gridTkt.Rows[e.RowIndex].Cells["tktno"].Value.ToString().Trim();
                        // When TKTLENTH is "0", the prefix is cut off. With a hyphen, the text
                        // after the first hyphen is kept, so "781-1234567890" gives i=4 and
                        // "1234567890". Without a hyphen, the last 10 characters are kept, so a
                        // 13-character number gives i=3. Under 10 characters with no hyphen leaves
                        // i at -1, and an error is shown instead. Other settings copy the trimmed
                        // value as is.
                        if (InfoCache.Cache.b2bBaseSetting.TKTLENTH == "0")
                        {
                            int i = sboTktNo.IndexOf("-");
                            if (i == -1)
                            {
                                if (sboTktNo.Length >= 10)
                                    i = sboTktNo.Length - 10;
                            }
                            else
                            {
                                i = i + 1;
                            }

                            if (i == -1)
                            {
                                MyMessageBox.Show("该机票的票号长度不足13位，无法从中截取票号，请谅解。", "提示：", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            sboTktNo = sboTktNo.Substring(i);
                        }
                        Clipboard.SetText(sboTktNo);
                        showTips("已复制票号：" + sboTktNo);
                    }

                }
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("复制票号失败：" + ex.Message, "提示：", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        /// <summary>
        /// 显示提示
        /// </summary>
        /// <param name="text"></param>
        private void showTips(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    showTips(text);
                }));
            }
            else
            {
                // The branch depends on the text. A copy confirmation shows blue for 3 s. A hint
                // containing the length wording shows red for 2 s, but only if no confirmation is
                // visible, so hovering cannot overwrite it early. Any other text, including the
                // timer's empty string, shows black and disables the timer.
                if (text.IndexOf("已复制") > -1)
                {
                    lblTips.Text = string.Format("{0}", text);
                    lblTips.ForeColor = Color.Blue;
                    timerTips.Interval = 3000;
                    timerTips.Enabled = true;
                    timerTips.Start();
                }
                else if (text.IndexOf("长度") > -1)
                {
                    if (lblTips.Text.IndexOf("已复制") == -1)
                    {
                        lblTips.Text = string.Format("{0}", text);
                        lblTips.ForeColor = Color.Red;
                        timerTips.Interval = 2000;
                        timerTips.Enabled = true;
                        timerTips.Start();
                    }
                }
                else
                {
                    lblTips.ForeColor = Color.Black;
                    lblTips.Text = text;
                    timerTips.Enabled = false;
                }
            }


        }

        /// <summary>
        /// The empty string reaches the else branch, which clears the label and disables the timer.
        /// </summary>
        private void timerTips_Tick(object sender, EventArgs e)
        {
            showTips("");
            timerTips.Enabled = false;
            timerTips.Stop();
        }

        /// <summary>
        /// The hint text follows the same TKTLENTH setting that decides whether gridTkt_CellClick
        /// trims the number.
        /// </summary>
        private void gridTkt_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == copyColumn.Index)
            {
                if (InfoCache.Cache.b2bBaseSetting.TKTLENTH == "0")
                {
                    showTips("鼠标左键单击复制票号，验证长度为10位或者包含垂线的后10位");
                }
                else
                {
                    showTips("鼠标左键单击复制票号，验证长度为13位");
                }
            }
        }




        #endregion
    }
}
