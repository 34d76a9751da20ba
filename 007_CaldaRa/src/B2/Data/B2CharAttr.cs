/*
 * Holds one set of character attributes and turns the set values into either a style-file CHAR
 * block or an inline <J …> command. Both outputs are built by GetItems from the same fields in the
 * same order. A value is unset when it is an empty string, or a size that is null or has Star 0,
 * and unset keys are skipped, so an empty set yields an empty string rather than an empty block.
 * Marge clears the values that equal a base set so only overrides get written. The internal static
 * helpers give B2LineAttr and B2ListColum the same null-tolerant comparison, cloning and unit
 * conversion.
 */
using System;
using CaldaRa.Configuration;
using CaldaRa.B2.Utils;

namespace CaldaRa.B2.Data
{
    /// <summary>
    /// 文字属性情報クラス
    /// The same keys are used in the style block (ToB2String) and in the inline command
    /// (ToB2CmdString); only the keys that are set are written:
    ///   f="書体名"  s=文字サイズ  p=字送り(サイズ＋字間)  w=文字幅(例 0.8bai)
    ///   b=太さ(bold/normal)  i=傾き(italic/normal/角度)  c="色名"
    /// Names (font, colour) are quoted, sizes and keywords are not, as in sline="実線",0.1mm,"ブラック".
    /// Style block:    CHAR = {\r\n f="ＭＳ 明朝"\r\n s=10.5pt\r\n }\r\n
    /// Inline command: &lt;J f="ＭＳ 明朝" s=10.5pt&gt; … &lt;/J&gt;
    /// </summary>
    public class B2CharAttr : IB2CharAttr, ICloneable
    {
        /// <summary>
        /// Strings use "" for unset and sizes use null; the helpers below treat a null string like
        /// "" and a null size like Star 0.
        /// </summary>
        private string _fontName = "";
        private LenSize _fontSize = null;
        private LenSize _charInterval = null;
        private string _fontWidth = "";
        private string _fontWeight = "";
        private string _fontStyle = "";
        private string _fontColor = "";

        public B2CharAttr()
        {
        }

        public string FontName
        {
            get { return _fontName; }
            set { _fontName = value; }
        }

        public LenSize FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        public LenSize CharInterval
        {
            get { return _charInterval; }
            set { _charInterval = value; }
        }

        public string FontWidth
        {
            get { return _fontWidth; }
            set { _fontWidth = value; }
        }

        public string FontWeight
        {
            get { return _fontWeight; }
            set { _fontWeight = value; }
        }

        public string FontStyle
        {
            get { return _fontStyle; }
            set { _fontStyle = value; }
        }

