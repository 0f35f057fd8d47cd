// Stand-in for src/ShutdownLibWrap.cs, compiled where the build is not on Windows.
// Windows' session end (ExitWindowsEx) can't be had here: DoExitWindows writes
// the flags it got on standard output and returns true, ending nothing.
using System;

namespace kurukuru
{
	public class ShutdownLibWrap
	{
		public static bool DoExitWindows(int flags)
		{
			// Writes the flags and returns true, unlike ExitWindowsEx, which ends the session.
			Console.WriteLine("ExitWindows " + flags);
			return true;
		}
	}
}
