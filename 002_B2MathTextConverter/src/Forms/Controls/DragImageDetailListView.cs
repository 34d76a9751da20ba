namespace B2MathTextConverter.Forms.Controls
{
	/// <summary>
	/// 並べ替えとファイルのドロップを受け付けるリストビュー（実装は CaldaRa と共通のソース）
	/// </summary>
	public class DragImageDetailListView : CaldaRa.Forms.Controls.DragImageDetailListView
	{
	}
}
