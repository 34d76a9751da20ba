using System;
namespace CaldaRa.Configuration
{
  /// <summary>
  /// 空欄次のセルのデフォルトデータ
  /// </summary>
  public enum ListEmpty : int
  {
    /// <summary>
    /// なし
    /// </summary>
    None,
    /// <summary>
    /// 1/2 EM
    /// </summary>
    Half,
    /// <summary>
    /// 1/4 EM
    /// </summary>
    Quarter,
    /// <summary>
    /// 1 EM
    /// </summary>
    One,
    /// <summary>
    /// Wordの設定に依存
    /// </summary>
    BaseOnWord,
    /// <summary>
    ///空マス数
    /// </summary>
    Size
  }
}
