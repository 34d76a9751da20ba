/*
 * Describes the style of one table cell and writes it as a TK block followed by the styles of the
 * cell's continuation paragraphs. Character and line settings are delegated to B2CharAttr and
 * B2LineAttr, and borders to B2Border. Unit conversion is pushed down to each of them and to every
 * continuation style. EqualStyle compares two cells on content while ignoring the name. Sizes
 * follow the same rule as the attribute classes: a size that is null or has Star 0 is unset and is
 * not written.
 */
using System;
using System.Collections.Generic;
using CaldaRa.Configuration;
using CaldaRa.B2.Utils;

namespace CaldaRa.B2.Data
{
    /// <summary>
    /// リスト（表）のこま（セル）スタイル。ToB2String は TK name { … } のブロックに続けて継続段落(CN)を書く。
    /// Keys besides CHAR/LINE (B2CharAttr, B2LineAttr): cspan=, rspan= (結合数), wid=こま幅,
    /// sspace=/espace= 上下の間隙白, valign=, dir=V (縦組), bg="背景色",
    /// line=/cline=/sya=/r_sya= 右・下・斜線 (B2Border.ToB2StyleString)。
    /// The left and right padding are already added to the LINE margins, so they are not written again.
    /// </summary>
    public class B2ListColum
    {
        private string _name = "";
        private string _innerName = "";
        private string _valign = "";
        private string _compDir = "";
        private string _background = "";
        private string _paraStyleName = "";
        private bool _nonOutput = false;
        private int _colspan = 1;
        private int _rowspan = 1;
        private int _outRowIndex = 0;
        private LenSize _width = null;
        private LenSize _forwardEmpty = null;
        private LenSize _rearEmpty = null;
        private LenSize _paddingLeft = null;
        private LenSize _paddingRight = null;
        private B2CharAttr _charAttr = null;
        private B2LineAttr _lineAttr = null;
        private B2Border _border_top = null;
        private B2Border _border_bottom = null;
        private B2Border _border_left = null;
        private B2Border _border_right = null;
        private B2Border _diagonal_up = null;
        private B2Border _diagonal_down = null;
        /// <summary>
        /// The list is created with the object and exposed without a setter, so it is never null
        /// and callers add to this same list.
        /// </summary>
        private List<B2ContParaStyle> _folColumList = new List<B2ContParaStyle>();

        public B2ListColum()
        {
        }

        public string ToB2String()
        {
            string ret = "";
            // The TK block is skipped when output is off or the name is empty, but the
            // continuation paragraphs below are still written.
            if (!_nonOutput && !String.IsNullOrEmpty(_name))
            {
                ret = "TK " + _name + " {\r\n";
                // REF and NEXT are fixed values written into every block.
                ret += "REF=\u6a19\u6e96\r\n";
                ret += "NEXT=\u6a19\u6e96\r\n";
                // The CHAR and LINE sub-blocks come first, and each is empty when its attribute
                // set has nothing set.
                if (_charAttr != null) ret += _charAttr.ToB2String();
                if (_lineAttr != null) ret += _lineAttr.ToB2String();
                // The span counts default to 1 and are written even at that value, so every block
                // carries both cspan and rspan.
                ret += "cspan=" + _colspan + "\r\n";
                ret += "rspan=" + _rowspan + "\r\n";
                // The optional sizes and strings from here on are written only when set.
                if (B2CharAttr.IsSetSize(_width)) ret += "wid=" + _width.ToString() + "\r\n";
                if (B2CharAttr.IsSetSize(_forwardEmpty)) ret += "sspace=" + _forwardEmpty.ToString() + "\r\n";
                if (B2CharAttr.IsSetSize(_rearEmpty)) ret += "espace=" + _rearEmpty.ToString() + "\r\n";
                if (!String.IsNullOrEmpty(_valign)) ret += "valign=" + _valign + "\r\n";
                if (!String.IsNullOrEmpty(_compDir)) ret += "dir=" + _compDir + "\r\n";
                if (!String.IsNullOrEmpty(_background)) ret += "bg=" + B2ConvertUtil.ToB2Color(_background) + "\r\n";
                // Only the right, bottom and diagonal borders are written, each under its own
                // B2BorderType; the top and left borders are not part of the output.
                if (_border_right != null) ret += _border_right.ToB2StyleString(B2BorderType.ColRight);
                if (_border_bottom != null) ret += _border_bottom.ToB2StyleString(B2BorderType.ColBottom);
                if (_diagonal_down != null) ret += _diagonal_down.ToB2StyleString(B2BorderType.ColDiagonalDown);
                if (_diagonal_up != null) ret += _diagonal_up.ToB2StyleString(B2BorderType.ColDiagonalUp);
                ret += "}\r\n";
            }

            //継続段落
            _folColumList.ForEach(delegate(B2ContParaStyle cont) { ret += cont.ToB2String(); });
            return ret;
        }

