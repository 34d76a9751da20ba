/*
 * A user control for three output-format rows (ruby, enclosed characters and combined characters),
 * each pairing a checkbox with start and end tag text boxes. Store copies the three checkbox
 * states and six texts into a Comment_ExpFormat, and ReStore copies them back, one field per
 * control. Each checkbox's handler enables or disables its row's two text boxes, and every edit
 * also reaches the inherited ControlValueChanged. Assigning FunctionSetting can lock the ruby row.
 */
namespace B2WordInApp.Forms.Controls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml.Serialization;


	using CaldaRa.Setting.Option;
	using CaldaRa.Setting.Option.Comment;

	public class ControlExpFormat : CommentControlBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_End;
		private System.Windows.Forms.Label label_Start;
		private System.Windows.Forms.TextBox textBox_RubyE;
		private System.Windows.Forms.TextBox textBox_RubyS;
		private System.Windows.Forms.TextBox textBox_UniCharE;
		private System.Windows.Forms.TextBox textBox_UniCharS;
		private System.Windows.Forms.TextBox textBox_EncCharE;
		private System.Windows.Forms.TextBox textBox_EncCharS;
		private System.Windows.Forms.CheckBox checkBox_Ruby;
		private System.Windows.Forms.CheckBox checkBox_EncChar;
		private System.Windows.Forms.CheckBox checkBox_UniChar;
		private CaldaRa.Setting.Option.FunctionSetting _functionSetting;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label_End = new System.Windows.Forms.Label();
			this.label_Start = new System.Windows.Forms.Label();
			this.textBox_RubyE = new System.Windows.Forms.TextBox();
			this.textBox_RubyS = new System.Windows.Forms.TextBox();
			this.textBox_UniCharE = new System.Windows.Forms.TextBox();
			this.textBox_UniCharS = new System.Windows.Forms.TextBox();
			this.textBox_EncCharE = new System.Windows.Forms.TextBox();
			this.textBox_EncCharS = new System.Windows.Forms.TextBox();
			this.checkBox_Ruby = new System.Windows.Forms.CheckBox();
			this.checkBox_EncChar = new System.Windows.Forms.CheckBox();
			this.checkBox_UniChar = new System.Windows.Forms.CheckBox();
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
			// textBox_RubyE
			// 
			this.textBox_RubyE.Location = new System.Drawing.Point(291, 19);
			this.textBox_RubyE.Name = "textBox_RubyE";
			this.textBox_RubyE.Size = new System.Drawing.Size(160, 19);
			this.textBox_RubyE.TabIndex = 4;
			this.textBox_RubyE.Text = "<C /F_ルビ>";
			// 
			// textBox_RubyS
			// 
			this.textBox_RubyS.Location = new System.Drawing.Point(125, 19);
			this.textBox_RubyS.Name = "textBox_RubyS";
			this.textBox_RubyS.Size = new System.Drawing.Size(160, 19);
			this.textBox_RubyS.TabIndex = 3;
			this.textBox_RubyS.Text = "<C F_ルビ ルビ文字=@ルビ文字>";
			// 
			// textBox_UniCharE
			// 
			this.textBox_UniCharE.Location = new System.Drawing.Point(291, 69);
			this.textBox_UniCharE.Name = "textBox_UniCharE";
			this.textBox_UniCharE.Size = new System.Drawing.Size(160, 19);
			this.textBox_UniCharE.TabIndex = 10;
			this.textBox_UniCharE.Text = "<C /N_組み文字>";
			// 
			// textBox_UniCharS
			// 
			this.textBox_UniCharS.Location = new System.Drawing.Point(125, 69);
			this.textBox_UniCharS.Name = "textBox_UniCharS";
			this.textBox_UniCharS.Size = new System.Drawing.Size(160, 19);
			this.textBox_UniCharS.TabIndex = 9;
			this.textBox_UniCharS.Text = "<C N_組み文字>";
			// 
			// textBox_EncCharE
			// 
			this.textBox_EncCharE.Location = new System.Drawing.Point(291, 44);
			this.textBox_EncCharE.Name = "textBox_EncCharE";
			this.textBox_EncCharE.Size = new System.Drawing.Size(160, 19);
			this.textBox_EncCharE.TabIndex = 7;
			this.textBox_EncCharE.Text = "<C /N_囲い文字>";
			// 
			// textBox_EncCharS
			// 
			this.textBox_EncCharS.Location = new System.Drawing.Point(125, 44);
			this.textBox_EncCharS.Name = "textBox_EncCharS";
			this.textBox_EncCharS.Size = new System.Drawing.Size(160, 19);
			this.textBox_EncCharS.TabIndex = 6;
			this.textBox_EncCharS.Text = "<C N_囲い文字>";
			// 
			// checkBox_Ruby
			// 
			this.checkBox_Ruby.AutoSize = true;
			this.checkBox_Ruby.Checked = true;
			this.checkBox_Ruby.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Ruby.Location = new System.Drawing.Point(3, 22);
			this.checkBox_Ruby.Name = "checkBox_Ruby";
			this.checkBox_Ruby.Size = new System.Drawing.Size(60, 16);
			this.checkBox_Ruby.TabIndex = 2;
			this.checkBox_Ruby.Text = "ルビ(&R):";
			this.checkBox_Ruby.UseVisualStyleBackColor = true;
			this.checkBox_Ruby.CheckedChanged += new System.EventHandler(this.checkBox_Ruby_CheckedChanged);
			// 
			// checkBox_EncChar
			// 
			this.checkBox_EncChar.AutoSize = true;
			this.checkBox_EncChar.Checked = true;
			this.checkBox_EncChar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_EncChar.Location = new System.Drawing.Point(3, 47);
			this.checkBox_EncChar.Name = "checkBox_EncChar";
			this.checkBox_EncChar.Size = new System.Drawing.Size(87, 16);
			this.checkBox_EncChar.TabIndex = 5;
			this.checkBox_EncChar.Text = "囲い文字(&E):";
			this.checkBox_EncChar.UseVisualStyleBackColor = true;
			this.checkBox_EncChar.CheckedChanged += new System.EventHandler(this.checkBox_EncChar_CheckedChanged);
			// 
			// checkBox_UniChar
			// 
			this.checkBox_UniChar.AutoSize = true;
			this.checkBox_UniChar.Checked = true;
			this.checkBox_UniChar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_UniChar.Location = new System.Drawing.Point(3, 72);
			this.checkBox_UniChar.Name = "checkBox_UniChar";
			this.checkBox_UniChar.Size = new System.Drawing.Size(89, 16);
			this.checkBox_UniChar.TabIndex = 8;
			this.checkBox_UniChar.Text = "組み文字(&C):";
			this.checkBox_UniChar.UseVisualStyleBackColor = true;
			this.checkBox_UniChar.CheckedChanged += new System.EventHandler(this.checkBox_UniChar_CheckedChanged);
			// 
			// ControlExpFormat
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBox_UniChar);
			this.Controls.Add(this.checkBox_EncChar);
			this.Controls.Add(this.checkBox_Ruby);
			this.Controls.Add(this.textBox_UniCharE);
			this.Controls.Add(this.textBox_UniCharS);
			this.Controls.Add(this.textBox_EncCharE);
			this.Controls.Add(this.textBox_EncCharS);
			this.Controls.Add(this.label_End);
			this.Controls.Add(this.label_Start);
			this.Controls.Add(this.textBox_RubyE);
			this.Controls.Add(this.textBox_RubyS);
			this.Name = "ControlExpFormat";
			this.Size = new System.Drawing.Size(455, 272);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public ControlExpFormat()
		{
			this.InitializeComponent();
			// These handlers are wired after InitializeComponent, so the designer's default texts
			// and checked states do not raise ControlValueChanged. Only direct children of this
			// control are visited, which here covers all six text boxes and three checkboxes.
			foreach (Control c in this.Controls)
			{
				if (c is TextBox)
				{
					c.TextChanged += this.ControlValueChanged;
				}
				else if (c is CheckBox)
				{
					var cbox = c as CheckBox;
					cbox.CheckedChanged += this.ControlValueChanged;
				}
			}

			this.ToVisible();
		}

		public void Store(Comment_ExpFormat setting)
		{
			setting.Ruby = this.checkBox_Ruby.Checked;
			setting.EncloseChar = this.checkBox_EncChar.Checked;
			setting.UnionChar = this.checkBox_UniChar.Checked;

			setting.Ruby_S = this.textBox_RubyS.Text;
			setting.Ruby_E = this.textBox_RubyE.Text;
			setting.EncloseChar_S = this.textBox_EncCharS.Text;
			setting.EncloseChar_E = this.textBox_EncCharE.Text;
			setting.UnionChar_S = this.textBox_UniCharS.Text;
			setting.UnionChar_E = this.textBox_UniCharE.Text;
		}

		/// <summary>
		/// Assigning Checked raises CheckedChanged only when the value differs, so the handlers
		/// below enable or disable each row's text boxes. Each changed value also raises
		/// ControlValueChanged.
		/// </summary>
		public void ReStore(Comment_ExpFormat setting)
		{
			this.checkBox_Ruby.Checked = setting.Ruby;
			this.checkBox_EncChar.Checked = setting.EncloseChar;
			this.checkBox_UniChar.Checked = setting.UnionChar;

			this.textBox_RubyS.Text = setting.Ruby_S;
			this.textBox_RubyE.Text = setting.Ruby_E;
			this.textBox_EncCharS.Text = setting.EncloseChar_S;
			this.textBox_EncCharE.Text = setting.EncloseChar_E;
			this.textBox_UniCharS.Text = setting.UnionChar_S;
			this.textBox_UniCharE.Text = setting.UnionChar_E;
		}

		public CaldaRa.Setting.Option.FunctionSetting FunctionSetting
		{
			set
			{
				this._functionSetting = value;
				this.ReflectFunctionSetting();
			}
		}
		/// <summary>
		/// Only a true Ruby flag has an effect, and it disables the ruby checkbox and both its text
		/// boxes. A false flag leaves the enabled states as they were, and a null setting is
		/// ignored.
		/// </summary>
		private void ReflectFunctionSetting()
		{
			if (this._functionSetting == null) return;

			if (this._functionSetting.Ruby)
			{
				this.checkBox_Ruby.Enabled = false;
				this.textBox_RubyS.Enabled = false;
				this.textBox_RubyE.Enabled = false;
			}
		}

		/// <summary>
		/// Keeps the two ruby text boxes enabled exactly when the checkbox is checked. The other
		/// two handlers below apply the same rule to their own rows.
		/// </summary>
		private void checkBox_Ruby_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_Ruby.Checked)
			{
				this.textBox_RubyS.Enabled = true;
				this.textBox_RubyE.Enabled = true;
			}
			else
			{
				this.textBox_RubyS.Enabled = false;
				this.textBox_RubyE.Enabled = false;
			}
		}

		private void checkBox_EncChar_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_EncChar.Checked)
			{
				this.textBox_EncCharS.Enabled = true;
				this.textBox_EncCharE.Enabled = true;
			}
			else
			{
				this.textBox_EncCharS.Enabled = false;
				this.textBox_EncCharE.Enabled = false;
			}
		}

		private void checkBox_UniChar_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_UniChar.Checked)
			{
				this.textBox_UniCharS.Enabled = true;
				this.textBox_UniCharE.Enabled = true;
			}
			else
			{
				this.textBox_UniCharS.Enabled = false;
				this.textBox_UniCharE.Enabled = false;
			}
		}
	}
}
