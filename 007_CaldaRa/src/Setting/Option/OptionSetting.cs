/*
 * Groups five setting objects (general, style, character, function and list) into one option set
 * and forwards Init, comparison, hashing and text output to each of them. The five are created
 * with the instance, so they are non-null unless a property setter assigns null. ShallowCopy
 * shares the five objects between source and copy, while DeepCopy gives the copy its own
 * instances.
 */
using System;
using System.Xml.Serialization;

namespace CaldaRa.Setting.Option
{
	public class OptionSetting: System.ICloneable
	{
		GeneralSetting _generalSetting = new GeneralSetting();
		StyleSetting _styleSetting = new StyleSetting();
		CharacterSetting _characterSetting = new CharacterSetting();
		FunctionSetting _functionSetting = new FunctionSetting();
		ListSetting _listSetting = new ListSetting();
		
		public OptionSetting()
		{
		}
		
		/// <summary>
		/// Calls Init on each part in turn; the parts already exist from the field initializers.
		/// </summary>
		public void Init()
		{
			_generalSetting.Init();
			_styleSetting.Init();
			_characterSetting.Init();
			_functionSetting.Init();
			_listSetting.Init();
		}
		public static bool operator == (OptionSetting x, OptionSetting y)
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
		
		public static bool operator != (OptionSetting x, OptionSetting y)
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
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType()) {
				return false;
			}
			OptionSetting o = (OptionSetting)obj;
			// Compares the parts with == on their declared types; for CharacterSetting that
			// operator does its null checks and then compares every field through Equals.
			return (_generalSetting == o._generalSetting
			        && _styleSetting == o._styleSetting
			        && _characterSetting == o._characterSetting
			        && _functionSetting == o._functionSetting
			        && _listSetting == o._listSetting);
			
		}
		
		public override int GetHashCode()
		{
			// Calls GetHashCode on each part, so all five have to be non-null here.
			return (_generalSetting.GetHashCode()
				^ _styleSetting.GetHashCode()
				^ _characterSetting.GetHashCode()
				^ _functionSetting.GetHashCode()
				^ _listSetting.GetHashCode());
		}

		public override string ToString()
		{
			string str = "[OptionSetting]" + "\r\n";
			// Each part's own ToString output follows its label, so for CharacterSetting the line
			// reads "CharacterSetting : [CharacterSetting]" before that part's field lines.
			str += "GeneralSetting : " + _generalSetting.ToString() + "\r\n";
			str += "StyleSetting : " + _styleSetting.ToString() + "\r\n";
			str += "CharacterSetting : " + _characterSetting.ToString() + "\r\n";
			str += "FunctionSetting : " + _functionSetting.ToString() + "\r\n";
			str += "ListSetting : " + _listSetting.ToString();
			return str;
		}
		
		/// <summary>
		/// The copy and the source point to the same five part objects, so a change made through
		/// one's parts shows in the other.
		/// </summary>
		public OptionSetting ShallowCopy()
		{
			return (this.Clone() as OptionSetting);
		}

		public OptionSetting DeepCopy()
		{
			// Starts from a memberwise copy, then replaces each shared part with a copy:
			// GeneralSetting through its own DeepCopy, the other four through Clone.
			// CharacterSetting's Clone copies all its values, so the copy's character options are
			// independent of the source.
			OptionSetting cloneOption = this.Clone() as OptionSetting;
			cloneOption.GeneralSetting = _generalSetting.DeepCopy();
			cloneOption.StyleSetting = _styleSetting.Clone() as StyleSetting;
			cloneOption.CharacterSetting = _characterSetting.Clone() as CharacterSetting;
			cloneOption.FunctionSetting = _functionSetting.Clone() as FunctionSetting;
			cloneOption.ListSetting = _listSetting.Clone() as ListSetting;
			return cloneOption;
		}
		
		
		public GeneralSetting GeneralSetting {
			get {
				return _generalSetting;
			}
			set {
				_generalSetting = value;
			}
		}
		public StyleSetting StyleSetting {
			get {
				return _styleSetting;
			}
			set {
				_styleSetting = value;
			}
		}
		public CharacterSetting CharacterSetting {
			get {
				return _characterSetting;
			}
			set {
				_characterSetting = value;
			}
		}
		public FunctionSetting FunctionSetting
		{
			get {
				return _functionSetting;
			}
			set {
				_functionSetting = value;
			}
		}
		public ListSetting ListSetting {
			get {
				return _listSetting;
			}
			set {
				_listSetting = value;
			}
		}
		
		/// <summary>
		/// MemberwiseClone copies the five references, not the objects they point to.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
		
	}
}
