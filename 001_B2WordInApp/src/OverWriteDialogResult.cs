namespace B2WordInApp {
    /// <summary>
    /// 上書きの確認ダイアログの処理結果
    /// </summary>
    public enum OverWriteDialogResult {
        /// <summary>
        /// 未処理
        /// </summary>
        None = 0,
        /// <summary>
        /// OK
        /// </summary>
        Yes = 1,
        /// <summary>
        /// すべてOK
        /// </summary>
        All = 2,
        /// <summary>
        /// キャンセル
        /// </summary>
        No = 3,
        /// <summary>
        /// 中断
        /// </summary>
        Cancel = 4
    }
}
