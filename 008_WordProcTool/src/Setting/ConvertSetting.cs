/*
 * Holds the user's conversion options: an output folder and eight on/off switches that the
 * processor uses to choose which edits to run. A new instance has every switch false and a null
 * folder until Init sets the defaults, under which only moving text boxes and converting to inline
 * shapes are on. Equality is by value over all nine fields; == and != handle null operands, and
 * GetHashCode combines the same fields. Clone makes a field-by-field copy, and since every field
 * is a bool or an immutable string, the copy can be changed without affecting the original.
 */
using System;
using System.Xml.Serialization;

namespace WordProcTool.Setting
{
	public class ConvertSetting : ICloneable
	{
		private string _outDirectory;
		private bool _saveIdenticalWord;
		private bool _isMoveTextBox;
		private bool _isConvertToInlineShape;
		private bool _isDeleteEmptyParagraph;
		private bool _isReleaseGroup;
		private bool _isDeleteDrawCanvas;
		private bool _isOpenWordDoc;
		private bool _isCorrectRubyFieldCode;

		#region "コンストラクタ"

		/// <summary>
		/// Leaves all fields at their language defaults (null folder, false flags); call Init to
		/// get the working defaults.
		/// </summary>
		public ConvertSetting()
		{

		}

		/// <summary>
		/// Resets every field, so on an existing instance it also discards any earlier changes.
		/// </summary>
		public void Init()
		{
			// An empty string rather than null, so two freshly initialised instances compare equal
			// and ToString prints nothing after the label.
			this._outDirectory = "";
			this._saveIdenticalWord = false;
			this._isMoveTextBox = true;
			this._isConvertToInlineShape = true;
			this._isDeleteEmptyParagraph = false;
			this._isReleaseGroup = false;
			this._isDeleteDrawCanvas = false;
			this._isOpenWordDoc = false;
			this._isCorrectRubyFieldCode = false;
		}

		#endregion

		#region クローン

		/// <summary>
		/// Both copy methods return a MemberwiseClone; with only bool and string fields, the
		/// shallow and deep results behave the same.
		/// </summary>
		public ConvertSetting ShallowCopy()
		{
			return (ConvertSetting)this.Clone();
		}

		public ConvertSetting DeepCopy()
		{
			ConvertSetting other = (ConvertSetting)this.Clone();
			return other;
		}

		#endregion

		// 等値演算子 == のオーバーロード
		public static bool operator ==(ConvertSetting x, ConvertSetting y)
		{
			// 一方がnull で他方がnullでなければfalseを返す
			bool xnull = object.ReferenceEquals(x, null);
			bool ynull = object.ReferenceEquals(y, null);
			if (xnull)
			{
				if (ynull)
				{
					return true;
				}
			}

			// The both-null case has returned above, so one null operand here means unequal; for
			// example, x set and y null gives false.
			if (xnull || ynull)
			{
				return false;
			}

			return x.Equals(y);
		}
		// 非等値演算子 != のオーバーロード
		public static bool operator !=(ConvertSetting x, ConvertSetting y)
		{
			// 一方がnull で他方がnullでなければfalseを返す
			bool xnull = object.ReferenceEquals(x, null);
			bool ynull = object.ReferenceEquals(y, null);
			if (xnull)
			{
				if (ynull)
				{
					return false;
				}
			}

			// Mirrors ==: with the both-null case handled, a single null operand makes the
			// settings differ.
			if (xnull || ynull)
			{
				return true;
			}

			return !x.Equals(y);
		}

		public override bool Equals(object obj)
		{
			// Comparing exact runtime types means an instance of a derived type never equals a
			// base instance, even when every field matches.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			ConvertSetting setting = (ConvertSetting)obj;

			// Strings compare by value here, so two distinct folder strings with the same text are
			// equal, while null and "" are not.
			return (this._outDirectory == setting._outDirectory) && (_saveIdenticalWord == setting._saveIdenticalWord) && (_isMoveTextBox == setting._isMoveTextBox)
			&& (_isConvertToInlineShape == setting._isConvertToInlineShape) && (_isDeleteEmptyParagraph == setting._isDeleteEmptyParagraph) && (_isReleaseGroup == setting._isReleaseGroup)
			&& (_isDeleteDrawCanvas == setting._isDeleteDrawCanvas) && (_isOpenWordDoc == setting._isOpenWordDoc) && (this._isCorrectRubyFieldCode == setting._isCorrectRubyFieldCode);
		}

