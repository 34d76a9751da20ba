/*
 * Exposes GetDocVersion from DorbeliaGetB2Info.dll through platform invoke. It takes a document
 * path marshalled as a UTF-16 string pointer and returns a double. The constructor does nothing.
 */
using System.Xml.XPath;
using System.Runtime.InteropServices;			// DLL use
using System.Windows.Forms;

namespace CaldaRa.B2
	{
	/// <summary>
	/// MhDocInfo の概要の説明です。
	/// </summary>
	public class DorbeliaB2DocInfo
		{

		#region DLL function

		//====================================================================
		// DLLの関数

		//----------------------------------------------------------------------
		// バージョン情報
		[DllImport("DorbeliaGetB2Info.dll", EntryPoint = "GetDocVersion")]
		public static extern double GetDocVersion([MarshalAs(UnmanagedType.LPWStr)] string pDocPath);

		#endregion

		public DorbeliaB2DocInfo()
			{
			}
		}
	}
