/*
 * Event data and delegate types for error messages and conversion progress. MessageEventArgs
 * carries one required message. ProceedingEventArgs carries a step count, the current step and an
 * optional message, and unlike MessageEventArgs it does not derive from EventArgs.
 */
using System;

namespace B2MathTextConverter.Events
{
	#region "デリゲート"
	/// <summary>
	/// MessageEventのデリゲート型。
	/// </summary>
	public delegate void MessageEventHandler(object sender, MessageEventArgs e);

	/// <summary>
	/// ProceedingEventのデリゲート。
	/// </summary>
	public delegate void ProceedingEventHandler(object sender, ProceedingEventArgs e);
	#endregion


	/// <summary>
	/// メッセージを運ぶイベントデータ。
	/// </summary>
	public class MessageEventArgs : EventArgs
	{
		private string _message;

		/// <summary>
		///  MessageEventArgsのインスタンスを初期化します。
		/// </summary>
		/// <param name="aMessage">メッセージ文字列。</param>
		public MessageEventArgs(string aMessage)
		{
			// A null message is refused here, so handlers never see a null Message.
			if (aMessage == null)
			{
				throw new ArgumentNullException("aMessage");
			}
			this._message = aMessage;
		}

		/// <summary>
		/// メッセージ文字列。
		/// </summary>
		public string Message
		{
			get { return this._message; }
		}
	}

	/// <summary>
	/// 変換進行状況イベントのデータ。
	/// </summary>
	public class ProceedingEventArgs
	{
		private int _targetCount;
		private int _currentValue;
		private string _message;

		/// <param name="aTargetCount">変換工程数</param>
		/// <param name="aCurrentCount">現在の工程</param>
		/// <param name="aMessage">変換状況に関するメッセージ</param>
		public ProceedingEventArgs(int aTargetCount, int aCurrentCount, string aMessage)
		{
			// Values are stored as given: nothing checks that the current step lies within the
			// step count, and the message may be null.
			this._targetCount = aTargetCount;
			this._currentValue = aCurrentCount;
			this._message = aMessage;
		}

		// 変換工程数
		public int TargetCount
		{
			get { return this._targetCount; }
		}

		// 現在の工程
		public int CurrentValue
		{
			get { return this._currentValue; }
		}

		// 変換状況に関するメッセージ
		public string Message
		{
			get { return this._message; }
		}
	}
}
