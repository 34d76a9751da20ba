/*
 * Pairs a style name with an optional B2CharAttr and renders them as a STYLE block, passing unit
 * conversions through to the attribute set when one is present.
 */
using System;
using CaldaRa.Configuration;

namespace CaldaRa.B2.Data
{
    /// <summary>
    /// 文字スタイル。スタイルファイルには STYLE name { CHAR = {…} } の形で書く
    /// </summary>
    public class B2CharStyle
    {
        private string _name = "";
        private B2CharAttr _charAttr = null;
        private bool _nonOutput = false;

        public B2CharStyle(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public B2CharAttr CharAttr
        {
            get { return _charAttr; }
            set { _charAttr = value; }
        }

        public bool NonOutput
        {
            get { return _nonOutput; }
            set { _nonOutput = value; }
        }

        public string ToB2String()
        {
            //出力しない設定、名前のないスタイルはなにも返さない
            if (_nonOutput || string.IsNullOrEmpty(_name))
            {
                return "";
            }
            // The CHAR block is empty when the attribute set has nothing set, so a named style
            // with no settings still yields an empty STYLE name { } block.
            string ret = "STYLE " + _name + " {\r\n";
            if (_charAttr != null)
            {
                ret += _charAttr.ToB2String();
            }
            ret += "}\r\n";
            return ret;
        }

        public void ConvertLenUnit(SizeUnit unit, int decimalNum)
        {
            // With no attribute set, the conversion does nothing; the same holds for
            // ConvertCharUnit below.
            if (_charAttr != null)
            {
                _charAttr.ConvertLenUnit(unit, decimalNum);
            }
        }

        public void ConvertCharUnit(SizeUnit unit, int decimalNum)
        {
            if (_charAttr != null)
            {
                _charAttr.ConvertCharUnit(unit, decimalNum);
            }
        }
    }
}
