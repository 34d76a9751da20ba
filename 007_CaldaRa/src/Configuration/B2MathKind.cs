namespace CaldaRa.Configuration
{
	/// <summary>
	/// B2フォントの種類
	/// </summary>
	public enum B2MathKind : int
	{
		/// <summary>
		/// OpenType叢書明朝テキスト
		/// </summary>
		OpenTypeLight = 0,
		
		/// <summary>
		/// OpenType叢書明朝テキスト・レギュラー
		/// </summary>
		OpenTypeRegular = 1,

		/// <summary>
		/// Type1明朝
		/// </summary>
		Type1 = 2,

		/// <summary>
		/// OpenType叢書明朝テキストG
		/// </summary>
		OpenTypeGRegular = 3
	}
}
