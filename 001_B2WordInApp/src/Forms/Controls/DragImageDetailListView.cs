namespace B2WordInApp.Forms.Controls
{
    /// <summary>
    /// 並べ替えとファイルのドロップを受け付けるリストビュー(本体は CaldaRa にある)
    /// </summary>
    public class DragImageDetailListView : CaldaRa.Forms.Controls.DragImageDetailListView { }
}
