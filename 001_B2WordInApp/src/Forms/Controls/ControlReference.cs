/*
 * Shows six rows of reference settings, each a checkbox with a start and an end text box, and
 * copies them to and from a Comment_Reference object through Store and ReStore. Checking or
 * unchecking a row's box turns that row's two text boxes on or off. Every text or check change is
 * also routed to ControlValueChanged. Assigning FunctionSetting disables each row whose flag in
 * that object is true. The Note row maps to the CrackNote members and the CContents row to the
 * FigureContents members.
 */
namespace B2WordInApp.Forms.Controls {
    using CaldaRa.Setting.Option;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ControlReference : CommentControlBase {
        /// <summary>
        /// Kept so ReflectFunctionSetting can read it; while it is null, no row is disabled.
        /// </summary>
        private FunctionSetting _functionSetting;
        private IContainer components = null;
        /// <summary>
        /// Fields ending in S hold a row's start text, and those ending in E hold its end text.
        /// </summary>
        private TextBox textBox_CContentsE;
        private TextBox textBox_CContentsS;
        private TextBox textBox_ContentsE;
        private TextBox textBox_ContentsS;
        private Label label_End;
        private Label label_Start;
        private TextBox textBox_IndexE;
        private TextBox textBox_IndexS;
        private TextBox textBox_CaptionE;
        private TextBox textBox_CaptionS;
        private TextBox textBox_FootNoteE;
        private TextBox textBox_FootNoteS;
        private TextBox textBox_NoteE;
        private TextBox textBox_NoteS;
        private CheckBox checkBox_FootNote;
        private CheckBox checkBox_Caption;
        private CheckBox checkBox_Index;
        private CheckBox checkBox_Contents;
        private CheckBox checkBox_CContents;
        private CheckBox checkBox_Note;

        /// <summary>
        /// Handlers are attached only after InitializeComponent, so the designer's default Text and
        /// Checked assignments never reach ControlValueChanged.
        /// </summary>
        public ControlReference() {
            this.InitializeComponent();
            // Only direct children are visited. Every text box and checkbox is added straight to
            // this control, so each one is hooked and the two labels are skipped. A checkbox runs
            // its row handler first, because that handler was attached earlier.
            foreach (Control control in this.Controls) {
                if (control is TextBox) {
                    control.TextChanged += new EventHandler(this.ControlValueChanged);
                }
                else if (control is CheckBox) {
                    CheckBox checkBox = control as CheckBox;
                    checkBox.CheckedChanged += new EventHandler(this.ControlValueChanged);
                }
            }
            this.ToVisible();
        }

        /// <summary>
        /// Text is read whether or not a box is enabled, so a disabled or unchecked row still
        /// stores its current strings.
        /// </summary>
        public void Store(CaldaRa.Setting.Option.Comment.Comment_Reference setting) {
            setting.FootNote = this.checkBox_FootNote.Checked;
            setting.Caption = this.checkBox_Caption.Checked;
            setting.Index = this.checkBox_Index.Checked;
            setting.Contents = this.checkBox_Contents.Checked;
            setting.FigureContents = this.checkBox_CContents.Checked;
            setting.CrackNote = this.checkBox_Note.Checked;
            setting.FootNote_S = this.textBox_FootNoteS.Text;
            setting.FootNote_E = this.textBox_FootNoteE.Text;
            setting.Caption_S = this.textBox_CaptionS.Text;
            setting.Caption_E = this.textBox_CaptionE.Text;
            setting.Index_S = this.textBox_IndexS.Text;
            setting.Index_E = this.textBox_IndexE.Text;
            setting.Contents_S = this.textBox_ContentsS.Text;
            setting.Contents_E = this.textBox_ContentsE.Text;
            setting.FigureContents_S = this.textBox_CContentsS.Text;
            setting.FigureContents_E = this.textBox_CContentsE.Text;
            setting.CrackNote_S = this.textBox_NoteS.Text;
            setting.CrackNote_E = this.textBox_NoteE.Text;
        }

        /// <summary>
        /// Changing a row's Checked value fires its row handler, which resets both text boxes'
        /// Enabled from it. Each changed value also raises ControlValueChanged. So a row disabled
        /// by FunctionSetting can have its text boxes turned back on here if its Checked value
        /// changes.
        /// </summary>
        public void ReStore(CaldaRa.Setting.Option.Comment.Comment_Reference setting) {
            this.checkBox_FootNote.Checked = setting.FootNote;
            this.checkBox_Caption.Checked = setting.Caption;
            this.checkBox_Index.Checked = setting.Index;
            this.checkBox_Contents.Checked = setting.Contents;
            this.checkBox_CContents.Checked = setting.FigureContents;
            this.checkBox_Note.Checked = setting.CrackNote;
            this.textBox_FootNoteS.Text = setting.FootNote_S;
            this.textBox_FootNoteE.Text = setting.FootNote_E;
            this.textBox_CaptionS.Text = setting.Caption_S;
            this.textBox_CaptionE.Text = setting.Caption_E;
            this.textBox_IndexS.Text = setting.Index_S;
            this.textBox_IndexE.Text = setting.Index_E;
            this.textBox_ContentsS.Text = setting.Contents_S;
            this.textBox_ContentsE.Text = setting.Contents_E;
            this.textBox_CContentsS.Text = setting.FigureContents_S;
            this.textBox_CContentsE.Text = setting.FigureContents_E;
            this.textBox_NoteS.Text = setting.CrackNote_S;
            this.textBox_NoteE.Text = setting.CrackNote_E;
        }

        /// <summary>
        /// This only turns rows off. A null setting or a false flag leaves a row's current Enabled
        /// state as it is, so nothing disabled by an earlier assignment is re-enabled by a later
        /// one.
        /// </summary>
        private void ReflectFunctionSetting() {
            if (this._functionSetting != null) {
                if (this._functionSetting.FootNoteCommand) {
                    this.checkBox_FootNote.Enabled = false;
                    this.textBox_FootNoteS.Enabled = false;
                    this.textBox_FootNoteE.Enabled = false;
                }
                if (this._functionSetting.Caption) {
                    this.checkBox_Caption.Enabled = false;
                    this.textBox_CaptionS.Enabled = false;
                    this.textBox_CaptionE.Enabled = false;
                }
                if (this._functionSetting.Index) {
                    this.checkBox_Index.Enabled = false;
                    this.textBox_IndexS.Enabled = false;
                    this.textBox_IndexE.Enabled = false;
                }
                if (this._functionSetting.Contents) {
                    this.checkBox_Contents.Enabled = false;
                    this.textBox_ContentsS.Enabled = false;
                    this.textBox_ContentsE.Enabled = false;
                }
                if (this._functionSetting.FigureContents) {
                    this.checkBox_CContents.Enabled = false;
                    this.textBox_CContentsS.Enabled = false;
                    this.textBox_CContentsE.Enabled = false;
                }
                if (this._functionSetting.CrackNote) {
                    this.checkBox_Note.Enabled = false;
                    this.textBox_NoteS.Enabled = false;
                    this.textBox_NoteE.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Each row handler below follows the same pattern: the text box pair tracks the checkbox.
        /// For example, unchecking FootNote disables FootNoteS and FootNoteE, while the checkbox
        /// itself stays usable.
        /// </summary>
        private void checkBox_FootNote_CheckedChanged(object sender, EventArgs e) {
            if (this.checkBox_FootNote.Checked) {
                this.textBox_FootNoteS.Enabled = true;
                this.textBox_FootNoteE.Enabled = true;
            }
            else {
                this.textBox_FootNoteS.Enabled = false;
                this.textBox_FootNoteE.Enabled = false;
            }
        }

        private void checkBox_Caption_CheckedChanged(object sender, EventArgs e) {
            if (this.checkBox_Caption.Checked) {
                this.textBox_CaptionS.Enabled = true;
                this.textBox_CaptionE.Enabled = true;
            }
            else {
                this.textBox_CaptionS.Enabled = false;
                this.textBox_CaptionE.Enabled = false;
            }
        }

        private void checkBox_Index_CheckedChanged(object sender, EventArgs e) {
            if (this.checkBox_Index.Checked) {
                this.textBox_IndexS.Enabled = true;
                this.textBox_IndexE.Enabled = true;
            }
            else {
                this.textBox_IndexS.Enabled = false;
                this.textBox_IndexE.Enabled = false;
            }
        }

        private void checkBox_Contents_CheckedChanged(object sender, EventArgs e) {
            if (this.checkBox_Contents.Checked) {
                this.textBox_ContentsS.Enabled = true;
                this.textBox_ContentsE.Enabled = true;
            }
            else {
                this.textBox_ContentsS.Enabled = false;
                this.textBox_ContentsE.Enabled = false;
            }
        }

        private void checkBox_CContents_CheckedChanged(object sender, EventArgs e) {
            if (this.checkBox_CContents.Checked) {
                this.textBox_CContentsS.Enabled = true;
                this.textBox_CContentsE.Enabled = true;
            }
            else {
                this.textBox_CContentsS.Enabled = false;
                this.textBox_CContentsE.Enabled = false;
            }
        }

        private void checkBox_Note_CheckedChanged(object sender, EventArgs e) {
            if (this.checkBox_Note.Checked) {
                this.textBox_NoteS.Enabled = true;
                this.textBox_NoteE.Enabled = true;
            }
            else {
                this.textBox_NoteS.Enabled = false;
                this.textBox_NoteE.Enabled = false;
            }
        }

        /// <summary>
        /// Write-only; each assignment immediately reapplies the row disabling against the new
        /// value.
        /// </summary>
        public FunctionSetting FunctionSetting {
            set {
                this._functionSetting = value;
                this.ReflectFunctionSetting();
            }
        }

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// class release its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows sit 25 pixels apart, from y 19 for FootNote to y 144 for Note. Start boxes sit at x
        /// 125 and end boxes at x 291, and the tab order runs checkbox, start, end within each row.
        /// All checkboxes start checked, and each end default repeats its start default with a
        /// slash added after "C ".
        /// </summary>
        private void InitializeComponent() {
            this.textBox_CContentsE = new TextBox();
            this.textBox_CContentsS = new TextBox();
            this.textBox_ContentsE = new TextBox();
            this.textBox_ContentsS = new TextBox();
            this.label_End = new Label();
            this.label_Start = new Label();
            this.textBox_IndexE = new TextBox();
            this.textBox_IndexS = new TextBox();
            this.textBox_CaptionE = new TextBox();
            this.textBox_CaptionS = new TextBox();
            this.textBox_FootNoteE = new TextBox();
            this.textBox_FootNoteS = new TextBox();
            this.textBox_NoteE = new TextBox();
            this.textBox_NoteS = new TextBox();
            this.checkBox_FootNote = new CheckBox();
            this.checkBox_Caption = new CheckBox();
            this.checkBox_Index = new CheckBox();
            this.checkBox_Contents = new CheckBox();
            this.checkBox_CContents = new CheckBox();
            this.checkBox_Note = new CheckBox();
            this.SuspendLayout();
            this.textBox_CContentsE.Location = new System.Drawing.Point(0x123, 0x77);
            this.textBox_CContentsE.Name = "textBox_CContentsE";
            this.textBox_CContentsE.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_CContentsE.TabIndex = 0x10;
            this.textBox_CContentsE.Text = "<C /N_図表目次>";
            this.textBox_CContentsS.Location = new System.Drawing.Point(0x7d, 0x77);
            this.textBox_CContentsS.Name = "textBox_CContentsS";
            this.textBox_CContentsS.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_CContentsS.TabIndex = 15;
            this.textBox_CContentsS.Text = "<C N_図表目次>";
            this.textBox_ContentsE.Location = new System.Drawing.Point(0x123, 0x5e);
            this.textBox_ContentsE.Name = "textBox_ContentsE";
            this.textBox_ContentsE.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_ContentsE.TabIndex = 13;
            this.textBox_ContentsE.Text = "<C /N_目次>";
            this.textBox_ContentsS.Location = new System.Drawing.Point(0x7d, 0x5e);
            this.textBox_ContentsS.Name = "textBox_ContentsS";
            this.textBox_ContentsS.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_ContentsS.TabIndex = 12;
            this.textBox_ContentsS.Text = "<C N_目次>";
            this.label_End.AutoSize = true;
            this.label_End.Location = new System.Drawing.Point(0x121, 4);
            this.label_End.Name = "label_End";
            this.label_End.Size = new System.Drawing.Size(0x1d, 12);
            this.label_End.TabIndex = 1;
            this.label_End.Text = "終了";
            this.label_Start.AutoSize = true;
            this.label_Start.Location = new System.Drawing.Point(0x7b, 4);
            this.label_Start.Name = "label_Start";
            this.label_Start.Size = new System.Drawing.Size(0x1d, 12);
            this.label_Start.TabIndex = 0;
            this.label_Start.Text = "開始";
            this.textBox_IndexE.Location = new System.Drawing.Point(0x123, 0x45);
            this.textBox_IndexE.Name = "textBox_IndexE";
            this.textBox_IndexE.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_IndexE.TabIndex = 10;
            this.textBox_IndexE.Text = "<C /N_索引>";
            this.textBox_IndexS.Location = new System.Drawing.Point(0x7d, 0x45);
            this.textBox_IndexS.Name = "textBox_IndexS";
            this.textBox_IndexS.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_IndexS.TabIndex = 9;
            this.textBox_IndexS.Text = "<C N_索引>";
            this.textBox_CaptionE.Location = new System.Drawing.Point(0x123, 0x2c);
            this.textBox_CaptionE.Name = "textBox_CaptionE";
            this.textBox_CaptionE.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_CaptionE.TabIndex = 7;
            this.textBox_CaptionE.Text = "<C /N_図表番号>";
            this.textBox_CaptionS.Location = new System.Drawing.Point(0x7d, 0x2c);
            this.textBox_CaptionS.Name = "textBox_CaptionS";
            this.textBox_CaptionS.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_CaptionS.TabIndex = 6;
            this.textBox_CaptionS.Text = "<C N_図表番号>";
            this.textBox_FootNoteE.Location = new System.Drawing.Point(0x123, 0x13);
            this.textBox_FootNoteE.Name = "textBox_FootNoteE";
            this.textBox_FootNoteE.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_FootNoteE.TabIndex = 4;
            this.textBox_FootNoteE.Text = "<C /N_脚注>";
            this.textBox_FootNoteS.Location = new System.Drawing.Point(0x7d, 0x13);
            this.textBox_FootNoteS.Name = "textBox_FootNoteS";
            this.textBox_FootNoteS.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_FootNoteS.TabIndex = 3;
            this.textBox_FootNoteS.Text = "<C N_脚注>";
            this.textBox_NoteE.Location = new System.Drawing.Point(0x123, 0x90);
            this.textBox_NoteE.Name = "textBox_NoteE";
            this.textBox_NoteE.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_NoteE.TabIndex = 0x13;
            this.textBox_NoteE.Text = "<C /F_割注>";
            this.textBox_NoteS.Location = new System.Drawing.Point(0x7d, 0x90);
            this.textBox_NoteS.Name = "textBox_NoteS";
            this.textBox_NoteS.Size = new System.Drawing.Size(160, 0x13);
            this.textBox_NoteS.TabIndex = 0x12;
            this.textBox_NoteS.Text = "<C F_割注>";
            this.checkBox_FootNote.AutoSize = true;
            this.checkBox_FootNote.Checked = true;
            this.checkBox_FootNote.CheckState = CheckState.Checked;
            this.checkBox_FootNote.Location = new System.Drawing.Point(3, 0x16);
            this.checkBox_FootNote.Name = "checkBox_FootNote";
            this.checkBox_FootNote.Size = new System.Drawing.Size(0x42, 0x10);
            this.checkBox_FootNote.TabIndex = 2;
            this.checkBox_FootNote.Text = "脚注(&N):";
            this.checkBox_FootNote.UseVisualStyleBackColor = true;
            this.checkBox_FootNote.CheckedChanged += new System.EventHandler(this.checkBox_FootNote_CheckedChanged);
            this.checkBox_Caption.AutoSize = true;
            this.checkBox_Caption.Checked = true;
            this.checkBox_Caption.CheckState = CheckState.Checked;
            this.checkBox_Caption.Location = new System.Drawing.Point(3, 0x2f);
            this.checkBox_Caption.Name = "checkBox_Caption";
            this.checkBox_Caption.Size = new System.Drawing.Size(90, 0x10);
            this.checkBox_Caption.TabIndex = 5;
            this.checkBox_Caption.Text = "図表番号(&C):";
            this.checkBox_Caption.UseVisualStyleBackColor = true;
            this.checkBox_Caption.CheckedChanged += new System.EventHandler(this.checkBox_Caption_CheckedChanged);
            this.checkBox_Index.AutoSize = true;
            this.checkBox_Index.Checked = true;
            this.checkBox_Index.CheckState = CheckState.Checked;
            this.checkBox_Index.Location = new System.Drawing.Point(3, 0x48);
            this.checkBox_Index.Name = "checkBox_Index";
            this.checkBox_Index.Size = new System.Drawing.Size(0x3d, 0x10);
            this.checkBox_Index.TabIndex = 8;
            this.checkBox_Index.Text = "索引(&I):";
            this.checkBox_Index.UseVisualStyleBackColor = true;
            this.checkBox_Index.CheckedChanged += new System.EventHandler(this.checkBox_Index_CheckedChanged);
            this.checkBox_Contents.AutoSize = true;
            this.checkBox_Contents.Checked = true;
            this.checkBox_Contents.CheckState = CheckState.Checked;
            this.checkBox_Contents.Location = new System.Drawing.Point(3, 0x61);
            this.checkBox_Contents.Name = "checkBox_Contents";
            this.checkBox_Contents.Size = new System.Drawing.Size(0x42, 0x10);
            this.checkBox_Contents.TabIndex = 11;
            this.checkBox_Contents.Text = "目次(&O):";
            this.checkBox_Contents.UseVisualStyleBackColor = true;
            this.checkBox_Contents.CheckedChanged += new System.EventHandler(this.checkBox_Contents_CheckedChanged);
            this.checkBox_CContents.AutoSize = true;
            this.checkBox_CContents.Checked = true;
            this.checkBox_CContents.CheckState = CheckState.Checked;
            this.checkBox_CContents.Location = new System.Drawing.Point(3, 0x7a);
            this.checkBox_CContents.Name = "checkBox_CContents";
            this.checkBox_CContents.Size = new System.Drawing.Size(90, 0x10);
            this.checkBox_CContents.TabIndex = 14;
            this.checkBox_CContents.Text = "図表目次(&D):";
            this.checkBox_CContents.UseVisualStyleBackColor = true;
            this.checkBox_CContents.CheckedChanged += new System.EventHandler(this.checkBox_CContents_CheckedChanged);
            this.checkBox_Note.AutoSize = true;
            this.checkBox_Note.Checked = true;
            this.checkBox_Note.CheckState = CheckState.Checked;
            this.checkBox_Note.Location = new System.Drawing.Point(3, 0x93);
            this.checkBox_Note.Name = "checkBox_Note";
            this.checkBox_Note.Size = new System.Drawing.Size(0x43, 0x10);
            this.checkBox_Note.TabIndex = 0x11;
            this.checkBox_Note.Text = "割注(&W):";
            this.checkBox_Note.UseVisualStyleBackColor = true;
            this.checkBox_Note.CheckedChanged += new System.EventHandler(this.checkBox_Note_CheckedChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.checkBox_Note);
            base.Controls.Add(this.checkBox_CContents);
            base.Controls.Add(this.checkBox_Contents);
            base.Controls.Add(this.checkBox_Index);
            base.Controls.Add(this.checkBox_Caption);
            base.Controls.Add(this.checkBox_FootNote);
            base.Controls.Add(this.textBox_NoteE);
            base.Controls.Add(this.textBox_NoteS);
            base.Controls.Add(this.textBox_CContentsE);
            base.Controls.Add(this.textBox_CContentsS);
            base.Controls.Add(this.textBox_ContentsE);
            base.Controls.Add(this.textBox_ContentsS);
            base.Controls.Add(this.label_End);
            base.Controls.Add(this.label_Start);
            base.Controls.Add(this.textBox_IndexE);
            base.Controls.Add(this.textBox_IndexS);
            base.Controls.Add(this.textBox_CaptionE);
            base.Controls.Add(this.textBox_CaptionS);
            base.Controls.Add(this.textBox_FootNoteE);
            base.Controls.Add(this.textBox_FootNoteS);
            base.Name = "ControlReference";
            base.Size = new System.Drawing.Size(0x1c7, 180);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
