namespace CaldaRa.B2.Data
{
	/// <summary>
	/// 罫線タイプ
	/// </summary>
	public enum B2BorderType : int
	{
		/// <summary>
		/// (無し)
		/// </summary>
		None = 0,

		/// <summary>
		/// 1面・テキスト保存枠/文書保存枠
		/// </summary>
		Box = 1,

		/// <summary>
		/// 表全体の上線
		/// </summary>
		OutSideTop = 2,

		/// <summary>
		/// 表全体の下線
		/// </summary>
		OutSideBottom = 3,

		/// <summary>
		/// 表全体の左線
		/// </summary>
		OutSideLeft = 4,

		/// <summary>
		/// 表全体の右線
		/// </summary>
		OutSideRight = 5,

		/// <summary>
		/// 縦の内側線
		/// </summary>
		ColRight = 6,

		/// <summary>
		/// 横の内側線
		/// </summary>
		ColBottom = 7,

		/// <summary>
		/// 斜め線（左上～右下）
		/// </summary>
		ColDiagonalDown = 8,

		/// <summary>
		/// 斜め線（左下～右上）
		/// </summary>
		ColDiagonalUp = 9,

		/// <summary>
		/// 表全体の内側線
		/// </summary>
		ColBox = 10
	}
}
