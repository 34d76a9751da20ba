namespace CaldaRa.Configuration
{
  /// <summary>
  /// 文字コードの種類を示す列挙型クラスです。
  /// </summary>
  public enum EncodingKind : int
  {
    /// <summary>
    /// Unicode
    /// </summary>
    UTF16 = 0,

    /// <summary>
    /// Shift JIS
    /// </summary>
    ShiftJIS = 1,

    /// <summary>
    /// UTF7
    /// </summary>
    UTF7 = 2,

    /// <summary>
    /// UTF8
    /// </summary>
    UTF8 = 3,

    /// <summary>
    /// UTF32
    /// </summary>
    UTF32 = 4,

    /// <summary>
    /// Unicode (Big-Endian)
    /// </summary>
    BigEndianUnicode = 5,

    /// <summary>
    /// ASCII
    /// </summary>
    ASCII = 6


  }
}
