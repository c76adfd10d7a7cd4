/*
 * Base form that loads data before display and registers itself in shared InfoCache lists on load.
 * Each Show and ShowDialog overload calls DoSth first, so forms implementing IControlLoadData load
 * their data before OnLoad runs. These overloads hide the Form methods with new, so they run only
 * through an FHBaseForm-typed reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject.Interface;

namespace GARVENEX.CommonObject.BaseObj
{
	public class FHBaseForm : Form
	{
		private Image headerIcon;
		private Size iconSize;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void DoSth()
		{
			// Loading is optional and depends only on whether the derived form implements the
			// interface.
			if (this is IControlLoadData)
			{
				((IControlLoadData)this).LoadDataWhenControlLoaded();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
			if (this is IControlReset)
			{
				IControlReset control = (IControlReset)this;
				// The Contains check keeps each form in the list at most once.
				if (!InfoCache.ResetCacheControls.Contains(control))
				{
					InfoCache.ResetCacheControls.Add(control);
				}
			}
			if (this is IControlCloudData)
			{
				IControlCloudData control2 = (IControlCloudData)this;
				if (!InfoCache.CloudDataCacheControls.Contains(control2))
				{
					InfoCache.CloudDataCacheControls.Add(control2);
				}
			}
			base.OnLoad(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public new void Show()
		{
			try
			{
				DoSth();
				base.Show();
			}
			catch (Exception ex)
			{
				// A failure in DoSth skips base.Show, so the form is not displayed.
				MyMessageBox.Show(ex.ToString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public new void Show(IWin32Window owner)
		{
			try
			{
				DoSth();
				base.Show(owner);
			}
			catch (Exception ex)
			{
				MyMessageBox.Show(ex.ToString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public new DialogResult ShowDialog()
		{
			try
			{
				DoSth();
			}
			catch (Exception ex)
			{
				MyMessageBox.Show(ex.ToString());
			}
			// This call sits outside the try, so the dialog still opens after a load failure.
			return base.ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			try
			{
				DoSth();
			}
			catch (Exception ex)
			{
				MyMessageBox.Show(ex.ToString());
			}
			return base.ShowDialog(owner);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FHBaseForm));
			SuspendLayout();
			ClientSize = new Size(284, 262);
			Icon = (Icon)componentResourceManager.GetObject(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(980));
			Name = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2118);
			ResumeLayout(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FHBaseForm()
		{
			headerIcon = null;
			iconSize = new Size(20, 20);
		}
	}
}
