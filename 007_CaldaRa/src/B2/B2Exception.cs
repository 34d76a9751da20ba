using System;

namespace CaldaRa.B2
{
	/// <summary>
	/// MC-B2 の操作で発生したエラー
	/// </summary>
	public class B2Exception : Exception
	{
		public B2Exception(string message)
			: base(message)
		{
		}
	}
}
