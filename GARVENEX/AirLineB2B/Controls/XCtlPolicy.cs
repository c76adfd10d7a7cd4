/*
 * Shows one fare policy as a column of read-only boxes and tells subscribers when the user picks
 * it. The caller sets Policy and PIndex before the control loads, because XCtlPolicy_Load copies
 * the policy's string fields into the boxes only once. A click on the control, any of its panels
 * or any of its text boxes goes through XCtlPolicy_Click, which raises SelectPolicyChanged with
 * the policy attached. SetSelected switches the radio and the highlight colours, and AddInsPay
 * adjusts the displayed pay amount.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace GARVENEX.AirLineB2B.Controls
{
  /// <summary>
  /// 航班策略
  /// </summary>
  public partial class XCtlPolicy : UserControl
  {
    /// <summary>
    /// Used only by XCtlPolicy_Load to build the radio caption, so changing it after load leaves
    /// the caption as it was.
    /// </summary>
    private int pIndex = 0;
    /// <summary>
    /// While this is null, every string property below returns "" instead of failing.
    /// </summary>
    private CarrierClass.PolicyData policy = null;
    /// <summary>
    /// Static, so every instance of the control shares this one font object.
    /// </summary>
    private static readonly Font policyFont = new Font("宋体", 9);

    /// <summary>
    /// Backing delegate for the explicit event accessors, which lets XCtlPolicy_Click invoke the
    /// handlers directly.
    /// </summary>
    private SelectPolicyChangeEventHandler dg;
    public event SelectPolicyChangeEventHandler SelectPolicyChanged
    {
      add { dg = (SelectPolicyChangeEventHandler)Delegate.Combine(dg, value); }
      remove { dg = (SelectPolicyChangeEventHandler)Delegate.Remove(dg, value); }
    }

    public XCtlPolicy()
    {
      InitializeComponent();
    }
    public CarrierClass.PolicyData Policy
    {
      get
      {
        return policy;
      }
      set
      {
        policy = value;
      }
    }
    /// <summary>
    /// Copied into the hidden lbPID label on load.
    /// </summary>
    public string PID
    {
      get
      {
        if (Policy != null)
          return Policy.policyid;
        return "";
      }
    }

    public int PIndex
    {
      get
      {
        return pIndex;
      }
      set
      {
        pIndex = value;
      }
    }
    public string Agent_rate
    {
      get
      {
        if (Policy != null)
          return Policy.agentrate;
        return "";
      }

    }
    public string TPrice
    {
      get
      {
        if (Policy != null)
          return Policy.allticket;
        return "";
      }
    }
    public string Tax
    {
      get
      {
        if (Policy != null)
          return Policy.alltax;
        return "";
      }
    }
    public string Agent_fee
    {
      get
      {
        if (Policy != null)
          return Policy.agentfee;
        return "";
      }
    }
    public string Pay
    {
      get
      {
        if (Policy != null)
          return Policy.payprice;
        return "";
      }
    }
    public string Contract
    {
      get
      {
        if (Policy != null)
          return Policy.ticketprice;
        return "";
      }
    }
    public string Remark
    {
      get
      {
        if (Policy != null)
          return Policy.note;
        return "";
      }
    }
    public bool GetSelected()
    {
      return radioButton1.Checked;
    }

    /// <summary>
    /// Parses the text currently in the box, not Policy.payprice, so each call adds again. For
    /// example, "1200" plus 30 gives "1230". An empty or non-numeric box makes Parse throw, and the
    /// catch leaves the text unchanged. A call made before load is overwritten when XCtlPolicy_Load
    /// sets the box from Pay.
    /// </summary>
    public void AddInsPay(decimal insPay)
    {
      try
      {
        txtPay.Text = (Decimal.Parse(txtPay.Text.Trim()) + insPay).ToString();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Both branches reapply the same font. Only the colours differ: pale yellow (255,255,204) when
    /// selected, and the designer's grey (239,239,239) otherwise.
    /// </summary>
    public void SetSelected(bool v)
    {
      radioButton1.Checked = v;

      if(radioButton1.Checked)
      {
        txtAgentFee.Font = policyFont;
        txtAgentRate.Font = policyFont;
        txtContract.Font = policyFont;
        txtTax.Font = policyFont;
        txtPay.Font = policyFont;
        txtTPrice.Font = policyFont;
        tbRemark.Font = policyFont;

        this.BackColor = Color.White;
        panel2.BackColor = Color.FromArgb(255, 255, 204);
        panel3.BackColor = Color.FromArgb(255, 255, 204);
        panel4.BackColor = Color.FromArgb(255, 255, 204);
        panel5.BackColor = Color.FromArgb(255, 255, 204);
        panel6.BackColor = Color.FromArgb(255, 255, 204);
        panel7.BackColor = Color.FromArgb(255, 255, 204);
        panel8.BackColor = Color.FromArgb(255, 255, 204);
        panel1.BackColor = Color.FromArgb(255, 255, 204);

        txtAgentFee.BackColor = Color.FromArgb(255, 255, 204);
        txtAgentRate.BackColor = Color.FromArgb(255, 255, 204);
        txtContract.BackColor = Color.FromArgb(255, 255, 204);
        txtTax.BackColor = Color.FromArgb(255, 255, 204);
        txtPay.BackColor = Color.FromArgb(255, 255, 204);
        txtTPrice.BackColor = Color.FromArgb(255, 255, 204);
        tbRemark.BackColor = Color.FromArgb(255, 255, 204);
        radioButton1.BackColor = Color.FromArgb(255, 255, 204);
        // Selecting through code also raises SelectPolicyChanged, so listeners hear about it;
        // deselecting raises nothing.
        XCtlPolicy_Click(null, null);
      }
      else
      {
        txtAgentFee.Font = policyFont;
        txtAgentRate.Font = policyFont;
        txtContract.Font = policyFont;
        txtTax.Font = policyFont;
        txtPay.Font = policyFont;
        txtTPrice.Font = policyFont;
        tbRemark.Font = policyFont;

        this.BackColor = Color.White;
        panel2.BackColor = Color.FromArgb(239, 239, 239);
        panel3.BackColor = Color.FromArgb(239, 239, 239);
        panel4.BackColor = Color.FromArgb(239, 239, 239);
        panel5.BackColor = Color.FromArgb(239, 239, 239);
        panel6.BackColor = Color.FromArgb(239, 239, 239);
        panel7.BackColor = Color.FromArgb(239, 239, 239);
        panel8.BackColor = Color.FromArgb(239, 239, 239);
        panel1.BackColor = Color.FromArgb(239, 239, 239);

        txtAgentFee.BackColor = Color.FromArgb(239, 239, 239);
        txtAgentRate.BackColor = Color.FromArgb(239, 239, 239);
        txtContract.BackColor = Color.FromArgb(239, 239, 239);
        txtTax.BackColor = Color.FromArgb(239, 239, 239);
        txtPay.BackColor = Color.FromArgb(239, 239, 239);
        txtTPrice.BackColor = Color.FromArgb(239, 239, 239);
        tbRemark.BackColor = Color.FromArgb(239, 239, 239);
        radioButton1.BackColor = Color.FromArgb(239, 239, 239);
      }
    }
    /// <summary>
    /// Ignores sender and e, so the direct calls with nulls behave the same as real clicks. The
    /// event always carries this control and its Policy, which may be null.
    /// </summary>
    private void XCtlPolicy_Click(object sender, EventArgs e)
    {
      if (this.dg != null)
        this.dg(this, new SelectPolicyEventArgs(this.Policy));
    }
    private void radioButton1_Click(object sender, EventArgs e)
    {
      // The click checks the radio and the flip unchecks it; the listener (XFrmSelPolicy) then
      // marks this panel selected and the others not.
      radioButton1.Checked = !radioButton1.Checked;
      XCtlPolicy_Click(null, null);
    }
    private void XCtlPolicy_Load(object sender, EventArgs e)
    {
      // For example, PIndex 2 gives the caption "策略 2".
      radioButton1.Text = "策略 " + Convert.ToString(PIndex);
      lbPID.Text = PID;
      // Each block trims the value, and if Trim throws, for instance on a null field inside
      // Policy, the untrimmed value is assigned instead.
      try
      {
        txtAgentFee.Text = Agent_fee.Trim();
      }
      catch
      {
        txtAgentFee.Text = Agent_fee;
      }
      try
      {
        txtAgentRate.Text = Agent_rate.Trim();
      }
      catch
      {
        txtAgentRate.Text = Agent_rate;
      }
      try
      {
        txtContract.Text = Contract.Trim();
      }
      catch
      {
        txtContract.Text = Contract;
      }
      try
      {
        txtTax.Text = Tax.Trim();
      }
      catch
      {
        txtTax.Text = Tax;
      }
      try
      {
        txtPay.Text = Pay.Trim();
      }
      catch
      {
        txtPay.Text = Pay;
      }
      try
      {
        txtTPrice.Text = TPrice.Trim();
      }
      catch
      {
        txtTPrice.Text = TPrice;
      }

      try
      {
        tbRemark.Text = Remark.Trim();
      }
      catch
      {
        tbRemark.Text = Remark;
      }

      // The remark box is 108 pixels wide, so the tooltip carries the full text for remarks too
      // long to show.
      try
      {
        toolTip1.SetToolTip(this.tbRemark, Remark.Trim());
      }
      catch 
      {
        toolTip1.SetToolTip(this.tbRemark, Remark);
      }
    }
  }

    /// <summary>
    /// Argument for SelectPolicyChanged; Policy is whatever the raising control held, including
    /// null.
    /// </summary>
    public class SelectPolicyEventArgs : EventArgs
    {
        private CarrierClass.PolicyData _policy;
        public CarrierClass.PolicyData Policy
        {
            get { return _policy; }
            set { _policy = value; }
        }
        public SelectPolicyEventArgs(CarrierClass.PolicyData policy)
        {
            _policy = policy;
        }
    }
}
