using System.Collections.Generic;

namespace CaldaRa.B2.Data
{
  /// <summary>
  /// スタイルファイルタイプ
  /// </summary>
  public enum B2StyleFileType : int
  {
    /// <summary>
    /// 未指定
    /// </summary>
    None = 0,
    /// <summary>
    /// 見出しスタイルファイル
    /// </summary>
    Heading = 1,
    /// <summary>
    /// 段落スタイルファイル
    /// </summary>
    Paragraph = 2,
    /// <summary>
    /// 文字スタイルファイル
    /// </summary>
    Character = 3,
    /// <summary>
    /// リストスタイルファイル
    /// </summary>
    List = 4,
    /// <summary>
    /// 罫線スタイルファイル
    /// </summary>
    Comment = 5,
    /// <summary>
    /// 外字マクロファイル
    /// </summary>
    Macro = 6,
  }
}
