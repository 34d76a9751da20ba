namespace CaldaRa
{
  /// <summary>
  /// リスト番号の種類
  /// </summary>
  public enum ListStyleIDType : int
  {
    /// <summary>
    /// 英字
    /// </summary>
    Alphabet = 0,

    /// <summary>
    /// 全角英字
    /// </summary>
    FullSizeAlphabet = 1,

    /// <summary>
    /// 数字
    /// </summary>
    Number = 2,

    /// <summary>
    /// 全角数字
    /// </summary>
    FullSizeNumber = 3
  }
}
