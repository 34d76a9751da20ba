/*
 * Lists the installed font families through GDI and sorts their face names into two lists. One
 * list holds names reported with the Shift-JIS character set; the other holds names reported only
 * with other sets. CreateFontList clears both lists and asks EnumFontFamiliesEx for every face in
 * every character set. The callback EnumFontFamExProc files each report. Afterwards, any name that
 * also reached the Shift-JIS list is removed from the other list. The properties return the live
 * lists, so a later CreateFontList changes what callers already hold.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CaldaRa.Win32;

namespace CaldaRa.Font
{
	/// <summary>
	/// システムのフォント情報を管理するクラス
	/// </summary>
	public class FontInfoMan
	{
		private const byte DEFAULT_CHARSET = 1;
		private const byte SHIFTJIS_CHARSET = 128;

		/// <summary>SHIFTJIS_CHARSETで列挙されたフォント名</summary>
		private List<string> _sjisFontList = new List<string>();

		/// <summary>SHIFTJIS_CHARSETで列挙されないフォント名</summary>
		private List<string> _notSjisFontList = new List<string>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FontInfoMan()
		{
		}

		/// <summary>
		/// システムのフォントを列挙して、フォント名の一覧を作成します。
		/// </summary>
		public void CreateFontList()
		{
			// Clearing first makes CreateFontList repeatable without duplicates from an earlier
			// run.
			_sjisFontList.Clear();
			_notSjisFontList.Clear();

			LOGFONT logFont = new LOGFONT();
			// DEFAULT_CHARSET with an empty face name asks GDI for every face in every character
			// set, so one family can be reported several times.
			logFont.lfCharSet = DEFAULT_CHARSET;
			logFont.lfFaceName = "";

			// 列挙中にデリゲートが回収されないよう変数に保持する
			EnumFontFamExProcDelegate proc = new EnumFontFamExProcDelegate(EnumFontFamExProc);
			IntPtr hdc = USER32.GetDC(IntPtr.Zero);
			try
			{
				GDI32.EnumFontFamiliesEx(hdc, ref logFont, proc, 0, 0);
			}
			finally
			{
				USER32.ReleaseDC(IntPtr.Zero, hdc);
			}
			// After the delegate is kept alive, names in both lists are resolved. For example, a
			// face reported once with Shift-JIS and once with another set ends up only in
			// SjisFontList.
			GC.KeepAlive(proc);

			// 一度もSHIFTJIS_CHARSETで列挙されなかったフォントだけを残す
			_notSjisFontList.RemoveAll(name => _sjisFontList.Contains(name));
		}

		/// <summary>
		/// EnumFontFamiliesExのコールバック関数（フォント名を文字セットごとに振り分けます）
		/// </summary>
		private Int32 EnumFontFamExProc(IntPtr lpelfe, IntPtr lpntme, Int32 FontType, Int32 lParam)
		{
			ENUMLOGFONTEX elf = (ENUMLOGFONTEX)Marshal.PtrToStructure(lpelfe, typeof(ENUMLOGFONTEX));
			string faceName = elf.elfLogFont.lfFaceName;
			// The Contains check keeps each face name at most once per list, however many times
			// GDI reports it.
			List<string> list = (elf.elfLogFont.lfCharSet == SHIFTJIS_CHARSET) ? _sjisFontList : _notSjisFontList;
			if (!list.Contains(faceName))
			{
				list.Add(faceName);
			}
			// A nonzero return tells EnumFontFamiliesEx to continue with the next font.
			return 1;
		}

		/// <summary>
		/// SJIS（SHIFTJIS_CHARSET）のフォント名の一覧
		/// </summary>
		public List<string> SjisFontList
		{
			get
			{
				return _sjisFontList;
			}
		}

		/// <summary>
		/// SJIS（SHIFTJIS_CHARSET）に無いフォント名の一覧
		/// </summary>
		public List<string> NotSjisFontList
		{
			get
			{
				return _notSjisFontList;
			}
		}
	}
}
