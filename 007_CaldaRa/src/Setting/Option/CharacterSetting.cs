/*
 * Holds the options for how character fonts and sizes are brought in, and which replacement font
 * names and slant angles apply to bold, slanted, italic and bold-italic text. A new instance keeps
 * default field values until Init fills in the two import modes, the font names and zero angles.
 * Equals, GetHashCode and both operators cover all sixteen fields, so two instances match only
 * when every option is the same. Clone gives a field-by-field copy, which OptionSetting.DeepCopy
 * uses to give a copied option set its own character options.
 */
using System.ComponentModel;
using System;
namespace CaldaRa.Setting.Option
{
	public class CharacterSetting: System.ICloneable
	{
		Configuration.ImportCharMode _importFontMode;
		Configuration.ImportCharMode _importCharSizeMode;
		
		bool _replaceBoldFont;
		string _boldFontName;
		
		bool _replaceSlantFont;
		string _slantFontName;
		double _slantFontAngle;
		
		string _italicFontName;
		double _italicFontAngle;
		bool _italicAttr;
		
		bool _replaceBoldItalicFont;
		/// <summary>
		/// These two names start as empty strings, while the other three font names stay null until
		/// Init runs.
		/// </summary>
		string _boldSlantFontName = "";
		double _boldSlantFontAngle;
		string _boldItalicFontName = "";
		double _boldItalicFontAngle;
		bool _boldItalicAttr;
		
		/// <summary>
		/// Leaves every option at its default value; Init has to be called to load the working
		/// defaults.
		/// </summary>
		public CharacterSetting()
		{
		}
		
