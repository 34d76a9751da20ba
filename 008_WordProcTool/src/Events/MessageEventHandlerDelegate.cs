using System;
using WordProcTool.Configuration;

namespace WordProcTool.Events
{
	#region "デリゲート"
	/// <summary>
	/// MessageEventのデリゲート型。
	/// </summary>
	/// <param name="sender">イベントの発生源。</param>
	/// <param name="e">MessageEventArgsパラメータ。</param>
	public delegate void MessageEventHandler(object sender, MessageEventArgs e);

	/// <summary>
	/// ProceedingEventのデリゲート。
	/// </summary>
	/// <param name="sender">イベントの発生源。</param>
	/// <param name="e">ProceedingEventArgsパラメータ。</param>
	public delegate void ProceedingEventHandler(object sender, ProceedingEventArgs e);
	#endregion


	/// <summary>
	/// Event data carrying a message and an operation kind; the message is never null when set
	/// through the constructors with arguments.
	/// </summary>
	public class MessageEventArgs : EventArgs
	{
		#region "変数"
		private string _message;
		private OperationKind _operationKind;
		#endregion


		// ************** コンストラクタ *************
		#region "コンストラクタ"
		/// <summary>
		/// MessageEventArgsのインスタンスを初期化します。
		/// </summary>
		public MessageEventArgs()
		{
		}
		/// <summary>
		///  MessageEventArgsのインスタンスを初期化します。
		/// </summary>
		/// <param name="aMessage">メッセージ文字列。</param>
		public MessageEventArgs(string aMessage)
		{
			if (aMessage == null)
			{
				throw new ArgumentNullException("aMessage");
			}
			else
			{
				this._message = aMessage;
			}
		}
		/// <summary>
		/// MessageEventArgsのインスタンスを初期化します。
		/// </summary>
		/// <param name="aKind">操作区分。</param>
		/// <param name="aMessage">メッセージ文字列。</param>
		public MessageEventArgs(OperationKind aKind, string aMessage)
		{
			if (aMessage == null)
			{
				throw new ArgumentNullException("aMessage");
			}
			else
			{
				this._operationKind = aKind;
				this._message = aMessage;
			}
		}
		#endregion

		// ************** プロパティ *************
		#region "プロパティ"
		/// <summary>
		/// メッセージ文字列。
		/// </summary>
		public string Message
		{
			get
			{
				return this._message;
			}
		}
		/// <summary>
		/// 操作区分。
		/// </summary>
		public OperationKind OperationKind
		{
			get
			{
				return this._operationKind;
			}
		}
		#endregion
	}
}
