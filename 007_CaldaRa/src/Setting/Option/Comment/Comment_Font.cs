/*
 * Holds the italic, bold and font-color switches for comment text together with the start and end
 * tag strings for each, as a settable value object. A new instance has every switch false and
 * every tag null until Init fills in the standard tags and turns all switches on. Equality
 * compares all nine fields. The == and != operators resolve null operands first and then delegate
 * to Equals, so two distinct instances with the same settings compare equal. Clone yields an
 * independent copy because every field is a bool or an immutable string.
 */
namespace CaldaRa.Setting.Option.Comment {
    /// <summary>
    /// Comment_Font に関する情報を管理するクラス
    /// </summary>
    public class Comment_Font : System.ICloneable {
        ///<summary>スタイル１：斜体判定</summary>
        private bool _slant;
        ///<summary>スタイル２：太字判定</summary>
        private bool _bold;
        ///<summary>スタイル２：フォント色指定判定</summary>
        private bool _fontColor;
        ///<summary>〈スタイル１：斜体開始タグ〉</summary>
        private string _slant_S;
        ///<summary>〈スタイル１：斜体終了タグ〉</summary>
        private string _slant_E;
        ///<summary>〈スタイル２：太字開始タグ〉</summary>
        private string _bold_S;
        ///<summary>〈スタイル２：太字終了タグ〉</summary>
        private string _bold_E;
        ///<summary>〈スタイル２：フォント色開始タグ〉</summary>
        private string _fontColor_S;
        ///<summary>〈スタイル２：フォント色終了タグ〉</summary>
        private string _fontColor_E;

        /* ********************************************************************************
		 *  Comment_Fontクラス生成と初期化
		 * ********************************************************************************
		 */
        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public Comment_Font() {
        }

        /* ********************************************************************************
		 *  変数初期化
		 * ********************************************************************************
		 */
        /// <summary>
        /// 変数を初期化します。
        /// </summary>
        public void Init() {
            // Init overwrites every field, so calling it discards any values set earlier through
            // the properties.
            _slant = true;
            _bold = true;
            _fontColor = true;
            _slant_S = "<C F_斜体>";
            _slant_E = "<C /F_斜体>";
            _bold_S = "<C F_太字>";
            _bold_E = "<C /F_太字>";
            _fontColor_S = "<C F_フォントの色 色=@色>";
            _fontColor_E = "<C /F_フォントの色>";
        }
        /* ********************************************************************************
		 *  演算子のオーバーロード
		 * ********************************************************************************
		 */
        /// <summary>
        /// 等価演算子
        /// </summary>
        /// <param name="x">比較Comment_Font1</param>
        /// <param name="y">比較Comment_Font2</param>
        /// <returns>判定結果</returns>
        public static bool operator ==(Comment_Font x, Comment_Font y) {
            // ReferenceEquals is used for the null tests because writing x == null inside this
            // operator would call the operator again and recurse.
            bool xnull = object.ReferenceEquals(x, null);
            bool ynull = object.ReferenceEquals(y, null);

            if (xnull) {
                if (ynull) {
                    return true;
                }
            }

            // The both-null case has already returned, so reaching this with one side null means
            // exactly one operand is null, which is unequal.
            if (xnull || ynull) {
                return false;
            }

            // Both operands are non-null here, so the field-by-field comparison in Equals decides.
            return x.Equals(y);
        }

        /// <summary>
        /// 非等価演算子
        /// </summary>
        /// <param name="x">比較Comment_Font1</param>
        /// <param name="y">比較Comment_Font2</param>
        /// <returns>判定結果</returns>
        public static bool operator !=(Comment_Font x, Comment_Font y) {
            // Mirrors == with every result inverted: both null gives false, one null gives true,
            // otherwise the negated Equals result.
            bool xnull = object.ReferenceEquals(x, null);
            bool ynull = object.ReferenceEquals(y, null);

            if (xnull) {
                if (ynull) {
                    return false;
                }
            }

            if (xnull || ynull) {
                return true;
            }

            return !x.Equals(y);
        }

        /// <summary>
        /// 等価比較
        /// </summary>
        /// <param name="obj">比較(Object)</param>
        /// <returns>判定結果</returns>
        public override bool Equals(object obj) {
            // The exact runtime type must match, so an instance of a derived class never equals a
            // plain Comment_Font even with identical field values.
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }

