using System.Diagnostics.CodeAnalysis;
using System.Xml;
using CaldaRa.Configuration;

namespace CaldaRa.Xml
{
  /// <summary>
  /// XMLファイルの属性クラスが実装すべきメンバを規定したインターフェイスです。
  /// </summary>
  /// <remarks>
  /// XMLファイルの属性クラスは、実装するメンバのアクセス性に「internal」を指定することで
  /// 内部クラスとして扱われ、論理単位が分離されます。
  /// </remarks>
  internal interface IDataStorage
  {
    /// <summary>エイリアス名</summary>
    string Name { get; set; }

    /// <summary>主データの値</summary>
    string Value { get; set; }

    /// <summary>
    /// Implementers compare by value, keeping GetHashCode consistent with Equals.
    /// </summary>
    bool Equals(object obj);

    int GetHashCode();

    /// <summary>
    /// 文字列データに変換します。
    /// </summary>
    /// <returns>文字列データ</returns>
    string ToString();
  }
}