		/// <summary>
		/// Overwrites every option, so calling it again discards earlier changes. Afterwards each
		/// replace flag and attribute flag is off, each angle is 0.0, and all five font names hold
		/// the same text.
		/// </summary>
		public void Init()
		{
			_importFontMode = Configuration.ImportCharMode.BaseOnWord;
			_importCharSizeMode = Configuration.ImportCharMode.BaseOnWord;
			
			_replaceBoldFont = false;
			_boldFontName = "ＭＳ 明朝";
			
			_replaceSlantFont = false;
			_slantFontName = "ＭＳ 明朝";
			_slantFontAngle = 0.0;
			
			_italicFontName = "ＭＳ 明朝";
			_italicFontAngle = 0.0;
			_italicAttr = false;
			
			_replaceBoldItalicFont = false;
			_boldSlantFontName = "ＭＳ 明朝";
			_boldSlantFontAngle = 0.0;
			_boldItalicFontName = "ＭＳ 明朝";
			_boldItalicFontAngle = 0.0;
			_boldItalicAttr = false;
			
			
		}
		/// <summary>
		/// The runtime type check makes a subclass instance unequal to a CharacterSetting with the
		/// same values. Fields of this instance are compared with the other's properties, which
		/// return the matching fields unchanged.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType()) {
				return false;
			}
			CharacterSetting o = (CharacterSetting)obj;
			return (_importFontMode == o.ImportFontMode
			        && _importCharSizeMode == o.ImportCharSizeMode
			        && _replaceBoldFont == o.ReplaceBoldFont
			        && _boldFontName == o.BoldFontName
			        && _replaceSlantFont == o.ReplaceSlantFont
			        && _slantFontName == o.SlantFontName
			        && _slantFontAngle == o.SlantFontAngle
			        && _italicFontName == o.ItalicFontName
			        && _italicFontAngle == o.ItalicFontAngle
			        && _italicAttr == o.ItalicAttr
			        && _replaceBoldItalicFont == o.ReplaceBoldItalicFont
			        && _boldSlantFontName == o.BoldSlantFontName
			        && _boldSlantFontAngle == o.BoldSlantFontAngle
			        && _boldItalicFontName == o.BoldItalicFontName
			        && _boldItalicFontAngle == o.BoldItalicFontAngle
			        && _boldItalicAttr == o.BoldItalicAttr);
		}
		
		/// <summary>
		/// A name that is still null because Init was not called hashes as an empty string.
		/// </summary>
		public override int GetHashCode()
		{
			// Combines the field hashes with XOR, so instances that Equals calls equal always get
			// equal hashes. Both sides treat strings by their text: == in Equals and
			// string.GetHashCode here.
			return _importFontMode.GetHashCode()
				^_importCharSizeMode.GetHashCode()
				^_replaceBoldFont.GetHashCode()
				^(_boldFontName ?? "").GetHashCode()
				^_replaceSlantFont.GetHashCode()
				^(_slantFontName ?? "").GetHashCode()
				^_slantFontAngle.GetHashCode()
				^(_italicFontName ?? "").GetHashCode()
				^_italicFontAngle.GetHashCode()
				^_italicAttr.GetHashCode()
				^_replaceBoldItalicFont.GetHashCode()
				^_boldSlantFontName.GetHashCode()
				^_boldSlantFontAngle.GetHashCode()
				^_boldItalicFontName.GetHashCode()
				^_boldItalicFontAngle.GetHashCode()
				^_boldItalicAttr.GetHashCode();
		}
		
		public override string ToString()
		{
			// The result is a "[CharacterSetting]" header line, then one "Label : value" line per
			// field, each ending in CRLF.
			string str = "[CharacterSetting]" + "\r\n";
			str += "ImportFontMode : " + TypeDescriptor.GetConverter(_importFontMode).ConvertToString(_importFontMode) + "\r\n";
			str += "ImportCharSizeMode : " + TypeDescriptor.GetConverter(_importCharSizeMode).ConvertToString(_importCharSizeMode) + "\r\n";
			str += "ReplaceBoldFont : " + _replaceBoldFont + "\r\n";
			str += "BoldFontName : " + _boldFontName + "\r\n";
			str += "ReplaceSlantFont : " + _replaceSlantFont + "\r\n";
			str += "SlantFontName : " + _slantFontName + "\r\n";
			str += "SlantFontAngle : " + _slantFontAngle + "\r\n";
			str += "ItalicFontName : " + _italicFontName + "\r\n";
			str += "ItalicFontAngle : " + _italicFontAngle + "\r\n";
			str += "ItalicAttr : " + _italicAttr + "\r\n";
			str += "ReplaceBoldItalicFont : " + _replaceBoldItalicFont + "\r\n";
			str += "BoldSlantFontName : " + _boldSlantFontName + "\r\n";
			str += "BoldSlantFontAngle : " + _boldSlantFontAngle + "\r\n";
			str += "BoldItalicFontName : " + _boldItalicFontName + "\r\n";
			str += "BoldItalicFontAngle : " + _boldItalicFontAngle + "\r\n";
			str += "BoldItalicAttr : " + _boldItalicAttr + "\r\n";
			return str;
		}
		/// <summary>
		/// Null checks use ReferenceEquals so this operator is not called again. Two nulls are
		/// equal and one null is unequal; Equals only runs when both are present, so a null left
		/// side never throws.
		/// </summary>
		public static bool operator == (CharacterSetting x, CharacterSetting y)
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
		/// Returns the opposite of == in every case: false for two nulls, true for exactly one
		/// null, otherwise the negated Equals.
		/// </summary>
		public static bool operator != (CharacterSetting x, CharacterSetting y)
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
		
		
		public Configuration.ImportCharMode ImportFontMode {
			get {
				return _importFontMode;
			}
			set {
				_importFontMode = value;
			}
		}
		public Configuration.ImportCharMode ImportCharSizeMode {
			get {
				return _importCharSizeMode;
			}
			set {
				_importCharSizeMode = value;
			}
		}
		
		public bool ReplaceBoldFont {
			get {
				return _replaceBoldFont;
			}
			set {
				_replaceBoldFont = value;
			}
		}
		public string BoldFontName {
			get {
				return _boldFontName;
			}
			set {
				_boldFontName = value;
			}
		}
		
		public bool ReplaceSlantFont {
			get {
				return _replaceSlantFont;
			}
			set {
				_replaceSlantFont = value;
			}
		}
		public string SlantFontName {
			get {
				return _slantFontName;
			}
			set {
				_slantFontName = value;
			}
		}
		public double SlantFontAngle {
			get {
				return _slantFontAngle;
			}
			set {
				_slantFontAngle = value;
			}
		}
		
		public string ItalicFontName {
			get {
				return _italicFontName;
			}
			set {
				_italicFontName = value;
			}
		}
		public double ItalicFontAngle {
			get {
				return _italicFontAngle;
			}
			set {
				_italicFontAngle = value;
			}
		}
		public bool ItalicAttr {
			get {
				return _italicAttr;
			}
			set {
				_italicAttr = value;
			}
		}
		
		public bool ReplaceBoldItalicFont {
			get {
				return _replaceBoldItalicFont;
			}
			set {
				_replaceBoldItalicFont = value;
			}
		}
		public string BoldSlantFontName {
			get {
				return _boldSlantFontName;
			}
			set {
				_boldSlantFontName = value;
			}
		}
		public double BoldSlantFontAngle {
			get {
				return _boldSlantFontAngle;
			}
			set {
				_boldSlantFontAngle = value;
			}
		}
		public string BoldItalicFontName {
			get {
				return _boldItalicFontName;
			}
			set {
				_boldItalicFontName = value;
			}
		}
		public double BoldItalicFontAngle {
			get {
				return _boldItalicFontAngle;
			}
			set {
				_boldItalicFontAngle = value;
			}
		}
		public bool BoldItalicAttr {
			get {
				return _boldItalicAttr;
			}
			set {
				_boldItalicAttr = value;
			}
		}
		
		/// <summary>
		/// MemberwiseClone copies each field; the bool and double fields are values and strings are
		/// immutable, so setting a property on the clone never changes the source.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
		
	}
}
