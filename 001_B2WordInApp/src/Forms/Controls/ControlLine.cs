/*
 * Edits two line decorations, underline and strike-through, each as an on/off check box plus start
 * and end tag text boxes, and copies them to and from a Comment_Line with Store and ReStore. Every
 * text or check change is forwarded to the base class's ControlValueChanged, so Changing listeners
 * hear about it. Each check box also enables or disables its own pair of text boxes. Assigning
 * FunctionSetting disables a whole row when the matching flag in it is set.
 */
using CaldaRa.Setting.Option;
using CaldaRa.Setting.Option.Comment;
using CaldaRa.Utils;
using System;
using System.Windows.Forms;

namespace B2WordInApp.Forms.Controls
{
	/// <summary>
	/// 下線・取り消し線の設定コントロールです。
	/// </summary>
	public class ControlLine : CommentControlBase
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;


		private System.Windows.Forms.Label label_End;
		private System.Windows.Forms.Label label_Start;
		private System.Windows.Forms.TextBox textBox_ClineE;
		private System.Windows.Forms.TextBox textBox_ClineS;
		private System.Windows.Forms.TextBox textBox_UlineE;
		private System.Windows.Forms.TextBox textBox_UlineS;
		private System.Windows.Forms.CheckBox checkBox_Uline;
		private System.Windows.Forms.CheckBox checkBox_Cline;
		/// <summary>
		/// Held only so ReflectFunctionSetting can read it; null means no row is locked.
		/// </summary>
		private FunctionSetting _functionSetting;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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

		#region Windows フォーム デザイナの生成したコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label_End = new System.Windows.Forms.Label();
			this.label_Start = new System.Windows.Forms.Label();
			this.textBox_ClineE = new System.Windows.Forms.TextBox();
			this.textBox_ClineS = new System.Windows.Forms.TextBox();
			this.textBox_UlineE = new System.Windows.Forms.TextBox();
			this.textBox_UlineS = new System.Windows.Forms.TextBox();
			this.checkBox_Uline = new System.Windows.Forms.CheckBox();
			this.checkBox_Cline = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label_End
			// 
			this.label_End.AutoSize = true;
			this.label_End.Location = new System.Drawing.Point(289, 4);
			this.label_End.Name = "label_End";
			this.label_End.Size = new System.Drawing.Size(29, 12);
			this.label_End.TabIndex = 1;
			this.label_End.Text = "終了";
			// 
			// label_Start
			// 
			this.label_Start.AutoSize = true;
			this.label_Start.Location = new System.Drawing.Point(123, 4);
			this.label_Start.Name = "label_Start";
			this.label_Start.Size = new System.Drawing.Size(29, 12);
			this.label_Start.TabIndex = 0;
			this.label_Start.Text = "開始";
			// 
			// textBox_ClineE
			// 
			this.textBox_ClineE.Location = new System.Drawing.Point(291, 44);
			this.textBox_ClineE.Name = "textBox_ClineE";
			this.textBox_ClineE.Size = new System.Drawing.Size(160, 19);
			this.textBox_ClineE.TabIndex = 7;
			this.textBox_ClineE.Text = "<C /F_取り消し線>";
			// 
			// textBox_ClineS
			// 
			this.textBox_ClineS.Location = new System.Drawing.Point(125, 44);
			this.textBox_ClineS.Name = "textBox_ClineS";
			this.textBox_ClineS.Size = new System.Drawing.Size(160, 19);
			this.textBox_ClineS.TabIndex = 6;
			this.textBox_ClineS.Text = "<C F_取り消し線 線種=@線種>";
			// 
			// textBox_UlineE
			// 
			this.textBox_UlineE.Location = new System.Drawing.Point(291, 19);
			this.textBox_UlineE.Name = "textBox_UlineE";
			this.textBox_UlineE.Size = new System.Drawing.Size(160, 19);
			this.textBox_UlineE.TabIndex = 4;
			this.textBox_UlineE.Text = "<C /F_下線>";
			// 
			// textBox_UlineS
			// 
			this.textBox_UlineS.Location = new System.Drawing.Point(125, 19);
			this.textBox_UlineS.Name = "textBox_UlineS";
			this.textBox_UlineS.Size = new System.Drawing.Size(160, 19);
			this.textBox_UlineS.TabIndex = 3;
			this.textBox_UlineS.Text = "<C F_下線 線種=@線種>";
			// 
			// checkBox_Uline
			// 
			this.checkBox_Uline.AutoSize = true;
			this.checkBox_Uline.Checked = true;
			this.checkBox_Uline.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Uline.Location = new System.Drawing.Point(3, 22);
			this.checkBox_Uline.Name = "checkBox_Uline";
			this.checkBox_Uline.Size = new System.Drawing.Size(66, 16);
			this.checkBox_Uline.TabIndex = 2;
			this.checkBox_Uline.Text = "下線(&U):";
			this.checkBox_Uline.UseVisualStyleBackColor = true;
			this.checkBox_Uline.CheckedChanged += new System.EventHandler(this.checkBox_Uline_CheckedChanged);
			// 
			// checkBox_Cline
			// 
			this.checkBox_Cline.AutoSize = true;
			this.checkBox_Cline.Checked = true;
			this.checkBox_Cline.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Cline.Location = new System.Drawing.Point(3, 47);
			this.checkBox_Cline.Name = "checkBox_Cline";
			this.checkBox_Cline.Size = new System.Drawing.Size(94, 16);
			this.checkBox_Cline.TabIndex = 5;
			this.checkBox_Cline.Text = "取り消し線(&K):";
			this.checkBox_Cline.UseVisualStyleBackColor = true;
			this.checkBox_Cline.CheckedChanged += new System.EventHandler(this.checkBox_Cline_CheckedChanged);
			// 
			// ControlLine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBox_Cline);
			this.Controls.Add(this.checkBox_Uline);
			this.Controls.Add(this.label_End);
			this.Controls.Add(this.label_Start);
			this.Controls.Add(this.textBox_ClineE);
			this.Controls.Add(this.textBox_ClineS);
			this.Controls.Add(this.textBox_UlineE);
			this.Controls.Add(this.textBox_UlineS);
			this.Name = "ControlLine";
			this.Size = new System.Drawing.Size(455, 372);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public ControlLine()
		{
			// この呼び出しはデザイナ サポートに必要です。
			InitializeComponent();

			// コントロールのイベントハンドラ追加
			foreach (Control ctrl in this.Controls)
			{
				// Only text boxes and check boxes are hooked, so the two labels are skipped. This
				// loop must follow InitializeComponent, because Controls is empty before it.
				if (ctrl is TextBox)
				{
					ctrl.TextChanged += new EventHandler(ControlValueChanged);
				}
				else if (ctrl is CheckBox)
				{
					// Each check box now has two CheckedChanged handlers. The enabling handler was
					// added first, in InitializeComponent, so the text boxes are updated before
					// Changing listeners run.
					CheckBox tmpctl = ctrl as CheckBox;
					tmpctl.CheckedChanged += new EventHandler(ControlValueChanged);
				}
			}

			ToVisible();
		}

