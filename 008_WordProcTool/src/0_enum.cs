/*
 * Declares enums for overwrite-confirmation results and for the stages of fetching or updating web
 * information, plus structs, a callback delegate and font-type flags for marshalling Win32 font
 * enumeration.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LOGFONT = CaldaRa.Win32.LOGFONT;
using NEWTEXTMETRIC = CaldaRa.Win32.NEWTEXTMETRIC;

namespace WordProcTool {
	// Word の文書を上書き保存する時の結果
	public enum OverWriteDialogResult {
		None, Yes, All, No, Cancel
	};
}

namespace WordProcTool.Configuration {
	// ウェブ情報を取得・更新する時の処理内容
	public enum OperationKind {
		/// <summary>
		/// Values are implicit from 0 upward, so inserting a member shifts every later value; each
		/// group starts with a base member followed by its progress and end states.
		/// </summary>
		None,
		App,
		AppProcessing,
		AppAborted,
		AppFailed,
		AppCompleted,
		Database,
		DatabaseSearching,
		DatabaseGettingData,
		DatabaseAborted,
		DatabaseFailed,
		DatabaseCompleted,
		Http,
		HttpRequesting,
		HttpAborted,
		HttpFailed,
		HttpDownloading,
		HttpCompleted,
	};
}

namespace WordProcTool.Win32 {
	// EnumFontFamiliesEx 流用

	// FONTSIGNATURE
	[StructLayout(LayoutKind.Sequential)]
	public struct FONTSIGNATURE {
		/// <summary>
		/// ByValArray embeds the four ints inline rather than as a pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		private int[]	fsUsb;
		/// <summary>
		/// Two more inline ints make the marshalled struct 24 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		private int[]	fsCsb;
	}
	// NEWTEXTMETRICEX
	[StructLayout(LayoutKind.Sequential)]
	public struct NEWTEXTMETRICEX {
		public NEWTEXTMETRIC	ntmTm;
		public FONTSIGNATURE	ntmFontSig;
	}
	// ENUMLOGFONTEX
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct ENUMLOGFONTEX {
		public LOGFONT	elfLogFont;

		/// <summary>
		/// With CharSet.Auto, SizeConst counts characters, not bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string	elfFullName;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string	elfStyle;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string	elfScript;
	}

	// プロシージャ・デリゲート
	public delegate int EnumFontFamExProcDelegate(IntPtr lpelfe, IntPtr lpntme, int FontType, int lParam);

	// フォントタイプ
	public enum FontType {
		// ラスター・フォント
		RASTER_FONTTYPE			= 0x0001,
		// デバイス・フォント
		DEVICE_FONTTYPE			= 0x0002,
		// トゥルー・タイプ
		TRUETYPE_FONTTYPE		= 0x0004,
	};
}
