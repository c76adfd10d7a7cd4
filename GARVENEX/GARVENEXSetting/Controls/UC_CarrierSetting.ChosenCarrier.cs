/*
 * When a row in the all-carriers grid is clicked, this code filters the loaded users down to that
 * carrier into the info grid and then adjusts which setting inputs suit that carrier. InitSetting
 * first disables or hides the link fields, both panels and info-grid column 7. It then re-enables
 * only what the carrier's branch calls for, so switching carriers never carries over earlier
 * choices.
 */
namespace GARVENEX.GARVENEXSetting.Controls
{
    using GARVENEX.CommonObject.BaseObj;
    using GARVENEX.CommonObject.Interface;
    using GARVENEX.GARVENEXSetting.DB;
    using Carrier.Base;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class UC_CarrierSetting : FHBaseUserControl, IControlReset
    {
        private void dgvAllCarrier_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row or the row-header column report -1 and are ignored.
            if ((e.ColumnIndex != -1) && (e.RowIndex != -1))
            {
                ComboxItem dataBoundItem = (ComboxItem)this.dgvAllCarrier.Rows[e.RowIndex].DataBoundItem;
                string carrierCode = dataBoundItem.comboxVlaue;
                // If userList is null or empty, the info grid keeps its previous data source, but
                // the settings are still reset for the new carrier.
                if ((this.userList != null) && (this.userList.Count > 0))
                {
                    this.dgvCarrierInfo.DataSource = this.userList.FindAll(delegate (CarrierUsers s) {
                        return s.carrier == carrierCode;
                    });
                }
                this.InitSetting(carrierCode);
            }
        }

        private void InitSetting(string carrierCode)
        {
            this.txtLinkPhone.Enabled = false;
            this.txtLinkMan.Enabled = false;
            this.panelCZSetting.Visible = false;
            this.panelExt1.Visible = false;
            this.initCarrierInfoData(this.dgvCarrierInfo);
            // Column 7 is hidden by default; only the FM branch shows it again.
            this.dgvCarrierInfo.Columns[7].Visible = false;

            // This is an if/else chain. A carrier in either support list enables both link fields
            // and skips the FM, ZH and CZ/3U branches, even if its code is one of those. The lists
            // are matched against the uppercased code, while the literal codes compare ignoring
            // case, so "zh" still matches ZH.
            if (SystemSettings.yeePaySupportCarrier.Contains(carrierCode.ToUpper())
            || SystemSettings.chinaPNRSupportCarrier.Contains(carrierCode.ToUpper()))
            {
                this.txtLinkPhone.Enabled = true;
                this.txtLinkMan.Enabled = true;
            }
            else if ("FM".Equals(carrierCode, StringComparison.OrdinalIgnoreCase))
            {
                this.dgvCarrierInfo.Columns[7].Visible = true;
                this.panelExt1.Visible = true;
            }
            else if ("ZH".Equals(carrierCode, StringComparison.OrdinalIgnoreCase))
            {
                this.txtLinkPhone.Enabled = true;
                this.panelCZSetting.Visible = true;
            }
            else if ("CZ".Equals(carrierCode, StringComparison.OrdinalIgnoreCase) || "3U".Equals(carrierCode, StringComparison.OrdinalIgnoreCase))
            {
                this.txtLinkPhone.Enabled = true;
            }

            // This check is separate from the chain above. The VIP code label and box are shown
            // for every carrier not in this list.
            if (SystemSettings.NotSupportVipCodeCarrierList.Contains(carrierCode.ToUpper()))
            {
                this.lblvipcode.Visible = false;
                this.txtvipcode.Visible = false;
            }
            else
            {
                this.lblvipcode.Visible = true;
                this.txtvipcode.Visible = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
