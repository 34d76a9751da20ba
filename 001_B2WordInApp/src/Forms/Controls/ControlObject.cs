/*
 * A two-row settings panel, one row for figures and one for math, each with a checkbox and start
 * and end tag text boxes. Store copies the current values into a Comment_Object and ReStore copies
 * them back. A row's checkbox turns its two text boxes on or off, and assigning FunctionSetting
 * locks the rows whose feature is switched on there.
 */
namespace B2WordInApp.Forms.Controls {
    using CaldaRa.Setting.Option;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// オブジェクト(図版・数式)のコメント設定。行ごとにチェックボックスと開始/終了タグ。
    /// </summary>
    public class ControlObject : CommentControlBase {
        private FunctionSetting _functionSetting;
        private IContainer components = null;
        private Label label_Start;
        private Label label_End;
        private CheckBox checkBox_Figure;
        private TextBox textBox_FigureS;
        private TextBox textBox_FigureE;
        private CheckBox checkBox_Math;
        private TextBox textBox_MathS;
        private TextBox textBox_MathE;

        public ControlObject() {
            this.InitializeComponent();
            // This only walks direct children, which is where InitializeComponent puts all eight
            // controls. So the four text boxes and two checkboxes get hooked, and the labels are
            // skipped. It must run after InitializeComponent, which creates the controls.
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

        public void Store(CaldaRa.Setting.Option.Comment.Comment_Object setting) {
            setting.Figure = this.checkBox_Figure.Checked;
            setting.Math = this.checkBox_Math.Checked;
            setting.Figure_S = this.textBox_FigureS.Text;
            setting.Figure_E = this.textBox_FigureE.Text;
            setting.Math_S = this.textBox_MathS.Text;
            setting.Math_E = this.textBox_MathE.Text;
        }

        /// <summary>
        /// Assigning Checked here fires the row handlers when the value changes, so text box
        /// enablement follows the restored flags.
        /// </summary>
        public void ReStore(CaldaRa.Setting.Option.Comment.Comment_Object setting) {
            this.checkBox_Figure.Checked = setting.Figure;
            this.checkBox_Math.Checked = setting.Math;
            this.textBox_FigureS.Text = setting.Figure_S;
            this.textBox_FigureE.Text = setting.Figure_E;
            this.textBox_MathS.Text = setting.Math_S;
            this.textBox_MathE.Text = setting.Math_E;
        }

        // 変換する機能の行は編集できなくする
        private void ReflectFunctionSetting() {
            // A null setting changes nothing. A false flag leaves that row's current Enabled
            // states as they are, since this method only ever disables.
            if (this._functionSetting != null) {
                if (this._functionSetting.Figure) {
                    this.checkBox_Figure.Enabled = false;
                    this.textBox_FigureS.Enabled = false;
                    this.textBox_FigureE.Enabled = false;
                }
                if (this._functionSetting.Math) {
                    this.checkBox_Math.Enabled = false;
                    this.textBox_MathS.Enabled = false;
                    this.textBox_MathE.Enabled = false;
                }
            }
        }

        private void checkBox_Figure_CheckedChanged(object sender, EventArgs e) {
            // For example, unchecking Figure disables both figure tag boxes, and checking it
            // enables them again.
            this.textBox_FigureS.Enabled = this.checkBox_Figure.Checked;
            this.textBox_FigureE.Enabled = this.checkBox_Figure.Checked;
        }

        private void checkBox_Math_CheckedChanged(object sender, EventArgs e) {
            this.textBox_MathS.Enabled = this.checkBox_Math.Checked;
            this.textBox_MathE.Enabled = this.checkBox_Math.Checked;
        }

        /// <summary>
        /// The property is write-only, and assigning it applies the lock at once.
        /// </summary>
        public FunctionSetting FunctionSetting {
            set {
                this._functionSetting = value;
                this.ReflectFunctionSetting();
            }
        }

        protected override void Dispose(bool disposing) {
            // InitializeComponent never creates components, so normally only the base disposal
            // runs.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both rows start checked with default tags. Checked is set before the row handlers are
        /// attached, so they do not run here.
        /// </summary>
        private void InitializeComponent() {
            this.label_Start = new Label();
            this.label_End = new Label();
            this.checkBox_Figure = new CheckBox();
            this.textBox_FigureS = new TextBox();
            this.textBox_FigureE = new TextBox();
            this.checkBox_Math = new CheckBox();
            this.textBox_MathS = new TextBox();
            this.textBox_MathE = new TextBox();
            this.SuspendLayout();
            this.label_Start.AutoSize = true;
            this.label_Start.Location = new System.Drawing.Point(123, 4);
            this.label_Start.Name = "label_Start";
            this.label_Start.Size = new System.Drawing.Size(29, 12);
            this.label_Start.TabIndex = 0;
            this.label_Start.Text = "開始";
            this.label_End.AutoSize = true;
            this.label_End.Location = new System.Drawing.Point(289, 4);
            this.label_End.Name = "label_End";
            this.label_End.Size = new System.Drawing.Size(29, 12);
            this.label_End.TabIndex = 1;
            this.label_End.Text = "終了";
            this.checkBox_Figure.AutoSize = true;
            this.checkBox_Figure.Checked = true;
            this.checkBox_Figure.CheckState = CheckState.Checked;
            this.checkBox_Figure.Location = new System.Drawing.Point(3, 22);
            this.checkBox_Figure.Name = "checkBox_Figure";
            this.checkBox_Figure.Size = new System.Drawing.Size(66, 16);
            this.checkBox_Figure.TabIndex = 2;
            this.checkBox_Figure.Text = "図版(&F):";
            this.checkBox_Figure.UseVisualStyleBackColor = true;
            this.checkBox_Figure.CheckedChanged += new System.EventHandler(this.checkBox_Figure_CheckedChanged);
            this.textBox_FigureS.Location = new System.Drawing.Point(125, 19);
            this.textBox_FigureS.Name = "textBox_FigureS";
            this.textBox_FigureS.Size = new System.Drawing.Size(160, 19);
            this.textBox_FigureS.TabIndex = 3;
            this.textBox_FigureS.Text = "<C N_図>";
            this.textBox_FigureE.Location = new System.Drawing.Point(291, 19);
            this.textBox_FigureE.Name = "textBox_FigureE";
            this.textBox_FigureE.Size = new System.Drawing.Size(160, 19);
            this.textBox_FigureE.TabIndex = 4;
            this.textBox_FigureE.Text = "<C /N_図>";
            this.checkBox_Math.AutoSize = true;
            this.checkBox_Math.Checked = true;
            this.checkBox_Math.CheckState = CheckState.Checked;
            this.checkBox_Math.Location = new System.Drawing.Point(3, 47);
            this.checkBox_Math.Name = "checkBox_Math";
            this.checkBox_Math.Size = new System.Drawing.Size(66, 16);
            this.checkBox_Math.TabIndex = 5;
            this.checkBox_Math.Text = "数式(&M):";
            this.checkBox_Math.UseVisualStyleBackColor = true;
            this.checkBox_Math.CheckedChanged += new System.EventHandler(this.checkBox_Math_CheckedChanged);
            this.textBox_MathS.Location = new System.Drawing.Point(125, 44);
            this.textBox_MathS.Name = "textBox_MathS";
            this.textBox_MathS.Size = new System.Drawing.Size(160, 19);
            this.textBox_MathS.TabIndex = 6;
            this.textBox_MathS.Text = "<C N_数式>";
            this.textBox_MathE.Location = new System.Drawing.Point(291, 44);
            this.textBox_MathE.Name = "textBox_MathE";
            this.textBox_MathE.Size = new System.Drawing.Size(160, 19);
            this.textBox_MathE.TabIndex = 7;
            this.textBox_MathE.Text = "<C /N_数式>";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.textBox_MathE);
            base.Controls.Add(this.textBox_MathS);
            base.Controls.Add(this.checkBox_Math);
            base.Controls.Add(this.textBox_FigureE);
            base.Controls.Add(this.textBox_FigureS);
            base.Controls.Add(this.checkBox_Figure);
            base.Controls.Add(this.label_End);
            base.Controls.Add(this.label_Start);
            base.Name = "ControlObject";
            base.Size = new System.Drawing.Size(455, 372);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
