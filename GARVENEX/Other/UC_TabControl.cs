using GARVENEX.GARVENEXEtermControls;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GARVENEX.Other
{
	/// <summary>
	/// Tab control that, on one shortcut key, moves focus to the input box of the terminal panel on
	/// the selected tab.
	/// </summary>
	internal class UC_TabControl : TabControl
	{
		/// <summary>
		/// 获得光标
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// This key combination is always consumed, so base handling never sees it, even when
			// no terminal or input box is found.
			if (keyData == (Keys.Space | Keys.Control | Keys.RButton))
			{
				bool findEtermBlackbox = false;
				Control blackBox = null;
				// The selected tab must have at least one child control. Only the first child's
				// own children are searched, and only an exact EtermBlackBox type matches, not a
				// subclass.
				foreach (var item in this.SelectedTab.Controls[0].Controls)
				{
					Control p = (Control)item;
					if (p.GetType() == typeof(EtermBlackBox))
					{
						findEtermBlackbox = true;
						blackBox = p;
						break;
					}
				}
				if (findEtermBlackbox)
				{
					ExTextBox txtBox = null;
					// There is no break here, so if several ExTextBox controls are present the
					// last one wins.
					// The input box is in the first panel of the black screen's split container.
					foreach (var item in ((SplitContainer)blackBox.Controls[0]).Panel1.Controls)
					{
						Control p = (Control)item;
						if (p.GetType() == typeof(ExTextBox))
							txtBox = p as ExTextBox;
					}
					if (txtBox != null)
					{
						txtBox.Focus();
						// Focus comes first, so the box already holds focus when it handles the
						// same key combination passed on from here.
						txtBox.EnableKeyDownFromParent(new KeyEventArgs(Keys.Space | Keys.Control | Keys.RButton));
					}


				}
				return true;
			}
			else
				return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
