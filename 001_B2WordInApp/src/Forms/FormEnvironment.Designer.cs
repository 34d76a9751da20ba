namespace B2WordInApp.Forms {
    partial class FormEnvironment {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.groupBox_Log = new System.Windows.Forms.GroupBox();
            this.checkBox_LogDelete = new System.Windows.Forms.CheckBox();
            this.button_LogOutDir = new System.Windows.Forms.Button();
            this.checkBox_LogOut = new System.Windows.Forms.CheckBox();
            this.textBox_LogOutDir = new System.Windows.Forms.TextBox();
            this.label_LogOutDir = new System.Windows.Forms.Label();
            this.groupBox_B2Version = new System.Windows.Forms.GroupBox();
            this.button_LatestB2Version = new System.Windows.Forms.Button();
            this.textBox_B2Vesion = new System.Windows.Forms.TextBox();
            this.label_B2Vesion = new System.Windows.Forms.Label();
            this.button_SettingB2Vesion = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.folderBrowserDialog_LogOutDir = new System.Windows.Forms.FolderBrowserDialog();
            this.timer_Redraw = new System.Windows.Forms.Timer(this.components);
            this.button_Ref_MathTypeDir = new System.Windows.Forms.Button();
            this.textBox_MathTypeDir = new System.Windows.Forms.TextBox();
            this.label_MathTypeDir = new System.Windows.Forms.Label();
            this.groupBox_MathType = new System.Windows.Forms.GroupBox();
            this.button_UpdateMathType = new System.Windows.Forms.Button();
            this.groupBox_ListID = new System.Windows.Forms.GroupBox();
            this.numericUpDown_ListIDNum = new System.Windows.Forms.NumericUpDown();
            this.textBox_ListIDImage = new System.Windows.Forms.TextBox();
            this.label_ListIDChar = new System.Windows.Forms.Label();
            this.label_ListIDNum = new System.Windows.Forms.Label();
            this.comboBox_ListIDChar = new System.Windows.Forms.ComboBox();
            this.groupBox_Log.SuspendLayout();
            this.groupBox_B2Version.SuspendLayout();
            this.groupBox_MathType.SuspendLayout();
            this.groupBox_ListID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ListIDNum)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_Log
            // 
            this.groupBox_Log.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Log.Controls.Add(this.checkBox_LogDelete);
            this.groupBox_Log.Controls.Add(this.button_LogOutDir);
            this.groupBox_Log.Controls.Add(this.checkBox_LogOut);
            this.groupBox_Log.Controls.Add(this.textBox_LogOutDir);
            this.groupBox_Log.Controls.Add(this.label_LogOutDir);
            this.groupBox_Log.Location = new System.Drawing.Point(12, 12);
            this.groupBox_Log.Name = "groupBox_Log";
            this.groupBox_Log.Size = new System.Drawing.Size(451, 105);
            this.groupBox_Log.TabIndex = 0;
            this.groupBox_Log.TabStop = false;
            this.groupBox_Log.Text = "ログファイル";
            // 
            // checkBox_LogDelete
            // 
            this.checkBox_LogDelete.AutoSize = true;
            this.checkBox_LogDelete.Checked = true;
            this.checkBox_LogDelete.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_LogDelete.Enabled = false;
            this.checkBox_LogDelete.Location = new System.Drawing.Point(6, 77);
            this.checkBox_LogDelete.Name = "checkBox_LogDelete";
            this.checkBox_LogDelete.Size = new System.Drawing.Size(186, 16);
            this.checkBox_LogDelete.TabIndex = 5;
            this.checkBox_LogDelete.Text = "成功したログファイルを削除する(&D)";
            this.checkBox_LogDelete.UseVisualStyleBackColor = true;
            // 
            // button_LogOutDir
            // 
            this.button_LogOutDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_LogOutDir.Enabled = false;
            this.button_LogOutDir.Location = new System.Drawing.Point(381, 51);
            this.button_LogOutDir.Name = "button_LogOutDir";
            this.button_LogOutDir.Size = new System.Drawing.Size(62, 21);
            this.button_LogOutDir.TabIndex = 4;
            this.button_LogOutDir.Text = "参照(&C)";
            this.button_LogOutDir.UseVisualStyleBackColor = true;
            this.button_LogOutDir.Click += new System.EventHandler(this.button_LogOutDir_Click);
            // 
            // checkBox_LogOut
            // 
            this.checkBox_LogOut.AutoSize = true;
            this.checkBox_LogOut.Location = new System.Drawing.Point(6, 18);
            this.checkBox_LogOut.Name = "checkBox_LogOut";
            this.checkBox_LogOut.Size = new System.Drawing.Size(144, 16);
            this.checkBox_LogOut.TabIndex = 1;
            this.checkBox_LogOut.Text = "ログファイルを出力する(&O)";
            this.checkBox_LogOut.UseVisualStyleBackColor = true;
            this.checkBox_LogOut.CheckedChanged += new System.EventHandler(this.checkBox_LogOut_CheckedChanged);
            // 
            // textBox_LogOutDir
            // 
            this.textBox_LogOutDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_LogOutDir.Enabled = false;
            this.textBox_LogOutDir.Location = new System.Drawing.Point(6, 52);
            this.textBox_LogOutDir.Name = "textBox_LogOutDir";
            this.textBox_LogOutDir.Size = new System.Drawing.Size(369, 19);
            this.textBox_LogOutDir.TabIndex = 3;
            // 
            // label_LogOutDir
            // 
            this.label_LogOutDir.AutoSize = true;
            this.label_LogOutDir.Enabled = false;
            this.label_LogOutDir.Location = new System.Drawing.Point(4, 37);
            this.label_LogOutDir.Name = "label_LogOutDir";
            this.label_LogOutDir.Size = new System.Drawing.Size(79, 12);
            this.label_LogOutDir.TabIndex = 2;
            this.label_LogOutDir.Text = "出力フォルダ(&F)";
            // 
            // groupBox_B2Version
            // 
            this.groupBox_B2Version.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_B2Version.Controls.Add(this.button_LatestB2Version);
            this.groupBox_B2Version.Controls.Add(this.textBox_B2Vesion);
            this.groupBox_B2Version.Controls.Add(this.label_B2Vesion);
            this.groupBox_B2Version.Controls.Add(this.button_SettingB2Vesion);
            this.groupBox_B2Version.Location = new System.Drawing.Point(12, 123);
            this.groupBox_B2Version.Name = "groupBox_B2Version";
            this.groupBox_B2Version.Size = new System.Drawing.Size(451, 76);
            this.groupBox_B2Version.TabIndex = 6;
            this.groupBox_B2Version.TabStop = false;
            this.groupBox_B2Version.Text = "MC-B2 バージョン";
            // 
            // button_LatestB2Version
            // 
            this.button_LatestB2Version.Location = new System.Drawing.Point(155, 47);
            this.button_LatestB2Version.Name = "button_LatestB2Version";
            this.button_LatestB2Version.Size = new System.Drawing.Size(141, 23);
            this.button_LatestB2Version.TabIndex = 9;
            this.button_LatestB2Version.Text = "最新バージョンに設定(&L)";
            this.button_LatestB2Version.UseVisualStyleBackColor = true;
            this.button_LatestB2Version.Click += new System.EventHandler(this.button_LatestB2Version_Click);
            // 
            // textBox_B2Vesion
            // 
            this.textBox_B2Vesion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_B2Vesion.Location = new System.Drawing.Point(157, 18);
            this.textBox_B2Vesion.Name = "textBox_B2Vesion";
            this.textBox_B2Vesion.ReadOnly = true;
            this.textBox_B2Vesion.Size = new System.Drawing.Size(286, 19);
            this.textBox_B2Vesion.TabIndex = 8;
            this.textBox_B2Vesion.TabStop = false;
            this.textBox_B2Vesion.Text = "指定なし";
            // 
            // label_B2Vesion
            // 
            this.label_B2Vesion.AutoSize = true;
            this.label_B2Vesion.Location = new System.Drawing.Point(4, 21);
            this.label_B2Vesion.Name = "label_B2Vesion";
            this.label_B2Vesion.Size = new System.Drawing.Size(147, 12);
            this.label_B2Vesion.TabIndex = 7;
            this.label_B2Vesion.Text = "現在設定されているバージョン:";
            // 
            // button_SettingB2Vesion
            // 
            this.button_SettingB2Vesion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SettingB2Vesion.Location = new System.Drawing.Point(302, 47);
            this.button_SettingB2Vesion.Name = "button_SettingB2Vesion";
            this.button_SettingB2Vesion.Size = new System.Drawing.Size(141, 23);
            this.button_SettingB2Vesion.TabIndex = 10;
            this.button_SettingB2Vesion.Text = "バージョン設定(&V)";
            this.button_SettingB2Vesion.UseVisualStyleBackColor = true;
            this.button_SettingB2Vesion.Click += new System.EventHandler(this.button_SettingB2Vesion_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.CausesValidation = false;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(388, 384);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 17;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(307, 384);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 16;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Ref_MathTypeDir
            // 
            this.button_Ref_MathTypeDir.Location = new System.Drawing.Point(381, 29);
            this.button_Ref_MathTypeDir.Name = "button_Ref_MathTypeDir";
            this.button_Ref_MathTypeDir.Size = new System.Drawing.Size(62, 21);
            this.button_Ref_MathTypeDir.TabIndex = 14;
            this.button_Ref_MathTypeDir.Text = "参照(&N)";
            this.button_Ref_MathTypeDir.UseVisualStyleBackColor = true;
            this.button_Ref_MathTypeDir.Click += new System.EventHandler(this.button_Ref_MathTypeDir_Click);
            // 
            // textBox_MathTypeDir
            // 
            this.textBox_MathTypeDir.Location = new System.Drawing.Point(6, 30);
            this.textBox_MathTypeDir.Name = "textBox_MathTypeDir";
            this.textBox_MathTypeDir.Size = new System.Drawing.Size(369, 19);
            this.textBox_MathTypeDir.TabIndex = 13;
            // 
            // label_MathTypeDir
            // 
            this.label_MathTypeDir.AutoSize = true;
            this.label_MathTypeDir.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_MathTypeDir.Location = new System.Drawing.Point(4, 15);
            this.label_MathTypeDir.Name = "label_MathTypeDir";
            this.label_MathTypeDir.Size = new System.Drawing.Size(174, 12);
            this.label_MathTypeDir.TabIndex = 12;
            this.label_MathTypeDir.Text = "MathTypeのインストールフォルダ(&M):";
            // 
            // groupBox_MathType
            // 
            this.groupBox_MathType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_MathType.Controls.Add(this.button_UpdateMathType);
            this.groupBox_MathType.Controls.Add(this.button_Ref_MathTypeDir);
            this.groupBox_MathType.Controls.Add(this.label_MathTypeDir);
            this.groupBox_MathType.Controls.Add(this.textBox_MathTypeDir);
            this.groupBox_MathType.Location = new System.Drawing.Point(12, 205);
            this.groupBox_MathType.Name = "groupBox_MathType";
            this.groupBox_MathType.Size = new System.Drawing.Size(451, 89);
            this.groupBox_MathType.TabIndex = 11;
            this.groupBox_MathType.TabStop = false;
            this.groupBox_MathType.Text = "MathType";
            // 
            // button_UpdateMathType
            // 
            this.button_UpdateMathType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_UpdateMathType.Location = new System.Drawing.Point(276, 60);
            this.button_UpdateMathType.Name = "button_UpdateMathType";
            this.button_UpdateMathType.Size = new System.Drawing.Size(167, 23);
            this.button_UpdateMathType.TabIndex = 15;
            this.button_UpdateMathType.Text = "ユーザ定義テーブル更新(&U)";
            this.button_UpdateMathType.UseVisualStyleBackColor = true;
            this.button_UpdateMathType.Click += new System.EventHandler(this.button_UpdateMathType_Click);
            // 
            // groupBox_ListID
            // 
            this.groupBox_ListID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_ListID.Controls.Add(this.numericUpDown_ListIDNum);
            this.groupBox_ListID.Controls.Add(this.textBox_ListIDImage);
            this.groupBox_ListID.Controls.Add(this.label_ListIDChar);
            this.groupBox_ListID.Controls.Add(this.label_ListIDNum);
            this.groupBox_ListID.Controls.Add(this.comboBox_ListIDChar);
            this.groupBox_ListID.Location = new System.Drawing.Point(12, 300);
            this.groupBox_ListID.Name = "groupBox_ListID";
            this.groupBox_ListID.Size = new System.Drawing.Size(451, 73);
            this.groupBox_ListID.TabIndex = 16;
            this.groupBox_ListID.TabStop = false;
            this.groupBox_ListID.Text = "表スタイルID";
            // 
            // numericUpDown_ListIDNum
            // 
            this.numericUpDown_ListIDNum.Location = new System.Drawing.Point(305, 19);
            this.numericUpDown_ListIDNum.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDown_ListIDNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ListIDNum.Name = "numericUpDown_ListIDNum";
            this.numericUpDown_ListIDNum.Size = new System.Drawing.Size(44, 19);
            this.numericUpDown_ListIDNum.TabIndex = 20;
            this.numericUpDown_ListIDNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ListIDNum.ValueChanged += new System.EventHandler(this.numericUpDown_ListIDNum_ValueChanged);
            // 
            // textBox_ListIDImage
            // 
            this.textBox_ListIDImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ListIDImage.Location = new System.Drawing.Point(6, 46);
            this.textBox_ListIDImage.Name = "textBox_ListIDImage";
            this.textBox_ListIDImage.ReadOnly = true;
            this.textBox_ListIDImage.Size = new System.Drawing.Size(437, 19);
            this.textBox_ListIDImage.TabIndex = 21;
            this.textBox_ListIDImage.TabStop = false;
            // 
            // label_ListIDChar
            // 
            this.label_ListIDChar.AutoSize = true;
            this.label_ListIDChar.Location = new System.Drawing.Point(4, 21);
            this.label_ListIDChar.Name = "label_ListIDChar";
            this.label_ListIDChar.Size = new System.Drawing.Size(105, 12);
            this.label_ListIDChar.TabIndex = 17;
            this.label_ListIDChar.Text = "IDに使用する文字(&I):";
            // 
            // label_ListIDNum
            // 
            this.label_ListIDNum.AutoSize = true;
            this.label_ListIDNum.Location = new System.Drawing.Point(253, 21);
            this.label_ListIDNum.Name = "label_ListIDNum";
            this.label_ListIDNum.Size = new System.Drawing.Size(46, 12);
            this.label_ListIDNum.TabIndex = 19;
            this.label_ListIDNum.Text = "桁数(&E):";
            // 
            // comboBox_ListIDChar
            // 
            this.comboBox_ListIDChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ListIDChar.FormattingEnabled = true;
            this.comboBox_ListIDChar.Items.AddRange(new object[] {
            "半角アルファベット",
            "全角アルファベット",
            "半角数字",
            "全角数字"});
            this.comboBox_ListIDChar.Location = new System.Drawing.Point(115, 18);
            this.comboBox_ListIDChar.Name = "comboBox_ListIDChar";
            this.comboBox_ListIDChar.Size = new System.Drawing.Size(132, 20);
            this.comboBox_ListIDChar.TabIndex = 18;
            this.comboBox_ListIDChar.SelectedIndexChanged += new System.EventHandler(this.comboBox_ListIDChar_SelectedIndexChanged);
            // 
            // FormEnvironment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 419);
            this.Controls.Add(this.groupBox_ListID);
            this.Controls.Add(this.groupBox_MathType);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.groupBox_B2Version);
            this.Controls.Add(this.groupBox_Log);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEnvironment";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "環境設定";
            this.groupBox_Log.ResumeLayout(false);
            this.groupBox_Log.PerformLayout();
            this.groupBox_B2Version.ResumeLayout(false);
            this.groupBox_B2Version.PerformLayout();
            this.groupBox_MathType.ResumeLayout(false);
            this.groupBox_MathType.PerformLayout();
            this.groupBox_ListID.ResumeLayout(false);
            this.groupBox_ListID.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ListIDNum)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Log;
        private System.Windows.Forms.Label label_LogOutDir;
        private System.Windows.Forms.CheckBox checkBox_LogOut;
        private System.Windows.Forms.Button button_LogOutDir;
        private System.Windows.Forms.TextBox textBox_LogOutDir;
        private System.Windows.Forms.GroupBox groupBox_B2Version;
        private System.Windows.Forms.CheckBox checkBox_LogDelete;
        private System.Windows.Forms.Button button_SettingB2Vesion;
        private System.Windows.Forms.TextBox textBox_B2Vesion;
        private System.Windows.Forms.Label label_B2Vesion;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog_LogOutDir;
        private System.Windows.Forms.Button button_LatestB2Version;
        private System.Windows.Forms.Timer timer_Redraw;
        private System.Windows.Forms.Button button_Ref_MathTypeDir;
        private System.Windows.Forms.TextBox textBox_MathTypeDir;
        private System.Windows.Forms.Label label_MathTypeDir;
        private System.Windows.Forms.GroupBox groupBox_MathType;
        private System.Windows.Forms.Button button_UpdateMathType;
        private System.Windows.Forms.GroupBox groupBox_ListID;
        private System.Windows.Forms.ComboBox comboBox_ListIDChar;
        private System.Windows.Forms.Label label_ListIDChar;
        private System.Windows.Forms.Label label_ListIDNum;
        private System.Windows.Forms.TextBox textBox_ListIDImage;
        private System.Windows.Forms.NumericUpDown numericUpDown_ListIDNum;
    }
}
