/*
 * A user control for editing a Comment_CharDecoration setting. Each of its thirteen character
 * decorations has a checkbox that turns the decoration on and a pair of text boxes holding its
 * start and end text. Store copies the controls' state into a setting object and ReStore copies it
 * back, so the caller owns the setting and decides when each runs. Every checkbox enables or
 * disables its own two text boxes, and every text or checkbox change is also passed to the
 * inherited ControlValueChanged handler. Assigning the FunctionSetting property disables the Cata,
 * Sup and Sub rows when the matching flags are set.
 */
using System;
using System.Windows.Forms;
using CaldaRa.Setting.Option;
using CaldaRa.Setting.Option.Comment;

namespace B2WordInApp.Forms.Controls
{
    public partial class ControlCharDecoration : CommentControlBase
    {
        /// <summary>
        /// Holds the last value given to the FunctionSetting property. It stays null until that
        /// setter runs, and ReflectFunctionSetting returns early while it is null.
        /// </summary>
        private FunctionSetting _functionSetting;

        /// <summary>
        /// The change handlers are attached only after InitializeComponent, so the designer's
        /// default texts and Checked values are set before ControlValueChanged is subscribed and do
        /// not raise it.
        /// </summary>
        public ControlCharDecoration()
        {
            InitializeComponent();

            // Only direct children are visited. InitializeComponent adds every text box and
            // checkbox straight to this.Controls, so all 26 text boxes and 13 checkboxes are
            // hooked. The two labels match neither branch and are skipped. A control later placed
            // inside a panel or group box would not be reached by this loop.
            foreach (Control cont in this.Controls)
            {
                if (cont is TextBox)
                {
                    cont.TextChanged += new EventHandler(ControlValueChanged);
                }
                else if (cont is CheckBox)
                {
                    // Each checkbox ends up with two CheckedChanged subscribers. Its own row
                    // handler is added first in InitializeComponent and ControlValueChanged is
                    // added here, so they run in that order.
                    CheckBox checkBox = cont as CheckBox;
                    checkBox.CheckedChanged += new EventHandler(ControlValueChanged);
                }
            }
            this.ToVisible();
        }

        /// <summary>
        /// Copies all 13 checkbox states and all 26 start/end texts into the given object without
        /// validation, so an empty text box is stored as an empty string. The argument must not be
        /// null, since the first assignment dereferences it. Disabled controls are still read, so a
        /// row turned off by FunctionSetting keeps whatever Checked state it had.
        /// </summary>
        public void Store(Comment_CharDecoration setting)
        {
            setting.Catawaraten = this.checkBox_Cata.Checked;
            setting.Sup = this.checkBox_Sup.Checked;
            setting.Sub = this.checkBox_Sub.Checked;
            setting.Shadow = this.checkBox_Shadow.Checked;
            setting.Outline = this.checkBox_Outline.Checked;
            setting.Emboss = this.checkBox_Emboss.Checked;
            setting.Engrave = this.checkBox_Engrave.Checked;
            setting.SmallCaps = this.checkBox_SmallCaps.Checked;
            setting.UpperCase = this.checkBox_UpperCase.Checked;
            setting.Hide = this.checkBox_Hide.Checked;
            setting.HighLight = this.checkBox_HighLight.Checked;
            setting.Border = this.checkBox_Border.Checked;
            setting.Shading = this.checkBox_Shading.Checked;

            // The Cata text boxes map to the Catawaraten_S and Catawaraten_E properties. Every
            // other pair maps to the property with the same stem.
            setting.Catawaraten_S = this.textBox_CataS.Text;
            setting.Catawaraten_E = this.textBox_CataE.Text;
            setting.Sup_S = this.textBox_SupS.Text;
            setting.Sup_E = this.textBox_SupE.Text;
            setting.Sub_S = this.textBox_SubS.Text;
            setting.Sub_E = this.textBox_SubE.Text;
            setting.Shadow_S = this.textBox_ShadowS.Text;
            setting.Shadow_E = this.textBox_ShadowE.Text;
            setting.Outline_S = this.textBox_OutlineS.Text;
            setting.Outline_E = this.textBox_OutlineE.Text;
            setting.Emboss_S = this.textBox_EmbossS.Text;
            setting.Emboss_E = this.textBox_EmbossE.Text;
            setting.Engrave_S = this.textBox_EngraveS.Text;
            setting.Engrave_E = this.textBox_EngraveE.Text;
            setting.SmallCaps_S = this.textBox_SmallCapsS.Text;
            setting.SmallCaps_E = this.textBox_SmallCapsE.Text;
            setting.UpperCase_S = this.textBox_UpperCaseS.Text;
            setting.UpperCase_E = this.textBox_UpperCaseE.Text;
            setting.Hide_S = this.textBox_HideS.Text;
            setting.Hide_E = this.textBox_HideE.Text;
            setting.HighLight_S = this.textBox_HighLightS.Text;
            setting.HighLight_E = this.textBox_HighLightE.Text;
            setting.Border_S = this.textBox_BorderS.Text;
            setting.Border_E = this.textBox_BorderE.Text;
            setting.Shading_S = this.textBox_ShadingS.Text;
            setting.Shading_E = this.textBox_ShadingE.Text;
        }

