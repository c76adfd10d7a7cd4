/*
 * Shows a fixed-size dialog that asks for one text value per entry of a key-to-caption map and
 * hands the answers back through a callback. The public constructor stores the map. On Load each
 * entry becomes a 30-pixel row holding its caption, a colon and a text box tagged with the key.
 * Confirming, or closing the form any other way, gathers every tagged text box into a key-to-text
 * dictionary, passes it to ReturnValueAction if one is set, and ends with DialogResult OK.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GARVENEX.SolleLin.Controls
{
    public class FrmPrompt : Form
    {
        /// <summary>
        /// Keys become text box tags and result keys, and values are the captions, either a Bitmap
        /// or any object shown as text; only the Load handler reads it.
        /// </summary>
        Dictionary<string, object> keyAndTip;
        /// <summary>
        /// Called with the collected answers when the dialog confirms or closes, and skipped when
        /// left null.
        /// </summary>
        public Action<Dictionary<string, string>> ReturnValueAction;

        private System.ComponentModel.IContainer components = null;
        private Button btnConfirm;
        private Panel panel1;
        private Panel pnlContent;

        /// <summary>
        /// Only reachable through the public constructor, so the designer controls exist before the
        /// map is stored and before Load runs.
        /// </summary>
        private FrmPrompt()
        {
            InitializeComponent();
        }

        public FrmPrompt(Dictionary<string, object> keyAndTip)
            : this()
        {
            this.keyAndTip = keyAndTip;
        }

        private void FrmPrompt_Load(object sender, EventArgs e)
        {
            // With a null or empty map no rows are built, and the callback receives an empty
            // dictionary.
            if (keyAndTip != null && keyAndTip.Count > 0)
            {
                int i = 0;
                foreach (var item in keyAndTip)
                {
                    Panel panel = new Panel();
                    panel.Name = string.Format("panel{0}", i++);
                    panel.Tag = item.Key;
                    // Row height 30 matches the per-row growth of the form below, so the content
                    // panel's fill area gains exactly one row each time.
                    panel.Height = 30;
                    panel.Dock = DockStyle.Top;
                    int tmpRight = 0;
                    // Every value must be non-null, since GetType is called on it; only an exact
                    // Bitmap is shown as an image, and anything else is shown as text through
                    // ToString.
                    Type valueType = item.Value.GetType();
                    if (valueType == typeof(Bitmap))
                    {
                        PictureBox pictureBox = new PictureBox();
                        pictureBox.Top = 2;
                        pictureBox.Left = 10;
                        pictureBox.Height = 26;
                        pictureBox.Image = item.Value as Image;
                        pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                        panel.Controls.Add(pictureBox);
                        Label lb = new Label();
                        lb.Text = "：";
                        lb.Left = pictureBox.Right;
                        lb.Top = 10;
                        lb.AutoSize = true;
                        panel.Controls.Add(lb);
                        tmpRight = lb.Right;
                    }
                    else
                    {
                        Label lb = new Label();
                        lb.Text = item.Value.ToString();
                        lb.Left = 10;
                        lb.Top = 10;
                        lb.AutoSize = true;
                        // The 300-pixel cap keeps long captions from pushing the text box past the
                        // 448-pixel client width.
                        lb.MaximumSize = new Size(300, 30);
                        panel.Controls.Add(lb);
                        tmpRight = lb.Right;
                    }

                    Label lb2 = new Label();
                    lb2.Text = "：";
                    lb2.Left = tmpRight;
                    lb2.Top = 10;
                    lb2.AutoSize = true;
                    panel.Controls.Add(lb2);
                    #region 文本
                    TextBox tb = new TextBox();
                    // The confirm handler finds each text box by this Tag and uses it as the
                    // result key.
                    tb.Tag = item.Key;
                    // The text box starts 5 pixels past the colon, so its position follows the
                    // caption's width and can differ from row to row.
                    tb.Left = lb2.Right + 5;
                    tb.Top = 5;
                    panel.Controls.Add(tb);
                    #endregion
                    pnlContent.Controls.Add(panel);
                    // Each row adds its 30-pixel height to the form, so three keys grow the client
                    // height from 72 to 162.
                    Height += 30;
                }
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> resultDic = new Dictionary<string, string>();
            foreach (var ctl in pnlContent.Controls)
            {
                Panel panel = ctl as Panel;
                if (ctl != null)
                {
                    foreach (var item in panel.Controls)
                    {
                        // Only text boxes with a Tag count, so the caption labels and picture
                        // boxes in the same row are skipped.
                        var textBox = item as TextBox;
                        if (textBox != null && textBox.Tag != null)
                        {
                            string key = textBox.Tag.ToString();
                            // When a key repeats, the last text box wins.
                            if (resultDic.ContainsKey(key))
                            {
                                resultDic[key] = textBox.Text;
                            }
                            else
                            {
                                resultDic.Add(key, textBox.Text);
                            }
                        }
                    }
                }
            }
            if (ReturnValueAction != null)
            {
                ReturnValueAction(resultDic);
            }
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void FrmPrompt_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close, including the title-bar button, collects the values and sets OK, so the
            // caller never gets Cancel from this dialog.
            if (DialogResult != DialogResult.OK)
            {
                // Because btnConfirm_Click sets DialogResult to OK before the form closes, a close
                // started by the button skips this branch and the callback runs only once.
                btnConfirm_Click(sender, e);
            }
        }

        /// <summary>
        /// Disposes the designer container when one was created, then lets the base form release
        /// itself and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 448 by 72 client area with a 35-pixel bottom bar holding the confirm button
        /// and a content panel filling the remaining 37 pixels, which the Load handler grows row by
        /// row. AcceptButton makes Enter confirm, and the Load and FormClosing handlers are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnConfirm = new Button();
            this.panel1 = new Panel();
            this.pnlContent = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(361, 6);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 23);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnConfirm);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(448, 35);
            this.panel1.TabIndex = 1;
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Location = new Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new Size(448, 37);
            this.pnlContent.TabIndex = 2;
            // 
            // FrmPrompt
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(448, 72);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrompt";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.FrmPrompt_FormClosing);
            this.Load += new EventHandler(this.FrmPrompt_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
