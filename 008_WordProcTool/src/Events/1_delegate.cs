using System.Windows.Forms;
using WordProcTool.Events;

namespace WordProcTool.Events {
	// イベントによるメッセージ情報の分類
	//----------------------------
	// 実行内容情報に場合分けした上で、付属物の処理を実行する仕様です。
	// void MessageHandler (object aSender, MessageEventArgs anArgument)
	public delegate void	MessageEventHandler (object aSender, MessageEventArgs anArgument);

	// イベントによるメッセージ情報の分類
	//----------------------------
	// 実行内容情報を分類した上で、付属物の処理を実行する仕様です。
	// void ProceedingHandler (object aSender, ProceedingEventArgs anArgument)
	public delegate void	ProceedingEventHandler (object aSender, ProceedingEventArgs anArgument);
}
