/*
 * Holds the comment-line settings: whether underline and strikethrough decoration are on, and the
 * start and end tag strings for each. A new instance has both flags false and all four strings
 * null until Init sets both flags true and fills in the tags. Equality compares all six fields,
 * and hashing treats a null string like an empty one. Clone gives a copy that shares nothing
 * mutable with the original.
 */
using System;


namespace CaldaRa.Setting.Option.Comment
{
    /// <summary>
    /// [Line]
    /// </summary>
    public class Comment_Line : ICloneable
    {
        #region メンバ変数

        //アンダーライン を左右に付け足すか(タグを付けるか)
        bool _underLine;
        //打ち消し線 を左右に付け足すか(タグを付けるか)
        bool _denialLine;
        //アンダーライン を左右に付け足すときのタグの文字列
        string _underLine_S;
        /// <summary>
        /// The _S field holds the opening tag and the _E field the closing one, added on either
        /// side of the text as a pair.
        /// </summary>
        string _underLine_E;
        //打ち消し線 を左右に付け足すときのタグの文字列
        string _denialLine_S;
        string _denialLine_E;

        #endregion

        #region 関数

        //コンストラクタ
        public Comment_Line(){}

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Overwrites all six fields, so any earlier property settings are lost.
            _underLine  = true;
            _denialLine = true;
            // The tags carry the token @線種 as an attribute value. Nothing in this class
            // substitutes it.
            _underLine_S = "<C F_下線 線種=@線種>";
            _underLine_E = "<C /F_下線>";
            _denialLine_S = "<C F_取り消し線 線種=@線種>";
            _denialLine_E = "<C /F_取り消し線>";
        }

        /// <summary>
        /// ==演算子のオーバーロード
        /// </summary>
        public static bool operator ==(Comment_Line x, Comment_Line y)
        {
            // Two nulls are equal and one null is unequal; otherwise Equals decides. The !=
            // operator mirrors this case by case, so it is always the negation of ==.
            bool isNullX = object.ReferenceEquals(x, null);
            bool isNullY = object.ReferenceEquals(y, null);

            if(isNullX && isNullY)
            {
                return true;
            }
            if(isNullX || isNullY)
            {
                return false;
            }
            return x.Equals(y);
        }

        /// <summary>
        /// !=演算子のオーバーロード
        /// </summary>
        public static bool operator !=(Comment_Line x, Comment_Line y)
        {
            bool isNullX = object.ReferenceEquals(x, null);
            bool isNullY = object.ReferenceEquals(y, null);

            if(isNullX && isNullY)
            {
                return false;
            }
            if(isNullX || isNullY)
            {
                return true;
            }
            return !(x.Equals(y));
        }

        /// <summary>
        /// Equalsのオーバーライド
        /// </summary>
        public override bool Equals(object obj)
        {
			// Requires the exact same type, so a subclass instance never equals a Comment_Line.
			if(obj == null || GetType() != obj.GetType()) {
				return false;
			}

            // 型変換
            var target = (Comment_Line)obj;

            // Strings compare ordinally with ==, so a null tag equals only another null tag, not
            // an empty one.
            return	  (_underLine     == target._underLine)
					&&(_denialLine    == target._denialLine)
					&&(_underLine_S   == target._underLine_S)
					&&(_underLine_E   == target._underLine_E)
					&&(_denialLine_S  == target._denialLine_S)
					&&(_denialLine_E  == target._denialLine_E);
        }

        /// <summary>
        /// GetHashCodeのオーバーライド
        /// </summary>
        public override int GetHashCode()
        {
			// Null strings hash as empty, so null and an empty string give the same hash while
			// Equals still tells them apart. Objects that are equal therefore always have equal
			// hashes.
			return   _underLine.GetHashCode()
					^_denialLine.GetHashCode()
					^(_underLine_S ?? "").GetHashCode()
					^(_underLine_E ?? "").GetHashCode()
					^(_denialLine_S ?? "").GetHashCode()
					^(_denialLine_E ?? "").GetHashCode();
        }

        public override string ToString()
        {
            // Debug listing with one labelled line per field. A null tag prints as an empty value,
            // because concatenating null adds nothing.
            string temp = "[Comment_Line]\r\n";

            temp += "UnderLine : " + _underLine.ToString() + "\r\n";
            temp += "DenialLine : " + _denialLine.ToString() + "\r\n";
			temp += "UnderLine_S : " + _underLine_S + "\r\n";
			temp += "UnderLine_E : " + _underLine_E + "\r\n";
			temp += "DenialLine_S : " + _denialLine_S + "\r\n";
            temp += "DenialLine_E : " + _denialLine_E + "\r\n";

            return temp;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 下線 を文字装飾にするか
        /// </summary>
        public bool UnderLine
        {
            get
            {
                return _underLine;
            }
            set
            {
                _underLine = value;
            }
        }

        /// <summary>
        /// 取り消し線 を文字装飾にするか
        /// </summary>
        public bool DenialLine
        {
            get
            {
                return _denialLine;
            }
            set
            {
                _denialLine = value;
            }
        }
       
		/// <summary>
        /// 下線 を文字装飾にする時のタグの文字列
        /// </summary>
        public string UnderLine_S
        {
            get
            {
                return _underLine_S;
            }
            set
            {
                _underLine_S = value;
            }
        }

		/// <summary>
        /// 下線 を文字装飾にする時のタグの文字列
        /// </summary>
        public string UnderLine_E
        {
            get
            {
                return _underLine_E;
            }
            set
            {
                _underLine_E = value;
            }
        }
		/// <summary>
        /// 取り消し線 を文字装飾にする時のタグの文字列
        /// </summary>
        public string DenialLine_S
        {
            get
            {
                return _denialLine_S;
            }
            set
            {
                _denialLine_S = value;
            }
        }

		/// <summary>
        /// 取り消し線 を文字装飾にする時のタグの文字列
        /// </summary>
        public string DenialLine_E
        {
            get
            {
                return _denialLine_E;
            }
            set
            {
                _denialLine_E = value;
            }
        }
        #endregion

        /// <summary>
        /// コピーを作る。
        /// </summary>
        /// <returns>コピーされたインスタンス</returns>
        public object Clone()
        {
            // A shallow copy is enough: the fields are bools and immutable strings, so changing
            // the copy never affects the original.
            return this.MemberwiseClone();
        }
    }
}
