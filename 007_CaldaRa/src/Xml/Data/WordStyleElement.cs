/*
 * Holds a name, an XPath string and an element type as a mutable record whose properties read and
 * write the backing fields directly, with no validation.
 */
using System;

namespace CaldaRa.Xml.Data
{
    public class WordStyleElement
    {
        private String _name;
        private String _xPath;
        private String _elementType;

        /// <summary>
        /// Only the name is set here; XPath and ElementType stay null until assigned.
        /// </summary>
        public WordStyleElement(String name)
        {
            this._name = name;
        }

        /// <summary>
        /// Leaves all three fields null.
        /// </summary>
        public WordStyleElement()
        {

        }

        public String Name
        {
            set { this._name = value; }
            get { return this._name; }
        }

        public String XPath
        {
            set { this._xPath = value; }
            get { return this._xPath; }
        }

        public String ElementType
        {
            set { this._elementType = value; }
            get { return this._elementType; }
        }
    }

}
