/*
 * Confirmation dialog asking whether to overwrite an existing file. The caller sets FileName to
 * fill the message, shows the form, then reads OverWriteDialogResult, which holds the clicked
 * button or None if the form was closed another way.
 */
using System;
using System.Windows.Forms;

namespace WordProcTool.Forms {
    /// <summary>
    /// 上書き確認ダイアログ
    /// </summary>
    public class FormConfOverWrite : Form {
        private Label label_Message;
        private Button button_Yes;
        private Button button_All;
        private Button button_No;
        private Button button_Cancel;

        /// <summary>
        /// 押されたボタン
        /// </summary>
        private OverWriteDialogResult _overWriteDialogResult = OverWriteDialogResult.None;

        public FormConfOverWrite() {
            InitializeComponent();
        }

        private void InitializeComponent() {
            this.label_Message = new Label();
            this.button_Yes = new Button();
            this.button_All = new Button();
            this.button_No = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            // 
            // label_Message
            // 
            this.label_Message.AutoSize = true;
            this.label_Message.Location = new System.Drawing.Point(12, 12);
            this.label_Message.MaximumSize = new System.Drawing.Size(380, 0);
            this.label_Message.Name = "label_Message";
            // 
            // button_Yes, button_All, button_No, button_Cancel
            // 
            InitButton(this.button_Yes, "はい(&Y)", 0, OverWriteDialogResult.Yes);
            InitButton(this.button_All, "すべてはい(&A)", 1, OverWriteDialogResult.All);
            InitButton(this.button_No, "いいえ(&N)", 2, OverWriteDialogResult.No);
            InitButton(this.button_Cancel, "キャンセル", 3, OverWriteDialogResult.Cancel);
            // 
            // FormConfOverWrite
            // 
            this.AcceptButton = this.button_Yes;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(404, 110);
            this.Controls.Add(this.label_Message);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfOverWrite";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "上書きの確認";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void InitButton(Button button, string text, int index, OverWriteDialogResult result) {
            // Buttons sit 97 px apart from x=12, so index 3 (Cancel) starts at 12+291=303 and ends
            // at 394, inside the 404-wide client area.
            button.Location = new System.Drawing.Point(12 + index * 97, 75);
            button.Size = new System.Drawing.Size(91, 23);
            button.TabIndex = index;
            button.Text = text;
            // Each handler captures its own result; Enter and Esc reach Yes and Cancel through
            // AcceptButton and CancelButton.
            button.Click += delegate(object sender, EventArgs e) {
                _overWriteDialogResult = result;
                Close();
            };
            this.Controls.Add(button);
        }

        /// <summary>
        /// 上書きするファイル名
        /// </summary>
        public string FileName {
            set { label_Message.Text = value + "\r\nは既に存在します。上書きしますか？"; }
        }

        /// <summary>
        /// 押されたボタン(閉じるだけなら None)
        /// </summary>
        public OverWriteDialogResult OverWriteDialogResult {
            get { return _overWriteDialogResult; }
        }
    }
}
