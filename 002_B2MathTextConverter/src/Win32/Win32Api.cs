/*
 * P/Invoke declarations for user32 and shell32, with the structure, message and show-state values
 * used alongside them.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace B2MathTextConverter.Win32
{
	// WM_COPYDATA で送るデータ
	[StructLayout(LayoutKind.Sequential)]
	public struct COPYDATASTRUCT
	{
		public IntPtr dwData;
		/// <summary>
		/// Byte size of the block at lpData.
		/// </summary>
		public uint cbData;
		public IntPtr lpData;
	}

	// ShowWindow の表示状態
	public enum WindowShowStatus
	{
		SW_SHOWNORMAL = 1,
	}

	// ウィンドウメッセージ
	public enum WindowMessage : uint
	{
		WM_COPYDATA = 0x004A,
	}

	public class USER32
	{
		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32", SetLastError = true)]
		public static extern uint SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

		/// <summary>
		/// A bRevert of 0 returns the window's own copy of the menu, ready for editing.
		/// </summary>
		[DllImport("user32")]
		public static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

		[DllImport("user32")]
		public static extern uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);
	}

	public class SHELL32
	{
		/// <summary>
		/// Writes the associated executable's path into the caller-sized lpResult. No CharSet is
		/// set, so strings marshal as ANSI.
		/// </summary>
		[DllImport("shell32")]
		public static extern int FindExecutable(string lpFile, string lpDirectory, StringBuilder lpResult);
	}
}
