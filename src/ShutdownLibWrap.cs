/*
 * Ends the Windows session through ExitWindowsEx. On NT-family systems it first enables the
 * shutdown privilege on the current process token, since ExitWindowsEx needs it to shut down or
 * restart. Only ExitWindowsEx's result is returned to the caller.
 */
using System;
using System.Runtime.InteropServices;
/// <remarks>
/// ShutdownLibWrapはWindowsのシャットダウン・ログオフ・再起動を呼び出します。
/// </remarks>

namespace kurukuru
{
	public class ShutdownLibWrap
	{
		/// <summary>
		/// Mirrors the Win32 TOKEN_PRIVILEGES holding one LUID_AND_ATTRIBUTES; Pack = 1 puts Luid
		/// directly after Count with no padding.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct TokPriv1Luid
		{
			public int Count;
			public long Luid;
			public int Attr;
		}

		private const int TOKEN_QUERY = 0x08;
		private const int TOKEN_ADJUST_PRIVILEGES = 0x20;
		private const int SE_PRIVILEGE_ENABLED = 0x02;

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, ref IntPtr TokenHandle);

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool LookupPrivilegeValue(string lpSystemName, string lpName, ref long lpLuid);

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool AdjustTokenPrivileges(IntPtr TokenHandle, bool DisableAllPrivileges, ref TokPriv1Luid NewState, int BufferLength, IntPtr PreviousState, IntPtr ReturnLength);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool ExitWindowsEx(int uFlags, int dwReason);

		/// <summary>
		/// flags: 0 ログオフ, 2 再起動, 8 電源オフ, 4 を足すと強制実行
		/// </summary>
		public static bool DoExitWindows(int flags)
		{
			//NT系はシャットダウン特権を有効にする
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				IntPtr token = IntPtr.Zero;
				TokPriv1Luid tp;
				tp.Count = 1;
				tp.Luid = 0;
				tp.Attr = SE_PRIVILEGE_ENABLED;
				// The token is opened with adjust and query rights, 0x20 | 0x08 = 0x28.
				OpenProcessToken(System.Diagnostics.Process.GetCurrentProcess().Handle, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref token);
				LookupPrivilegeValue(null, "SeShutdownPrivilege", ref tp.Luid);
				// Enables just the one privilege in tp; the previous state isn't wanted, so the
				// buffer length is 0 and both out pointers are zero.
				AdjustTokenPrivileges(token, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
			}
			// Flags pass straight through: for example 8 + 4 = 12 is a forced power-off.
			return ExitWindowsEx(flags, 0);
		}
	}
}
