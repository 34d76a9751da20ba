namespace B2WordInApp.Forms
{
    partial class FormDocBasicInfo
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。それ以外の場合は false。</param>
        protected override void Dispose(bool disposing)
        {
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
            this.label_Instruction = new System.Windows.Forms.Label();
            this.comboBox_PaperLst = new System.Windows.Forms.ComboBox();
            this.label_PaperLst = new System.Windows.Forms.Label();
            this.label_PageSize = new System.Windows.Forms.Label();
            this.textBox_PageCX = new System.Windows.Forms.TextBox();
            this.textBox_PageCY = new System.Windows.Forms.TextBox();
            this.label_PageSize2 = new System.Windows.Forms.Label();
            this.label_PaperDir = new System.Windows.Forms.Label();
            this.radioButton_PaperDirH = new System.Windows.Forms.RadioButton();
            this.radioButton_PaperDirV = new System.Windows.Forms.RadioButton();
            this.panel_PaperDir = new System.Windows.Forms.Panel();
            this.panel_KumiDir = new System.Windows.Forms.Panel();
            this.label_KumiDir = new System.Windows.Forms.Label();
            this.radioButton_KumiDirH = new System.Windows.Forms.RadioButton();
            this.radioButton_KumiDirV = new System.Windows.Forms.RadioButton();
            this.panel_Toji = new System.Windows.Forms.Panel();
            this.label_Toji = new System.Windows.Forms.Label();
            this.radioButton_TojiL = new System.Windows.Forms.RadioButton();
            this.radioButton_TojiR = new System.Windows.Forms.RadioButton();
            this.checkBox_Mihiraki = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel_PaperDir.SuspendLayout();
            this.panel_KumiDir.SuspendLayout();
            this.panel_Toji.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Instruction
            // 
            this.label_Instruction.AutoSize = true;
            this.label_Instruction.Location = new System.Drawing.Point(10, 9);
            this.label_Instruction.Name = "label_Instruction";
            this.label_Instruction.Size = new System.Drawing.Size(259, 12);
            this.label_Instruction.TabIndex = 0;
            this.label_Instruction.Text = "作成するMC-B2文書の基本情報を設定してください。";
            // 
            // comboBox_PaperLst
            // 
            this.comboBox_PaperLst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PaperLst.Items.AddRange(new object[] {
            "A3 (297×420 mm)",
            "A4 (210×297 mm)",
            "A5 (148×210 mm)",
            "A6 (105×148 mm)",
            "B4 (257×364 mm)",
            "B5 (182×257 mm)",
            "B6 (128×182 mm)",
            "ユーザ定義サイズ"});
            this.comboBox_PaperLst.Location = new System.Drawing.Point(66, 46);
            this.comboBox_PaperLst.Name = "comboBox_PaperLst";
            this.comboBox_PaperLst.Size = new System.Drawing.Size(203, 20);
            this.comboBox_PaperLst.TabIndex = 2;
            this.comboBox_PaperLst.SelectedIndexChanged += new System.EventHandler(this.comboBox_PaperLst_SelectedIndexChanged);
            // 
            // label_PaperLst
            // 
            this.label_PaperLst.AutoSize = true;
            this.label_PaperLst.Location = new System.Drawing.Point(13, 49);
            this.label_PaperLst.Name = "label_PaperLst";
            this.label_PaperLst.Size = new System.Drawing.Size(47, 12);
            this.label_PaperLst.TabIndex = 1;
            this.label_PaperLst.Text = "用紙(&A):";
            // 
            // label_PageSize
            // 
            this.label_PageSize.AutoSize = true;
            this.label_PageSize.Location = new System.Drawing.Point(13, 78);
            this.label_PageSize.Name = "label_PageSize";
            this.label_PageSize.Size = new System.Drawing.Size(47, 12);
            this.label_PageSize.TabIndex = 3;
            this.label_PageSize.Text = "サイズ(&I):";
            // 
            // textBox_PageCX
            // 
            this.textBox_PageCX.Location = new System.Drawing.Point(66, 75);
            this.textBox_PageCX.Name = "textBox_PageCX";
            this.textBox_PageCX.Size = new System.Drawing.Size(71, 19);
            this.textBox_PageCX.TabIndex = 4;
            this.textBox_PageCX.Text = "200 mm";
            // 
            // textBox_PageCY
            // 
            this.textBox_PageCY.Location = new System.Drawing.Point(166, 75);
            this.textBox_PageCY.Name = "textBox_PageCY";
            this.textBox_PageCY.Size = new System.Drawing.Size(71, 19);
            this.textBox_PageCY.TabIndex = 6;
            this.textBox_PageCY.Text = "200 mm";
            // 
            // label_PageSize2
            // 
            this.label_PageSize2.AutoSize = true;
            this.label_PageSize2.Location = new System.Drawing.Point(143, 78);
            this.label_PageSize2.Name = "label_PageSize2";
            this.label_PageSize2.Size = new System.Drawing.Size(17, 12);
            this.label_PageSize2.TabIndex = 5;
            this.label_PageSize2.Text = "×";
            // 
            // label_PaperDir
            // 
            this.label_PaperDir.AutoSize = true;
            this.label_PaperDir.Location = new System.Drawing.Point(3, 5);
            this.label_PaperDir.Name = "label_PaperDir";
            this.label_PaperDir.Size = new System.Drawing.Size(55, 12);
            this.label_PaperDir.TabIndex = 8;
            this.label_PaperDir.Text = "用紙方向:";
            // 
            // radioButton_PaperDirH
            // 
            this.radioButton_PaperDirH.AutoSize = true;
            this.radioButton_PaperDirH.Location = new System.Drawing.Point(64, 3);
            this.radioButton_PaperDirH.Name = "radioButton_PaperDirH";
            this.radioButton_PaperDirH.Size = new System.Drawing.Size(72, 16);
            this.radioButton_PaperDirH.TabIndex = 9;
            this.radioButton_PaperDirH.Text = "横置き(&H)";
            this.radioButton_PaperDirH.UseVisualStyleBackColor = true;
            // 
            // radioButton_PaperDirV
            // 
            this.radioButton_PaperDirV.AutoSize = true;
            this.radioButton_PaperDirV.Checked = true;
            this.radioButton_PaperDirV.Location = new System.Drawing.Point(138, 3);
            this.radioButton_PaperDirV.Name = "radioButton_PaperDirV";
            this.radioButton_PaperDirV.Size = new System.Drawing.Size(72, 16);
            this.radioButton_PaperDirV.TabIndex = 10;
            this.radioButton_PaperDirV.TabStop = true;
            this.radioButton_PaperDirV.Text = "縦置き(&V)";
            this.radioButton_PaperDirV.UseVisualStyleBackColor = true;
            // 
            // panel_PaperDir
            // 
            this.panel_PaperDir.Controls.Add(this.label_PaperDir);
            this.panel_PaperDir.Controls.Add(this.radioButton_PaperDirH);
            this.panel_PaperDir.Controls.Add(this.radioButton_PaperDirV);
            this.panel_PaperDir.Location = new System.Drawing.Point(10, 104);
            this.panel_PaperDir.Name = "panel_PaperDir";
            this.panel_PaperDir.Size = new System.Drawing.Size(259, 24);
            this.panel_PaperDir.TabIndex = 7;
            // 
            // panel_KumiDir
            // 
            this.panel_KumiDir.Controls.Add(this.label_KumiDir);
            this.panel_KumiDir.Controls.Add(this.radioButton_KumiDirH);
            this.panel_KumiDir.Controls.Add(this.radioButton_KumiDirV);
            this.panel_KumiDir.Location = new System.Drawing.Point(10, 134);
            this.panel_KumiDir.Name = "panel_KumiDir";
            this.panel_KumiDir.Size = new System.Drawing.Size(259, 24);
            this.panel_KumiDir.TabIndex = 11;
            // 
            // label_KumiDir
            // 
            this.label_KumiDir.AutoSize = true;
            this.label_KumiDir.Location = new System.Drawing.Point(3, 5);
            this.label_KumiDir.Name = "label_KumiDir";
            this.label_KumiDir.Size = new System.Drawing.Size(43, 12);
            this.label_KumiDir.TabIndex = 12;
            this.label_KumiDir.Text = "組方向:";
            // 
            // radioButton_KumiDirH
            // 
            this.radioButton_KumiDirH.AutoSize = true;
            this.radioButton_KumiDirH.Checked = true;
            this.radioButton_KumiDirH.Location = new System.Drawing.Point(64, 3);
            this.radioButton_KumiDirH.Name = "radioButton_KumiDirH";
            this.radioButton_KumiDirH.Size = new System.Drawing.Size(63, 16);
            this.radioButton_KumiDirH.TabIndex = 13;
            this.radioButton_KumiDirH.TabStop = true;
            this.radioButton_KumiDirH.Text = "横組(&O)";
            this.radioButton_KumiDirH.UseVisualStyleBackColor = true;
            // 
            // radioButton_KumiDirV
            // 
            this.radioButton_KumiDirV.AutoSize = true;
            this.radioButton_KumiDirV.Location = new System.Drawing.Point(138, 3);
            this.radioButton_KumiDirV.Name = "radioButton_KumiDirV";
            this.radioButton_KumiDirV.Size = new System.Drawing.Size(62, 16);
            this.radioButton_KumiDirV.TabIndex = 14;
            this.radioButton_KumiDirV.Text = "縦組(&E)";
            this.radioButton_KumiDirV.UseVisualStyleBackColor = true;
            this.radioButton_KumiDirV.CheckedChanged += new System.EventHandler(this.radioButton_KumiDirV_CheckedChanged);
            // 
            // panel_Toji
            // 
            this.panel_Toji.Controls.Add(this.label_Toji);
            this.panel_Toji.Controls.Add(this.radioButton_TojiL);
            this.panel_Toji.Controls.Add(this.radioButton_TojiR);
            this.panel_Toji.Location = new System.Drawing.Point(10, 164);
            this.panel_Toji.Name = "panel_Toji";
            this.panel_Toji.Size = new System.Drawing.Size(259, 24);
            this.panel_Toji.TabIndex = 15;
            // 
            // label_Toji
            // 
            this.label_Toji.AutoSize = true;
            this.label_Toji.Location = new System.Drawing.Point(3, 5);
            this.label_Toji.Name = "label_Toji";
            this.label_Toji.Size = new System.Drawing.Size(40, 12);
            this.label_Toji.TabIndex = 16;
            this.label_Toji.Text = "綴じ方:";
            // 
            // radioButton_TojiL
            // 
            this.radioButton_TojiL.AutoSize = true;
            this.radioButton_TojiL.Checked = true;
            this.radioButton_TojiL.Location = new System.Drawing.Point(64, 3);
            this.radioButton_TojiL.Name = "radioButton_TojiL";
            this.radioButton_TojiL.Size = new System.Drawing.Size(70, 16);
            this.radioButton_TojiL.TabIndex = 17;
            this.radioButton_TojiL.TabStop = true;
            this.radioButton_TojiL.Text = "左綴じ(&L)";
            this.radioButton_TojiL.UseVisualStyleBackColor = true;
            // 
            // radioButton_TojiR
            // 
            this.radioButton_TojiR.AutoSize = true;
            this.radioButton_TojiR.Location = new System.Drawing.Point(138, 3);
            this.radioButton_TojiR.Name = "radioButton_TojiR";
            this.radioButton_TojiR.Size = new System.Drawing.Size(72, 16);
            this.radioButton_TojiR.TabIndex = 18;
            this.radioButton_TojiR.Text = "右綴じ(&R)";
            this.radioButton_TojiR.UseVisualStyleBackColor = true;
            // 
            // checkBox_Mihiraki
            // 
            this.checkBox_Mihiraki.AutoSize = true;
            this.checkBox_Mihiraki.Checked = true;
            this.checkBox_Mihiraki.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Mihiraki.Location = new System.Drawing.Point(15, 195);
            this.checkBox_Mihiraki.Name = "checkBox_Mihiraki";
            this.checkBox_Mihiraki.Size = new System.Drawing.Size(74, 16);
            this.checkBox_Mihiraki.TabIndex = 19;
            this.checkBox_Mihiraki.Text = "見開き(&W)";
            this.checkBox_Mihiraki.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(113, 230);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 20;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(194, 230);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 21;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormDocBasicInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 265);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBox_Mihiraki);
            this.Controls.Add(this.panel_Toji);
            this.Controls.Add(this.panel_KumiDir);
            this.Controls.Add(this.panel_PaperDir);
            this.Controls.Add(this.label_PageSize2);
            this.Controls.Add(this.textBox_PageCY);
            this.Controls.Add(this.textBox_PageCX);
            this.Controls.Add(this.label_PageSize);
            this.Controls.Add(this.label_PaperLst);
            this.Controls.Add(this.comboBox_PaperLst);
            this.Controls.Add(this.label_Instruction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDocBasicInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MC-B2文書基本情報設定";
            this.panel_PaperDir.ResumeLayout(false);
            this.panel_PaperDir.PerformLayout();
            this.panel_KumiDir.ResumeLayout(false);
            this.panel_KumiDir.PerformLayout();
            this.panel_Toji.ResumeLayout(false);
            this.panel_Toji.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label_Instruction;
        private System.Windows.Forms.ComboBox comboBox_PaperLst;
        private System.Windows.Forms.Label label_PaperLst;
        private System.Windows.Forms.Label label_PageSize;
        private System.Windows.Forms.TextBox textBox_PageCX;
        private System.Windows.Forms.TextBox textBox_PageCY;
        private System.Windows.Forms.Label label_PageSize2;
        private System.Windows.Forms.Label label_PaperDir;
        private System.Windows.Forms.RadioButton radioButton_PaperDirH;
        private System.Windows.Forms.RadioButton radioButton_PaperDirV;
        private System.Windows.Forms.Panel panel_PaperDir;
        private System.Windows.Forms.Panel panel_KumiDir;
        private System.Windows.Forms.Label label_KumiDir;
        private System.Windows.Forms.RadioButton radioButton_KumiDirH;
        private System.Windows.Forms.RadioButton radioButton_KumiDirV;
        private System.Windows.Forms.Panel panel_Toji;
        private System.Windows.Forms.Label label_Toji;
        private System.Windows.Forms.RadioButton radioButton_TojiL;
        private System.Windows.Forms.RadioButton radioButton_TojiR;
        private System.Windows.Forms.CheckBox checkBox_Mihiraki;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
