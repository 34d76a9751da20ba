/*
 * Edits the tag strings used for italic, bold and font colour. Each of the three has a check box
 * that turns it on and a start/end pair of text boxes holding the tags, which start with default
 * tags from the designer. Callers load a Comment_Font with ReStore and read the edits back with
 * Store. Each check box enables or disables its own row of text boxes, and every text box and
 * check box change is also sent to ControlValueChanged. Assigning CharacterSetting or
 * FunctionSetting can lock whole rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace B2WordInApp.Forms.Controls {
	/// <summary>
	/// フォント(斜体・太字・フォントの色)のタグを設定するコントロール
	/// </summary>
	public class ControlFont : CommentControlBase {

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 斜体開始
		/// </summary>
		private TextBox textBox_SlantS;

		/// <summary>
		/// 斜体終了
		/// </summary>
		private TextBox textBox_SlantE;

		/// <summary>
		/// 太字終了
		/// </summary>
		private TextBox textBox_BoldE;

		/// <summary>
		/// 太字開始
		/// </summary>
		private TextBox textBox_BoldS;

		/// <summary>
		/// カラー終了
		/// </summary>
		private TextBox textBox_ColorE;

		/// <summary>
		/// カラー開始
		/// </summary>
		private TextBox textBox_ColorS;

		/// <summary>
		/// 開始
		/// </summary>
		private Label label_Start;

		/// <summary>
		/// 終了
		/// </summary>
		private Label label_End;

		/// <summary>
		/// 斜体
		/// </summary>
		private CheckBox checkBox_Slant;

		/// <summary>
		/// 太字
		/// </summary>
		private CheckBox checkBox_Bold;

		/// <summary>
		/// フォントの色
		/// </summary>
		private CheckBox checkBox_Color;

		#region Implementations

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// InitializeComponent here never assigns components, so it stays null and only the
			// base disposal runs.
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.textBox_SlantS = new System.Windows.Forms.TextBox();
			this.textBox_SlantE = new System.Windows.Forms.TextBox();
			this.textBox_BoldE = new System.Windows.Forms.TextBox();
			this.textBox_BoldS = new System.Windows.Forms.TextBox();
			this.textBox_ColorE = new System.Windows.Forms.TextBox();
			this.textBox_ColorS = new System.Windows.Forms.TextBox();
			this.label_Start = new System.Windows.Forms.Label();
			this.label_End = new System.Windows.Forms.Label();
			this.checkBox_Slant = new System.Windows.Forms.CheckBox();
			this.checkBox_Bold = new System.Windows.Forms.CheckBox();
			this.checkBox_Color = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// textBox_SlantS
			// 
			this.textBox_SlantS.Location = new System.Drawing.Point(125, 19);
			this.textBox_SlantS.Name = "textBox_SlantS";
			this.textBox_SlantS.Size = new System.Drawing.Size(160, 19);
			this.textBox_SlantS.TabIndex = 3;
			this.textBox_SlantS.Text = "<C F_斜体>";
			// 
			// textBox_SlantE
			// 
			this.textBox_SlantE.Location = new System.Drawing.Point(291, 19);
			this.textBox_SlantE.Name = "textBox_SlantE";
			this.textBox_SlantE.Size = new System.Drawing.Size(160, 19);
			this.textBox_SlantE.TabIndex = 4;
			this.textBox_SlantE.Text = "<C /F_斜体>";
			// 
			// textBox_BoldE
			// 
			this.textBox_BoldE.Location = new System.Drawing.Point(291, 44);
			this.textBox_BoldE.Name = "textBox_BoldE";
			this.textBox_BoldE.Size = new System.Drawing.Size(160, 19);
			this.textBox_BoldE.TabIndex = 7;
			this.textBox_BoldE.Text = "<C /F_太字>";
			// 
			// textBox_BoldS
			// 
			this.textBox_BoldS.Location = new System.Drawing.Point(125, 44);
			this.textBox_BoldS.Name = "textBox_BoldS";
			this.textBox_BoldS.Size = new System.Drawing.Size(160, 19);
			this.textBox_BoldS.TabIndex = 6;
			this.textBox_BoldS.Text = "<C F_太字>";
			// 
			// textBox_ColorE
			// 
			this.textBox_ColorE.Location = new System.Drawing.Point(291, 69);
			this.textBox_ColorE.Name = "textBox_ColorE";
			this.textBox_ColorE.Size = new System.Drawing.Size(160, 19);
			this.textBox_ColorE.TabIndex = 10;
			this.textBox_ColorE.Text = "<C /F_フォントの色>";
			// 
			// textBox_ColorS
			// 
			this.textBox_ColorS.Location = new System.Drawing.Point(125, 69);
			this.textBox_ColorS.Name = "textBox_ColorS";
			this.textBox_ColorS.Size = new System.Drawing.Size(160, 19);
			this.textBox_ColorS.TabIndex = 9;
			this.textBox_ColorS.Text = "<C F_フォントの色 色=@色>";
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
			// label_End
			// 
			this.label_End.AutoSize = true;
			this.label_End.Location = new System.Drawing.Point(289, 4);
			this.label_End.Name = "label_End";
			this.label_End.Size = new System.Drawing.Size(29, 12);
			this.label_End.TabIndex = 1;
			this.label_End.Text = "終了";
			// 
			// checkBox_Slant
			// 
			this.checkBox_Slant.AutoSize = true;
			this.checkBox_Slant.Checked = true;
			this.checkBox_Slant.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Slant.Location = new System.Drawing.Point(3, 22);
			this.checkBox_Slant.Name = "checkBox_Slant";
			this.checkBox_Slant.Size = new System.Drawing.Size(65, 16);
			this.checkBox_Slant.TabIndex = 2;
			this.checkBox_Slant.Text = "斜体(&S):";
			this.checkBox_Slant.UseVisualStyleBackColor = true;
			this.checkBox_Slant.CheckedChanged += new System.EventHandler(this.checkBox_Slant_CheckedChanged);
			// 
			// checkBox_Bold
			// 
			this.checkBox_Bold.AutoSize = true;
			this.checkBox_Bold.Checked = true;
			this.checkBox_Bold.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Bold.Location = new System.Drawing.Point(3, 47);
			this.checkBox_Bold.Name = "checkBox_Bold";
			this.checkBox_Bold.Size = new System.Drawing.Size(66, 16);
			this.checkBox_Bold.TabIndex = 5;
			this.checkBox_Bold.Text = "太字(&B):";
			this.checkBox_Bold.UseVisualStyleBackColor = true;
			this.checkBox_Bold.CheckedChanged += new System.EventHandler(this.checkBox_Bold_CheckedChanged);
			// 
			// checkBox_Color
			// 
			this.checkBox_Color.AutoSize = true;
			this.checkBox_Color.Checked = true;
			this.checkBox_Color.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Color.Location = new System.Drawing.Point(3, 72);
			this.checkBox_Color.Name = "checkBox_Color";
			this.checkBox_Color.Size = new System.Drawing.Size(97, 16);
			this.checkBox_Color.TabIndex = 8;
			this.checkBox_Color.Text = "フォントの色(&C):";
			this.checkBox_Color.UseVisualStyleBackColor = true;
			this.checkBox_Color.CheckedChanged += new System.EventHandler(this.checkBox_Color_CheckedChanged);
			// 
			// ControlFont
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.Controls.Add(this.checkBox_Color);
			this.Controls.Add(this.checkBox_Bold);
			this.Controls.Add(this.checkBox_Slant);
			this.Controls.Add(this.label_End);
			this.Controls.Add(this.label_Start);
			this.Controls.Add(this.textBox_ColorE);
			this.Controls.Add(this.textBox_ColorS);
			this.Controls.Add(this.textBox_BoldE);
			this.Controls.Add(this.textBox_BoldS);
			this.Controls.Add(this.textBox_SlantE);
			this.Controls.Add(this.textBox_SlantS);
			this.Name = "ControlFont";
			this.Size = new System.Drawing.Size(455, 372);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion Implementation

		#region Member

		/// <summary>
		/// Kept only for the Reflect methods; each stays null until its property is assigned, and
		/// while null its Reflect method does nothing.
		/// </summary>
		private CaldaRa.Setting.Option.CharacterSetting _characterSetting;
		private CaldaRa.Setting.Option.FunctionSetting	_functionSetting;

		#endregion Member

		#region Action

		public ControlFont() {
			InitializeComponent();

			// Only direct children are walked, and all six text boxes and three check boxes are
			// added directly in InitializeComponent, so each one is hooked. For check boxes this
			// handler is added after the designer's enable/disable handler, so it runs second.
			foreach( Control control in Controls ) {
				if( control is TextBox ){
					control.TextChanged += new EventHandler(this.ControlValueChanged);
				} else
				if( control is CheckBox ){
					// The cast is needed because CheckedChanged belongs to CheckBox, not Control.
					CheckBox checkBox = control as CheckBox;
					checkBox.CheckedChanged += new EventHandler(this.ControlValueChanged);
				}
			}

			this.ToVisible();
		}
		
		/// <summary>
		/// 表示⇒設定
		/// </summary>
		public void Store(CaldaRa.Setting.Option.Comment.Comment_Font setting) {
			// Check states and tag texts are copied independently, so a row's tags are still
			// stored when its check box is off or the row is locked.
			setting.Slant		= checkBox_Slant.Checked;
			setting.Bold		= checkBox_Bold.Checked;
			setting.FontColor	= checkBox_Color.Checked;

			setting.Slant_S		= textBox_SlantS.Text;
			setting.Slant_E		= textBox_SlantE.Text;
			setting.Bold_S		= textBox_BoldS.Text;
			setting.Bold_E		= textBox_BoldE.Text;
			setting.FontColor_S	= textBox_ColorS.Text;
			setting.FontColor_E	= textBox_ColorE.Text;
		}

		/// <summary>
		/// 設定⇒表示
		/// </summary>
		public void ReStore(CaldaRa.Setting.Option.Comment.Comment_Font setting) {
			// Assigning Checked raises CheckedChanged only when the value changes, which updates
			// the row's text boxes and calls ControlValueChanged; assigning the same value fires
			// nothing.
			checkBox_Slant.Checked			= setting.Slant;
			checkBox_Bold.Checked			= setting.Bold;
			checkBox_Color.Checked			= setting.FontColor;

			// The texts are assigned after the check boxes, so each TextChanged fires with its
			// row's enabled state already updated.
			textBox_SlantS.Text	= setting.Slant_S;
			textBox_SlantE.Text	= setting.Slant_E;
			textBox_BoldS.Text	= setting.Bold_S;
			textBox_BoldE.Text	= setting.Bold_E;
			textBox_ColorS.Text	= setting.FontColor_S;
			textBox_ColorE.Text	= setting.FontColor_E;
		}

		/// <summary>
		/// Only disables: a false flag leaves its row as it is, so a row locked by an earlier
		/// assignment stays locked.
		/// </summary>
		private void ReflectCharacterSetting() {

			if( _characterSetting == null ) {
				return;
			}

			// The check box is disabled as well as the text boxes, so the user cannot turn the row
			// back on.
			if( _characterSetting.ReplaceBoldFont ) {
				checkBox_Bold.Enabled	= false;
				textBox_BoldS.Enabled	= false;
				textBox_BoldE.Enabled	= false;
			}
			if( _characterSetting.ReplaceSlantFont ) {
				checkBox_Slant.Enabled	= false;
				textBox_SlantS.Enabled	= false;
				textBox_SlantE.Enabled	= false;
			}
		}

		/// <summary>
		/// ファンクション設定をUIに設定する
		/// </summary>
		private void ReflectFunctionSetting() {

			if( _functionSetting == null ) {
				return;
			}

			// A true FontColor locks the colour row, and false leaves it unchanged.
			if( _functionSetting.FontColor ) {
				checkBox_Color.Enabled	= false;
				textBox_ColorS.Enabled	= false;
				textBox_ColorE.Enabled	= false;
			}
		}

		#region eventhandlers

		/// <summary>
		/// 斜体を変更
		/// </summary>
		private void checkBox_Slant_CheckedChanged(object sender, EventArgs e) {

			// Keeps both text boxes' Enabled equal to Checked. All three check boxes start
			// checked, so every row starts enabled.
			if( checkBox_Slant.Checked ) {
				textBox_SlantS.Enabled = true;
				textBox_SlantE.Enabled = true;
			} else {
				textBox_SlantS.Enabled = false;
				textBox_SlantE.Enabled = false;
			}
		}

		/// <summary>
		/// 太字を変更
		/// </summary>
		private void checkBox_Bold_CheckedChanged(object sender, EventArgs e) {

			if( checkBox_Bold.Checked ) {
				textBox_BoldS.Enabled = true;
				textBox_BoldE.Enabled = true;
			} else {
				textBox_BoldS.Enabled = false;
				textBox_BoldE.Enabled = false;
			}
		}

		/// <summary>
		/// フォントの色を変更
		/// </summary>
		private void checkBox_Color_CheckedChanged(object sender, EventArgs e) {

			if( checkBox_Color.Checked ) {
				textBox_ColorS.Enabled = true;
				textBox_ColorE.Enabled = true;
			} else {
				textBox_ColorS.Enabled = false;
				textBox_ColorE.Enabled = false;
			}
		}
		#endregion eventhandlers

		#endregion Action

		#region Property

		/// <summary>
		/// Write-only. Assigning applies the flags to the controls at once, so assign after
		/// construction. Null is stored and changes nothing.
		/// </summary>
		public CaldaRa.Setting.Option.CharacterSetting CharacterSetting {
			set {
				_characterSetting	=	value;
				ReflectCharacterSetting();
			}
		}

		/// <summary>
		/// Same as CharacterSetting, but for the colour row.
		/// </summary>
		public CaldaRa.Setting.Option.FunctionSetting FunctionSetting {
			set {
				_functionSetting	=	value;
				ReflectFunctionSetting();
			}
		}
		#endregion Property
	}
}