		public override int GetHashCode()
		{
			// OutDirectory is null on an instance that Init was never called on, and hashes as an
			// empty string then. XOR of the bool hashes cancels in pairs, so settings with
			// the flags arranged differently can share a hash.
			return (this._outDirectory ?? "").GetHashCode() ^ _saveIdenticalWord.GetHashCode() ^ _isMoveTextBox.GetHashCode()
				   ^ _isConvertToInlineShape.GetHashCode() ^ _isDeleteEmptyParagraph.GetHashCode() ^ _isReleaseGroup.GetHashCode()
				   ^ _isDeleteDrawCanvas.GetHashCode() ^ _isOpenWordDoc.GetHashCode() ^ _isCorrectRubyFieldCode.GetHashCode();
		}


		/// <summary>
		/// Builds a multi-line dump under a "[Setting]" header; the last entry has no trailing line
		/// break.
		/// </summary>
		public override string ToString()
		{
			string retVal = "[Setting]\r\n";
			retVal = retVal + "OutDirectory : " + this._outDirectory + "\r\n";
			retVal = retVal + "SaveIdenticalWord : " + this._saveIdenticalWord.ToString() + "\r\n";
			retVal = retVal + "MoveTextBox : " + this._isMoveTextBox.ToString() + "\r\n";
			retVal = retVal + "ConvertToInlineShape : " + this._isConvertToInlineShape.ToString() + "\r\n";
			retVal = retVal + "DeleteEmptyParagraph : " + this._isDeleteEmptyParagraph.ToString() + "\r\n";
			retVal = retVal + "ReleaseGroup : " + this._isReleaseGroup.ToString() + "\r\n";
			retVal = retVal + "DeleteDrawCanvas : " + this._isDeleteDrawCanvas.ToString() + "\r\n";
			retVal = retVal + "IsOpenWordDoc : " + this._isOpenWordDoc.ToString() + "\r\n";
			retVal = retVal + "IsCorrectRubyFieldCode : " + this._isCorrectRubyFieldCode.ToString();
			return retVal;
		}

		#region "プロパティ"

		public string OutDirectory
		{
			get
			{
				return this._outDirectory;
			}
			set
			{
				this._outDirectory = value;
			}
		}

		public bool SaveIdenticalWord
		{
			get
			{
				return this._saveIdenticalWord;
			}
			set
			{
				this._saveIdenticalWord = value;
			}
		}

		public bool IsMoveTextBox
		{
			get
			{
				return this._isMoveTextBox;
			}
			set
			{
				this._isMoveTextBox = value;
			}
		}

		public bool IsConvertToInlineShape
		{
			get
			{
				return this._isConvertToInlineShape;
			}
			set
			{
				this._isConvertToInlineShape = value;
			}
		}

		public bool IsDeleteEmptyParagraph
		{
			get
			{
				return this._isDeleteEmptyParagraph;
			}
			set
			{
				this._isDeleteEmptyParagraph = value;
			}
		}

		public bool IsReleaseGroup
		{
			get
			{
				return this._isReleaseGroup;
			}
			set
			{
				this._isReleaseGroup = value;
			}
		}

		public bool IsDeleteDrawCanvas
		{
			get
			{
				return this._isDeleteDrawCanvas;
			}
			set
			{
				this._isDeleteDrawCanvas = value;
			}
		}

		public bool IsOpenWordDoc
		{
			get
			{
				return this._isOpenWordDoc;
			}
			set
			{
				this._isOpenWordDoc = value;
			}
		}

		public bool IsCorrectRubyFieldCode
		{
			get
			{
				return this._isCorrectRubyFieldCode;
			}
			set
			{
				this._isCorrectRubyFieldCode = value;
			}
		}
		#endregion

		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
