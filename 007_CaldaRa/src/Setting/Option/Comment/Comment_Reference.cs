/*
 * Holds the annotation-tag settings for six reference features: footnotes, captions, index, table
 * of contents, figure table of contents and the two-lines-in-one note. Each feature has an enable
 * flag and a start and end tag. WordXmlProcessor reads them when it wraps content it did not
 * convert. It also uses Index_S/Index_E around index-field terms and FootNote_S/FootNote_E around
 * inlined footnotes. Init turns every flag on and fills every tag; before Init the flags are false
 * and the tags null. Equals, GetHashCode and ToString all derive from the eighteen-value Fields
 * array.
 */
using System;

namespace CaldaRa.Setting.Option.Comment
{
    /// <summary>
    /// [Reference] 脚注・図表番号・索引・目次・図表目次・割注のタグ設定
    /// </summary>
    public class Comment_Reference : ICloneable
    {
        /// <summary>
        /// Flags and tags form parallel groups; for each feature, the _S field goes before the
        /// wrapped content and the _E field after it.
        /// </summary>
        bool _footNote, _caption, _index, _contents, _figureContents, _crackNote;
        string _footNote_S, _footNote_E, _caption_S, _caption_E, _index_S, _index_E;
        string _contents_S, _contents_E, _figureContents_S, _figureContents_E, _crackNote_S, _crackNote_E;

        //コンストラクタ
        public Comment_Reference() { }

        /// <summary>
        /// 初期化 (001 の ControlReference の既定値と同じ)
        /// </summary>
        public void Init()
        {
            // A chained assignment turns all six features on in one statement.
            _footNote = _caption = _index = _contents = _figureContents = _crackNote = true;
            _footNote_S = "<C N_脚注>";
            _footNote_E = "<C /N_脚注>";
            _caption_S = "<C N_図表番号>";
            _caption_E = "<C /N_図表番号>";
            _index_S = "<C N_索引>";
            _index_E = "<C /N_索引>";
            _contents_S = "<C N_目次>";
            _contents_E = "<C /N_目次>";
            _figureContents_S = "<C N_図表目次>";
            _figureContents_E = "<C /N_図表目次>";
            // Unlike the other five pairs, the two-lines-in-one note tags use an F_ prefix rather
            // than N_.
            _crackNote_S = "<C F_割注>";
            _crackNote_E = "<C /F_割注>";
        }

        public static bool operator ==(Comment_Reference x, Comment_Reference y)
        {
            // Two nulls are equal and one null is unequal; Equals is only called when both sides
            // are non-null.
            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null))
            {
                return object.ReferenceEquals(x, y);
            }
            return x.Equals(y);
        }

        public static bool operator !=(Comment_Reference x, Comment_Reference y)
        {
            return !(x == y);
        }

        public override bool Equals(object obj)
        {
            // The exact GetType match means a derived instance is never equal to a base one, even
            // with identical values.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // SequenceEqual compares position by position with the default equality, so bools
            // compare by value and tags by string content.
            return System.Linq.Enumerable.SequenceEqual(Fields(), ((Comment_Reference)obj).Fields());
        }

        public override int GetHashCode()
        {
            int hash = 0;
            foreach (object field in Fields())
            {
                // Each step multiplies the running value by 31 before adding the next field's
                // hash, so the result depends on field order; null tags add 0.
                hash = hash * 31 + (field == null ? 0 : field.GetHashCode());
            }
            return hash;
        }

        // 比較に使う全項目
        private object[] Fields()
        {
            // Equals and GetHashCode both take this same array, so their order always matches; a
            // new field must be added here to affect comparison.
            return new object[] { _footNote, _footNote_S, _footNote_E, _caption, _caption_S, _caption_E, _index, _index_S, _index_E,
                _contents, _contents_S, _contents_E, _figureContents, _figureContents_S, _figureContents_E,
                _crackNote, _crackNote_S, _crackNote_E };
        }

        public override string ToString()
        {
            // Writes one line per feature as name, flag, start tag, end tag, in the same order as
            // Fields.
            string temp = "[Comment_Reference]\r\n";
            temp += "FootNote : " + _footNote + " " + _footNote_S + " " + _footNote_E + "\r\n";
            temp += "Caption : " + _caption + " " + _caption_S + " " + _caption_E + "\r\n";
            temp += "Index : " + _index + " " + _index_S + " " + _index_E + "\r\n";
            temp += "Contents : " + _contents + " " + _contents_S + " " + _contents_E + "\r\n";
            temp += "FigureContents : " + _figureContents + " " + _figureContents_S + " " + _figureContents_E + "\r\n";
            temp += "CrackNote : " + _crackNote + " " + _crackNote_S + " " + _crackNote_E + "\r\n";
            return temp;
        }

        public bool FootNote { get { return _footNote; } set { _footNote = value; } }
        public bool Caption { get { return _caption; } set { _caption = value; } }
        public bool Index { get { return _index; } set { _index = value; } }
        public bool Contents { get { return _contents; } set { _contents = value; } }
        public bool FigureContents { get { return _figureContents; } set { _figureContents = value; } }
        public bool CrackNote { get { return _crackNote; } set { _crackNote = value; } }
        public string FootNote_S { get { return _footNote_S; } set { _footNote_S = value; } }
        public string FootNote_E { get { return _footNote_E; } set { _footNote_E = value; } }
        public string Caption_S { get { return _caption_S; } set { _caption_S = value; } }
        public string Caption_E { get { return _caption_E; } set { _caption_E = value; } }
        public string Index_S { get { return _index_S; } set { _index_S = value; } }
        public string Index_E { get { return _index_E; } set { _index_E = value; } }
        public string Contents_S { get { return _contents_S; } set { _contents_S = value; } }
        public string Contents_E { get { return _contents_E; } set { _contents_E = value; } }
        public string FigureContents_S { get { return _figureContents_S; } set { _figureContents_S = value; } }
        public string FigureContents_E { get { return _figureContents_E; } set { _figureContents_E = value; } }
        public string CrackNote_S { get { return _crackNote_S; } set { _crackNote_S = value; } }
        public string CrackNote_E { get { return _crackNote_E; } set { _crackNote_E = value; } }

        /// <summary>
        /// コピーを作る。(全て値型か不変の文字列なので浅い写しでよい)
        /// </summary>
        public object Clone()
        {
            // The clone shares the tag string objects, which cannot be modified in place; setting
            // a property on the clone only replaces that clone's field.
            return this.MemberwiseClone();
        }
    }
}