        /// <summary>
        /// Reverses Store property for property. Setting Checked raises CheckedChanged only when
        /// the value actually changes, which runs the row handler that enables or disables that
        /// row's text boxes. Each changed text raises TextChanged. Both routes also reach
        /// ControlValueChanged, so one restore can raise it many times.
        /// </summary>
        public void ReStore(Comment_CharDecoration setting)
        {
            this.checkBox_Cata.Checked = setting.Catawaraten;
            this.checkBox_Sup.Checked = setting.Sup;
            this.checkBox_Sub.Checked = setting.Sub;
            this.checkBox_Shadow.Checked = setting.Shadow;
            this.checkBox_Outline.Checked = setting.Outline;
            this.checkBox_Emboss.Checked = setting.Emboss;
            this.checkBox_Engrave.Checked = setting.Engrave;
            this.checkBox_SmallCaps.Checked = setting.SmallCaps;
            this.checkBox_UpperCase.Checked = setting.UpperCase;
            this.checkBox_Hide.Checked = setting.Hide;
            this.checkBox_HighLight.Checked = setting.HighLight;
            this.checkBox_Border.Checked = setting.Border;
            this.checkBox_Shading.Checked = setting.Shading;

            // Checkboxes are assigned before texts. By the time a row's text changes, its text
            // boxes already have their final enabled state.
            this.textBox_CataS.Text = setting.Catawaraten_S;
            this.textBox_CataE.Text = setting.Catawaraten_E;
            this.textBox_SupS.Text = setting.Sup_S;
            this.textBox_SupE.Text = setting.Sup_E;
            this.textBox_SubS.Text = setting.Sub_S;
            this.textBox_SubE.Text = setting.Sub_E;
            this.textBox_ShadowS.Text = setting.Shadow_S;
            this.textBox_ShadowE.Text = setting.Shadow_E;
            this.textBox_OutlineS.Text = setting.Outline_S;
            this.textBox_OutlineE.Text = setting.Outline_E;
            this.textBox_EmbossS.Text = setting.Emboss_S;
            this.textBox_EmbossE.Text = setting.Emboss_E;
            this.textBox_EngraveS.Text = setting.Engrave_S;
            this.textBox_EngraveE.Text = setting.Engrave_E;
            this.textBox_SmallCapsS.Text = setting.SmallCaps_S;
            this.textBox_SmallCapsE.Text = setting.SmallCaps_E;
            this.textBox_UpperCaseS.Text = setting.UpperCase_S;
            this.textBox_UpperCaseE.Text = setting.UpperCase_E;
            this.textBox_HideS.Text = setting.Hide_S;
            this.textBox_HideE.Text = setting.Hide_E;
            this.textBox_HighLightS.Text = setting.HighLight_S;
            this.textBox_HighLightE.Text = setting.HighLight_E;
            this.textBox_BorderS.Text = setting.Border_S;
            this.textBox_BorderE.Text = setting.Border_E;
            this.textBox_ShadingS.Text = setting.Shading_S;
            this.textBox_ShadingE.Text = setting.Shading_E;

        }
        /// <summary>
        /// Applies the flags of _functionSetting to the three rows that have a matching flag: Ruby
        /// controls the Cata row, while Sup and Sub control their own rows. It only ever disables.
        /// A false flag leaves the row as it is, so assigning a later FunctionSetting with the flag
        /// cleared does not re-enable a row disabled earlier. Checked values are never changed
        /// here.
        /// </summary>
        private void ReflectFunctionSetting()
        {
            if (this._functionSetting == null)
            {
                return;
            }

            // Disabling the checkbox and both text boxes together removes the whole row from
            // editing. Its stored values remain and are still written by Store.
            if (this._functionSetting.Ruby)
            {
                this.checkBox_Cata.Enabled = false;
                this.textBox_CataS.Enabled = false;
                this.textBox_CataE.Enabled = false;
            }
            if (this._functionSetting.Sup)
            {
                this.checkBox_Sup.Enabled = false;
                this.textBox_SupS.Enabled = false;
                this.textBox_SupE.Enabled = false;
            }
            if (this._functionSetting.Sub)
            {
                this.checkBox_Sub.Enabled = false;
                this.textBox_SubS.Enabled = false;
                this.textBox_SubE.Enabled = false;
            }
        }
        /// <summary>
        /// Keeps the two Cata text boxes enabled exactly when the checkbox is checked. Unchecking
        /// it disables textBox_CataS and textBox_CataE, and checking it again enables both. The
        /// twelve handlers below follow the same pattern for their own rows.
        /// </summary>
        private void checkBox_Cata_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Cata.Checked)
            {
                this.textBox_CataS.Enabled = true;
                this.textBox_CataE.Enabled = true;
            }
            else
            {
                this.textBox_CataS.Enabled = false;
                this.textBox_CataE.Enabled = false;
            }
        }

        /// <summary>
        /// The Sup row handler. Its subscription is made in InitializeComponent, not in the
        /// constructor loop.
        /// </summary>
        private void checkBox_Sup_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Sup.Checked)
            {
                this.textBox_SupS.Enabled = true;
                this.textBox_SupE.Enabled = true;
            }
            else
            {
                this.textBox_SupS.Enabled = false;
                this.textBox_SupE.Enabled = false;
            }
        }

        /// <summary>
        /// The Sub row handler. Like Sup and Cata, this row can also be disabled by
        /// ReflectFunctionSetting.
        /// </summary>
        private void checkBox_Sub_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Sub.Checked)
            {
                this.textBox_SubS.Enabled = true;
                this.textBox_SubE.Enabled = true;
            }
            else
            {
                this.textBox_SubS.Enabled = false;
                this.textBox_SubE.Enabled = false;
            }
        }

        /// <summary>
        /// The Shadow row and every row after it are affected only by their own checkbox, never by
        /// FunctionSetting.
        /// </summary>
        private void checkBox_Shadow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Shadow.Checked)
            {
                this.textBox_ShadowS.Enabled = true;
                this.textBox_ShadowE.Enabled = true;
            }
            else
            {
                this.textBox_ShadowS.Enabled = false;
                this.textBox_ShadowE.Enabled = false;
            }
        }

        private void checkBox_Outline_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Outline.Checked)
            {
                this.textBox_OutlineS.Enabled = true;
                this.textBox_OutlineE.Enabled = true;
            }
            else
            {
                this.textBox_OutlineS.Enabled = false;
                this.textBox_OutlineE.Enabled = false;
            }
        }

        private void checkBox_Emboss_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Emboss.Checked)
            {
                this.textBox_EmbossS.Enabled = true;
                this.textBox_EmbossE.Enabled = true;
            }
            else
            {
                this.textBox_EmbossS.Enabled = false;
                this.textBox_EmbossE.Enabled = false;
            }
        }

        private void checkBox_Engrave_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Engrave.Checked)
            {
                this.textBox_EngraveS.Enabled = true;
                this.textBox_EngraveE.Enabled = true;
            }
            else
            {
                this.textBox_EngraveS.Enabled = false;
                this.textBox_EngraveE.Enabled = false;
            }
        }

        private void checkBox_SmallCaps_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_SmallCaps.Checked)
            {
                this.textBox_SmallCapsS.Enabled = true;
                this.textBox_SmallCapsE.Enabled = true;
            }
            else
            {
                this.textBox_SmallCapsS.Enabled = false;
                this.textBox_SmallCapsE.Enabled = false;
            }
        }

        private void checkBox_UpperCase_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_UpperCase.Checked)
            {
                this.textBox_UpperCaseS.Enabled = true;
                this.textBox_UpperCaseE.Enabled = true;
            }
            else
            {
                this.textBox_UpperCaseS.Enabled = false;
                this.textBox_UpperCaseE.Enabled = false;
            }
        }

        private void checkBox_Hide_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Hide.Checked)
            {
                this.textBox_HideS.Enabled = true;
                this.textBox_HideE.Enabled = true;
            }
            else
            {
                this.textBox_HideS.Enabled = false;
                this.textBox_HideE.Enabled = false;
            }
        }

        private void checkBox_HighLight_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_HighLight.Checked)
            {
                this.textBox_HighLightS.Enabled = true;
                this.textBox_HighLightE.Enabled = true;
            }
            else
            {
                this.textBox_HighLightS.Enabled = false;
                this.textBox_HighLightE.Enabled = false;
            }
        }

        private void checkBox_Border_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Border.Checked)
            {
                this.textBox_BorderS.Enabled = true;
                this.textBox_BorderE.Enabled = true;
            }
            else
            {
                this.textBox_BorderS.Enabled = false;
                this.textBox_BorderE.Enabled = false;
            }
        }

        /// <summary>
        /// The Shading handler is the last of the thirteen. Adding a row means adding a handler
        /// like this, its subscription in InitializeComponent, and matching lines in both Store and
        /// ReStore.
        /// </summary>
        private void checkBox_Shading_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Shading.Checked)
            {
                this.textBox_ShadingS.Enabled = true;
                this.textBox_ShadingE.Enabled = true;
            }
            else
            {
                this.textBox_ShadingS.Enabled = false;
                this.textBox_ShadingE.Enabled = false;
            }
        }

        #region プロパティ
        /// <summary>
        /// Write-only property. Assigning it stores the object and applies it immediately, so it
        /// can be set any time after construction. Assigning null only clears the field and leaves
        /// the current enabled states as they are.
        /// </summary>
        public FunctionSetting FunctionSetting
        {
            set
            {
                this._functionSetting = value;
                this.ReflectFunctionSetting();
            }
        }
        #endregion
    }
	partial class ControlCharDecoration
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// The InitializeComponent shown here never assigns components, so it stays null and
			// only base.Dispose does any work.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label_End = new System.Windows.Forms.Label();
			this.label_Start = new System.Windows.Forms.Label();
			this.textBox_ShadowE = new System.Windows.Forms.TextBox();
			this.textBox_ShadowS = new System.Windows.Forms.TextBox();
			this.textBox_SubE = new System.Windows.Forms.TextBox();
			this.textBox_SubS = new System.Windows.Forms.TextBox();
			this.textBox_SupE = new System.Windows.Forms.TextBox();
			this.textBox_SupS = new System.Windows.Forms.TextBox();
			this.textBox_OutlineE = new System.Windows.Forms.TextBox();
			this.textBox_OutlineS = new System.Windows.Forms.TextBox();
			this.textBox_EmbossE = new System.Windows.Forms.TextBox();
			this.textBox_EmbossS = new System.Windows.Forms.TextBox();
			this.textBox_EngraveE = new System.Windows.Forms.TextBox();
			this.textBox_EngraveS = new System.Windows.Forms.TextBox();
			this.textBox_SmallCapsE = new System.Windows.Forms.TextBox();
			this.textBox_SmallCapsS = new System.Windows.Forms.TextBox();
			this.textBox_UpperCaseE = new System.Windows.Forms.TextBox();
			this.textBox_UpperCaseS = new System.Windows.Forms.TextBox();
			this.textBox_HideE = new System.Windows.Forms.TextBox();
			this.textBox_HideS = new System.Windows.Forms.TextBox();
			this.textBox_HighLightE = new System.Windows.Forms.TextBox();
			this.textBox_HighLightS = new System.Windows.Forms.TextBox();
			this.textBox_BorderE = new System.Windows.Forms.TextBox();
			this.textBox_BorderS = new System.Windows.Forms.TextBox();
			this.textBox_ShadingE = new System.Windows.Forms.TextBox();
			this.textBox_ShadingS = new System.Windows.Forms.TextBox();
			this.textBox_CataE = new System.Windows.Forms.TextBox();
			this.textBox_CataS = new System.Windows.Forms.TextBox();
			this.checkBox_Cata = new System.Windows.Forms.CheckBox();
			this.checkBox_Sup = new System.Windows.Forms.CheckBox();
			this.checkBox_Sub = new System.Windows.Forms.CheckBox();
			this.checkBox_Shadow = new System.Windows.Forms.CheckBox();
			this.checkBox_Outline = new System.Windows.Forms.CheckBox();
			this.checkBox_Emboss = new System.Windows.Forms.CheckBox();
			this.checkBox_Engrave = new System.Windows.Forms.CheckBox();
			this.checkBox_SmallCaps = new System.Windows.Forms.CheckBox();
			this.checkBox_UpperCase = new System.Windows.Forms.CheckBox();
			this.checkBox_Hide = new System.Windows.Forms.CheckBox();
			this.checkBox_HighLight = new System.Windows.Forms.CheckBox();
			this.checkBox_Border = new System.Windows.Forms.CheckBox();
			this.checkBox_Shading = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			this.label_End.AutoSize = true;
			this.label_End.Location = new System.Drawing.Point(289, 4);
			this.label_End.Name = "label_End";
			this.label_End.Size = new System.Drawing.Size(29, 12);
			this.label_End.TabIndex = 1;
			this.label_End.Text = "終了";
			this.label_Start.AutoSize = true;
			this.label_Start.Location = new System.Drawing.Point(123, 4);
			this.label_Start.Name = "label_Start";
			this.label_Start.Size = new System.Drawing.Size(29, 12);
			this.label_Start.TabIndex = 0;
			this.label_Start.Text = "開始";
			this.textBox_ShadowE.Location = new System.Drawing.Point(291, 95);
			this.textBox_ShadowE.Name = "textBox_ShadowE";
			this.textBox_ShadowE.Size = new System.Drawing.Size(160, 19);
			this.textBox_ShadowE.TabIndex = 12;
			this.textBox_ShadowE.Text = "<C /N_影付き>";
			this.textBox_ShadowS.Location = new System.Drawing.Point(125, 95);
			this.textBox_ShadowS.Name = "textBox_ShadowS";
			this.textBox_ShadowS.Size = new System.Drawing.Size(160, 19);
			this.textBox_ShadowS.TabIndex = 11;
			this.textBox_ShadowS.Text = "<C N_影付き>";
			this.textBox_SubE.Location = new System.Drawing.Point(291, 70);
			this.textBox_SubE.Name = "textBox_SubE";
			this.textBox_SubE.Size = new System.Drawing.Size(160, 19);
			this.textBox_SubE.TabIndex = 9;
			this.textBox_SubE.Text = "<C /F_下付き>";
			this.textBox_SubS.Location = new System.Drawing.Point(125, 70);
			this.textBox_SubS.Name = "textBox_SubS";
			this.textBox_SubS.Size = new System.Drawing.Size(160, 19);
			this.textBox_SubS.TabIndex = 8;
			this.textBox_SubS.Text = "<C F_下付き>";
			this.textBox_SupE.Location = new System.Drawing.Point(291, 45);
			this.textBox_SupE.Name = "textBox_SupE";
			this.textBox_SupE.Size = new System.Drawing.Size(160, 19);
			this.textBox_SupE.TabIndex = 6;
			this.textBox_SupE.Text = "<C /F_上付き>";
			this.textBox_SupS.Location = new System.Drawing.Point(125, 45);
			this.textBox_SupS.Name = "textBox_SupS";
			this.textBox_SupS.Size = new System.Drawing.Size(160, 19);
			this.textBox_SupS.TabIndex = 5;
			this.textBox_SupS.Text = "<C F_上付き>";
			this.textBox_OutlineE.Location = new System.Drawing.Point(291, 120);
			this.textBox_OutlineE.Name = "textBox_OutlineE";
			this.textBox_OutlineE.Size = new System.Drawing.Size(160, 19);
			this.textBox_OutlineE.TabIndex = 15;
			this.textBox_OutlineE.Text = "<C /N_中抜き>";
			this.textBox_OutlineS.Location = new System.Drawing.Point(125, 120);
			this.textBox_OutlineS.Name = "textBox_OutlineS";
			this.textBox_OutlineS.Size = new System.Drawing.Size(160, 19);
			this.textBox_OutlineS.TabIndex = 14;
			this.textBox_OutlineS.Text = "<C N_中抜き>";
			this.textBox_EmbossE.Location = new System.Drawing.Point(291, 145);
			this.textBox_EmbossE.Name = "textBox_EmbossE";
			this.textBox_EmbossE.Size = new System.Drawing.Size(160, 19);
			this.textBox_EmbossE.TabIndex = 18;
			this.textBox_EmbossE.Text = "<C /N_浮き出し>";
			this.textBox_EmbossS.Location = new System.Drawing.Point(125, 145);
			this.textBox_EmbossS.Name = "textBox_EmbossS";
			this.textBox_EmbossS.Size = new System.Drawing.Size(160, 19);
			this.textBox_EmbossS.TabIndex = 17;
			this.textBox_EmbossS.Text = "<C N_浮き出し>";
			this.textBox_EngraveE.Location = new System.Drawing.Point(291, 170);
			this.textBox_EngraveE.Name = "textBox_EngraveE";
			this.textBox_EngraveE.Size = new System.Drawing.Size(160, 19);
			this.textBox_EngraveE.TabIndex = 21;
			this.textBox_EngraveE.Text = "<C /N_浮き彫り>";
			this.textBox_EngraveS.Location = new System.Drawing.Point(125, 170);
			this.textBox_EngraveS.Name = "textBox_EngraveS";
			this.textBox_EngraveS.Size = new System.Drawing.Size(160, 19);
			this.textBox_EngraveS.TabIndex = 20;
			this.textBox_EngraveS.Text = "<C N_浮き彫り>";
			this.textBox_SmallCapsE.Location = new System.Drawing.Point(291, 194);
			this.textBox_SmallCapsE.Name = "textBox_SmallCapsE";
			this.textBox_SmallCapsE.Size = new System.Drawing.Size(160, 19);
			this.textBox_SmallCapsE.TabIndex = 24;
			this.textBox_SmallCapsE.Text = "<C /N_小型英大文字>";
			this.textBox_SmallCapsS.Location = new System.Drawing.Point(125, 195);
			this.textBox_SmallCapsS.Name = "textBox_SmallCapsS";
			this.textBox_SmallCapsS.Size = new System.Drawing.Size(160, 19);
			this.textBox_SmallCapsS.TabIndex = 23;
			this.textBox_SmallCapsS.Text = "<C N_小型英大文字>";
			this.textBox_UpperCaseE.Location = new System.Drawing.Point(291, 220);
			this.textBox_UpperCaseE.Name = "textBox_UpperCaseE";
			this.textBox_UpperCaseE.Size = new System.Drawing.Size(160, 19);
			this.textBox_UpperCaseE.TabIndex = 27;
			this.textBox_UpperCaseE.Text = "<C /N_すべて大文字>";
			this.textBox_UpperCaseS.Location = new System.Drawing.Point(125, 220);
			this.textBox_UpperCaseS.Name = "textBox_UpperCaseS";
			this.textBox_UpperCaseS.Size = new System.Drawing.Size(160, 19);
			this.textBox_UpperCaseS.TabIndex = 26;
			this.textBox_UpperCaseS.Text = "<C N_すべて大文字>";
			this.textBox_HideE.Location = new System.Drawing.Point(291, 245);
			this.textBox_HideE.Name = "textBox_HideE";
			this.textBox_HideE.Size = new System.Drawing.Size(160, 19);
			this.textBox_HideE.TabIndex = 30;
			this.textBox_HideE.Text = "<C /N_隠し文字>";
			this.textBox_HideS.Location = new System.Drawing.Point(125, 245);
			this.textBox_HideS.Name = "textBox_HideS";
			this.textBox_HideS.Size = new System.Drawing.Size(160, 19);
			this.textBox_HideS.TabIndex = 29;
			this.textBox_HideS.Text = "<C N_隠し文字>";
			this.textBox_HighLightE.Location = new System.Drawing.Point(291, 270);
			this.textBox_HighLightE.Name = "textBox_HighLightE";
			this.textBox_HighLightE.Size = new System.Drawing.Size(160, 19);
			this.textBox_HighLightE.TabIndex = 33;
			this.textBox_HighLightE.Text = "<C /N_蛍光ペン>";
			this.textBox_HighLightS.Location = new System.Drawing.Point(125, 270);
			this.textBox_HighLightS.Name = "textBox_HighLightS";
			this.textBox_HighLightS.Size = new System.Drawing.Size(160, 19);
			this.textBox_HighLightS.TabIndex = 32;
			this.textBox_HighLightS.Text = "<C N_蛍光ペン 色=@色>";
			this.textBox_BorderE.Location = new System.Drawing.Point(291, 295);
			this.textBox_BorderE.Name = "textBox_BorderE";
			this.textBox_BorderE.Size = new System.Drawing.Size(160, 19);
			this.textBox_BorderE.TabIndex = 36;
			this.textBox_BorderE.Text = "<C /N_囲み線>";
			this.textBox_BorderS.Location = new System.Drawing.Point(125, 295);
			this.textBox_BorderS.Name = "textBox_BorderS";
			this.textBox_BorderS.Size = new System.Drawing.Size(160, 19);
			this.textBox_BorderS.TabIndex = 35;
			this.textBox_BorderS.Text = "<C N_囲み線>";
			this.textBox_ShadingE.Location = new System.Drawing.Point(291, 320);
			this.textBox_ShadingE.Name = "textBox_ShadingE";
			this.textBox_ShadingE.Size = new System.Drawing.Size(160, 19);
			this.textBox_ShadingE.TabIndex = 39;
			this.textBox_ShadingE.Text = "<C /N_網掛け>";
			this.textBox_ShadingS.Location = new System.Drawing.Point(125, 320);
			this.textBox_ShadingS.Name = "textBox_ShadingS";
			this.textBox_ShadingS.Size = new System.Drawing.Size(160, 19);
			this.textBox_ShadingS.TabIndex = 38;
			this.textBox_ShadingS.Text = "<C N_網掛け 色=@色>";
			this.textBox_CataE.Location = new System.Drawing.Point(291, 19);
			this.textBox_CataE.Name = "textBox_CataE";
			this.textBox_CataE.Size = new System.Drawing.Size(160, 19);
			this.textBox_CataE.TabIndex = 3;
			this.textBox_CataE.Text = "<C /F_傍点>";
			this.textBox_CataS.Location = new System.Drawing.Point(125, 19);
			this.textBox_CataS.Name = "textBox_CataS";
			this.textBox_CataS.Size = new System.Drawing.Size(160, 19);
			this.textBox_CataS.TabIndex = 2;
			this.textBox_CataS.Text = "<C F_傍点 点種=@点種>";
			this.checkBox_Cata.AutoSize = true;
			this.checkBox_Cata.Checked = true;
			this.checkBox_Cata.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Cata.Location = new System.Drawing.Point(3, 22);
			this.checkBox_Cata.Name = "checkBox_Cata";
			this.checkBox_Cata.Size = new System.Drawing.Size(66, 16);
			this.checkBox_Cata.TabIndex = 1;
			this.checkBox_Cata.Text = "傍点(&C):";
			this.checkBox_Cata.UseVisualStyleBackColor = true;
			this.checkBox_Cata.CheckedChanged += new System.EventHandler(this.checkBox_Cata_CheckedChanged);
			this.checkBox_Sup.AutoSize = true;
			this.checkBox_Sup.Checked = true;
			this.checkBox_Sup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Sup.Location = new System.Drawing.Point(3, 47);
			this.checkBox_Sup.Name = "checkBox_Sup";
			this.checkBox_Sup.Size = new System.Drawing.Size(74, 16);
			this.checkBox_Sup.TabIndex = 4;
			this.checkBox_Sup.Text = "上付き(&P):";
			this.checkBox_Sup.UseVisualStyleBackColor = true;
			this.checkBox_Sup.CheckedChanged += new System.EventHandler(this.checkBox_Sup_CheckedChanged);
			this.checkBox_Sub.AutoSize = true;
			this.checkBox_Sub.Checked = true;
			this.checkBox_Sub.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Sub.Location = new System.Drawing.Point(3, 72);
			this.checkBox_Sub.Name = "checkBox_Sub";
			this.checkBox_Sub.Size = new System.Drawing.Size(75, 16);
			this.checkBox_Sub.TabIndex = 7;
			this.checkBox_Sub.Text = "下付き(&B):";
			this.checkBox_Sub.UseVisualStyleBackColor = true;
			this.checkBox_Sub.CheckedChanged += new System.EventHandler(this.checkBox_Sub_CheckedChanged);
			this.checkBox_Shadow.AutoSize = true;
			this.checkBox_Shadow.Checked = true;
			this.checkBox_Shadow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Shadow.Location = new System.Drawing.Point(3, 97);
			this.checkBox_Shadow.Name = "checkBox_Shadow";
			this.checkBox_Shadow.Size = new System.Drawing.Size(76, 16);
			this.checkBox_Shadow.TabIndex = 10;
			this.checkBox_Shadow.Text = "影付き(&W):";
			this.checkBox_Shadow.UseVisualStyleBackColor = true;
			this.checkBox_Shadow.CheckedChanged += new System.EventHandler(this.checkBox_Shadow_CheckedChanged);
			this.checkBox_Outline.AutoSize = true;
			this.checkBox_Outline.Checked = true;
			this.checkBox_Outline.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Outline.Location = new System.Drawing.Point(3, 122);
			this.checkBox_Outline.Name = "checkBox_Outline";
			this.checkBox_Outline.Size = new System.Drawing.Size(75, 16);
			this.checkBox_Outline.TabIndex = 13;
			this.checkBox_Outline.Text = "中抜き(&O):";
			this.checkBox_Outline.UseVisualStyleBackColor = true;
			this.checkBox_Outline.CheckedChanged += new System.EventHandler(this.checkBox_Outline_CheckedChanged);
			this.checkBox_Emboss.AutoSize = true;
			this.checkBox_Emboss.Checked = true;
			this.checkBox_Emboss.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Emboss.Location = new System.Drawing.Point(3, 147);
			this.checkBox_Emboss.Name = "checkBox_Emboss";
			this.checkBox_Emboss.Size = new System.Drawing.Size(83, 16);
			this.checkBox_Emboss.TabIndex = 16;
			this.checkBox_Emboss.Text = "浮き出し(&E):";
			this.checkBox_Emboss.UseVisualStyleBackColor = true;
			this.checkBox_Emboss.CheckedChanged += new System.EventHandler(this.checkBox_Emboss_CheckedChanged);
			this.checkBox_Engrave.AutoSize = true;
			this.checkBox_Engrave.Checked = true;
			this.checkBox_Engrave.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Engrave.Location = new System.Drawing.Point(3, 172);
			this.checkBox_Engrave.Name = "checkBox_Engrave";
			this.checkBox_Engrave.Size = new System.Drawing.Size(83, 16);
			this.checkBox_Engrave.TabIndex = 19;
			this.checkBox_Engrave.Text = "浮き彫り(&V):";
			this.checkBox_Engrave.UseVisualStyleBackColor = true;
			this.checkBox_Engrave.CheckedChanged += new System.EventHandler(this.checkBox_Engrave_CheckedChanged);
			this.checkBox_SmallCaps.AutoSize = true;
			this.checkBox_SmallCaps.Checked = true;
			this.checkBox_SmallCaps.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_SmallCaps.Location = new System.Drawing.Point(3, 197);
			this.checkBox_SmallCaps.Name = "checkBox_SmallCaps";
			this.checkBox_SmallCaps.Size = new System.Drawing.Size(115, 16);
			this.checkBox_SmallCaps.TabIndex = 22;
			this.checkBox_SmallCaps.Text = "小型英大文字(&M):";
			this.checkBox_SmallCaps.UseVisualStyleBackColor = true;
			this.checkBox_SmallCaps.CheckedChanged += new System.EventHandler(this.checkBox_SmallCaps_CheckedChanged);
			this.checkBox_UpperCase.AutoSize = true;
			this.checkBox_UpperCase.Checked = true;
			this.checkBox_UpperCase.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_UpperCase.Location = new System.Drawing.Point(3, 222);
			this.checkBox_UpperCase.Name = "checkBox_UpperCase";
			this.checkBox_UpperCase.Size = new System.Drawing.Size(107, 16);
			this.checkBox_UpperCase.TabIndex = 25;
			this.checkBox_UpperCase.Text = "すべて大文字(&A):";
			this.checkBox_UpperCase.UseVisualStyleBackColor = true;
			this.checkBox_UpperCase.CheckedChanged += new System.EventHandler(this.checkBox_UpperCase_CheckedChanged);
			this.checkBox_Hide.AutoSize = true;
			this.checkBox_Hide.Checked = true;
			this.checkBox_Hide.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Hide.Location = new System.Drawing.Point(3, 247);
			this.checkBox_Hide.Name = "checkBox_Hide";
			this.checkBox_Hide.Size = new System.Drawing.Size(87, 16);
			this.checkBox_Hide.TabIndex = 28;
			this.checkBox_Hide.Text = "隠し文字(&H):";
			this.checkBox_Hide.UseVisualStyleBackColor = true;
			this.checkBox_Hide.CheckedChanged += new System.EventHandler(this.checkBox_Hide_CheckedChanged);
			this.checkBox_HighLight.AutoSize = true;
			this.checkBox_HighLight.Checked = true;
			this.checkBox_HighLight.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_HighLight.Location = new System.Drawing.Point(3, 272);
			this.checkBox_HighLight.Name = "checkBox_HighLight";
			this.checkBox_HighLight.Size = new System.Drawing.Size(83, 16);
			this.checkBox_HighLight.TabIndex = 31;
			this.checkBox_HighLight.Text = "蛍光ペン(&L):";
			this.checkBox_HighLight.UseVisualStyleBackColor = true;
			this.checkBox_HighLight.CheckedChanged += new System.EventHandler(this.checkBox_HighLight_CheckedChanged);
			this.checkBox_Border.AutoSize = true;
			this.checkBox_Border.Checked = true;
			this.checkBox_Border.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Border.Location = new System.Drawing.Point(3, 296);
			this.checkBox_Border.Name = "checkBox_Border";
			this.checkBox_Border.Size = new System.Drawing.Size(76, 16);
			this.checkBox_Border.TabIndex = 34;
			this.checkBox_Border.Text = "囲み線(&E):";
			this.checkBox_Border.UseVisualStyleBackColor = true;
			this.checkBox_Border.CheckedChanged += new System.EventHandler(this.checkBox_Border_CheckedChanged);
			this.checkBox_Shading.AutoSize = true;
			this.checkBox_Shading.Checked = true;
			this.checkBox_Shading.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Shading.Location = new System.Drawing.Point(3, 322);
			this.checkBox_Shading.Name = "checkBox_Shading";
			this.checkBox_Shading.Size = new System.Drawing.Size(75, 16);
			this.checkBox_Shading.TabIndex = 37;
			this.checkBox_Shading.Text = "網掛け(&S):";
			this.checkBox_Shading.UseVisualStyleBackColor = true;
			this.checkBox_Shading.CheckedChanged += new System.EventHandler(this.checkBox_Shading_CheckedChanged);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBox_Shading);
			this.Controls.Add(this.checkBox_Border);
			this.Controls.Add(this.checkBox_HighLight);
			this.Controls.Add(this.checkBox_Hide);
			this.Controls.Add(this.checkBox_UpperCase);
			this.Controls.Add(this.checkBox_SmallCaps);
			this.Controls.Add(this.checkBox_Engrave);
			this.Controls.Add(this.checkBox_Emboss);
			this.Controls.Add(this.checkBox_Outline);
			this.Controls.Add(this.checkBox_Shadow);
			this.Controls.Add(this.checkBox_Sub);
			this.Controls.Add(this.checkBox_Sup);
			this.Controls.Add(this.checkBox_Cata);
			this.Controls.Add(this.textBox_CataE);
			this.Controls.Add(this.textBox_CataS);
			this.Controls.Add(this.textBox_ShadingE);
			this.Controls.Add(this.textBox_ShadingS);
			this.Controls.Add(this.textBox_BorderE);
			this.Controls.Add(this.textBox_BorderS);
			this.Controls.Add(this.textBox_HighLightE);
			this.Controls.Add(this.textBox_HighLightS);
			this.Controls.Add(this.textBox_HideE);
			this.Controls.Add(this.textBox_HideS);
			this.Controls.Add(this.textBox_UpperCaseE);
			this.Controls.Add(this.textBox_UpperCaseS);
			this.Controls.Add(this.textBox_SmallCapsE);
			this.Controls.Add(this.textBox_SmallCapsS);
			this.Controls.Add(this.textBox_EngraveE);
			this.Controls.Add(this.textBox_EngraveS);
			this.Controls.Add(this.textBox_EmbossE);
			this.Controls.Add(this.textBox_EmbossS);
			this.Controls.Add(this.textBox_OutlineE);
			this.Controls.Add(this.textBox_OutlineS);
			this.Controls.Add(this.label_End);
			this.Controls.Add(this.label_Start);
			this.Controls.Add(this.textBox_ShadowE);
			this.Controls.Add(this.textBox_ShadowS);
			this.Controls.Add(this.textBox_SubE);
			this.Controls.Add(this.textBox_SubS);
			this.Controls.Add(this.textBox_SupE);
			this.Controls.Add(this.textBox_SupS);
			this.Name = "ControlCharDecoration";
			this.Size = new System.Drawing.Size(455, 372);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Column headings: label_Start sits above the start text boxes at x 125, and label_End
		/// sits above the end text boxes at x 291.
		/// </summary>
		private System.Windows.Forms.Label label_End;
		private System.Windows.Forms.Label label_Start;
		/// <summary>
		/// Each decoration has a start (S) and an end (E) text box, both 160 by 19 pixels, in the
		/// same row. Rows are about 25 pixels apart, from y 19 for Cata to y 320 for Shading.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_ShadowE;
		private System.Windows.Forms.TextBox textBox_ShadowS;
		private System.Windows.Forms.TextBox textBox_SubE;
		private System.Windows.Forms.TextBox textBox_SubS;
		private System.Windows.Forms.TextBox textBox_SupE;
		private System.Windows.Forms.TextBox textBox_SupS;
		private System.Windows.Forms.TextBox textBox_OutlineE;
		private System.Windows.Forms.TextBox textBox_OutlineS;
		private System.Windows.Forms.TextBox textBox_EmbossE;
		private System.Windows.Forms.TextBox textBox_EmbossS;
		private System.Windows.Forms.TextBox textBox_EngraveE;
		private System.Windows.Forms.TextBox textBox_EngraveS;
		private System.Windows.Forms.TextBox textBox_SmallCapsE;
		private System.Windows.Forms.TextBox textBox_SmallCapsS;
		/// <summary>
		/// Every text box begins with a designer default text and starts enabled. This matches its
		/// checkbox, which the designer also starts checked.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_UpperCaseE;
		private System.Windows.Forms.TextBox textBox_UpperCaseS;
		private System.Windows.Forms.TextBox textBox_HideE;
		private System.Windows.Forms.TextBox textBox_HideS;
		private System.Windows.Forms.TextBox textBox_HighLightE;
		private System.Windows.Forms.TextBox textBox_HighLightS;
		private System.Windows.Forms.TextBox textBox_BorderE;
		private System.Windows.Forms.TextBox textBox_BorderS;
		private System.Windows.Forms.TextBox textBox_ShadingE;
		private System.Windows.Forms.TextBox textBox_ShadingS;
		private System.Windows.Forms.TextBox textBox_CataE;
		private System.Windows.Forms.TextBox textBox_CataS;
		/// <summary>
		/// All thirteen checkboxes start checked, sit at x 3 beside their row, and show an access
		/// key in their caption.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_Cata;
		private System.Windows.Forms.CheckBox checkBox_Sup;
		private System.Windows.Forms.CheckBox checkBox_Sub;
		private System.Windows.Forms.CheckBox checkBox_Shadow;
		private System.Windows.Forms.CheckBox checkBox_Outline;
		private System.Windows.Forms.CheckBox checkBox_Emboss;
		private System.Windows.Forms.CheckBox checkBox_Engrave;
		private System.Windows.Forms.CheckBox checkBox_SmallCaps;
		private System.Windows.Forms.CheckBox checkBox_UpperCase;
		private System.Windows.Forms.CheckBox checkBox_Hide;
		private System.Windows.Forms.CheckBox checkBox_HighLight;
		private System.Windows.Forms.CheckBox checkBox_Border;
		/// <summary>
		/// Shading is the last row, with its checkbox at y 322, inside a control that is 455 by 372
		/// pixels.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_Shading;
	}
}
