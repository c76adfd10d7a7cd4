/*
 * Runs a terminal-style command screen as one shared control: it hosts an EtermBlackBox, turns its
 * key events into commands for CommandProcessor, and writes each reply back into the box. Key
 * events set the command list on the shared InfoCache.Cache.screenBlackItem, run it, and record it
 * in a history list that the up and down keys walk. Replies come back through that item's
 * OnChange, which moves to the UI thread before appending. Batch keys look up stored content and
 * run multi-line batches on a worker thread, which waits on InfoCache.Cache.isCmdRunning between
 * commands; the flag is cleared when a reply is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using GARVENEX.CommonFunction;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Interface;
using GARVENEX.CommonObject.ReflectionInterface;
using GARVENEX.GARVENEXEtermControls;

using GARVENEX.GARVENEXManager;
using GARVENEX.GARVENEXSetting;
using GARVENEX.GARVENEXSetting.Interface;
using GARVENEX.GARVENEXSetting.OP;

namespace GARVENEX.CommandQuery.Controls
{
	/// <summary>
	/// 黑屏窗口
	/// </summary>
	public class ScreenBlack : UserControl, IControlReset
	{
		#region 单例实例
		private static ScreenBlack _instance;

		/// <summary>
		/// 单例实例
		/// </summary>
		public static ScreenBlack Instance
		{
			get
			{
				// A disposed instance is replaced by a new one, whose constructor subscribes to
				// the cache events again.
				if (_instance == null || _instance.IsDisposed)
					_instance = new ScreenBlack();
				return _instance;
			}
		}
		#endregion

		private TextBox blackTextBox;

		/// <summary>
		/// 命令数组
		/// </summary>
		private ArrayList cmdArray = new ArrayList();

		/// <summary>
		/// 命令下标
		/// </summary>
		private int cmdIndex;

		/// <summary>
		/// 命令前的标记
		/// </summary>
		private bool cmdTag;

		/// <summary>
		/// 黑屏菜单
		/// </summary>
		private ContextMenuStrip cmsBlack;

		private System.ComponentModel.IContainer components = null;

		public EtermBlackBox richTextBoxBlackScreen;

		private static string tagCommand;
		private static readonly object batchCmdLock = new object();
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem tsmiCopy;
		private ToolStripMenuItem tsmiCut;
		private ToolStripMenuItem tsmiPaste;
		private ToolStripMenuItem 键盘设定kToolStripMenuItem;
		private ToolStripMenuItem 配置设定PToolStripMenuItem;
		private ToolStripMenuItem 批处理设定BToolStripMenuItem;
		private ToolStripMenuItem 字体颜色设定FToolStripMenuItem;

		/// <summary>
		/// 构造函数
		/// </summary>
		private ScreenBlack()
		{
			this.InitializeComponent();

			// tagCommand is static, so all instances share this prompt. It is put before echoed
			// commands and removed again from batch lines.
			tagCommand = EtermBlackBox.strPrompt;
			// This replaces the value of 1 set in InitializeComponent, so one wheel notch scrolls
			// three lines.
			richTextBoxBlackScreen.MouseWheelLineCount = 3;

			// The cache events hold delegates to this instance, which is why Dispose removes both
			// handlers.
			InfoCache.Cache.fontColorItem.OnChange += new InfoChangeHandler(this.reLoadFontAndColor);
			InfoCache.Cache.screenBlackItem.OnChange += new InfoChangeHandler(this.screenBlackItem_OnChange);
			richTextBoxBlackScreen.OnKeyDownEvent += new EtermBlackBox.OnKeyDownEventHandler(this.richTextBoxBlackScreen_OnKeyDownEvent);
			richTextBoxBlackScreen.OnMouseEvent += new MouseEventHandler(this.richTextBoxBlackScreen_OnMouseEvent);
		}

		/// <summary>
		/// 快捷菜单设置点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CmsBlackSetting_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
				// The Tag text of the clicked item is read as a SysSettingEnum name, and the
				// matching settings page is opened. Any exception from this is swallowed, so the
				// click then does nothing.
				SysSettingEnum sysSettingType = GARVENEX.CommonFunction.PrireRaEnum.ReturnEnumTypeByName<SysSettingEnum>(tsmi.Tag.ToString());
				SysSetting.Instance.Show(sysSettingType);
			}
			catch
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removing a newly built delegate works because delegates compare equal when their
				// target and method match.
				InfoCache.Cache.fontColorItem.OnChange -= new InfoChangeHandler(this.reLoadFontAndColor);
				InfoCache.Cache.screenBlackItem.OnChange -= new InfoChangeHandler(this.screenBlackItem_OnChange);
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.richTextBoxBlackScreen = new GARVENEX.GARVENEXEtermControls.EtermBlackBox();
            this.cmsBlack = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.配置设定PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.键盘设定kToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.批处理设定BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.字体颜色设定FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsBlack.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBoxBlackScreen
            // 
            this.richTextBoxBlackScreen.BackColor = System.Drawing.SystemColors.InfoText;
            this.richTextBoxBlackScreen.BackColorEx = System.Drawing.Color.Black;
            this.richTextBoxBlackScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxBlackScreen.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBoxBlackScreen.FontEx = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBoxBlackScreen.ForeColor = System.Drawing.Color.Lime;
            this.richTextBoxBlackScreen.ForeColorEx = System.Drawing.Color.Lime;
            this.richTextBoxBlackScreen.HistroyCommandBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.richTextBoxBlackScreen.HistroyCommandFontColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(206)))), ((int)(((byte)(95)))));
            this.richTextBoxBlackScreen.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxBlackScreen.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.richTextBoxBlackScreen.MouseWheelLineCount = 1;
            this.richTextBoxBlackScreen.Name = "richTextBoxBlackScreen";
            this.richTextBoxBlackScreen.Size = new System.Drawing.Size(716, 405);
            this.richTextBoxBlackScreen.TabIndex = 0;
            this.richTextBoxBlackScreen.Tag = "";
            // 
            // cmsBlack
            // 
            this.cmsBlack.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopy,
            this.tsmiCut,
            this.tsmiPaste,
            this.toolStripSeparator1,
            this.toolStripMenuItem1,
            this.配置设定PToolStripMenuItem,
            this.键盘设定kToolStripMenuItem,
            this.批处理设定BToolStripMenuItem,
            this.字体颜色设定FToolStripMenuItem});
            this.cmsBlack.Name = "cmsBlack";
            this.cmsBlack.Size = new System.Drawing.Size(161, 208);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Enabled = false;
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Size = new System.Drawing.Size(160, 22);
            this.tsmiCopy.Text = "复制";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiCut
            // 
            this.tsmiCut.Enabled = false;
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.Size = new System.Drawing.Size(160, 22);
            this.tsmiCut.Text = "剪切";
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Enabled = false;
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.Size = new System.Drawing.Size(160, 22);
            this.tsmiPaste.Text = "粘贴(不允许用)";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem1.Text = "更多快捷设定";
            // 
            // 配置设定PToolStripMenuItem
            // 
            this.配置设定PToolStripMenuItem.Name = "配置设定PToolStripMenuItem";
            this.配置设定PToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.配置设定PToolStripMenuItem.Tag = "ZhouXJF";
            this.配置设定PToolStripMenuItem.Text = "更多快捷设定";
            this.配置设定PToolStripMenuItem.Click += new System.EventHandler(this.CmsBlackSetting_Click);
            // 
            // 键盘设定kToolStripMenuItem
            // 
            this.键盘设定kToolStripMenuItem.Name = "键盘设定kToolStripMenuItem";
            this.键盘设定kToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.键盘设定kToolStripMenuItem.Tag = "FontColorKeySet";
            this.键盘设定kToolStripMenuItem.Text = "快捷命令设置";
            this.键盘设定kToolStripMenuItem.Click += new System.EventHandler(this.CmsBlackSetting_Click);
            // 
            // 批处理设定BToolStripMenuItem
            // 
            this.批处理设定BToolStripMenuItem.Name = "批处理设定BToolStripMenuItem";
            this.批处理设定BToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.批处理设定BToolStripMenuItem.Tag = "BlackBatchSetting";
            this.批处理设定BToolStripMenuItem.Text = "批处理设定";
            this.批处理设定BToolStripMenuItem.Click += new System.EventHandler(this.CmsBlackSetting_Click);
            // 
            // 字体颜色设定FToolStripMenuItem
            // 
            this.字体颜色设定FToolStripMenuItem.Name = "字体颜色设定FToolStripMenuItem";
            this.字体颜色设定FToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.字体颜色设定FToolStripMenuItem.Tag = "FontColorSet";
            this.字体颜色设定FToolStripMenuItem.Text = "字体颜色设定";
            this.字体颜色设定FToolStripMenuItem.Click += new System.EventHandler(this.CmsBlackSetting_Click);
            // 
            // ScreenBlack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(1F, 2F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.richTextBoxBlackScreen);
            this.Font = new System.Drawing.Font("Verdana", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.Name = "ScreenBlack";
            this.Size = new System.Drawing.Size(716, 405);
            this.Load += new System.EventHandler(this.ScreenBlack_Load);
            this.cmsBlack.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// 刷新颜色和字体
		/// </summary>
		private void RefreshFontColor()
		{
			try
			{
				// If any assignment throws, the empty catch leaves the values that were set before
				// it.
				richTextBoxBlackScreen.ForeColorEx = InfoCache.Cache.fontColorItem.Color;
				richTextBoxBlackScreen.FontEx = InfoCache.Cache.fontColorItem.Font;
				richTextBoxBlackScreen.BackColorEx = InfoCache.Cache.fontColorItem.BgColor;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 重置字体和颜色
		/// </summary>
		/// <param name="infoItem"></param>
		public void reLoadFontAndColor(CommonItem infoItem)
		{
			RefreshFontColor();
		}

		/// <summary>
		/// 重新鉴权
		/// </summary>
		private void ReLoging()
		{
			try
			{
				// Clearing the flag lets a batch worker waiting in runCommand go on.
				InfoCache.Cache.isCmdRunning = false;
				InfoCache.Cache.needSetAccount.Change();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 退出后重置FHServer将需要重置控件特殊处理
		/// </summary>
		public void Reset4FHLogout()
		{
			// Clears the history and draws a fresh prompt, as ScreenBlack_Load does.
			this.cmdArray = new ArrayList();
			this.cmdIndex = 0;
			this.cmdTag = false;
			richTextBoxBlackScreen.AppendText("", tagCommand);
			richTextBoxBlackScreen.ReInitPosition();
		}

		/// <summary>
		/// 退出后重置PidServer将需要重置控件特殊处理
		/// </summary>
		public void Reset4PidLogout()
		{
		}

		private void richTextBoxBlackScreen_OnKeyDownEvent(EventClass eventType, string Cmd)
		{
			if (eventType == EventClass.ExcuteCommand)
			{
				// The shared item gets a new list holding only this command, with line breaks
				// removed. The history keeps only the trimmed text.
				InfoCache.Cache.screenBlackItem.Cmd = new List<string>();
				InfoCache.Cache.screenBlackItem.Cmd.Add(Cmd.Trim().Replace("\r\n", ""));
				CommandProcessor.RunCommand(InfoCache.Cache.screenBlackItem);
				this.cmdArray.Add(Cmd.Trim());
				// The index points at the newest entry and cmdTag is false, so the first Up shows
				// that entry without stepping back. With history [A,B,C], Up shows C, then B, then
				// A, then wraps to C.
				this.cmdIndex = this.cmdArray.Count - 1;
				this.cmdTag = false;
			}
			else if (eventType == EventClass.UpCommand)
			{
				if (this.cmdArray.Count != 0)
				{
					if (this.cmdTag)
					{
						this.cmdIndex--;
						if (this.cmdIndex < 0)
						{
							this.cmdIndex = this.cmdArray.Count - 1;
						}
					}
					this.cmdTag = true;
					richTextBoxBlackScreen.AppendTextWithoutExecuteCommand(this.cmdArray[this.cmdIndex].ToString());
				}
			}
			else if (eventType == EventClass.DownCommand)
			{
				if (this.cmdArray.Count != 0)
				{
					this.cmdTag = true;

					// Down always steps forward. Right after C runs (index 2), Down wraps to 0 and
					// shows A.
					this.cmdIndex++;
					if (this.cmdIndex > this.cmdArray.Count - 1)
					{
						this.cmdIndex = 0;
					}
					richTextBoxBlackScreen.AppendTextWithoutExecuteCommand(this.cmdArray[this.cmdIndex].ToString());
				}
			}
			else if (eventType == EventClass.PNCommand)
			{
				// PN and PB send fixed commands and are not added to the history.
				List<string> PNCmd = new List<string>();
				PNCmd.Add("PN");
				InfoCache.Cache.screenBlackItem.Cmd = PNCmd;
				CommandProcessor.RunCommand(InfoCache.Cache.screenBlackItem);
			}
			else if (eventType == EventClass.PBCommand)
			{
				List<string> PBCmd = new List<string>();
				PBCmd.Add("PB");
				InfoCache.Cache.screenBlackItem.Cmd = PBCmd;
				CommandProcessor.RunCommand(InfoCache.Cache.screenBlackItem);
			}
			else if (eventType == EventClass.BatchCommand)
			{
				this.runBatchCommand(Cmd);
			}
		}

		private void richTextBoxBlackScreen_OnMouseEvent(object sender, MouseEventArgs e)
		{
			// Copy and Cut are enabled only when text is selected, and Paste only when the
			// clipboard holds text.
			blackTextBox = (TextBox)sender;
			if (string.IsNullOrEmpty(blackTextBox.SelectedText))
			{
				cmsBlack.Items["tsmiCopy"].Enabled = false;
				cmsBlack.Items["tsmiCut"].Enabled = false;
			}
			else
			{
				cmsBlack.Items["tsmiCopy"].Enabled = true;
				cmsBlack.Items["tsmiCut"].Enabled = true;
			}

			if (string.IsNullOrEmpty(System.Windows.Forms.Clipboard.GetText()))
				cmsBlack.Items["tsmiPaste"].Enabled = false;
			else
				cmsBlack.Items["tsmiPaste"].Enabled = true;

			cmsBlack.Show(e.X, e.Y);
		}

		private void runBatchCommand(string Cmd)
		{
			// Without a login, the batch is dropped, the shared command list is emptied, and
			// re-authentication is started.
			if (!InfoCache.Cache.PidLoginItem.IsLogin)
			{
				InfoCache.Cache.screenBlackItem.Cmd = new List<string>();
				ReLoging();
				return;
			}
			// Ctrl with a digit gives the key name "D1"; its batch is stored under "Ⓘ1ⓣ".
			string cm = BlackBatchKeyOP.GetBatchContent(Regex.Replace(Cmd, @"^D(\d)$", "Ⓘ$1ⓣ"));

			// "@@" in stored content becomes the prompt, which runCommand removes again from each
			// line.
			cm = cm.Replace("@@", ScreenBlack.tagCommand);
			// Only multi-line content (lines end in Environment.NewLine, as the page's text box and
			// the built-ins write them) is executed, on a worker thread. Single-line content is
			// inserted at the cursor without running.
			if (cm.Contains(Environment.NewLine))
			{
				// StringSplitOptions.None keeps empty entries. The last entry is inserted, not
				// run. "A⏎B⏎" splits to [A,B,""]: it runs A and B and inserts nothing. "A⏎B" runs
				// A and inserts B at the cursor.
				string[] command = cm.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
				Thread th = new Thread(new ParameterizedThreadStart(this.runCommand));
				th.Start(command);
			}
			else
			{
				richTextBoxBlackScreen.AppendTextByCursor(cm);
			}
		}

		private void runCommand(object command)
		{
			string[] commands = (string[])command;
			for (int i = 0; i < commands.Length - 1; i++)
			{
				if (!string.IsNullOrEmpty(commands[i]))
				{
					// The lock makes the check and set of isCmdRunning a single step between batch
					// threads. The loop sleeps in 100 ms steps until the flag is cleared by
					// screenBlackItem_OnChange or ReLoging.
					lock (batchCmdLock)
					{
						while (InfoCache.Cache.isCmdRunning)
						{
							Thread.Sleep(100);
						}
						InfoCache.Cache.isCmdRunning = true;
					}
					List<string> Cmd = new List<string>();
					// The prompt and line breaks are removed before trimming, so each line is sent
					// as bare command text.
					Cmd.Add(commands[i].Replace(tagCommand, "").Replace("\r\n", "").Trim());
					InfoCache.Cache.screenBlackItem.Cmd = Cmd;

					CommandProcessor.RunCommand(InfoCache.Cache.screenBlackItem);
				}
			}

			if (!string.IsNullOrEmpty(commands[commands.Length - 1]))
				this.Invoke(new MethodInvoker(delegate { richTextBoxBlackScreen.AppendTextByCursor(commands[commands.Length - 1]); }));
		}

		private void ScreenBlack_Load(object sender, EventArgs e)
		{
			RefreshFontColor();
			richTextBoxBlackScreen.AppendText("", tagCommand);
			richTextBoxBlackScreen.ReInitPosition();
			
			// Registers this control only once, even if Load runs again.
			if (!InfoCache.ResetCacheControls.Contains(this))
				InfoCache.ResetCacheControls.Add(this);
		}

		private delegate void OnchangeDelegate(CommonItem infoItem);

		private void screenBlackItem_OnChange(CommonItem infoItem)
		{
			// Invoke calls this method again on the UI thread and waits for it to finish.
			if (InvokeRequired)
				this.Invoke(new OnchangeDelegate(this.screenBlackItem_OnChange), infoItem);
			else
			{
                if (InfoCache.Cache.screenBlackItem.Cmd != null && !string.IsNullOrEmpty(InfoCache.Cache.screenBlackItem.Cmd[0]))
                {
                    string cAppendText;
                    string cTag = string.Empty;
                    infoItem.Info = BlackCmdOP.DealRTKTResult(infoItem.Info);
                    // The reply's "> " markers become line breaks, and a leading break is dropped.
                    infoItem.Info = infoItem.Info.Replace("> ", "\r\n");
                    if (infoItem.Info.StartsWith("\r\n"))
                        infoItem.Info = infoItem.Info.Substring(2);
                    Regex reg = new Regex(ICommon.PROMPT_PATTERN);
                    // Text matching PROMPT_PATTERN is removed and trailing whitespace trimmed, so
                    // an empty result means the reply had no content.
                    string str_new = reg.Replace(infoItem.Info, "").TrimEnd();
                    // Each pass halves runs of blank lines, for at most ten passes. For example,
                    // four line breaks in a row become two, then one.
                    for (int i = 10; str_new.Contains("\r\n\r\n") && i-- > 0; str_new = str_new.Replace("\r\n\r\n", "\r\n")) ;
                    if (this.cmdArray != null && this.cmdArray.Count > 0)
                        cTag = ScreenBlack.tagCommand + this.cmdArray[this.cmdArray.Count - 1] + "\r\n";
                    if (string.IsNullOrEmpty(str_new))
                    {
                        // An empty reply echoes only the prompt and the sent command. Otherwise
                        // the cleaned reply follows on a new line.
                        cAppendText = "\r\n" + ScreenBlack.tagCommand + InfoCache.Cache.screenBlackItem.Cmd[0].Replace("> ", "\r\n");
                        cTag += ScreenBlack.tagCommand;
                    }
                    else
                    {
                        cAppendText = "\r\n" + ScreenBlack.tagCommand + InfoCache.Cache.screenBlackItem.Cmd[0].Replace("> ", "\r\n") + "\r\n" + str_new;
                        cTag += str_new + "\r\n" + ScreenBlack.tagCommand;
                    }

                    // Clearing the flag lets a batch worker waiting in runCommand send its next
                    // line.
                    InfoCache.Cache.isCmdRunning = false;
                    richTextBoxBlackScreen.AppendText(cAppendText, cTag);
                    richTextBoxBlackScreen.ReInitPosition();
                }
			}
		}

		private void tsmiCopy_Click(object sender, EventArgs e)
		{
			Clipboard.SetText(blackTextBox.SelectedText);
			//复制完必须去掉选择，因为我们实现的黑屏本质上是一个整体的被选择块，否则复制完再次操作会出错
			blackTextBox.SelectionLength = 0;
		}

		private void tsmiCut_Click(object sender, EventArgs e)
		{
			// This copies the selection to the clipboard and leaves the text box unchanged.
			System.Windows.Forms.Clipboard.SetText(this.blackTextBox.SelectedText);
		}

		private void tsmiPaste_Click(object sender, EventArgs e)
		{
		}
	}
}
