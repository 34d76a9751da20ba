namespace CaldaRa.Configuration
{
  /// <summary>
  /// リスト中の文字装飾・スタイルを解除する対象単位
  /// </summary>
  public enum ListCellStyleUnit : int
  {
    /// <summary>
    /// セル単位
    /// </summary>
    Cell,

    /// <summary>
    /// 行単位
    /// </summary>
    Row
  }
}
