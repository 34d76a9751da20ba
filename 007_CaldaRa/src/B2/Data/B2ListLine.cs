/*
 * Holds one list line's layout settings and its columns, writes them out as text, and converts
 * their length and character units. ToB2String writes a TL or TH block from the character
 * attribute, the line attribute, the height and the hbunkin value, then appends each column's own
 * text. The block is dropped when the line is marked non-output or has no name, but the columns
 * are still written. Unit conversion is passed down to the height, both attributes and each column
 * in turn. Equality looks at the layout fields only, so two lines with different names or columns
 * can still compare equal.
 */
using System;
using System.Collections.Generic;

using CaldaRa.Configuration;

namespace CaldaRa.B2.Data
{
    public class B2ListLine
    {
        /// <summary>
        /// Written after TL or TH as the block's name; a null or empty name suppresses the whole
        /// header block.
        /// </summary>
        private string _name = null;
        private string _innerName = null;
        /// <summary>
        /// When true, only the header block is skipped; the column text is still returned.
        /// </summary>
        private bool _nonOutput = false;
        private bool _isHead = false;
        private LenSize _height = null;
        private B2CharAttr _charAttr = null;
        private B2LineAttr _lineAttr = null;
        private List<B2ListColum> _columList;
        private int _rowSynthNum;

        /// <summary>
        /// Defaults to GYO and is written into both the LP and RP blocks; it also takes part in
        /// equality and the hash.
        /// </summary>
        private string _hbunkin = "GYO";

        public B2ListLine()
        {
        }

        public string ToB2String()
        {
            string ret = "";
            // Example: with Name "A", IsHead false and no attributes or height, the result is "TL
            // A {", the REF and NEXT lines, an empty PARA block, LP and RP blocks each holding
            // hbunkin=GYO, and a closing brace, followed by any column text.
            if (!_nonOutput && (!String.IsNullOrEmpty(_name)))
            {
                //行頭
                if (_isHead == false)
                {
                    ret = "TL " + _name + " {\r\n";
                }
                else
                {
                    ret = "TH " + _name + " {\r\n";
                }

                ret += "REF=\u6a19\u6e96\r\n";
                ret += "NEXT=\u6a19\u6e96\r\n";

                //文字属性の出力
                if (_charAttr != null)
                {
                    ret += _charAttr.ToB2String();
                }
                //行属性の出力
                if (_lineAttr != null)
                {
                    ret += _lineAttr.ToB2String();
                }

                // The PARA block is always written, even when empty; the wid line appears only
                // when a height is set.
                ret += "PARA = {\r\n";
                if (_height != null)
                {
                    ret += "wid=" + _height.ToString() + "\r\n";
                }
                ret += "}\r\n";

                ret += "LP = {\r\n";
                ret += "hbunkin=" + _hbunkin + "\r\n";
                ret += "}\r\n";

                ret += "RP = {\r\n";
                ret += "hbunkin=" + _hbunkin + "\r\n";
                ret += "}\r\n";
                ret += "}\r\n";
            }

            //文字列要素
            if (_columList != null)
            {
                // Columns are appended in list order after the header block. A null list adds
                // nothing.
                _columList.ForEach(delegate(B2ListColum col)
                {
                    ret += col.ToB2String();
                }
                );
            }

            return ret;
        }

        public static bool operator ==(B2ListLine x, B2ListLine y)
        {
            // Both null gives true, and exactly one null gives false without calling Equals, so
            // Equals never runs on a null receiver; otherwise Equals decides.
            bool nullX = object.ReferenceEquals(x, null);
            bool nullY = object.ReferenceEquals(y, null);

            if (nullX)
            {
                if (nullY)
                {
                    return true;
                }
            }

            if (nullX || nullY)
            {
                return false;
            }

            return x.Equals(y);
        }

        /// <summary>
        /// Mirrors operator == case by case and negates its result, so the two operators always
        /// disagree.
        /// </summary>
        public static bool operator !=(B2ListLine x, B2ListLine y)
        {
            bool nullX = object.ReferenceEquals(x, null);
            bool nullY = object.ReferenceEquals(y, null);

            if (nullX)
            {
                if (nullY)
                {
                    return false;
                }
            }

            if (nullX || nullY)
            {
                return true;
            }

            return !x.Equals(y);
        }

