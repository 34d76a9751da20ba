/*
 * Holds general output options: length and character size units, decimal digit counts, comment
 * output with a nested comment setting, cleanup of invalid tags, and replacement with word
 * notation plus an exclusion list. A new instance keeps default field values, with an empty list
 * and a fresh comment setting, until Init assigns the standard defaults. Equals compares every
 * field, and the list element by element in order; the == and != operators handle nulls first and
 * then defer to Equals. GetHashCode combines the same fields with XOR. ShallowCopy and Clone share
 * the comment setting and the list with the source, while DeepCopy replaces both with copies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using CaldaRa.Configuration;
using CaldaRa.Setting.Option.Comment;

namespace CaldaRa.Setting.Option
{
	/// <summary>
	/// 一般設定クラス
	/// </summary>
	public class GeneralSetting : ICloneable
	{
		private SizeUnit					_lenUnit;						///< 大きさ単位
		private SizeUnit					_charUnit;						///< 文字単位
		private int							_lenDecimalNum;					///< 大きさの小数点以下の値
		private int							_charDecimalNum;				///< 文字の小数点以下の値
		private bool						_isOutComment;					///< コメントを出力するか
		/// <summary>
		/// Created at field initialization so that Init, GetHashCode, ToString and DeepCopy can
		/// call methods on it without first creating it.
		/// </summary>
		private CommentSetting				_commentSetting =				///< コメント設定
												new CommentSetting();
		private bool						_isCleanUpTag;					///< 不正なタグを削除するか
		private bool						_wordRep;						///< word表記に置換するか
		private bool						_wordRepMultiLine;				///< 複数行行頭置換を行うか
		/// <summary>
		/// Created at field initialization; Init clears it in place rather than replacing it, so a
		/// reference obtained earlier from WordRepTableList stays the live list.
		/// </summary>
		private List<string>				_wordRepTableList =				///< word表記置換除外リスト
												new List<string>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GeneralSetting() { }

		/// <summary>
		/// 設定を初期化する。
		/// </summary>
		public void Init()
		{
			_lenUnit = SizeUnit.pt;
			_charUnit = SizeUnit.pt;
			_lenDecimalNum = 3;
			_charDecimalNum = 3;
			_isOutComment = true;
			// Reset in place, so any shallow copy that shares this object sees the reset too.
			_commentSetting.Init();
			_isCleanUpTag = false;
			_wordRep = false;
			_wordRepMultiLine = false;
			_wordRepTableList.Clear();
		}

		/// <summary>
		/// 比較演算子。
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static bool operator == (GeneralSetting x, GeneralSetting y)
		{
			bool				isNullX = Object.ReferenceEquals(x, null);
			bool				isNullY = Object.ReferenceEquals(y, null);

			// Two nulls are equal and exactly one null is unequal, so Equals is only reached with
			// a non-null left operand.
			if (isNullX && isNullY) return true;
			if (isNullX || isNullY) return false;

			return x.Equals(y);
		}

		/// <summary>
		/// 比較演算子。
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static bool operator != (GeneralSetting x, GeneralSetting y)
		{
			bool				isNullX = Object.ReferenceEquals(x, null);
			bool				isNullY = Object.ReferenceEquals(y, null);

			if (isNullX && isNullY) return false;
			if (isNullX || isNullY) return true;

			return !x.Equals(y);
		}

		/// <summary>
		/// 比較処理。
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// nullチェックと型チェック
			if (obj == null || GetType() != obj.GetType())
				return false;

			// The exact type check above guarantees this cast succeeds, and an instance of a
			// derived type never equals a plain GeneralSetting.
			GeneralSetting			temp = (GeneralSetting) obj;
			bool					isEqualWordRepList = true;

			// Lists match only with the same length and equal strings at each position, so
			// ["a","b"] and ["b","a"] are unequal.
			if (_wordRepTableList.Count != temp._wordRepTableList.Count)
				isEqualWordRepList = false;
			else
			{
				System.Collections.IEnumerator	listM = _wordRepTableList.GetEnumerator();
				System.Collections.IEnumerator	listN = temp._wordRepTableList.GetEnumerator();

				while (listM.MoveNext())
				{
					if (!listN.MoveNext())
					{
						isEqualWordRepList = false;
						break;
					}
					else
					{
						if (!listM.Current.Equals(listN.Current))
						{
							isEqualWordRepList = false;
							break;
						}
					}
				}
			}

			// Every scalar field and the list result must match; the nested comment setting is
			// compared with ==.
			return  _lenUnit == temp._lenUnit &&
					_charUnit == temp._charUnit &&
					_lenDecimalNum == temp._lenDecimalNum &&
					_charDecimalNum == temp._charDecimalNum &&
					_isOutComment == temp._isOutComment &&
					_commentSetting == temp._commentSetting &&
					_isCleanUpTag ==  temp._isCleanUpTag &&
					_wordRep ==  temp._wordRep &&
					_wordRepMultiLine == temp._wordRepMultiLine &&
					isEqualWordRepList;
		}

		/// <summary>
		/// ハッシュ値を取得する。
		/// </summary>
		/// <returns>ハッシュ値</returns>
		/// <remarks>
		/// EqualsをオーバーライドしたらGetHashCodeも必ずオーバーライドしなければならない。
		/// </remarks>
		public override int GetHashCode()
		{
			// XOR of element hashes ignores order and cancels pairs: ["x","x"] yields 0, the same
			// as an empty list. This stays consistent with Equals, because equal lists always
			// produce equal hashes.
			int					listHash = 0;

			foreach (string word in _wordRepTableList)
				listHash ^= (word == null ? 0 : word.GetHashCode());

			// Each field that Equals compares is folded in with XOR, so equal instances produce
			// equal hashes.
			return 	_lenUnit.GetHashCode() ^
					_charUnit.GetHashCode() ^
					_lenDecimalNum.GetHashCode() ^
					_charDecimalNum.GetHashCode() ^
					_isOutComment.GetHashCode() ^
					_commentSetting.GetHashCode() ^
					_isCleanUpTag.GetHashCode() ^
					_wordRep.GetHashCode() ^
					_wordRepMultiLine.GetHashCode() ^
					listHash;
		}

		/// <summary>
		/// 文字列化する。
		/// </summary>
		/// <returns>文字列化結果</returns>
		public override string ToString()
		{
			string				str = "[GeneralSetting]" + "\r\n";

			// The enum's type converter turns the unit value into its name text.
			str += "LenUnit : " + TypeDescriptor.GetConverter(_lenUnit).ConvertToString(_lenUnit) + "\r\n";
			str += "CharUnit : " + TypeDescriptor.GetConverter(_charUnit).ConvertToString(_charUnit) + "\r\n";
			str += "LenDecimalNum : " + _lenDecimalNum.ToString() + "\r\n";
			str += "CharDecimalNum : " + _charDecimalNum.ToString() + "\r\n";
			str += "IsOutComment : " + _isOutComment.ToString() + "\r\n";
			str += "CommentSetting : " + _commentSetting.ToString() + "\r\n";
			str += "IsCleanUpTag : " + _isCleanUpTag.ToString() + "\r\n";
			str += "WordRep : " + _wordRep.ToString() + "\r\n";
			str += "WordRepMultiLine : " + _wordRepMultiLine.ToString() + "\r\n";
			str += "WordRepTableList : " + _wordRepTableList.ToString();

			return str;
		}

		/// <summary>
		/// 浅い複製を行う。
		/// </summary>
		/// <returns></returns>
		public GeneralSetting ShallowCopy()
		{
			// Clone uses MemberwiseClone, so the copy shares the CommentSetting and the word list
			// with this instance, and a change to either shows up in both.
			return Clone() as GeneralSetting;
		}

		/// <summary>
		/// 深い複製を行う。
		/// </summary>
		/// <returns></returns>
		public GeneralSetting DeepCopy()
		{
			// Starts from a memberwise copy so that the scalar fields carry over, then swaps both
			// reference fields for copies. The new list still holds the same string instances,
			// which is harmless because strings are immutable.
			GeneralSetting			setting = Clone() as GeneralSetting;

			setting.CommentSetting = _commentSetting.DeepCopy();
			setting.WordRepTableList = new List<string>(_wordRepTableList);

			return setting;
		}

		/// <summary>
		/// レイアウト単位を取得・設定する。
		/// </summary>
		public SizeUnit LenUnit
		{
			get { return _lenUnit; }
			set { _lenUnit = value; }
		}

		/// <summary>
		/// 文字単位を取得・設定する。
		/// </summary>
		public SizeUnit CharUnit
		{
			get { return _charUnit; }
			set { _charUnit = value; }
		}

		/// <summary>
		/// 寸法の小数桁数を取得・設定する。
		/// </summary>
		public int LenDecimalNum
		{
			get { return _lenDecimalNum; }
			// No range check is done, so any int is stored, including negatives.
			set { _lenDecimalNum = value; }
		}

		/// <summary>
		/// 文字の小数桁数を取得・設定する。
		/// </summary>
		public int CharDecimalNum
		{
			get { return _charDecimalNum; }
			set { _charDecimalNum = value; }
		}

		/// <summary>
		/// コメントを出力するかを取得・設定する。
		/// </summary>
		public bool IsOutComment
		{
			get { return _isOutComment; }
			set { _isOutComment = value; }
		}

		/// <summary>
		/// コメント設定を取得・設定する。
		/// </summary>
		public CommentSetting CommentSetting
		{
			get { return _commentSetting; }
			set { _commentSetting = value; }
		}

		/// <summary>
		/// 不正なタグを削除するかを取得・設定する。
		/// </summary>
		public bool IsCleanUpTag
		{
			get { return _isCleanUpTag; }
			set { _isCleanUpTag = value; }
		}

		/// <summary>
		/// word表記に置換するか
		/// </summary>
		public bool WordRep
		{
			get { return _wordRep; }
			set { _wordRep = value; }
		}

		/// <summary>
		/// 置換を複数行行頭に対して行うか
		/// </summary>
		public bool WordRepMultiLine
		{
			get { return _wordRepMultiLine; }
			set { _wordRepMultiLine = value; }
		}

		/// <summary>
		/// word表記置換除外リスト
		/// </summary>
		public List<string> WordRepTableList
		{
			get { return _wordRepTableList; }
			// The setter stores the given reference itself, so the caller's list becomes this
			// object's list.
			set { _wordRepTableList = value; }
		}

		/// <summary>
		/// 浅い複製を行う。
		/// </summary>
		/// <returns>
		/// 浅い複製を行った結果
		/// </returns>
		public object Clone()
		{
			// Copies every field value, so the reference fields point at the same objects as the
			// source.
			return MemberwiseClone();
		}
	}
}
