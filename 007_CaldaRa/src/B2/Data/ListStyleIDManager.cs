/*
 * Generates successive list style IDs in one of four forms: half- or full-width letters, or half-
 * or full-width numbers. _listID holds the current ID, the Next methods advance it and return the
 * new value, and NextID dispatches on the chosen form. Setting ListStyleIDType or
 * ListStyleIDDigitNum reinitialises _listID to that form's first value. This replaces any ID set
 * through ListStartID, though Reset still restores the stored start.
 */
using System;
using System.Text;
using CaldaRa.Utils;
using System.Text.RegularExpressions;

namespace CaldaRa.B2.Data
{
	public class ListStyleIDManager
	{
		protected string _listStartID;
		protected ListStyleIDType _listStyleIDType;
		protected String _listID = "AA";
		/// <summary>
		/// Digit count passed to StringUtil.ChangeDigitNum when number IDs are formatted; letter
		/// IDs ignore it.
		/// </summary>
		protected short _listStyleIDDigitNum = 1;

		public ListStyleIDManager()
		{

		}

		public void Reset()
		{
			this._listID = _listStartID;
		}

		public string NextID()
		{
			string str = "";

			// Any value outside the four cases returns an empty string without advancing.
			switch (this._listStyleIDType)
			{
				case ListStyleIDType.Alphabet:
					str = this.NextAlphabet();
					break;
				case ListStyleIDType.FullSizeAlphabet:
					str = this.NextFullSizeAlphabet();
					break;
				case ListStyleIDType.Number:
					str = this.NextNumber();
					break;
				case ListStyleIDType.FullSizeNumber:
					str = this.NextFullSizeNumber();
					break;
			}

			return str;
		}

		private void InitListID()
		{
			switch (this._listStyleIDType)
			{
				case ListStyleIDType.Alphabet:
					this._listID = "AA";
					break;
				case ListStyleIDType.FullSizeAlphabet:
					this._listID = "ＡＡ";
					break;
				case ListStyleIDType.Number:
					this._listID = "1";
					break;
				case ListStyleIDType.FullSizeNumber:
					this._listID = "１";
					break;
			}

			this.ChangeDigitNum();
		}

		/// <summary>
		/// Reformats a number ID to the current digit count. If the ID does not parse as an int, it
		/// is left as it is.
		/// </summary>
		private void ChangeDigitNum()
		{
			int num = 0;

			switch (this._listStyleIDType)
			{
				case ListStyleIDType.Number:
					if (!int.TryParse(this._listID, out num))
					{
						return;
					}

					this._listID = StringUtil.ChangeDigitNum(num, this._listStyleIDDigitNum);
					break;
				case ListStyleIDType.FullSizeNumber:
					string str = StringUtil.ToNumberString(this._listID);

					if (!int.TryParse(str, out num))
					{
						return;
					}

					this._listID = StringUtil.ToFullSizeNumberString(StringUtil.ChangeDigitNum(num, this._listStyleIDDigitNum));
					break;
			}
		}

		public string NextAlphabet()
		{
			bool isFindLetter = false;
			StringBuilder newListID = new StringBuilder();

			// Works like an odometer from the right. A character with code 90 or above becomes 'A'
			// and the carry moves left; the first lower character is incremented and everything
			// before it is copied, so "AZ" becomes "BA". If every character carried, one more 'A'
			// is prepended, so "ZZ" becomes "AAA".
			for (int i = this._listID.Length - 1; -1 < i; i--)
			{
				int charCode = (int)this._listID[i];

				if (charCode >= 90)
				{
					newListID.Insert(0, 'A');
					continue;
				}

				newListID.Insert(0, (char)(charCode + 1));

				if (i != 0)
				{
					newListID.Insert(0, this._listID.Substring(0, i));
				}

				isFindLetter = true;
				break;
			}

			if (!isFindLetter)
			{
				newListID.Insert(0, 'A');
			}

			this._listID = newListID.ToString();
			return this._listID;
		}

