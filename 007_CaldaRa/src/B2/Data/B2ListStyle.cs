/*
 * Holds one list (table) style and turns it into B2 text. ToB2String writes a TS block with two
 * fixed REF/NEXT lines, the optional character attributes, the table width, the comma-joined
 * column widths and up to four outer borders. It then appends each line's own output from
 * LineList. ConvertLenUnit and ConvertCharUnit pass a target unit down to the width, columns,
 * character attributes, borders and lines. ToB2String prints whatever units are stored when it is
 * called, so run the conversions first if converted values are wanted.
 */
using System;
using System.Collections.Generic;
using CaldaRa.Configuration;

namespace CaldaRa.B2.Data
{
    /// <summary>
    /// リスト（表）スタイル。ToB2String は TS name { … } のブロックに続けて各行(TL/TH)とこま(TK)を書く。
    /// Keys besides CHAR (B2CharAttr): wid=表の幅, cols=列幅をカンマで区切ったもの,
    /// sside=/sline=/eside=/eline= 外枠の左・上・右・下 (B2Border.ToB2StyleString)。
    /// </summary>
    public class B2ListStyle
    {
        private string _name = "";
        private string _innerName = "";
        /// <summary>
        /// When true, only the TS block is dropped; the lines in _lineList are still written.
        /// </summary>
        private bool _nonOutput = false;
        private LenSize _width = null;
        private List<LenSize> _colSizeList = new List<LenSize>();
        private List<B2ListLine> _lineList = new List<B2ListLine>();
        private B2CharAttr _charAttr = null;
        private B2Border _sside = null;
        private B2Border _sline = null;
        private B2Border _eside = null;
        private B2Border _eline = null;

        public B2ListStyle()
        {
        }

        public string ToB2String()
        {
            string ret = "";
            // NonOutput, or an empty or null Name, skips only the style block. The line and cell
            // output after the closing brace is appended in every case.
            if (!_nonOutput && !String.IsNullOrEmpty(_name))
            {
                ret = "TS " + _name + " {\r\n";
                // REF and NEXT always name the same fixed style, written here as Unicode escapes.
                ret += "REF=\u6a19\u6e96\r\n";
                ret += "NEXT=\u6a19\u6e96\r\n";
                if (_charAttr != null) ret += _charAttr.ToB2String();
                if (B2CharAttr.IsSetSize(_width)) ret += "wid=" + _width.ToString() + "\r\n";
                if (_colSizeList.Count > 0)
                {
                    // Widths are joined in list order with commas and no spaces, so a three-entry
                    // list gives one line of the form cols=a,b,c.
                    ret += "cols=" + String.Join(",", _colSizeList.ConvertAll(delegate(LenSize size) { return size.ToString(); }).ToArray()) + "\r\n";
                }
                // The borders are always written in the order left, top, right, bottom, and each
                // one that is null is left out.
                if (_sside != null) ret += _sside.ToB2StyleString(B2BorderType.OutSideLeft);
                if (_sline != null) ret += _sline.ToB2StyleString(B2BorderType.OutSideTop);
                if (_eside != null) ret += _eside.ToB2StyleString(B2BorderType.OutSideRight);
                if (_eline != null) ret += _eline.ToB2StyleString(B2BorderType.OutSideBottom);
                ret += "}\r\n";
            }

            //行とこま
            _lineList.ForEach(delegate(B2ListLine line) { ret += line.ToB2String(); });
            return ret;
        }

        public void ConvertLenUnit(SizeUnit unit, int decimalNum)
        {
            // 版面の幅をそのまま持っていることがあるので、複製を変換する
            _width = B2CharAttr.ConvertSize(_width, unit, decimalNum);
            // ConvertAll builds a new list and stores it in the field. A list handed in earlier
            // through ColSizeList is therefore not rewritten in place, and the caller's reference
            // no longer matches this style's list.
            _colSizeList = _colSizeList.ConvertAll(delegate(LenSize size) { return B2CharAttr.ConvertSize(size, unit, decimalNum); });
            if (_charAttr != null) _charAttr.ConvertLenUnit(unit, decimalNum);
            // The four borders are gathered into an array so the null ones can be skipped in one
            // loop. Borders use ConvertUnit, not ConvertLenUnit.
            foreach (B2Border border in new B2Border[] { _sside, _sline, _eside, _eline })
            {
                if (border != null) border.ConvertUnit(unit, decimalNum);
            }
            _lineList.ForEach(delegate(B2ListLine line) { line.ConvertLenUnit(unit, decimalNum); });
        }

        /// <summary>
        /// Only the character attributes and the lines follow the character unit. The width, column
        /// widths and borders are left as they are.
        /// </summary>
        public void ConvertCharUnit(SizeUnit unit, int decimalNum)
        {
            if (_charAttr != null) _charAttr.ConvertCharUnit(unit, decimalNum);
            _lineList.ForEach(delegate(B2ListLine line) { line.ConvertCharUnit(unit, decimalNum); });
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

        public bool NonOutput
        {
            get { return _nonOutput; }
            set { _nonOutput = value; }
        }

        public LenSize Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// 列幅（ptまたは字）
        /// </summary>
        public List<LenSize> ColSizeList
        {
            get { return _colSizeList; }
            // Assigning null here would make ToB2String and ConvertLenUnit throw, because both use
            // the list without a null check.
            set { _colSizeList = value; }
        }

        public List<B2ListLine> LineList
        {
            get { return _lineList; }
            set { _lineList = value; }
        }

        public B2CharAttr CharAttr
        {
            get { return _charAttr; }
            set { _charAttr = value; }
        }

        public B2Border Sside
        {
            get { return _sside; }
            set { _sside = value; }
        }

        public B2Border Sline
        {
            get { return _sline; }
            set { _sline = value; }
        }

        public B2Border Eside
        {
            get { return _eside; }
            set { _eside = value; }
        }

        public B2Border Eline
        {
            get { return _eline; }
            set { _eline = value; }
        }
        #endregion
    }
}