        public override bool Equals(object obj)
        {
            // The exact runtime types must match, so an instance of a derived type never equals a
            // plain B2ListLine even with the same field values.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            B2ListLine compareObj = (B2ListLine)obj;
            // Only IsHead, Hbunkin, Height, CharAttr and LineAttr are compared; Name, InnerName,
            // NonOutput, ColumList and RowSynthNum take no part. The three object fields are
            // compared with their own types' == operators.
            return
                _isHead == compareObj._isHead &&
                _hbunkin == compareObj._hbunkin &&
                _height == compareObj._height &&
                _charAttr == compareObj._charAttr &&
                _lineAttr == compareObj._lineAttr;
        }

        public override int GetHashCode()
        {
            // Throws NullReferenceException when Hbunkin is null, although Equals accepts a null
            // there; Height, CharAttr and LineAttr are skipped when null.
            return
                _isHead.GetHashCode() ^
                _hbunkin.GetHashCode() ^
                (_height != null ? _height.GetHashCode() : 0) ^
                (_charAttr != null ? _charAttr.GetHashCode() : 0) ^
                (_lineAttr != null ? _lineAttr.GetHashCode() : 0);
        }

        /// <summary>
        /// Gives a readable dump for inspection, writing "null" placeholders for a missing height
        /// or attribute.
        /// </summary>
        public override string ToString()
        {
            string ret = "";

            ret += "InnerName : " + _innerName + "\r\n";
            ret += "Name : " + _name + "\r\n";
            ret += "Headflg : " + _isHead + "\r\n";
            ret += "Hbunkin : " + _hbunkin + "\r\n";

            ret += "Height : ";
            if (_height != null)
            {
                ret += _height.ToString() + "\r\n";
            }
            else
            {
                ret += "null" + "\r\n";
            }

            if (_charAttr != null)
            {
                ret += _charAttr.ToString() + "\r\n";
            }
            else
            {
                ret += "CharAttr : null" + "\r\n";
            }

            if (_lineAttr != null)
            {
                ret += _lineAttr.ToString() + "\r\n";
            }
            else
            {
                ret += "LineAttr : null" + "\r\n";
            }

            if (_columList != null)
            {
                ret += _columList.ToString();
            }

            return ret;
        }

        public void ConvertLenUnit(SizeUnit unit, int decimalNum)
        {
            // A height already in gyo units is left unchanged, and only other units are converted.
            // The attributes and the columns are converted regardless.
            if ((_height != null) && (_height.Unit != SizeUnit.gyo))
            {
                _height.ConvertUnit(unit, decimalNum);
            }
            if (_charAttr != null)
            {
                _charAttr.ConvertLenUnit(unit, decimalNum);
            }
            if (_lineAttr != null)
            {
                _lineAttr.ConvertLenUnit(unit, decimalNum);
            }
            if (_columList != null)
            {
                _columList.ForEach(delegate(B2ListColum col) { col.ConvertLenUnit(unit, decimalNum); });
            }
        }

        /// <summary>
        /// Only the character attribute and the columns change here; the height and the line
        /// attribute keep their units.
        /// </summary>
        public void ConvertCharUnit(SizeUnit unit, int decimalNum)
        {
            if (_charAttr != null)
            {
                _charAttr.ConvertCharUnit(unit, decimalNum);
            }
            if (_columList != null)
            {
                _columList.ForEach(delegate(B2ListColum col) { col.ConvertCharUnit(unit, decimalNum); });
            }
        }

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

        public bool IsHead
        {
            get { return _isHead; }
            set { _isHead = value; }
        }

        public string Hbunkin
        {
            get { return _hbunkin; }
            set { _hbunkin = value; }
        }

        public LenSize Height
        {
            get { return _height; }
            set { _height = value; }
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

        public List<B2ListColum> ColumList
        {
            get { return _columList; }
            set { _columList = value; }
        }

        public int RowSynthNum
        {
            get { return _rowSynthNum; }
            set { _rowSynthNum = value; }
        }
    }
}