            Comment_Font o = (Comment_Font)obj;
            // The string fields use the string == operator, which compares contents ordinally; two
            // null tags count as equal, but a null tag never equals a set one, so an instance
            // before Init never equals one after it.
            return ((_slant == o._slant) && (_bold == o._bold) && (_fontColor == o._fontColor) && (_slant_S == o._slant_S) && (_slant_E == o._slant_E) && (_bold_S == o._bold_S) && (_bold_E == o._bold_E) && (_fontColor_S == o._fontColor_S) && (_fontColor_E == o._fontColor_E));
        }

        /// <summary>
        /// ハッシュ値を取得
        /// </summary>
        /// <returns>自身のハッシュ値</returns>
        public override int GetHashCode() {
            // A tag string that is still null, meaning Init has not run, hashes as an empty
            // string.
            return _slant.GetHashCode() ^ _bold.GetHashCode() ^ _fontColor.GetHashCode() ^ (_slant_S ?? "").GetHashCode() ^ (_slant_E ?? "").GetHashCode() ^ (_bold_S ?? "").GetHashCode() ^ (_bold_E ?? "").GetHashCode() ^ (_fontColor_S ?? "").GetHashCode() ^ (_fontColor_E ?? "").GetHashCode();
        }

        /// <summary>
        /// デバッグ用文字列
        /// </summary>
        /// <returns>情報文字列</returns>
        public override string ToString() {
            // A tag that is still null shows as nothing after its colon, because concatenating
            // null adds an empty string.
            string ret = "[Comment_Font]\r\n";
            ret += "Slant : " + _slant + "\r\n";
            ret += "Bold : " + _bold + "\r\n";
            ret += "FontColor : " + _fontColor + "\r\n";
            ret += "Slant_S : " + _slant_S + "\r\n";
            ret += "Slant_E : " + _slant_E + "\r\n";
            ret += "Bold_S : " + _bold_S + "\r\n";
            ret += "Bold_E : " + _bold_E + "\r\n";
            ret += "FontColor_S : " + _fontColor_S + "\r\n";
            ret += "FontColor_E : " + _fontColor_E + "\r\n";

            return ret;
        }
        /* ********************************************************************************
         *  参照プロパティ
         * ********************************************************************************
         */
        /// <summary>スタイル１：斜体判定</summary>
        public bool Slant {
            get {
                return _slant;
            }
            set {
                _slant = value;
            }
        }

        /// <summary>スタイル２：太字判定</summary>
        public bool Bold {
            get {
                return _bold;
            }
            set {
                _bold = value;
            }
        }

        /// <summary>スタイル２：フォント色指定判定</summary>
        public bool FontColor {
            get {
                return _fontColor;
            }
            set {
                _fontColor = value;
            }
        }

        /// <summary>〈スタイル１：斜体開始タグ〉</summary>
        public string Slant_S {
            get {
                return _slant_S;
            }
            set {
                _slant_S = value;
            }
        }

        /// <summary>〈スタイル１：斜体終了タグ〉</summary>
        public string Slant_E {
            get {
                return _slant_E;
            }
            set {
                _slant_E = value;
            }
        }

        /// <summary>〈スタイル２：太字開始タグ〉</summary>
        public string Bold_S {
            get {
                return _bold_S;
            }
            set {
                _bold_S = value;
            }
        }

        /// <summary>〈スタイル２：太字終了タグ〉</summary>
        public string Bold_E {
            get {
                return _bold_E;
            }
            set {
                _bold_E = value;
            }
        }

        /// <summary>〈スタイル２：フォント色開始タグ〉</summary>
        public string FontColor_S {
            get {
                return _fontColor_S;
            }
            set {
                _fontColor_S = value;
            }
        }

        /// <summary>〈スタイル２：フォント色終了タグ〉</summary>
        public string FontColor_E {
            get {
                return _fontColor_E;
            }
            set {
                _fontColor_E = value;
            }
        }
        /* ***************************
        ***** ICloneable メンバ ******
        ***************************** */
        /// <summary>
        /// クローン操作のため、オブジェクトをほとんど値渡しでコピーします。
        /// </summary>
        /// <returns>複製したオブジェクト</returns>
        public object Clone() {
            // A shallow copy is enough here: the three switches are copied by value and the six
            // tags are immutable strings, so changing a property on the copy never affects the
            // original.
            return MemberwiseClone();
        }
    }
}
