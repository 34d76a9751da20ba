using System.Diagnostics.CodeAnalysis;

namespace CaldaRa.Xml
{
  /// <summary>
  /// XML操作の作業種別を示す列挙型
  /// </summary>
  public enum XmlOperationType : int
  {
    /// <summary>
    /// 対象要素・属性を暫定的に記録
    /// </summary>
    None = 0,
    /// <summary>
    /// 対象要素・属性を削除
    /// </summary>
    Delete,
    /// <summary>
    /// 対象要素・属性の一部を置き換え
    /// </summary>
    Replace,
    /// <summary>
    /// 対象要素・属性以外を削除
    /// </summary>
    Insert
  }
}
