namespace B2MathTextConverter.Forms
{
	partial class FormMain
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip contextMenu_CnvText;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Del;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Add;
		private System.Windows.Forms.GroupBox groupBox_Config;
		private System.Windows.Forms.Button button_RefOutDir;
		private System.Windows.Forms.TextBox textBox_OutDir;
		private System.Windows.Forms.Button button_Execute;
		private System.Windows.Forms.Button button_AddCnvText;
		private System.Windows.Forms.Label label_CnvText;
		private System.Windows.Forms.Button button_DelCnvText;
		private System.Windows.Forms.ToolTip toolTip_UpCnvText;
		private System.Windows.Forms.ToolTip toolTip_DownCnvText;
		private B2MathTextConverter.Forms.Controls.DragImageDetailListView listView_CnvText;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.RadioButton radioButton_SpecifyDir;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton radioButton_SameOutDir;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_OpenText;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DelAll;
		private System.Windows.Forms.OpenFileDialog ofd_Text;
		private System.Windows.Forms.OpenFileDialog ofd_B2W;
		private System.Windows.Forms.OpenFileDialog ofd_B2;
		private System.Windows.Forms.FolderBrowserDialog fbd_OutDir;
		private System.Windows.Forms.SaveFileDialog sfd;
		private System.Windows.Forms.Button button_Exit;
		private System.Windows.Forms.CheckBox checkBox_OpenTextAfter;
		private System.Windows.Forms.NumericUpDown numericUpDown_UpNum;
		private System.Windows.Forms.NumericUpDown numericUpDown_ShiftNum;
		private System.Windows.Forms.Label label_UpNum;
		private System.Windows.Forms.Label label_ShiftNum;
		private System.Windows.Forms.Label label_UpNumUnit;
		private System.Windows.Forms.Label label_ShiftNumUnit;
		private System.Windows.Forms.GroupBox groupBox_Param;

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.contextMenu_CnvText = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ToolStripMenuItem_OpenText = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_Add = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_Del = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_DelAll = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox_Config = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.radioButton_SpecifyDir = new System.Windows.Forms.RadioButton();
			this.radioButton_SameOutDir = new System.Windows.Forms.RadioButton();
			this.button_RefOutDir = new System.Windows.Forms.Button();
			this.textBox_OutDir = new System.Windows.Forms.TextBox();
			this.button_Execute = new System.Windows.Forms.Button();
			this.button_AddCnvText = new System.Windows.Forms.Button();
			this.label_CnvText = new System.Windows.Forms.Label();
			this.button_DelCnvText = new System.Windows.Forms.Button();
			this.toolTip_UpCnvText = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip_DownCnvText = new System.Windows.Forms.ToolTip(this.components);
			this.ofd_Text = new System.Windows.Forms.OpenFileDialog();
			this.ofd_B2W = new System.Windows.Forms.OpenFileDialog();
			this.ofd_B2 = new System.Windows.Forms.OpenFileDialog();
			this.fbd_OutDir = new System.Windows.Forms.FolderBrowserDialog();
			this.sfd = new System.Windows.Forms.SaveFileDialog();
			this.button_Exit = new System.Windows.Forms.Button();
			this.checkBox_OpenTextAfter = new System.Windows.Forms.CheckBox();
			this.numericUpDown_UpNum = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_ShiftNum = new System.Windows.Forms.NumericUpDown();
			this.label_UpNum = new System.Windows.Forms.Label();
			this.label_ShiftNum = new System.Windows.Forms.Label();
			this.label_UpNumUnit = new System.Windows.Forms.Label();
			this.label_ShiftNumUnit = new System.Windows.Forms.Label();
			this.groupBox_Param = new System.Windows.Forms.GroupBox();
			this.listView_CnvText = new B2MathTextConverter.Forms.Controls.DragImageDetailListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.contextMenu_CnvText.SuspendLayout();
			this.groupBox_Config.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_UpNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ShiftNum)).BeginInit();
			this.groupBox_Param.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenu_CnvText
			// 
			this.contextMenu_CnvText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ToolStripMenuItem_OpenText,
				this.toolStripSeparator10,
				this.ToolStripMenuItem_Add,
				this.toolStripSeparator9,
				this.ToolStripMenuItem_Del,
				this.ToolStripMenuItem_DelAll});
			this.contextMenu_CnvText.Name = "contextMenuStrip1";
			this.contextMenu_CnvText.Size = new System.Drawing.Size(155, 126);
			// 
			// ToolStripMenuItem_OpenText
			// 
			this.ToolStripMenuItem_OpenText.Enabled = false;
			this.ToolStripMenuItem_OpenText.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ToolStripMenuItem_OpenText.Name = "ToolStripMenuItem_OpenText";
			this.ToolStripMenuItem_OpenText.Size = new System.Drawing.Size(154, 22);
			this.ToolStripMenuItem_OpenText.Text = "開く(&O)";
			this.ToolStripMenuItem_OpenText.Click += new System.EventHandler(this.ToolStripMenuItem_OpenText_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(151, 6);
			// 
			// ToolStripMenuItem_Add
			// 
			this.ToolStripMenuItem_Add.Name = "ToolStripMenuItem_Add";
			this.ToolStripMenuItem_Add.Size = new System.Drawing.Size(154, 22);
			this.ToolStripMenuItem_Add.Text = "ファイルの追加(&A)";
			this.ToolStripMenuItem_Add.Click += new System.EventHandler(this.ToolStripMenuItem_Add_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(151, 6);
			// 
			// ToolStripMenuItem_Del
			// 
			this.ToolStripMenuItem_Del.Enabled = false;
			this.ToolStripMenuItem_Del.Name = "ToolStripMenuItem_Del";
			this.ToolStripMenuItem_Del.Size = new System.Drawing.Size(154, 22);
			this.ToolStripMenuItem_Del.Text = "削除(&D)";
			this.ToolStripMenuItem_Del.Click += new System.EventHandler(this.ToolStripMenuItem_Del_Click);
			// 
			// ToolStripMenuItem_DelAll
			// 
			this.ToolStripMenuItem_DelAll.Enabled = false;
			this.ToolStripMenuItem_DelAll.Name = "ToolStripMenuItem_DelAll";
			this.ToolStripMenuItem_DelAll.Size = new System.Drawing.Size(154, 22);
			this.ToolStripMenuItem_DelAll.Text = "すべて削除(&C)";
			this.ToolStripMenuItem_DelAll.Click += new System.EventHandler(this.ToolStripMenuItem_DelAll_Click);
			// 
			// groupBox_Config
			// 
			this.groupBox_Config.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_Config.Controls.Add(this.panel1);
			this.groupBox_Config.Controls.Add(this.button_RefOutDir);
			this.groupBox_Config.Controls.Add(this.textBox_OutDir);
			this.groupBox_Config.Location = new System.Drawing.Point(12, 12);
			this.groupBox_Config.Name = "groupBox_Config";
			this.groupBox_Config.Size = new System.Drawing.Size(457, 76);
			this.groupBox_Config.TabIndex = 0;
			this.groupBox_Config.TabStop = false;
			this.groupBox_Config.Text = "出力フォルダ";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.radioButton_SpecifyDir);
			this.panel1.Controls.Add(this.radioButton_SameOutDir);
			this.panel1.Location = new System.Drawing.Point(9, 18);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(324, 22);
			this.panel1.TabIndex = 1;
			// 
			// radioButton_SpecifyDir
			// 
			this.radioButton_SpecifyDir.AutoSize = true;
			this.radioButton_SpecifyDir.Location = new System.Drawing.Point(3, 3);
			this.radioButton_SpecifyDir.Name = "radioButton_SpecifyDir";
			this.radioButton_SpecifyDir.Size = new System.Drawing.Size(96, 16);
			this.radioButton_SpecifyDir.TabIndex = 2;
			this.radioButton_SpecifyDir.Text = "フォルダ指定(&L)";
			this.radioButton_SpecifyDir.UseVisualStyleBackColor = true;
			this.radioButton_SpecifyDir.CheckedChanged += new System.EventHandler(this.radioButton_SpecifyDir_CheckedChanged);
			// 
			// radioButton_SameOutDir
			// 
			this.radioButton_SameOutDir.AutoSize = true;
			this.radioButton_SameOutDir.Checked = true;
			this.radioButton_SameOutDir.Location = new System.Drawing.Point(110, 3);
			this.radioButton_SameOutDir.Name = "radioButton_SameOutDir";
			this.radioButton_SameOutDir.Size = new System.Drawing.Size(171, 16);
			this.radioButton_SameOutDir.TabIndex = 3;
			this.radioButton_SameOutDir.TabStop = true;
			this.radioButton_SameOutDir.Text = "MC-B2テキストと同じフォルダ(&I)";
			this.radioButton_SameOutDir.UseVisualStyleBackColor = true;
			this.radioButton_SameOutDir.CheckedChanged += new System.EventHandler(this.radioButton_SpecifyDir_CheckedChanged);
			// 
			// button_RefOutDir
			// 
			this.button_RefOutDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_RefOutDir.Enabled = false;
			this.button_RefOutDir.Location = new System.Drawing.Point(389, 45);
			this.button_RefOutDir.Name = "button_RefOutDir";
			this.button_RefOutDir.Size = new System.Drawing.Size(62, 21);
			this.button_RefOutDir.TabIndex = 5;
			this.button_RefOutDir.Text = "参照(&C)";
			this.button_RefOutDir.UseVisualStyleBackColor = true;
			this.button_RefOutDir.Click += new System.EventHandler(this.button_RefOutDir_Click);
			// 
			// textBox_OutDir
			// 
			this.textBox_OutDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_OutDir.Enabled = false;
			this.textBox_OutDir.Location = new System.Drawing.Point(9, 46);
			this.textBox_OutDir.Name = "textBox_OutDir";
			this.textBox_OutDir.Size = new System.Drawing.Size(374, 19);
			this.textBox_OutDir.TabIndex = 4;
			// 
			// button_Execute
			// 
			this.button_Execute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Execute.Location = new System.Drawing.Point(260, 340);
			this.button_Execute.Name = "button_Execute";
			this.button_Execute.Size = new System.Drawing.Size(102, 23);
			this.button_Execute.TabIndex = 18;
			this.button_Execute.Text = "実行(&V)";
			this.button_Execute.UseVisualStyleBackColor = true;
			this.button_Execute.Click += new System.EventHandler(this.button_Execute_Click);
			// 
			// button_AddCnvText
			// 
			this.button_AddCnvText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_AddCnvText.Location = new System.Drawing.Point(12, 340);
			this.button_AddCnvText.Name = "button_AddCnvText";
			this.button_AddCnvText.Size = new System.Drawing.Size(102, 23);
			this.button_AddCnvText.TabIndex = 16;
			this.button_AddCnvText.Text = "ファイルの追加(&A)";
			this.button_AddCnvText.UseVisualStyleBackColor = true;
			this.button_AddCnvText.Click += new System.EventHandler(this.button_AddCnvText_Click);
			// 
			// label_CnvText
			// 
			this.label_CnvText.AutoSize = true;
			this.label_CnvText.Location = new System.Drawing.Point(19, 178);
			this.label_CnvText.Name = "label_CnvText";
			this.label_CnvText.Size = new System.Drawing.Size(123, 12);
			this.label_CnvText.TabIndex = 13;
			this.label_CnvText.Text = "変換するMC-B2テキスト:";
			// 
			// button_DelCnvText
			// 
			this.button_DelCnvText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_DelCnvText.Enabled = false;
			this.button_DelCnvText.Location = new System.Drawing.Point(120, 340);
			this.button_DelCnvText.Name = "button_DelCnvText";
			this.button_DelCnvText.Size = new System.Drawing.Size(102, 23);
			this.button_DelCnvText.TabIndex = 17;
			this.button_DelCnvText.Text = "削除(&D)";
			this.button_DelCnvText.UseVisualStyleBackColor = true;
			this.button_DelCnvText.Click += new System.EventHandler(this.button_DelCnvText_Click);
			// 
			// ofd_Text
			// 
			this.ofd_Text.CheckFileExists = false;
			this.ofd_Text.Filter = "テキスト ファイル (*.txt)|*.txt;|すべてのファイル (*.*)|*.*";
			this.ofd_Text.Multiselect = true;
			this.ofd_Text.RestoreDirectory = true;
			this.ofd_Text.Title = "MC-B2テキストの指定";
			// 
			// ofd_B2W
			// 
			this.ofd_B2W.Filter = "B2MathTextConverter 設定ファイル (*.b2w)|*.b2w|すべてのファイル (*.*)|*.*";
			this.ofd_B2W.RestoreDirectory = true;
			this.ofd_B2W.Title = "設定ファイルを開く";
			// 
			// ofd_B2
			// 
			this.ofd_B2.Filter = "MC-B2 文書 (*.mcd)|*.mcd|MC-B2 テンプレート (*.mct)|*.mct|すべてのファイル (*.*)|*.*";
			this.ofd_B2.RestoreDirectory = true;
			this.ofd_B2.Title = "MC-B2文書を開く";
			// 
			// fbd_OutDir
			// 
			this.fbd_OutDir.Description = "出力フォルダの指定";
			// 
			// button_Exit
			// 
			this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Exit.Location = new System.Drawing.Point(368, 340);
			this.button_Exit.Name = "button_Exit";
			this.button_Exit.Size = new System.Drawing.Size(102, 23);
			this.button_Exit.TabIndex = 19;
			this.button_Exit.Text = "閉じる(&X)";
			this.button_Exit.UseVisualStyleBackColor = true;
			this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
			// 
			// checkBox_OpenTextAfter
			// 
			this.checkBox_OpenTextAfter.AutoSize = true;
			this.checkBox_OpenTextAfter.Checked = true;
			this.checkBox_OpenTextAfter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OpenTextAfter.Location = new System.Drawing.Point(204, 177);
			this.checkBox_OpenTextAfter.Name = "checkBox_OpenTextAfter";
			this.checkBox_OpenTextAfter.Size = new System.Drawing.Size(266, 16);
			this.checkBox_OpenTextAfter.TabIndex = 14;
			this.checkBox_OpenTextAfter.Text = "変換終了後に変換済みのMC-B2テキストを開く(&O)";
			this.checkBox_OpenTextAfter.UseVisualStyleBackColor = true;
			// 
			// numericUpDown_UpNum
			// 
			this.numericUpDown_UpNum.Location = new System.Drawing.Point(76, 16);
			this.numericUpDown_UpNum.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.numericUpDown_UpNum.Minimum = new decimal(new int[] {
				1000,
				0,
				0,
				-2147483648});
			this.numericUpDown_UpNum.Name = "numericUpDown_UpNum";
			this.numericUpDown_UpNum.Size = new System.Drawing.Size(84, 19);
			this.numericUpDown_UpNum.TabIndex = 8;
			// 
			// numericUpDown_ShiftNum
			// 
			this.numericUpDown_ShiftNum.Location = new System.Drawing.Point(76, 43);
			this.numericUpDown_ShiftNum.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.numericUpDown_ShiftNum.Minimum = new decimal(new int[] {
				1000,
				0,
				0,
				-2147483648});
			this.numericUpDown_ShiftNum.Name = "numericUpDown_ShiftNum";
			this.numericUpDown_ShiftNum.Size = new System.Drawing.Size(84, 19);
			this.numericUpDown_ShiftNum.TabIndex = 11;
			// 
			// label_UpNum
			// 
			this.label_UpNum.AutoSize = true;
			this.label_UpNum.Location = new System.Drawing.Point(10, 18);
			this.label_UpNum.Name = "label_UpNum";
			this.label_UpNum.Size = new System.Drawing.Size(60, 12);
			this.label_UpNum.TabIndex = 7;
			this.label_UpNum.Text = "アップ量(&U):";
			// 
			// label_ShiftNum
			// 
			this.label_ShiftNum.AutoSize = true;
			this.label_ShiftNum.Location = new System.Drawing.Point(10, 45);
			this.label_ShiftNum.Name = "label_ShiftNum";
			this.label_ShiftNum.Size = new System.Drawing.Size(60, 12);
			this.label_ShiftNum.TabIndex = 10;
			this.label_ShiftNum.Text = "シフト量(&S):";
			// 
			// label_UpNumUnit
			// 
			this.label_UpNumUnit.AutoSize = true;
			this.label_UpNumUnit.Location = new System.Drawing.Point(166, 18);
			this.label_UpNumUnit.Name = "label_UpNumUnit";
			this.label_UpNumUnit.Size = new System.Drawing.Size(65, 12);
			this.label_UpNumUnit.TabIndex = 9;
			this.label_UpNumUnit.Text = "／ 1000 EM";
			// 
			// label_ShiftNumUnit
			// 
			this.label_ShiftNumUnit.AutoSize = true;
			this.label_ShiftNumUnit.Location = new System.Drawing.Point(166, 45);
			this.label_ShiftNumUnit.Name = "label_ShiftNumUnit";
			this.label_ShiftNumUnit.Size = new System.Drawing.Size(65, 12);
			this.label_ShiftNumUnit.TabIndex = 12;
			this.label_ShiftNumUnit.Text = "／ 1000 EM";
			// 
			// groupBox_Param
			// 
			this.groupBox_Param.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_Param.Controls.Add(this.numericUpDown_UpNum);
			this.groupBox_Param.Controls.Add(this.numericUpDown_ShiftNum);
			this.groupBox_Param.Controls.Add(this.label_UpNumUnit);
			this.groupBox_Param.Controls.Add(this.label_UpNum);
			this.groupBox_Param.Controls.Add(this.label_ShiftNumUnit);
			this.groupBox_Param.Controls.Add(this.label_ShiftNum);
			this.groupBox_Param.Location = new System.Drawing.Point(12, 94);
			this.groupBox_Param.Name = "groupBox_Param";
			this.groupBox_Param.Size = new System.Drawing.Size(457, 70);
			this.groupBox_Param.TabIndex = 6;
			this.groupBox_Param.TabStop = false;
			this.groupBox_Param.Text = "パラメータ";
			// 
			// listView_CnvText
			// 
			this.listView_CnvText.AllowDrop = true;
			this.listView_CnvText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listView_CnvText.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2});
			this.listView_CnvText.ContextMenuStrip = this.contextMenu_CnvText;
			this.listView_CnvText.FullRowSelect = true;
			this.listView_CnvText.GridLines = true;
			this.listView_CnvText.LineColor = System.Drawing.Color.Black;
			this.listView_CnvText.Location = new System.Drawing.Point(12, 193);
			this.listView_CnvText.Name = "listView_CnvText";
			this.listView_CnvText.ShowItemToolTips = true;
			this.listView_CnvText.Size = new System.Drawing.Size(457, 141);
			this.listView_CnvText.TabIndex = 15;
			this.listView_CnvText.UseCompatibleStateImageBehavior = false;
			this.listView_CnvText.View = System.Windows.Forms.View.Details;
			this.listView_CnvText.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_CnvText_DragDrop);
			this.listView_CnvText.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_CnvText_MouseClick);
			this.listView_CnvText.DoubleClick += new System.EventHandler(this.listView_CnvText_DoubleClick);
			this.listView_CnvText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_CnvText_KeyDown);
			this.listView_CnvText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_CnvText_KeyUp);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "ファイル名";
			this.columnHeader1.Width = 130;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "パス";
			this.columnHeader2.Width = 322;
			// 
			// FormMain
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(482, 375);
			this.Controls.Add(this.groupBox_Param);
			this.Controls.Add(this.groupBox_Config);
			this.Controls.Add(this.button_AddCnvText);
			this.Controls.Add(this.button_DelCnvText);
			this.Controls.Add(this.listView_CnvText);
			this.Controls.Add(this.button_Exit);
			this.Controls.Add(this.checkBox_OpenTextAfter);
			this.Controls.Add(this.label_CnvText);
			this.Controls.Add(this.button_Execute);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(490, 361);
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "数式アクセントコマンド変換ツール";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
			this.contextMenu_CnvText.ResumeLayout(false);
			this.groupBox_Config.ResumeLayout(false);
			this.groupBox_Config.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_UpNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ShiftNum)).EndInit();
			this.groupBox_Param.ResumeLayout(false);
			this.groupBox_Param.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
