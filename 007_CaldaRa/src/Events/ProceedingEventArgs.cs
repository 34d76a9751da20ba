/*
 * Carries one progress report for a conversion: total steps, current step and a message. The
 * values are validated once in the constructor and are read-only afterwards.
 */
using System;

namespace CaldaRa.Events
{
	/// <summary>
	/// ProceedingEventArgs の概要の説明です。
	/// </summary>
	public class ProceedingEventArgs
		{
		//================================
		//メンバ変数
		private int _targetCount;
		private int _currentValue;
		private string _message;

		//============================================
		//コンストラクタ

		/// <summary>
		/// 変換進行状況イベントに情報を提供するコンストラクタ
		/// </summary>
		/// <param name="aTargetCount">変換工程数</param>
		/// <param name="aCurrentCount">現在の工程</param>
		/// <param name="aMessage">変換状況に関するメッセージ</param>
		public ProceedingEventArgs(int aTargetCount, int aCurrentCount, string aMessage)
			{

			// -1 is the smallest accepted value for either count. Anything lower throws before any
			// field is set.
			if(aTargetCount < -1)
				{
				throw new ArgumentOutOfRangeException("-1 より小さい値は設定できません。", "aTargetCount");
				}

			if(aCurrentCount < -1)
				{
				throw new ArgumentOutOfRangeException("-1 より小さい値は設定できません。", "aCurrentCount");
				}

			this._targetCount = aTargetCount;

			// The current step is clamped to the total: (5, 7) stores 5. With a total of -1, any
			// current value above -1 becomes -1.
			if(aCurrentCount > aTargetCount)
				{
				aCurrentCount = aTargetCount;
				}
			this._currentValue = aCurrentCount;
			this._message = aMessage;
			}

		/// <summary>
		/// 変換進行状況イベントに情報を提供するコンストラクタ(メッセージ指定なし)
		/// </summary>
		/// <param name="aTargetCount">変換工程数</param>
		/// <param name="aCurrentCount">現在の工程</param>
		public ProceedingEventArgs(int aTargetCount, int aCurrentCount)
			: this(aTargetCount, aCurrentCount, "")
			{
			}
		#region プロパティ

		/// <summary>
		/// 変換工程数
		/// </summary>
		public int TargetCount
			{
			get
				{
				return this._targetCount;
				}
			}

		/// <summary>
		/// 現在の工程
		/// </summary>
		public int CurrentValue
			{
			get
				{
				return this._currentValue;
				}
			}

		/// <summary>
		/// 変換状況に関するメッセージ
		/// </summary>
		public string Message
			{
			get{return this._message;}
			}
		#endregion

		}

}
