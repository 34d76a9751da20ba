namespace CaldaRa.Configuration
{
  /// <summary>
  /// スタイル名だけの状態で読み込む際のモード
  /// </summary>
  public enum ImportStyleMode : int
  {
    /// <summary>
    /// 何も読み込まない
    /// </summary>
    None,
    
    /// <summary>
    /// 参照可能な場合にスタイル定義を全て読み込む
    /// </summary>
    All,

    /// <summary>
    /// 参照可能な場合にスタイル名だけ読み込む
    /// </summary>
    NameOnly
  }
}
