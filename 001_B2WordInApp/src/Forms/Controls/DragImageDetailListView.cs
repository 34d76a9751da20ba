namespace B2WordInApp.Forms.Controls
{
    // 並べ替えとファイルのドロップを受け付けるリストビュー(本体は CaldaRa にある)
    public class DragImageDetailListView : CaldaRa.Forms.Controls.DragImageDetailListView { }
}
