/*
 * Holds whether figures and equations left unconverted are wrapped in annotation tags, plus the
 * start and end tag text for each. Init turns both on and fills the four tags. A new instance has
 * both flags false and all tags null until Init or the setters run. Equality, hashing and ToString
 * all read the same six-value array from Fields, so a field added here must also be added there;
 * otherwise two settings that differ only in it compare equal.
 */
using System;

namespace CaldaRa.Setting.Option.Comment
{
    /// <summary>
    /// [Object] 図版・数式のタグ設定
    /// </summary>
    /// <remarks>
    /// 001 の ControlObject が編集する。項目は FunctionSetting の Figure / Math に対応する。
    /// </remarks>
    public class Comment_Object : ICloneable
    {
        bool _figure, _math;
        string _figure_S, _figure_E, _math_S, _math_E;

        //コンストラクタ
        public Comment_Object() { }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            _figure = _math = true;
            _figure_S = "<C N_図>";
            _figure_E = "<C /N_図>";
            _math_S = "<C N_数式>";
            _math_E = "<C /N_数式>";
        }

        public static bool operator ==(Comment_Object x, Comment_Object y)
        {
            // Two nulls compare equal and one null against a non-null is false; Equals is reached
            // only when neither side is null, so it is never called on a null receiver.
            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null))
            {
                return object.ReferenceEquals(x, y);
            }
            return x.Equals(y);
        }

        public static bool operator !=(Comment_Object x, Comment_Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object obj)
        {
            // Comparing exact types rather than using a type test means a derived instance never
            // equals a base instance, even with the same values.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return System.Linq.Enumerable.SequenceEqual(Fields(), ((Comment_Object)obj).Fields());
        }

        public override int GetHashCode()
        {
            int hash = 0;
            foreach (object field in Fields())
            {
                // Folds the values in Fields order with multiply-by-31-then-add; null tags add 0,
                // so objects that Equals calls equal get equal hashes.
                hash = hash * 31 + (field == null ? 0 : field.GetHashCode());
            }
            return hash;
        }

        // 比較に使う全項目
        private object[] Fields()
        {
            return new object[] { _figure, _figure_S, _figure_E, _math, _math_S, _math_E };
        }

        public override string ToString()
        {
            string temp = "[Comment_Object]\r\n";
            temp += "Figure : " + _figure + " " + _figure_S + " " + _figure_E + "\r\n";
            temp += "Math : " + _math + " " + _math_S + " " + _math_E + "\r\n";
            return temp;
        }

        public bool Figure { get { return _figure; } set { _figure = value; } }
        public bool Math { get { return _math; } set { _math = value; } }
        public string Figure_S { get { return _figure_S; } set { _figure_S = value; } }
        public string Figure_E { get { return _figure_E; } set { _figure_E = value; } }
        public string Math_S { get { return _math_S; } set { _math_S = value; } }
        public string Math_E { get { return _math_E; } set { _math_E = value; } }

        /// <summary>
        /// コピーを作る。(全て値型か不変の文字列なので浅い写しでよい)
        /// </summary>
        public object Clone()
        {
            // The copy shares the tag string instances, which cannot change in place; setting a
            // property on the copy only replaces the copy's own field.
            return this.MemberwiseClone();
        }
    }
}