        /// <summary>
        /// 名前以外のスタイルの内容が等しいか
        /// </summary>
        public bool EqualStyle(B2ListColum colum)
        {
            // Null compares unequal. The name, inner name, output flag, output row index and
            // continuation list are not compared; the attribute sets use their == operators, which
            // treat two nulls as equal and otherwise compare by value.
            if (colum == null) return false;
            return B2CharAttr.SameText(_valign, colum._valign)
                && B2CharAttr.SameText(_compDir, colum._compDir)
                && B2CharAttr.SameText(_background, colum._background)
                && B2CharAttr.SameText(_paraStyleName, colum._paraStyleName)
                && _colspan == colum._colspan
                && _rowspan == colum._rowspan
                && B2CharAttr.SameSize(_width, colum._width)
                && B2CharAttr.SameSize(_forwardEmpty, colum._forwardEmpty)
                && B2CharAttr.SameSize(_rearEmpty, colum._rearEmpty)
                && B2CharAttr.SameSize(_paddingLeft, colum._paddingLeft)
                && B2CharAttr.SameSize(_paddingRight, colum._paddingRight)
                && _charAttr == colum._charAttr
                && _lineAttr == colum._lineAttr
                && _border_top == colum._border_top
                && _border_bottom == colum._border_bottom
                && _border_left == colum._border_left
                && _border_right == colum._border_right
                && _diagonal_up == colum._diagonal_up
                && _diagonal_down == colum._diagonal_down;
        }

        public void ConvertLenUnit(SizeUnit unit, int decimalNum)
        {
            // Each size is reassigned from ConvertSize, which returns a converted copy, so LenSize
            // objects shared with other cells keep their units.
            _width = B2CharAttr.ConvertSize(_width, unit, decimalNum);
            _forwardEmpty = B2CharAttr.ConvertSize(_forwardEmpty, unit, decimalNum);
            _rearEmpty = B2CharAttr.ConvertSize(_rearEmpty, unit, decimalNum);
            if (_charAttr != null) _charAttr.ConvertLenUnit(unit, decimalNum);
            if (_lineAttr != null) _lineAttr.ConvertLenUnit(unit, decimalNum);
            // The array can hold nulls for absent borders, hence the check inside the loop; the
            // top and left borders are left unconverted, matching what ToB2String writes.
            foreach (B2Border border in new B2Border[] { _border_right, _border_bottom, _diagonal_down, _diagonal_up })
            {
                if (border != null) border.ConvertUnit(unit, decimalNum);
            }
            // Continuation styles convert through the ConvertLenUnit they inherit from
            // B2ParaStyle.
            _folColumList.ForEach(delegate(B2ContParaStyle cont) { cont.ConvertLenUnit(unit, decimalNum); });
        }

        public void ConvertCharUnit(SizeUnit unit, int decimalNum)
        {
            // Only character sizes are affected, so the line attribute set is not visited here.
            if (_charAttr != null) _charAttr.ConvertCharUnit(unit, decimalNum);
            _folColumList.ForEach(delegate(B2ContParaStyle cont) { cont.ConvertCharUnit(unit, decimalNum); });
        }

        #region プロパティ
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string InnerName
        {
            get { return _innerName; }
            set { _innerName = value; }
        }

        public string Valign
        {
            get { return _valign; }
            set { _valign = value; }
        }

        /// <summary>
        /// 組方向（縦組は"V"）
        /// </summary>
        public string CompDir
        {
            get { return _compDir; }
            set { _compDir = value; }
        }

        public string Background
        {
            get { return _background; }
            set { _background = value; }
        }

        public string ParaStyleName
        {
            get { return _paraStyleName; }
            set { _paraStyleName = value; }
        }

        public bool NonOutput
        {
            get { return _nonOutput; }
            set { _nonOutput = value; }
        }

        public int Colspan
        {
            get { return _colspan; }
            set { _colspan = value; }
        }

        public int Rowspan
        {
            get { return _rowspan; }
            set { _rowspan = value; }
        }

        public int OutRowIndex
        {
            get { return _outRowIndex; }
            set { _outRowIndex = value; }
        }

        public LenSize Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public LenSize ForwardEmpty
        {
            get { return _forwardEmpty; }
            set { _forwardEmpty = value; }
        }

        public LenSize RearEmpty
        {
            get { return _rearEmpty; }
            set { _rearEmpty = value; }
        }

        public LenSize PaddingLeft
        {
            get { return _paddingLeft; }
            set { _paddingLeft = value; }
        }

        public LenSize PaddingRight
        {
            get { return _paddingRight; }
            set { _paddingRight = value; }
        }

        public B2CharAttr CharAttr
        {
            get { return _charAttr; }
            set { _charAttr = value; }
        }

        public B2LineAttr LineAttr
        {
            get { return _lineAttr; }
            set { _lineAttr = value; }
        }

        public B2Border Border_top
        {
            get { return _border_top; }
            set { _border_top = value; }
        }

        public B2Border Border_bottom
        {
            get { return _border_bottom; }
            set { _border_bottom = value; }
        }

        public B2Border Border_left
        {
            get { return _border_left; }
            set { _border_left = value; }
        }

        public B2Border Border_right
        {
            get { return _border_right; }
            set { _border_right = value; }
        }

        public B2Border Diagonal_up
        {
            get { return _diagonal_up; }
            set { _diagonal_up = value; }
        }

        public B2Border Diagonal_down
        {
            get { return _diagonal_down; }
            set { _diagonal_down = value; }
        }

        public List<B2ContParaStyle> FolColumList
        {
            get { return _folColumList; }
        }
        #endregion
    }
}
