/*
 * Static shortcuts to named text encodings, each calling Encoding.GetEncoding with a code page on
 * every access. The private constructor keeps the class from being instantiated.
 */
using System.Text;

namespace CaldaRa.Utils
{
	/// <summary>
	/// EncodingTyple の概要の説明です。
	/// </summary>
	public sealed class EncodingType
	{
		private EncodingType()
			{
			}

		public static Encoding UnicodeBigEndian     { get { return Encoding.GetEncoding(1201); } }
		/// <summary>
		/// Returns the platform's Encoding.Default rather than a fixed code page.
		/// </summary>
		public static Encoding Default              { get { return Encoding.Default; } }
		public static Encoding Euc                  { get { return Encoding.GetEncoding(51932); } }
		public static Encoding EucJp                { get { return Encoding.GetEncoding(20932); } }
		public static Encoding ShiftJis             { get { return Encoding.GetEncoding(932); } }
		public static Encoding Utf7                 { get { return Encoding.GetEncoding(65000); } }
		public static Encoding Utf8                 { get { return Encoding.GetEncoding(65001); } }
		public static Encoding Utf16                { get { return Encoding.GetEncoding(1200); } }
		}
}
