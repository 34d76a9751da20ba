using System;

 
namespace CaldaRa.Filter.Data {
	/// <summary>
	/// テキストのコンテナ情報クラス
	/// </summary>
	/// <remarks>
	/// 行頭の「　」（U+3000）、行末の「　」（U+3000）をカットするために作成
	/// </remarks>
	public class TextItem {

		private string		_name		= "";			// 「タグ名」
		private ItemType 	_type;						// 「タグの種類」
		private string		_attrText	= "";			// 「属性と引数位置の文字列」
		private string		_text		= "";			// 「テキスト本文」
		/// <summary>
		/// DisOutput does not take part in Equals or GetHashCode, so two items that differ only in
		/// whether they are output compare equal.
		/// </summary>
		private bool		_disOutput	= false;		// 「出力対象外」かどうか　行末、行頭の半角スペース等で

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TextItem(ItemType type) {
			_type = type;
		}

		public TextItem() : this(ItemType.Text) {
		}

		///<summary>
		///self 比較(==) 演算子メソッドをオーバーロード
		///</summary>
		public static bool operator ==(TextItem x, TextItem y) {
			
			bool xIsNull = object.ReferenceEquals(x, null);
			bool yIsNull = object.ReferenceEquals(y, null);
			if (xIsNull) {
				if (yIsNull) {
					return true;
				}
			}
			
			if (xIsNull || yIsNull) {
				return false;
			}

			return x.Equals(y);
		}
 
		///<summary>
		///self 比較(!=) 演算子オーバーロード
		///</summary>
		public static bool operator != (TextItem x, TextItem y) {
			bool xIsNull = object.ReferenceEquals(x, null);
			bool yIsNull = object.ReferenceEquals(y, null);
			if (xIsNull) {
				if (yIsNull) {
					return false;
				}
			}

			if (xIsNull || yIsNull) {
				return true;
			}

			return !x.Equals(y);
		}

		/// <summary>
		/// 項目名（タグ名）
		/// </summary>
		public string Name {
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// 項目の種類
		/// </summary>
		public ItemType Type {
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// 属性構成と位置を含めたタグの文字 
		/// </summary>
		public string AttrText {
			get { return _attrText; }
			set { _attrText = value; }
		}

		/// <summary>
		/// 戻り値の文字列（プロパティ あらゆる代入＆比較対象）
		/// </summary>
		public string Text {
			get { return _text; }
			set { _text = value; }
		}

		/// <summary>
		/// 出力対象外かどうか
		/// </summary>
		public bool DisOutput {
			get { return _disOutput; }
			set { _disOutput = value; }
		}

		///<summary>
		///object.Equals メソッドをオーバーライド
		///</summary>
		public override bool Equals(object obj) {

			//渡されたものが null もしくは 同じ型でなければ、falseを返す
			if (obj == null || GetType() != obj.GetType()) {
				return false;
			}

			TextItem y = (TextItem)obj;

			// Equality is by value, which means mutating an item used as a dictionary key changes
			// its hash.
			return (_name == y._name) && (_type == y._type) && (_attrText == y._attrText) && (_text == y._text);
		}
 
		///<summary>
		///object.GetHashCode メソッドをオーバーライド
		///</summary>
		public override int GetHashCode() {
			// Assigning null to Name, AttrText or Text makes this throw.
			return _name.GetHashCode() ^ _type.GetHashCode() ^ _attrText.GetHashCode() ^ _text.GetHashCode();
		}

		///<summary>
		///object.ToString メソッドをオーバーライド
		///</summary>
		public override string ToString() {
			string ret = "";
			ret += "Name : " + _name + "\r\n";
			ret += "Type : " + _type + "\r\n";
			ret += "AttrText : " + _attrText + "\r\n";
			ret += "Text : " + _text + "\r\n";
			ret += "DisOutput : " + _disOutput + "\r\n";
			return ret;
		}

		///<summary>
		///アイテム記述を返す
		///</summary>
		public string ToB2String() {
			
			//出力対象外なら
			if(_disOutput) { return ""; }

			string ret = "";

			switch(_type) {
				// Attributes are emitted after a single space and only when they are non-empty, so
				// "<name>" never gets a trailing space.
				case ItemType.CommandStart: //MC-B2制御命令の開始
					ret = "<" + _name;
					if(!string.IsNullOrEmpty(_attrText)) {
						ret += " " + _attrText;
					}
					ret += ">";
					break;
				case ItemType.CommandEnd: //MC-B2制御命令の終了
					ret = "</" + _name + ">";
					break;
				case ItemType.Text:
					ret = _text;
					break;
				default:
					ret = _text;
					break;
			}
			return ret;
		}
	}
}
