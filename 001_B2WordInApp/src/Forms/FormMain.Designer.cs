namespace B2WordInApp.Forms {
    partial class FormMain {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.contextMenu_CnvWord = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_OpenWord = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Del = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_DelAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Up = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Down = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_Mode = new System.Windows.Forms.GroupBox();
            this.radioButton_ModeDoc = new System.Windows.Forms.RadioButton();
            this.radioButton_ModeText = new System.Windows.Forms.RadioButton();
            this.groupBox_B2Doc = new System.Windows.Forms.GroupBox();
            this.textBox_RootB2Doc = new System.Windows.Forms.TextBox();
            this.button_RefRootB2Doc = new System.Windows.Forms.Button();
            this.button_MCB2 = new System.Windows.Forms.Button();
            this.checkBox_SpecifySection = new System.Windows.Forms.CheckBox();
            this.comboBox_SectionName = new System.Windows.Forms.ComboBox();
            this.groupBox_Config = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton_SpecifyDir = new System.Windows.Forms.RadioButton();
            this.radioButton_SameOutDir = new System.Windows.Forms.RadioButton();
            this.button_RefOutDir = new System.Windows.Forms.Button();
            this.textBox_OutDir = new System.Windows.Forms.TextBox();
            this.checkBox_OpenB2After = new System.Windows.Forms.CheckBox();
            this.checkBox_CombineFiles = new System.Windows.Forms.CheckBox();
            this.label_CnvWord = new System.Windows.Forms.Label();
            this.listView_CnvWord = new B2WordInApp.Forms.Controls.DragImageDetailListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.button_AddCnvWord = new System.Windows.Forms.Button();
            this.button_DelCnvWord = new System.Windows.Forms.Button();
            this.label_Expiration = new System.Windows.Forms.Label();
            this.button_LoadSetting = new System.Windows.Forms.Button();
            this.button_SaveSetting = new System.Windows.Forms.Button();
            this.button_Option = new System.Windows.Forms.Button();
            this.button_Environment = new System.Windows.Forms.Button();
            this.button_Execute = new System.Windows.Forms.Button();
            this.button_Exit = new System.Windows.Forms.Button();
            this.ofd_Word = new System.Windows.Forms.OpenFileDialog();
            this.ofd_B2W = new System.Windows.Forms.OpenFileDialog();
            this.sfd_B2W = new System.Windows.Forms.SaveFileDialog();
            this.ofd_B2 = new System.Windows.Forms.OpenFileDialog();
            this.sfd_B2 = new System.Windows.Forms.SaveFileDialog();
            this.fbd_OutDir = new System.Windows.Forms.FolderBrowserDialog();
            this.contextMenu_CnvWord.SuspendLayout();
            this.groupBox_Mode.SuspendLayout();
            this.groupBox_B2Doc.SuspendLayout();
            this.groupBox_Config.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu_CnvWord
            // 
            this.contextMenu_CnvWord.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_OpenWord,
            this.toolStripSeparator10,
            this.ToolStripMenuItem_Add,
            this.toolStripSeparator9,
            this.ToolStripMenuItem_Del,
            this.ToolStripMenuItem_DelAll,
            this.toolStripSeparator8,
            this.ToolStripMenuItem_Up,
            this.ToolStripMenuItem_Down});
            this.contextMenu_CnvWord.Name = "contextMenuStrip1";
            this.contextMenu_CnvWord.Size = new System.Drawing.Size(179, 154);
            // 
            // ToolStripMenuItem_OpenWord
            // 
            this.ToolStripMenuItem_OpenWord.Enabled = false;
            this.ToolStripMenuItem_OpenWord.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ToolStripMenuItem_OpenWord.Name = "ToolStripMenuItem_OpenWord";
            this.ToolStripMenuItem_OpenWord.Size = new System.Drawing.Size(178, 22);
            this.ToolStripMenuItem_OpenWord.Text = "開く(&O)";
            this.ToolStripMenuItem_OpenWord.Click += new System.EventHandler(this.ToolStripMenuItem_OpenWord_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(175, 6);
            // 
            // ToolStripMenuItem_Add
            // 
            this.ToolStripMenuItem_Add.Name = "ToolStripMenuItem_Add";
            this.ToolStripMenuItem_Add.Size = new System.Drawing.Size(178, 22);
            this.ToolStripMenuItem_Add.Text = "ファイルの追加(&A)";
            this.ToolStripMenuItem_Add.Click += new System.EventHandler(this.ToolStripMenuItem_Add_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(175, 6);
            // 
            // ToolStripMenuItem_Del
            // 
            this.ToolStripMenuItem_Del.Enabled = false;
            this.ToolStripMenuItem_Del.Name = "ToolStripMenuItem_Del";
            this.ToolStripMenuItem_Del.Size = new System.Drawing.Size(178, 22);
            this.ToolStripMenuItem_Del.Text = "削除(&D)";
            this.ToolStripMenuItem_Del.Click += new System.EventHandler(this.ToolStripMenuItem_Del_Click);
            // 
            // ToolStripMenuItem_DelAll
            // 
            this.ToolStripMenuItem_DelAll.Enabled = false;
            this.ToolStripMenuItem_DelAll.Name = "ToolStripMenuItem_DelAll";
            this.ToolStripMenuItem_DelAll.Size = new System.Drawing.Size(178, 22);
            this.ToolStripMenuItem_DelAll.Text = "すべて削除(&C)";
            this.ToolStripMenuItem_DelAll.Click += new System.EventHandler(this.ToolStripMenuItem_DelAll_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(175, 6);
            // 
            // ToolStripMenuItem_Up
            // 
            this.ToolStripMenuItem_Up.Enabled = false;
            this.ToolStripMenuItem_Up.Name = "ToolStripMenuItem_Up";
            this.ToolStripMenuItem_Up.Size = new System.Drawing.Size(178, 22);
            this.ToolStripMenuItem_Up.Text = "上へ移動(&U)";
            this.ToolStripMenuItem_Up.Click += new System.EventHandler(this.ToolStripMenuItem_Up_Click);
            // 
            // ToolStripMenuItem_Down
            // 
            this.ToolStripMenuItem_Down.Enabled = false;
            this.ToolStripMenuItem_Down.Name = "ToolStripMenuItem_Down";
            this.ToolStripMenuItem_Down.Size = new System.Drawing.Size(178, 22);
            this.ToolStripMenuItem_Down.Text = "下へ移動(&W)";
            this.ToolStripMenuItem_Down.Click += new System.EventHandler(this.ToolStripMenuItem_Down_Click);
            // 
            // groupBox_Mode
            // 
            this.groupBox_Mode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Mode.Controls.Add(this.radioButton_ModeDoc);
            this.groupBox_Mode.Controls.Add(this.radioButton_ModeText);
            this.groupBox_Mode.Location = new System.Drawing.Point(12, 12);
            this.groupBox_Mode.Name = "groupBox_Mode";
            this.groupBox_Mode.Size = new System.Drawing.Size(457, 46);
            this.groupBox_Mode.TabIndex = 0;
            this.groupBox_Mode.TabStop = false;
            this.groupBox_Mode.Text = "変換モード";
            // 
            // radioButton_ModeDoc
            // 
            this.radioButton_ModeDoc.AutoSize = true;
            this.radioButton_ModeDoc.Checked = true;
            this.radioButton_ModeDoc.Location = new System.Drawing.Point(12, 19);
            this.radioButton_ModeDoc.Name = "radioButton_ModeDoc";
            this.radioButton_ModeDoc.Size = new System.Drawing.Size(110, 16);
            this.radioButton_ModeDoc.TabIndex = 1;
            this.radioButton_ModeDoc.TabStop = true;
            this.radioButton_ModeDoc.Text = "MC-B2 文書(&M)";
            this.radioButton_ModeDoc.UseVisualStyleBackColor = true;
            // 
            // radioButton_ModeText
            // 
            this.radioButton_ModeText.AutoSize = true;
            this.radioButton_ModeText.Location = new System.Drawing.Point(160, 19);
            this.radioButton_ModeText.Name = "radioButton_ModeText";
            this.radioButton_ModeText.Size = new System.Drawing.Size(130, 16);
            this.radioButton_ModeText.TabIndex = 2;
            this.radioButton_ModeText.Text = "MC-B2 テキスト(&T)";
            this.radioButton_ModeText.UseVisualStyleBackColor = true;
            // 
            // groupBox_B2Doc
            // 
            this.groupBox_B2Doc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_B2Doc.Controls.Add(this.textBox_RootB2Doc);
            this.groupBox_B2Doc.Controls.Add(this.button_RefRootB2Doc);
            this.groupBox_B2Doc.Controls.Add(this.button_MCB2);
            this.groupBox_B2Doc.Controls.Add(this.checkBox_SpecifySection);
            this.groupBox_B2Doc.Controls.Add(this.comboBox_SectionName);
            this.groupBox_B2Doc.Location = new System.Drawing.Point(12, 64);
            this.groupBox_B2Doc.Name = "groupBox_B2Doc";
            this.groupBox_B2Doc.Size = new System.Drawing.Size(457, 76);
            this.groupBox_B2Doc.TabIndex = 3;
            this.groupBox_B2Doc.TabStop = false;
            this.groupBox_B2Doc.Text = "マスター文書";
            // 
            // textBox_RootB2Doc
            // 
            this.textBox_RootB2Doc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_RootB2Doc.Location = new System.Drawing.Point(9, 18);
            this.textBox_RootB2Doc.Name = "textBox_RootB2Doc";
            this.textBox_RootB2Doc.Size = new System.Drawing.Size(290, 19);
            this.textBox_RootB2Doc.TabIndex = 4;
            // 
            // button_RefRootB2Doc
            // 
            this.button_RefRootB2Doc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_RefRootB2Doc.Location = new System.Drawing.Point(305, 17);
            this.button_RefRootB2Doc.Name = "button_RefRootB2Doc";
            this.button_RefRootB2Doc.Size = new System.Drawing.Size(62, 21);
            this.button_RefRootB2Doc.TabIndex = 5;
            this.button_RefRootB2Doc.Text = "参照(&R)";
            this.button_RefRootB2Doc.UseVisualStyleBackColor = true;
            this.button_RefRootB2Doc.Click += new System.EventHandler(this.button_RefRootB2Doc_Click);
            // 
            // button_MCB2
            // 
            this.button_MCB2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_MCB2.Location = new System.Drawing.Point(373, 17);
            this.button_MCB2.Name = "button_MCB2";
            this.button_MCB2.Size = new System.Drawing.Size(78, 21);
            this.button_MCB2.TabIndex = 6;
            this.button_MCB2.Text = "MC-B2(&B)...";
            this.button_MCB2.UseVisualStyleBackColor = true;
            this.button_MCB2.Click += new System.EventHandler(this.button_MCB2_Click);
            // 
            // checkBox_SpecifySection
            // 
            this.checkBox_SpecifySection.AutoSize = true;
            this.checkBox_SpecifySection.Location = new System.Drawing.Point(9, 48);
            this.checkBox_SpecifySection.Name = "checkBox_SpecifySection";
            this.checkBox_SpecifySection.Size = new System.Drawing.Size(115, 16);
            this.checkBox_SpecifySection.TabIndex = 7;
            this.checkBox_SpecifySection.Text = "セクション指定(&N)";
            this.checkBox_SpecifySection.UseVisualStyleBackColor = true;
            this.checkBox_SpecifySection.CheckedChanged += new System.EventHandler(this.checkBox_SpecifySection_CheckedChanged);
            // 
            // comboBox_SectionName
            // 
            this.comboBox_SectionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_SectionName.Location = new System.Drawing.Point(130, 46);
            this.comboBox_SectionName.Name = "comboBox_SectionName";
            this.comboBox_SectionName.Size = new System.Drawing.Size(321, 20);
            this.comboBox_SectionName.TabIndex = 8;
            this.comboBox_SectionName.DropDown += new System.EventHandler(this.comboBox_SectionName_DropDown);
            // 
            // groupBox_Config
            // 
            this.groupBox_Config.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Config.Controls.Add(this.panel1);
            this.groupBox_Config.Controls.Add(this.button_RefOutDir);
            this.groupBox_Config.Controls.Add(this.textBox_OutDir);
            this.groupBox_Config.Location = new System.Drawing.Point(12, 146);
            this.groupBox_Config.Name = "groupBox_Config";
            this.groupBox_Config.Size = new System.Drawing.Size(457, 76);
            this.groupBox_Config.TabIndex = 9;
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
            this.panel1.TabIndex = 10;
            // 
            // radioButton_SpecifyDir
            // 
            this.radioButton_SpecifyDir.AutoSize = true;
            this.radioButton_SpecifyDir.Checked = true;
            this.radioButton_SpecifyDir.Location = new System.Drawing.Point(3, 3);
            this.radioButton_SpecifyDir.Name = "radioButton_SpecifyDir";
            this.radioButton_SpecifyDir.Size = new System.Drawing.Size(96, 16);
            this.radioButton_SpecifyDir.TabIndex = 11;
            this.radioButton_SpecifyDir.TabStop = true;
            this.radioButton_SpecifyDir.Text = "フォルダ指定(&L)";
            this.radioButton_SpecifyDir.UseVisualStyleBackColor = true;
            this.radioButton_SpecifyDir.CheckedChanged += new System.EventHandler(this.radioButton_SpecifyDir_CheckedChanged);
            // 
            // radioButton_SameOutDir
            // 
            this.radioButton_SameOutDir.AutoSize = true;
            this.radioButton_SameOutDir.Location = new System.Drawing.Point(110, 3);
            this.radioButton_SameOutDir.Name = "radioButton_SameOutDir";
            this.radioButton_SameOutDir.Size = new System.Drawing.Size(151, 16);
            this.radioButton_SameOutDir.TabIndex = 12;
            this.radioButton_SameOutDir.Text = "Word文書と同じフォルダ(&S)";
            this.radioButton_SameOutDir.UseVisualStyleBackColor = true;
            // 
            // button_RefOutDir
            // 
            this.button_RefOutDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_RefOutDir.Location = new System.Drawing.Point(389, 45);
            this.button_RefOutDir.Name = "button_RefOutDir";
            this.button_RefOutDir.Size = new System.Drawing.Size(62, 21);
            this.button_RefOutDir.TabIndex = 14;
            this.button_RefOutDir.Text = "参照(&C)";
            this.button_RefOutDir.UseVisualStyleBackColor = true;
            this.button_RefOutDir.Click += new System.EventHandler(this.button_RefOutDir_Click);
            // 
            // textBox_OutDir
            // 
            this.textBox_OutDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_OutDir.Location = new System.Drawing.Point(9, 46);
            this.textBox_OutDir.Name = "textBox_OutDir";
            this.textBox_OutDir.Size = new System.Drawing.Size(374, 19);
            this.textBox_OutDir.TabIndex = 13;
            // 
            // checkBox_OpenB2After
            // 
            this.checkBox_OpenB2After.AutoSize = true;
            this.checkBox_OpenB2After.Location = new System.Drawing.Point(18, 230);
            this.checkBox_OpenB2After.Name = "checkBox_OpenB2After";
            this.checkBox_OpenB2After.Size = new System.Drawing.Size(180, 16);
            this.checkBox_OpenB2After.TabIndex = 15;
            this.checkBox_OpenB2After.Text = "処理終了後に MC-B2 で開く(&K)";
            this.checkBox_OpenB2After.UseVisualStyleBackColor = true;
            // 
            // checkBox_CombineFiles
            // 
            this.checkBox_CombineFiles.AutoSize = true;
            this.checkBox_CombineFiles.Checked = true;
            this.checkBox_CombineFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_CombineFiles.Location = new System.Drawing.Point(228, 230);
            this.checkBox_CombineFiles.Name = "checkBox_CombineFiles";
            this.checkBox_CombineFiles.Size = new System.Drawing.Size(180, 16);
            this.checkBox_CombineFiles.TabIndex = 16;
            this.checkBox_CombineFiles.Text = "複数のWord文書を結合する(&J)";
            this.checkBox_CombineFiles.UseVisualStyleBackColor = true;
            // 
            // label_CnvWord
            // 
            this.label_CnvWord.AutoSize = true;
            this.label_CnvWord.Location = new System.Drawing.Point(14, 254);
            this.label_CnvWord.Name = "label_CnvWord";
            this.label_CnvWord.Size = new System.Drawing.Size(99, 12);
            this.label_CnvWord.TabIndex = 17;
            this.label_CnvWord.Text = "変換するWord文書:";
            // 
            // listView_CnvWord
            // 
            this.listView_CnvWord.AllowDrop = true;
            this.listView_CnvWord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_CnvWord.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView_CnvWord.ContextMenuStrip = this.contextMenu_CnvWord;
            this.listView_CnvWord.FullRowSelect = true;
            this.listView_CnvWord.GridLines = true;
            this.listView_CnvWord.LineColor = System.Drawing.Color.Black;
            this.listView_CnvWord.Location = new System.Drawing.Point(12, 270);
            this.listView_CnvWord.Name = "listView_CnvWord";
            this.listView_CnvWord.ShowItemToolTips = true;
            this.listView_CnvWord.Size = new System.Drawing.Size(457, 158);
            this.listView_CnvWord.TabIndex = 18;
            this.listView_CnvWord.UseCompatibleStateImageBehavior = false;
            this.listView_CnvWord.View = System.Windows.Forms.View.Details;
            this.listView_CnvWord.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_CnvWord_MouseClick);
            this.listView_CnvWord.DoubleClick += new System.EventHandler(this.listView_CnvWord_DoubleClick);
            this.listView_CnvWord.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_CnvWord_DragDrop);
            this.listView_CnvWord.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_CnvWord_KeyUp);
            this.listView_CnvWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_CnvWord_KeyDown);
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
            // button_AddCnvWord
            // 
            this.button_AddCnvWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_AddCnvWord.Location = new System.Drawing.Point(12, 434);
            this.button_AddCnvWord.Name = "button_AddCnvWord";
            this.button_AddCnvWord.Size = new System.Drawing.Size(102, 23);
            this.button_AddCnvWord.TabIndex = 19;
            this.button_AddCnvWord.Text = "ファイルの追加(&A)";
            this.button_AddCnvWord.UseVisualStyleBackColor = true;
            this.button_AddCnvWord.Click += new System.EventHandler(this.button_AddCnvWord_Click);
            // 
            // button_DelCnvWord
            // 
            this.button_DelCnvWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_DelCnvWord.Enabled = false;
            this.button_DelCnvWord.Location = new System.Drawing.Point(120, 434);
            this.button_DelCnvWord.Name = "button_DelCnvWord";
            this.button_DelCnvWord.Size = new System.Drawing.Size(102, 23);
            this.button_DelCnvWord.TabIndex = 20;
            this.button_DelCnvWord.Text = "削除(&D)";
            this.button_DelCnvWord.UseVisualStyleBackColor = true;
            this.button_DelCnvWord.Click += new System.EventHandler(this.button_DelCnvWord_Click);
            // 
            // label_Expiration
            // 
            this.label_Expiration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Expiration.Location = new System.Drawing.Point(228, 439);
            this.label_Expiration.Name = "label_Expiration";
            this.label_Expiration.Size = new System.Drawing.Size(241, 12);
            this.label_Expiration.TabIndex = 21;
            this.label_Expiration.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // button_LoadSetting
            // 
            this.button_LoadSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_LoadSetting.Location = new System.Drawing.Point(12, 463);
            this.button_LoadSetting.Name = "button_LoadSetting";
            this.button_LoadSetting.Size = new System.Drawing.Size(72, 23);
            this.button_LoadSetting.TabIndex = 22;
            this.button_LoadSetting.Text = "設定読込(&I)";
            this.button_LoadSetting.UseVisualStyleBackColor = true;
            this.button_LoadSetting.Click += new System.EventHandler(this.button_LoadSetting_Click);
            // 
            // button_SaveSetting
            // 
            this.button_SaveSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_SaveSetting.Location = new System.Drawing.Point(89, 463);
            this.button_SaveSetting.Name = "button_SaveSetting";
            this.button_SaveSetting.Size = new System.Drawing.Size(72, 23);
            this.button_SaveSetting.TabIndex = 23;
            this.button_SaveSetting.Text = "設定保存(&F)";
            this.button_SaveSetting.UseVisualStyleBackColor = true;
            this.button_SaveSetting.Click += new System.EventHandler(this.button_SaveSetting_Click);
            // 
            // button_Option
            // 
            this.button_Option.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Option.Location = new System.Drawing.Point(166, 463);
            this.button_Option.Name = "button_Option";
            this.button_Option.Size = new System.Drawing.Size(72, 23);
            this.button_Option.TabIndex = 24;
            this.button_Option.Text = "オプション(&P)";
            this.button_Option.UseVisualStyleBackColor = true;
            this.button_Option.Click += new System.EventHandler(this.button_Option_Click);
            // 
            // button_Environment
            // 
            this.button_Environment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Environment.Location = new System.Drawing.Point(243, 463);
            this.button_Environment.Name = "button_Environment";
            this.button_Environment.Size = new System.Drawing.Size(72, 23);
            this.button_Environment.TabIndex = 25;
            this.button_Environment.Text = "環境設定(&E)";
            this.button_Environment.UseVisualStyleBackColor = true;
            this.button_Environment.Click += new System.EventHandler(this.button_Environment_Click);
            // 
            // button_Execute
            // 
            this.button_Execute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Execute.Location = new System.Drawing.Point(320, 463);
            this.button_Execute.Name = "button_Execute";
            this.button_Execute.Size = new System.Drawing.Size(72, 23);
            this.button_Execute.TabIndex = 26;
            this.button_Execute.Text = "実行(&V)";
            this.button_Execute.UseVisualStyleBackColor = true;
            this.button_Execute.Click += new System.EventHandler(this.button_Execute_Click);
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Location = new System.Drawing.Point(397, 463);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(72, 23);
            this.button_Exit.TabIndex = 27;
            this.button_Exit.Text = "閉じる(&X)";
            this.button_Exit.UseVisualStyleBackColor = true;
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // ofd_Word
            // 
            this.ofd_Word.Filter = "Word 文書 (*.doc; *.docx; *.htm)|*.doc;*.docx;*.htm|Word 97-2003 文書 (*.doc)|*.doc|Word 2007 文書 (*.docx)|*.docx|Web ページ (*.htm)|*.htm|すべてのファイル (*.*)|*.*";
            this.ofd_Word.Multiselect = true;
            this.ofd_Word.RestoreDirectory = true;
            this.ofd_Word.Title = "Word文書の指定";
            // 
            // ofd_B2W
            // 
            this.ofd_B2W.Filter = "B2-WordIn 設定ファイル (*.b2w)|*.b2w|すべてのファイル (*.*)|*.*";
            this.ofd_B2W.RestoreDirectory = true;
            this.ofd_B2W.Title = "設定ファイルを開く";
            // 
            // sfd_B2W
            // 
            this.sfd_B2W.DefaultExt = "b2w";
            this.sfd_B2W.Filter = "B2-WordIn 設定ファイル (*.b2w)|*.b2w|すべてのファイル (*.*)|*.*";
            this.sfd_B2W.RestoreDirectory = true;
            this.sfd_B2W.Title = "設定ファイルの保存";
            // 
            // ofd_B2
            // 
            this.ofd_B2.Filter = "MC-B2 文書 (*.mcd)|*.mcd|MC-B2 テンプレート (*.mct)|*.mct|すべてのファイル (*.*)|*.*";
            this.ofd_B2.RestoreDirectory = true;
            this.ofd_B2.Title = "MC-B2文書を開く";
            // 
            // sfd_B2
            // 
            this.sfd_B2.DefaultExt = "mcd";
            this.sfd_B2.Filter = "MC-B2 文書 (*.mcd)|*.mcd|MC-B2 テンプレート (*.mct)|*.mct";
            this.sfd_B2.RestoreDirectory = true;
            this.sfd_B2.Title = "マスター文書の作成";
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(482, 498);
            this.Controls.Add(this.groupBox_Mode);
            this.Controls.Add(this.groupBox_B2Doc);
            this.Controls.Add(this.groupBox_Config);
            this.Controls.Add(this.checkBox_OpenB2After);
            this.Controls.Add(this.checkBox_CombineFiles);
            this.Controls.Add(this.label_CnvWord);
            this.Controls.Add(this.listView_CnvWord);
            this.Controls.Add(this.button_AddCnvWord);
            this.Controls.Add(this.button_DelCnvWord);
            this.Controls.Add(this.label_Expiration);
            this.Controls.Add(this.button_LoadSetting);
            this.Controls.Add(this.button_SaveSetting);
            this.Controls.Add(this.button_Option);
            this.Controls.Add(this.button_Environment);
            this.Controls.Add(this.button_Execute);
            this.Controls.Add(this.button_Exit);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(490, 440);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "B2-WordIn";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.contextMenu_CnvWord.ResumeLayout(false);
            this.groupBox_Mode.ResumeLayout(false);
            this.groupBox_Mode.PerformLayout();
            this.groupBox_B2Doc.ResumeLayout(false);
            this.groupBox_B2Doc.PerformLayout();
            this.groupBox_Config.ResumeLayout(false);
            this.groupBox_Config.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenu_CnvWord;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_OpenWord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Add;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Del;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DelAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Up;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Down;
        private System.Windows.Forms.GroupBox groupBox_Mode;
        private System.Windows.Forms.RadioButton radioButton_ModeDoc;
        private System.Windows.Forms.RadioButton radioButton_ModeText;
        private System.Windows.Forms.GroupBox groupBox_B2Doc;
        private System.Windows.Forms.TextBox textBox_RootB2Doc;
        private System.Windows.Forms.Button button_RefRootB2Doc;
        private System.Windows.Forms.Button button_MCB2;
        private System.Windows.Forms.CheckBox checkBox_SpecifySection;
        private System.Windows.Forms.ComboBox comboBox_SectionName;
        private System.Windows.Forms.GroupBox groupBox_Config;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton_SpecifyDir;
        private System.Windows.Forms.RadioButton radioButton_SameOutDir;
        private System.Windows.Forms.Button button_RefOutDir;
        private System.Windows.Forms.TextBox textBox_OutDir;
        private System.Windows.Forms.CheckBox checkBox_OpenB2After;
        private System.Windows.Forms.CheckBox checkBox_CombineFiles;
        private System.Windows.Forms.Label label_CnvWord;
        private B2WordInApp.Forms.Controls.DragImageDetailListView listView_CnvWord;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button button_AddCnvWord;
        private System.Windows.Forms.Button button_DelCnvWord;
        private System.Windows.Forms.Label label_Expiration;
        private System.Windows.Forms.Button button_LoadSetting;
        private System.Windows.Forms.Button button_SaveSetting;
        private System.Windows.Forms.Button button_Option;
        private System.Windows.Forms.Button button_Environment;
        private System.Windows.Forms.Button button_Execute;
        private System.Windows.Forms.Button button_Exit;
        private System.Windows.Forms.OpenFileDialog ofd_Word;
        private System.Windows.Forms.OpenFileDialog ofd_B2W;
        private System.Windows.Forms.SaveFileDialog sfd_B2W;
        private System.Windows.Forms.OpenFileDialog ofd_B2;
        private System.Windows.Forms.SaveFileDialog sfd_B2;
        private System.Windows.Forms.FolderBrowserDialog fbd_OutDir;
    }
}
