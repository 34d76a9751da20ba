namespace CaldaRa.Configuration
{
  /// <summary>
  /// 変換作業の進行状況を表し、MCB2_ProceedingEventArgs イベントを通じて使用される値を指定します。
  /// </summary>
  /// <remarks>
  /// <para>
  /// 変換時に MCB2_ProceedingEventArgs イベント発生の契機となる作業単位は次の通りです。
  /// </para>
  /// <list type="number">
  /// <item><description>変換作業</description></item>
  /// <item><description>通信との連携作業</description></item>
  /// </list>
  /// <para>
  /// なお、最上位階層の作業の状態を通知する AppXXXXX は必ず発生させ、
  /// その内部で作業の内容に応じて処理実行中の作業の状態を通知する処理が DatabaseXXXXX、HttpXXXXX と順次発生するようにしてください。
  /// </para>
  /// </remarks>
  public enum OperationKind : int
  {
    /// <summary>
    /// (無し)
    /// </summary>
    None = 0,


    /// <summary>
    /// 開始
    /// </summary>
    App,

    /// <summary>
    /// 処理中
    /// </summary>
    AppProcessing,

    /// <summary>
    /// 中止
    /// </summary>
    AppAborted,

    /// <summary>
    /// 失敗
    /// </summary>
    AppFailed,

    /// <summary>
    /// 完了
    /// </summary>
    AppCompleted,


    /// <summary>
    /// 辞書検索
    /// </summary>
    Database,

    /// <summary>
    /// 辞書検索中
    /// </summary>
    DatabaseSearching,

    /// <summary>
    /// データ取得中
    /// </summary>
    DatabaseGettingData,

    /// <summary>
    /// 辞書検索中止
    /// </summary>
    DatabaseAborted,

    /// <summary>
    /// 辞書検索失敗
    /// </summary>
    DatabaseFailed,

    /// <summary>
    /// 辞書検索完了
    /// </summary>
    DatabaseCompleted,


    /// <summary>
    /// https通信
    /// </summary>
    Http,

    /// <summary>
    /// 文書取得要求中
    /// </summary>
    HttpRequesting,

    /// <summary>
    /// 文書取得中止
    /// </summary>
    HttpAborted,

    /// <summary>
    /// 文書取得失敗
    /// </summary>
    HttpFailed,

    /// <summary>
    /// 文書取得中
    /// </summary>
    HttpDownloading,

    /// <summary>
    /// 文書取得完了
    /// </summary>
    HttpCompleted
  }
}
