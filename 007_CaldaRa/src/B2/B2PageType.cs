namespace CaldaRa.B2
{
	/// <summary>
	/// 用紙サイズ
	/// </summary>
	public enum B2PageType : int
	{
		/// <summary>
		/// A3
		/// </summary>
		A3 = 0,

		/// <summary>
		/// A4
		/// </summary>
		A4 = 1,

		/// <summary>
		/// A5
		/// </summary>
		A5 = 2,

		/// <summary>
		/// A6
		/// </summary>
		A6 = 3,

		/// <summary>
		/// B4
		/// </summary>
		B4 = 4,

		/// <summary>
		/// B5
		/// </summary>
		B5 = 5,

		/// <summary>
		/// B6
		/// </summary>
		B6 = 6,

		/// <summary>
		/// ユーザ設定
		/// </summary>
		USER = 7
	}
}
