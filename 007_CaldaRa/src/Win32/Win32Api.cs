/*
 * Declares Win32 API entry points for platform invoke, grouped by native library. User32 covers
 * windows, messages, device contexts and the system menu, gdi32 covers font-family enumeration,
 * kernel32 covers loading and freeing libraries, and shell32 covers finding an executable. The
 * classes hold only constants and static extern methods, with no state.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CaldaRa.Win32 {
	public class USER32 {
		public const int  SW_HIDE = 0;
		public const int  SW_NORMAL = 1;

		/// <summary>
		/// LVM_GETHEADER is LVM_FIRST (0x1000) plus 31 and returns a list view's header control.
		/// </summary>
		public const uint LVM_GETHEADER = 0x101f;
		/// <summary>
		/// WM_COPYDATA goes with the COPYDATASTRUCT overload of SendMessage.
		/// </summary>
		public const uint WM_COPYDATA = 0x004A;
		/// <summary>
		/// SC_CLOSE with MF_BYCOMMAND, passed to RemoveMenu on a system menu handle, removes the
		/// Close command.
		/// </summary>
		public const uint SC_CLOSE = 0xF060;
		public const uint MF_BYCOMMAND = 0;

		[DllImport("user32")]
		public static extern bool IsIconic(IntPtr hWnd);

		/// <summary>
		/// Each device context obtained here must be given back with ReleaseDC.
		/// </summary>
		[DllImport("user32")]
		public static extern IntPtr GetDC(IntPtr hwnd);

		[DllImport("user32")]
		public static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);

		[DllImport("user32", CharSet=CharSet.Auto)]
		public static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("user32", CharSet=CharSet.Auto)]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32", CharSet=CharSet.Auto)]
		public static extern bool InvalidateRect(IntPtr hWnd, IntPtr lpRect,bool bErase);

		[DllImport("user32", CharSet=CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);

		[DllImport("user32", CharSet=CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, uint wParam, ref LVCOLUMN lParam);

		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error read the failure code after this call.
		/// </summary>
		[DllImport("user32", SetLastError=true)]
		public static extern uint SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

		[DllImport("user32", CharSet=CharSet.Auto)]
		public static extern bool GetClientRect(IntPtr hWnd, ref RECT lpRect); 

		[DllImport("user32")]
		public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		[DllImport("user32")]
		public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

		[DllImport("user32")]
		public static extern IntPtr GetForegroundWindow();

		/// <summary>
		/// nMaxCount should not exceed the StringBuilder's capacity.
		/// </summary>
		[DllImport("user32")]
		public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpStr, int nMaxCount);

		[DllImport("user32")]
		public static extern bool IsWindowVisible(IntPtr hWnd);

        /// <summary>
        /// A bRevert of 0 returns the window's menu copy for editing.
        /// </summary>
        [DllImport("user32")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

        [DllImport("user32")]
        public static extern uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);
	}

	public class GDI32 {
		/// <summary>
		/// The delegate is called back once per matching font during the call.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern int EnumFontFamiliesEx(IntPtr hdc, ref LOGFONT lpLogfont,
						EnumFontFamExProcDelegate lpEnumFontFamExProc, int lParam, uint dwFlags);
	}

	public class KERNEL32 {
		/// <summary>
		/// Each successful load should be matched by a FreeLibrary.
		/// </summary>
		[DllImport("kernel32")]
		public static extern int LoadLibrary(string lpLibFileName);

		[DllImport("kernel32")]
		public static extern bool FreeLibrary(int hLibModule);
	}

	public class SHELL32 {
		/// <summary>
		/// A return value greater than 32 means success, with the path placed in lpResult.
		/// </summary>
		[DllImport("shell32")]
		public static extern int FindExecutable(string lpFile, string lpDirectory, StringBuilder lpResult);
	}
}
