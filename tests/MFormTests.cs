/*
 * Checks that the window position and always-on-top survive a save and reload through Setting.cfg
 * in the program folder, and that either front-menu item toggles TopMost and both check marks. The
 * config file is deleted before and after, so leftovers from other runs can't affect the result.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace kurukuru.Tests
{
	public class MFormTests
	{
		[Fact]
		public void SettingsComeBackAtTheNextStart()
		{
			string cfg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting.cfg");
			File.Delete(cfg);
			try
			{
				using (Wired w = new Wired())
				{
					w.MF.Show();
					w.MF.Left = 150;
					w.MF.Top = 120;
					w.MF.Menu_Front.PerformClick();
					// Close raises Closing, which saves; the next Wired reloads the settings when
					// Show raises Load.
					w.MF.Close();
				}
				using (Wired w = new Wired())
				{
					w.MF.Show();
					Assert.Equal(150, w.MF.Left);
					Assert.Equal(120, w.MF.Top);
					Assert.True(w.MF.TopMost);
					Assert.True(w.MF.Menu_Front.Checked);
					Assert.True(w.MF.ContextMenu_Front.Checked);
				}
				// 最小化中は最後の通常表示の位置を保存する
				using (Wired w = new Wired())
				{
					w.MF.Left = 200;
					w.MF.Top = 180;
					w.MF.WindowState = FormWindowState.Minimized;
					w.MF.Left = -32000;
					w.MF.Top = -32000;
					// While the window is minimized at -32000, the save uses the last Normal
					// position, so 200,180 comes back on load.
					w.FI.SaveFile();
					w.FI.LoadFile();
					Assert.Equal(200, w.MF.Left);
					Assert.Equal(180, w.MF.Top);
				}
			}
			finally
			{
				File.Delete(cfg);
			}
		}

		[Fact]
		public void FrontTogglesTopMostWithBothCheckMarks()
		{
			using (Wired w = new Wired())
			{
				w.MF.Menu_Front.PerformClick();
				Assert.True(w.MF.TopMost);
				Assert.True(w.MF.Menu_Front.Checked);
				Assert.True(w.MF.ContextMenu_Front.Checked);

				w.MF.ContextMenu_Front.PerformClick();
				Assert.False(w.MF.TopMost);
				Assert.False(w.MF.Menu_Front.Checked);
				Assert.False(w.MF.ContextMenu_Front.Checked);
			}
		}
	}
}
