/*
 * Holds the line-level settings of a paragraph or style and renders the set ones as a LINE block
 * or an <L …> command through one GetItems routine, so both outputs carry the same keys in the
 * same order. It reuses B2CharAttr's static helpers, so null strings count as "" and null sizes as
 * Star 0 throughout. Marge strips the values a paragraph shares with its style, so only
 * differences and the two reset flags reach the command. FontSize and the Htm* values are carried
 * along, cloned and compared, but never rendered or converted.
 */
using System;
using CaldaRa.Configuration;

namespace CaldaRa.B2.Data
{
    /// <summary>
    /// 行属性情報クラス
    /// The same keys are used in the style block (ToB2String) and in the paragraph line command
    /// (ToB2CmdString); only the keys that are set are written:
    ///   al=揃え(left/right/center/justify)  lh=行送り(例 1.5gyo, 18pt)  ml=左インデント  mr=右インデント
    ///   ind=字下げ(CharIndent が0以上)  hang=ぶら下げ(CharIndent が負、絶対値)
    ///   ResetPlusCharIndent は ind=0、ResetMinusCharIndent は hang=0 を書き、スタイルの字下げ／ぶら下げを取り消す。
    /// Style block:  LINE = {\r\n al=center\r\n lh=18pt\r\n }\r\n
    /// Line command (value of the b2_style attribute): &lt;L al=center ml=10pt&gt;. It stands right after the
    /// paragraph style tag &lt;"name"&gt;, applies to that paragraph only and has no closing command.
    /// FontSize and the Htm* values are the reference size and the raw Word values; they are not written.
    /// </summary>
    public class B2LineAttr : IB2LineAttr, ICloneable
    {
        /// <summary>
        /// TextAlign is unset when it is "", and a size is unset when it is null or has Star 0; the
        /// sign of CharIndent decides between ind and hang when it is written.
        /// </summary>
        private string _textAlign = "";
        private LenSize _lineHeight = null;
        private LenSize _marginLeft = null;
        private LenSize _marginRight = null;
        private LenSize _charIndent = null;
        private LenSize _fontSize = null;
        private LenSize _htmMarginLeft = null;
        private LenSize _htmTextIndent = null;
        private LenSize _htmCharIndentCount = null;
        /// <summary>
        /// When set, these flags write hang=0 or ind=0 after any indent value, even when nothing
        /// else differs from the style.
        /// </summary>
        private bool _resetMinusCharIndent = false;
        private bool _resetPlusCharIndent = false;

        public B2LineAttr()
        {
        }

        public string TextAlign
        {
            get { return _textAlign; }
            set { _textAlign = value; }
        }

        public LenSize LineHeight
        {
            get { return _lineHeight; }
            set { _lineHeight = value; }
        }

        public LenSize MarginLeft
        {
            get { return _marginLeft; }
            set { _marginLeft = value; }
        }

        public LenSize MarginRight
        {
            get { return _marginRight; }
            set { _marginRight = value; }
        }

        public LenSize CharIndent
        {
            get { return _charIndent; }
            set { _charIndent = value; }
        }

        /// <summary>
        /// %・gd・gyo の基準となる文字サイズ
        /// </summary>
        public LenSize FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        public LenSize HtmMarginLeft
        {
            get { return _htmMarginLeft; }
            set { _htmMarginLeft = value; }
        }

        public LenSize HtmTextIndent
        {
            get { return _htmTextIndent; }
            set { _htmTextIndent = value; }
        }

        public LenSize HtmCharIndentCount
        {
            get { return _htmCharIndentCount; }
            set { _htmCharIndentCount = value; }
        }

        public bool ResetMinusCharIndent
        {
            get { return _resetMinusCharIndent; }
            set { _resetMinusCharIndent = value; }
        }

        public bool ResetPlusCharIndent
        {
            get { return _resetPlusCharIndent; }
            set { _resetPlusCharIndent = value; }
        }

        /// <summary>
        /// スタイルの行属性と同じ値を消し、違う値と取消しフラグだけを残す
        /// </summary>
        /// <param name="styleAttr">スタイルの行属性（nullなら全て残す）</param>
        /// <returns>値かフラグが一つでも残ればtrue</returns>
        public bool Marge(B2LineAttr styleAttr)
        {
            // Only the five rendered values are compared and cleared in place; the reset flags,
            // FontSize and the Htm* values are left as they are.
            if (styleAttr != null)
            {
                if (B2CharAttr.SameText(_textAlign, styleAttr._textAlign)) _textAlign = "";
                if (B2CharAttr.SameSize(_lineHeight, styleAttr._lineHeight)) _lineHeight = null;
                if (B2CharAttr.SameSize(_marginLeft, styleAttr._marginLeft)) _marginLeft = null;
                if (B2CharAttr.SameSize(_marginRight, styleAttr._marginRight)) _marginRight = null;
                if (B2CharAttr.SameSize(_charIndent, styleAttr._charIndent)) _charIndent = null;
            }
            // Because the flags feed GetItems, a paragraph whose values all match its style still
            // returns true when a reset flag is set.
            return GetItems(" ").Length > 0;
        }

        /// <summary>
        /// スタイル定義中の行属性ブロック（設定が無ければ空文字）
        /// </summary>
        public string ToB2String()
        {
            // Each item ends with CRLF, so the closing brace of the LINE block starts on a new
            // line.
            string items = GetItems("\r\n");
            if (items.Length == 0)
            {
                return "";
            }
            return "LINE = {\r\n" + items + "}\r\n";
        }

