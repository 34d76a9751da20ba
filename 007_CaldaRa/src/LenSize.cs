/*
 * Represents a length as a number plus unit, together with a star value. The star is an integer
 * computed by B2NumericExchange that lets sizes in different units be added and compared. Text is
 * parsed by SetSizeValue(string), which splits number and unit in DivideSizeStr and then derives
 * the star. SetSizeValue(long, unit) goes the other way, formatting a star in a unit and
 * re-parsing that text. Relative units (moji, %, gyo, bai) resolve against BasedSize, a RefSize
 * snapshot that must be set before parsing for them to give a real star. The operators build new
 * instances, while ConvertUnit rewrites this one in place.
 */
using System;
using CaldaRa.Configuration;
using System.ComponentModel;
using CaldaRa.B2.Utils;
using System.Text.RegularExpressions;

namespace CaldaRa
{
	/// <summary>
	/// LenSize の概要の説明です。
	/// </summary>
	public class LenSize : SizeBase, ICloneable
		{
		//===============================
		// メンバ変数

		// 相対指定の場合、指定を控えておく
		private RefSize _basedSize;

		// 単位が省略された場合にそなえて
		private SizeUnit _defaultUnit = SizeUnit.pt;

		#region プロパティ

		/// <summary>
		/// Relative sizes are scaled by this snapshot's Star, Size and Unit. When it is null,
		/// parsing a relative unit stores the number truncated as the star, and formatting a star
		/// as moji or % throws.
		/// </summary>
		public RefSize BasedSize
			{
			set{_basedSize = value;}
			get{return _basedSize;}
			}
		#endregion

		#region メンバ

		public LenSize()
			{
			}

		public LenSize(string sizeString)
			:this(sizeString, null, -1)
			{
			}

		public LenSize(string sizeString, RefSize basedSize)
			:this(sizeString, basedSize, -1)
			{
			}

		/// <summary>
		/// A decimalNum of -1 or less keeps the inherited digit count. BasedSize is assigned before
		/// parsing because relative units read it inside SetSizeValue.
		/// </summary>
		public LenSize(string sizeString, RefSize basedSize, int decimalNum)
			{
			_basedSize = basedSize;
			if(decimalNum > -1)
				_decimalNum = decimalNum;

			this.SetSizeValue(sizeString);
			}

		public LenSize(long starValue, SizeUnit unit)
		:this(starValue, unit, null, -1)
			{
			}

		public LenSize(long starValue, SizeUnit unit, RefSize basedSize)
		:this(starValue, unit, basedSize, -1)
			{
			}

		/// <summary>
		/// The star is formatted in the given unit and then re-parsed, so Size and Unit are derived
		/// from the star rather than given.
		/// </summary>
		public LenSize(long starValue, SizeUnit unit, RefSize basedSize, int decimalNum)
			{
			_basedSize = basedSize;
			if(decimalNum > -1)
				_decimalNum = decimalNum;

			this.SetSizeValue(starValue, unit);
			}

		/// <summary>
		/// 単位をセットされた単位に変更する
		/// </summary>
		/// <param name="unit">単位セットへの変更指定</param>
		/// <returns>変更後のSize　単位変更前の数値は含まない</returns>
		public void ConvertUnit(SizeUnit unit)
			{
			// Passing -1 keeps the current decimal digit count.
			this.ConvertUnit(unit, -1);
			}

		/// <summary>
		/// 丸め方を指定して単位を変更する（桁数はそのまま）
		/// </summary>
		public void ConvertUnit(SizeUnit unit, RoundMode mode)
			{
			// The rounding mode is stored as an int in _round. Every later GetTextSTAR call
			// receives it when text is turned back into a star.
			this._round = (int)mode;
			this.ConvertUnit(unit, -1);
			}

		/// <summary>
		/// 単位をセットされた単位に変更する
		/// </summary>
		/// <param name="unit">単位セットへの変更指定</param>
		/// <param name="decimalNum">小数点以下の桁数</param>
		/// <returns>変更後のSize　単位変更前の数値は含まない</returns>
		public void ConvertUnit(SizeUnit unit, int decimalNum)
			{
			// The unit is stored first; a zero size keeps only the new unit.
			this._unit = unit;
			if(decimalNum > -1)
				_decimalNum = decimalNum;

			//""の場合は処理しない
			if(_star != 0)
				{
				//Starサイズで指定された内容を文字列化し、分割処理で設定しなおす
				// The star value is formatted in the new unit and then parsed back again, so Size,
				// Unit and Star all come out consistent.
				this.SetSizeValue(_star, unit);
				}
			}

