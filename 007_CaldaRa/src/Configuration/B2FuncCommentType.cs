namespace CaldaRa.Configuration
{
  /// <summary>
  /// 機能コメントの種類を示す列挙型クラスです。
  /// </summary>
  public enum B2FuncCommentType : int
  {
    /// <summary>
    /// 無し
    /// </summary>
    None = 0,

    /// <summary>
    /// 文字色指定コメント
    /// </summary>
    FontColor,

    /// <summary>
    /// ルビコメント
    /// </summary>
    Ruby,

    /// <summary>
    /// 傍線(一重)
    /// </summary>
    UnderLine,

    /// <summary>
    /// 取消線
    /// </summary>
    DenialLine,

    /// <summary>
    /// カタワラテン
    /// </summary>
    Catawaraten,

    /// <summary>
    /// 蛍光ペン
    /// </summary>
    HighLight,

    /// <summary>
    /// 網掛け
    /// </summary>
    Shading

  }
}
