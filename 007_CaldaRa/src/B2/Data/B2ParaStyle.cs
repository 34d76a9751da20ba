/*
 * Holds a paragraph style: its name, type, reference and next-paragraph names, and its default
 * character and line attributes. ToB2String renders these as a brace-delimited B2 style block.
 * Unit conversion requests are passed down to the attribute objects, which own the LenSize values.
 * Equality is by value over the type, the two linked names and both attributes. The fields are
 * internal, so code in the same assembly can set them without the properties.
 */
using System;

namespace CaldaRa.B2.Data
{
	/// <summary>
	/// B2ParaStyle の概要の説明です。
	/// </summary>
	public class B2ParaStyle : IB2ParaStyle
	{
		/// <summary>
		/// The string fields start as empty strings, so the emptiness checks in ToB2String and the
		/// string concatenation work before any setter runs.
		/// </summary>
		internal string _name = "";								// パラグラフ名が代入される
		internal string _paragraphType = "";					// パラグラフタイプが代入される
		/// <summary>
		/// May be null; ToB2String, ConvertLenUnit and GetHashCode skip it, but ToString calls it
		/// directly and throws when it is null.
		/// </summary>
		internal B2CharAttr _charAttr;							// パラグラフの標準文字属性
		internal B2LineAttr _lineAttr;							// パラグラフの標準個別行属性
		internal string _refParagraphName = "";					// 標準のパラグラフ名が代入される
		internal string _nextParagraphName = "";					// 次に設定されるパラグラフ名が代入される
		internal string _underLine = "";							// アンダーラインのスタイルが代入される
		internal string _denialLine = "";						// 取消し線のスタイルが代入される
		/// <summary>
		/// Only stored and returned here; nothing in this class reads it.
		/// </summary>
		internal bool _isUsed;									// パラグラフが使われているか
		/// <summary>
		/// When true, ToB2String returns an empty string whatever the other fields hold.
		/// </summary>
		internal bool _nonOutput;								// 出力対象か

		/// <summary>
		/// Sets only the name. Until other fields are changed, ToB2String writes the P tag with
		/// REF=標準 and NEXT=標準.
		/// </summary>
		public B2ParaStyle(string paragraphName)
			{
			_name = paragraphName;
			}

		public B2ParaStyle()
			{
			}

		public string Name
			{
			set{_name = value;}
			get{return _name;}
			}

		public bool IsUsed
			{
			set{_isUsed = value;}
			get{return _isUsed;}
			}

		public bool NonOutput
			{
			set{_nonOutput = value;}
			get{return _nonOutput;}
			}

		public string ParagraphType
			{
			set{_paragraphType = value;}
			get{return _paragraphType;}
			}

		public string RefParagraphName
			{
			set{_refParagraphName = value;}
			get{return _refParagraphName;}
			}

		public string NextParagraphName
			{
			set{_nextParagraphName = value;}
			get{return _nextParagraphName;}
			}

		public string UnderLine
			{
			set{_underLine = value;}
			get{return _underLine;}
			}

		public string DenialLine
			{
			set{_denialLine = value;}
			get{return _denialLine;}
			}

		public B2CharAttr CharAttr
			{
			set{_charAttr = value;}
			get{return _charAttr;}
			}

		public B2LineAttr LineAttr
			{
			set{_lineAttr = value;}
			get{return _lineAttr;}
			}

		/// <summary>
		/// B2パラグラフ情報からB2スタイルを文字列化して返す
		/// </summary>
		/// <returns>B2形式スタイル文字列</returns>
		public string ToB2String()
			{
			//出力対象でないなら処理しない
			if(_nonOutput || string.IsNullOrEmpty(_name))
				{
				return "";
				}

			string printStr = "";

			//出力文字列の作成
			if(!string.IsNullOrEmpty(_paragraphType))
				{
				printStr += _paragraphType + " " + _name + " {\r\n";
				}
			else
				{
				// An empty type falls back to the plain paragraph tag P.
				printStr += "P " + _name + " {\r\n";
				}

			if(!string.IsNullOrEmpty(_refParagraphName))
				{
				printStr += "REF=" + _refParagraphName + "\r\n";
				}
			else
				{
				// An empty reference name is written as 標準 instead of being left out; the next
				// name below follows the same rule.
				printStr += "REF=標準\r\n";
				}

			if(!string.IsNullOrEmpty(_nextParagraphName))
				{
				printStr += "NEXT=" + _nextParagraphName + "\r\n";
				}
			else
				{
				printStr += "NEXT=標準\r\n";
				}

			if(_charAttr != null)
				{
				// Attribute text is appended only for attribute sets that exist, character
				// attributes first, each through its own ToB2String.
				printStr += _charAttr.ToB2String();
				}

			if(_lineAttr != null)
				{
				printStr += _lineAttr.ToB2String();
				}

			printStr += "}\r\n";

			// For example, Name "Body", an empty type and a reference name "Base" give "P Body
			// {\r\nREF=Base\r\nNEXT=標準\r\n}\r\n", with any attribute lines before the closing
			// brace.
			return printStr;
			}