		public string NextFullSizeAlphabet()
		{
			bool isFindLetter = false;
			StringBuilder newListID = new StringBuilder();

			// Same carry as NextAlphabet, with 0xFF3A as the wrap point and a full-width 'Ａ' as
			// both the reset letter and the prepended letter.
			for (int i = this._listID.Length - 1; -1 < i; i--)
			{
				int charCode = (int)this._listID[i];

				if (charCode >= 0xFF3A)
				{
					newListID.Insert(0, 'Ａ');
					continue;
				}

				newListID.Insert(0, (char)(charCode + 1));

				if (i != 0)
				{
					newListID.Insert(0, this._listID.Substring(0, i));
				}

				isFindLetter = true;
				break;
			}

			if (!isFindLetter)
			{
				newListID.Insert(0, 'Ａ');
			}

			this._listID = newListID.ToString();
			return this._listID;
		}

		public string NextNumber()
		{
			int num = 0;

			// A non-numeric ID returns an empty string and leaves _listID unchanged.
			if (!int.TryParse(this._listID, out num))
			{
				return "";
			}

			num++;
			this._listID = StringUtil.ChangeDigitNum(num, this._listStyleIDDigitNum);
			return this._listID;
		}

		public string NextFullSizeNumber()
		{
			// The ID is converted to half-width digits for parsing, then back to full width after
			// incrementing.
			string num1 = StringUtil.ToNumberString(this._listID);
			int num2 = 0;

			if (!int.TryParse(num1, out num2))
			{
				return "";
			}

			num2++;
			this._listID = StringUtil.ToFullSizeNumberString(StringUtil.ChangeDigitNum(num2, this._listStyleIDDigitNum));

			return this._listID;
		}

		/// <summary>
		/// Formats a given number rather than advancing the ID. For the letter forms it returns
		/// null.
		/// </summary>
		public string GetIDString(int idNum)
		{
			string str = null;

			switch (_listStyleIDType)
			{
				case ListStyleIDType.Number:
					str = StringUtil.ChangeDigitNum(idNum, _listStyleIDDigitNum);
					break;
				case ListStyleIDType.FullSizeNumber:
					str = StringUtil.ToFullSizeNumberString(StringUtil.ChangeDigitNum(idNum, _listStyleIDDigitNum));
					break;
			}

			return str;
		}

		public bool IsConfirmStyleIDType(string str)
		{
			switch (this._listStyleIDType)
			{
				case ListStyleIDType.Alphabet:
					return this.IsAlphabetTypeID(str);
				case ListStyleIDType.FullSizeAlphabet:
					return this.IsFullSizeAlphabetTypeID(str);
				case ListStyleIDType.Number:
					return this.IsNumberTypeID(str);
				case ListStyleIDType.FullSizeNumber:
					return this.IsFullSizeNumberTypeID(str);
			}

			return false;
		}

		private bool IsAlphabetTypeID(string str)
		{
			// Each check accepts one to nine characters from its form's range and nothing else.
			return Regex.IsMatch(str, @"^[A-Z]{1,9}$");
		}

		private bool IsFullSizeAlphabetTypeID(string str)
		{
			return Regex.IsMatch(str, @"^[Ａ-Ｚ]{1,9}$");
		}

		private bool IsNumberTypeID(string str)
		{
			return Regex.IsMatch(str, @"^[0-9]{1,9}$");
		}

		private bool IsFullSizeNumberTypeID(string str)
		{
			return Regex.IsMatch(str, @"^[０-９]{1,9}$");
		}

		public string ListID
		{
			set
			{
				this._listID = value;
			}
			get
			{
				return this._listID;
			}
		}

		public string ListStartID
		{
			set
			{
				this._listStartID = value;
				// Also makes the start the current ID, so the next Next call returns the ID after
				// it.
				this._listID = this._listStartID;
			}
			get
			{
				return this._listStartID;
			}
		}

		public ListStyleIDType ListStyleIDType
		{
			set
			{
				this._listStyleIDType = value;
				this.InitListID();
			}
			get
			{
				return this._listStyleIDType;
			}
		}

		public short ListStyleIDDigitNum
		{
			set
			{
				this._listStyleIDDigitNum = value;
				this.InitListID();
			}
			get
			{
				return this._listStyleIDDigitNum;
			}
		}
	}
}