        /// <summary>
        /// 段落の行属性コマンド（設定が無ければ空文字）
        /// </summary>
        public string ToB2CmdString()
        {
            string items = GetItems(" ");
            if (items.Length == 0)
            {
                return "";
            }
            // TrimEnd removes the space that GetItems leaves after the last item.
            return "<L " + items.TrimEnd() + ">";
        }

        /// <summary>
        /// Appends al, lh, ml and mr, then the indent, then the reset items, each followed by the
        /// separator.
        /// </summary>
        private string GetItems(string separator)
        {
            string ret = "";
            if (!string.IsNullOrEmpty(_textAlign)) ret += "al=" + _textAlign + separator;
            if (B2CharAttr.IsSetSize(_lineHeight)) ret += "lh=" + _lineHeight.ToString() + separator;
            if (B2CharAttr.IsSetSize(_marginLeft)) ret += "ml=" + _marginLeft.ToString() + separator;
            if (B2CharAttr.IsSetSize(_marginRight)) ret += "mr=" + _marginRight.ToString() + separator;
            if (B2CharAttr.IsSetSize(_charIndent))
            {
                // A negative Star writes hang= with the leading minus trimmed from the size text,
                // so a hanging indent is written as a positive amount. Zero never reaches this
                // point because IsSetSize excludes it.
                if (_charIndent.Star < 0) ret += "hang=" + _charIndent.ToString().TrimStart('-') + separator;
                else ret += "ind=" + _charIndent.ToString() + separator;
            }
            // The reset items come after any ind= or hang= value, so an object with a nonzero
            // CharIndent and a reset flag writes both keys.
            if (_resetPlusCharIndent) ret += "ind=0" + separator;
            if (_resetMinusCharIndent) ret += "hang=0" + separator;
            return ret;
        }

        /// <summary>
        /// 行送り・インデントを長さの単位に変換する（行・字などの相対値はそのまま）
        /// </summary>
        public void ConvertLenUnit(SizeUnit unit, int decimalNum)
        {
            // Each value is replaced by the result of ConvertSize, which is a converted copy, or
            // the same object when the value is unset or relative; FontSize and the Htm* values
            // stay in their units.
            _lineHeight = B2CharAttr.ConvertSize(_lineHeight, unit, decimalNum);
            _marginLeft = B2CharAttr.ConvertSize(_marginLeft, unit, decimalNum);
            _marginRight = B2CharAttr.ConvertSize(_marginRight, unit, decimalNum);
            _charIndent = B2CharAttr.ConvertSize(_charIndent, unit, decimalNum);
        }

        public object Clone()
        {
            // Every LenSize field is cloned, including the ones never written, so the copy can be
            // converted or altered without touching the original.
            B2LineAttr copy = (B2LineAttr)this.MemberwiseClone();
            copy._lineHeight = B2CharAttr.CloneSize(_lineHeight);
            copy._marginLeft = B2CharAttr.CloneSize(_marginLeft);
            copy._marginRight = B2CharAttr.CloneSize(_marginRight);
            copy._charIndent = B2CharAttr.CloneSize(_charIndent);
            copy._fontSize = B2CharAttr.CloneSize(_fontSize);
            copy._htmMarginLeft = B2CharAttr.CloneSize(_htmMarginLeft);
            copy._htmTextIndent = B2CharAttr.CloneSize(_htmTextIndent);
            copy._htmCharIndentCount = B2CharAttr.CloneSize(_htmCharIndentCount);
            return copy;
        }

        public static bool operator ==(B2LineAttr x, B2LineAttr y)
        {
            // ReferenceEquals avoids re-entering this operator, which x == null would do.
            bool nullX = object.ReferenceEquals(x, null);
            bool nullY = object.ReferenceEquals(y, null);
            if (nullX && nullY) return true;
            if (nullX || nullY) return false;
            return x.Equals(y);
        }

        public static bool operator !=(B2LineAttr x, B2LineAttr y)
        {
            return !(x == y);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            B2LineAttr o = (B2LineAttr)obj;
            // Unlike Marge and GetHashCode, equality also covers FontSize, the Htm* values and
            // both reset flags.
            return B2CharAttr.SameText(_textAlign, o._textAlign)
                && B2CharAttr.SameSize(_lineHeight, o._lineHeight)
                && B2CharAttr.SameSize(_marginLeft, o._marginLeft)
                && B2CharAttr.SameSize(_marginRight, o._marginRight)
                && B2CharAttr.SameSize(_charIndent, o._charIndent)
                && B2CharAttr.SameSize(_fontSize, o._fontSize)
                && B2CharAttr.SameSize(_htmMarginLeft, o._htmMarginLeft)
                && B2CharAttr.SameSize(_htmTextIndent, o._htmTextIndent)
                && B2CharAttr.SameSize(_htmCharIndentCount, o._htmCharIndentCount)
                && _resetMinusCharIndent == o._resetMinusCharIndent
                && _resetPlusCharIndent == o._resetPlusCharIndent;
        }

        public override int GetHashCode()
        {
            // The hash uses only a subset of what Equals compares, which still keeps them
            // consistent: equal objects share all of these inputs.
            return (_textAlign ?? "").GetHashCode()
                ^ B2CharAttr.StarOf(_lineHeight).GetHashCode()
                ^ B2CharAttr.StarOf(_marginLeft).GetHashCode()
                ^ B2CharAttr.StarOf(_marginRight).GetHashCode()
                ^ B2CharAttr.StarOf(_charIndent).GetHashCode()
                ^ _resetMinusCharIndent.GetHashCode()
                ^ _resetPlusCharIndent.GetHashCode();
        }
    }
}
