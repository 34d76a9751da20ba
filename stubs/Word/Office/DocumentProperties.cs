// Stand-in for Microsoft Office's shared type library (office.dll): the built-in document properties
// that callers read late-bound (Item(name).Value), taken from the document's core properties.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public class DocumentProperties
    {
        private Dictionary<string, object> _values = new Dictionary<string, object>();

        public DocumentProperties(IDictionary<string, object> values)
        {
            foreach (KeyValuePair<string, object> pair in values)
            {
                _values[pair.Key] = pair.Value;
            }
        }

        /// <summary>Unknown names fail as Office's collection does.</summary>
        public DocumentProperty this[string Index]
        {
            get
            {
                if (!_values.ContainsKey(Index))
                {
                    throw new ArgumentException("Invalid procedure call or argument: " + Index);
                }
                return new DocumentProperty(Index, _values[Index]);
            }
        }
    }

    public class DocumentProperty
    {
        private string _name;
        private object _value;

        internal DocumentProperty(string name, object value)
        {
            _name = name;
            _value = value;
        }

        /// <summary>A property the document never set has no value: reading it fails, as in Office.</summary>
        public object Value
        {
            get
            {
                if (_value == null)
                {
                    throw new System.Runtime.InteropServices.COMException("The property '" + _name + "' has no value.");
                }
                return _value;
            }
        }
    }
}
