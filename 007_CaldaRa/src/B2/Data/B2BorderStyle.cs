namespace CaldaRa.B2.Data
{
	/// <summary>
	/// 罫線スタイル
	/// </summary>
	public enum B2BorderStyle : int
	{
		/// <summary>
		/// 線なし
		/// </summary>
		None = 0,

		/// <summary>
		/// 実線
		/// </summary>
		Solid = 1,

		/// <summary>
		/// 点線
		/// </summary>
		Dash = 2,

		/// <summary>
		/// 一点鎖線
		/// </summary>
		DotDash = 3,

		/// <summary>
		/// 二点鎖線
		/// </summary>
		DotDotDash = 4,

		/// <summary>
		/// 二重線
		/// </summary>
		Multi = 5,

	}
}
