/*
 * Holds one name and value pair whose value is adjusted at construction so it can sit inside
 * double quotes: CRLF pairs are removed and each double quote becomes &quot;. Neither field can
 * change after construction.
 */
using System;

namespace QuareNex.Html
{
    public class Attribute
    {
        private string _name;
        private string _value;

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// 属性値が改行や"を含んでいると構文エラになるので強引に調整
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public Attribute(string name, string value)
        {
            _name = name;
            _value = value;
            // Only the two-character CRLF pair is removed, so a lone \n or \r stays; for example
            // "a\r\nb" becomes "ab". A null value throws NullReferenceException here.
            _value = _value.Replace("\r\n", "");
            _value = _value.Replace("\"", "&quot;");
        }

        private Attribute()
        {
            //Do Not Allowed New.
        }

        public override string ToString()
        {
            return "Attribute:name=[" + _name + "],value=[" + _value + "].";
        }
    }
}
