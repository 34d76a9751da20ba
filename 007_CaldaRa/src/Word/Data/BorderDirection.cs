namespace CaldaRa.Word.Data
{
  /// <summary>
  /// 罫線の方向
  /// </summary>
  public enum BorderDirection : int
  {
    /// <summary>
    /// 上
    /// </summary>
    Top,

    /// <summary>
    /// 下
    /// </summary>
    Bottom,

    /// <summary>
    /// 左
    /// </summary>
    Left,

    /// <summary>
    /// 右
    /// </summary>
    Right,
  }

}
