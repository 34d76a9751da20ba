/*
 * Groups six comment-option sub-settings: font, expression format, line, character decoration,
 * reference and object. The parent lets them be reset, compared, hashed, printed and copied as one
 * unit. Each operation fans out to the six parts in the same fixed order. ShallowCopy and DeepCopy
 * both start from MemberwiseClone. DeepCopy then swaps in a clone of each part.
 */
using System;

namespace CaldaRa.Setting.Option.Comment
{
    /// <summary>
    /// The sub-setting fields are created at construction, so they are non-null unless a property
    /// setter assigns null.
    /// </summary>
    public class CommentSetting : ICloneable
    {
        private Comment_Font _comment_Font = new Comment_Font();
        private Comment_ExpFormat _comment_ExpFormat = new Comment_ExpFormat();
        private Comment_Line _comment_Line = new Comment_Line();
        private Comment_CharDecoration _comment_CharDecoration = new Comment_CharDecoration();
        private Comment_Reference _comment_Reference = new Comment_Reference();
        private Comment_Object _comment_Object = new Comment_Object();
        public CommentSetting()
        {
        }
        /// <summary>
        /// Init only forwards to each sub-setting's own Init; this class has no values of its own
        /// to reset.
        /// </summary>
        public void Init()
        {
            this._comment_Font.Init();
            this._comment_ExpFormat.Init();
            this._comment_Line.Init();
            this._comment_CharDecoration.Init();
            this._comment_Reference.Init();
            this._comment_Object.Init();
        }
        //等値
        public static bool operator ==(CommentSetting x, CommentSetting y)
        {
            // Both null gives true and exactly one null gives false; otherwise the result comes
            // from Equals.
            bool xNull, yNull;
            xNull = object.ReferenceEquals(x, null);
            yNull = object.ReferenceEquals(y, null);
            if (xNull && yNull) return true;
            if (xNull || yNull) return false;
            return x.Equals(y);
        }
        //不等値
        public static bool operator !=(CommentSetting x, CommentSetting y)
        {
            bool xNull, yNull;
            xNull = object.ReferenceEquals(x, null);
            yNull = object.ReferenceEquals(y, null);
            if (xNull && yNull) return false;
            if (xNull || yNull) return true;
            return !x.Equals(y);
        }
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) { return false; }
            CommentSetting op = (CommentSetting)obj;
            // Equality holds only when all six sub-settings match pairwise under their own ==
            // operators.
            return _comment_Font == op._comment_Font &&
            _comment_ExpFormat == op._comment_ExpFormat &&
            _comment_Line == op._comment_Line &&
            _comment_CharDecoration == op._comment_CharDecoration &&
            _comment_Reference == op._comment_Reference &&
            _comment_Object == op._comment_Object;
        }
        public override int GetHashCode()
        {
            // The hash XORs the six sub-setting hashes, so it throws if any sub-setting property
            // was set to null.
            return _comment_Font.GetHashCode() ^ _comment_ExpFormat.GetHashCode() ^ _comment_Line.GetHashCode() ^ _comment_CharDecoration.GetHashCode() ^ _comment_Reference.GetHashCode() ^ _comment_Object.GetHashCode();
        }
        public override string ToString()
        {
            string text = "[CommentSetting]\r\n";
            text += "Comment_Font : " + this._comment_Font.ToString() + "\r\n";
            text += "Comment_ExpFormat : " + this._comment_ExpFormat.ToString() + "\r\n";
            text += "Comment_Line : " + this._comment_Line.ToString() + "\r\n";
            text += "Comment_CharDecoration : " + this._comment_CharDecoration.ToString() + "\r\n";
            text += "Comment_Reference : " + this._comment_Reference.ToString() + "\r\n";
            text += "Comment_Object : " + this._comment_Object.ToString();
            return text;
        }
        /// <summary>浅い写し</summary>
        public CommentSetting ShallowCopy()
        {
            // The copy shares the same six sub-setting instances with this object, so changes made
            // through one show through the other.
            return this.Clone() as CommentSetting;
        }
        /// <summary>深い写し</summary>
        public CommentSetting DeepCopy()
        {
            // After the memberwise copy, each sub-setting is replaced by its own Clone result, so
            // the copy no longer holds this object's sub-setting instances.
            CommentSetting item = this.Clone() as CommentSetting;
            item.Comment_Font = this._comment_Font.Clone() as Comment_Font;
            item.Comment_ExpFormat = this._comment_ExpFormat.Clone() as Comment_ExpFormat;
            item.Comment_Line = this._comment_Line.Clone() as Comment_Line;
            item.Comment_CharDecoration = this._comment_CharDecoration.Clone() as Comment_CharDecoration;
            item.Comment_Reference = this._comment_Reference.Clone() as Comment_Reference;
            item.Comment_Object = this._comment_Object.Clone() as Comment_Object;
            return item;
        }
        public Comment_Font Comment_Font {
            get { return this._comment_Font; }
            set { this._comment_Font = value; }
        }
        public Comment_ExpFormat Comment_ExpFormat {
            get { return this._comment_ExpFormat; }
            set { this._comment_ExpFormat = value; }
        }
        public Comment_Line Comment_Line {
            get { return this._comment_Line; }
            set { this._comment_Line = value; }
        }
        public Comment_CharDecoration Comment_CharDecoration {
            get { return this._comment_CharDecoration; }
            set { this._comment_CharDecoration = value; }
        }
        public Comment_Reference Comment_Reference {
            get { return this._comment_Reference; }
            set { this._comment_Reference = value; }
        }
        public Comment_Object Comment_Object {
            get { return this._comment_Object; }
            set { this._comment_Object = value; }
        }
        /// <summary>
        /// MemberwiseClone copies the six references as they are; DeepCopy builds on this.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
