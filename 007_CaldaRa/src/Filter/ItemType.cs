namespace CaldaRa.Filter
{
  /// <summary>
  /// Kind of item: command start, command end, or text.
  /// </summary>
  public enum ItemType : int
  {
    /// <summary>
    /// コマンド開始
    /// </summary>
    CommandStart,

    /// <summary>
    /// コマンド終了
    /// </summary>
    CommandEnd,

    /// <summary>
    /// テキスト
    /// </summary>
    Text
  }
}
