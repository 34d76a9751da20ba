/*
 * Holds the style import options for heading, paragraph and character styles (import mode, whether
 * to take unused styles, and whether to overwrite), along with overwrite flags for list and macro
 * styles and a flag for outputting the heading macro. The constructor leaves every field at its
 * default, so Init must be called to get the intended starting values. Equality, hashing, text
 * output and cloning all work over the same twelve fields. The three unused-style properties carry
 * XmlIgnore, so XML serialization neither writes nor reads them.
 */
using System;
using System.ComponentModel;

using System.Xml.Serialization;

using CaldaRa.Configuration;

namespace CaldaRa.Setting.Option {
	// =================================================================
	// スタイル設定情報コンテナクラス
	// =================================================================
	public class StyleSetting : ICloneable {
		
		//見出しスタイル 
		private ImportStyleMode _importHeadingStyleMode;   //スタイル 取込設定 (ImportStyleMode.*)
		/// <summary>
		/// Its property is XML-ignored, so an instance built by XML deserialization keeps the
		/// default false here whatever value was set before saving.
		/// </summary>
		[NonSerialized]
		private bool _importUnuseHeadingStyle;			    //使われていないスタイルを取り込む
				
		private bool _overWriteHeadingStyle;			//スタイル 上書き (true : 上書きする false : しない)
		private bool _isOutHeadingMacro;				//見出しスタイル付きに変換するマクロ

		//段落スタイル
		private ImportStyleMode _importParaStyleMode;	  //スタイル 取込設定 (ImportStyleMode.*)
		[NonSerialized]
		private bool _importUnuseParaStyle;				//使われていないスタイルを取り込む

		private bool _overWriteParaStyle;				//スタイル 上書き (true : 上書きする false : しない)
		
		//文字スタイル				
		private ImportStyleMode _importCharStyleMode;   //スタイル 取込設定 (ImportStyleMode.*)
		[NonSerialized]
		private bool _importUnuseCharStyle;				 //使われていないスタイルを取り込む

		private bool _overWriteCharStyle;				//スタイル 上書き (true : 上書きする false : しない)
		
		//リストスタイル
		private bool _overWriteListStyle;				//リストスタイル上書き
		
		//マクロスタイル
		private bool  _overWriteMacroStyle;				//マクロスタイル上書き


		// -----------------------------------------------------------------
		// コンストラクタ
		// -----------------------------------------------------------------
		public StyleSetting() {

		}


		// -----------------------------------------------------------------
		// 初期化
		// -----------------------------------------------------------------
		public void Init() {
			// With Init, all three kinds import in mode All, take no unused styles and overwrite
			// nothing, and the heading macro is output.
			_importHeadingStyleMode = ImportStyleMode.All;
			_importUnuseHeadingStyle = false;
			_overWriteHeadingStyle = false;
			// Only Init sets this to true; an instance created by the constructor alone starts
			// with false.
			_isOutHeadingMacro		= true;
					 
			_importParaStyleMode = ImportStyleMode.All;	
			_importUnuseParaStyle = false;
			_overWriteParaStyle = false;
			
			_importCharStyleMode = ImportStyleMode.All;
			_importUnuseCharStyle = false;
			_overWriteCharStyle = false;
			
			_overWriteListStyle = false;
			_overWriteMacroStyle = false;
		}

		// -----------------------------------------------------------------
		// プロパティ定義
		// -----------------------------------------------------------------
		
		/// <summary>
		/// 見出しスタイル取込設定
		/// </summary>
		public ImportStyleMode ImportHeadingStyleMode
		{
			get { return _importHeadingStyleMode; }
			set 
			{ 
				_importHeadingStyleMode = value; 
			}
		}

		/// <summary>
		/// 見出しスタイル 使われていないスタイルを取り込む
		/// </summary>
		[XmlIgnore]
		public bool ImportUnuseHeadingStyle
		{
			// Because of XmlIgnore, this value does not survive an XML save and load, yet it still
			// takes part in Equals and GetHashCode; the paragraph and character flags below behave
			// the same way.
			get { return _importUnuseHeadingStyle; }
			set { _importUnuseHeadingStyle = value; }
		}
		