		/// <summary>
		/// オブジェクト同士が等しいか判定する
		/// </summary>
		/// <param name="x">判定元オブジェクト</param>
		/// <param name="y">判定先オブジェクト</param>
		/// <returns></returns>
		public static bool operator == (B2ParaStyle x, B2ParaStyle y)
			{
			//nullとの比較の場合,参照で比較する
			bool x_is_null = Object.ReferenceEquals(x, null);
			bool y_is_null = Object.ReferenceEquals(y, null);

			// Null is checked by reference first, so comparing with null never calls Equals on a
			// null instance. Two nulls are equal.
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
		/// <param name="x">判定元B2ParaStyle</param>
		/// <param name="y">判定先B2ParaStyle</param>
		/// <returns></returns>
		public static bool operator != (B2ParaStyle x, B2ParaStyle y)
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
		/// ユーザー設定値に従ってサイズ変換を行う
		/// </summary>
		/// <param name="unit">変換したい単位　変換なしは SizeUnit.NONE</param>
		/// <param name="decimalNum">小数部の桁数</param>
		public void ConvertLenUnit(CaldaRa.Configuration.SizeUnit unit, int decimalNum)
			{
			//B2CharAttr中のLenSizeオブジェクトのサイズ単位を変換する
			if(_charAttr != null)
				{
				// Character attributes convert first, then line attributes, each converting its
				// own LenSize values. A missing attribute set is skipped.
				_charAttr.ConvertLenUnit(unit, decimalNum);
				}
			
			//B2LineAttr中のLenSizeオブジェクトのサイズ単位を変換する
			if(_lineAttr != null)
				{
				_lineAttr.ConvertLenUnit(unit, decimalNum);
				}
			}

		/// <summary>
		/// 字単位をHなど他の単位に変換する
		/// </summary>
		/// <param name="unit">GYO_HもしくはGYO_W</param>
		/// <param name="decimalNum">小数部の桁数</param>
		public void ConvertCharUnit(CaldaRa.Configuration.SizeUnit unit, int decimalNum)
			{
			//B2CharAttr中のLenSizeオブジェクトのサイズ単位を変換する
			if(_charAttr != null)
				{
				// Only the character attributes take part in this conversion; line attributes are
				// left untouched.
				_charAttr.ConvertCharUnit(unit, decimalNum);
				}
			}

		/// <summary>
		/// オブジェクトを比較する
		/// </summary>
		/// <param name="obj">比較するオブジェクト</param>
		/// <returns>true : 等しい false ; 等しくない</returns>
		public override bool Equals(object obj)
			{
			// An exact runtime type match is required, so a B2ParaStyle never equals a
			// B2HeadingStyle even when the shared fields match.
			if(obj == null || this.GetType() != obj.GetType())
				{
				return false;
				}
			
			B2ParaStyle other = (B2ParaStyle)obj;
			// The name, underline, strike-through line and both flags are left out. Two styles
			// that differ only in name therefore compare equal.
			return (
					(_paragraphType == other._paragraphType)&&
					(_refParagraphName == other._refParagraphName)&&
					(_nextParagraphName == other._nextParagraphName)&&
					(_charAttr == other._charAttr)&&
					(_lineAttr == other._lineAttr)
					);
			}

		/// <summary>
		/// B2ParaStyleのもつ値のハッシュ値を返す
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode()
			{
			// XORs the hashes of the fields Equals compares, using 0 for a missing attribute set.
			return (
					_paragraphType.GetHashCode()^
					_refParagraphName.GetHashCode()^
					_nextParagraphName.GetHashCode()^
					(_charAttr != null ? _charAttr.GetHashCode() : 0)^
					(_lineAttr != null ? _lineAttr.GetHashCode() : 0)
					);
			}

		public override string ToString()
			{
			// Lists the name, type and both linked names, then the attributes' own text. Unlike
			// ToB2String, it does not skip hidden or unnamed styles.
			return "ParagraphName : " + _name + "\r\n" +
					"ParagraphType : " + _paragraphType + "\r\n" +
					"RefParagraphName : " + _refParagraphName + "\r\n" +
					"NextParagraphName : " + _nextParagraphName + "\r\n" +
					_charAttr.ToString() +
					_lineAttr.ToString();
			}
		}
}
