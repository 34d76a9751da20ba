/*
 * Runs a modal dialog for editing comment settings, which are split into six groups, each with its
 * own panel control; picking an item in the list box swaps which panel is shown. ReStore copies
 * each group of the CommentSetting into its panel, and Store copies the panel values back when OK
 * or Apply is pressed. Every shown panel's Changing event routes to ControlValueChanged, which
 * adds " *" to the title and enables Apply; Store and ReStore remove that mark again. The
 * "default" button uses Reset, which swaps in freshly built panels whose values differ from new
 * ones and then re-attaches the character and function settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CaldaRa.Setting.Option.Comment;
using CaldaRa.Setting.Option;

namespace B2WordInApp.Forms
{
    /// <summary> 単語情報コメントの設定ダイアログ表示するフォームクラスです </summary>
    public class FormComment : System.Windows.Forms.Form
    {

        /// <summary> 必要なデザイナー変数です。 </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 設定のジャンルリストボックスです </summary>
        private System.Windows.Forms.ListBox listBox_Genre;

        /// <summary> リストボックス上のラベルです </summary>
        private System.Windows.Forms.Label label_Genre;

        /// <summary> OKボタンです </summary>
        private System.Windows.Forms.Button buttonOK;

        /// <summary> キャンセルボタンです </summary>
        private System.Windows.Forms.Button buttonCancel;

        /// <summary> デフォルトにもどすボタンです </summary>
        private System.Windows.Forms.Button buttonDefault;

        /// <summary> セパレータ用のラベルです </summary>
        private System.Windows.Forms.Label labelBorderC;

        /// <summary> 適応ボタンです </summary>
        private System.Windows.Forms.Button buttonApply;

        /// <summary> 文字設定です </summary>
        private CharacterSetting _characterSetting;

        /// <summary> 機能設定です </summary>
        private FunctionSetting _functionSetting;

        /// <summary> コメント設定です </summary>
        private CommentSetting _commentSetting;

        /// <summary> フォント表示用コントロールです </summary>
        private Controls.ControlFont controlFont = new Controls.ControlFont();

        /// <summary> 拡張書式表示用コントロールです </summary>
        private Controls.ControlExpFormat controlExpFormat = new Controls.ControlExpFormat();

        /// <summary> 下線表示用コントロールです </summary>
        private Controls.ControlLine controlLine = new Controls.ControlLine();

        /// <summary> 文字飾り表示用コントロールです </summary>
        private Controls.ControlCharDecoration controlCharDecoration = new Controls.ControlCharDecoration();

        /// <summary> 参照表示用コントロールです </summary>
        private Controls.ControlReference controlReference = new Controls.ControlReference();

        /// <summary> オブジェクト表示用コントロールです </summary>
        private Controls.ControlObject controlObject = new Controls.ControlObject();

        /// <summary> 現在選択中のグループのコントロールです </summary>
        private Controls.CommentControlBase selectControl;

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The null check is needed because InitializeComponent here never creates components,
            // so the field stays null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox_Genre = new System.Windows.Forms.ListBox();
            this.label_Genre = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.labelBorderC = new System.Windows.Forms.Label();
            this.buttonApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox_Genre
            // 
            this.listBox_Genre.FormattingEnabled = true;
            this.listBox_Genre.ItemHeight = 12;
            this.listBox_Genre.Items.AddRange(new object[] {
            "フォント",
            "拡張書式",
            "下線",
            "文字飾り",
            "参照",
            "オブジェクト"});
            this.listBox_Genre.Location = new System.Drawing.Point(12, 32);
            this.listBox_Genre.Name = "listBox_Genre";
            this.listBox_Genre.Size = new System.Drawing.Size(99, 376);
            this.listBox_Genre.TabIndex = 1;
            this.listBox_Genre.SelectedIndexChanged += new System.EventHandler(this.listBox_Genre_SelectedIndexChanged);
            // 
            // label_Genre
            // 
            this.label_Genre.AutoSize = true;
            this.label_Genre.Location = new System.Drawing.Point(13, 14);
            this.label_Genre.Name = "label_Genre";
            this.label_Genre.Size = new System.Drawing.Size(45, 12);
            this.label_Genre.TabIndex = 0;
            this.label_Genre.Text = "分類(&G)";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(335, 425);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(416, 425);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDefault.Location = new System.Drawing.Point(12, 425);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(111, 23);
            this.buttonDefault.TabIndex = 11;
            this.buttonDefault.Text = "デフォルトに戻す";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // labelBorderC
            // 
            this.labelBorderC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBorderC.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelBorderC.Location = new System.Drawing.Point(117, 408);
            this.labelBorderC.Name = "labelBorderC";
            this.labelBorderC.Size = new System.Drawing.Size(463, 14);
            this.labelBorderC.TabIndex = 12;
            this.labelBorderC.Text = "―――――――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Enabled = false;
            this.buttonApply.Location = new System.Drawing.Point(497, 425);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 10;
            this.buttonApply.Text = "適用";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // FormComment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 460);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.labelBorderC);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label_Genre);
            this.Controls.Add(this.listBox_Genre);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormComment";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "コメント設定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region "プロパティ"

        /// <summary> 文字設定をセットする </summary>
        public CharacterSetting CharacterSetting
        {
            set
            {
                // Only stores the reference; unlike the constructor, it does not pass it on, so
                // the font panel receives it the next time SetCharacterSetting runs, which happens
                // inside Reset.
                this._characterSetting = value;
            }
        }

        /// <summary> 機能設定をセットする </summary>
        public FunctionSetting FunctionSetting
        {
            set
            {
                // Only stores the reference; the panels receive it the next time
                // SetFunctionSetting runs, which happens inside Reset.
                this._functionSetting = value;
            }
        }

        /// <summary> コメント設定をセットする </summary>
        public CommentSetting Setting
        {
            // Store writes into this object, so a caller reads it after OK or Apply. Setting it
            // calls ReStore, so the controls show the assigned values.
            get
            {
                return _commentSetting;
            }
            set
            {
                _commentSetting = value;
                // Assigning null skips ReStore, so the panels keep showing the values they had
                // before.
                if (_commentSetting != null)
                {
                    ReStore();
                }
            }
        }
        #endregion

        #region "初期設定処理"
        /// <summary>
        /// FormCommentクラスのコンストラクタです
        /// </summary>
        /// <param name="commentSetting">コメント設定</param>
        /// <param name="characterSetting">文字設定</param>
        /// <param name="functionSetting">機能設定</param>
        public FormComment(CommentSetting commentSetting, CharacterSetting characterSetting, FunctionSetting functionSetting)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // DoubleBuffer together with AllPaintingInWmPaint paints the form through an
            // off-screen buffer, which reduces flicker when ReplaceControl swaps group panels.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            //属性の状態保持クラス
            if (commentSetting != null)
            {
                // The caller's object is kept by reference, so Store later writes straight into
                // it.
                this._commentSetting = commentSetting;
                ReStore();
            }
            else
            {
                // ReStore is not called on this path, so the panels keep the values their own
                // constructors gave them, not the values from Init.
                this._commentSetting = new CommentSetting();
                this._commentSetting.Init();
            }

            //文字設定の引継ぎ
            if (characterSetting != null)
            {
                this._characterSetting = characterSetting;
                // Runs before SelectedIndex is set to 0 below, so the font panel already holds
                // these settings when SelectedIndexChanged first shows it.
                SetCharacterSetting();
            }

            //機能設定の引継ぎ
            if (functionSetting != null)
            {
                this._functionSetting = functionSetting;
                // Every one of the six panels gets the same FunctionSetting reference.
                SetFunctionSetting();
            }

            //グループ選択は0番目
            listBox_Genre.SelectedIndex = 0;

        }

        /// <summary> FormCommentクラスのコンストラクタです </summary>
        public FormComment()
            : this(null, null, null)
        {
        }

        /// <summary> 文字設定をセットする </summary>
        private void SetCharacterSetting()
        {
            // Reset calls this even when the form was built without a character setting, so null
            // simply leaves the font panel as it is.
            if (_characterSetting == null)
            {
                return;
            }

            // Only the font panel takes the character setting.
            controlFont.CharacterSetting = this._characterSetting;
        }

        /// <summary> 機能設定をセットする </summary>
        private void SetFunctionSetting()
        {
            // Reset calls this even when no function setting was given; null leaves the panels
            // unchanged.
            if (_functionSetting == null)
            {
                return;
            }
            controlFont.FunctionSetting = this._functionSetting;
            controlExpFormat.FunctionSetting = this._functionSetting;
            controlLine.FunctionSetting = this._functionSetting;
            controlCharDecoration.FunctionSetting = this._functionSetting;
            controlReference.FunctionSetting = this._functionSetting;
            controlObject.FunctionSetting = this._functionSetting;

        }
        #endregion

        #region "コントロールの操作処理"
        /// <summary> 表示するグループのコントロールを入れ替える </summary>
        /// <param name="newControl">表示するコントロール</param>
        private void ReplaceControl(Controls.CommentControlBase newControl)
        {
            // ２重表示防止
            this.SuspendLayout();
            try
            {
                // The panel is added last, and its Changing event is subscribed again on every
                // call. A panel shown twice therefore calls ControlValueChanged twice per change,
                // which is harmless because that handler only sets a mark and a flag.
                this.Controls.Add(newControl);

                //コントロール上の値変更のイベント処理
                newControl.Changing += ControlValueChanged;

                //コントロールの設定
                newControl.Anchor = AnchorStyles.Left | AnchorStyles.Right;

                // Find returns matches in collection order, and Add appended newControl last. When
                // the group panels carry this name, c[0] is the panel shown before, and removing
                // it leaves one. Controls.Remove does not dispose, so the old panel keeps its
                // values and can be shown again.
                System.Windows.Forms.Control[] c = this.Controls.Find("ControlCommentChild", true);
                if (c.Length > 1)
                {
                    this.Controls.Remove(c[0]);
                }
            }
            finally
            {
                // Runs in finally so layout resumes even if Add or Remove throws.
                this.ResumeLayout();
            }
        }

        /// <summary> 画面上のコントロールの値を設定クラスに格納する </summary>
        private void Store()
        {
            // 画面上のフログメントを登録クラスに格納
            controlFont.Store(_commentSetting.Comment_Font);
            // Each panel writes into its matching part of _commentSetting, which must not be null
            // here. The constructor and Reset keep it set, but assigning Setting = null would not.
            controlExpFormat.Store(_commentSetting.Comment_ExpFormat);
            controlLine.Store(_commentSetting.Comment_Line);
            controlCharDecoration.Store(_commentSetting.Comment_CharDecoration);
            controlReference.Store(_commentSetting.Comment_Reference);
            controlObject.Store(_commentSetting.Comment_Object);

            // 変更マークをもとにもどす
            if (Text.EndsWith(" *"))
            {
                // Replace removes every " *" in the title; for example "コメント設定 *" becomes
                // "コメント設定".
                Text = Text.Replace(" *", "");
            }
        }

        /// <summary> 設定クラスからコントロール上に値をもどす </summary>
        private void ReStore()
        {
            // 登録クラスから画面上にフラグメントをもどす
            controlFont.ReStore(_commentSetting.Comment_Font);
            // Mirror of Store: each panel reads its part of _commentSetting.
            controlExpFormat.ReStore(_commentSetting.Comment_ExpFormat);
            controlLine.ReStore(_commentSetting.Comment_Line);
            controlCharDecoration.ReStore(_commentSetting.Comment_CharDecoration);
            controlReference.ReStore(_commentSetting.Comment_Reference);
            controlObject.ReStore(_commentSetting.Comment_Object);

            // 変更マークをもとにもどす
            if (Text.EndsWith(" *"))
            {
                // When ReStore runs from the constructor, the title has no mark yet, so this check
                // does nothing.
                Text = Text.Replace(" *", "");
            }
        }

        /// <summary> ２つのコントロールの値を比較。同じならTrue、異なっていればFalseを返す </summary>
        /// <param name="a">比較するコントロール</param>
        /// <param name="b">比較するコントロール</param>
        /// <returns>比較した結果</returns>
        private bool IsSameControls(System.Windows.Forms.Control a, System.Windows.Forms.Control b)
        {
            // A null or a type mismatch always counts as different, so Reset then replaces the
            // panel.
            if (a == null || b == null)
            {
                return false;
            }
            if (a.GetType() != b.GetType())
            {
                return false;
            }
            // Only TextBox text and CheckBox state are compared, and other control kinds are
            // skipped. The loop walks only a's direct children, while the lookup in b also
            // searches nested children.
            foreach (System.Windows.Forms.Control ctlSource in a.Controls)
            {
                if (ctlSource is System.Windows.Forms.TextBox)
                {
                    // The first control in b with the same name is used. A missing name counts as
                    // a difference.
                    System.Windows.Forms.Control[] ctlTargets = b.Controls.Find(ctlSource.Name, true);
                    if (ctlTargets != null && ctlTargets.Length > 0)
                    { 
                        if (ctlSource.Text != ctlTargets[0].Text)
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (ctlSource is System.Windows.Forms.CheckBox)
                {
                    System.Windows.Forms.Control[] ctlTargets = b.Controls.Find(ctlSource.Name, true);
                    if (ctlTargets != null && ctlTargets.Length > 0)
                    {
                        System.Windows.Forms.CheckBox chkSource = ctlSource as System.Windows.Forms.CheckBox;
                        System.Windows.Forms.CheckBox chkTarget = ctlTargets[0] as System.Windows.Forms.CheckBox;
                        if (chkSource.Checked != chkTarget.Checked)
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // If a has no TextBox or CheckBox children, the two always compare as the same.
            return true;
        }

        /// <summary> コントロールをデフォルト値にもどす </summary>
        /// <returns>リセットの結果</returns>
        private bool Reset()
        {
            // Becomes true if at least one of the six panels is replaced with a fresh instance.
            bool result = false;

            // For example, if the font panel still holds its constructor values, IsSameControls
            // returns true and the current instance stays. If one text box differs, the fresh
            // instance replaces the field.
            Controls.ControlFont controlFontTmp = new Controls.ControlFont();
            if (!IsSameControls(controlFontTmp, this.controlFont))
            {
                // Only the field changes here; the old instance stays in Controls if it is on
                // screen, and the new one gets Changing subscribed only when ReplaceControl shows
                // it.
                this.controlFont = controlFontTmp;
                result = true;
            }

            Controls.ControlExpFormat controlExpFormatTmp = new Controls.ControlExpFormat();
            if (!IsSameControls(controlExpFormatTmp, this.controlExpFormat))
            {
                this.controlExpFormat = controlExpFormatTmp;
                result = true;
            }

            Controls.ControlLine controlLineTmp = new Controls.ControlLine();
            if (!IsSameControls(controlLineTmp, this.controlLine))
            {
                this.controlLine = controlLineTmp;
                result = true;
            }

            Controls.ControlCharDecoration controlCharDecorationTmp = new Controls.ControlCharDecoration();
            if (!IsSameControls(controlCharDecorationTmp, this.controlCharDecoration))
            {
                this.controlCharDecoration = controlCharDecorationTmp;
                result = true;
            }

            Controls.ControlReference controlReferenceTmp = new Controls.ControlReference();
            if (!IsSameControls(controlReferenceTmp, this.controlReference))
            {
                this.controlReference = controlReferenceTmp;
                result = true;
            }

            Controls.ControlObject controlObjectTmp = new Controls.ControlObject();
            if (!IsSameControls(controlObjectTmp, this.controlObject))
            {
                this.controlObject = controlObjectTmp;
                result = true;
            }
            
            //文字設定コントロール
            SetCharacterSetting();

            //機能設定コントロール
            SetFunctionSetting();

            // The two setter calls above run even when nothing was replaced, and they give the
            // fresh panels the character and function settings they would otherwise lack.
            return result;
        }
        #endregion

        #region "イベント処理"
        /// <summary> リストボックスの項目を変えたら表示をそれに変更する </summary>
        /// <param name="sender">イベント送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void listBox_Genre_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Cases follow the order of the list box items, from 0 for フォント to 5 for オブジェクト. The
            // type check stops the shown panel from being added again when the same item is
            // chosen. Index -1 matches no case.
            switch (listBox_Genre.SelectedIndex)
            {
                case 0:
                    if (selectControl is Controls.ControlFont == false)
                    {
                        selectControl = controlFont;
                        ReplaceControl(selectControl);
                    }
                    break;
                case 1:
                    if (selectControl is Controls.ControlExpFormat == false)
                    {
                        selectControl = controlExpFormat;
                        ReplaceControl(selectControl);
                    }
                    break;
                case 2:
                    if (selectControl is Controls.ControlLine == false)
                    {
                        selectControl = controlLine;
                        ReplaceControl(selectControl);
                    }
                    break;
                case 3:
                    if (selectControl is Controls.ControlCharDecoration == false)
                    {
                        selectControl = controlCharDecoration;
                        ReplaceControl(selectControl);
                    }
                    break;
                case 4:
                    if (selectControl is Controls.ControlReference == false)
                    {
                        selectControl = controlReference;
                        ReplaceControl(selectControl);
                    }
                    break;
                case 5:
                    if (selectControl is Controls.ControlObject == false)
                    {
                        selectControl = controlObject;
                        ReplaceControl(selectControl);
                    }
                    break;

            }
        }

        /// <summary> OKボタンをクリックしたときの処理です </summary>
        /// <param name="sender">イベント送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Store runs before Close, so a caller that gets OK from ShowDialog can read the
            // edited values through Setting.
            DialogResult = DialogResult.OK;
            
            //値を格納
            Store();

            this.Close();
        }

        /// <summary> キャンセルボタンをクリックしたときの処理です </summary>
        /// <param name="sender">イベント送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Store is not called, so _commentSetting keeps whatever the last Apply wrote. Edits
            // made since then are not saved.
            DialogResult = DialogResult.Cancel;

            this.Close();
        }

        /// <summary> 適用ボタンをクリックしたときの処理です </summary>
        /// <param name="sender">イベント送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void buttonApply_Click(object sender, System.EventArgs e)
        {
            //値の格納
            Store();
            //適用ボタンの無効化
            if (buttonApply.Enabled)
            {
                // Apply stays disabled until the next ControlValueChanged.
                buttonApply.Enabled = false;
            }
        }

        /// <summary> デフォルトにもどすボタンをクリックしたときの処理です </summary>
        /// <param name="sender">イベント送信コントロール</param>
        /// <param name="e">イベント引数</param>
        private void buttonDefault_Click(object sender, System.EventArgs e)
        {
            // If Reset replaced nothing, no panel, setting or title changes.
            if (!Reset())
            {
                MessageBox.Show(this, "既にデフォルト値に設定されています。", "値の初期化", MessageBoxButtons.OK);
                return;
            }

            // The field may now point to a new instance while the old one is still on screen, so
            // the panel for the current index is shown again without the type check. Other
            // replaced groups appear when they are next selected.
            switch (listBox_Genre.SelectedIndex)
            {
                case 0:
                    selectControl = controlFont;
                    ReplaceControl(selectControl);
                    break;
                case 1:
                    selectControl = controlExpFormat;
                    ReplaceControl(selectControl);
                    break;
                case 2:
                    selectControl = controlLine;
                    ReplaceControl(selectControl);
                    break;
                case 3:
                    selectControl = controlCharDecoration;
                    ReplaceControl(selectControl);
                    break;
                case 4:
                    selectControl = controlReference;
                    ReplaceControl(selectControl);
                    break;
                case 5:
                    selectControl = controlObject;
                    ReplaceControl(selectControl);
                    break;

            }
            //ここでChangingを発生させる
            ControlValueChanged(sender, e);

            // By now the title carries the mark and Apply is enabled. The defaults reach the
            // CommentSetting only when OK or Apply calls Store.
            MessageBox.Show(this, "デフォルト値に設定しました。", "値の初期化", MessageBoxButtons.OK);
        }

        /// <summary> 子コントロールの値が変更されたときの処理です </summary>
        /// <param name="sender">イベント送信コントロール</param>
        /// <param name="e">イベント引数</param>
        /// <remarks>変更アスタリスクを追加し、適用ボタンを有効にする</remarks>
        public void ControlValueChanged(object sender, EventArgs e)
        {
            //変更アスタリスクの追加
            if (!Text.EndsWith(" *"))
            {
                // For example "コメント設定" becomes "コメント設定 *". The EndsWith guard keeps a single mark
                // when changes repeat.
                Text = Text + " *";
            }
            //適用ボタンの有効化
            if (!buttonApply.Enabled)
            {
                // Enabling Apply marks that the panel values differ from what was last stored or
                // restored.
                buttonApply.Enabled = true;
            }
        }
        #endregion

    }
}