		/// <summary>
		/// 見出しスタイル取込 (true : 上書きする false : しない)
		/// </summary>
		public bool OverWriteHeadingStyle
		{
			// Init sets this to false, so heading styles are not overwritten until a caller turns
			// it on.
			get { return _overWriteHeadingStyle; }
			set { _overWriteHeadingStyle = value; }
		}

		/// <summary>
		/// 見出しスタイル付きに変換するマクロを出力するかどうか
		/// </summary>
		public bool IsOutHeadingMacro
		{
			// True after Init, false on an instance made only by the constructor.
			get { return _isOutHeadingMacro; }
			set { _isOutHeadingMacro = value; }
		}
		
		/// <summary>
		/// 段落スタイル 取込設定
		/// </summary>
		public ImportStyleMode ImportParaStyleMode
		{
			get { return _importParaStyleMode; }
			set 
			{ 
				_importParaStyleMode = value; 
			}
		}

		/// <summary>
		/// 段落スタイル 使われていないスタイルを取り込む
		/// </summary>
		[XmlIgnore]
		public bool ImportUnuseParaStyle
		{
			get { return _importUnuseParaStyle; }
			set { _importUnuseParaStyle = value; }
		}
		
		/// <summary>
		/// 段落スタイル 上書き (true : 上書きする false : しない)
		/// </summary>
		public bool OverWriteParaStyle
		{
			get { return _overWriteParaStyle; }
			set { _overWriteParaStyle = value; }
		}
 
		/// <summary>
		/// 文字スタイル 取込設定
		/// </summary>
		public ImportStyleMode ImportCharStyleMode
		{
			get { return _importCharStyleMode; }
			set 
			{ 
				_importCharStyleMode = value; 
			}
		}

		/// <summary>
		/// 文字スタイル 使われていないスタイルを取り込む
		/// </summary>
		[XmlIgnore]
		public bool ImportUnuseCharStyle
		{
			get { return _importUnuseCharStyle; }
			set { _importUnuseCharStyle = value; }
		}
		
		/// <summary>
		/// 文字スタイル 取込 (true : 上書きする false : しない)
		/// </summary>
		public bool OverWriteCharStyle
		{
			get { return _overWriteCharStyle; }
			set { _overWriteCharStyle = value; }
		}
		 
		/// <summary>
		/// リストスタイル上書き
		/// </summary>
		public bool OverWriteListStyle
		{
			get { return _overWriteListStyle; }
			set { _overWriteListStyle = value; }
		}
		 
		/// <summary>
		/// マクロスタイル上書き
		/// </summary>
		public bool OverWriteMacroStyle
		{
			get { return _overWriteMacroStyle; }
			set { _overWriteMacroStyle = value; }
		}

		// -----------------------------------------------------------------
		// self 比較(==) オペレータ メソッドをオーバーライド
		// -----------------------------------------------------------------
		public static bool operator == (StyleSetting x, StyleSetting y) {
			// 両方が null ならtrue、どちらかが null ならfalseを返す
			bool xIsNull = object.ReferenceEquals(x, null);
			bool yIsNull = object.ReferenceEquals(y, null);
			// Both null compares equal, exactly one null compares unequal, and otherwise Equals
			// decides. ReferenceEquals is used so the null checks do not call this operator again.
			if (xIsNull) {
				if (yIsNull) {
					return true;
				}
			}
			
			if(xIsNull || yIsNull) {
				return false;
			}

			return x.Equals(y);
		}

		// -----------------------------------------------------------------
		// self 比較(!=) オペレータメソッドをオーバーライド
		// -----------------------------------------------------------------
		public static bool operator != (StyleSetting x, StyleSetting y) {

			bool xIsNull = object.ReferenceEquals(x, null);
			bool yIsNull = object.ReferenceEquals(y, null);
			// Mirror of ==: both null gives false, exactly one null gives true, and otherwise the
			// result is the negation of Equals.
			if (xIsNull) {
				if (yIsNull) {
					return false;
				}
			}

			if (xIsNull || yIsNull) {
				return true;
			}

			return !x.Equals(y);
		}

