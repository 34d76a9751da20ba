namespace WordProcTool.Forms.Controls
{
	/// <summary>
	/// ドラッグで並べ替えとファイルのドロップができる詳細表示のリストビュー
	/// </summary>
	public class DragImageDetailListView : CaldaRa.Forms.Controls.DragImageDetailListView
	{
	}
}
