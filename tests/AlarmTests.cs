/*
 * Drives the Alarm form through the wired main window and checks the status-bar text and the
 * session-end flags that reach ShutdownLibWrap. Output captures standard output so a test can
 * compare the "ExitWindows <flags>" line that DoExitWindows prints. Timers fire only while
 * PumpUntil pumps the message loop. Setting Menu_Alarm's check mark directly starts the 500 ms
 * checks without opening the Alarm form.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace kurukuru.Tests
{
	public class AlarmTests
	{
		//メインウィンドウのタイマー(500ms)を回す
		private static void PumpUntil(Func<bool> done)
		{
			// Gives up after 10 seconds, so a change that never happens fails the following assert
			// instead of hanging the run.
			DateTime end = DateTime.Now.AddSeconds(10);
			while(!done() && DateTime.Now < end)
			{
				// DoEvents lets the WinForms timer's Tick run on this thread; the short sleep
				// keeps the loop from spinning.
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		//スタブが標準出力に書いた内容
		private static string Output(Action run)
		{
			TextWriter stdout = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				run();
			}
			finally
			{
				// Restored in finally, so an action that throws doesn't leave Console redirected
				// for later tests.
				Console.SetOut(stdout);
			}
			// Trim drops WriteLine's newline, so a run that prints nothing compares equal to "".
			return output.ToString().Trim();
		}

		/// <summary>
		/// Picks comboBox1 index 2 and the seconds count, then the action; the assert fails if
		/// radio_inform still holds the check after another action was chosen.
		/// </summary>
		private static void SetTimer(Wired w, int seconds, RadioButton action)
		{
			w.AL.radioButton1.Checked = true;
			w.AL.comboBox1.SelectedIndex = 2;
			w.AL.numericUpDown4.Value = seconds;
			action.Checked = true;
			Assert.False(w.AL.radio_inform.Checked && action != w.AL.radio_inform);
		}

		[Fact]
		public void TimerCountsDownInTheStatusBar()
		{
			using (Wired w = new Wired())
			{
				SetTimer(w, 3, w.AL.radio_inform);
				w.MF.Menu_Alarm.Checked = true;
				PumpUntil(() => w.MF.BarTime.Text != "");
				// The first tick shows the full count of 3 s, and the next change shows 2 s.
				Assert.Equal("[お知らせ] 3 s", w.MF.BarTime.Text);
				PumpUntil(() => w.MF.BarTime.Text != "[お知らせ] 3 s");
				Assert.Equal("[お知らせ] 2 s", w.MF.BarTime.Text);
				w.MF.Menu_Alarm.Checked = false;
			}
		}

		[Fact]
		public void TimerAtZeroRunsTheForcedShutdown()
		{
			using (Wired w = new Wired())
			{
				SetTimer(w, 1, w.AL.radio_shutdown);
				w.AL.check_enforce.Checked = true;
				w.MF.Menu_Alarm.Checked = true;
				// Shutdown (8) plus the forced bit (4) gives 12, and the main form is expected to
				// be disposed afterwards.
				Assert.Equal("ExitWindows 12", Output(() => PumpUntil(() => w.MF.IsDisposed)));
				Assert.True(w.MF.IsDisposed);
			}
		}

		[Fact]
		public void AlarmRunsItsActionInThatMinuteAndNotBefore()
		{
			using (Wired w = new Wired())
			{
				w.AL.SetTime_Time.Value = new DateTime(2030, 1, 1, 12, 0, 0);
				w.AL.radio_logoff.Checked = true;
				w.MF.Menu_Alarm.Checked = true;

				// One second before 12:00 nothing is printed, and the bar shows the pending action
				// with a yy/MM/dd HH:mm time.
				Assert.Equal("", Output(() => w.AL.Alarm_Check(new DateTime(2030, 1, 1, 11, 59, 59))));
				Assert.Equal("[ログオフ] 30/01/01 12:00", w.MF.BarTime.Text);
				Assert.False(w.MF.IsDisposed);

				// 12:00:30 still lies within the set minute, so log-off (flag 0) runs and the
				// alarm's check mark is cleared.
				Assert.Equal("ExitWindows 0", Output(() => w.AL.Alarm_Check(new DateTime(2030, 1, 1, 12, 0, 30))));
				Assert.True(w.MF.IsDisposed);
				Assert.False(w.MF.Menu_Alarm.Checked);
			}
		}

		[Fact]
		public void AlarmMenuOpensTheSettingOrCancels()
		{
			using (Wired w = new Wired())
			{
				w.MF.Menu_Alarm.PerformClick();
				Assert.False(w.MF.Enabled);
				Assert.True(w.AL.Visible);

				w.MF.Menu_Alarm.Checked = true;
				w.MF.ContextMenu_Alarm.Checked = true;
				w.AL.TimeCount = 5;
				w.MF.BarTime.Text = "[お知らせ] 3 s";
				// The context item shares Menu_Alarm_Click, so cancelling from it clears both
				// marks and TimeCount; the bar text is cleared later by the next timer tick.
				w.MF.ContextMenu_Alarm.PerformClick();
				Assert.False(w.MF.Menu_Alarm.Checked);
				Assert.False(w.MF.ContextMenu_Alarm.Checked);
				Assert.Equal(0, w.AL.TimeCount);
				PumpUntil(() => w.MF.BarTime.Text == "");
				Assert.Equal("", w.MF.BarTime.Text);
			}
		}
	}
}
