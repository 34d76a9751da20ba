/*
 * Describes a heading paragraph style. It adds a line count and a start position to everything
 * B2ParaStyle holds, and renders the result as a B2 style block whose default tag is H0. Equality
 * is by value: the base comparison plus the two LenSize fields.
 */
using System;

namespace CaldaRa.B2.Data
{
	/// <summary>
	/// B2HeadingStyle の概要の説明です。
	/// </summary>
	public class B2HeadingStyle : B2ParaStyle
	{
		/// <summary>
		/// Both fields may be null. They are compared in Equals through LenSize's == operator,
		/// which treats two nulls as equal and otherwise matches on star value.
		/// </summary>
		private LenSize _lineNum;							// 見出しの行数が代入される
		private LenSize _startPosition;						// 見出しの開始位置が代入される

		public B2HeadingStyle(string headingName) : base(headingName)
			{
			}

		public B2HeadingStyle()
			{
			}

		public LenSize LineNum
			{
			set{_lineNum = value;}
			get{return _lineNum;}
			}

		public LenSize StartPosition
			{
			set{_startPosition = value;}
			get{return _startPosition;}
			}

		/// <summary>
		/// B2見出し情報からB2スタイルを文字列化して返す
		/// </summary>
		/// <returns>B2形式スタイル文字列</returns>
		public new string ToB2String()
			{
			//出力対象でないなら処理しない
			if( NonOutput || string.IsNullOrEmpty(Name) )
				{
				// Hidden styles and unnamed styles produce an empty string, so the result can be
				// appended without a check.
				return "";
				}
			
			string printStr = "";
			
			//出力文字列の作成
			if(!string.IsNullOrEmpty(ParagraphType))
				{
				printStr += ParagraphType + " " + Name + " {\r\n";
				}
			else
				{
				// Without a paragraph type the heading is written as H0, where the base class
				// falls back to P. Because this method is declared new, a call through a
				// B2ParaStyle reference runs the base version and writes P instead.
				printStr += "H0 " + Name + " {\r\n";
				}

			if(!string.IsNullOrEmpty(RefParagraphName))
				{
				printStr += "REF=" + RefParagraphName + "\r\n";
				}
			else
				{
				// Empty reference and next names are written as 標準 rather than left out, so any
				// non-empty block carries both a REF line and a NEXT line.
				printStr += "REF=標準\r\n";
				}

			if(!string.IsNullOrEmpty(NextParagraphName))
				{
				printStr += "NEXT=" + NextParagraphName + "\r\n";
				}
			else
				{
				printStr += "NEXT=標準\r\n";
				}

			if(CharAttr != null)
				{
				// Character attributes come before line attributes, and each is added only when
				// set. Their text comes from their own ToB2String.
				printStr += CharAttr.ToB2String();
				}

			if(LineAttr != null)
				{
				printStr += LineAttr.ToB2String();
				}

			printStr += "}\r\n";

			// For example, Name "Title" with all other fields empty gives "H0 Title
			// {\r\nREF=標準\r\nNEXT=標準\r\n}\r\n".
			return printStr;
			}


		/// <summary>
		/// オブジェクト同士が等しいか判定する
		/// </summary>
		/// <param name="x">判定元オブジェクト</param>
		/// <param name="y">判定先オブジェクト</param>
		/// <returns></returns>
		public static bool operator == (B2HeadingStyle x, B2HeadingStyle y)
			{
			//nullとの比較の場合,参照で比較する
			bool x_is_null = Object.ReferenceEquals(x, null);
			bool y_is_null = Object.ReferenceEquals(y, null);

			// Two nulls are equal and one null is unequal. Only when both sides exist does Equals
			// decide.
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
		/// <param name="x">判定元B2HeadingStyle</param>
		/// <param name="y">判定先B2HeadingStyle</param>
		/// <returns></returns>
		public static bool operator != (B2HeadingStyle x, B2HeadingStyle y)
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
			
			B2HeadingStyle other = (B2HeadingStyle)obj;
			// The line count and start position are added to the base comparison, which also
			// requires the same runtime type. The name takes no part in either comparison.
			return (
					(base.Equals(other))&&
					(_lineNum == other._lineNum)&&
					(_startPosition == other._startPosition)
					);
			}

		/// <summary>
		/// B2HeadingStyleのもつ値のハッシュ値を返す
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode()
			{
			return (
					base.GetHashCode()^
					_lineNum.GetHashCode()^
					_startPosition.GetHashCode()
					);
			}

		public override string ToString()
			{
			// The base dump is extended with the two heading fields, each printed through
			// LenSize.ToString as size plus unit text.
			return base.ToString() + "\r\n" +
					"LineNum : " + _lineNum.ToString() + "\r\n" +
					"StartPosition : " + _startPosition.ToString() + "\r\n";
			}
		}
}
