/*
 * Checks for a hardware dongle. It first confirms that the native library sits beside the
 * executable, then configures the library and runs its serial check. CheckSecurity returns true
 * only when that check passes; a missing DLL, a failed check or any exception gives false.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace WordProcTool
{
	/// <summary>
	/// ドングル認証
	/// </summary>
	public sealed class DongleProtect
	{
		/// <summary>
		/// These are imported from the native DLL, and their string arguments are marshalled as
		/// ANSI strings.
		/// </summary>
		[DllImport("haspapi32.dll")]
		public static extern bool ChkKeySerialHaspVB([MarshalAs(UnmanagedType.LPStr)]string aplNo);

		[DllImport("haspapi32.dll")]
		public static extern void SetRegistoryKeyM2([MarshalAs(UnmanagedType.LPStr)]string aplNo);

		[DllImport("haspapi32.dll")]
		public static extern bool SetHaspNo([MarshalAs(UnmanagedType.I4)]int dongleNo);
		
		[DllImport("haspapi32.dll")]
		public static extern void ChangeApplication();

		// 実行ファイルと同一のパスにHaspAPI32.DLLがあることを確認後、実行ファイルに紐付いている
		// ハードウェアキーの存在チェックを行います。
		public static bool CheckSecurity()
		{
			try
			{
				// HaspAPI32.DLLの存在チェック
				string currentAppDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				string haspAPI32FilePath = Path.Combine(currentAppDir, "haspapi32.dll");
				if (!File.Exists(haspAPI32FilePath)) // 実行ファイルと同一のパスにHaspAPI32.DLLが存在するか
				{
					return false;
				}
				// 自社のドングルがついているかをチェック
                int aDongleNo = 1;
                // These three calls run before the serial check, in this order, with the fixed
                // dongle number, key path and application switch.
                SetHaspNo(aDongleNo);
                string keyPath = @"HKEY_LOCAL_MACHINE\Software\SOLDETRO\License";
                SetRegistoryKeyM2(keyPath);
                ChangeApplication();

                string aplNoLS70 = "LS70-B10009";

                if (!ChkKeySerialHaspVB(aplNoLS70))// ドングルが付いているか
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
	}
}
