/*
 * Declares the line layout values a line attribute carries: text alignment as a string and four
 * LenSize lengths, plus equality and string conversion.
 */
using System.Diagnostics.CodeAnalysis;
using CaldaRa.B2.Data;
using CaldaRa.Xml;

namespace CaldaRa.B2
{
  /// <summary>
  /// 行属性情報クラス
  /// </summary>
  internal interface IB2LineAttr
  {
    string TextAlign { get; set; }

    LenSize LineHeight { get; set; }

    LenSize MarginLeft { get; set; }

    LenSize MarginRight { get; set; }

    LenSize CharIndent { get; set; }

    bool Equals(object obj);

    int GetHashCode();

    string ToString();
  }
}
