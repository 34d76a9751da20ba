/*
 * Holds the options for three kinds of tag (ruby, enclosed characters, combined characters). Each
 * kind has an on/off flag and a start tag and an end tag. Until Init runs, the flags are false and
 * the strings are null. Equality compares all nine fields by value through Fields, GetHashCode
 * combines the same list, and the == and != operators route through Equals with null handling.
 * Clone gives an independent copy.
 */
using System;

namespace CaldaRa.Setting.Option.Comment
{
    /// <summary>
    /// [ExpFormat] ルビ・囲い文字・組み文字のタグ設定
    /// </summary>
    public class Comment_ExpFormat : ICloneable
    {
        bool _ruby, _encloseChar, _unionChar;
        string _ruby_S, _ruby_E, _encloseChar_S, _encloseChar_E, _unionChar_S, _unionChar_E;

        //コンストラクタ
        public Comment_ExpFormat() { }

        /// <summary>
        /// 初期化 (001 の ControlExpFormat の既定値と同じ)
        /// </summary>
        public void Init()
        {
            // Init turns all three kinds on and fills in every start and end tag.
            _ruby = _encloseChar = _unionChar = true;
            _ruby_S = "<C F_ルビ ルビ文字=@ルビ文字>";
            _ruby_E = "<C /F_ルビ>";
            _encloseChar_S = "<C N_囲い文字>";
            _encloseChar_E = "<C /N_囲い文字>";
            _unionChar_S = "<C N_組み文字>";
            _unionChar_E = "<C /N_組み文字>";
        }

        public static bool operator ==(Comment_ExpFormat x, Comment_ExpFormat y)
        {
            // Two nulls compare equal; exactly one null compares unequal.
            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null))
            {
                return object.ReferenceEquals(x, y);
            }
            return x.Equals(y);
        }

        public static bool operator !=(Comment_ExpFormat x, Comment_ExpFormat y)
        {
            return !(x == y);
        }

        public override bool Equals(object obj)
        {
            // The runtime types must match exactly, so an instance of a derived type never equals
            // a base instance.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // SequenceEqual compares the boxed bools by value and the strings by content, and two
            // nulls in the same position count as equal.
            return System.Linq.Enumerable.SequenceEqual(Fields(), ((Comment_ExpFormat)obj).Fields());
        }

        public override int GetHashCode()
        {
            int hash = 0;
            foreach (object field in Fields())
            {
                // Each step multiplies by 31 and adds the field's hash, with 0 for a null string.
                // Overflow wraps around in the default unchecked context.
                hash = hash * 31 + (field == null ? 0 : field.GetHashCode());
            }
            return hash;
        }

        // 比較に使う全項目
        private object[] Fields()
        {
            // The order here drives both Equals and GetHashCode, so any new field must be added to
            // this list to be compared.
            return new object[] { _ruby, _ruby_S, _ruby_E, _encloseChar, _encloseChar_S, _encloseChar_E, _unionChar, _unionChar_S, _unionChar_E };
        }

        public override string ToString()
        {
            string temp = "[Comment_ExpFormat]\r\n";
            temp += "Ruby : " + _ruby + " " + _ruby_S + " " + _ruby_E + "\r\n";
            temp += "EncloseChar : " + _encloseChar + " " + _encloseChar_S + " " + _encloseChar_E + "\r\n";
            temp += "UnionChar : " + _unionChar + " " + _unionChar_S + " " + _unionChar_E + "\r\n";
            return temp;
        }

        public bool Ruby { get { return _ruby; } set { _ruby = value; } }
        public bool EncloseChar { get { return _encloseChar; } set { _encloseChar = value; } }
        public bool UnionChar { get { return _unionChar; } set { _unionChar = value; } }
        public string Ruby_S { get { return _ruby_S; } set { _ruby_S = value; } }
        public string Ruby_E { get { return _ruby_E; } set { _ruby_E = value; } }
        public string EncloseChar_S { get { return _encloseChar_S; } set { _encloseChar_S = value; } }
        public string EncloseChar_E { get { return _encloseChar_E; } set { _encloseChar_E = value; } }
        public string UnionChar_S { get { return _unionChar_S; } set { _unionChar_S = value; } }
        public string UnionChar_E { get { return _unionChar_E; } set { _unionChar_E = value; } }

        /// <summary>
        /// コピーを作る。(全て値型か不変の文字列なので浅い写しでよい)
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies all nine fields into a new object, so changing the copy's
            // properties does not affect the original.
            return this.MemberwiseClone();
        }
    }
}
