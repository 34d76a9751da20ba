/*
 * Holds one border's style, width and colour and writes it as a B2 tag value. ToB2StyleString
 * picks the key for the border's position and appends ToB2String, which joins the quoted style
 * name, the width and the converted colour with commas and ends the line with CRLF. A border made
 * by the constructor alone has a null width and an empty colour until Init sets a solid style, the
 * Default Value colour and a new LenSize. ConvertUnit passes a unit change on to the width.
 * Equality and hashing go by the three values, not by reference.
 */
using System;
using CaldaRa.Configuration;
using CaldaRa.B2.Utils;

namespace CaldaRa.B2.Data
{
    /// <summary>
    /// B2タグ用の罫線
    /// </summary>
    public class B2Border
    {
        // 罫線の種類(実線、破線、子持ち罫など)
        private B2BorderStyle _style;
        // 線の太さ
        private LenSize _width;
        // 色
        private string _color = "";

        /// <summary>
        /// Leaves the fields at their declared values: the width stays null, so ToB2String writes 0
        /// for it until Init or the Width setter supplies one.
        /// </summary>
        public B2Border()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Overwrites every field, so calling Init after setting Style, Color or Width discards
            // those settings.
            _style = B2BorderStyle.Solid;
            _color = "Default Value";
            _width = new LenSize();
        }

        public string ToB2String()
        {
            string temp = "";
            // Example after Init: Solid falls to the default branch of GetBorderStyleString, so
            // the output starts with "実線" in double quotes, followed by a comma.
            temp += GetBorderStyleString(_style) + ",";
            // A null width is written as 0, so the line still has three comma-separated fields.
            if(_width != null)
            {
                temp += _width.ToString() + ",";
            }
            else
            {
                temp += "0,";
            }
            // The colour goes through B2ConvertUtil.ToB2Color rather than being written as stored,
            // and the CRLF ends the tag line.
            temp += B2ConvertUtil.ToB2Color(_color) + "\r\n";

            return temp;
        }

        // 罫線の種類を取得
        private string GetBorderStyleString(B2BorderStyle styleText)
        {
            string temp = "";

            // Solid has no case of its own, so Solid and any style not listed map to the solid
            // name. Every result is wrapped in double quotes.
            switch(styleText)
            {
                case B2BorderStyle.Dash:
                    {
                        temp = "\"破線\"";
                        break;
                    }
                case B2BorderStyle.DotDash:
                    {
                        temp = "\"一点鎖線\"";
                        break;
                    }
                case B2BorderStyle.DotDotDash:
                    {
                        temp = "\"二点鎖線\"";
                        break;
                    }
                case B2BorderStyle.Multi:
                    {
                        temp = "\"子持ち罫\"";
                        break;
                    }
                default:
                    {
                        temp = "\"実線\"";
                        break;
                    }
            }

            return temp;
        }

        // 各罫線の種類に合わせたタグの文字列を生成
        public string ToB2StyleString(B2BorderType type)
        {
            string temp = "";

            // Each position gets its own key, and any type not listed falls back to line=.
            // Example: OutSideBottom after Init gives eline= followed by the quoted solid name,
            // the width, the colour and CRLF.
            switch(type)
            {
                case B2BorderType.Box:
                    {
                        temp += "box=";
                        break;
                    }
                case B2BorderType.OutSideTop:
                    {
                        temp += "sline=";
                        break;
                    }
                case B2BorderType.OutSideBottom:
                    {
                        temp += "eline=";
                        break;
                    }
                case B2BorderType.OutSideLeft:
                    {
                        temp += "sside=";
                        break;
                    }
                case B2BorderType.OutSideRight:
                    {
                        temp += "eside=";
                        break;
                    }
                case B2BorderType.ColBottom:
                    {
                        temp += "cline=";
                        break;
                    }
                case B2BorderType.ColDiagonalDown:
                    {
                        temp += "sya=";
                        break;
                    }
                case B2BorderType.ColDiagonalUp:
                    {
                        temp += "r_sya=";
                        break;
                    }
                case B2BorderType.ColBox:
                    {
                        temp += "ebox=";
                        break;
                    }
                default:
                    {
                        temp += "line=";
                        break;
                    }
            }

            // The key and the value are joined with no separator, so the key strings above carry
            // their own equals sign.
            temp += ToB2String();

            return temp;
        }

        /// <summary>
        /// Two nulls compare equal and one null compares unequal; otherwise Equals decides, so x ==
        /// y never dereferences a null.
        /// </summary>
        public static bool operator ==(B2Border x, B2Border y)
        {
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
        /// Mirrors == case by case, so x != y is always the negation of x == y.
        /// </summary>
        public static bool operator !=(B2Border x, B2Border y)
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
        /// Does nothing while the width is null. Style and colour carry no unit.
        /// </summary>
        public void ConvertUnit(SizeUnit unit, int decimalNum)
        {
            if(_width != null)
            {
                _width.ConvertUnit(unit, decimalNum);
            }
        }

        public B2BorderStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public LenSize Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// The exact-type check means an instance of a subclass never equals a B2Border, even with
        /// the same values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // 型変換
            var target = (B2Border)obj;

            // Colour is compared as strings with ordinal ==, and width with the == that applies to
            // LenSize.
            return _style == target._style
                && _color == target._color
                && _width == target._width;
        }

        public override int GetHashCode()
        {
            // XOR of the three hashes, where a null width adds 0. This matches Equals, which
            // treats two null widths as equal.
            return _style.GetHashCode()
                ^ _color.GetHashCode() 
                ^ (object.ReferenceEquals(_width, null) ? 0 : _width.GetHashCode());
        }

        /// <summary>
        /// Debug text with one labelled line per field. Unlike ToB2String, it shows a missing width
        /// as null rather than 0.
        /// </summary>
        public override string ToString()
        {
            string temp = "";

            temp += "Style : " + _style + "\r\n";
            temp += "Color : " + _color + "\r\n";
            temp += "Width : ";
            if(_width != null)
            {
                temp += _width.ToString() + "\r\n";
            }
            else
            {
                temp += "null\r\n";
            }

            return temp;
        }
    }
}
