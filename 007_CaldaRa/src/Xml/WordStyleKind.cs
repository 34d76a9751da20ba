using System.Diagnostics.CodeAnalysis;
using CaldaRa.Configuration;

namespace CaldaRa.Xml
{
  /// <summary>
  /// B2スタイル情報の種類を示す列挙型です。
  /// </summary>
  public enum WordStyleKind : int
  {
    /// <summary>
    /// 無し
    /// </summary>
    None = 0,
    /// <summary>
    /// 見出し
    /// </summary>
    HeadingStyle = 1,
    /// <summary>
    /// 段落
    /// </summary>
    ParagraphStyle = 2,
    /// <summary>
    /// 文字
    /// </summary>
    CharacterStyle = 3,
    /// <summary>
    /// リスト
    /// </summary>
    ListStyle = 4,
    /// <summary>
    /// ページ
    /// </summary>
    PageStyle = 5,
    /// <summary>
    /// ページ設定
    /// </summary>
    PageSetting = 6
  }
}