		/// <summary>
		/// 数値(Star値)からサイズ情報を割り当てる
		/// </summary>
		/// <param name="starValue">Star値</param>
		/// <param name="unit">単位の指定</param>
		public void SetSizeValue(long starValue, SizeUnit unit)
			{
			string tmpString = "";

			// Absolute units are formatted straight from the star by STARToStr with _decimalNum
			// digits, and the text is re-parsed at the end.
			if( (unit == SizeUnit.None) || (unit == SizeUnit.Q) || (unit == SizeUnit.pt) || (unit == SizeUnit.inch) || (unit == SizeUnit.mm) )
				{
				// None is written in the default unit.
				B2NumericExchange.STARToStr(ref tmpString, ref starValue, (int)(unit == SizeUnit.None ? _defaultUnit : unit), _decimalNum);
				}
			else if(unit == SizeUnit.moji)
				{
				///!!!定距向け固有処理に従い、H/W単位の文字数は１行の行長を返す
				if(_basedSize != null)
					{
					// moji is the star divided by the based star. For example, star 3000 over
					// based star 1000 with one digit gives "3.0moji", which the string parser
					// turns back into star 3000.
					string formatStr = "{0:F" + this._decimalNum.ToString() + "}";
					double size = (double)starValue / (double)_basedSize.Star;
					tmpString = string.Format(formatStr, size) + TypeDescriptor.GetConverter(unit).ConvertToString(unit);
					}
				else
					{
					throw (new Exception("相対指定のサイズ変換に失敗しました。"));
					}
				}
			else if(unit == SizeUnit.cm)
				{
				// cm is written as millimetres, so the instance ends up in mm.
				B2NumericExchange.STARToStr(ref tmpString, ref starValue, (int)SizeUnit.mm, _decimalNum);
				_unit = SizeUnit.mm;
				}
			else if(unit == SizeUnit.per)
				{
				if(_basedSize != null)
					{
					// Percent ignores starValue and rescales the current _size against the based
					// size: 50 with a based 10mm gives 5mm. It returns without touching _star.
					_size = _size / 100 * _basedSize.Size;
					_unit = _basedSize.Unit;
					return;
					}
				else
					{
					throw (new Exception("相対指定のサイズ変換に失敗しました。"));
					}
				}
			else if(_defaultUnit != SizeUnit.inch)
				{
				// Any other unit keeps the star and is re-expressed in the default unit through
				// ConvertUnit, which calls back into this method with that absolute unit.
				_star = starValue;
				this.ConvertUnit(_defaultUnit);
				return;
				}

			// The formatted text goes through the string parser, so Size, Unit and Star are all
			// set along one path.
			this.SetSizeValue(tmpString);
			}

