/*
 * Rewrites the hexadecimal character codes that follow a math font prefix in a text, swapping
 * selected four-digit codes according to the letterform settings. The Letterform properties are
 * set first, and MakeCharConvertTable then turns them into two lookup tables: one for the italic
 * code types and one for the roman ones. Convert picks the prefix for a code type through
 * GetPrefix and walks each unescaped prefix in the text. It cuts the code run after each prefix
 * into four-character groups, replaces each group found in the matching table, and copies all
 * other text unchanged.
 */
using System;
using System.Collections.Generic;

namespace CaldaRa.B2
{
	public class B2MathTextProcessor
	{
		private B2MathAlphabetType _letterformK;
		private B2MathAlphabetType _letterformP;
		private B2MathAlphabetType _letterformX;
		private B2MathAlphabetType _letterformY;
		private B2MathSigmaType _letterformSigma;
		private B2MathIntegralType _letterformIntegral;
		/// <summary>
		/// Keyed by lowercase four-character hex codes. Convert reads this table for the two roman
		/// code types and _italicConvertTable for the three italic ones.
		/// </summary>
		private Dictionary<string, string> _romanConvertTable = new Dictionary<string, string>();
		private Dictionary<string, string> _italicConvertTable = new Dictionary<string, string>();

		public B2MathTextProcessor()
		{
		}

		/// <summary>
		/// 文字の変換テーブルを作成する
		/// </summary>
		public void MakeCharConvertTable()
		{
			if (this._letterformK == B2MathAlphabetType.Mathematical)
			{
				this._italicConvertTable.Add("006b", "e36b");
			}
			if (this._letterformP == B2MathAlphabetType.Mathematical)
			{
				this._italicConvertTable.Add("0070", "e370");
			}
			if (this._letterformX == B2MathAlphabetType.Mathematical)
			{
				this._italicConvertTable.Add("0078", "e378");
			}
			if (this._letterformY == B2MathAlphabetType.Mathematical)
			{
				this._italicConvertTable.Add("0079", "e379");
			}

			if (this._letterformSigma == B2MathSigmaType.Large)
			{
				this._romanConvertTable.Add("2211", "e472");
			}

			//インテグラル記号の処理
			switch (this._letterformIntegral)
			{
				case B2MathIntegralType.Normal:
					this._italicConvertTable.Add("e460", "222b");
					break;
				case B2MathIntegralType.NormalUpright:
					this._italicConvertTable.Add("e460", "e458");
					break;
				// Bold adds no entry, so the integral code passes through Convert unchanged.
				case B2MathIntegralType.Bold:
					break;
				case B2MathIntegralType.BoldUpright:
					this._italicConvertTable.Add("e460", "e468");
					break;
			}
		}

		/// <summary>
		/// Returns a new string in which all text outside the code runs, prefixes included, is
		/// copied verbatim. For example, with LetterformK Mathematical and LightItalic,
		/// "\_mli006b&lt;" gives "\_mlie36b&lt;".
		/// </summary>
		public string Convert(string str, B2MathCodeType codeType)
		{
			string prefix = this.GetPrefix(codeType);
			string rtStr = "";

			int istPos = 0;
			int srcPos;
			while ((srcPos = str.IndexOf(prefix, istPos)) != -1)
			{
				//制御記号の先頭に"\"がある場合は制御記号ではない
				if (srcPos > 0 && str[srcPos - 1] == '\\')
				{
					rtStr += str.Substring(istPos, (srcPos - istPos + prefix.Length));
					istPos = srcPos + prefix.Length;

					continue;
				}

				rtStr += str.Substring(istPos, (srcPos - istPos + prefix.Length));
				int endPathPos = srcPos + prefix.Length;
				// The code run ends at the nearer of the next backslash or the next '<'.
				int ctrlCharPos = str.IndexOf("\\", endPathPos);
				int tagPos = str.IndexOf("<", endPathPos);

				//制御記号以降に制御記号もタグもなかったら外国文字とみなして処理をスキップ
				if ((ctrlCharPos == -1) && (tagPos == -1))
				{
					istPos = srcPos + prefix.Length;
					continue;
				}

				int endPos = 0;

				if ((ctrlCharPos != -1) && ((tagPos == -1) || (ctrlCharPos < tagPos)))
				{
					endPos = ctrlCharPos;
				}
				else
				{
					endPos = tagPos;
				}

				// The run is shortened to whole four-character groups. For example, a 10-character
				// run gives mod 2, so 8 characters are converted; the last 2 are copied verbatim
				// on the next pass because istPos becomes the shortened endPos.
				int mod = (endPos - srcPos - prefix.Length) % 4;
				
				if (mod > 0)
				{
					endPos -= mod;
				}

				string ctrlStr = str.Substring(srcPos + prefix.Length, endPos - srcPos - prefix.Length);

				string convStr = "";
				int map = 4;

				for (int j = 0; j < ctrlStr.Length - (map - 1); j += map)
				{
					string hexStr = ctrlStr.Substring(j, map);

					switch (codeType)
					{
						case B2MathCodeType.LightItalic:
						case B2MathCodeType.RegularItalic:
						case B2MathCodeType.BoldItalic:

							// The lookup lowercases the group, but an unmatched group keeps its
							// original case. LightRoman groups are never looked up.
							if (this._italicConvertTable.ContainsKey(hexStr.ToLower()))
							{
								hexStr = this._italicConvertTable[hexStr.ToLower()];
							}
							break;

						case B2MathCodeType.RegularRoman:
						case B2MathCodeType.BoldRoman:

							if (this._romanConvertTable.ContainsKey(hexStr.ToLower()))
							{
								hexStr = this._romanConvertTable[hexStr.ToLower()];
							}
							break;
					}

					convStr += hexStr;
				}

				rtStr += convStr;
				istPos = endPos;
			}

			rtStr += str.Substring(istPos);
			return rtStr;
		}

		private string GetPrefix(B2MathCodeType codeType)
		{
			// BoldRoman has Bold's value and takes its prefix; any type not listed falls back to the
			// light roman prefix.
			string sRet = "\\_mls";

			switch (codeType)
			{
				case B2MathCodeType.LightRoman:
					sRet = "\\_mls";
					break;
				case B2MathCodeType.LightItalic:
					sRet = "\\_mli";
					break;
				case B2MathCodeType.RegularRoman:
					sRet = "\\_mrs";
					break;
				case B2MathCodeType.RegularItalic:
					sRet = "\\_mri";
					break;
				case B2MathCodeType.Bold:
					sRet = "\\_mbs";
					break;
				case B2MathCodeType.BoldItalic:
					sRet = "\\_mbi";
					break;
			}

			return sRet;
		}

		public B2MathAlphabetType LetterformK
		{
			set
			{
				this._letterformK = value;
			}
			get
			{
				return this._letterformK;
			}
		}

		public B2MathAlphabetType LetterformP
		{
			set
			{
				this._letterformP = value;
			}
			get
			{
				return this._letterformP;
			}
		}

		public B2MathAlphabetType LetterformX
		{
			set
			{
				this._letterformX = value;
			}
			get
			{
				return this._letterformX;
			}
		}

		public B2MathAlphabetType LetterformY
		{
			set
			{
				this._letterformY = value;
			}
			get
			{
				return this._letterformY;
			}
		}

		public B2MathSigmaType LetterformSigma
		{
			set
			{
				this._letterformSigma = value;
			}
			get
			{
				return this._letterformSigma;
			}
		}

		public B2MathIntegralType LetterformIntegral
		{
			set
			{
				this._letterformIntegral = value;
			}
			get
			{
				return this._letterformIntegral;
			}
		}
	}
}
