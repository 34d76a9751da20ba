namespace CaldaRa.Configuration
{
  /// <summary>
  /// 文字スタイル情報の読み込みモード
  /// </summary>
  public enum ImportCharMode : int
  {
    /// <summary>
    /// パッケージ内のスタイル情報から読み込む
    /// </summary>
    BaseOnWord,
    
    /// <summary>
    /// b2の別文書のスタイル情報から読み込む
    /// </summary>
    BaseOnB2Master
  }
}