        public string FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; }
        }

        /// <summary>
        /// 基準の文字属性と同じ値を消し、違う値だけを残す
        /// </summary>
        /// <param name="baseAttr">基準の文字属性（nullなら全て残す）</param>
        /// <returns>値が一つでも残ればtrue</returns>
        public bool Marge(B2CharAttr baseAttr)
        {
            // Each field is compared with the null-tolerant helpers and cleared in place, so this
            // object itself changes. For example, this f="A" s=10.5pt against a base with f="A"
            // and s=12pt keeps only s, and the method returns true.
            if (baseAttr != null)
            {
                if (SameText(_fontName, baseAttr._fontName)) _fontName = "";
                if (SameSize(_fontSize, baseAttr._fontSize)) _fontSize = null;
                if (SameSize(_charInterval, baseAttr._charInterval)) _charInterval = null;
                if (SameText(_fontWidth, baseAttr._fontWidth)) _fontWidth = "";
                if (SameText(_fontWeight, baseAttr._fontWeight)) _fontWeight = "";
                if (SameText(_fontStyle, baseAttr._fontStyle)) _fontStyle = "";
                if (SameText(_fontColor, baseAttr._fontColor)) _fontColor = "";
            }
            // The result is judged from the rendered text, so anything GetItems would skip, such
            // as empty strings or zero sizes, counts as nothing left.
            return GetItems(" ").Length > 0;
        }

        /// <summary>
        /// スタイル定義中の文字属性ブロック（設定が無ければ空文字）
        /// </summary>
        public string ToB2String()
        {
            // With a CRLF separator every item line ends in a line break, so the closing brace
            // lands on its own line.
            string items = GetItems("\r\n");
            if (items.Length == 0)
            {
                return "";
            }
            return "CHAR = {\r\n" + items + "}\r\n";
        }

        /// <summary>
        /// 文字属性コマンド（&lt;/J&gt;で閉じる。設定が無ければ空文字）
        /// </summary>
        public string ToB2CmdString()
        {
            string items = GetItems(" ");
            if (items.Length == 0)
            {
                return "";
            }
            // GetItems leaves a trailing space after the last item; TrimEnd drops it before the
            // closing >.
            return "<J " + items.TrimEnd() + ">";
        }

        /// <summary>
        /// Builds key=value items in the fixed order f, s, p, w, b, i, c and appends the separator
        /// after each one, including the last; callers decide whether to keep or trim it.
        /// </summary>
        private string GetItems(string separator)
        {
            string ret = "";
            if (!string.IsNullOrEmpty(_fontName)) ret += "f=\"" + _fontName + "\"" + separator;
            // IsSetSize guards the ToString call: a null size is never dereferenced here, and a
            // zero size is left out.
            if (IsSetSize(_fontSize)) ret += "s=" + _fontSize.ToString() + separator;
            if (IsSetSize(_charInterval)) ret += "p=" + _charInterval.ToString() + separator;
            if (!string.IsNullOrEmpty(_fontWidth)) ret += "w=" + _fontWidth + separator;
            if (!string.IsNullOrEmpty(_fontWeight)) ret += "b=" + _fontWeight + separator;
            if (!string.IsNullOrEmpty(_fontStyle)) ret += "i=" + _fontStyle + separator;
            // The colour name goes through B2ConvertUtil.ToB2Color before it is written, unlike
            // the other string values, which are written as stored.
            if (!string.IsNullOrEmpty(_fontColor)) ret += "c=" + B2ConvertUtil.ToB2Color(_fontColor) + separator;
            return ret;
        }

        /// <summary>
        /// 文字属性に長さ単位の値は無い（文字サイズと字送りは ConvertCharUnit で変換する）
        /// </summary>
        public void ConvertLenUnit(SizeUnit unit, int decimalNum)
        {
        }

        /// <summary>
        /// 文字サイズと字送りを文字の単位に変換する
        /// </summary>
        public void ConvertCharUnit(SizeUnit unit, int decimalNum)
        {
            // ConvertSize hands back a converted copy, so a LenSize object shared with another
            // attribute set keeps its old unit.
            _fontSize = ConvertSize(_fontSize, unit, decimalNum);
            _charInterval = ConvertSize(_charInterval, unit, decimalNum);
        }

        public object Clone()
        {
            // MemberwiseClone already copies the strings correctly because strings are immutable.
            // The two LenSize fields are cloned so that the copy and the original do not share
            // mutable size objects.
            B2CharAttr copy = (B2CharAttr)this.MemberwiseClone();
            copy._fontSize = CloneSize(_fontSize);
            copy._charInterval = CloneSize(_charInterval);
            return copy;
        }

        public static bool operator ==(B2CharAttr x, B2CharAttr y)
        {
            // ReferenceEquals is used because x == null here would call this operator again and
            // recurse.
            bool nullX = object.ReferenceEquals(x, null);
            bool nullY = object.ReferenceEquals(y, null);
            if (nullX && nullY) return true;
            if (nullX || nullY) return false;
            return x.Equals(y);
        }

        public static bool operator !=(B2CharAttr x, B2CharAttr y)
        {
            return !(x == y);
        }

        /// <summary>
        /// null と "" 、null と 0 のサイズは同じ値とみなす
        /// </summary>
        public override bool Equals(object obj)
        {
            // The exact type check means an instance of a derived class never equals a plain
            // B2CharAttr.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            B2CharAttr o = (B2CharAttr)obj;
            return SameText(_fontName, o._fontName)
                && SameSize(_fontSize, o._fontSize)
                && SameSize(_charInterval, o._charInterval)
                && SameText(_fontWidth, o._fontWidth)
                && SameText(_fontWeight, o._fontWeight)
                && SameText(_fontStyle, o._fontStyle)
                && SameText(_fontColor, o._fontColor);
        }

        public override int GetHashCode()
        {
            // Hashes the same normalised values that Equals compares, with null as "" and a null
            // size as Star 0, so objects that compare equal also hash equal.
            return (_fontName ?? "").GetHashCode()
                ^ StarOf(_fontSize).GetHashCode()
                ^ StarOf(_charInterval).GetHashCode()
                ^ (_fontWidth ?? "").GetHashCode()
                ^ (_fontWeight ?? "").GetHashCode()
                ^ (_fontStyle ?? "").GetHashCode()
                ^ (_fontColor ?? "").GetHashCode();
        }

        #region 属性値の共通処理（B2LineAttr などと共用）
        internal static bool SameText(string x, string y)
        {
            return (x ?? "") == (y ?? "");
        }

        internal static bool SameSize(LenSize x, LenSize y)
        {
            // Only the Star values are compared, with null counting as 0, so null and a zero size
            // match.
            return StarOf(x) == StarOf(y);
        }

        internal static long StarOf(LenSize size)
        {
            return (size == null) ? 0 : size.Star;
        }

        internal static bool IsSetSize(LenSize size)
        {
            return StarOf(size) != 0;
        }

        internal static LenSize CloneSize(LenSize size)
        {
            return (size == null) ? null : (LenSize)size.Clone();
        }

        /// <summary>
        /// 複製を単位変換して返す（共有されているサイズを書き換えないため）。
        /// 未指定(0)と相対単位(行・字・倍・%)のサイズはそのまま返す
        /// </summary>
        internal static LenSize ConvertSize(LenSize size, SizeUnit unit, int decimalNum)
        {
            // IsSetSize comes first, so a null size returns before size.Unit is read. A null or
            // zero size, or one in gyo, moji, bai or per, comes back as the same reference.
            if (!IsSetSize(size) || size.Unit == SizeUnit.gyo || size.Unit == SizeUnit.moji
                || size.Unit == SizeUnit.bai || size.Unit == SizeUnit.per)
            {
                return size;
            }
            // Converting a clone rather than size itself leaves any other holder of the same
            // LenSize unaffected.
            LenSize ret = CloneSize(size);
            ret.ConvertUnit(unit, decimalNum);
            return ret;
        }
        #endregion
    }
}
