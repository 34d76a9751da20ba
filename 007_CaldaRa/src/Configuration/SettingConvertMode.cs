namespace CaldaRa.Configuration
{
  /// <summary>
  /// 変換モード（ConvertSetting.ConvertMode の値）
  /// </summary>
  public enum SettingConvertMode : int
  {
    /// <summary>
    /// B2文書へ記録（取り込み）
    /// </summary>
    Record = 0
  }
}
