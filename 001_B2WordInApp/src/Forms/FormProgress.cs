/*
 * A progress dialog that the user cannot close until the work is marked finished. The system-menu
 * Close command is removed at construction, and FormClosing cancels every close while beFinished
 * is false. RecieveEndNotification, the cancel button or the BeFinished setter lift that block.
 * Callers drive the display with SetMessage and SetProgress, where a count of -1 switches to an
 * indeterminate marquee, and forward errors with ProcThreadError. Completion, cancellation and
 * errors are reported outward through the ProcessingEnd, Interrupting and ReportingError events.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


using CaldaRa.Events;
using CaldaRa.Win32;

namespace B2WordInApp.Forms
{
	/// <summary>
	/// 処理の進行状況を表示するフォームです。
	/// </summary>
	public class FormProgress : Form
	{
		/// <summary>
		/// システムメニューの「閉じる」コマンド
		/// </summary>
		private const uint SC_CLOSE = 0xF060;

		/// <summary>
		/// Backing field for ProcessingEnd, changed only inside its synchronized add and remove
		/// accessors.
		/// </summary>
		private EventHandler _processingEnd;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ProgressBar progressBar_Process;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label_CurProcess;

		/// <summary>
		/// Read once in the constructor; decides whether SetStyleMarquee can animate the bar.
		/// </summary>
		private bool _isVisualStyle;

		/// <summary>
		/// Checked by FormClosing; while it is false, every close is cancelled.
		/// </summary>
		private bool beFinished;

		public FormProgress()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			_isVisualStyle = AppUtil.IsVisualStyle();

			// 閉じるボタンを消す
			IntPtr hMenu = USER32.GetSystemMenu(this.Handle, 0);
			// Reading Handle creates the window so that its system menu exists. Removing SC_CLOSE
			// by command ID takes the Close entry out of that menu, and FormClosing still guards
			// every other way of closing.
			USER32.RemoveMenu(hMenu, SC_CLOSE, USER32.MF_BYCOMMAND);
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgress));
            this.progressBar_Process = new System.Windows.Forms.ProgressBar();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_CurProcess = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar_Process
            // 
            this.progressBar_Process.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar_Process.Location = new System.Drawing.Point(12, 36);
            this.progressBar_Process.Name = "progressBar_Process";
            this.progressBar_Process.Size = new System.Drawing.Size(328, 21);
            this.progressBar_Process.TabIndex = 1;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_Cancel.Location = new System.Drawing.Point(135, 67);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(83, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // label_CurProcess
            // 
            this.label_CurProcess.AutoSize = true;
            this.label_CurProcess.Location = new System.Drawing.Point(12, 12);
            this.label_CurProcess.MaximumSize = new System.Drawing.Size(358, 300);
            this.label_CurProcess.Name = "label_CurProcess";
            this.label_CurProcess.Size = new System.Drawing.Size(117, 12);
            this.label_CurProcess.TabIndex = 0;
            this.label_CurProcess.Text = "XML ファイルの解析中...";
            // 
            // FormProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(352, 100);
            this.Controls.Add(this.label_CurProcess);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.progressBar_Process);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "処理の進行状況";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProgress_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 処理中メッセージを表示する
		/// </summary>
		/// <param name="msg"></param>
		public void SetMessage(string msg)
		{
			if (msg != this.label_CurProcess.Text)
			{
				// DoEvents processes pending window messages before the label changes. Both steps
				// are skipped when the text is already the same.
				Application.DoEvents();
				this.label_CurProcess.Text = msg;
			}
		}

		public string SetProgress(int progressBarCount, int progressBarValue, string msg)
		{
			// ラベルにメッセージを書く
			// messageがnullかemptyならラベルには反映させない。
			if (!string.IsNullOrEmpty(msg))
			{
				Application.DoEvents();
				this.label_CurProcess.Text = msg;
			}

			// 件数が -1 の場合はマーキー表示にする
			if (progressBarCount == -1)
			{
				// A count of -1 means the total is unknown; the value is ignored and an empty
				// string is returned.
				SetStyleMarquee();
				return string.Empty;
			}
			else
			{
				progressBar_Process.Style = ProgressBarStyle.Blocks;

				// Maximum is set before Value, because ProgressBar throws if Value falls outside
				// Minimum..Maximum. Example: SetProgress(200, 50, null) leaves the label
				// unchanged, shows a quarter-filled bar and returns "50".
				this.progressBar_Process.Maximum = progressBarCount;
				this.progressBar_Process.Minimum = 0;
				this.progressBar_Process.Value = progressBarValue;
				Application.DoEvents();

				return this.progressBar_Process.Value.ToString();
			}
		}

		/// <summary>
		/// ParseThreadクラスで、スレッドエラーが発生したら、転送する。
		/// </summary>
		/// <param name="msg">エラー文字列</param>
		public void ProcThreadError(string msg)
		{
			// RaiseReportingErrorEvent
			this.OnReportingError(new MessageEventArgs(msg));
		}

		/// <summary>
		/// 変換終了を通知する。
		/// </summary>
		public void RecieveEndNotification()
		{
			// Set before ProcessingEnd is raised, so a handler can close the form.
			this.beFinished = true;

			// RaiseProcessingEndEvent
			_processingEnd(this, null);

		}


		private void button_Cancel_Click(object sender, EventArgs e)
		{
			// Unblocks closing first, so an Interrupting handler can close the form.
			beFinished = true;
			Interrupting(this, null);
		}

		public void SetStyleMarquee()
		{
			this.progressBar_Process.Enabled = true;
			this.progressBar_Process.Visible = true;

			// ビジュアルスタイルが有効な場合だけ
			if (_isVisualStyle)
			{
				this.progressBar_Process.Style = ProgressBarStyle.Marquee;
				this.progressBar_Process.Maximum = 100;
				this.progressBar_Process.Value = 0;
				this.progressBar_Process.MarqueeAnimationSpeed = 50;
			}
			else
			{
				this.progressBar_Process.Style = ProgressBarStyle.Continuous;
				this.progressBar_Process.Maximum = 100;
				this.progressBar_Process.Value = 0;
			}
		}


		/// <summary>
		/// 閉じるのを禁止する
		/// </summary>
		private void FormProgress_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (beFinished)
			{
				e.Cancel = false;
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 処理が終了したかどうか
		/// </summary>
		public bool BeFinished
		{
			get
			{
				return beFinished;
			}
			set
			{
				this.beFinished = value;
			}
		}

		/// <summary>
		/// プログレスバーをブロック表示にする
		/// </summary>
		public void SetStyleBlocks()
		{
			progressBar_Process.Enabled = true;
			progressBar_Process.Visible = true;
			progressBar_Process.Style = ProgressBarStyle.Blocks;
		}

		/// <summary>
		/// 処理中にエラーが発生した際のイベント
		/// </summary>
		public event MessageEventHandler ReportingError;

		/// <summary>
		/// 変換終了時に発生するイベント
		/// </summary>
		public event EventHandler ProcessingEnd
		{
			// Synchronized locks the instance while a delegate is combined into or removed from
			// the list.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _processingEnd = (EventHandler)System.Delegate.Combine(_processingEnd, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _processingEnd = (EventHandler)System.Delegate.Remove(_processingEnd, value); }
		}

		/// <summary>
		/// キャンセルボタンが押された時に発生するイベント
		/// </summary>
		public event System.EventHandler Interrupting;

		/// <summary>
		/// ReportingErrorイベントを発生させる
		/// </summary>

		private void OnReportingError(MessageEventArgs aMessageEventArgs)
		{
			if (ReportingError != null)
			{
				// Raised on whatever thread called ProcThreadError; nothing here marshals the call
				// to the UI thread.
				ReportingError(this, aMessageEventArgs);
			}
		}

	}
}
