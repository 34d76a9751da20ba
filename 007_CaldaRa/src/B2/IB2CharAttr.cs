using System.Diagnostics.CodeAnalysis;
using CaldaRa.B2.Data;

namespace CaldaRa.B2
{
  /// <summary>
  /// Character attributes of a style; FontSize and CharInterval are LenSize values, while width,
  /// weight, style and color stay as plain strings.
  /// </summary>
  internal interface IB2CharAttr
  {
    /// <summary>
    /// フォントの種類
    /// </summary>
    string FontName { get; set; }

    /// <summary>
    /// フォントの大きさ
    /// </summary>
    LenSize FontSize { get; set; }

    /// <summary>
    /// 字間
    /// </summary>
    LenSize CharInterval { get; set; }

    /// <summary>
    /// フォントの幅
    /// </summary>
    string FontWidth { get; set; }

    /// <summary>
    /// フォントの重さ
    /// </summary>
    string FontWeight { get; set; }

    /// <summary>
    /// フォントの傾き
    /// </summary>
    string FontStyle { get; set; }

    /// <summary>
    /// フォントの色
    /// </summary>
    string FontColor { get; set; }

    /// <summary>
    /// Redeclared so implementers supply value equality; keep GetHashCode consistent with it.
    /// </summary>
    bool Equals(object obj);

    int GetHashCode();

    string ToString();
  }
}
