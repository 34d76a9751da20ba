namespace WordProcTool.Win32 {
	/// <summary>
	/// USER32 の宣言は CaldaRa.Win32.USER32 のものを使い、定数の列挙だけを持つ。
	/// </summary>
	public class USER32 : CaldaRa.Win32.USER32 {
		// ShowWindow の表示状態
		public enum SW {
			SW_SHOWNORMAL = 1,
		}

		// ウィンドウメッセージ
		public enum WM : uint {
			WM_COPYDATA = 0x004A,
		}
	}
}