		/// <summary>
		/// 文字列からサイズ情報を割り当てる
		/// </summary>
		/// <param name="sizeString">サイズの文字列</param>
		public void SetSizeValue(string sizeString)
			{
			double value = 0;

			// Only spaces are trimmed and the text is lowercased, so "12 MM" reads as 12 mm. A
			// leading "." or "-." gets a zero inserted, so ".5pt" becomes "0.5pt".
			string workstr = sizeString.Trim( new char[]{ ' ' } ).ToLower();
			if(workstr.StartsWith("."))
				{
				workstr = "0" + workstr;
				}
			else if(workstr.StartsWith("-."))
				{
				workstr = workstr.Insert(1, "0");
				}

			// A bare number parses as a double and is taken with unit None; any other text goes to
			// DivideSizeStr.
			if(double.TryParse(workstr, out value))
				{
				_size = value;
				_unit = SizeUnit.None;
				}
			else
				{
				this.DivideSizeStr(workstr);
				}

			long starValue = 0;
			// Absolute units and None get their star from the whole working text, unit letters
			// included.
			if( (this._unit == SizeUnit.mm) || (this._unit == SizeUnit.pt) || (this._unit == SizeUnit.None) || (this._unit == SizeUnit.inch) || (this._unit == SizeUnit.Q) )
				{
				B2NumericExchange.GetTextSTAR(workstr, ref starValue, this._round);
				_star = starValue;
				}
			else if(_unit == SizeUnit.cm)
				{
				// For example, 2.5cm becomes size 25 with unit mm, and the star is taken from
				// "25mm".
				double tmpvalue = _size * 10;
				string tmpString = tmpvalue.ToString() + "mm";

				B2NumericExchange.GetTextSTAR(tmpString, ref starValue, this._round);

				this._size = tmpvalue;
				this._unit = SizeUnit.mm;
				this._star = starValue;
				}
			else if(this._unit == SizeUnit.moji)
				{
				///!!!定距向け固有処理に従い、H/W単位の文字数は１行の行長を返す

				if(this._basedSize == null)
					{
					// Without a based size the number is truncated into the star, so 2.7 gives 2.
					// The per, gyo and bai branches below do the same.
					_star = (long)_size;
					return;
					}
				// The star is the character count times the based star; Size and Unit stay as
				// parsed.
				double starsize = _size * _basedSize.Star;
				this._star = (long)starsize;
				}
			else if(this._unit == SizeUnit.per)
				{
				if(this._basedSize == null)
					{
					_star = (long)_size;
					return;
					}
				// For example, 50% of a based 10mm gives size 5 and unit mm, with the star taken
				// from "5mm".
				this._size = _size / 100 * this._basedSize.Size;
				this._unit = this._basedSize.Unit;

				string tmpString = this._size.ToString() + TypeDescriptor.GetConverter(this._unit).ConvertToString(this._unit);

				B2NumericExchange.GetTextSTAR(tmpString, ref starValue, this._round);
				this._star = starValue;
				}
			else if(this._unit == SizeUnit.gyo || this._unit == SizeUnit.bai)
				{
				if(this._basedSize == null)
					{
					_star = (long)_size;
					return;
					}
				//基準サイズの単位にしてからStarに変換する
				double tmpValue = this._size * this._basedSize.Size;
				string tmpString = tmpValue.ToString() + TypeDescriptor.GetConverter(this._basedSize.Unit).ConvertToString(this._basedSize.Unit);
				B2NumericExchange.GetTextSTAR(tmpString, ref starValue, this._round);

				this._star = starValue;
				}
			else if(_unit == SizeUnit.None || this._unit == SizeUnit.px)
				{
				//ピクセル単位px，単位指定なしは（96DPI）でインチ単位にしてからstarに変換する．
				double tmpValue = _size / 96;
				string tmpString = tmpValue.ToString() + "in";
				B2NumericExchange.GetTextSTAR(tmpString, ref starValue, this._round);
				this._star = starValue;
				if(_defaultUnit != SizeUnit.inch)
					{
					this.ConvertUnit(this._defaultUnit);
					}
				}
			}

		//####################################
		/// <summary>
		/// 渡された文字列からサイズ情報を分割して、メンバ変数にセットする
		/// </summary>
		/// <param name="srcStr"></param>
		private void DivideSizeStr(string srcStr)
			{
			//38.1mm
			//    Size = 38.1
			//    Unit = MM

			//38mm
			//    Size = 38
			//    Unit = MM

			//正規表現文字列を文字列オブジェクト → 正規表現オブジェクトを生成する
			//例：^(?<number>[+\-]?[0-9]{1,9}[\.]?[0-9]{0,9})(?<space> *)(?<unit>[a-zA-Z]+)

			const string cREGEX_SIZESTRING = "^(?<number>[+\\-]?[0-9]{1,9}[\\.]?[0-9]{0,9})(?<space> *)(?<unit>[a-z]+|%$)";
			// The number allows an optional sign, up to nine digits, an optional point and up to
			// nine more digits, followed by optional spaces. The unit is either lowercase letters
			// or a "%" at the end. Text after the letters is not checked, so "12mm 3" reads as
			// 12mm.
			Regex regex = new Regex(cREGEX_SIZESTRING);

			//対象文字列に対して正規表現オブジェクトをパターンマッチさせる
			Match match = regex.Match(srcStr);
			if(match.Groups.Count < 1)
				{
				return;
				}

			// When nothing matches, the number group is empty. Size then becomes 0, and the
			// default case sets Unit to None.
			double convValue;

			//マッチ結果から分割された数値文字列をメンバに格納する
			if(double.TryParse(match.Groups["number"].Value, out convValue))
				{
				_size = convValue;
				}
			else
				{
				_size = 0;
				}

			//単位文字列の判定を行ってメンバに格納する
			switch(match.Groups["unit"].Value.ToLower().Trim())
				{
				case "mm":
					{
					_unit = SizeUnit.mm;
					break;
					}
				case "pt":
					{
					_unit = SizeUnit.pt;
					break;
					}
				case "q":
					{
					_unit = SizeUnit.Q;
					break;
					}
				case "in":
					{
					_unit = SizeUnit.inch;
					break;
					}
				case "cm":
					{
					_unit = SizeUnit.cm;
					break;
					}
				case "pi":
					{
					_unit = SizeUnit.pi;
					break;
					}
				// moji, ji and gd all map to the same moji unit.
				case "moji":
				case "ji":///!!!定距向け固有処理に従い、H/W単位の文字数は１行の行長を返す
				case "gd":
					{
					_unit = SizeUnit.moji;
					break;
					}
				case "%":
					{
					_unit = SizeUnit.per;
					break;
					}
				case "gyo":
					{
					_unit = SizeUnit.gyo;
					break;
					}
				case "bai":
					{
					_unit = SizeUnit.bai;
					break;
					}
				case "px":
					{
					this._unit = SizeUnit.px;
					break;
					}
				// Unknown or missing unit letters fall back to None.
				default:
					{
					_unit = SizeUnit.None;
					break;
					}
				}
			}
		#endregion

