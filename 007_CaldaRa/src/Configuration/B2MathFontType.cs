namespace CaldaRa.Configuration
{
	/// <summary>
	/// 独自フォントの種類
	/// </summary>
	public enum B2MathFontType : int
	{
		/// <summary>
		/// OpenType叢書明朝テキスト
		/// </summary>
		OpenTypeLight = 0,
		
		/// <summary>
		/// OpenType叢書明朝テキスト・レギュラー
		/// </summary>
		OpenTypeRegular = 1
	}

}
