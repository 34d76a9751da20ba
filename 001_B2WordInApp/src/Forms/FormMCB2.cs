/*
 * Modal dialog that asks whether to create a new master document or edit an existing one, and
 * exposes the choice through Mode. OK maps the radio selection to a mode and closes with
 * DialogResult.OK. Cancel closes with DialogResult.Cancel without touching the mode, so callers
 * should read Mode only after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using CaldaRa.Configuration;

namespace B2WordInApp.Forms {
	/// <summary>
	/// MC-B2起動時に表示されるウィンドウ
	/// </summary>
	public class FormMCB2 : Form {

		/// <summary>
		/// Written by the OK handler or the Mode setter; after Cancel it keeps whatever it held
		/// before.
		/// </summary>
		private MCB2Mode            _mode;

		///////////////////////////////////////////////////////////////////
		//Locals

		/// <summary>
		/// 全てのユーザーインタフェース要素のコンテナ
		/// </summary>
		private IContainer components;

		/// <summary>
		/// キャンセルボタン
		/// </summary>
		private Button buttonCancel;

		/// <summary>
		/// OKボタン
		/// </summary>
		private Button buttonOK;

		/// <summary>
		/// 起動モードを選択するパネル
		/// </summary>
		private Panel panel_PaperDir;

		/// <summary>
		/// マスター文書を編集する
		/// </summary>
		private RadioButton radioButton_EditB2Doc;

		/// <summary>
		/// マスター文書を新規作成する
		/// </summary>
		private RadioButton radioButton_NewB2Doc;

		/// <summary>
		/// 説明ラベル
		/// </summary>
		private Label label_Instruction;


		///////////////////////////////////////////////////////////////////
		//Actions

		public FormMCB2() {
			InitializeComponent();
		}

		/// <summary>
		/// [キャンセル]の処理
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e) {
			// DialogResult is set before Close so that ShowDialog returns Cancel to the caller.
			DialogResult	=	DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// [OK]の処理
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e) {

			// The new-document button is checked by default, so OK with no change yields
			// MCB2Mode.New. Any other state maps to Open.
			if( radioButton_NewB2Doc.Checked ) {
				_mode	=	MCB2Mode.New;
			} else {
				_mode	=	MCB2Mode.Open;
			}

			DialogResult	=	DialogResult.OK;
			Close();
		}

		/// <summary>
		/// MC-B2の起動モード（プロパティ)
		/// </summary>
		public MCB2Mode Mode {
			get { return _mode; }
			// Only changes the field. It does not move the radio selection, and the next OK
			// overwrites it.
			set { _mode = value; }
		}

		///////////////////////////////////////////////////////////////////
		//Implementations

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {

			if( disposing && (components != null) ) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows のフォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label_Instruction = new System.Windows.Forms.Label();
			this.radioButton_EditB2Doc = new System.Windows.Forms.RadioButton();
			this.radioButton_NewB2Doc = new System.Windows.Forms.RadioButton();
			this.panel_PaperDir = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panel_PaperDir.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Instruction
			// 
			this.label_Instruction.AutoSize = true;
			this.label_Instruction.Location = new System.Drawing.Point(10, 9);
			this.label_Instruction.Name = "label_Instruction";
			this.label_Instruction.Size = new System.Drawing.Size(221, 12);
			this.label_Instruction.TabIndex = 0;
			this.label_Instruction.Text = "MC-B2で行う処理の種類を選択してください。";
			// 
			// radioButton_EditB2Doc
			// 
			this.radioButton_EditB2Doc.AutoSize = true;
			this.radioButton_EditB2Doc.Location = new System.Drawing.Point(3, 25);
			this.radioButton_EditB2Doc.Name = "radioButton_EditB2Doc";
			this.radioButton_EditB2Doc.Size = new System.Drawing.Size(150, 16);
			this.radioButton_EditB2Doc.TabIndex = 9;
			this.radioButton_EditB2Doc.Text = "マスター文書を編集する(&E)";
			this.radioButton_EditB2Doc.UseVisualStyleBackColor = true;
			// 
			// radioButton_NewB2Doc
			// 
			this.radioButton_NewB2Doc.AutoSize = true;
			this.radioButton_NewB2Doc.Checked = true;
			this.radioButton_NewB2Doc.Location = new System.Drawing.Point(3, 3);
			this.radioButton_NewB2Doc.Name = "radioButton_NewB2Doc";
			this.radioButton_NewB2Doc.Size = new System.Drawing.Size(156, 16);
			this.radioButton_NewB2Doc.TabIndex = 10;
			this.radioButton_NewB2Doc.TabStop = true;
			this.radioButton_NewB2Doc.Text = "マスター文書を新規作成(&N)";
			this.radioButton_NewB2Doc.UseVisualStyleBackColor = true;
			// 
			// panel_PaperDir
			// 
			this.panel_PaperDir.Controls.Add(this.radioButton_EditB2Doc);
			this.panel_PaperDir.Controls.Add(this.radioButton_NewB2Doc);
			this.panel_PaperDir.Location = new System.Drawing.Point(17, 32);
			this.panel_PaperDir.Name = "panel_PaperDir";
			this.panel_PaperDir.Size = new System.Drawing.Size(215, 48);
			this.panel_PaperDir.TabIndex = 7;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(80, 93);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 20;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(161, 93);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 21;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormMCB2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(248, 128);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.panel_PaperDir);
			this.Controls.Add(this.label_Instruction);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMCB2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MC-B2の起動";
			this.panel_PaperDir.ResumeLayout(false);
			this.panel_PaperDir.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
