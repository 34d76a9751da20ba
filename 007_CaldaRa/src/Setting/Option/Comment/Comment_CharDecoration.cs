/*
 * Holds, for thirteen kinds of character decoration, an on/off flag and a pair of start and end
 * tag strings, thirty-nine values in all. A new instance leaves the flags false and the strings
 * null; Init turns every flag on and gives each pair a start tag and a matching end tag that
 * repeats the name after a slash. Equals, GetHashCode and the two operators cover all thirty-nine
 * values, so changing any single flag or tag makes two instances differ. Clone returns a
 * field-by-field copy whose later changes do not reach the source.
 */
namespace CaldaRa.Setting.Option.Comment
{
	public class Comment_CharDecoration: System.ICloneable
	{
		/// <summary>
		/// Each flag below lines up with the two strings further down that share its name with an
		/// _S or _E suffix; the flag and its strings are set separately and nothing here keeps them
		/// in step.
		/// </summary>
		bool _catawaraten;
		bool _sup;
		bool _sub;
		bool _shadow;
		bool _outline;
		bool _emboss;
		bool _engrave;
		bool _smallCaps;
		bool _upperCase;
		bool _hide;
		bool _highLight;
		bool _border;
		bool _shading;
		
		/// <summary>
		/// Start (_S) and end (_E) tag text for each decoration, in the same order as the flags
		/// above.
		/// </summary>
		string _catawaraten_S;
		string _catawaraten_E;
		string _sup_S;
		string _sup_E;
		string _sub_S;
		string _sub_E;
		string _shadow_S;
		string _shadow_E;
		string _outline_S;
		string _outline_E;
		string _emboss_S;
		string _emboss_E;
		string _engrave_S;
		string _engrave_E;
		string _smallCaps_S;
		string _smallCaps_E;
		string _upperCase_S;
		string _upperCase_E;
		string _hide_S;
		string _hide_E;
		string _highLight_S;
		string _highLight_E;
		string _border_S;
		string _border_E;
		string _shading_S;
		string _shading_E;
		/// <summary>
		/// Leaves the flags false and all twenty-six tag strings null until Init is called.
		/// </summary>
		public Comment_CharDecoration()
		{
		}
		/// <summary>
		/// Overwrites every value, so earlier settings are lost; afterwards all thirteen flags are
		/// true and no tag string is null.
		/// </summary>
		public void Init()
		{
			_catawaraten = true;
			_sup = true;
			_sub = true;
			_shadow = true;
			_outline = true;
			_emboss = true;
			_engrave = true;
			_smallCaps = true;
			_upperCase = true;
			_hide = true;
			_highLight = true;
			_border = true;
			_shading = true;
			// Catawaraten, Sup and Sub tags use an F_ prefix while the other ten pairs use N_. The
			// Catawaraten, HighLight and Shading start tags also carry one attribute whose value
			// is an @-prefixed token, and their end tags leave it out.
			_catawaraten_S = "<C F_傍点 点種=@点種>";
			_catawaraten_E = "<C /F_傍点>";
			_sup_S = "<C F_上付き>";
			_sup_E = "<C /F_上付き>";
			_sub_S = "<C F_下付き>";
			_sub_E = "<C /F_下付き>";
			_shadow_S = "<C N_影付き>";
			_shadow_E = "<C /N_影付き>";
			_outline_S = "<C N_中抜き>";
			_outline_E = "<C /N_中抜き>";
			_emboss_S = "<C N_浮き出し>";
			_emboss_E = "<C /N_浮き出し>";
			_engrave_S = "<C N_浮き彫り>";
			_engrave_E = "<C /N_浮き彫り>";
			_smallCaps_S = "<C N_小型英大文字>";
			_smallCaps_E = "<C /N_小型英大文字>";
			_upperCase_S = "<C N_すべて大文字>";
			_upperCase_E = "<C /N_すべて大文字>";
			_hide_S = "<C N_隠し文字>";
			_hide_E = "<C /N_隠し文字>";
			_highLight_S = "<C N_蛍光ペン 色=@色>";
			_highLight_E = "<C /N_蛍光ペン>";
			_border_S = "<C N_囲み線>";
			_border_E = "<C /N_囲み線>";
			_shading_S = "<C N_網掛け 色=@色>";
			_shading_E = "<C /N_網掛け>";
			
		}
		/// <summary>
		/// Two nulls are equal and one null is unequal; only when both are present does the result
		/// come from Equals, so a null left operand never throws.
		/// </summary>
		public static bool operator == (Comment_CharDecoration x, Comment_CharDecoration y)
		{
			bool xIsNull = object.ReferenceEquals(x, null);
			bool yIsNull = object.ReferenceEquals(y, null);
			if (xIsNull && yIsNull) {
				return true;
			}
			if (xIsNull || yIsNull) {
				return false;
			}
			return x.Equals(y);
		}
		/// <summary>
		/// Returns the inverse of == in every case, the null checks included.
		/// </summary>
		public static bool operator != (Comment_CharDecoration x, Comment_CharDecoration y)
		{
			bool xIsNull = object.ReferenceEquals(x, null);
			bool yIsNull = object.ReferenceEquals(y, null);
			if (xIsNull && yIsNull) {
				return false;
			}
			if (xIsNull || yIsNull) {
				return true;
			}
			return !x.Equals(y);
		}
		/// <summary>
		/// Rejects null and any object of a different runtime type, subclasses included, then
		/// compares all thirteen flags and all twenty-six tag strings. String == compares text, so
		/// two separate strings with the same characters match.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType()) {
				return false;
			}
			Comment_CharDecoration o = (Comment_CharDecoration)obj;
			return (_catawaraten == o.Catawaraten
			        && _sup == o.Sup
			        && _sub == o.Sub
			        && _shadow == o.Shadow
			        && _outline == o.Outline
			        && _emboss == o.Emboss
			        && _engrave == o.Engrave
			        && _smallCaps == o.SmallCaps
			        && _upperCase == o.UpperCase
			        && _hide == o.Hide
			        && _highLight == o.HighLight
			        && _border == o.Border
			        && _shading == o.Shading
			        && _catawaraten_S == o.Catawaraten_S
			        && _catawaraten_E == o.Catawaraten_E
			        && _sup_S == o.Sup_S
			        && _sup_E == o.Sup_E
			        && _sub_S == o.Sub_S
			        && _sub_E == o.Sub_E
			        && _shadow_S == o.Shadow_S
			        && _shadow_E == o.Shadow_E
				    && _outline_S == o.Outline_S
			        && _outline_E == o.Outline_E
			        && _emboss_S == o.Emboss_S
			        && _emboss_E == o.Emboss_E
			        && _engrave_S == o.Engrave_S
			        && _engrave_E == o.Engrave_E
			        && _smallCaps_S == o.SmallCaps_S
			        && _smallCaps_E == o.SmallCaps_E
			        && _upperCase_S == o.UpperCase_S
			        && _upperCase_E == o.UpperCase_E
			        && _hide_S == o.Hide_S
			        && _hide_E == o.Hide_E
			        && _highLight_S == o.HighLight_S
			        && _highLight_E == o.HighLight_E
			        && _border_S == o.Border_S
			        && _border_E == o.Border_E
			        && _shading_S == o.Shading_S
			        && _shading_E == o.Shading_E);
		}
		/// <summary>
		/// XORs the hash of every field, with null strings mapped to the empty string so an
		/// instance that never ran Init can still be hashed. A bool hashes to 1 for true and 0 for
		/// false, so the flags add only their parity: with all thirteen true, as after Init,
		/// thirteen 1s XOR to 1, and any two flags that flip together cancel out. Equal instances
		/// still always get equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return (_catawaraten.GetHashCode() ^ _sup.GetHashCode() ^ _sub.GetHashCode() ^ _shadow.GetHashCode() ^ _outline.GetHashCode() ^ _emboss.GetHashCode() ^ _engrave.GetHashCode() ^ _smallCaps.GetHashCode() ^ _upperCase.GetHashCode() ^ _hide.GetHashCode() ^ _highLight.GetHashCode() ^ _border.GetHashCode() ^ _shading.GetHashCode() ^ (_catawaraten_S ?? "").GetHashCode() ^ (_catawaraten_E ?? "").GetHashCode() ^ (_sup_S ?? "").GetHashCode() ^ (_sup_E ?? "").GetHashCode() ^ (_sub_S ?? "").GetHashCode() ^ (_sub_E ?? "").GetHashCode() ^ (_shadow_S ?? "").GetHashCode() ^ (_shadow_E ?? "").GetHashCode() ^ (_outline_S ?? "").GetHashCode() ^ (_outline_E ?? "").GetHashCode() ^ (_emboss_S ?? "").GetHashCode() ^ (_emboss_E ?? "").GetHashCode() ^ (_engrave_S ?? "").GetHashCode() ^ (_engrave_E ?? "").GetHashCode() ^ (_smallCaps_S ?? "").GetHashCode() ^ (_smallCaps_E ?? "").GetHashCode() ^ (_upperCase_S ?? "").GetHashCode() ^ (_upperCase_E ?? "").GetHashCode() ^ (_hide_S ?? "").GetHashCode() ^ (_hide_E ?? "").GetHashCode() ^ (_highLight_S ?? "").GetHashCode() ^ (_highLight_E ?? "").GetHashCode() ^ (_border_S ?? "").GetHashCode() ^ (_border_E ?? "").GetHashCode() ^ (_shading_S ?? "").GetHashCode() ^ (_shading_E ?? "").GetHashCode());
		}
		public override string ToString()
		{
			// Writes a header line, then one "Name : value" line per flag and then one per tag
			// string, each ending in CRLF; a null string shows as empty text because concatenation
			// treats null as empty.
			string str = "[Comment_CharDecoration]" + "\r\n";
			str += "Catawaraten : " + _catawaraten + "\r\n";
			str += "Sup : " + _sup + "\r\n";
			str += "Sub : " + _sub + "\r\n";
			str += "Shadow : " + _shadow + "\r\n";
			str += "Outline : " + _outline + "\r\n";
			str += "Emboss : " + _emboss + "\r\n";
			str += "Engrave : " + _engrave + "\r\n";
			str += "SmallCaps : " + _smallCaps + "\r\n";
			str += "UpperCase : " + _upperCase + "\r\n";
			str += "Hide : " + _hide + "\r\n";
			str += "HighLight : " + _highLight + "\r\n";
			str += "Border : " + _border + "\r\n";
			str += "Shading : " + _shading + "\r\n";
			
			str += "Catawaraten_S : " + _catawaraten_S + "\r\n";
			str += "Catawaraten_E : " + _catawaraten_E + "\r\n";
			str += "Sup_S : " + _sup_S + "\r\n";
			str += "Sup_E : " + _sup_E + "\r\n";
			str += "Sub_S : " + _sub_S + "\r\n";
			str += "Sub_E : " + _sub_E + "\r\n";
			str += "Shadow_S : " + _shadow_S + "\r\n";
			str += "Shadow_E : " + _shadow_E + "\r\n";
			str += "Outline_S : " + _outline_S + "\r\n";
			str += "Outline_E : " + _outline_E + "\r\n";
			str += "Emboss_S : " + _emboss_S + "\r\n";
			str += "Emboss_E : " + _emboss_E + "\r\n";
			str += "Engrave_S : " + _engrave_S + "\r\n";
			str += "Engrave_E : " + _engrave_E + "\r\n";
			str += "SmallCaps_S : " + _smallCaps_S + "\r\n";
			str += "SmallCaps_E : " + _smallCaps_E + "\r\n";
			str += "UpperCase_S : " + _upperCase_S + "\r\n";
			str += "UpperCase_E : " + _upperCase_E + "\r\n";
			str += "Hide_S : " + _hide_S + "\r\n";
			str += "Hide_E : " + _hide_E + "\r\n";
			str += "HighLight_S : " + _highLight_S + "\r\n";
			str += "HighLight_E : " + _highLight_E + "\r\n";
			str += "Border_S : " + _border_S + "\r\n";
			str += "Border_E : " + _border_E + "\r\n";
			str += "Shading_S : " + _shading_S + "\r\n";
			str += "Shading_E : " + _shading_E + "\r\n";
			
			
			
			return str;
		}
		/// <summary>
		/// The flag properties read and write their fields directly with no checks, so any mix of
		/// flags is accepted.
		/// </summary>
		public bool Catawaraten {
			get {
				return _catawaraten;
			}
			set {
				_catawaraten = value;
			}
		}
		public bool Sup {
			get {
				return _sup;
			}
			set {
				_sup = value;
			}
		}
		public bool Sub {
			get {
				return _sub;
			}
			set {
				_sub = value;
			}
		}
		public bool Shadow {
			get {
				return _shadow;
			}
			set {
				_shadow = value;
			}
		}
		public bool Outline {
			get {
				return _outline;
			}
			set {
				_outline = value;
			}
		}
		public bool Emboss {
			get {
				return _emboss;
			}
			set {
				_emboss = value;
			}
		}
		public bool Engrave {
			get {
				return _engrave;
			}
			set {
				_engrave = value;
			}
		}
		public bool SmallCaps {
			get {
				return _smallCaps;
			}
			set {
				_smallCaps = value;
			}
		}
		public bool UpperCase {
			get {
				return _upperCase;
			}
			set {
				_upperCase = value;
			}
		}
		public bool Hide {
			get {
				return _hide;
			}
			set {
				_hide = value;
			}
		}
		public bool HighLight {
			get {
				return _highLight;
			}
			set {
				_highLight = value;
			}
		}
		public bool Border {
			get {
				return _border;
			}
			set {
				_border = value;
			}
		}
		public bool Shading {
			get {
				return _shading;
			}
			set {
				_shading = value;
			}
		}
		
		/// <summary>
		/// The tag properties store whatever is assigned, null or empty included, and do not check
		/// that a start tag and its end tag still pair up.
		/// </summary>
		public string Catawaraten_S {
			get {
				return _catawaraten_S;
			}
			set {
				_catawaraten_S = value;
			}
		}
		public string Catawaraten_E {
			get {
				return _catawaraten_E;
			}
			set {
				_catawaraten_E = value;
			}
		}
		public string Sup_S {
			get {
				return _sup_S;
			}
			set {
				_sup_S = value;
			}
		}
		public string Sup_E {
			get {
				return _sup_E;
			}
			set {
				_sup_E = value;
			}
		}
		public string Sub_S {
			get {
				return _sub_S;
			}
			set {
				_sub_S = value;
			}
		}
		public string Sub_E {
			get {
				return _sub_E;
			}
			set {
				_sub_E = value;
			}
		}
		public string Shadow_S {
			get {
				return _shadow_S;
			}
			set {
				_shadow_S = value;
			}
		}
		public string Shadow_E {
			get {
				return _shadow_E;
			}
			set {
				_shadow_E = value;
			}
		}
		public string Outline_S {
			get {
				return _outline_S;
			}
			set {
				_outline_S = value;
			}
		}
		public string Outline_E {
			get {
				return _outline_E;
			}
			set {
				_outline_E = value;
			}
		}
		public string Emboss_S {
			get {
				return _emboss_S;
			}
			set {
				_emboss_S = value;
			}
		}
		public string Emboss_E {
			get {
				return _emboss_E;
			}
			set {
				_emboss_E = value;
			}
		}
		public string Engrave_S {
			get {
				return _engrave_S;
			}
			set {
				_engrave_S = value;
			}
		}
		public string Engrave_E {
			get {
				return _engrave_E;
			}
			set {
				_engrave_E = value;
			}
		}
		public string SmallCaps_S {
			get {
				return _smallCaps_S;
			}
			set {
				_smallCaps_S = value;
			}
		}
		public string SmallCaps_E {
			get {
				return _smallCaps_E;
			}
			set {
				_smallCaps_E = value;
			}
		}
		public string UpperCase_S {
			get {
				return _upperCase_S;
			}
			set {
				_upperCase_S = value;
			}
		}
		public string UpperCase_E {
			get {
				return _upperCase_E;
			}
			set {
				_upperCase_E = value;
			}
		}
		public string Hide_S {
			get {
				return _hide_S;
			}
			set {
				_hide_S = value;
			}
		}
		public string Hide_E {
			get {
				return _hide_E;
			}
			set {
				_hide_E = value;
			}
		}
		public string HighLight_S {
			get {
				return _highLight_S;
			}
			set {
				_highLight_S = value;
			}
		}
		public string HighLight_E {
			get {
				return _highLight_E;
			}
			set {
				_highLight_E = value;
			}
		}
		public string Border_S {
			get {
				return _border_S;
			}
			set {
				_border_S = value;
			}
		}
		public string Border_E {
			get {
				return _border_E;
			}
			set {
				_border_E = value;
			}
		}
		public string Shading_S {
			get {
				return _shading_S;
			}
			set {
				_shading_S = value;
			}
		}
		public string Shading_E {
			get {
				return _shading_E;
			}
			set {
				_shading_E = value;
			}
		}
		/// <summary>
		/// MemberwiseClone copies all thirty-nine fields; as they are bools and immutable strings,
		/// nothing in the copy is shared in a way that changes can pass through.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