		#region オペレータ

		/// <summary>
		/// 加算定義
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static LenSize operator +(LenSize x, LenSize y)
			{
			//null判定
			bool isxNull = Object.ReferenceEquals(x, null);
			bool isyNull = Object.ReferenceEquals(y, null);

			// If either side is null, the left operand comes back unchanged, which is null when x
			// is null. The other operators below follow the same rule.
			if(isxNull || isyNull)
				{
				return x;
				}

			//----------------
			//同じ単位での加算
			if(x._unit == y._unit)
				{
				// With the same unit, the sizes are added and the text re-parsed: 10mm + 5mm gives
				// "15mm". Based size and digit count come from x.
				LenSize result = new LenSize(
					(x._size + y._size).ToString() + UnitText(x._unit),
					x._basedSize,
					x._decimalNum);

				return result;
				}
			else
				{
				//指定した単位にするため文字列→再解析
				//異なる単位の加算
				long tmpstar = x._star + y._star;
				// With different units, the stars are summed and the result is formatted in x's
				// unit, so 10mm + 1in comes back in mm.
				LenSize starSize = new LenSize(tmpstar, x._unit, x._basedSize, x._decimalNum);

				return starSize;
				}
			}

		/// <summary>
		/// 減算定義
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static LenSize operator -(LenSize x, LenSize y)
			{
			//null判定
			bool isxNull = Object.ReferenceEquals(x, null);
			bool isyNull = Object.ReferenceEquals(y, null);

			if(isxNull || isyNull)
				{
				return x;
				}

			//----------------
			//同じ単位での減算
			if(x._unit == y._unit)
				{
				// Works like addition: 10mm - 15mm gives "-5mm", which the parser accepts through
				// its sign.
				LenSize result = new LenSize(
					(x._size - y._size).ToString() + UnitText(x._unit),
					x._basedSize,
					x._decimalNum);

				return result;
				}
			else
				{
				//異なる単位の減算
				//指定した単位にするため文字列→再解析
				long tmpstar = x._star - y._star;
				LenSize starSize = new LenSize(tmpstar, x._unit, x._basedSize, x._decimalNum);

				return starSize;
				}
			}

		/// <summary>
		/// 乗算
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static LenSize operator *(LenSize x, LenSize y)
			{
			//null判定
			bool isxNull = Object.ReferenceEquals(x, null);
			bool isyNull = Object.ReferenceEquals(y, null);

			if(isxNull || isyNull)
				{
				return x;
				}

			//----------------
			//同じ単位での乗算
			if(x._unit == y._unit)
				{
				// For example, 2mm * 3mm gives "6mm".
				LenSize result = new LenSize(
					(x._size * y._size).ToString() + UnitText(x._unit),
					x._basedSize,
					x._decimalNum);

				return result;
				}
			else
				{
				//異なる単位の乗算
				//指定した単位にするため文字列→再解析
				long tmpstar = x._star * y._star;
				LenSize starSize = new LenSize(tmpstar, x._unit, x._basedSize, x._decimalNum);

				return starSize;
				}
			}

		public static LenSize operator *(LenSize x, int y)
			{
			//null判定
			bool isxNull = Object.ReferenceEquals(x, null);

			if(isxNull)
				{
				return x;
				}

			// The size is scaled by an integer and re-parsed to get the star: 3pt * 2 gives "6pt".
			LenSize result = new LenSize(
				(x._size * y).ToString() + UnitText(x._unit),
				x._basedSize,
				x._decimalNum);

			return result;
			}