		// -----------------------------------------------------------------
		// object.Equals メソッドをオーバーライド
		// -----------------------------------------------------------------
		public override bool Equals(object obj) {
			// null が代入されていたらfalseを返す
			if (obj == null || GetType() != obj.GetType()) {
				// The runtime types must match exactly, so an instance of a derived class never
				// equals a plain StyleSetting.
				return false;
			}
			
			StyleSetting ss = (StyleSetting)obj;			
			
			// Compares all twelve fields, including the three XML-ignored flags, so two settings
			// that differ only in an unused-style flag are unequal.
			return _importHeadingStyleMode == ss._importHeadingStyleMode &&
					_importUnuseHeadingStyle == ss._importUnuseHeadingStyle &&
					_overWriteHeadingStyle == ss._overWriteHeadingStyle &&
					_isOutHeadingMacro == ss._isOutHeadingMacro &&
					
					_importParaStyleMode == ss._importParaStyleMode &&
					_importUnuseParaStyle == ss._importUnuseParaStyle &&
					_overWriteParaStyle == ss._overWriteParaStyle &&

					_importCharStyleMode == ss._importCharStyleMode &&
					_importUnuseCharStyle == ss._importUnuseCharStyle &&
					_overWriteCharStyle == ss._overWriteCharStyle &&
					
					_overWriteListStyle == ss._overWriteListStyle &&
					_overWriteMacroStyle == ss._overWriteMacroStyle;
		}

		// -----------------------------------------------------------------
		// object.GetHashCode メソッドをオーバーライド
		// -----------------------------------------------------------------
		public override int GetHashCode() {
			// XORs the hashes of the same twelve fields that Equals compares, so settings that
			// compare equal also hash alike.
			return _importHeadingStyleMode.GetHashCode()
					^ _importUnuseHeadingStyle.GetHashCode()
					^ _overWriteHeadingStyle.GetHashCode()					
					^ _isOutHeadingMacro.GetHashCode()					
				
					^ _importParaStyleMode.GetHashCode()
					^ _importUnuseParaStyle.GetHashCode()
					^ _overWriteParaStyle.GetHashCode()		

					^ _importCharStyleMode.GetHashCode()
					^ _importUnuseCharStyle.GetHashCode()
					^ _overWriteCharStyle.GetHashCode()
					
					^ _overWriteListStyle.GetHashCode()
					^ _overWriteMacroStyle.GetHashCode();
		}
		
		// -----------------------------------------------------------------
		// object.ToString メソッドをオーバーライド
		// -----------------------------------------------------------------
		public override string ToString() {
			string ret = "[StyleSetting]\r\n";
			// Each mode is written through its type converter, and the flags are written with
			// bool.ToString, giving one "Name : value" line per field.
			ret += "ImportHeadingStyleMode : " + TypeDescriptor.GetConverter(_importHeadingStyleMode).ConvertToString(_importHeadingStyleMode) + "\r\n";
			ret += "ImportUnuseHeadingStyle : " + _importUnuseHeadingStyle.ToString() + "\r\n";
			ret += "OverWriteHeadingStyle : " + _overWriteHeadingStyle.ToString() + "\r\n";
			ret += "IsOutHeadingMacro : " + _isOutHeadingMacro.ToString() + "\r\n";

			ret += "ImportParaStyleMode : " + TypeDescriptor.GetConverter(_importParaStyleMode).ConvertToString(_importParaStyleMode) + "\r\n";
			ret += "ImportUnuseParaStyle : " + _importUnuseParaStyle.ToString() + "\r\n";
			ret += "OverWriteParaStyle : " + _overWriteParaStyle.ToString() + "\r\n";

			ret += "ImportCharStyleMode : " + TypeDescriptor.GetConverter(_importParaStyleMode).ConvertToString(_importCharStyleMode) + "\r\n";
			ret += "ImportUnuseCharStyle : " + _importUnuseCharStyle.ToString() + "\r\n";
			ret += "OverWriteCharStyle : " + _overWriteCharStyle.ToString() + "\r\n";
			
			ret += "OverWriteListStyle : " + _overWriteListStyle.ToString() + "\r\n";
			ret += "OverWriteMacroStyle : " + _overWriteMacroStyle.ToString() + "\r\n";
			return ret;
		}
	
		// -----------------------------------------------------------------
		// ICloneable.Clone メソッドをオーバーライド
		// -----------------------------------------------------------------
		public object Clone() {
			// Returns a shallow copy of all twelve fields as a new StyleSetting, which the caller
			// must cast back.
			return MemberwiseClone();
		}
	}
}
