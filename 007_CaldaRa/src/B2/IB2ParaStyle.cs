using System.Diagnostics.CodeAnalysis;
using CaldaRa.B2.Data;
using CaldaRa.Xml;

namespace CaldaRa.B2
{
  /// <summary>
  /// 段落スタイル情報クラス
  /// </summary>
  internal interface IB2ParaStyle
  {
    /// <summary>
    /// 段落スタイル名
    /// </summary>
    string Name { get; set; }
    
    /// <summary>
    /// スタイル段落種類
    /// </summary>
    string ParagraphType { get; set; }
    
    /// <summary>
    /// 基準段落名
    /// </summary>
    string RefParagraphName { get; set; }
    
    /// <summary>
    /// 次段落名
    /// </summary>
    string NextParagraphName { get; set; }
    
    /// <summary>
    /// 文字属性
    /// </summary>
    B2CharAttr CharAttr { get; set; }
    
    /// <summary>
    /// 行属性
    /// </summary>
    B2LineAttr LineAttr { get; set; }

    /// <summary>
    /// Implementers compare by value; GetHashCode must match whatever Equals compares.
    /// </summary>
    bool Equals(object obj);

    int GetHashCode();

    string ToString();
  }
}