		/// <summary>
		/// オブジェクト同士が等しいか判定する
		/// </summary>
		/// <param name="x">判定元オブジェクト</param>
		/// <param name="y">判定先オブジェクト</param>
		/// <returns></returns>
		public static bool operator == (LenSize x, LenSize y)
			{
			//nullとの比較の場合,参照で比較する
			bool x_is_null = Object.ReferenceEquals(x, null);
			bool y_is_null = Object.ReferenceEquals(y, null);

			// Null-safe. Otherwise Equals decides on star alone, so sizes in different units are
			// equal when their stars match.
			if( x_is_null )
				{
				if( y_is_null )
					return true;
				}

			if( x_is_null || y_is_null )
				return false;

			// 値で比較
			return x.Equals(y);
			}

		/// <summary>
		/// オブジェクト同士の不等号
		/// </summary>
		/// <param name="x">判定元B2LenSize</param>
		/// <param name="y">判定先B2LenSize</param>
		/// <returns></returns>
		public static bool operator != (LenSize x, LenSize y)
			{
			//nullとの比較の場合,参照で比較する
			bool x_is_null = Object.ReferenceEquals(x, null);
			bool y_is_null = Object.ReferenceEquals(y, null);

			if( x_is_null )
				{
				if( y_is_null )
					return false;
				}

			if( x_is_null || y_is_null )
				return true;

			// 値で比較
			return !x.Equals(y);
			}
		
		/// <summary>
		/// オブジェクトを比較する
		/// </summary>
		/// <param name="obj">比較するオブジェクト</param>
		/// <returns>true : 等しい false ; 等しくない</returns>
		public override bool Equals(object obj)
			{
			if(obj == null || this.GetType() != obj.GetType())
				{
				return false;
				}
			
			LenSize other = (LenSize)obj;
			// Only the star is compared; Size, Unit and BasedSize are ignored, and the runtime
			// types must match exactly.
			return (_star == other._star);
			}

		/// <summary>
		/// B2LenSizeオブジェクトのもつ値のハッシュ値を返す
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode()
			{
			return _star.GetHashCode();
			}

		/// <summary>
		/// size/unitで設定された内容を文字列化する
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
			{
			// Unlike SizeBase.ToString, this prints even when the star is 0, and it writes inch as
			// "in".
			return _size.ToString() + UnitText(this._unit);
			}

		private static string UnitText(SizeUnit unit)
			{
			// inch is written as "in" so the text round-trips through DivideSizeStr, whose inch
			// case is "in". Other units use the converter's text unchanged.
			return TypeDescriptor.GetConverter(unit).ConvertToString(unit).Replace("inch", "in");
			}


		#region ICloneable メンバ

		/// <summary>
		/// インスタンスの複製を作る(shallow copy)
		/// </summary>
		/// <returns></returns>
		public object Clone()
			{
			// The clone is shallow, so it shares the same RefSize instance as BasedSize.
			return this.MemberwiseClone();
			}

		#endregion
		#endregion
		}

	#region 相対単位のサイズ保持用クラス
	/// <summary>
	/// Plain holder of size, unit, star and digit count, used as the base for relative LenSize
	/// values. It adds no behaviour to SizeBase.
	/// </summary>
	public class RefSize : SizeBase
		{
		//================================
		//サイズ保持用クラス

		#region Pulblic Methods
		/// <summary>
		/// RefSizeクラスのデフォルトコンストラクタ
		/// </summary>
		public RefSize()
			{
			}

		/// <summary>
		/// RefSizeクラスのコンストラクタ
		/// </summary>
		/// <param name="size">サイズの値</param>
		/// <param name="unit">単位</param>
		/// <param name="star">starの値</param>
		/// <param name="decimalNum">小数点以下の桁数</param>
		public RefSize(double size, SizeUnit unit, long star, int decimalNum)
			{
			this.Size = size;
			this.Unit = unit;
			this.Star = star;
			this.DecimalNum = decimalNum;
			}

		/// <summary>
		/// RefSizeクラスのコンストラクタ
		/// </summary>
		/// <param name="sizeBase">SizeBaseオブジェクト</param>
		public RefSize(SizeBase sizeBase)
			{
			// Copies Size, Unit, Star and DecimalNum from any SizeBase, such as a LenSize, so
			// later changes to the source do not reach it. Round keeps its default.
			this.Size = sizeBase.Size;
			this.Unit = sizeBase.Unit;
			this.Star = sizeBase.Star;
			this.DecimalNum = sizeBase.DecimalNum;
			}
		#endregion
		}
	#endregion
}
