namespace CaldaRa.Configuration
{
  /// <summary>
  /// 単位変換でStar値を求めるときの丸め方（B2NumericExchange の丸め指定）
  /// </summary>
  public enum RoundMode : int
  {
    /// <summary>
    /// 切捨て
    /// </summary>
    RoundDown = 0,

    /// <summary>
    /// 切捨て（幅など正の値に使う）
    /// </summary>
    Floor = 0
  }
}
