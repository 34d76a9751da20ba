using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace B2WordInApp.Forms.Controls
{
	/// <summary>
	/// ユーザコントロールの基底クラス
	/// </summary>
	public class CommentControlBase : UserControl
	{
		private EventHandler m_Changed;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 初期化
		/// </summary>
		public CommentControlBase()
		{
			// この呼び出しは、Windows.Forms フォームデザイナで必要です。
			InitializeComponent();

			// 描画バッファ設定
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			// Combined with DoubleBuffer, this paints the background and foreground in one
			// WM_PAINT pass to reduce flicker.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		/// <summary>
		/// Controlを表示状態にする
		/// </summary>
		public void ToVisible()
		{
			this.Enabled = true;
			this.Visible = true;

			// 画面表示
			this.Name = "ControlCommentChild";
			// Every child shown with ToVisible gets the same name, tab order, 455x372 size and
			// position in its host, which overrides the designer values.
			this.TabIndex = 3;
			this.Size = new System.Drawing.Size(455, 372);
			this.Location = new System.Drawing.Point(120, 32);
		}

		/// <summary>
		/// Controlを非表示状態にする
		/// </summary>
		public void ToInVisible()
		{
			this.Enabled = false;
			this.Visible = false;
		}

		/// <summary>
		/// 任意コントロールのValueが変更された事をCommentPageControlに通知する。
		/// </summary>
		/// <param name="sender">イベントソースの参照</param>
		/// <param name="e">イベントオブジェクト</param>
		public void ControlValueChanged(object sender, EventArgs e)
		{
			// リスナーにTextChangedを通知させる。
			if (m_Changed != null)
			{
				// The sender is always this control, not the inner control that changed, and the
				// original EventArgs are passed on.
				m_Changed(this, e);
			}
		}

		/// <summary>
		/// コメントオプションの任意コントロールをクリックしたとき CommentPageControl 通知するリスナー
		/// </summary>
		public event System.EventHandler Changing
		{
			// Synchronized locks the instance while the handler list changes.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_Changed = (EventHandler)System.Delegate.Combine(m_Changed, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_Changed = (EventHandler)System.Delegate.Remove(m_Changed, value); }
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows フォーム ディザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container(); // この呼び出しはコンポーネントデザイナで必要です。
			this.AutoScaleMode = AutoScaleMode.Font; // 自動スケーリングが必要です
		}
		#endregion
	}
}
