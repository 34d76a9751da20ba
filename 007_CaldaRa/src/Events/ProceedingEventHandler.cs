namespace CaldaRa.Events
{
  /// <summary>
  /// 進行状況イベントのハンドラの定義
  /// </summary>
  public delegate void ProceedingEventHandler(object aSender, ProceedingEventArgs anArgument);
}
