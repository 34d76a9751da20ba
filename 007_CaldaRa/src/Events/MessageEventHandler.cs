namespace CaldaRa.Events
{
  /// <summary>
  /// メッセージイベントのハンドラの定義
  /// </summary>
  public delegate void MessageEventHandler(object aSender, MessageEventArgs anArgument);
}
