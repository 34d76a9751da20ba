using System;

namespace CaldaRa.B2.Data
{
	/// <summary>
	/// One comment paragraph style written as a "CM" block in the output text.
	/// </summary>
	public class B2CommentStyle
	{
		public B2CommentStyle (string styleName)
		{
			_name = styleName;
		}
		public B2CommentStyle ()
		{
		}
		/// <summary>
		/// The name defaults to an empty string, which makes ToB2String return nothing for a style
		/// built with the parameterless constructor.
		/// </summary>
		bool _isUsed;
		bool _nonOutput;
		string _name = "";
		string _nextParagraphName = "";
		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
		public bool IsUsed {
			get {
				return _isUsed;
			}
			set {
				_isUsed = value;
			}
		}
		public bool NonOutput {
			get {
				return _nonOutput;
			}
			set {
				_nonOutput = value;
			}
		}
		public string NextParagraphName {
			get {
				return _nextParagraphName;
			}
			set {
				_nextParagraphName = value;
			}
		}
		/// <summary>
		/// Returns an empty string when output is suppressed or the style has no name, so callers
		/// can append the result unconditionally.
		/// </summary>
		public string ToB2String ()
		{
			if (_nonOutput || string.IsNullOrEmpty (_name)) {
				return "";
			}
			string outStr = "";
			outStr += "CM " + _name + " {\r\n";
			outStr += "REF=標準\r\n";
			// An empty or null next-paragraph name falls back to 標準, the same style used for REF.
			if (!string.IsNullOrEmpty (_nextParagraphName)) {
				outStr += "NEXT=" + _nextParagraphName + "\r\n";
			} else {
				outStr += "NEXT=標準\r\n";
			}
			outStr += "}\r\n";
			return outStr;
		}
		public static bool operator == (B2CommentStyle x, B2CommentStyle y)
		{
			bool xIsNull = object.ReferenceEquals (x, null);
			bool yIsNull = object.ReferenceEquals (y, null);
			if (xIsNull && yIsNull) {
				return true;
			}
			if (xIsNull || yIsNull) {
				return false;
			}
			return x.Equals (y);
		}
		
		public static bool operator != (B2CommentStyle x, B2CommentStyle y)
		{
			bool xIsNull = object.ReferenceEquals (x, null);
			bool yIsNull = object.ReferenceEquals (y, null);
			if (xIsNull && yIsNull) {
				return false;
			}
			if (xIsNull || yIsNull) {
				return true;
			}
			return !x.Equals (y);
		}
		
		/// <summary>
		/// Name and NextParagraphName are compared, so two styles with different flags count as
		/// equal when they share the same name and next paragraph.
		/// </summary>
		public override bool Equals (object obj)
		{
			if (obj == null || this.GetType () != obj.GetType ()) {
				return false;
			}
			B2CommentStyle o = (B2CommentStyle)obj;
			return (_name == o.Name && _nextParagraphName == o.NextParagraphName);
		}
		
		/// <summary>
		/// Hashes NextParagraphName, one of the fields Equals compares, keeping the two consistent;
		/// it throws if NextParagraphName was set to null.
		/// </summary>
		public override int GetHashCode ()
		{
			return _nextParagraphName.GetHashCode ();
		}
		
		public override string ToString ()
		{
			return
			"Name : " + _name + "\r\n" +
			"NextParagraphName : " + _nextParagraphName + "\r\n";
		}
	}
}