		// ModelのControlLineSettingに各コントロールに設定された値を格納する
		public void Store(Comment_Line setting)
		{
			// Copies both flags and all four tag strings with no trimming or checks, so text from
			// a disabled box is saved too.
			setting.UnderLine = this.checkBox_Uline.Checked;
			setting.DenialLine = this.checkBox_Cline.Checked;
			setting.UnderLine_S = this.textBox_UlineS.Text;
			setting.UnderLine_E = this.textBox_UlineE.Text;
			setting.DenialLine_S = this.textBox_ClineS.Text;
			setting.DenialLine_E = this.textBox_ClineE.Text;
		}

		/// <summary>
		/// モデルクラスをコントロールに反映する。
		/// </summary>
		public void ReStore(Comment_Line setting)
		{
			// コントロールに反映
			this.checkBox_Uline.Checked = setting.UnderLine;
			// Setting Checked and Text raises CheckedChanged and TextChanged whenever a value
			// differs. A restore therefore also toggles the text boxes and raises Changing.
			this.checkBox_Cline.Checked = setting.DenialLine;
			this.textBox_UlineS.Text = setting.UnderLine_S;
			this.textBox_UlineE.Text = setting.UnderLine_E;
			this.textBox_ClineS.Text = setting.DenialLine_S;
			this.textBox_ClineE.Text = setting.DenialLine_E;
		}

		/// <summary>
		/// プロパティの反映
		/// </summary>
		private void ReflectFunctionSetting()
		{
			if (_functionSetting == null)
			{
				return;
			}
			// This only disables; a false flag leaves the row as it is. Because the CheckedChanged
			// handlers set Enabled from Checked, a later ReStore or check change can turn the text
			// boxes back on, so the order of FunctionSetting and ReStore decides the final state.
			if (_functionSetting.UnderLine)
			{
				checkBox_Uline.Enabled = false;
				textBox_UlineS.Enabled = false;
				textBox_UlineE.Enabled = false;
			}
			if (_functionSetting.DenialLine)
			{
				checkBox_Cline.Enabled = false;
				textBox_ClineS.Enabled = false;
				textBox_ClineE.Enabled = false;
			}
		}

		private void checkBox_Uline_CheckedChanged(object sender, EventArgs e)
		{

			// Unchecking greys out the start and end tags but keeps their text, so Store still
			// saves it.
			if (this.checkBox_Uline.Checked)
			{
				textBox_UlineS.Enabled = true;
				textBox_UlineE.Enabled = true;
			}
			else
			{
				textBox_UlineS.Enabled = false;
				textBox_UlineE.Enabled = false;
			}

		}

		private void checkBox_Cline_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_Cline.Checked)
			{
				textBox_ClineS.Enabled = true;
				textBox_ClineE.Enabled = true;
			}
			else
			{
				textBox_ClineS.Enabled = false;
				textBox_ClineE.Enabled = false;
			}

		}

		/// <summary>
		///プロパティアクセサ 
		/// </summary>
		public CaldaRa.Setting.Option.FunctionSetting FunctionSetting
		{
			set
			{
				_functionSetting = value;
				ReflectFunctionSetting();
			}
		}
	}
}
