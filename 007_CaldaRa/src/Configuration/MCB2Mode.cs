namespace CaldaRa.Configuration
{
  /// <summary>
  /// B2への読み込みモードを示す列挙型です。
  /// </summary>
  public enum MCB2Mode : int
  {
    /// <summary>
    /// 新規作成
    /// </summary>
    New,

    /// <summary>
    /// 挿入
    /// </summary>
    Open
  }
}
