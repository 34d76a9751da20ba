namespace CaldaRa.Win32
{
  /// <summary>
  /// フォントの種類
  /// </summary>
  public enum FontType : int
  {
    /// <summary>
    /// ラスタ フォント
    /// </summary>
    RASTER_FONTTYPE = 1,
    /// <summary>
    /// デバイス フォント
    /// </summary>
    DEVICE_FONTTYPE = 2,
    /// <summary>
    /// トゥルータイプ フォント（アウトライン）
    /// </summary>
    TRUETYPE_FONTTYPE = 4,
  }
}
