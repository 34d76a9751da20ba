namespace CaldaRa
{
	/// <summary>
	/// 変換モード
	/// </summary>
	public enum ConvertMode : int
	{
		/// <summary>
		/// B2文書へ変換
		/// </summary>
		B2Doc,

		/// <summary>
		/// B2テキストへ変換
		/// </summary>
		B2Text
	}
}
