namespace WordProcTool.Forms {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.contextMenu_CnvWord = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_OpenWord = new System.Windows.Forms.ToolStripMenuItem();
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
            this.button_AddCnvWord = new System.Windows.Forms.Button();
            this.label_CnvWord = new System.Windows.Forms.Label();
            this.button_DelCnvWord = new System.Windows.Forms.Button();
            this.toolTip_UpCnvWord = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_DownCnvWord = new System.Windows.Forms.ToolTip(this.components);
            this.ofd_Word = new System.Windows.Forms.OpenFileDialog();
            this.ofd_B2W = new System.Windows.Forms.OpenFileDialog();
            this.ofd_B2 = new System.Windows.Forms.OpenFileDialog();
            this.fbd_OutDir = new System.Windows.Forms.FolderBrowserDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.button_Exit = new System.Windows.Forms.Button();
            this.groupBox_Option = new System.Windows.Forms.GroupBox();
            this.checkBox_CorrectRuby = new System.Windows.Forms.CheckBox();
            this.checkBox_DeleteDrawCanvas = new System.Windows.Forms.CheckBox();
            this.checkBox_ReleaseGroup = new System.Windows.Forms.CheckBox();
            this.checkBox_DeleteEmptyParagraph = new System.Windows.Forms.CheckBox();
            this.checkBox_MoveTextBox = new System.Windows.Forms.CheckBox();
            this.checkBox_ConvInlineShape = new System.Windows.Forms.CheckBox();
            this.checkBox_OpenWordAfter = new System.Windows.Forms.CheckBox();
            this.listView_CnvWord = new WordProcTool.Forms.Controls.DragImageDetailListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenu_CnvWord.SuspendLayout();
            this.groupBox_Config.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox_Option.SuspendLayout();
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
            this.ToolStripMenuItem_DelAll});
            this.contextMenu_CnvWord.Name = "contextMenuStrip1";
            this.contextMenu_CnvWord.Size = new System.Drawing.Size(179, 104);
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
            this.radioButton_SpecifyDir.Checked = global::WordProcTool.Properties.Settings.Default.SpecifyDir;
            this.radioButton_SpecifyDir.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::WordProcTool.Properties.Settings.Default, "SpecifyDir", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radioButton_SpecifyDir.Location = new System.Drawing.Point(3, 3);
            this.radioButton_SpecifyDir.Name = "radioButton_SpecifyDir";
            this.radioButton_SpecifyDir.Size = new System.Drawing.Size(96, 16);
            this.radioButton_SpecifyDir.TabIndex = 2;
            this.radioButton_SpecifyDir.TabStop = true;
            this.radioButton_SpecifyDir.Text = "フォルダ指定(&L)";
            this.radioButton_SpecifyDir.UseVisualStyleBackColor = true;
            this.radioButton_SpecifyDir.CheckedChanged += new System.EventHandler(this.radioButton_SpecifyDir_CheckedChanged);
            // 
            // radioButton_SameOutDir
            // 
            this.radioButton_SameOutDir.AutoSize = true;
            this.radioButton_SameOutDir.Checked = global::WordProcTool.Properties.Settings.Default.SameOutDir;
            this.radioButton_SameOutDir.Location = new System.Drawing.Point(110, 3);
            this.radioButton_SameOutDir.Name = "radioButton_SameOutDir";
            this.radioButton_SameOutDir.Size = new System.Drawing.Size(151, 16);
            this.radioButton_SameOutDir.TabIndex = 3;
            this.radioButton_SameOutDir.Text = "Word文書と同じフォルダ(&S)";
            this.radioButton_SameOutDir.UseVisualStyleBackColor = true;
            this.radioButton_SameOutDir.CheckedChanged += new System.EventHandler(this.radioButton_SpecifyDir_CheckedChanged);
            // 
            // button_RefOutDir
            // 
            this.button_RefOutDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.textBox_OutDir.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::WordProcTool.Properties.Settings.Default, "OutDir", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBox_OutDir.Location = new System.Drawing.Point(9, 46);
            this.textBox_OutDir.Name = "textBox_OutDir";
            this.textBox_OutDir.Size = new System.Drawing.Size(374, 19);
            this.textBox_OutDir.TabIndex = 4;
            this.textBox_OutDir.Text = global::WordProcTool.Properties.Settings.Default.OutDir;
            // 
            // button_Execute
            // 
            this.button_Execute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Execute.Location = new System.Drawing.Point(260, 419);
            this.button_Execute.Name = "button_Execute";
            this.button_Execute.Size = new System.Drawing.Size(102, 23);
            this.button_Execute.TabIndex = 18;
            this.button_Execute.Text = "実行(&V)";
            this.button_Execute.UseVisualStyleBackColor = true;
            this.button_Execute.Click += new System.EventHandler(this.button_Execute_Click);
            // 
            // button_AddCnvWord
            // 
            this.button_AddCnvWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_AddCnvWord.Location = new System.Drawing.Point(12, 419);
            this.button_AddCnvWord.Name = "button_AddCnvWord";
            this.button_AddCnvWord.Size = new System.Drawing.Size(102, 23);
            this.button_AddCnvWord.TabIndex = 16;
            this.button_AddCnvWord.Text = "ファイルの追加(&A)";
            this.button_AddCnvWord.UseVisualStyleBackColor = true;
            this.button_AddCnvWord.Click += new System.EventHandler(this.button_AddCnvWord_Click);
            // 
            // label_CnvWord
            // 
            this.label_CnvWord.AutoSize = true;
            this.label_CnvWord.Location = new System.Drawing.Point(22, 254);
            this.label_CnvWord.Name = "label_CnvWord";
            this.label_CnvWord.Size = new System.Drawing.Size(99, 12);
            this.label_CnvWord.TabIndex = 13;
            this.label_CnvWord.Text = "加工するWord文書:";
            // 
            // button_DelCnvWord
            // 
            this.button_DelCnvWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_DelCnvWord.Enabled = false;
            this.button_DelCnvWord.Location = new System.Drawing.Point(120, 419);
            this.button_DelCnvWord.Name = "button_DelCnvWord";
            this.button_DelCnvWord.Size = new System.Drawing.Size(102, 23);
            this.button_DelCnvWord.TabIndex = 17;
            this.button_DelCnvWord.Text = "削除(&D)";
            this.button_DelCnvWord.UseVisualStyleBackColor = true;
            this.button_DelCnvWord.Click += new System.EventHandler(this.button_DelCnvWord_Click);
            // 
            // ofd_Word
            // 
            this.ofd_Word.Filter = "Word 文書 (*.doc; *.docx)|*.doc;*.docx|Word 97-2003 文書 (*.doc)|*.doc|Word 2007 文書 (*.docx)|*.docx|すべてのファイル (*.*)|*.*";
            this.ofd_Word.Multiselect = true;
            this.ofd_Word.RestoreDirectory = true;
            this.ofd_Word.Title = "Word文書の指定";
            // 
            // ofd_B2W
            // 
            this.ofd_B2W.Filter = "WordProcTool 設定ファイル (*.b2w)|*.b2w|すべてのファイル (*.*)|*.*";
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
            this.button_Exit.Location = new System.Drawing.Point(368, 419);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(102, 23);
            this.button_Exit.TabIndex = 19;
            this.button_Exit.Text = "閉じる(&X)";
            this.button_Exit.UseVisualStyleBackColor = true;
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // groupBox_Option
            // 
            this.groupBox_Option.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Option.Controls.Add(this.checkBox_CorrectRuby);
            this.groupBox_Option.Controls.Add(this.checkBox_DeleteDrawCanvas);
            this.groupBox_Option.Controls.Add(this.checkBox_ReleaseGroup);
            this.groupBox_Option.Controls.Add(this.checkBox_DeleteEmptyParagraph);
            this.groupBox_Option.Controls.Add(this.checkBox_MoveTextBox);
            this.groupBox_Option.Controls.Add(this.checkBox_ConvInlineShape);
            this.groupBox_Option.Location = new System.Drawing.Point(13, 94);
            this.groupBox_Option.Name = "groupBox_Option";
            this.groupBox_Option.Size = new System.Drawing.Size(457, 150);
            this.groupBox_Option.TabIndex = 6;
            this.groupBox_Option.TabStop = false;
            this.groupBox_Option.Text = "オプション";
            // 
            // checkBox_CorrectRuby
            // 
            this.checkBox_CorrectRuby.AutoSize = true;
            this.checkBox_CorrectRuby.Checked = global::WordProcTool.Properties.Settings.Default.CorrectRuby;
            this.checkBox_CorrectRuby.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::WordProcTool.Properties.Settings.Default, "CorrectRuby", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_CorrectRuby.Location = new System.Drawing.Point(9, 128);
            this.checkBox_CorrectRuby.Name = "checkBox_CorrectRuby";
            this.checkBox_CorrectRuby.Size = new System.Drawing.Size(191, 16);
            this.checkBox_CorrectRuby.TabIndex = 12;
            this.checkBox_CorrectRuby.Text = "ルビのフィールドコードを修正する(&R)";
            this.checkBox_CorrectRuby.UseVisualStyleBackColor = true;
            // 
            // checkBox_DeleteDrawCanvas
            // 
            this.checkBox_DeleteDrawCanvas.AutoSize = true;
            this.checkBox_DeleteDrawCanvas.Checked = global::WordProcTool.Properties.Settings.Default.IsDeleteDrawCanvas;
            this.checkBox_DeleteDrawCanvas.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::WordProcTool.Properties.Settings.Default, "IsDeleteDrawCanvas", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_DeleteDrawCanvas.Location = new System.Drawing.Point(9, 106);
            this.checkBox_DeleteDrawCanvas.Name = "checkBox_DeleteDrawCanvas";
            this.checkBox_DeleteDrawCanvas.Size = new System.Drawing.Size(162, 16);
            this.checkBox_DeleteDrawCanvas.TabIndex = 11;
            this.checkBox_DeleteDrawCanvas.Text = "描画キャンバスを削除する(&N)";
            this.checkBox_DeleteDrawCanvas.UseVisualStyleBackColor = true;
            // 
            // checkBox_ReleaseGroup
            // 
            this.checkBox_ReleaseGroup.AutoSize = true;
            this.checkBox_ReleaseGroup.Checked = global::WordProcTool.Properties.Settings.Default.ReleaseGroup;
            this.checkBox_ReleaseGroup.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::WordProcTool.Properties.Settings.Default, "ReleaseGroup", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_ReleaseGroup.Location = new System.Drawing.Point(9, 84);
            this.checkBox_ReleaseGroup.Name = "checkBox_ReleaseGroup";
            this.checkBox_ReleaseGroup.Size = new System.Drawing.Size(203, 16);
            this.checkBox_ReleaseGroup.TabIndex = 10;
            this.checkBox_ReleaseGroup.Text = "オブジェクトのグループ化を解除する(&G)";
            this.checkBox_ReleaseGroup.UseVisualStyleBackColor = true;
            // 
            // checkBox_DeleteEmptyParagraph
            // 
            this.checkBox_DeleteEmptyParagraph.AutoSize = true;
            this.checkBox_DeleteEmptyParagraph.Checked = global::WordProcTool.Properties.Settings.Default.DeleteEmptyParagraph;
            this.checkBox_DeleteEmptyParagraph.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::WordProcTool.Properties.Settings.Default, "DeleteEmptyParagraph", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_DeleteEmptyParagraph.Location = new System.Drawing.Point(26, 62);
            this.checkBox_DeleteEmptyParagraph.Name = "checkBox_DeleteEmptyParagraph";
            this.checkBox_DeleteEmptyParagraph.Size = new System.Drawing.Size(180, 16);
            this.checkBox_DeleteEmptyParagraph.TabIndex = 9;
            this.checkBox_DeleteEmptyParagraph.Text = "連続する空の段落を削除する(&E)";
            this.checkBox_DeleteEmptyParagraph.UseVisualStyleBackColor = true;
            // 
            // checkBox_MoveTextBox
            // 
            this.checkBox_MoveTextBox.AutoSize = true;
            this.checkBox_MoveTextBox.Checked = global::WordProcTool.Properties.Settings.Default.MoveTextBox;
            this.checkBox_MoveTextBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_MoveTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::WordProcTool.Properties.Settings.Default, "MoveTextBox", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_MoveTextBox.Location = new System.Drawing.Point(9, 18);
            this.checkBox_MoveTextBox.Name = "checkBox_MoveTextBox";
            this.checkBox_MoveTextBox.Size = new System.Drawing.Size(252, 16);
            this.checkBox_MoveTextBox.TabIndex = 7;
            this.checkBox_MoveTextBox.Text = "テキストボックスの内容を通常段落に移動する(&T)";
            this.checkBox_MoveTextBox.UseVisualStyleBackColor = true;
            // 
            // checkBox_ConvInlineShape
            // 
            this.checkBox_ConvInlineShape.AutoSize = true;
            this.checkBox_ConvInlineShape.Checked = global::WordProcTool.Properties.Settings.Default.ConvInlineShape;
            this.checkBox_ConvInlineShape.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ConvInlineShape.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::WordProcTool.Properties.Settings.Default, "ConvInlineShape", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_ConvInlineShape.Location = new System.Drawing.Point(9, 40);
            this.checkBox_ConvInlineShape.Name = "checkBox_ConvInlineShape";
            this.checkBox_ConvInlineShape.Size = new System.Drawing.Size(236, 16);
            this.checkBox_ConvInlineShape.TabIndex = 8;
            this.checkBox_ConvInlineShape.Text = "オブジェクトを行内のオブジェクトに変換する(&F)";
            this.checkBox_ConvInlineShape.UseVisualStyleBackColor = true;
            this.checkBox_ConvInlineShape.CheckedChanged += new System.EventHandler(this.checkBox_ConvInlineShape_CheckedChanged);
            // 
            // checkBox_OpenWordAfter
            // 
            this.checkBox_OpenWordAfter.AutoSize = true;
            this.checkBox_OpenWordAfter.Checked = global::WordProcTool.Properties.Settings.Default.OpenWordAfter;
            this.checkBox_OpenWordAfter.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::WordProcTool.Properties.Settings.Default, "OpenWordAfter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_OpenWordAfter.Location = new System.Drawing.Point(228, 253);
            this.checkBox_OpenWordAfter.Name = "checkBox_OpenWordAfter";
            this.checkBox_OpenWordAfter.Size = new System.Drawing.Size(242, 16);
            this.checkBox_OpenWordAfter.TabIndex = 14;
            this.checkBox_OpenWordAfter.Text = "処理終了後に加工済みのWord文書を開く(&O)";
            this.checkBox_OpenWordAfter.UseVisualStyleBackColor = true;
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
            this.listView_CnvWord.Location = new System.Drawing.Point(13, 272);
            this.listView_CnvWord.Name = "listView_CnvWord";
            this.listView_CnvWord.ShowItemToolTips = true;
            this.listView_CnvWord.Size = new System.Drawing.Size(457, 141);
            this.listView_CnvWord.TabIndex = 15;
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
            // FormMain
            // 
            this.AllowDrop = true;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(482, 454);
            this.Controls.Add(this.button_AddCnvWord);
            this.Controls.Add(this.groupBox_Option);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.button_DelCnvWord);
            this.Controls.Add(this.groupBox_Config);
            this.Controls.Add(this.button_Execute);
            this.Controls.Add(this.listView_CnvWord);
            this.Controls.Add(this.label_CnvWord);
            this.Controls.Add(this.checkBox_OpenWordAfter);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(490, 361);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Word文書加工ツール";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.contextMenu_CnvWord.ResumeLayout(false);
            this.groupBox_Config.ResumeLayout(false);
            this.groupBox_Config.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox_Option.ResumeLayout(false);
            this.groupBox_Option.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenu_CnvWord;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Del;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Add;
        private System.Windows.Forms.GroupBox groupBox_Config;
        private System.Windows.Forms.Button button_RefOutDir;
        private System.Windows.Forms.TextBox textBox_OutDir;
        private System.Windows.Forms.Button button_Execute;
        private System.Windows.Forms.Button button_AddCnvWord;
        private System.Windows.Forms.Label label_CnvWord;
        private System.Windows.Forms.Button button_DelCnvWord;
        private System.Windows.Forms.ToolTip toolTip_UpCnvWord;
        private System.Windows.Forms.ToolTip toolTip_DownCnvWord;
        private WordProcTool.Forms.Controls.DragImageDetailListView listView_CnvWord;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.RadioButton radioButton_SpecifyDir;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton_SameOutDir;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_OpenWord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DelAll;
        private System.Windows.Forms.OpenFileDialog ofd_Word;
        private System.Windows.Forms.OpenFileDialog ofd_B2W;
        private System.Windows.Forms.OpenFileDialog ofd_B2;
        private System.Windows.Forms.FolderBrowserDialog fbd_OutDir;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.CheckBox checkBox_DeleteEmptyParagraph;
        private System.Windows.Forms.CheckBox checkBox_ConvInlineShape;
        private System.Windows.Forms.CheckBox checkBox_MoveTextBox;
        private System.Windows.Forms.Button button_Exit;
        private System.Windows.Forms.GroupBox groupBox_Option;
        private System.Windows.Forms.CheckBox checkBox_ReleaseGroup;
        private System.Windows.Forms.CheckBox checkBox_OpenWordAfter;
        private System.Windows.Forms.CheckBox checkBox_DeleteDrawCanvas;
        private System.Windows.Forms.CheckBox checkBox_CorrectRuby;
    }
}
