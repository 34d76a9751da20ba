namespace CaldaRa.Configuration
{
  /// <summary>
  /// サイズの単位を示す列挙型です。
  /// </summary>
  public enum SizeUnit : int
  {
    /// <summary>
    /// H
    /// </summary>
    Q,

    /// <summary>
    /// pt
    /// </summary>
    pt,

    /// <summary>
    /// mm
    /// </summary>
    mm,

    /// <summary>
    /// inch
    /// </summary>
    inch,

    /// <summary>
    /// cm
    /// </summary>
    cm,

    /// <summary>
    /// pi
    /// </summary>
    pi,

    /// <summary>
    /// px
    /// </summary>
    px,

    /// <summary>
    /// 字
    /// </summary>
    moji,

    /// <summary>
    /// %
    /// </summary>
    per,

    /// <summary>
    /// 行
    /// </summary>
    gyo,

    /// <summary>
    /// 倍
    /// </summary>
    bai,

    /// <summary>
    /// (無し)
    /// </summary>
    None
  }
}
