namespace CaldaRa
{
  /// <summary>
  /// Kind of superscript placement: normal, or larger.
  /// </summary>
  public enum B2MathSigmaType : int
  {
    /// <summary>
    /// 通常の上付き
    /// </summary>
    Normal = 0,

    /// <summary>
    /// 大き目
    /// </summary>
    Large = 1
  }
}
