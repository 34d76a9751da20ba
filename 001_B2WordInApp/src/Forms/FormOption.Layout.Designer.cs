namespace B2WordInApp.Forms
{
    partial class FormOption
    {
        #region Windows フォーム デザイナで生成されたコード
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOption));
            this.tabControl_Option = new System.Windows.Forms.TabControl();
            this.tabPage_Output = new System.Windows.Forms.TabPage();
            this.panel_Comment = new System.Windows.Forms.Panel();
            this.button_SettingComment = new System.Windows.Forms.Button();
            this.checkBox_OutComment = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel_ProcText = new System.Windows.Forms.Panel();
            this.button_UpWordRepTable = new System.Windows.Forms.Button();
            this.button_AddWordRepTable = new System.Windows.Forms.Button();
            this.button_DownWordRepTable = new System.Windows.Forms.Button();
            this.listView_WordRepTable = new B2WordInApp.Forms.Controls.DragImageDetailListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenu_WordRepTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Del = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_DelAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Up = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Down = new System.Windows.Forms.ToolStripMenuItem();
            this.button_DelWordRepTable = new System.Windows.Forms.Button();
            this.checkBox_WordRepMulitLine = new System.Windows.Forms.CheckBox();
            this.label_WordRepTable = new System.Windows.Forms.Label();
            this.checkBox_WordRep = new System.Windows.Forms.CheckBox();
            this.checkBox_CleanUpTag = new System.Windows.Forms.CheckBox();
            this.label_ProcText = new System.Windows.Forms.Label();
            this.label_ProcTextU = new System.Windows.Forms.Label();
            this.panel_ImportUnit = new System.Windows.Forms.Panel();
            this.label_CharDecimal = new System.Windows.Forms.Label();
            this.label_LenDecimal = new System.Windows.Forms.Label();
            this.numericUpDown_CharDecimal = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_LenDecimal = new System.Windows.Forms.NumericUpDown();
            this.comboBox_CharUnit = new System.Windows.Forms.ComboBox();
            this.label_CharUnit = new System.Windows.Forms.Label();
            this.comboBox_LenUnit = new System.Windows.Forms.ComboBox();
            this.label_ImportUnit = new System.Windows.Forms.Label();
            this.label_ImportUnitU = new System.Windows.Forms.Label();
            this.label_LenUnit = new System.Windows.Forms.Label();
            this.tabPage_Style = new System.Windows.Forms.TabPage();
            this.panel_ImpMStyle = new System.Windows.Forms.Panel();
            this.checkBox_MStyleOverWrite = new System.Windows.Forms.CheckBox();
            this.label_ImpMStyle = new System.Windows.Forms.Label();
            this.label_ImpMStyleU = new System.Windows.Forms.Label();
            this.panel_ImpLStyle = new System.Windows.Forms.Panel();
            this.checkBox_LStyleOverWrite = new System.Windows.Forms.CheckBox();
            this.label_ImpLStyle = new System.Windows.Forms.Label();
            this.label_ImpLStyleU = new System.Windows.Forms.Label();
            this.panel_ImpHStyle = new System.Windows.Forms.Panel();
            this.checkBox_HStyleOverWrite = new System.Windows.Forms.CheckBox();
            this.radioButton_HStyleNo = new System.Windows.Forms.RadioButton();
            this.checkBox_HeadingMacro = new System.Windows.Forms.CheckBox();
            this.label_ImpHStyle = new System.Windows.Forms.Label();
            this.label_ImpHStyleU = new System.Windows.Forms.Label();
            this.radioButton_HStyleName = new System.Windows.Forms.RadioButton();
            this.radioButton_HStyleAll = new System.Windows.Forms.RadioButton();
            this.panel_ImpCStyle = new System.Windows.Forms.Panel();
            this.checkBox_CStyleOverWrite = new System.Windows.Forms.CheckBox();
            this.radioButton_CStyleNo = new System.Windows.Forms.RadioButton();
            this.label_ImpCStyle = new System.Windows.Forms.Label();
            this.label_ImpCStyleU = new System.Windows.Forms.Label();
            this.radioButton_CStyleName = new System.Windows.Forms.RadioButton();
            this.radioButton_CStyleAll = new System.Windows.Forms.RadioButton();
            this.panel_ImpPStyle = new System.Windows.Forms.Panel();
            this.checkBox_PStyleOverWrite = new System.Windows.Forms.CheckBox();
            this.radioButton_PStyleNo = new System.Windows.Forms.RadioButton();
            this.label_ImpPStyle = new System.Windows.Forms.Label();
            this.label_ImpPStyleU = new System.Windows.Forms.Label();
            this.radioButton_PStyleName = new System.Windows.Forms.RadioButton();
            this.radioButton_PStyleAll = new System.Windows.Forms.RadioButton();
            this.tabPage_Char = new System.Windows.Forms.TabPage();
            this.panel_BoldItalic = new System.Windows.Forms.Panel();
            this.checkBox_BoldItalicAttr = new System.Windows.Forms.CheckBox();
            this.domainUpDownUnit_BoldItalicAngle = new B2WordInApp.Forms.Controls.DomainUpDownUnit();
            this.domainUpDownUnit_BoldSlantAngle = new B2WordInApp.Forms.Controls.DomainUpDownUnit();
            this.label_BoldItalicAngle = new System.Windows.Forms.Label();
            this.label_BoldSlantAngle = new System.Windows.Forms.Label();
            this.comboBox_BoldItalicFont = new System.Windows.Forms.ComboBox();
            this.label_BoldItalicFont = new System.Windows.Forms.Label();
            this.checkBox_BoldItalic = new System.Windows.Forms.CheckBox();
            this.label_BoldItalic = new System.Windows.Forms.Label();
            this.comboBox_BoldSlantFont = new System.Windows.Forms.ComboBox();
            this.label_BoldItalicU = new System.Windows.Forms.Label();
            this.label_BoldSlantFont = new System.Windows.Forms.Label();
            this.panel_Slant = new System.Windows.Forms.Panel();
            this.checkBox_ItalicAttr = new System.Windows.Forms.CheckBox();
            this.domainUpDownUnit_ItalicAngle = new B2WordInApp.Forms.Controls.DomainUpDownUnit();
            this.domainUpDownUnit_SlantAngle = new B2WordInApp.Forms.Controls.DomainUpDownUnit();
            this.label_ItalicAngle = new System.Windows.Forms.Label();
            this.label_SlantAngle = new System.Windows.Forms.Label();
            this.comboBox_ItalicFont = new System.Windows.Forms.ComboBox();
            this.label_ItalicFont = new System.Windows.Forms.Label();
            this.checkBox_Slant = new System.Windows.Forms.CheckBox();
            this.label_Slant = new System.Windows.Forms.Label();
            this.comboBox_SlantFont = new System.Windows.Forms.ComboBox();
            this.label_SlantU = new System.Windows.Forms.Label();
            this.label_SlantFont = new System.Windows.Forms.Label();
            this.panel_Font = new System.Windows.Forms.Panel();
            this.label_Font = new System.Windows.Forms.Label();
            this.label_FontU = new System.Windows.Forms.Label();
            this.radioButton_B2Font = new System.Windows.Forms.RadioButton();
            this.radioButton_WordFont = new System.Windows.Forms.RadioButton();
            this.panel_Size = new System.Windows.Forms.Panel();
            this.label_Size = new System.Windows.Forms.Label();
            this.label_SizeU = new System.Windows.Forms.Label();
            this.radioButton_B2Size = new System.Windows.Forms.RadioButton();
            this.radioButton_WordSize = new System.Windows.Forms.RadioButton();
            this.panel_Bold = new System.Windows.Forms.Panel();
            this.checkBox_Bold = new System.Windows.Forms.CheckBox();
            this.label_Bold = new System.Windows.Forms.Label();
            this.comboBox_BoldFont = new System.Windows.Forms.ComboBox();
            this.label_BoldU = new System.Windows.Forms.Label();
            this.label_BoldFont = new System.Windows.Forms.Label();
            this.tabPage_Func = new System.Windows.Forms.TabPage();
            this.panel_Paragraph = new System.Windows.Forms.Panel();
            this.checkBox_LineHeight = new System.Windows.Forms.CheckBox();
            this.checkBox_Margin = new System.Windows.Forms.CheckBox();
            this.checkBox_CharIndent = new System.Windows.Forms.CheckBox();
            this.checkBox_TextAlign = new System.Windows.Forms.CheckBox();
            this.label_Paragraph = new System.Windows.Forms.Label();
            this.label_ParagraphU = new System.Windows.Forms.Label();
            this.panel_Others = new System.Windows.Forms.Panel();
            this.checkBox_Comment = new System.Windows.Forms.CheckBox();
            this.label_Others = new System.Windows.Forms.Label();
            this.label_OthersU = new System.Windows.Forms.Label();
            this.panel_Note = new System.Windows.Forms.Panel();
            this.checkBox_FootNoteCommand = new System.Windows.Forms.CheckBox();
            this.checkBox_FootNote = new System.Windows.Forms.CheckBox();
            this.label_FootNoteB2Doc = new System.Windows.Forms.Label();
            this.textBox_FootNoteB2Doc = new System.Windows.Forms.TextBox();
            this.button_Ref_FootNoteB2Doc = new System.Windows.Forms.Button();
            this.checkBox_Note = new System.Windows.Forms.CheckBox();
            this.label_Note = new System.Windows.Forms.Label();
            this.label_NoteU = new System.Windows.Forms.Label();
            this.panel_Contents = new System.Windows.Forms.Panel();
            this.checkBox_IndexField = new System.Windows.Forms.CheckBox();
            this.checkBox_Caption = new System.Windows.Forms.CheckBox();
            this.checkBox_Index = new System.Windows.Forms.CheckBox();
            this.checkBox_CContents = new System.Windows.Forms.CheckBox();
            this.checkBox_Contents = new System.Windows.Forms.CheckBox();
            this.label_Contents = new System.Windows.Forms.Label();
            this.label_ContentsU = new System.Windows.Forms.Label();
            this.panel_CharDecorate = new System.Windows.Forms.Panel();
            this.checkBox_CharWidth = new System.Windows.Forms.CheckBox();
            this.checkBox_CharInterval = new System.Windows.Forms.CheckBox();
            this.checkBox_Ruby = new System.Windows.Forms.CheckBox();
            this.checkBox_Sub = new System.Windows.Forms.CheckBox();
            this.checkBox_Sup = new System.Windows.Forms.CheckBox();
            this.checkBox_Cline = new System.Windows.Forms.CheckBox();
            this.checkBox_Uline = new System.Windows.Forms.CheckBox();
            this.checkBox_Color = new System.Windows.Forms.CheckBox();
            this.label_CharDecorate = new System.Windows.Forms.Label();
            this.label_CharDecorateU = new System.Windows.Forms.Label();
            this.tabPage_Math = new System.Windows.Forms.TabPage();
            this.panel_Letterform = new System.Windows.Forms.Panel();
            this.label_Letterform = new System.Windows.Forms.Label();
            this.groupBox_LetterformIntegral = new System.Windows.Forms.GroupBox();
            this.panel_LetterformIntegral = new System.Windows.Forms.Panel();
            this.radioButton_LetterformIntegral4 = new System.Windows.Forms.RadioButton();
            this.radioButton_LetterformIntegral2 = new System.Windows.Forms.RadioButton();
            this.radioButton_LetterformIntegral3 = new System.Windows.Forms.RadioButton();
            this.radioButton_LetterformIntegral1 = new System.Windows.Forms.RadioButton();
            this.groupBox_LetterformAlphabet = new System.Windows.Forms.GroupBox();
            this.panel_LetterformY = new System.Windows.Forms.Panel();
            this.radioButton_LetterformY2 = new System.Windows.Forms.RadioButton();
            this.radioButton_LetterformY1 = new System.Windows.Forms.RadioButton();
            this.panel_LetterformP = new System.Windows.Forms.Panel();
            this.radioButton_LetterformP2 = new System.Windows.Forms.RadioButton();
            this.radioButton_LetterformP1 = new System.Windows.Forms.RadioButton();
            this.panel_LetterformX = new System.Windows.Forms.Panel();
            this.radioButton_LetterformX2 = new System.Windows.Forms.RadioButton();
            this.radioButton_LetterformX1 = new System.Windows.Forms.RadioButton();
            this.panel_LetterformK = new System.Windows.Forms.Panel();
            this.radioButton_LetterformK2 = new System.Windows.Forms.RadioButton();
            this.radioButton_LetterformK1 = new System.Windows.Forms.RadioButton();
            this.groupBox_LetterformSigma = new System.Windows.Forms.GroupBox();
            this.panel_LetterformSigma = new System.Windows.Forms.Panel();
            this.radioButton_LetterformSigma2 = new System.Windows.Forms.RadioButton();
            this.radioButton_LetterformSigma1 = new System.Windows.Forms.RadioButton();
            this.label_LetterformU = new System.Windows.Forms.Label();
            this.panel_WordMath = new System.Windows.Forms.Panel();
            this.label_WordMath = new System.Windows.Forms.Label();
            this.checkBox_WordMath = new System.Windows.Forms.CheckBox();
            this.label_WordMathU = new System.Windows.Forms.Label();
            this.panel_ConvertMathChar = new System.Windows.Forms.Panel();
            this.label_ConvertMathChar = new System.Windows.Forms.Label();
            this.label_ConvertMathCharU = new System.Windows.Forms.Label();
            this.checkBox_ConvertMathChar = new System.Windows.Forms.CheckBox();
            this.panel_MathType = new System.Windows.Forms.Panel();
            this.label_MathType = new System.Windows.Forms.Label();
            this.checkBox_Math = new System.Windows.Forms.CheckBox();
            this.label_MathTypeU = new System.Windows.Forms.Label();
            this.panel_MathChar = new System.Windows.Forms.Panel();
            this.radioButton_MathGRegular = new System.Windows.Forms.RadioButton();
            this.radioButton_MathRegular = new System.Windows.Forms.RadioButton();
            this.radioButton_Type1Math = new System.Windows.Forms.RadioButton();
            this.label_MathChar = new System.Windows.Forms.Label();
            this.label_MathCharU = new System.Windows.Forms.Label();
            this.radioButton_MathLight = new System.Windows.Forms.RadioButton();
            this.tabPage_List = new System.Windows.Forms.TabPage();
            this.panel_CellStyle = new System.Windows.Forms.Panel();
            this.radioButton_EachRow = new System.Windows.Forms.RadioButton();
            this.radioButton_EachCell = new System.Windows.Forms.RadioButton();
            this.label_CellStyle = new System.Windows.Forms.Label();
            this.label_CellStyleU = new System.Windows.Forms.Label();
            this.panel_Out = new System.Windows.Forms.Panel();
            this.checkBox_List = new System.Windows.Forms.CheckBox();
            this.label_Out = new System.Windows.Forms.Label();
            this.label_ListB2Doc = new System.Windows.Forms.Label();
            this.label_OutU = new System.Windows.Forms.Label();
            this.textBox_ListB2Doc = new System.Windows.Forms.TextBox();
            this.button_RefListB2Doc = new System.Windows.Forms.Button();
            this.panel_NotStore = new System.Windows.Forms.Panel();
            this.checkBox_SpecifyListStyleName = new System.Windows.Forms.CheckBox();
            this.checkBox_ReduceList = new System.Windows.Forms.CheckBox();
            this.label_NotStore = new System.Windows.Forms.Label();
            this.label_NotStoreU = new System.Windows.Forms.Label();
            this.panel_Empty = new System.Windows.Forms.Panel();
            this.domainUpDownUnit_EmptySize = new B2WordInApp.Forms.Controls.DomainUpDownUnit();
            this.radioButton_WordEmpty = new System.Windows.Forms.RadioButton();
            this.radioButton_EmptySize = new System.Windows.Forms.RadioButton();
            this.radioButton_NoEmpty = new System.Windows.Forms.RadioButton();
            this.radioButton_OneEmpty = new System.Windows.Forms.RadioButton();
            this.radioButton_QuarterEmpty = new System.Windows.Forms.RadioButton();
            this.radioButton_HalfEmpty = new System.Windows.Forms.RadioButton();
            this.label_Empty = new System.Windows.Forms.Label();
            this.label_EmptyU = new System.Windows.Forms.Label();
            this.panel_CellSize = new System.Windows.Forms.Panel();
            this.domainUpDownUnit_RefCharSize = new B2WordInApp.Forms.Controls.DomainUpDownUnit();
            this.label_RefCharSize = new System.Windows.Forms.Label();
            this.checkBox_ToCharNum = new System.Windows.Forms.CheckBox();
            this.label_CellSize = new System.Windows.Forms.Label();
            this.label_CellSizeU = new System.Windows.Forms.Label();
            this.tabPage_Figure = new System.Windows.Forms.TabPage();
            this.panel_NotStoreFigure = new System.Windows.Forms.Panel();
            this.domainUpDownUnit_ReduceFigure = new B2WordInApp.Forms.Controls.DomainUpDownUnit();
            this.checkBox_ExtMaterial = new System.Windows.Forms.CheckBox();
            this.label_ReduceFigure = new System.Windows.Forms.Label();
            this.checkBox_ReduceFigure = new System.Windows.Forms.CheckBox();
            this.label_NotStoreFigure = new System.Windows.Forms.Label();
            this.label_NotStoreFigureU = new System.Windows.Forms.Label();
            this.panel_FigureFile = new System.Windows.Forms.Panel();
            this.label_FigureFile = new System.Windows.Forms.Label();
            this.button_RefFigureDir = new System.Windows.Forms.Button();
            this.textBox_FigureDir = new System.Windows.Forms.TextBox();
            this.label_FigureDir = new System.Windows.Forms.Label();
            this.label_FigureFileU = new System.Windows.Forms.Label();
            this.checkBox_AltText = new System.Windows.Forms.CheckBox();
            this.panel_ImpFigure = new System.Windows.Forms.Panel();
            this.checkBox_Figure = new System.Windows.Forms.CheckBox();
            this.label_ImpFigure = new System.Windows.Forms.Label();
            this.label_ImpFigureU = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.label_Comment = new System.Windows.Forms.Label();
            this.label_CommentU = new System.Windows.Forms.Label();
            this.fbd_FigureDir = new System.Windows.Forms.FolderBrowserDialog();
            this.ofd_WordRepTable = new System.Windows.Forms.OpenFileDialog();
            this.toolTip_LetterformSigma1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_LetterformSigma2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_LetterformIntegral1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_LetterformIntegral2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_LetterformIntegral3 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_LetterformIntegral4 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl_Option.SuspendLayout();
            this.tabPage_Output.SuspendLayout();
            this.panel_Comment.SuspendLayout();
            this.panel_ProcText.SuspendLayout();
            this.contextMenu_WordRepTable.SuspendLayout();
            this.panel_ImportUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CharDecimal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LenDecimal)).BeginInit();
            this.tabPage_Style.SuspendLayout();
            this.panel_ImpMStyle.SuspendLayout();
            this.panel_ImpLStyle.SuspendLayout();
            this.panel_ImpHStyle.SuspendLayout();
            this.panel_ImpCStyle.SuspendLayout();
            this.panel_ImpPStyle.SuspendLayout();
            this.tabPage_Char.SuspendLayout();
            this.panel_BoldItalic.SuspendLayout();
            this.panel_Slant.SuspendLayout();
            this.panel_Font.SuspendLayout();
            this.panel_Size.SuspendLayout();
            this.panel_Bold.SuspendLayout();
            this.tabPage_Func.SuspendLayout();
            this.panel_Paragraph.SuspendLayout();
            this.panel_Others.SuspendLayout();
            this.panel_Note.SuspendLayout();
            this.panel_Contents.SuspendLayout();
            this.panel_CharDecorate.SuspendLayout();
            this.tabPage_Math.SuspendLayout();
            this.panel_Letterform.SuspendLayout();
            this.groupBox_LetterformIntegral.SuspendLayout();
            this.panel_LetterformIntegral.SuspendLayout();
            this.groupBox_LetterformAlphabet.SuspendLayout();
            this.panel_LetterformY.SuspendLayout();
            this.panel_LetterformP.SuspendLayout();
            this.panel_LetterformX.SuspendLayout();
            this.panel_LetterformK.SuspendLayout();
            this.groupBox_LetterformSigma.SuspendLayout();
            this.panel_LetterformSigma.SuspendLayout();
            this.panel_WordMath.SuspendLayout();
            this.panel_ConvertMathChar.SuspendLayout();
            this.panel_MathType.SuspendLayout();
            this.panel_MathChar.SuspendLayout();
            this.tabPage_List.SuspendLayout();
            this.panel_CellStyle.SuspendLayout();
            this.panel_Out.SuspendLayout();
            this.panel_NotStore.SuspendLayout();
            this.panel_Empty.SuspendLayout();
            this.panel_CellSize.SuspendLayout();
            this.tabPage_Figure.SuspendLayout();
            this.panel_NotStoreFigure.SuspendLayout();
            this.panel_FigureFile.SuspendLayout();
            this.panel_ImpFigure.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Option
            // 
            this.tabControl_Option.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_Option.Controls.Add(this.tabPage_Output);
            this.tabControl_Option.Controls.Add(this.tabPage_Style);
            this.tabControl_Option.Controls.Add(this.tabPage_Char);
            this.tabControl_Option.Controls.Add(this.tabPage_Func);
            this.tabControl_Option.Controls.Add(this.tabPage_Math);
            this.tabControl_Option.Controls.Add(this.tabPage_List);
            this.tabControl_Option.Controls.Add(this.tabPage_Figure);
            this.tabControl_Option.Location = new System.Drawing.Point(6, 12);
            this.tabControl_Option.Name = "tabControl_Option";
            this.tabControl_Option.SelectedIndex = 0;
            this.tabControl_Option.Size = new System.Drawing.Size(485, 486);
            this.tabControl_Option.TabIndex = 0;
            this.tabControl_Option.TabStop = false;
            // 
            // tabPage_Output
            // 
            this.tabPage_Output.Controls.Add(this.panel_Comment);
            this.tabPage_Output.Controls.Add(this.panel_ProcText);
            this.tabPage_Output.Controls.Add(this.panel_ImportUnit);
            this.tabPage_Output.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Output.Name = "tabPage_Output";
            this.tabPage_Output.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Output.Size = new System.Drawing.Size(477, 460);
            this.tabPage_Output.TabIndex = 0;
            this.tabPage_Output.Text = "全般";
            this.tabPage_Output.UseVisualStyleBackColor = true;
            // 
            // panel_Comment
            // 
            this.panel_Comment.Controls.Add(this.button_SettingComment);
            this.panel_Comment.Controls.Add(this.checkBox_OutComment);
            this.panel_Comment.Controls.Add(this.label1);
            this.panel_Comment.Controls.Add(this.label2);
            this.panel_Comment.Location = new System.Drawing.Point(3, 100);
            this.panel_Comment.Name = "panel_Comment";
            this.panel_Comment.Size = new System.Drawing.Size(470, 44);
            this.panel_Comment.TabIndex = 12;
            // 
            // button_SettingComment
            // 
            this.button_SettingComment.Location = new System.Drawing.Point(362, 15);
            this.button_SettingComment.Name = "button_SettingComment";
            this.button_SettingComment.Size = new System.Drawing.Size(104, 23);
            this.button_SettingComment.TabIndex = 16;
            this.button_SettingComment.Text = "詳細設定(&S)";
            this.button_SettingComment.UseVisualStyleBackColor = true;
            this.button_SettingComment.Click += new System.EventHandler(this.button_SettingComment_Click);
            // 
            // checkBox_OutComment
            // 
            this.checkBox_OutComment.AutoSize = true;
            this.checkBox_OutComment.Checked = true;
            this.checkBox_OutComment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_OutComment.Location = new System.Drawing.Point(23, 19);
            this.checkBox_OutComment.Name = "checkBox_OutComment";
            this.checkBox_OutComment.Size = new System.Drawing.Size(315, 16);
            this.checkBox_OutComment.TabIndex = 15;
            this.checkBox_OutComment.Text = "インポートしないWordの機能をMC-B2のコメントで出力する(&F)";
            this.checkBox_OutComment.UseVisualStyleBackColor = true;
            this.checkBox_OutComment.CheckedChanged += new System.EventHandler(this.checkBox_OutComment_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(9, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "コメント出力";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label2.Location = new System.Drawing.Point(42, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(424, 14);
            this.label2.TabIndex = 14;
            this.label2.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_ProcText
            // 
            this.panel_ProcText.Controls.Add(this.button_UpWordRepTable);
            this.panel_ProcText.Controls.Add(this.button_AddWordRepTable);
            this.panel_ProcText.Controls.Add(this.button_DownWordRepTable);
            this.panel_ProcText.Controls.Add(this.listView_WordRepTable);
            this.panel_ProcText.Controls.Add(this.button_DelWordRepTable);
            this.panel_ProcText.Controls.Add(this.checkBox_WordRepMulitLine);
            this.panel_ProcText.Controls.Add(this.label_WordRepTable);
            this.panel_ProcText.Controls.Add(this.checkBox_WordRep);
            this.panel_ProcText.Controls.Add(this.checkBox_CleanUpTag);
            this.panel_ProcText.Controls.Add(this.label_ProcText);
            this.panel_ProcText.Controls.Add(this.label_ProcTextU);
            this.panel_ProcText.Location = new System.Drawing.Point(3, 150);
            this.panel_ProcText.Name = "panel_ProcText";
            this.panel_ProcText.Size = new System.Drawing.Size(470, 261);
            this.panel_ProcText.TabIndex = 17;
            // 
            // button_UpWordRepTable
            // 
            this.button_UpWordRepTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_UpWordRepTable.Enabled = false;
            this.button_UpWordRepTable.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_UpWordRepTable.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.button_UpWordRepTable.Image = ((System.Drawing.Image)(resources.GetObject("button_UpWordRepTable.Image")));
            this.button_UpWordRepTable.Location = new System.Drawing.Point(237, 235);
            this.button_UpWordRepTable.Name = "button_UpWordRepTable";
            this.button_UpWordRepTable.Size = new System.Drawing.Size(37, 23);
            this.button_UpWordRepTable.TabIndex = 27;
            this.button_UpWordRepTable.UseVisualStyleBackColor = true;
            this.button_UpWordRepTable.Click += new System.EventHandler(this.button_UpWordRepTable_Click);
            // 
            // button_AddWordRepTable
            // 
            this.button_AddWordRepTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_AddWordRepTable.Enabled = false;
            this.button_AddWordRepTable.Location = new System.Drawing.Point(24, 235);
            this.button_AddWordRepTable.Name = "button_AddWordRepTable";
            this.button_AddWordRepTable.Size = new System.Drawing.Size(102, 23);
            this.button_AddWordRepTable.TabIndex = 25;
            this.button_AddWordRepTable.Text = "ファイルの追加(&A)";
            this.button_AddWordRepTable.UseVisualStyleBackColor = true;
            this.button_AddWordRepTable.Click += new System.EventHandler(this.button_AddWordRepTable_Click);
            // 
            // button_DownWordRepTable
            // 
            this.button_DownWordRepTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_DownWordRepTable.Enabled = false;
            this.button_DownWordRepTable.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_DownWordRepTable.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.button_DownWordRepTable.Image = ((System.Drawing.Image)(resources.GetObject("button_DownWordRepTable.Image")));
            this.button_DownWordRepTable.Location = new System.Drawing.Point(280, 235);
            this.button_DownWordRepTable.Name = "button_DownWordRepTable";
            this.button_DownWordRepTable.Size = new System.Drawing.Size(37, 23);
            this.button_DownWordRepTable.TabIndex = 28;
            this.button_DownWordRepTable.UseVisualStyleBackColor = true;
            this.button_DownWordRepTable.Click += new System.EventHandler(this.button_DownWordRepTable_Click);
            // 
            // listView_WordRepTable
            // 
            this.listView_WordRepTable.AllowDrop = true;
            this.listView_WordRepTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_WordRepTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView_WordRepTable.ContextMenuStrip = this.contextMenu_WordRepTable;
            this.listView_WordRepTable.Enabled = false;
            this.listView_WordRepTable.FullRowSelect = true;
            this.listView_WordRepTable.GridLines = true;
            this.listView_WordRepTable.LineColor = System.Drawing.Color.Black;
            this.listView_WordRepTable.Location = new System.Drawing.Point(23, 75);
            this.listView_WordRepTable.Name = "listView_WordRepTable";
            this.listView_WordRepTable.ShowItemToolTips = true;
            this.listView_WordRepTable.Size = new System.Drawing.Size(443, 154);
            this.listView_WordRepTable.TabIndex = 24;
            this.listView_WordRepTable.UseCompatibleStateImageBehavior = false;
            this.listView_WordRepTable.View = System.Windows.Forms.View.Details;
            this.listView_WordRepTable.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_WordRepTable_MouseClick);
            this.listView_WordRepTable.DoubleClick += new System.EventHandler(this.listView_WordRepTable_DoubleClick);
            this.listView_WordRepTable.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_WordRepTable_DragDrop);
            this.listView_WordRepTable.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_WordRepTable_KeyUp);
            this.listView_WordRepTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_WordRepTable_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ファイル名";
            this.columnHeader1.Width = 130;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "パス";
            this.columnHeader2.Width = 309;
            // 
            // contextMenu_WordRepTable
            // 
            this.contextMenu_WordRepTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Open,
            this.toolStripSeparator10,
            this.ToolStripMenuItem_Add,
            this.toolStripSeparator9,
            this.ToolStripMenuItem_Del,
            this.ToolStripMenuItem_DelAll,
            this.toolStripSeparator8,
            this.ToolStripMenuItem_Up,
            this.ToolStripMenuItem_Down});
            this.contextMenu_WordRepTable.Name = "contextMenuStrip1";
            this.contextMenu_WordRepTable.Size = new System.Drawing.Size(179, 154);
            // 
            // ToolStripMenuItem_Open
            // 
            this.ToolStripMenuItem_Open.Enabled = false;
            this.ToolStripMenuItem_Open.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ToolStripMenuItem_Open.Name = "ToolStripMenuItem_Open";
            this.ToolStripMenuItem_Open.Size = new System.Drawing.Size(178, 22);
            this.ToolStripMenuItem_Open.Text = "開く(&O)";
            this.ToolStripMenuItem_Open.Click += new System.EventHandler(this.ToolStripMenuItem_Open_Click);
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
            this.ToolStripMenuItem_Up.Text = "上に移動(&U)";
            this.ToolStripMenuItem_Up.Click += new System.EventHandler(this.ToolStripMenuItem_Up_Click);
            // 
            // ToolStripMenuItem_Down
            // 
            this.ToolStripMenuItem_Down.Enabled = false;
            this.ToolStripMenuItem_Down.Name = "ToolStripMenuItem_Down";
            this.ToolStripMenuItem_Down.Size = new System.Drawing.Size(178, 22);
            this.ToolStripMenuItem_Down.Text = "下に移動(&W)";
            this.ToolStripMenuItem_Down.Click += new System.EventHandler(this.ToolStripMenuItem_Down_Click);
            // 
            // button_DelWordRepTable
            // 
            this.button_DelWordRepTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_DelWordRepTable.Enabled = false;
            this.button_DelWordRepTable.Location = new System.Drawing.Point(131, 235);
            this.button_DelWordRepTable.Name = "button_DelWordRepTable";
            this.button_DelWordRepTable.Size = new System.Drawing.Size(102, 23);
            this.button_DelWordRepTable.TabIndex = 26;
            this.button_DelWordRepTable.Text = "削除(&X)";
            this.button_DelWordRepTable.UseVisualStyleBackColor = true;
            this.button_DelWordRepTable.Click += new System.EventHandler(this.button_DelWordRepTable_Click);
            // 
            // checkBox_WordRepMulitLine
            // 
            this.checkBox_WordRepMulitLine.AutoSize = true;
            this.checkBox_WordRepMulitLine.Enabled = false;
            this.checkBox_WordRepMulitLine.Location = new System.Drawing.Point(260, 41);
            this.checkBox_WordRepMulitLine.Name = "checkBox_WordRepMulitLine";
            this.checkBox_WordRepMulitLine.Size = new System.Drawing.Size(101, 16);
            this.checkBox_WordRepMulitLine.TabIndex = 22;
            this.checkBox_WordRepMulitLine.Text = "複数行対応(&M)";
            this.checkBox_WordRepMulitLine.UseVisualStyleBackColor = true;
            // 
            // label_WordRepTable
            // 
            this.label_WordRepTable.AutoSize = true;
            this.label_WordRepTable.Enabled = false;
            this.label_WordRepTable.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_WordRepTable.Location = new System.Drawing.Point(21, 60);
            this.label_WordRepTable.Name = "label_WordRepTable";
            this.label_WordRepTable.Size = new System.Drawing.Size(107, 12);
            this.label_WordRepTable.TabIndex = 23;
            this.label_WordRepTable.Text = "変換テーブルリスト(&L):";
            // 
            // checkBox_WordRep
            // 
            this.checkBox_WordRep.AutoSize = true;
            this.checkBox_WordRep.Location = new System.Drawing.Point(23, 41);
            this.checkBox_WordRep.Name = "checkBox_WordRep";
            this.checkBox_WordRep.Size = new System.Drawing.Size(232, 16);
            this.checkBox_WordRep.TabIndex = 21;
            this.checkBox_WordRep.Text = "WordReplacerでテキスト置換を実行する(&R)";
            this.checkBox_WordRep.UseVisualStyleBackColor = true;
            this.checkBox_WordRep.CheckedChanged += new System.EventHandler(this.checkBox_WordRep_CheckedChanged);
            // 
            // checkBox_CleanUpTag
            // 
            this.checkBox_CleanUpTag.AutoSize = true;
            this.checkBox_CleanUpTag.Location = new System.Drawing.Point(23, 19);
            this.checkBox_CleanUpTag.Name = "checkBox_CleanUpTag";
            this.checkBox_CleanUpTag.Size = new System.Drawing.Size(287, 16);
            this.checkBox_CleanUpTag.TabIndex = 20;
            this.checkBox_CleanUpTag.Text = "MC-B2テキストの連続しているタグをクリーンアップする(&T)";
            this.checkBox_CleanUpTag.UseVisualStyleBackColor = true;
            // 
            // label_ProcText
            // 
            this.label_ProcText.AutoSize = true;
            this.label_ProcText.ForeColor = System.Drawing.Color.Blue;
            this.label_ProcText.Location = new System.Drawing.Point(9, 2);
            this.label_ProcText.Name = "label_ProcText";
            this.label_ProcText.Size = new System.Drawing.Size(65, 12);
            this.label_ProcText.TabIndex = 18;
            this.label_ProcText.Text = "テキスト処理";
            // 
            // label_ProcTextU
            // 
            this.label_ProcTextU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ProcTextU.Location = new System.Drawing.Point(42, 2);
            this.label_ProcTextU.Name = "label_ProcTextU";
            this.label_ProcTextU.Size = new System.Drawing.Size(424, 14);
            this.label_ProcTextU.TabIndex = 19;
            this.label_ProcTextU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_ImportUnit
            // 
            this.panel_ImportUnit.Controls.Add(this.label_CharDecimal);
            this.panel_ImportUnit.Controls.Add(this.label_LenDecimal);
            this.panel_ImportUnit.Controls.Add(this.numericUpDown_CharDecimal);
            this.panel_ImportUnit.Controls.Add(this.numericUpDown_LenDecimal);
            this.panel_ImportUnit.Controls.Add(this.comboBox_CharUnit);
            this.panel_ImportUnit.Controls.Add(this.label_CharUnit);
            this.panel_ImportUnit.Controls.Add(this.comboBox_LenUnit);
            this.panel_ImportUnit.Controls.Add(this.label_ImportUnit);
            this.panel_ImportUnit.Controls.Add(this.label_ImportUnitU);
            this.panel_ImportUnit.Controls.Add(this.label_LenUnit);
            this.panel_ImportUnit.Location = new System.Drawing.Point(3, 10);
            this.panel_ImportUnit.Name = "panel_ImportUnit";
            this.panel_ImportUnit.Size = new System.Drawing.Size(470, 84);
            this.panel_ImportUnit.TabIndex = 1;
            // 
            // label_CharDecimal
            // 
            this.label_CharDecimal.AutoSize = true;
            this.label_CharDecimal.Location = new System.Drawing.Point(201, 58);
            this.label_CharDecimal.Name = "label_CharDecimal";
            this.label_CharDecimal.Size = new System.Drawing.Size(116, 12);
            this.label_CharDecimal.TabIndex = 10;
            this.label_CharDecimal.Text = "小数点以下の桁数(&E):";
            // 
            // label_LenDecimal
            // 
            this.label_LenDecimal.AutoSize = true;
            this.label_LenDecimal.Location = new System.Drawing.Point(200, 31);
            this.label_LenDecimal.Name = "label_LenDecimal";
            this.label_LenDecimal.Size = new System.Drawing.Size(117, 12);
            this.label_LenDecimal.TabIndex = 6;
            this.label_LenDecimal.Text = "小数点以下の桁数(&D):";
            // 
            // numericUpDown_CharDecimal
            // 
            this.numericUpDown_CharDecimal.Location = new System.Drawing.Point(323, 55);
            this.numericUpDown_CharDecimal.Name = "numericUpDown_CharDecimal";
            this.numericUpDown_CharDecimal.Size = new System.Drawing.Size(38, 19);
            this.numericUpDown_CharDecimal.TabIndex = 11;
            this.numericUpDown_CharDecimal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDown_LenDecimal
            // 
            this.numericUpDown_LenDecimal.Location = new System.Drawing.Point(323, 29);
            this.numericUpDown_LenDecimal.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDown_LenDecimal.Name = "numericUpDown_LenDecimal";
            this.numericUpDown_LenDecimal.Size = new System.Drawing.Size(38, 19);
            this.numericUpDown_LenDecimal.TabIndex = 7;
            this.numericUpDown_LenDecimal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBox_CharUnit
            // 
            this.comboBox_CharUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CharUnit.Items.AddRange(new object[] {
            "級数 : Q",
            "ポイント : pt",
            "ミリ : mm",
            "インチ : in"});
            this.comboBox_CharUnit.Location = new System.Drawing.Point(74, 55);
            this.comboBox_CharUnit.Name = "comboBox_CharUnit";
            this.comboBox_CharUnit.Size = new System.Drawing.Size(121, 20);
            this.comboBox_CharUnit.TabIndex = 9;
            // 
            // label_CharUnit
            // 
            this.label_CharUnit.AutoSize = true;
            this.label_CharUnit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_CharUnit.Location = new System.Drawing.Point(22, 58);
            this.label_CharUnit.Name = "label_CharUnit";
            this.label_CharUnit.Size = new System.Drawing.Size(47, 12);
            this.label_CharUnit.TabIndex = 8;
            this.label_CharUnit.Text = "文字(&C):";
            // 
            // comboBox_LenUnit
            // 
            this.comboBox_LenUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LenUnit.Items.AddRange(new object[] {
            "級数 : Q",
            "ポイント : pt",
            "ミリ : mm",
            "インチ : in"});
            this.comboBox_LenUnit.Location = new System.Drawing.Point(74, 28);
            this.comboBox_LenUnit.Name = "comboBox_LenUnit";
            this.comboBox_LenUnit.Size = new System.Drawing.Size(121, 20);
            this.comboBox_LenUnit.TabIndex = 5;
            // 
            // label_ImportUnit
            // 
            this.label_ImportUnit.AutoSize = true;
            this.label_ImportUnit.ForeColor = System.Drawing.Color.Blue;
            this.label_ImportUnit.Location = new System.Drawing.Point(9, 2);
            this.label_ImportUnit.Name = "label_ImportUnit";
            this.label_ImportUnit.Size = new System.Drawing.Size(127, 12);
            this.label_ImportUnit.TabIndex = 2;
            this.label_ImportUnit.Text = "インポートに使用する単位";
            // 
            // label_ImportUnitU
            // 
            this.label_ImportUnitU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ImportUnitU.Location = new System.Drawing.Point(45, 2);
            this.label_ImportUnitU.Name = "label_ImportUnitU";
            this.label_ImportUnitU.Size = new System.Drawing.Size(421, 14);
            this.label_ImportUnitU.TabIndex = 3;
            this.label_ImportUnitU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // label_LenUnit
            // 
            this.label_LenUnit.AutoSize = true;
            this.label_LenUnit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_LenUnit.Location = new System.Drawing.Point(21, 31);
            this.label_LenUnit.Name = "label_LenUnit";
            this.label_LenUnit.Size = new System.Drawing.Size(42, 12);
            this.label_LenUnit.TabIndex = 4;
            this.label_LenUnit.Text = "長さ(&P):";
            // 
            // tabPage_Style
            // 
            this.tabPage_Style.Controls.Add(this.panel_ImpMStyle);
            this.tabPage_Style.Controls.Add(this.panel_ImpLStyle);
            this.tabPage_Style.Controls.Add(this.panel_ImpHStyle);
            this.tabPage_Style.Controls.Add(this.panel_ImpCStyle);
            this.tabPage_Style.Controls.Add(this.panel_ImpPStyle);
            this.tabPage_Style.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Style.Name = "tabPage_Style";
            this.tabPage_Style.Size = new System.Drawing.Size(477, 460);
            this.tabPage_Style.TabIndex = 2;
            this.tabPage_Style.Text = "スタイル";
            this.tabPage_Style.UseVisualStyleBackColor = true;
            // 
            // panel_ImpMStyle
            // 
            this.panel_ImpMStyle.Controls.Add(this.checkBox_MStyleOverWrite);
            this.panel_ImpMStyle.Controls.Add(this.label_ImpMStyle);
            this.panel_ImpMStyle.Controls.Add(this.label_ImpMStyleU);
            this.panel_ImpMStyle.Location = new System.Drawing.Point(3, 315);
            this.panel_ImpMStyle.Name = "panel_ImpMStyle";
            this.panel_ImpMStyle.Size = new System.Drawing.Size(470, 46);
            this.panel_ImpMStyle.TabIndex = 20;
            // 
            // checkBox_MStyleOverWrite
            // 
            this.checkBox_MStyleOverWrite.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBox_MStyleOverWrite.AutoSize = true;
            this.checkBox_MStyleOverWrite.Location = new System.Drawing.Point(22, 19);
            this.checkBox_MStyleOverWrite.Name = "checkBox_MStyleOverWrite";
            this.checkBox_MStyleOverWrite.Size = new System.Drawing.Size(293, 16);
            this.checkBox_MStyleOverWrite.TabIndex = 25;
            this.checkBox_MStyleOverWrite.Text = "インポート先に同名のスタイルがある場合は上書きする(&M)";
            this.checkBox_MStyleOverWrite.UseVisualStyleBackColor = true;
            // 
            // label_ImpMStyle
            // 
            this.label_ImpMStyle.AutoSize = true;
            this.label_ImpMStyle.ForeColor = System.Drawing.Color.Blue;
            this.label_ImpMStyle.Location = new System.Drawing.Point(9, 2);
            this.label_ImpMStyle.Name = "label_ImpMStyle";
            this.label_ImpMStyle.Size = new System.Drawing.Size(123, 12);
            this.label_ImpMStyle.TabIndex = 19;
            this.label_ImpMStyle.Text = "マクロスタイルのインポート";
            // 
            // label_ImpMStyleU
            // 
            this.label_ImpMStyleU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ImpMStyleU.Location = new System.Drawing.Point(50, 2);
            this.label_ImpMStyleU.Name = "label_ImpMStyleU";
            this.label_ImpMStyleU.Size = new System.Drawing.Size(417, 14);
            this.label_ImpMStyleU.TabIndex = 20;
            this.label_ImpMStyleU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_ImpLStyle
            // 
            this.panel_ImpLStyle.Controls.Add(this.checkBox_LStyleOverWrite);
            this.panel_ImpLStyle.Controls.Add(this.label_ImpLStyle);
            this.panel_ImpLStyle.Controls.Add(this.label_ImpLStyleU);
            this.panel_ImpLStyle.Location = new System.Drawing.Point(3, 263);
            this.panel_ImpLStyle.Name = "panel_ImpLStyle";
            this.panel_ImpLStyle.Size = new System.Drawing.Size(470, 46);
            this.panel_ImpLStyle.TabIndex = 19;
            // 
            // checkBox_LStyleOverWrite
            // 
            this.checkBox_LStyleOverWrite.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBox_LStyleOverWrite.AutoSize = true;
            this.checkBox_LStyleOverWrite.Location = new System.Drawing.Point(22, 19);
            this.checkBox_LStyleOverWrite.Name = "checkBox_LStyleOverWrite";
            this.checkBox_LStyleOverWrite.Size = new System.Drawing.Size(290, 16);
            this.checkBox_LStyleOverWrite.TabIndex = 25;
            this.checkBox_LStyleOverWrite.Text = "インポート先に同名のスタイルがある場合は上書きする(&L)";
            this.checkBox_LStyleOverWrite.UseVisualStyleBackColor = true;
            // 
            // label_ImpLStyle
            // 
            this.label_ImpLStyle.AutoSize = true;
            this.label_ImpLStyle.ForeColor = System.Drawing.Color.Blue;
            this.label_ImpLStyle.Location = new System.Drawing.Point(9, 2);
            this.label_ImpLStyle.Name = "label_ImpLStyle";
            this.label_ImpLStyle.Size = new System.Drawing.Size(121, 12);
            this.label_ImpLStyle.TabIndex = 19;
            this.label_ImpLStyle.Text = "表組スタイルのインポート";
            // 
            // label_ImpLStyleU
            // 
            this.label_ImpLStyleU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ImpLStyleU.Location = new System.Drawing.Point(50, 2);
            this.label_ImpLStyleU.Name = "label_ImpLStyleU";
            this.label_ImpLStyleU.Size = new System.Drawing.Size(417, 14);
            this.label_ImpLStyleU.TabIndex = 20;
            this.label_ImpLStyleU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_ImpHStyle
            // 
            this.panel_ImpHStyle.Controls.Add(this.checkBox_HStyleOverWrite);
            this.panel_ImpHStyle.Controls.Add(this.radioButton_HStyleNo);
            this.panel_ImpHStyle.Controls.Add(this.checkBox_HeadingMacro);
            this.panel_ImpHStyle.Controls.Add(this.label_ImpHStyle);
            this.panel_ImpHStyle.Controls.Add(this.label_ImpHStyleU);
            this.panel_ImpHStyle.Controls.Add(this.radioButton_HStyleName);
            this.panel_ImpHStyle.Controls.Add(this.radioButton_HStyleAll);
            this.panel_ImpHStyle.Location = new System.Drawing.Point(3, 10);
            this.panel_ImpHStyle.Name = "panel_ImpHStyle";
            this.panel_ImpHStyle.Size = new System.Drawing.Size(470, 92);
            this.panel_ImpHStyle.TabIndex = 1;
            // 
            // checkBox_HStyleOverWrite
            // 
            this.checkBox_HStyleOverWrite.AutoSize = true;
            this.checkBox_HStyleOverWrite.Location = new System.Drawing.Point(22, 48);
            this.checkBox_HStyleOverWrite.Name = "checkBox_HStyleOverWrite";
            this.checkBox_HStyleOverWrite.Size = new System.Drawing.Size(291, 16);
            this.checkBox_HStyleOverWrite.TabIndex = 8;
            this.checkBox_HStyleOverWrite.Text = "インポート先に同名のスタイルがある場合は上書きする(&Y)";
            this.checkBox_HStyleOverWrite.UseVisualStyleBackColor = true;
            // 
            // radioButton_HStyleNo
            // 
            this.radioButton_HStyleNo.AutoSize = true;
            this.radioButton_HStyleNo.Location = new System.Drawing.Point(261, 25);
            this.radioButton_HStyleNo.Name = "radioButton_HStyleNo";
            this.radioButton_HStyleNo.Size = new System.Drawing.Size(114, 16);
            this.radioButton_HStyleNo.TabIndex = 6;
            this.radioButton_HStyleNo.Text = "インポートしない(&N)";
            this.radioButton_HStyleNo.UseVisualStyleBackColor = true;
            // 
            // checkBox_HeadingMacro
            // 
            this.checkBox_HeadingMacro.AutoSize = true;
            this.checkBox_HeadingMacro.Location = new System.Drawing.Point(22, 70);
            this.checkBox_HeadingMacro.Name = "checkBox_HeadingMacro";
            this.checkBox_HeadingMacro.Size = new System.Drawing.Size(198, 16);
            this.checkBox_HeadingMacro.TabIndex = 9;
            this.checkBox_HeadingMacro.Text = "見出しスタイル用マクロを出力する(&E)";
            this.checkBox_HeadingMacro.UseVisualStyleBackColor = true;
            // 
            // label_ImpHStyle
            // 
            this.label_ImpHStyle.AutoSize = true;
            this.label_ImpHStyle.ForeColor = System.Drawing.Color.Blue;
            this.label_ImpHStyle.Location = new System.Drawing.Point(9, 2);
            this.label_ImpHStyle.Name = "label_ImpHStyle";
            this.label_ImpHStyle.Size = new System.Drawing.Size(155, 12);
            this.label_ImpHStyle.TabIndex = 2;
            this.label_ImpHStyle.Text = "Word見出しスタイルのインポート";
            // 
            // label_ImpHStyleU
            // 
            this.label_ImpHStyleU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ImpHStyleU.Location = new System.Drawing.Point(50, 2);
            this.label_ImpHStyleU.Name = "label_ImpHStyleU";
            this.label_ImpHStyleU.Size = new System.Drawing.Size(417, 14);
            this.label_ImpHStyleU.TabIndex = 3;
            this.label_ImpHStyleU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // radioButton_HStyleName
            // 
            this.radioButton_HStyleName.AutoSize = true;
            this.radioButton_HStyleName.Location = new System.Drawing.Point(148, 25);
            this.radioButton_HStyleName.Name = "radioButton_HStyleName";
            this.radioButton_HStyleName.Size = new System.Drawing.Size(107, 16);
            this.radioButton_HStyleName.TabIndex = 5;
            this.radioButton_HStyleName.Text = "スタイル名のみ(&S)";
            this.radioButton_HStyleName.UseVisualStyleBackColor = true;
            // 
            // radioButton_HStyleAll
            // 
            this.radioButton_HStyleAll.AutoSize = true;
            this.radioButton_HStyleAll.Checked = true;
            this.radioButton_HStyleAll.Location = new System.Drawing.Point(22, 25);
            this.radioButton_HStyleAll.Name = "radioButton_HStyleAll";
            this.radioButton_HStyleAll.Size = new System.Drawing.Size(120, 16);
            this.radioButton_HStyleAll.TabIndex = 4;
            this.radioButton_HStyleAll.TabStop = true;
            this.radioButton_HStyleAll.Text = "スタイル名と書式(&W)";
            this.radioButton_HStyleAll.UseVisualStyleBackColor = true;
            // 
            // panel_ImpCStyle
            // 
            this.panel_ImpCStyle.Controls.Add(this.checkBox_CStyleOverWrite);
            this.panel_ImpCStyle.Controls.Add(this.radioButton_CStyleNo);
            this.panel_ImpCStyle.Controls.Add(this.label_ImpCStyle);
            this.panel_ImpCStyle.Controls.Add(this.label_ImpCStyleU);
            this.panel_ImpCStyle.Controls.Add(this.radioButton_CStyleName);
            this.panel_ImpCStyle.Controls.Add(this.radioButton_CStyleAll);
            this.panel_ImpCStyle.Location = new System.Drawing.Point(3, 186);
            this.panel_ImpCStyle.Name = "panel_ImpCStyle";
            this.panel_ImpCStyle.Size = new System.Drawing.Size(470, 71);
            this.panel_ImpCStyle.TabIndex = 18;
            // 
            // checkBox_CStyleOverWrite
            // 
            this.checkBox_CStyleOverWrite.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBox_CStyleOverWrite.AutoSize = true;
            this.checkBox_CStyleOverWrite.Location = new System.Drawing.Point(22, 47);
            this.checkBox_CStyleOverWrite.Name = "checkBox_CStyleOverWrite";
            this.checkBox_CStyleOverWrite.Size = new System.Drawing.Size(287, 16);
            this.checkBox_CStyleOverWrite.TabIndex = 25;
            this.checkBox_CStyleOverWrite.Text = "インポート先に同名のスタイルがある場合は上書きする(&I)";
            this.checkBox_CStyleOverWrite.UseVisualStyleBackColor = true;
            // 
            // radioButton_CStyleNo
            // 
            this.radioButton_CStyleNo.AutoSize = true;
            this.radioButton_CStyleNo.Location = new System.Drawing.Point(261, 25);
            this.radioButton_CStyleNo.Name = "radioButton_CStyleNo";
            this.radioButton_CStyleNo.Size = new System.Drawing.Size(113, 16);
            this.radioButton_CStyleNo.TabIndex = 23;
            this.radioButton_CStyleNo.Text = "インポートしない(&P)";
            this.radioButton_CStyleNo.UseVisualStyleBackColor = true;
            // 
            // label_ImpCStyle
            // 
            this.label_ImpCStyle.AutoSize = true;
            this.label_ImpCStyle.ForeColor = System.Drawing.Color.Blue;
            this.label_ImpCStyle.Location = new System.Drawing.Point(9, 2);
            this.label_ImpCStyle.Name = "label_ImpCStyle";
            this.label_ImpCStyle.Size = new System.Drawing.Size(146, 12);
            this.label_ImpCStyle.TabIndex = 19;
            this.label_ImpCStyle.Text = "Word文字スタイルのインポート";
            // 
            // label_ImpCStyleU
            // 
            this.label_ImpCStyleU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ImpCStyleU.Location = new System.Drawing.Point(50, 2);
            this.label_ImpCStyleU.Name = "label_ImpCStyleU";
            this.label_ImpCStyleU.Size = new System.Drawing.Size(417, 12);
            this.label_ImpCStyleU.TabIndex = 20;
            this.label_ImpCStyleU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // radioButton_CStyleName
            // 
            this.radioButton_CStyleName.AutoSize = true;
            this.radioButton_CStyleName.Location = new System.Drawing.Point(148, 25);
            this.radioButton_CStyleName.Name = "radioButton_CStyleName";
            this.radioButton_CStyleName.Size = new System.Drawing.Size(108, 16);
            this.radioButton_CStyleName.TabIndex = 22;
            this.radioButton_CStyleName.Text = "スタイル名のみ(&R)";
            this.radioButton_CStyleName.UseVisualStyleBackColor = true;
            // 
            // radioButton_CStyleAll
            // 
            this.radioButton_CStyleAll.AutoSize = true;
            this.radioButton_CStyleAll.Checked = true;
            this.radioButton_CStyleAll.Location = new System.Drawing.Point(22, 25);
            this.radioButton_CStyleAll.Name = "radioButton_CStyleAll";
            this.radioButton_CStyleAll.Size = new System.Drawing.Size(119, 16);
            this.radioButton_CStyleAll.TabIndex = 21;
            this.radioButton_CStyleAll.TabStop = true;
            this.radioButton_CStyleAll.Text = "スタイル名と書式(&C)";
            this.radioButton_CStyleAll.UseVisualStyleBackColor = true;
            // 
            // panel_ImpPStyle
            // 
            this.panel_ImpPStyle.Controls.Add(this.checkBox_PStyleOverWrite);
            this.panel_ImpPStyle.Controls.Add(this.radioButton_PStyleNo);
            this.panel_ImpPStyle.Controls.Add(this.label_ImpPStyle);
            this.panel_ImpPStyle.Controls.Add(this.label_ImpPStyleU);
            this.panel_ImpPStyle.Controls.Add(this.radioButton_PStyleName);
            this.panel_ImpPStyle.Controls.Add(this.radioButton_PStyleAll);
            this.panel_ImpPStyle.Location = new System.Drawing.Point(3, 108);
            this.panel_ImpPStyle.Name = "panel_ImpPStyle";
            this.panel_ImpPStyle.Size = new System.Drawing.Size(470, 72);
            this.panel_ImpPStyle.TabIndex = 10;
            // 
            // checkBox_PStyleOverWrite
            // 
            this.checkBox_PStyleOverWrite.AutoSize = true;
            this.checkBox_PStyleOverWrite.Location = new System.Drawing.Point(22, 47);
            this.checkBox_PStyleOverWrite.Name = "checkBox_PStyleOverWrite";
            this.checkBox_PStyleOverWrite.Size = new System.Drawing.Size(292, 16);
            this.checkBox_PStyleOverWrite.TabIndex = 17;
            this.checkBox_PStyleOverWrite.Text = "インポート先に同名のスタイルがある場合は上書きする(&H)";
            this.checkBox_PStyleOverWrite.UseVisualStyleBackColor = true;
            // 
            // radioButton_PStyleNo
            // 
            this.radioButton_PStyleNo.AutoSize = true;
            this.radioButton_PStyleNo.Location = new System.Drawing.Point(261, 25);
            this.radioButton_PStyleNo.Name = "radioButton_PStyleNo";
            this.radioButton_PStyleNo.Size = new System.Drawing.Size(114, 16);
            this.radioButton_PStyleNo.TabIndex = 15;
            this.radioButton_PStyleNo.Text = "インポートしない(&O)";
            this.radioButton_PStyleNo.UseVisualStyleBackColor = true;
            // 
            // label_ImpPStyle
            // 
            this.label_ImpPStyle.AutoSize = true;
            this.label_ImpPStyle.ForeColor = System.Drawing.Color.Blue;
            this.label_ImpPStyle.Location = new System.Drawing.Point(9, 2);
            this.label_ImpPStyle.Name = "label_ImpPStyle";
            this.label_ImpPStyle.Size = new System.Drawing.Size(146, 12);
            this.label_ImpPStyle.TabIndex = 11;
            this.label_ImpPStyle.Text = "Word段落スタイルのインポート";
            // 
            // label_ImpPStyleU
            // 
            this.label_ImpPStyleU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ImpPStyleU.Location = new System.Drawing.Point(50, 2);
            this.label_ImpPStyleU.Name = "label_ImpPStyleU";
            this.label_ImpPStyleU.Size = new System.Drawing.Size(417, 13);
            this.label_ImpPStyleU.TabIndex = 12;
            this.label_ImpPStyleU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // radioButton_PStyleName
            // 
            this.radioButton_PStyleName.AutoSize = true;
            this.radioButton_PStyleName.Location = new System.Drawing.Point(148, 25);
            this.radioButton_PStyleName.Name = "radioButton_PStyleName";
            this.radioButton_PStyleName.Size = new System.Drawing.Size(107, 16);
            this.radioButton_PStyleName.TabIndex = 14;
            this.radioButton_PStyleName.Text = "スタイル名のみ(&T)";
            this.radioButton_PStyleName.UseVisualStyleBackColor = true;
            // 
            // radioButton_PStyleAll
            // 
            this.radioButton_PStyleAll.AutoSize = true;
            this.radioButton_PStyleAll.Checked = true;
            this.radioButton_PStyleAll.Location = new System.Drawing.Point(22, 25);
            this.radioButton_PStyleAll.Name = "radioButton_PStyleAll";
            this.radioButton_PStyleAll.Size = new System.Drawing.Size(118, 16);
            this.radioButton_PStyleAll.TabIndex = 13;
            this.radioButton_PStyleAll.TabStop = true;
            this.radioButton_PStyleAll.Text = "スタイル名と書式(&X)";
            this.radioButton_PStyleAll.UseVisualStyleBackColor = true;
            // 
            // tabPage_Char
            // 
            this.tabPage_Char.Controls.Add(this.panel_BoldItalic);
            this.tabPage_Char.Controls.Add(this.panel_Slant);
            this.tabPage_Char.Controls.Add(this.panel_Font);
            this.tabPage_Char.Controls.Add(this.panel_Size);
            this.tabPage_Char.Controls.Add(this.panel_Bold);
            this.tabPage_Char.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Char.Name = "tabPage_Char";
            this.tabPage_Char.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Char.Size = new System.Drawing.Size(477, 460);
            this.tabPage_Char.TabIndex = 1;
            this.tabPage_Char.Text = "文字";
            this.tabPage_Char.UseVisualStyleBackColor = true;
            // 
            // panel_BoldItalic
            // 
            this.panel_BoldItalic.Controls.Add(this.checkBox_BoldItalicAttr);
            this.panel_BoldItalic.Controls.Add(this.domainUpDownUnit_BoldItalicAngle);
            this.panel_BoldItalic.Controls.Add(this.domainUpDownUnit_BoldSlantAngle);
            this.panel_BoldItalic.Controls.Add(this.label_BoldItalicAngle);
            this.panel_BoldItalic.Controls.Add(this.label_BoldSlantAngle);
            this.panel_BoldItalic.Controls.Add(this.comboBox_BoldItalicFont);
            this.panel_BoldItalic.Controls.Add(this.label_BoldItalicFont);
            this.panel_BoldItalic.Controls.Add(this.checkBox_BoldItalic);
            this.panel_BoldItalic.Controls.Add(this.label_BoldItalic);
            this.panel_BoldItalic.Controls.Add(this.comboBox_BoldSlantFont);
            this.panel_BoldItalic.Controls.Add(this.label_BoldItalicU);
            this.panel_BoldItalic.Controls.Add(this.label_BoldSlantFont);
            this.panel_BoldItalic.Location = new System.Drawing.Point(3, 344);
            this.panel_BoldItalic.Name = "panel_BoldItalic";
            this.panel_BoldItalic.Size = new System.Drawing.Size(470, 110);
            this.panel_BoldItalic.TabIndex = 30;
            // 
            // checkBox_BoldItalicAttr
            // 
            this.checkBox_BoldItalicAttr.AutoSize = true;
            this.checkBox_BoldItalicAttr.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_BoldItalicAttr.Location = new System.Drawing.Point(23, 17);
            this.checkBox_BoldItalicAttr.Name = "checkBox_BoldItalicAttr";
            this.checkBox_BoldItalicAttr.Size = new System.Drawing.Size(198, 16);
            this.checkBox_BoldItalicAttr.TabIndex = 42;
            this.checkBox_BoldItalicAttr.Text = "欧文の字体をイタリック属性にする(&H)";
            this.checkBox_BoldItalicAttr.UseVisualStyleBackColor = false;
            // 
            // domainUpDownUnit_BoldItalicAngle
            // 
            this.domainUpDownUnit_BoldItalicAngle.AddUnit = "度";
            this.domainUpDownUnit_BoldItalicAngle.DefaultValue = 0;
            this.domainUpDownUnit_BoldItalicAngle.Enabled = false;
            this.domainUpDownUnit_BoldItalicAngle.ErrorMessage = "角度が正しく入力されていません。";
            this.domainUpDownUnit_BoldItalicAngle.IgnoreCase = false;
            this.domainUpDownUnit_BoldItalicAngle.Increment = 1;
            this.domainUpDownUnit_BoldItalicAngle.Location = new System.Drawing.Point(370, 85);
            this.domainUpDownUnit_BoldItalicAngle.Maximum = 359;
            this.domainUpDownUnit_BoldItalicAngle.Minimum = 0;
            this.domainUpDownUnit_BoldItalicAngle.Name = "domainUpDownUnit_BoldItalicAngle";
            this.domainUpDownUnit_BoldItalicAngle.PermitUnit = ((System.Collections.Generic.List<string>)(resources.GetObject("domainUpDownUnit_BoldItalicAngle.PermitUnit")));
            this.domainUpDownUnit_BoldItalicAngle.Size = new System.Drawing.Size(84, 19);
            this.domainUpDownUnit_BoldItalicAngle.SpaceNum = 1;
            this.domainUpDownUnit_BoldItalicAngle.TabIndex = 41;
            this.domainUpDownUnit_BoldItalicAngle.Text = "0 度";
            this.domainUpDownUnit_BoldItalicAngle.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownUnit_BoldItalicAngle_Validating);
            // 
            // domainUpDownUnit_BoldSlantAngle
            // 
            this.domainUpDownUnit_BoldSlantAngle.AddUnit = "度";
            this.domainUpDownUnit_BoldSlantAngle.DefaultValue = 0;
            this.domainUpDownUnit_BoldSlantAngle.Enabled = false;
            this.domainUpDownUnit_BoldSlantAngle.ErrorMessage = "角度が正しく入力されていません。";
            this.domainUpDownUnit_BoldSlantAngle.IgnoreCase = false;
            this.domainUpDownUnit_BoldSlantAngle.Increment = 1;
            this.domainUpDownUnit_BoldSlantAngle.Location = new System.Drawing.Point(370, 60);
            this.domainUpDownUnit_BoldSlantAngle.Maximum = 359;
            this.domainUpDownUnit_BoldSlantAngle.Minimum = 0;
            this.domainUpDownUnit_BoldSlantAngle.Name = "domainUpDownUnit_BoldSlantAngle";
            this.domainUpDownUnit_BoldSlantAngle.PermitUnit = ((System.Collections.Generic.List<string>)(resources.GetObject("domainUpDownUnit_BoldSlantAngle.PermitUnit")));
            this.domainUpDownUnit_BoldSlantAngle.Size = new System.Drawing.Size(84, 19);
            this.domainUpDownUnit_BoldSlantAngle.SpaceNum = 1;
            this.domainUpDownUnit_BoldSlantAngle.TabIndex = 37;
            this.domainUpDownUnit_BoldSlantAngle.Text = "0 度";
            this.domainUpDownUnit_BoldSlantAngle.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownUnit_BoldSlantAngle_Validating);
            // 
            // label_BoldItalicAngle
            // 
            this.label_BoldItalicAngle.AutoSize = true;
            this.label_BoldItalicAngle.Enabled = false;
            this.label_BoldItalicAngle.Location = new System.Drawing.Point(318, 88);
            this.label_BoldItalicAngle.Name = "label_BoldItalicAngle";
            this.label_BoldItalicAngle.Size = new System.Drawing.Size(46, 12);
            this.label_BoldItalicAngle.TabIndex = 40;
            this.label_BoldItalicAngle.Text = "角度(&E):";
            // 
            // label_BoldSlantAngle
            // 
            this.label_BoldSlantAngle.AutoSize = true;
            this.label_BoldSlantAngle.Enabled = false;
            this.label_BoldSlantAngle.Location = new System.Drawing.Point(318, 63);
            this.label_BoldSlantAngle.Name = "label_BoldSlantAngle";
            this.label_BoldSlantAngle.Size = new System.Drawing.Size(47, 12);
            this.label_BoldSlantAngle.TabIndex = 36;
            this.label_BoldSlantAngle.Text = "角度(&G):";
            // 
            // comboBox_BoldItalicFont
            // 
            this.comboBox_BoldItalicFont.DropDownWidth = 300;
            this.comboBox_BoldItalicFont.Enabled = false;
            this.comboBox_BoldItalicFont.FormattingEnabled = true;
            this.comboBox_BoldItalicFont.Location = new System.Drawing.Point(117, 85);
            this.comboBox_BoldItalicFont.MaxDropDownItems = 20;
            this.comboBox_BoldItalicFont.Name = "comboBox_BoldItalicFont";
            this.comboBox_BoldItalicFont.Size = new System.Drawing.Size(195, 20);
            this.comboBox_BoldItalicFont.TabIndex = 39;
            // 
            // label_BoldItalicFont
            // 
            this.label_BoldItalicFont.AutoSize = true;
            this.label_BoldItalicFont.Enabled = false;
            this.label_BoldItalicFont.Location = new System.Drawing.Point(20, 88);
            this.label_BoldItalicFont.Name = "label_BoldItalicFont";
            this.label_BoldItalicFont.Size = new System.Drawing.Size(90, 12);
            this.label_BoldItalicFont.TabIndex = 38;
            this.label_BoldItalicFont.Text = "欧文フォント名(&L):";
            // 
            // checkBox_BoldItalic
            // 
            this.checkBox_BoldItalic.AutoSize = true;
            this.checkBox_BoldItalic.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_BoldItalic.Location = new System.Drawing.Point(23, 38);
            this.checkBox_BoldItalic.Name = "checkBox_BoldItalic";
            this.checkBox_BoldItalic.Size = new System.Drawing.Size(284, 16);
            this.checkBox_BoldItalic.TabIndex = 33;
            this.checkBox_BoldItalic.Text = "Word文書中の太字斜体を指定フォントに置き換える(&T)";
            this.checkBox_BoldItalic.UseVisualStyleBackColor = false;
            this.checkBox_BoldItalic.CheckedChanged += new System.EventHandler(this.checkBox_BoldItalic_CheckedChanged);
            // 
            // label_BoldItalic
            // 
            this.label_BoldItalic.AutoSize = true;
            this.label_BoldItalic.ForeColor = System.Drawing.Color.Blue;
            this.label_BoldItalic.Location = new System.Drawing.Point(12, 2);
            this.label_BoldItalic.Name = "label_BoldItalic";
            this.label_BoldItalic.Size = new System.Drawing.Size(53, 12);
            this.label_BoldItalic.TabIndex = 31;
            this.label_BoldItalic.Text = "太字斜体";
            // 
            // comboBox_BoldSlantFont
            // 
            this.comboBox_BoldSlantFont.DropDownWidth = 300;
            this.comboBox_BoldSlantFont.Enabled = false;
            this.comboBox_BoldSlantFont.FormattingEnabled = true;
            this.comboBox_BoldSlantFont.Location = new System.Drawing.Point(117, 60);
            this.comboBox_BoldSlantFont.MaxDropDownItems = 21;
            this.comboBox_BoldSlantFont.Name = "comboBox_BoldSlantFont";
            this.comboBox_BoldSlantFont.Size = new System.Drawing.Size(195, 20);
            this.comboBox_BoldSlantFont.TabIndex = 35;
            // 
            // label_BoldItalicU
            // 
            this.label_BoldItalicU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_BoldItalicU.Location = new System.Drawing.Point(46, 2);
            this.label_BoldItalicU.Name = "label_BoldItalicU";
            this.label_BoldItalicU.Size = new System.Drawing.Size(421, 14);
            this.label_BoldItalicU.TabIndex = 32;
            this.label_BoldItalicU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // label_BoldSlantFont
            // 
            this.label_BoldSlantFont.AutoSize = true;
            this.label_BoldSlantFont.Enabled = false;
            this.label_BoldSlantFont.Location = new System.Drawing.Point(20, 63);
            this.label_BoldSlantFont.Name = "label_BoldSlantFont";
            this.label_BoldSlantFont.Size = new System.Drawing.Size(91, 12);
            this.label_BoldSlantFont.TabIndex = 34;
            this.label_BoldSlantFont.Text = "和文フォント名(&P):";
            // 
            // panel_Slant
            // 
            this.panel_Slant.Controls.Add(this.checkBox_ItalicAttr);
            this.panel_Slant.Controls.Add(this.domainUpDownUnit_ItalicAngle);
            this.panel_Slant.Controls.Add(this.domainUpDownUnit_SlantAngle);
            this.panel_Slant.Controls.Add(this.label_ItalicAngle);
            this.panel_Slant.Controls.Add(this.label_SlantAngle);
            this.panel_Slant.Controls.Add(this.comboBox_ItalicFont);
            this.panel_Slant.Controls.Add(this.label_ItalicFont);
            this.panel_Slant.Controls.Add(this.checkBox_Slant);
            this.panel_Slant.Controls.Add(this.label_Slant);
            this.panel_Slant.Controls.Add(this.comboBox_SlantFont);
            this.panel_Slant.Controls.Add(this.label_SlantU);
            this.panel_Slant.Controls.Add(this.label_SlantFont);
            this.panel_Slant.Location = new System.Drawing.Point(3, 228);
            this.panel_Slant.Name = "panel_Slant";
            this.panel_Slant.Size = new System.Drawing.Size(470, 110);
            this.panel_Slant.TabIndex = 17;
            // 
            // checkBox_ItalicAttr
            // 
            this.checkBox_ItalicAttr.AutoSize = true;
            this.checkBox_ItalicAttr.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_ItalicAttr.Location = new System.Drawing.Point(23, 17);
            this.checkBox_ItalicAttr.Name = "checkBox_ItalicAttr";
            this.checkBox_ItalicAttr.Size = new System.Drawing.Size(198, 16);
            this.checkBox_ItalicAttr.TabIndex = 29;
            this.checkBox_ItalicAttr.Text = "欧文の字体をイタリック属性にする(&D)";
            this.checkBox_ItalicAttr.UseVisualStyleBackColor = false;
            // 
            // domainUpDownUnit_ItalicAngle
            // 
            this.domainUpDownUnit_ItalicAngle.AddUnit = "度";
            this.domainUpDownUnit_ItalicAngle.DefaultValue = 0;
            this.domainUpDownUnit_ItalicAngle.Enabled = false;
            this.domainUpDownUnit_ItalicAngle.ErrorMessage = "角度が正しく入力されていません。";
            this.domainUpDownUnit_ItalicAngle.IgnoreCase = false;
            this.domainUpDownUnit_ItalicAngle.Increment = 1;
            this.domainUpDownUnit_ItalicAngle.Location = new System.Drawing.Point(370, 85);
            this.domainUpDownUnit_ItalicAngle.Maximum = 359;
            this.domainUpDownUnit_ItalicAngle.Minimum = 0;
            this.domainUpDownUnit_ItalicAngle.Name = "domainUpDownUnit_ItalicAngle";
            this.domainUpDownUnit_ItalicAngle.PermitUnit = ((System.Collections.Generic.List<string>)(resources.GetObject("domainUpDownUnit_ItalicAngle.PermitUnit")));
            this.domainUpDownUnit_ItalicAngle.Size = new System.Drawing.Size(84, 19);
            this.domainUpDownUnit_ItalicAngle.SpaceNum = 1;
            this.domainUpDownUnit_ItalicAngle.TabIndex = 28;
            this.domainUpDownUnit_ItalicAngle.Text = "0 度";
            this.domainUpDownUnit_ItalicAngle.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownUnit_ItalicAngle_Validating);
            // 
            // domainUpDownUnit_SlantAngle
            // 
            this.domainUpDownUnit_SlantAngle.AddUnit = "度";
            this.domainUpDownUnit_SlantAngle.DefaultValue = 0;
            this.domainUpDownUnit_SlantAngle.Enabled = false;
            this.domainUpDownUnit_SlantAngle.ErrorMessage = "角度が正しく入力されていません。";
            this.domainUpDownUnit_SlantAngle.IgnoreCase = false;
            this.domainUpDownUnit_SlantAngle.Increment = 1;
            this.domainUpDownUnit_SlantAngle.Location = new System.Drawing.Point(370, 60);
            this.domainUpDownUnit_SlantAngle.Maximum = 359;
            this.domainUpDownUnit_SlantAngle.Minimum = 0;
            this.domainUpDownUnit_SlantAngle.Name = "domainUpDownUnit_SlantAngle";
            this.domainUpDownUnit_SlantAngle.PermitUnit = ((System.Collections.Generic.List<string>)(resources.GetObject("domainUpDownUnit_SlantAngle.PermitUnit")));
            this.domainUpDownUnit_SlantAngle.Size = new System.Drawing.Size(84, 19);
            this.domainUpDownUnit_SlantAngle.SpaceNum = 1;
            this.domainUpDownUnit_SlantAngle.TabIndex = 24;
            this.domainUpDownUnit_SlantAngle.Text = "0 度";
            this.domainUpDownUnit_SlantAngle.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownUnit_SlantAngle_Validating);
            // 
            // label_ItalicAngle
            // 
            this.label_ItalicAngle.AutoSize = true;
            this.label_ItalicAngle.Enabled = false;
            this.label_ItalicAngle.Location = new System.Drawing.Point(318, 88);
            this.label_ItalicAngle.Name = "label_ItalicAngle";
            this.label_ItalicAngle.Size = new System.Drawing.Size(47, 12);
            this.label_ItalicAngle.TabIndex = 27;
            this.label_ItalicAngle.Text = "角度(&N):";
            // 
            // label_SlantAngle
            // 
            this.label_SlantAngle.AutoSize = true;
            this.label_SlantAngle.Enabled = false;
            this.label_SlantAngle.Location = new System.Drawing.Point(318, 63);
            this.label_SlantAngle.Name = "label_SlantAngle";
            this.label_SlantAngle.Size = new System.Drawing.Size(47, 12);
            this.label_SlantAngle.TabIndex = 23;
            this.label_SlantAngle.Text = "角度(&A):";
            // 
            // comboBox_ItalicFont
            // 
            this.comboBox_ItalicFont.DropDownWidth = 300;
            this.comboBox_ItalicFont.Enabled = false;
            this.comboBox_ItalicFont.FormattingEnabled = true;
            this.comboBox_ItalicFont.Location = new System.Drawing.Point(117, 85);
            this.comboBox_ItalicFont.MaxDropDownItems = 20;
            this.comboBox_ItalicFont.Name = "comboBox_ItalicFont";
            this.comboBox_ItalicFont.Size = new System.Drawing.Size(195, 20);
            this.comboBox_ItalicFont.TabIndex = 26;
            // 
            // label_ItalicFont
            // 
            this.label_ItalicFont.AutoSize = true;
            this.label_ItalicFont.Enabled = false;
            this.label_ItalicFont.Location = new System.Drawing.Point(20, 88);
            this.label_ItalicFont.Name = "label_ItalicFont";
            this.label_ItalicFont.Size = new System.Drawing.Size(87, 12);
            this.label_ItalicFont.TabIndex = 25;
            this.label_ItalicFont.Text = "欧文フォント名(&I):";
            // 
            // checkBox_Slant
            // 
            this.checkBox_Slant.AutoSize = true;
            this.checkBox_Slant.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_Slant.Location = new System.Drawing.Point(23, 38);
            this.checkBox_Slant.Name = "checkBox_Slant";
            this.checkBox_Slant.Size = new System.Drawing.Size(260, 16);
            this.checkBox_Slant.TabIndex = 20;
            this.checkBox_Slant.Text = "Word文書中の斜体を指定フォントに置き換える(&S)";
            this.checkBox_Slant.UseVisualStyleBackColor = false;
            this.checkBox_Slant.CheckedChanged += new System.EventHandler(this.checkBox_Slant_CheckedChanged);
            // 
            // label_Slant
            // 
            this.label_Slant.AutoSize = true;
            this.label_Slant.ForeColor = System.Drawing.Color.Blue;
            this.label_Slant.Location = new System.Drawing.Point(12, 2);
            this.label_Slant.Name = "label_Slant";
            this.label_Slant.Size = new System.Drawing.Size(29, 12);
            this.label_Slant.TabIndex = 18;
            this.label_Slant.Text = "斜体";
            // 
            // comboBox_SlantFont
            // 
            this.comboBox_SlantFont.DropDownWidth = 300;
            this.comboBox_SlantFont.Enabled = false;
            this.comboBox_SlantFont.FormattingEnabled = true;
            this.comboBox_SlantFont.Location = new System.Drawing.Point(117, 60);
            this.comboBox_SlantFont.MaxDropDownItems = 21;
            this.comboBox_SlantFont.Name = "comboBox_SlantFont";
            this.comboBox_SlantFont.Size = new System.Drawing.Size(195, 20);
            this.comboBox_SlantFont.TabIndex = 22;
            // 
            // label_SlantU
            // 
            this.label_SlantU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_SlantU.Location = new System.Drawing.Point(46, 2);
            this.label_SlantU.Name = "label_SlantU";
            this.label_SlantU.Size = new System.Drawing.Size(421, 14);
            this.label_SlantU.TabIndex = 19;
            this.label_SlantU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // label_SlantFont
            // 
            this.label_SlantFont.AutoSize = true;
            this.label_SlantFont.Enabled = false;
            this.label_SlantFont.Location = new System.Drawing.Point(20, 63);
            this.label_SlantFont.Name = "label_SlantFont";
            this.label_SlantFont.Size = new System.Drawing.Size(91, 12);
            this.label_SlantFont.TabIndex = 21;
            this.label_SlantFont.Text = "和文フォント名(&J):";
            // 
            // panel_Font
            // 
            this.panel_Font.Controls.Add(this.label_Font);
            this.panel_Font.Controls.Add(this.label_FontU);
            this.panel_Font.Controls.Add(this.radioButton_B2Font);
            this.panel_Font.Controls.Add(this.radioButton_WordFont);
            this.panel_Font.Location = new System.Drawing.Point(3, 10);
            this.panel_Font.Name = "panel_Font";
            this.panel_Font.Size = new System.Drawing.Size(470, 66);
            this.panel_Font.TabIndex = 1;
            // 
            // label_Font
            // 
            this.label_Font.AutoSize = true;
            this.label_Font.ForeColor = System.Drawing.Color.Blue;
            this.label_Font.Location = new System.Drawing.Point(9, 2);
            this.label_Font.Name = "label_Font";
            this.label_Font.Size = new System.Drawing.Size(38, 12);
            this.label_Font.TabIndex = 2;
            this.label_Font.Text = "フォント";
            // 
            // label_FontU
            // 
            this.label_FontU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_FontU.Location = new System.Drawing.Point(47, 2);
            this.label_FontU.Name = "label_FontU";
            this.label_FontU.Size = new System.Drawing.Size(417, 14);
            this.label_FontU.TabIndex = 3;
            this.label_FontU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // radioButton_B2Font
            // 
            this.radioButton_B2Font.AutoSize = true;
            this.radioButton_B2Font.Location = new System.Drawing.Point(22, 41);
            this.radioButton_B2Font.Name = "radioButton_B2Font";
            this.radioButton_B2Font.Size = new System.Drawing.Size(221, 16);
            this.radioButton_B2Font.TabIndex = 5;
            this.radioButton_B2Font.Text = "MC-B2文書の標準スタイルに合わせる(&M)";
            this.radioButton_B2Font.UseVisualStyleBackColor = true;
            // 
            // radioButton_WordFont
            // 
            this.radioButton_WordFont.AutoSize = true;
            this.radioButton_WordFont.Checked = true;
            this.radioButton_WordFont.Location = new System.Drawing.Point(22, 19);
            this.radioButton_WordFont.Name = "radioButton_WordFont";
            this.radioButton_WordFont.Size = new System.Drawing.Size(196, 16);
            this.radioButton_WordFont.TabIndex = 4;
            this.radioButton_WordFont.TabStop = true;
            this.radioButton_WordFont.Text = "Word文書中のフォントを使用する(&W)";
            this.radioButton_WordFont.UseVisualStyleBackColor = true;
            // 
            // panel_Size
            // 
            this.panel_Size.Controls.Add(this.label_Size);
            this.panel_Size.Controls.Add(this.label_SizeU);
            this.panel_Size.Controls.Add(this.radioButton_B2Size);
            this.panel_Size.Controls.Add(this.radioButton_WordSize);
            this.panel_Size.Location = new System.Drawing.Point(3, 82);
            this.panel_Size.Name = "panel_Size";
            this.panel_Size.Size = new System.Drawing.Size(470, 66);
            this.panel_Size.TabIndex = 6;
            // 
            // label_Size
            // 
            this.label_Size.AutoSize = true;
            this.label_Size.ForeColor = System.Drawing.Color.Blue;
            this.label_Size.Location = new System.Drawing.Point(9, 2);
            this.label_Size.Name = "label_Size";
            this.label_Size.Size = new System.Drawing.Size(58, 12);
            this.label_Size.TabIndex = 7;
            this.label_Size.Text = "文字サイズ";
            // 
            // label_SizeU
            // 
            this.label_SizeU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_SizeU.Location = new System.Drawing.Point(50, 2);
            this.label_SizeU.Name = "label_SizeU";
            this.label_SizeU.Size = new System.Drawing.Size(417, 14);
            this.label_SizeU.TabIndex = 8;
            this.label_SizeU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // radioButton_B2Size
            // 
            this.radioButton_B2Size.AutoSize = true;
            this.radioButton_B2Size.Location = new System.Drawing.Point(23, 41);
            this.radioButton_B2Size.Name = "radioButton_B2Size";
            this.radioButton_B2Size.Size = new System.Drawing.Size(220, 16);
            this.radioButton_B2Size.TabIndex = 10;
            this.radioButton_B2Size.Text = "MC-B2文書の標準スタイルに合わせる(&C)";
            this.radioButton_B2Size.UseVisualStyleBackColor = true;
            // 
            // radioButton_WordSize
            // 
            this.radioButton_WordSize.AutoSize = true;
            this.radioButton_WordSize.Checked = true;
            this.radioButton_WordSize.Location = new System.Drawing.Point(23, 19);
            this.radioButton_WordSize.Name = "radioButton_WordSize";
            this.radioButton_WordSize.Size = new System.Drawing.Size(214, 16);
            this.radioButton_WordSize.TabIndex = 9;
            this.radioButton_WordSize.TabStop = true;
            this.radioButton_WordSize.Text = "Word文書中の文字サイズを使用する(&X)";
            this.radioButton_WordSize.UseVisualStyleBackColor = true;
            // 
            // panel_Bold
            // 
            this.panel_Bold.Controls.Add(this.checkBox_Bold);
            this.panel_Bold.Controls.Add(this.label_Bold);
            this.panel_Bold.Controls.Add(this.comboBox_BoldFont);
            this.panel_Bold.Controls.Add(this.label_BoldU);
            this.panel_Bold.Controls.Add(this.label_BoldFont);
            this.panel_Bold.Location = new System.Drawing.Point(3, 154);
            this.panel_Bold.Name = "panel_Bold";
            this.panel_Bold.Size = new System.Drawing.Size(470, 68);
            this.panel_Bold.TabIndex = 11;
            // 
            // checkBox_Bold
            // 
            this.checkBox_Bold.AutoSize = true;
            this.checkBox_Bold.Location = new System.Drawing.Point(23, 17);
            this.checkBox_Bold.Name = "checkBox_Bold";
            this.checkBox_Bold.Size = new System.Drawing.Size(261, 16);
            this.checkBox_Bold.TabIndex = 14;
            this.checkBox_Bold.Text = "Word文書中の太字を指定フォントに置き換える(&B)";
            this.checkBox_Bold.UseVisualStyleBackColor = true;
            this.checkBox_Bold.CheckedChanged += new System.EventHandler(this.checkBox_Bold_CheckedChanged);
            // 
            // label_Bold
            // 
            this.label_Bold.AutoSize = true;
            this.label_Bold.ForeColor = System.Drawing.Color.Blue;
            this.label_Bold.Location = new System.Drawing.Point(9, 2);
            this.label_Bold.Name = "label_Bold";
            this.label_Bold.Size = new System.Drawing.Size(29, 12);
            this.label_Bold.TabIndex = 12;
            this.label_Bold.Text = "太字";
            // 
            // comboBox_BoldFont
            // 
            this.comboBox_BoldFont.DropDownWidth = 300;
            this.comboBox_BoldFont.Enabled = false;
            this.comboBox_BoldFont.FormattingEnabled = true;
            this.comboBox_BoldFont.Location = new System.Drawing.Point(117, 40);
            this.comboBox_BoldFont.MaxDropDownItems = 20;
            this.comboBox_BoldFont.Name = "comboBox_BoldFont";
            this.comboBox_BoldFont.Size = new System.Drawing.Size(195, 20);
            this.comboBox_BoldFont.TabIndex = 16;
            // 
            // label_BoldU
            // 
            this.label_BoldU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_BoldU.Location = new System.Drawing.Point(23, 2);
            this.label_BoldU.Name = "label_BoldU";
            this.label_BoldU.Size = new System.Drawing.Size(441, 12);
            this.label_BoldU.TabIndex = 13;
            this.label_BoldU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // label_BoldFont
            // 
            this.label_BoldFont.AutoSize = true;
            this.label_BoldFont.Enabled = false;
            this.label_BoldFont.Location = new System.Drawing.Point(20, 43);
            this.label_BoldFont.Name = "label_BoldFont";
            this.label_BoldFont.Size = new System.Drawing.Size(67, 12);
            this.label_BoldFont.TabIndex = 15;
            this.label_BoldFont.Text = "フォント名(&F):";
            // 
            // tabPage_Func
            // 
            this.tabPage_Func.Controls.Add(this.panel_Paragraph);
            this.tabPage_Func.Controls.Add(this.panel_Others);
            this.tabPage_Func.Controls.Add(this.panel_Note);
            this.tabPage_Func.Controls.Add(this.panel_Contents);
            this.tabPage_Func.Controls.Add(this.panel_CharDecorate);
            this.tabPage_Func.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Func.Name = "tabPage_Func";
            this.tabPage_Func.Size = new System.Drawing.Size(477, 460);
            this.tabPage_Func.TabIndex = 4;
            this.tabPage_Func.Text = "機能";
            this.tabPage_Func.UseVisualStyleBackColor = true;
            // 
            // panel_Paragraph
            // 
            this.panel_Paragraph.Controls.Add(this.checkBox_LineHeight);
            this.panel_Paragraph.Controls.Add(this.checkBox_Margin);
            this.panel_Paragraph.Controls.Add(this.checkBox_CharIndent);
            this.panel_Paragraph.Controls.Add(this.checkBox_TextAlign);
            this.panel_Paragraph.Controls.Add(this.label_Paragraph);
            this.panel_Paragraph.Controls.Add(this.label_ParagraphU);
            this.panel_Paragraph.Location = new System.Drawing.Point(3, 120);
            this.panel_Paragraph.Name = "panel_Paragraph";
            this.panel_Paragraph.Size = new System.Drawing.Size(470, 60);
            this.panel_Paragraph.TabIndex = 12;
            // 
            // checkBox_LineHeight
            // 
            this.checkBox_LineHeight.AutoSize = true;
            this.checkBox_LineHeight.Checked = true;
            this.checkBox_LineHeight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_LineHeight.Location = new System.Drawing.Point(224, 41);
            this.checkBox_LineHeight.Name = "checkBox_LineHeight";
            this.checkBox_LineHeight.Size = new System.Drawing.Size(64, 16);
            this.checkBox_LineHeight.TabIndex = 18;
            this.checkBox_LineHeight.Text = "行間(&G)";
            this.checkBox_LineHeight.UseVisualStyleBackColor = true;
            // 
            // checkBox_Margin
            // 
            this.checkBox_Margin.AutoSize = true;
            this.checkBox_Margin.Checked = true;
            this.checkBox_Margin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Margin.Location = new System.Drawing.Point(22, 41);
            this.checkBox_Margin.Name = "checkBox_Margin";
            this.checkBox_Margin.Size = new System.Drawing.Size(85, 16);
            this.checkBox_Margin.TabIndex = 16;
            this.checkBox_Margin.Text = "インデント(&H)";
            this.checkBox_Margin.UseVisualStyleBackColor = true;
            // 
            // checkBox_CharIndent
            // 
            this.checkBox_CharIndent.AutoSize = true;
            this.checkBox_CharIndent.Checked = true;
            this.checkBox_CharIndent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_CharIndent.Location = new System.Drawing.Point(224, 19);
            this.checkBox_CharIndent.Name = "checkBox_CharIndent";
            this.checkBox_CharIndent.Size = new System.Drawing.Size(119, 16);
            this.checkBox_CharIndent.TabIndex = 17;
            this.checkBox_CharIndent.Text = "字下げ・ぶら下げ(&X)";
            this.checkBox_CharIndent.UseVisualStyleBackColor = true;
            // 
            // checkBox_TextAlign
            // 
            this.checkBox_TextAlign.AutoSize = true;
            this.checkBox_TextAlign.Checked = true;
            this.checkBox_TextAlign.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_TextAlign.Location = new System.Drawing.Point(22, 19);
            this.checkBox_TextAlign.Name = "checkBox_TextAlign";
            this.checkBox_TextAlign.Size = new System.Drawing.Size(63, 16);
            this.checkBox_TextAlign.TabIndex = 15;
            this.checkBox_TextAlign.Text = "配置(&J)";
            this.checkBox_TextAlign.UseVisualStyleBackColor = true;
            // 
            // label_Paragraph
            // 
            this.label_Paragraph.AutoSize = true;
            this.label_Paragraph.ForeColor = System.Drawing.Color.Blue;
            this.label_Paragraph.Location = new System.Drawing.Point(9, 2);
            this.label_Paragraph.Name = "label_Paragraph";
            this.label_Paragraph.Size = new System.Drawing.Size(29, 12);
            this.label_Paragraph.TabIndex = 13;
            this.label_Paragraph.Text = "段落";
            // 
            // label_ParagraphU
            // 
            this.label_ParagraphU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ParagraphU.Location = new System.Drawing.Point(26, 2);
            this.label_ParagraphU.Name = "label_ParagraphU";
            this.label_ParagraphU.Size = new System.Drawing.Size(441, 14);
            this.label_ParagraphU.TabIndex = 14;
            this.label_ParagraphU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_Others
            // 
            this.panel_Others.Controls.Add(this.checkBox_Comment);
            this.panel_Others.Controls.Add(this.label_Others);
            this.panel_Others.Controls.Add(this.label_OthersU);
            this.panel_Others.Location = new System.Drawing.Point(3, 380);
            this.panel_Others.Name = "panel_Others";
            this.panel_Others.Size = new System.Drawing.Size(470, 40);
            this.panel_Others.TabIndex = 36;
            // 
            // checkBox_Comment
            // 
            this.checkBox_Comment.AutoSize = true;
            this.checkBox_Comment.Location = new System.Drawing.Point(22, 17);
            this.checkBox_Comment.Name = "checkBox_Comment";
            this.checkBox_Comment.Size = new System.Drawing.Size(73, 16);
            this.checkBox_Comment.TabIndex = 39;
            this.checkBox_Comment.Text = "コメント(&V)";
            this.checkBox_Comment.UseVisualStyleBackColor = true;
            // 
            // label_Others
            // 
            this.label_Others.AutoSize = true;
            this.label_Others.ForeColor = System.Drawing.Color.Blue;
            this.label_Others.Location = new System.Drawing.Point(9, 2);
            this.label_Others.Name = "label_Others";
            this.label_Others.Size = new System.Drawing.Size(36, 12);
            this.label_Others.TabIndex = 37;
            this.label_Others.Text = "その他";
            // 
            // label_OthersU
            // 
            this.label_OthersU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_OthersU.Location = new System.Drawing.Point(26, 2);
            this.label_OthersU.Name = "label_OthersU";
            this.label_OthersU.Size = new System.Drawing.Size(441, 14);
            this.label_OthersU.TabIndex = 38;
            this.label_OthersU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_Note
            // 
            this.panel_Note.Controls.Add(this.checkBox_FootNoteCommand);
            this.panel_Note.Controls.Add(this.checkBox_FootNote);
            this.panel_Note.Controls.Add(this.label_FootNoteB2Doc);
            this.panel_Note.Controls.Add(this.textBox_FootNoteB2Doc);
            this.panel_Note.Controls.Add(this.button_Ref_FootNoteB2Doc);
            this.panel_Note.Controls.Add(this.checkBox_Note);
            this.panel_Note.Controls.Add(this.label_Note);
            this.panel_Note.Controls.Add(this.label_NoteU);
            this.panel_Note.Location = new System.Drawing.Point(3, 274);
            this.panel_Note.Name = "panel_Note";
            this.panel_Note.Size = new System.Drawing.Size(470, 100);
            this.panel_Note.TabIndex = 27;
            // 
            // checkBox_FootNoteCommand
            // 
            this.checkBox_FootNoteCommand.AutoSize = true;
            this.checkBox_FootNoteCommand.Location = new System.Drawing.Point(22, 41);
            this.checkBox_FootNoteCommand.Name = "checkBox_FootNoteCommand";
            this.checkBox_FootNoteCommand.Size = new System.Drawing.Size(63, 16);
            this.checkBox_FootNoteCommand.TabIndex = 31;
            this.checkBox_FootNoteCommand.Text = "脚注(&Z)";
            this.checkBox_FootNoteCommand.UseVisualStyleBackColor = true;
            this.checkBox_FootNoteCommand.CheckedChanged += new System.EventHandler(this.checkBox_FootNoteCommand_CheckedChanged);
            // 
            // checkBox_FootNote
            // 
            this.checkBox_FootNote.AutoSize = true;
            this.checkBox_FootNote.Location = new System.Drawing.Point(91, 41);
            this.checkBox_FootNote.Name = "checkBox_FootNote";
            this.checkBox_FootNote.Size = new System.Drawing.Size(298, 16);
            this.checkBox_FootNote.TabIndex = 32;
            this.checkBox_FootNote.Text = "脚注をマスター文書と別のMC-B2文書にインポートする(&A)";
            this.checkBox_FootNote.UseVisualStyleBackColor = true;
            this.checkBox_FootNote.CheckedChanged += new System.EventHandler(this.checkBox_FootNote_CheckedChanged);
            // 
            // label_FootNoteB2Doc
            // 
            this.label_FootNoteB2Doc.AutoSize = true;
            this.label_FootNoteB2Doc.Enabled = false;
            this.label_FootNoteB2Doc.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_FootNoteB2Doc.Location = new System.Drawing.Point(19, 60);
            this.label_FootNoteB2Doc.Name = "label_FootNoteB2Doc";
            this.label_FootNoteB2Doc.Size = new System.Drawing.Size(141, 12);
            this.label_FootNoteB2Doc.TabIndex = 33;
            this.label_FootNoteB2Doc.Text = "脚注用のMC-B2文書名(&F):";
            // 
            // textBox_FootNoteB2Doc
            // 
            this.textBox_FootNoteB2Doc.Enabled = false;
            this.textBox_FootNoteB2Doc.Location = new System.Drawing.Point(21, 75);
            this.textBox_FootNoteB2Doc.Name = "textBox_FootNoteB2Doc";
            this.textBox_FootNoteB2Doc.Size = new System.Drawing.Size(380, 19);
            this.textBox_FootNoteB2Doc.TabIndex = 34;
            // 
            // button_Ref_FootNoteB2Doc
            // 
            this.button_Ref_FootNoteB2Doc.Enabled = false;
            this.button_Ref_FootNoteB2Doc.Location = new System.Drawing.Point(407, 73);
            this.button_Ref_FootNoteB2Doc.Name = "button_Ref_FootNoteB2Doc";
            this.button_Ref_FootNoteB2Doc.Size = new System.Drawing.Size(60, 22);
            this.button_Ref_FootNoteB2Doc.TabIndex = 35;
            this.button_Ref_FootNoteB2Doc.Text = "参照(&B)";
            this.button_Ref_FootNoteB2Doc.UseVisualStyleBackColor = true;
            this.button_Ref_FootNoteB2Doc.Click += new System.EventHandler(this.button_RefFootNote_Click);
            // 
            // checkBox_Note
            // 
            this.checkBox_Note.AutoSize = true;
            this.checkBox_Note.Checked = true;
            this.checkBox_Note.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Note.Location = new System.Drawing.Point(22, 19);
            this.checkBox_Note.Name = "checkBox_Note";
            this.checkBox_Note.Size = new System.Drawing.Size(63, 16);
            this.checkBox_Note.TabIndex = 30;
            this.checkBox_Note.Text = "割注(&K)";
            this.checkBox_Note.UseVisualStyleBackColor = true;
            // 
            // label_Note
            // 
            this.label_Note.AutoSize = true;
            this.label_Note.ForeColor = System.Drawing.Color.Blue;
            this.label_Note.Location = new System.Drawing.Point(9, 2);
            this.label_Note.Name = "label_Note";
            this.label_Note.Size = new System.Drawing.Size(17, 12);
            this.label_Note.TabIndex = 28;
            this.label_Note.Text = "注";
            // 
            // label_NoteU
            // 
            this.label_NoteU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_NoteU.Location = new System.Drawing.Point(21, 2);
            this.label_NoteU.Name = "label_NoteU";
            this.label_NoteU.Size = new System.Drawing.Size(445, 14);
            this.label_NoteU.TabIndex = 29;
            this.label_NoteU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_Contents
            // 
            this.panel_Contents.Controls.Add(this.checkBox_IndexField);
            this.panel_Contents.Controls.Add(this.checkBox_Caption);
            this.panel_Contents.Controls.Add(this.checkBox_Index);
            this.panel_Contents.Controls.Add(this.checkBox_CContents);
            this.panel_Contents.Controls.Add(this.checkBox_Contents);
            this.panel_Contents.Controls.Add(this.label_Contents);
            this.panel_Contents.Controls.Add(this.label_ContentsU);
            this.panel_Contents.Location = new System.Drawing.Point(3, 186);
            this.panel_Contents.Name = "panel_Contents";
            this.panel_Contents.Size = new System.Drawing.Size(470, 82);
            this.panel_Contents.TabIndex = 19;
            // 
            // checkBox_IndexField
            // 
            this.checkBox_IndexField.AutoSize = true;
            this.checkBox_IndexField.Location = new System.Drawing.Point(22, 63);
            this.checkBox_IndexField.Name = "checkBox_IndexField";
            this.checkBox_IndexField.Size = new System.Drawing.Size(254, 16);
            this.checkBox_IndexField.TabIndex = 26;
            this.checkBox_IndexField.Text = "索引フィールドの内容をコメントタグで出力する(&N)";
            this.checkBox_IndexField.UseVisualStyleBackColor = true;
            // 
            // checkBox_Caption
            // 
            this.checkBox_Caption.AutoSize = true;
            this.checkBox_Caption.Checked = true;
            this.checkBox_Caption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Caption.Location = new System.Drawing.Point(224, 41);
            this.checkBox_Caption.Name = "checkBox_Caption";
            this.checkBox_Caption.Size = new System.Drawing.Size(87, 16);
            this.checkBox_Caption.TabIndex = 25;
            this.checkBox_Caption.Text = "図表番号(&T)";
            this.checkBox_Caption.UseVisualStyleBackColor = true;
            // 
            // checkBox_Index
            // 
            this.checkBox_Index.AutoSize = true;
            this.checkBox_Index.Checked = true;
            this.checkBox_Index.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Index.Location = new System.Drawing.Point(22, 41);
            this.checkBox_Index.Name = "checkBox_Index";
            this.checkBox_Index.Size = new System.Drawing.Size(59, 16);
            this.checkBox_Index.TabIndex = 23;
            this.checkBox_Index.Text = "索引(&I)";
            this.checkBox_Index.UseVisualStyleBackColor = true;
            // 
            // checkBox_CContents
            // 
            this.checkBox_CContents.AutoSize = true;
            this.checkBox_CContents.Checked = true;
            this.checkBox_CContents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_CContents.Location = new System.Drawing.Point(224, 19);
            this.checkBox_CContents.Name = "checkBox_CContents";
            this.checkBox_CContents.Size = new System.Drawing.Size(87, 16);
            this.checkBox_CContents.TabIndex = 24;
            this.checkBox_CContents.Text = "図表目次(&E)";
            this.checkBox_CContents.UseVisualStyleBackColor = true;
            // 
            // checkBox_Contents
            // 
            this.checkBox_Contents.AutoSize = true;
            this.checkBox_Contents.Checked = true;
            this.checkBox_Contents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Contents.Location = new System.Drawing.Point(22, 19);
            this.checkBox_Contents.Name = "checkBox_Contents";
            this.checkBox_Contents.Size = new System.Drawing.Size(64, 16);
            this.checkBox_Contents.TabIndex = 22;
            this.checkBox_Contents.Text = "目次(&O)";
            this.checkBox_Contents.UseVisualStyleBackColor = true;
            // 
            // label_Contents
            // 
            this.label_Contents.AutoSize = true;
            this.label_Contents.ForeColor = System.Drawing.Color.Blue;
            this.label_Contents.Location = new System.Drawing.Point(9, 2);
            this.label_Contents.Name = "label_Contents";
            this.label_Contents.Size = new System.Drawing.Size(59, 12);
            this.label_Contents.TabIndex = 20;
            this.label_Contents.Text = "目次・索引";
            // 
            // label_ContentsU
            // 
            this.label_ContentsU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ContentsU.Location = new System.Drawing.Point(25, 2);
            this.label_ContentsU.Name = "label_ContentsU";
            this.label_ContentsU.Size = new System.Drawing.Size(442, 12);
            this.label_ContentsU.TabIndex = 21;
            this.label_ContentsU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_CharDecorate
            // 
            this.panel_CharDecorate.Controls.Add(this.checkBox_CharWidth);
            this.panel_CharDecorate.Controls.Add(this.checkBox_CharInterval);
            this.panel_CharDecorate.Controls.Add(this.checkBox_Ruby);
            this.panel_CharDecorate.Controls.Add(this.checkBox_Sub);
            this.panel_CharDecorate.Controls.Add(this.checkBox_Sup);
            this.panel_CharDecorate.Controls.Add(this.checkBox_Cline);
            this.panel_CharDecorate.Controls.Add(this.checkBox_Uline);
            this.panel_CharDecorate.Controls.Add(this.checkBox_Color);
            this.panel_CharDecorate.Controls.Add(this.label_CharDecorate);
            this.panel_CharDecorate.Controls.Add(this.label_CharDecorateU);
            this.panel_CharDecorate.Location = new System.Drawing.Point(3, 10);
            this.panel_CharDecorate.Name = "panel_CharDecorate";
            this.panel_CharDecorate.Size = new System.Drawing.Size(470, 104);
            this.panel_CharDecorate.TabIndex = 1;
            // 
            // checkBox_CharWidth
            // 
            this.checkBox_CharWidth.AutoSize = true;
            this.checkBox_CharWidth.Checked = true;
            this.checkBox_CharWidth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_CharWidth.Location = new System.Drawing.Point(224, 85);
            this.checkBox_CharWidth.Name = "checkBox_CharWidth";
            this.checkBox_CharWidth.Size = new System.Drawing.Size(65, 16);
            this.checkBox_CharWidth.TabIndex = 11;
            this.checkBox_CharWidth.Text = "倍率(&W)";
            this.checkBox_CharWidth.UseVisualStyleBackColor = true;
            // 
            // checkBox_CharInterval
            // 
            this.checkBox_CharInterval.AutoSize = true;
            this.checkBox_CharInterval.Checked = true;
            this.checkBox_CharInterval.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_CharInterval.Location = new System.Drawing.Point(224, 63);
            this.checkBox_CharInterval.Name = "checkBox_CharInterval";
            this.checkBox_CharInterval.Size = new System.Drawing.Size(88, 16);
            this.checkBox_CharInterval.TabIndex = 10;
            this.checkBox_CharInterval.Text = "文字間隔(&Q)";
            this.checkBox_CharInterval.UseVisualStyleBackColor = true;
            // 
            // checkBox_Ruby
            // 
            this.checkBox_Ruby.AutoSize = true;
            this.checkBox_Ruby.Checked = true;
            this.checkBox_Ruby.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Ruby.Location = new System.Drawing.Point(22, 41);
            this.checkBox_Ruby.Name = "checkBox_Ruby";
            this.checkBox_Ruby.Size = new System.Drawing.Size(58, 16);
            this.checkBox_Ruby.TabIndex = 5;
            this.checkBox_Ruby.Text = "ルビ(&R)";
            this.checkBox_Ruby.UseVisualStyleBackColor = true;
            // 
            // checkBox_Sub
            // 
            this.checkBox_Sub.AutoSize = true;
            this.checkBox_Sub.Checked = true;
            this.checkBox_Sub.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Sub.Location = new System.Drawing.Point(224, 41);
            this.checkBox_Sub.Name = "checkBox_Sub";
            this.checkBox_Sub.Size = new System.Drawing.Size(96, 16);
            this.checkBox_Sub.TabIndex = 9;
            this.checkBox_Sub.Text = "下付き文字(&S)";
            this.checkBox_Sub.UseVisualStyleBackColor = true;
            // 
            // checkBox_Sup
            // 
            this.checkBox_Sup.AutoSize = true;
            this.checkBox_Sup.Checked = true;
            this.checkBox_Sup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Sup.Location = new System.Drawing.Point(224, 19);
            this.checkBox_Sup.Name = "checkBox_Sup";
            this.checkBox_Sup.Size = new System.Drawing.Size(96, 16);
            this.checkBox_Sup.TabIndex = 8;
            this.checkBox_Sup.Text = "上付き文字(&P)";
            this.checkBox_Sup.UseVisualStyleBackColor = true;
            // 
            // checkBox_Cline
            // 
            this.checkBox_Cline.AutoSize = true;
            this.checkBox_Cline.Checked = true;
            this.checkBox_Cline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Cline.Location = new System.Drawing.Point(22, 85);
            this.checkBox_Cline.Name = "checkBox_Cline";
            this.checkBox_Cline.Size = new System.Drawing.Size(91, 16);
            this.checkBox_Cline.TabIndex = 7;
            this.checkBox_Cline.Text = "取り消し線(&L)";
            this.checkBox_Cline.UseVisualStyleBackColor = true;
            // 
            // checkBox_Uline
            // 
            this.checkBox_Uline.AutoSize = true;
            this.checkBox_Uline.Checked = true;
            this.checkBox_Uline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Uline.Location = new System.Drawing.Point(22, 63);
            this.checkBox_Uline.Name = "checkBox_Uline";
            this.checkBox_Uline.Size = new System.Drawing.Size(64, 16);
            this.checkBox_Uline.TabIndex = 6;
            this.checkBox_Uline.Text = "下線(&U)";
            this.checkBox_Uline.UseVisualStyleBackColor = true;
            // 
            // checkBox_Color
            // 
            this.checkBox_Color.AutoSize = true;
            this.checkBox_Color.Checked = true;
            this.checkBox_Color.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Color.Location = new System.Drawing.Point(22, 19);
            this.checkBox_Color.Name = "checkBox_Color";
            this.checkBox_Color.Size = new System.Drawing.Size(95, 16);
            this.checkBox_Color.TabIndex = 4;
            this.checkBox_Color.Text = "フォントの色(&C)";
            this.checkBox_Color.UseVisualStyleBackColor = true;
            // 
            // label_CharDecorate
            // 
            this.label_CharDecorate.AutoSize = true;
            this.label_CharDecorate.ForeColor = System.Drawing.Color.Blue;
            this.label_CharDecorate.Location = new System.Drawing.Point(9, 2);
            this.label_CharDecorate.Name = "label_CharDecorate";
            this.label_CharDecorate.Size = new System.Drawing.Size(38, 12);
            this.label_CharDecorate.TabIndex = 2;
            this.label_CharDecorate.Text = "フォント";
            // 
            // label_CharDecorateU
            // 
            this.label_CharDecorateU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_CharDecorateU.Location = new System.Drawing.Point(23, 2);
            this.label_CharDecorateU.Name = "label_CharDecorateU";
            this.label_CharDecorateU.Size = new System.Drawing.Size(445, 16);
            this.label_CharDecorateU.TabIndex = 3;
            this.label_CharDecorateU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // tabPage_Math
            // 
            this.tabPage_Math.Controls.Add(this.panel_Letterform);
            this.tabPage_Math.Controls.Add(this.panel_WordMath);
            this.tabPage_Math.Controls.Add(this.panel_ConvertMathChar);
            this.tabPage_Math.Controls.Add(this.panel_MathType);
            this.tabPage_Math.Controls.Add(this.panel_MathChar);
            this.tabPage_Math.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Math.Name = "tabPage_Math";
            this.tabPage_Math.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Math.Size = new System.Drawing.Size(477, 460);
            this.tabPage_Math.TabIndex = 5;
            this.tabPage_Math.Text = "数式";
            this.tabPage_Math.UseVisualStyleBackColor = true;
            // 
            // panel_Letterform
            // 
            this.panel_Letterform.Controls.Add(this.label_Letterform);
            this.panel_Letterform.Controls.Add(this.groupBox_LetterformIntegral);
            this.panel_Letterform.Controls.Add(this.groupBox_LetterformAlphabet);
            this.panel_Letterform.Controls.Add(this.groupBox_LetterformSigma);
            this.panel_Letterform.Controls.Add(this.label_LetterformU);
            this.panel_Letterform.Location = new System.Drawing.Point(3, 216);
            this.panel_Letterform.Name = "panel_Letterform";
            this.panel_Letterform.Size = new System.Drawing.Size(470, 171);
            this.panel_Letterform.TabIndex = 19;
            // 
            // label_Letterform
            // 
            this.label_Letterform.AutoSize = true;
            this.label_Letterform.ForeColor = System.Drawing.Color.Blue;
            this.label_Letterform.Location = new System.Drawing.Point(9, 2);
            this.label_Letterform.Name = "label_Letterform";
            this.label_Letterform.Size = new System.Drawing.Size(53, 12);
            this.label_Letterform.TabIndex = 20;
            this.label_Letterform.Text = "字形選択";
            // 
            // groupBox_LetterformIntegral
            // 
            this.groupBox_LetterformIntegral.Controls.Add(this.panel_LetterformIntegral);
            this.groupBox_LetterformIntegral.Location = new System.Drawing.Point(122, 94);
            this.groupBox_LetterformIntegral.Name = "groupBox_LetterformIntegral";
            this.groupBox_LetterformIntegral.Size = new System.Drawing.Size(174, 70);
            this.groupBox_LetterformIntegral.TabIndex = 39;
            this.groupBox_LetterformIntegral.TabStop = false;
            this.groupBox_LetterformIntegral.Text = "積分";
            // 
            // panel_LetterformIntegral
            // 
            this.panel_LetterformIntegral.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_LetterformIntegral.Controls.Add(this.radioButton_LetterformIntegral4);
            this.panel_LetterformIntegral.Controls.Add(this.radioButton_LetterformIntegral2);
            this.panel_LetterformIntegral.Controls.Add(this.radioButton_LetterformIntegral3);
            this.panel_LetterformIntegral.Controls.Add(this.radioButton_LetterformIntegral1);
            this.panel_LetterformIntegral.Location = new System.Drawing.Point(6, 18);
            this.panel_LetterformIntegral.Name = "panel_LetterformIntegral";
            this.panel_LetterformIntegral.Size = new System.Drawing.Size(164, 44);
            this.panel_LetterformIntegral.TabIndex = 40;
            // 
            // radioButton_LetterformIntegral4
            // 
            this.radioButton_LetterformIntegral4.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformIntegral4.AutoSize = true;
            this.radioButton_LetterformIntegral4.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformIntegral4.Image")));
            this.radioButton_LetterformIntegral4.Location = new System.Drawing.Point(123, 3);
            this.radioButton_LetterformIntegral4.Name = "radioButton_LetterformIntegral4";
            this.radioButton_LetterformIntegral4.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformIntegral4.TabIndex = 44;
            this.radioButton_LetterformIntegral4.UseVisualStyleBackColor = true;
            // 
            // radioButton_LetterformIntegral2
            // 
            this.radioButton_LetterformIntegral2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformIntegral2.AutoSize = true;
            this.radioButton_LetterformIntegral2.Checked = true;
            this.radioButton_LetterformIntegral2.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformIntegral2.Image")));
            this.radioButton_LetterformIntegral2.Location = new System.Drawing.Point(43, 3);
            this.radioButton_LetterformIntegral2.Name = "radioButton_LetterformIntegral2";
            this.radioButton_LetterformIntegral2.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformIntegral2.TabIndex = 42;
            this.radioButton_LetterformIntegral2.TabStop = true;
            this.radioButton_LetterformIntegral2.UseVisualStyleBackColor = true;
            // 
            // radioButton_LetterformIntegral3
            // 
            this.radioButton_LetterformIntegral3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformIntegral3.AutoSize = true;
            this.radioButton_LetterformIntegral3.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformIntegral3.Image")));
            this.radioButton_LetterformIntegral3.Location = new System.Drawing.Point(83, 3);
            this.radioButton_LetterformIntegral3.Name = "radioButton_LetterformIntegral3";
            this.radioButton_LetterformIntegral3.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformIntegral3.TabIndex = 43;
            this.radioButton_LetterformIntegral3.UseVisualStyleBackColor = true;
            // 
            // radioButton_LetterformIntegral1
            // 
            this.radioButton_LetterformIntegral1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformIntegral1.AutoSize = true;
            this.radioButton_LetterformIntegral1.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformIntegral1.Image")));
            this.radioButton_LetterformIntegral1.Location = new System.Drawing.Point(3, 3);
            this.radioButton_LetterformIntegral1.Name = "radioButton_LetterformIntegral1";
            this.radioButton_LetterformIntegral1.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformIntegral1.TabIndex = 41;
            this.radioButton_LetterformIntegral1.UseVisualStyleBackColor = true;
            // 
            // groupBox_LetterformAlphabet
            // 
            this.groupBox_LetterformAlphabet.Controls.Add(this.panel_LetterformY);
            this.groupBox_LetterformAlphabet.Controls.Add(this.panel_LetterformP);
            this.groupBox_LetterformAlphabet.Controls.Add(this.panel_LetterformX);
            this.groupBox_LetterformAlphabet.Controls.Add(this.panel_LetterformK);
            this.groupBox_LetterformAlphabet.Location = new System.Drawing.Point(22, 19);
            this.groupBox_LetterformAlphabet.Name = "groupBox_LetterformAlphabet";
            this.groupBox_LetterformAlphabet.Size = new System.Drawing.Size(366, 69);
            this.groupBox_LetterformAlphabet.TabIndex = 22;
            this.groupBox_LetterformAlphabet.TabStop = false;
            this.groupBox_LetterformAlphabet.Text = "アルファベット";
            // 
            // panel_LetterformY
            // 
            this.panel_LetterformY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_LetterformY.Controls.Add(this.radioButton_LetterformY2);
            this.panel_LetterformY.Controls.Add(this.radioButton_LetterformY1);
            this.panel_LetterformY.Location = new System.Drawing.Point(276, 18);
            this.panel_LetterformY.Name = "panel_LetterformY";
            this.panel_LetterformY.Size = new System.Drawing.Size(84, 44);
            this.panel_LetterformY.TabIndex = 32;
            // 
            // radioButton_LetterformY2
            // 
            this.radioButton_LetterformY2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformY2.AutoSize = true;
            this.radioButton_LetterformY2.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformY2.Image")));
            this.radioButton_LetterformY2.Location = new System.Drawing.Point(43, 3);
            this.radioButton_LetterformY2.Name = "radioButton_LetterformY2";
            this.radioButton_LetterformY2.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformY2.TabIndex = 34;
            this.radioButton_LetterformY2.UseVisualStyleBackColor = true;
            // 
            // radioButton_LetterformY1
            // 
            this.radioButton_LetterformY1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformY1.AutoSize = true;
            this.radioButton_LetterformY1.Checked = true;
            this.radioButton_LetterformY1.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformY1.Image")));
            this.radioButton_LetterformY1.Location = new System.Drawing.Point(3, 3);
            this.radioButton_LetterformY1.Name = "radioButton_LetterformY1";
            this.radioButton_LetterformY1.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformY1.TabIndex = 33;
            this.radioButton_LetterformY1.TabStop = true;
            this.radioButton_LetterformY1.UseVisualStyleBackColor = true;
            // 
            // panel_LetterformP
            // 
            this.panel_LetterformP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_LetterformP.Controls.Add(this.radioButton_LetterformP2);
            this.panel_LetterformP.Controls.Add(this.radioButton_LetterformP1);
            this.panel_LetterformP.Location = new System.Drawing.Point(96, 18);
            this.panel_LetterformP.Name = "panel_LetterformP";
            this.panel_LetterformP.Size = new System.Drawing.Size(84, 44);
            this.panel_LetterformP.TabIndex = 23;
            // 
            // radioButton_LetterformP2
            // 
            this.radioButton_LetterformP2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformP2.AutoSize = true;
            this.radioButton_LetterformP2.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformP2.Image")));
            this.radioButton_LetterformP2.Location = new System.Drawing.Point(43, 3);
            this.radioButton_LetterformP2.Name = "radioButton_LetterformP2";
            this.radioButton_LetterformP2.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformP2.TabIndex = 25;
            this.radioButton_LetterformP2.UseVisualStyleBackColor = true;
            // 
            // radioButton_LetterformP1
            // 
            this.radioButton_LetterformP1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformP1.AutoSize = true;
            this.radioButton_LetterformP1.Checked = true;
            this.radioButton_LetterformP1.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformP1.Image")));
            this.radioButton_LetterformP1.Location = new System.Drawing.Point(3, 3);
            this.radioButton_LetterformP1.Name = "radioButton_LetterformP1";
            this.radioButton_LetterformP1.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformP1.TabIndex = 24;
            this.radioButton_LetterformP1.TabStop = true;
            this.radioButton_LetterformP1.UseVisualStyleBackColor = true;
            // 
            // panel_LetterformX
            // 
            this.panel_LetterformX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_LetterformX.Controls.Add(this.radioButton_LetterformX2);
            this.panel_LetterformX.Controls.Add(this.radioButton_LetterformX1);
            this.panel_LetterformX.Location = new System.Drawing.Point(186, 18);
            this.panel_LetterformX.Name = "panel_LetterformX";
            this.panel_LetterformX.Size = new System.Drawing.Size(84, 44);
            this.panel_LetterformX.TabIndex = 29;
            // 
            // radioButton_LetterformX2
            // 
            this.radioButton_LetterformX2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformX2.AutoSize = true;
            this.radioButton_LetterformX2.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformX2.Image")));
            this.radioButton_LetterformX2.Location = new System.Drawing.Point(43, 3);
            this.radioButton_LetterformX2.Name = "radioButton_LetterformX2";
            this.radioButton_LetterformX2.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformX2.TabIndex = 31;
            this.radioButton_LetterformX2.UseVisualStyleBackColor = true;
            // 
            // radioButton_LetterformX1
            // 
            this.radioButton_LetterformX1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformX1.AutoSize = true;
            this.radioButton_LetterformX1.Checked = true;
            this.radioButton_LetterformX1.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformX1.Image")));
            this.radioButton_LetterformX1.Location = new System.Drawing.Point(3, 3);
            this.radioButton_LetterformX1.Name = "radioButton_LetterformX1";
            this.radioButton_LetterformX1.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformX1.TabIndex = 30;
            this.radioButton_LetterformX1.TabStop = true;
            this.radioButton_LetterformX1.UseVisualStyleBackColor = true;
            // 
            // panel_LetterformK
            // 
            this.panel_LetterformK.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_LetterformK.Controls.Add(this.radioButton_LetterformK2);
            this.panel_LetterformK.Controls.Add(this.radioButton_LetterformK1);
            this.panel_LetterformK.Location = new System.Drawing.Point(6, 18);
            this.panel_LetterformK.Name = "panel_LetterformK";
            this.panel_LetterformK.Size = new System.Drawing.Size(84, 44);
            this.panel_LetterformK.TabIndex = 26;
            // 
            // radioButton_LetterformK2
            // 
            this.radioButton_LetterformK2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformK2.AutoSize = true;
            this.radioButton_LetterformK2.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformK2.Image")));
            this.radioButton_LetterformK2.Location = new System.Drawing.Point(43, 3);
            this.radioButton_LetterformK2.Name = "radioButton_LetterformK2";
            this.radioButton_LetterformK2.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformK2.TabIndex = 28;
            this.radioButton_LetterformK2.UseVisualStyleBackColor = true;
            // 
            // radioButton_LetterformK1
            // 
            this.radioButton_LetterformK1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformK1.AutoSize = true;
            this.radioButton_LetterformK1.Checked = true;
            this.radioButton_LetterformK1.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformK1.Image")));
            this.radioButton_LetterformK1.Location = new System.Drawing.Point(3, 3);
            this.radioButton_LetterformK1.Name = "radioButton_LetterformK1";
            this.radioButton_LetterformK1.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformK1.TabIndex = 27;
            this.radioButton_LetterformK1.TabStop = true;
            this.radioButton_LetterformK1.UseVisualStyleBackColor = true;
            // 
            // groupBox_LetterformSigma
            // 
            this.groupBox_LetterformSigma.Controls.Add(this.panel_LetterformSigma);
            this.groupBox_LetterformSigma.Location = new System.Drawing.Point(22, 94);
            this.groupBox_LetterformSigma.Name = "groupBox_LetterformSigma";
            this.groupBox_LetterformSigma.Size = new System.Drawing.Size(94, 70);
            this.groupBox_LetterformSigma.TabIndex = 35;
            this.groupBox_LetterformSigma.TabStop = false;
            this.groupBox_LetterformSigma.Text = "総和";
            // 
            // panel_LetterformSigma
            // 
            this.panel_LetterformSigma.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_LetterformSigma.Controls.Add(this.radioButton_LetterformSigma2);
            this.panel_LetterformSigma.Controls.Add(this.radioButton_LetterformSigma1);
            this.panel_LetterformSigma.Location = new System.Drawing.Point(6, 18);
            this.panel_LetterformSigma.Name = "panel_LetterformSigma";
            this.panel_LetterformSigma.Size = new System.Drawing.Size(84, 44);
            this.panel_LetterformSigma.TabIndex = 36;
            // 
            // radioButton_LetterformSigma2
            // 
            this.radioButton_LetterformSigma2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformSigma2.AutoSize = true;
            this.radioButton_LetterformSigma2.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformSigma2.Image")));
            this.radioButton_LetterformSigma2.Location = new System.Drawing.Point(43, 3);
            this.radioButton_LetterformSigma2.Name = "radioButton_LetterformSigma2";
            this.radioButton_LetterformSigma2.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformSigma2.TabIndex = 38;
            this.radioButton_LetterformSigma2.UseVisualStyleBackColor = true;
            // 
            // radioButton_LetterformSigma1
            // 
            this.radioButton_LetterformSigma1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_LetterformSigma1.AutoSize = true;
            this.radioButton_LetterformSigma1.Checked = true;
            this.radioButton_LetterformSigma1.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_LetterformSigma1.Image")));
            this.radioButton_LetterformSigma1.Location = new System.Drawing.Point(3, 3);
            this.radioButton_LetterformSigma1.Name = "radioButton_LetterformSigma1";
            this.radioButton_LetterformSigma1.Size = new System.Drawing.Size(34, 34);
            this.radioButton_LetterformSigma1.TabIndex = 37;
            this.radioButton_LetterformSigma1.TabStop = true;
            this.radioButton_LetterformSigma1.UseVisualStyleBackColor = true;
            // 
            // label_LetterformU
            // 
            this.label_LetterformU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_LetterformU.Location = new System.Drawing.Point(46, 2);
            this.label_LetterformU.Name = "label_LetterformU";
            this.label_LetterformU.Size = new System.Drawing.Size(421, 14);
            this.label_LetterformU.TabIndex = 21;
            this.label_LetterformU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_WordMath
            // 
            this.panel_WordMath.Controls.Add(this.label_WordMath);
            this.panel_WordMath.Controls.Add(this.checkBox_WordMath);
            this.panel_WordMath.Controls.Add(this.label_WordMathU);
            this.panel_WordMath.Location = new System.Drawing.Point(3, 62);
            this.panel_WordMath.Name = "panel_WordMath";
            this.panel_WordMath.Size = new System.Drawing.Size(470, 46);
            this.panel_WordMath.TabIndex = 5;
            // 
            // label_WordMath
            // 
            this.label_WordMath.AutoSize = true;
            this.label_WordMath.ForeColor = System.Drawing.Color.Blue;
            this.label_WordMath.Location = new System.Drawing.Point(9, 2);
            this.label_WordMath.Name = "label_WordMath";
            this.label_WordMath.Size = new System.Drawing.Size(114, 12);
            this.label_WordMath.TabIndex = 6;
            this.label_WordMath.Text = "数式ビルダ数式の変換";
            // 
            // checkBox_WordMath
            // 
            this.checkBox_WordMath.AutoSize = true;
            this.checkBox_WordMath.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_WordMath.Location = new System.Drawing.Point(22, 19);
            this.checkBox_WordMath.Name = "checkBox_WordMath";
            this.checkBox_WordMath.Size = new System.Drawing.Size(230, 16);
            this.checkBox_WordMath.TabIndex = 8;
            this.checkBox_WordMath.Text = "数式ビルダで作成された数式を変換する(&W)";
            this.checkBox_WordMath.UseVisualStyleBackColor = false;
            this.checkBox_WordMath.CheckedChanged += new System.EventHandler(this.checkBox_WordMath_CheckedChanged);
            // 
            // label_WordMathU
            // 
            this.label_WordMathU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_WordMathU.Location = new System.Drawing.Point(46, 2);
            this.label_WordMathU.Name = "label_WordMathU";
            this.label_WordMathU.Size = new System.Drawing.Size(421, 14);
            this.label_WordMathU.TabIndex = 7;
            this.label_WordMathU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_ConvertMathChar
            // 
            this.panel_ConvertMathChar.Controls.Add(this.label_ConvertMathChar);
            this.panel_ConvertMathChar.Controls.Add(this.label_ConvertMathCharU);
            this.panel_ConvertMathChar.Controls.Add(this.checkBox_ConvertMathChar);
            this.panel_ConvertMathChar.Location = new System.Drawing.Point(3, 114);
            this.panel_ConvertMathChar.Name = "panel_ConvertMathChar";
            this.panel_ConvertMathChar.Size = new System.Drawing.Size(470, 46);
            this.panel_ConvertMathChar.TabIndex = 9;
            // 
            // label_ConvertMathChar
            // 
            this.label_ConvertMathChar.AutoSize = true;
            this.label_ConvertMathChar.ForeColor = System.Drawing.Color.Blue;
            this.label_ConvertMathChar.Location = new System.Drawing.Point(9, 2);
            this.label_ConvertMathChar.Name = "label_ConvertMathChar";
            this.label_ConvertMathChar.Size = new System.Drawing.Size(111, 12);
            this.label_ConvertMathChar.TabIndex = 10;
            this.label_ConvertMathChar.Text = "本文中英数字の変換";
            // 
            // label_ConvertMathCharU
            // 
            this.label_ConvertMathCharU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ConvertMathCharU.Location = new System.Drawing.Point(46, 2);
            this.label_ConvertMathCharU.Name = "label_ConvertMathCharU";
            this.label_ConvertMathCharU.Size = new System.Drawing.Size(421, 14);
            this.label_ConvertMathCharU.TabIndex = 11;
            this.label_ConvertMathCharU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // checkBox_ConvertMathChar
            // 
            this.checkBox_ConvertMathChar.AutoSize = true;
            this.checkBox_ConvertMathChar.Location = new System.Drawing.Point(22, 19);
            this.checkBox_ConvertMathChar.Name = "checkBox_ConvertMathChar";
            this.checkBox_ConvertMathChar.Size = new System.Drawing.Size(231, 16);
            this.checkBox_ConvertMathChar.TabIndex = 12;
            this.checkBox_ConvertMathChar.Text = "本文中の英数字を数式文字に変換する(&A)";
            this.checkBox_ConvertMathChar.UseVisualStyleBackColor = true;
            // 
            // panel_MathType
            // 
            this.panel_MathType.Controls.Add(this.label_MathType);
            this.panel_MathType.Controls.Add(this.checkBox_Math);
            this.panel_MathType.Controls.Add(this.label_MathTypeU);
            this.panel_MathType.Location = new System.Drawing.Point(3, 10);
            this.panel_MathType.Name = "panel_MathType";
            this.panel_MathType.Size = new System.Drawing.Size(470, 46);
            this.panel_MathType.TabIndex = 1;
            // 
            // label_MathType
            // 
            this.label_MathType.AutoSize = true;
            this.label_MathType.ForeColor = System.Drawing.Color.Blue;
            this.label_MathType.Location = new System.Drawing.Point(9, 2);
            this.label_MathType.Name = "label_MathType";
            this.label_MathType.Size = new System.Drawing.Size(113, 12);
            this.label_MathType.TabIndex = 2;
            this.label_MathType.Text = "MathType数式の変換";
            // 
            // checkBox_Math
            // 
            this.checkBox_Math.AutoSize = true;
            this.checkBox_Math.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_Math.Checked = true;
            this.checkBox_Math.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Math.Location = new System.Drawing.Point(22, 19);
            this.checkBox_Math.Name = "checkBox_Math";
            this.checkBox_Math.Size = new System.Drawing.Size(325, 16);
            this.checkBox_Math.TabIndex = 4;
            this.checkBox_Math.Text = "MathType/Microsoft数式 3.0で作成された数式を変換する(&M)";
            this.checkBox_Math.UseVisualStyleBackColor = false;
            // 
            // label_MathTypeU
            // 
            this.label_MathTypeU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_MathTypeU.Location = new System.Drawing.Point(46, 2);
            this.label_MathTypeU.Name = "label_MathTypeU";
            this.label_MathTypeU.Size = new System.Drawing.Size(421, 14);
            this.label_MathTypeU.TabIndex = 3;
            this.label_MathTypeU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_MathChar
            // 
            this.panel_MathChar.Controls.Add(this.radioButton_MathGRegular);
            this.panel_MathChar.Controls.Add(this.radioButton_MathRegular);
            this.panel_MathChar.Controls.Add(this.radioButton_Type1Math);
            this.panel_MathChar.Controls.Add(this.label_MathChar);
            this.panel_MathChar.Controls.Add(this.label_MathCharU);
            this.panel_MathChar.Controls.Add(this.radioButton_MathLight);
            this.panel_MathChar.Location = new System.Drawing.Point(3, 166);
            this.panel_MathChar.Name = "panel_MathChar";
            this.panel_MathChar.Size = new System.Drawing.Size(470, 44);
            this.panel_MathChar.TabIndex = 13;
            // 
            // radioButton_MathGRegular
            // 
            this.radioButton_MathGRegular.AutoSize = true;
            this.radioButton_MathGRegular.Location = new System.Drawing.Point(173, 19);
            this.radioButton_MathGRegular.Name = "radioButton_MathGRegular";
            this.radioButton_MathGRegular.Size = new System.Drawing.Size(79, 16);
            this.radioButton_MathGRegular.TabIndex = 19;
            this.radioButton_MathGRegular.Text = "数式GR(&G)";
            this.radioButton_MathGRegular.UseVisualStyleBackColor = true;
            // 
            // radioButton_MathRegular
            // 
            this.radioButton_MathRegular.AutoSize = true;
            this.radioButton_MathRegular.Location = new System.Drawing.Point(96, 19);
            this.radioButton_MathRegular.Name = "radioButton_MathRegular";
            this.radioButton_MathRegular.Size = new System.Drawing.Size(71, 16);
            this.radioButton_MathRegular.TabIndex = 17;
            this.radioButton_MathRegular.Text = "数式R(&R)";
            this.radioButton_MathRegular.UseVisualStyleBackColor = true;
            // 
            // radioButton_Type1Math
            // 
            this.radioButton_Type1Math.AutoSize = true;
            this.radioButton_Type1Math.Location = new System.Drawing.Point(258, 19);
            this.radioButton_Type1Math.Name = "radioButton_Type1Math";
            this.radioButton_Type1Math.Size = new System.Drawing.Size(93, 16);
            this.radioButton_Type1Math.TabIndex = 18;
            this.radioButton_Type1Math.Text = "Type1数式(&T)";
            this.radioButton_Type1Math.UseVisualStyleBackColor = true;
            this.radioButton_Type1Math.CheckedChanged += new System.EventHandler(this.radioButton_Type1Math_CheckedChanged);
            // 
            // label_MathChar
            // 
            this.label_MathChar.AutoSize = true;
            this.label_MathChar.ForeColor = System.Drawing.Color.Blue;
            this.label_MathChar.Location = new System.Drawing.Point(9, 2);
            this.label_MathChar.Name = "label_MathChar";
            this.label_MathChar.Size = new System.Drawing.Size(87, 12);
            this.label_MathChar.TabIndex = 14;
            this.label_MathChar.Text = "数式文字の種類";
            // 
            // label_MathCharU
            // 
            this.label_MathCharU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_MathCharU.Location = new System.Drawing.Point(46, 2);
            this.label_MathCharU.Name = "label_MathCharU";
            this.label_MathCharU.Size = new System.Drawing.Size(421, 14);
            this.label_MathCharU.TabIndex = 15;
            this.label_MathCharU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // radioButton_MathLight
            // 
            this.radioButton_MathLight.AutoSize = true;
            this.radioButton_MathLight.Checked = true;
            this.radioButton_MathLight.Location = new System.Drawing.Point(22, 19);
            this.radioButton_MathLight.Name = "radioButton_MathLight";
            this.radioButton_MathLight.Size = new System.Drawing.Size(67, 16);
            this.radioButton_MathLight.TabIndex = 16;
            this.radioButton_MathLight.TabStop = true;
            this.radioButton_MathLight.Text = "数式L(&L)";
            this.radioButton_MathLight.UseVisualStyleBackColor = true;
            // 
            // tabPage_List
            // 
            this.tabPage_List.Controls.Add(this.panel_CellStyle);
            this.tabPage_List.Controls.Add(this.panel_Out);
            this.tabPage_List.Controls.Add(this.panel_NotStore);
            this.tabPage_List.Controls.Add(this.panel_Empty);
            this.tabPage_List.Controls.Add(this.panel_CellSize);
            this.tabPage_List.Location = new System.Drawing.Point(4, 22);
            this.tabPage_List.Name = "tabPage_List";
            this.tabPage_List.Size = new System.Drawing.Size(477, 460);
            this.tabPage_List.TabIndex = 3;
            this.tabPage_List.Text = "表組";
            this.tabPage_List.UseVisualStyleBackColor = true;
            // 
            // panel_CellStyle
            // 
            this.panel_CellStyle.Controls.Add(this.radioButton_EachRow);
            this.panel_CellStyle.Controls.Add(this.radioButton_EachCell);
            this.panel_CellStyle.Controls.Add(this.label_CellStyle);
            this.panel_CellStyle.Controls.Add(this.label_CellStyleU);
            this.panel_CellStyle.Location = new System.Drawing.Point(3, 10);
            this.panel_CellStyle.Name = "panel_CellStyle";
            this.panel_CellStyle.Size = new System.Drawing.Size(470, 45);
            this.panel_CellStyle.TabIndex = 1;
            // 
            // radioButton_EachRow
            // 
            this.radioButton_EachRow.AutoSize = true;
            this.radioButton_EachRow.Location = new System.Drawing.Point(154, 19);
            this.radioButton_EachRow.Name = "radioButton_EachRow";
            this.radioButton_EachRow.Size = new System.Drawing.Size(75, 16);
            this.radioButton_EachRow.TabIndex = 5;
            this.radioButton_EachRow.Text = "列単位(&O)";
            this.radioButton_EachRow.UseVisualStyleBackColor = true;
            // 
            // radioButton_EachCell
            // 
            this.radioButton_EachCell.AutoSize = true;
            this.radioButton_EachCell.Checked = true;
            this.radioButton_EachCell.Location = new System.Drawing.Point(22, 19);
            this.radioButton_EachCell.Name = "radioButton_EachCell";
            this.radioButton_EachCell.Size = new System.Drawing.Size(102, 16);
            this.radioButton_EachCell.TabIndex = 4;
            this.radioButton_EachCell.TabStop = true;
            this.radioButton_EachCell.Text = "セル設定単位(&I)";
            this.radioButton_EachCell.UseVisualStyleBackColor = true;
            // 
            // label_CellStyle
            // 
            this.label_CellStyle.AutoSize = true;
            this.label_CellStyle.ForeColor = System.Drawing.Color.Blue;
            this.label_CellStyle.Location = new System.Drawing.Point(9, 2);
            this.label_CellStyle.Name = "label_CellStyle";
            this.label_CellStyle.Size = new System.Drawing.Size(121, 12);
            this.label_CellStyle.TabIndex = 2;
            this.label_CellStyle.Text = "セル用スタイル生成基準";
            // 
            // label_CellStyleU
            // 
            this.label_CellStyleU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_CellStyleU.Location = new System.Drawing.Point(46, 2);
            this.label_CellStyleU.Name = "label_CellStyleU";
            this.label_CellStyleU.Size = new System.Drawing.Size(421, 14);
            this.label_CellStyleU.TabIndex = 3;
            this.label_CellStyleU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_Out
            // 
            this.panel_Out.Controls.Add(this.checkBox_List);
            this.panel_Out.Controls.Add(this.label_Out);
            this.panel_Out.Controls.Add(this.label_ListB2Doc);
            this.panel_Out.Controls.Add(this.label_OutU);
            this.panel_Out.Controls.Add(this.textBox_ListB2Doc);
            this.panel_Out.Controls.Add(this.button_RefListB2Doc);
            this.panel_Out.Location = new System.Drawing.Point(3, 61);
            this.panel_Out.Name = "panel_Out";
            this.panel_Out.Size = new System.Drawing.Size(470, 85);
            this.panel_Out.TabIndex = 6;
            // 
            // checkBox_List
            // 
            this.checkBox_List.AutoSize = true;
            this.checkBox_List.Location = new System.Drawing.Point(22, 17);
            this.checkBox_List.Name = "checkBox_List";
            this.checkBox_List.Size = new System.Drawing.Size(298, 16);
            this.checkBox_List.TabIndex = 9;
            this.checkBox_List.Text = "表組をマスター文書と別のMC-B2文書にインポートする(&A)";
            this.checkBox_List.UseVisualStyleBackColor = true;
            this.checkBox_List.CheckedChanged += new System.EventHandler(this.checkBox_List_CheckedChanged);
            // 
            // label_Out
            // 
            this.label_Out.AutoSize = true;
            this.label_Out.ForeColor = System.Drawing.Color.Blue;
            this.label_Out.Location = new System.Drawing.Point(9, 2);
            this.label_Out.Name = "label_Out";
            this.label_Out.Size = new System.Drawing.Size(29, 12);
            this.label_Out.TabIndex = 7;
            this.label_Out.Text = "出力";
            // 
            // label_ListB2Doc
            // 
            this.label_ListB2Doc.AutoSize = true;
            this.label_ListB2Doc.Enabled = false;
            this.label_ListB2Doc.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ListB2Doc.Location = new System.Drawing.Point(20, 35);
            this.label_ListB2Doc.Name = "label_ListB2Doc";
            this.label_ListB2Doc.Size = new System.Drawing.Size(141, 12);
            this.label_ListB2Doc.TabIndex = 10;
            this.label_ListB2Doc.Text = "表組用のMC-B2文書名(&F):";
            // 
            // label_OutU
            // 
            this.label_OutU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_OutU.Location = new System.Drawing.Point(46, 2);
            this.label_OutU.Name = "label_OutU";
            this.label_OutU.Size = new System.Drawing.Size(421, 14);
            this.label_OutU.TabIndex = 8;
            this.label_OutU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // textBox_ListB2Doc
            // 
            this.textBox_ListB2Doc.Enabled = false;
            this.textBox_ListB2Doc.Location = new System.Drawing.Point(22, 51);
            this.textBox_ListB2Doc.Name = "textBox_ListB2Doc";
            this.textBox_ListB2Doc.Size = new System.Drawing.Size(380, 19);
            this.textBox_ListB2Doc.TabIndex = 11;
            // 
            // button_RefListB2Doc
            // 
            this.button_RefListB2Doc.Enabled = false;
            this.button_RefListB2Doc.Location = new System.Drawing.Point(407, 49);
            this.button_RefListB2Doc.Name = "button_RefListB2Doc";
            this.button_RefListB2Doc.Size = new System.Drawing.Size(60, 22);
            this.button_RefListB2Doc.TabIndex = 12;
            this.button_RefListB2Doc.Text = "参照(&B)";
            this.button_RefListB2Doc.UseVisualStyleBackColor = true;
            this.button_RefListB2Doc.Click += new System.EventHandler(this.button_RefListB2Doc_Click);
            // 
            // panel_NotStore
            // 
            this.panel_NotStore.Controls.Add(this.checkBox_SpecifyListStyleName);
            this.panel_NotStore.Controls.Add(this.checkBox_ReduceList);
            this.panel_NotStore.Controls.Add(this.label_NotStore);
            this.panel_NotStore.Controls.Add(this.label_NotStoreU);
            this.panel_NotStore.Location = new System.Drawing.Point(3, 304);
            this.panel_NotStore.Name = "panel_NotStore";
            this.panel_NotStore.Size = new System.Drawing.Size(470, 68);
            this.panel_NotStore.TabIndex = 29;
            // 
            // checkBox_SpecifyListStyleName
            // 
            this.checkBox_SpecifyListStyleName.AutoSize = true;
            this.checkBox_SpecifyListStyleName.Location = new System.Drawing.Point(22, 41);
            this.checkBox_SpecifyListStyleName.Name = "checkBox_SpecifyListStyleName";
            this.checkBox_SpecifyListStyleName.Size = new System.Drawing.Size(285, 16);
            this.checkBox_SpecifyListStyleName.TabIndex = 33;
            this.checkBox_SpecifyListStyleName.Text = "コメントで指定されたMC-B2表スタイル名を使用する(&M)";
            this.checkBox_SpecifyListStyleName.UseVisualStyleBackColor = true;
            // 
            // checkBox_ReduceList
            // 
            this.checkBox_ReduceList.AutoSize = true;
            this.checkBox_ReduceList.Checked = true;
            this.checkBox_ReduceList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ReduceList.Location = new System.Drawing.Point(22, 19);
            this.checkBox_ReduceList.Name = "checkBox_ReduceList";
            this.checkBox_ReduceList.Size = new System.Drawing.Size(256, 16);
            this.checkBox_ReduceList.TabIndex = 32;
            this.checkBox_ReduceList.Text = "表組のサイズを版面に納まるサイズに縮小する(&R)";
            this.checkBox_ReduceList.UseVisualStyleBackColor = true;
            // 
            // label_NotStore
            // 
            this.label_NotStore.AutoSize = true;
            this.label_NotStore.ForeColor = System.Drawing.Color.Blue;
            this.label_NotStore.Location = new System.Drawing.Point(9, 2);
            this.label_NotStore.Name = "label_NotStore";
            this.label_NotStore.Size = new System.Drawing.Size(36, 12);
            this.label_NotStore.TabIndex = 30;
            this.label_NotStore.Text = "その他";
            // 
            // label_NotStoreU
            // 
            this.label_NotStoreU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_NotStoreU.Location = new System.Drawing.Point(46, 2);
            this.label_NotStoreU.Name = "label_NotStoreU";
            this.label_NotStoreU.Size = new System.Drawing.Size(421, 14);
            this.label_NotStoreU.TabIndex = 31;
            this.label_NotStoreU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_Empty
            // 
            this.panel_Empty.Controls.Add(this.domainUpDownUnit_EmptySize);
            this.panel_Empty.Controls.Add(this.radioButton_WordEmpty);
            this.panel_Empty.Controls.Add(this.radioButton_EmptySize);
            this.panel_Empty.Controls.Add(this.radioButton_NoEmpty);
            this.panel_Empty.Controls.Add(this.radioButton_OneEmpty);
            this.panel_Empty.Controls.Add(this.radioButton_QuarterEmpty);
            this.panel_Empty.Controls.Add(this.radioButton_HalfEmpty);
            this.panel_Empty.Controls.Add(this.label_Empty);
            this.panel_Empty.Controls.Add(this.label_EmptyU);
            this.panel_Empty.Location = new System.Drawing.Point(3, 228);
            this.panel_Empty.Name = "panel_Empty";
            this.panel_Empty.Size = new System.Drawing.Size(470, 70);
            this.panel_Empty.TabIndex = 19;
            // 
            // domainUpDownUnit_EmptySize
            // 
            this.domainUpDownUnit_EmptySize.AddUnit = "pt";
            this.domainUpDownUnit_EmptySize.DefaultValue = 10.5;
            this.domainUpDownUnit_EmptySize.Enabled = false;
            this.domainUpDownUnit_EmptySize.ErrorMessage = "サイズが正しく入力されていません。";
            this.domainUpDownUnit_EmptySize.IgnoreCase = true;
            this.domainUpDownUnit_EmptySize.Increment = 1;
            this.domainUpDownUnit_EmptySize.Location = new System.Drawing.Point(116, 41);
            this.domainUpDownUnit_EmptySize.Maximum = 10000;
            this.domainUpDownUnit_EmptySize.Minimum = 0;
            this.domainUpDownUnit_EmptySize.Name = "domainUpDownUnit_EmptySize";
            this.domainUpDownUnit_EmptySize.PermitUnit = ((System.Collections.Generic.List<string>)(resources.GetObject("domainUpDownUnit_EmptySize.PermitUnit")));
            this.domainUpDownUnit_EmptySize.Size = new System.Drawing.Size(97, 19);
            this.domainUpDownUnit_EmptySize.SpaceNum = 1;
            this.domainUpDownUnit_EmptySize.TabIndex = 28;
            this.domainUpDownUnit_EmptySize.Text = "10.5 pt";
            this.domainUpDownUnit_EmptySize.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownUnit_EmptySize_Validating);
            // 
            // radioButton_WordEmpty
            // 
            this.radioButton_WordEmpty.AutoSize = true;
            this.radioButton_WordEmpty.Location = new System.Drawing.Point(291, 19);
            this.radioButton_WordEmpty.Name = "radioButton_WordEmpty";
            this.radioButton_WordEmpty.Size = new System.Drawing.Size(140, 16);
            this.radioButton_WordEmpty.TabIndex = 26;
            this.radioButton_WordEmpty.Text = "Word文書中のサイズ(&W)";
            this.radioButton_WordEmpty.UseVisualStyleBackColor = true;
            // 
            // radioButton_EmptySize
            // 
            this.radioButton_EmptySize.AutoSize = true;
            this.radioButton_EmptySize.Location = new System.Drawing.Point(22, 41);
            this.radioButton_EmptySize.Name = "radioButton_EmptySize";
            this.radioButton_EmptySize.Size = new System.Drawing.Size(93, 16);
            this.radioButton_EmptySize.TabIndex = 27;
            this.radioButton_EmptySize.Text = "サイズ指定(&P):";
            this.radioButton_EmptySize.UseVisualStyleBackColor = true;
            this.radioButton_EmptySize.CheckedChanged += new System.EventHandler(this.radioButton_EmptySize_CheckedChanged);
            // 
            // radioButton_NoEmpty
            // 
            this.radioButton_NoEmpty.AutoSize = true;
            this.radioButton_NoEmpty.Checked = true;
            this.radioButton_NoEmpty.Location = new System.Drawing.Point(22, 19);
            this.radioButton_NoEmpty.Name = "radioButton_NoEmpty";
            this.radioButton_NoEmpty.Size = new System.Drawing.Size(58, 16);
            this.radioButton_NoEmpty.TabIndex = 22;
            this.radioButton_NoEmpty.TabStop = true;
            this.radioButton_NoEmpty.Text = "なし(&N)";
            this.radioButton_NoEmpty.UseVisualStyleBackColor = true;
            // 
            // radioButton_OneEmpty
            // 
            this.radioButton_OneEmpty.AutoSize = true;
            this.radioButton_OneEmpty.Location = new System.Drawing.Point(223, 19);
            this.radioButton_OneEmpty.Name = "radioButton_OneEmpty";
            this.radioButton_OneEmpty.Size = new System.Drawing.Size(62, 16);
            this.radioButton_OneEmpty.TabIndex = 25;
            this.radioButton_OneEmpty.Text = "全角(&E)";
            this.radioButton_OneEmpty.UseVisualStyleBackColor = true;
            // 
            // radioButton_QuarterEmpty
            // 
            this.radioButton_QuarterEmpty.AutoSize = true;
            this.radioButton_QuarterEmpty.Location = new System.Drawing.Point(154, 19);
            this.radioButton_QuarterEmpty.Name = "radioButton_QuarterEmpty";
            this.radioButton_QuarterEmpty.Size = new System.Drawing.Size(63, 16);
            this.radioButton_QuarterEmpty.TabIndex = 24;
            this.radioButton_QuarterEmpty.Text = "四分(&Q)";
            this.radioButton_QuarterEmpty.UseVisualStyleBackColor = true;
            // 
            // radioButton_HalfEmpty
            // 
            this.radioButton_HalfEmpty.AutoSize = true;
            this.radioButton_HalfEmpty.Location = new System.Drawing.Point(86, 19);
            this.radioButton_HalfEmpty.Name = "radioButton_HalfEmpty";
            this.radioButton_HalfEmpty.Size = new System.Drawing.Size(62, 16);
            this.radioButton_HalfEmpty.TabIndex = 23;
            this.radioButton_HalfEmpty.Text = "二分(&T)";
            this.radioButton_HalfEmpty.UseVisualStyleBackColor = true;
            // 
            // label_Empty
            // 
            this.label_Empty.AutoSize = true;
            this.label_Empty.ForeColor = System.Drawing.Color.Blue;
            this.label_Empty.Location = new System.Drawing.Point(9, 2);
            this.label_Empty.Name = "label_Empty";
            this.label_Empty.Size = new System.Drawing.Size(168, 12);
            this.label_Empty.TabIndex = 20;
            this.label_Empty.Text = "罫線と文字のアキ（セル内の配置）";
            // 
            // label_EmptyU
            // 
            this.label_EmptyU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_EmptyU.Location = new System.Drawing.Point(46, 2);
            this.label_EmptyU.Name = "label_EmptyU";
            this.label_EmptyU.Size = new System.Drawing.Size(421, 14);
            this.label_EmptyU.TabIndex = 21;
            this.label_EmptyU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_CellSize
            // 
            this.panel_CellSize.Controls.Add(this.domainUpDownUnit_RefCharSize);
            this.panel_CellSize.Controls.Add(this.label_RefCharSize);
            this.panel_CellSize.Controls.Add(this.checkBox_ToCharNum);
            this.panel_CellSize.Controls.Add(this.label_CellSize);
            this.panel_CellSize.Controls.Add(this.label_CellSizeU);
            this.panel_CellSize.Location = new System.Drawing.Point(3, 152);
            this.panel_CellSize.Name = "panel_CellSize";
            this.panel_CellSize.Size = new System.Drawing.Size(470, 70);
            this.panel_CellSize.TabIndex = 13;
            // 
            // domainUpDownUnit_RefCharSize
            // 
            this.domainUpDownUnit_RefCharSize.AddUnit = "pt";
            this.domainUpDownUnit_RefCharSize.DefaultValue = 10.5;
            this.domainUpDownUnit_RefCharSize.Enabled = false;
            this.domainUpDownUnit_RefCharSize.ErrorMessage = "文字サイズが正しく入力されていません。";
            this.domainUpDownUnit_RefCharSize.IgnoreCase = true;
            this.domainUpDownUnit_RefCharSize.Increment = 1;
            this.domainUpDownUnit_RefCharSize.Location = new System.Drawing.Point(147, 41);
            this.domainUpDownUnit_RefCharSize.Maximum = 10000;
            this.domainUpDownUnit_RefCharSize.Minimum = 0;
            this.domainUpDownUnit_RefCharSize.Name = "domainUpDownUnit_RefCharSize";
            this.domainUpDownUnit_RefCharSize.PermitUnit = ((System.Collections.Generic.List<string>)(resources.GetObject("domainUpDownUnit_RefCharSize.PermitUnit")));
            this.domainUpDownUnit_RefCharSize.Size = new System.Drawing.Size(97, 19);
            this.domainUpDownUnit_RefCharSize.SpaceNum = 1;
            this.domainUpDownUnit_RefCharSize.TabIndex = 18;
            this.domainUpDownUnit_RefCharSize.Text = "10.5 pt";
            this.domainUpDownUnit_RefCharSize.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownUnit_RefCharSize_Validating);
            // 
            // label_RefCharSize
            // 
            this.label_RefCharSize.AutoSize = true;
            this.label_RefCharSize.Enabled = false;
            this.label_RefCharSize.Location = new System.Drawing.Point(20, 43);
            this.label_RefCharSize.Name = "label_RefCharSize";
            this.label_RefCharSize.Size = new System.Drawing.Size(126, 12);
            this.label_RefCharSize.TabIndex = 17;
            this.label_RefCharSize.Text = "基準となる文字サイズ(&S):";
            // 
            // checkBox_ToCharNum
            // 
            this.checkBox_ToCharNum.AutoSize = true;
            this.checkBox_ToCharNum.Location = new System.Drawing.Point(22, 19);
            this.checkBox_ToCharNum.Name = "checkBox_ToCharNum";
            this.checkBox_ToCharNum.Size = new System.Drawing.Size(294, 16);
            this.checkBox_ToCharNum.TabIndex = 16;
            this.checkBox_ToCharNum.Text = "指定文字サイズを基準にしてセル幅を字数に変換する(&C)";
            this.checkBox_ToCharNum.UseVisualStyleBackColor = true;
            this.checkBox_ToCharNum.CheckedChanged += new System.EventHandler(this.checkBox_ToCharNum_CheckedChanged);
            // 
            // label_CellSize
            // 
            this.label_CellSize.AutoSize = true;
            this.label_CellSize.ForeColor = System.Drawing.Color.Blue;
            this.label_CellSize.Location = new System.Drawing.Point(9, 2);
            this.label_CellSize.Name = "label_CellSize";
            this.label_CellSize.Size = new System.Drawing.Size(54, 12);
            this.label_CellSize.TabIndex = 14;
            this.label_CellSize.Text = "セルサイズ";
            // 
            // label_CellSizeU
            // 
            this.label_CellSizeU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_CellSizeU.Location = new System.Drawing.Point(46, 2);
            this.label_CellSizeU.Name = "label_CellSizeU";
            this.label_CellSizeU.Size = new System.Drawing.Size(421, 14);
            this.label_CellSizeU.TabIndex = 15;
            this.label_CellSizeU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // tabPage_Figure
            // 
            this.tabPage_Figure.Controls.Add(this.panel_NotStoreFigure);
            this.tabPage_Figure.Controls.Add(this.panel_FigureFile);
            this.tabPage_Figure.Controls.Add(this.panel_ImpFigure);
            this.tabPage_Figure.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Figure.Name = "tabPage_Figure";
            this.tabPage_Figure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Figure.Size = new System.Drawing.Size(477, 460);
            this.tabPage_Figure.TabIndex = 6;
            this.tabPage_Figure.Text = "図表";
            this.tabPage_Figure.UseVisualStyleBackColor = true;
            // 
            // panel_NotStoreFigure
            // 
            this.panel_NotStoreFigure.Controls.Add(this.domainUpDownUnit_ReduceFigure);
            this.panel_NotStoreFigure.Controls.Add(this.checkBox_ExtMaterial);
            this.panel_NotStoreFigure.Controls.Add(this.label_ReduceFigure);
            this.panel_NotStoreFigure.Controls.Add(this.checkBox_ReduceFigure);
            this.panel_NotStoreFigure.Controls.Add(this.label_NotStoreFigure);
            this.panel_NotStoreFigure.Controls.Add(this.label_NotStoreFigureU);
            this.panel_NotStoreFigure.Location = new System.Drawing.Point(3, 148);
            this.panel_NotStoreFigure.Name = "panel_NotStoreFigure";
            this.panel_NotStoreFigure.Size = new System.Drawing.Size(470, 82);
            this.panel_NotStoreFigure.TabIndex = 12;
            // 
            // domainUpDownUnit_ReduceFigure
            // 
            this.domainUpDownUnit_ReduceFigure.AddUnit = "pt";
            this.domainUpDownUnit_ReduceFigure.DefaultValue = 590;
            this.domainUpDownUnit_ReduceFigure.Enabled = false;
            this.domainUpDownUnit_ReduceFigure.ErrorMessage = "サイズが正しく入力されていません。";
            this.domainUpDownUnit_ReduceFigure.IgnoreCase = true;
            this.domainUpDownUnit_ReduceFigure.Increment = 1;
            this.domainUpDownUnit_ReduceFigure.Location = new System.Drawing.Point(77, 36);
            this.domainUpDownUnit_ReduceFigure.Maximum = 10000;
            this.domainUpDownUnit_ReduceFigure.Minimum = 0;
            this.domainUpDownUnit_ReduceFigure.Name = "domainUpDownUnit_ReduceFigure";
            this.domainUpDownUnit_ReduceFigure.PermitUnit = ((System.Collections.Generic.List<string>)(resources.GetObject("domainUpDownUnit_ReduceFigure.PermitUnit")));
            this.domainUpDownUnit_ReduceFigure.Size = new System.Drawing.Size(97, 19);
            this.domainUpDownUnit_ReduceFigure.SpaceNum = 1;
            this.domainUpDownUnit_ReduceFigure.TabIndex = 17;
            this.domainUpDownUnit_ReduceFigure.Text = "590 pt";
            this.domainUpDownUnit_ReduceFigure.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownUnit_ReduceFigure_Validating);
            // 
            // checkBox_ExtMaterial
            // 
            this.checkBox_ExtMaterial.AutoSize = true;
            this.checkBox_ExtMaterial.Location = new System.Drawing.Point(22, 61);
            this.checkBox_ExtMaterial.Name = "checkBox_ExtMaterial";
            this.checkBox_ExtMaterial.Size = new System.Drawing.Size(88, 16);
            this.checkBox_ExtMaterial.TabIndex = 18;
            this.checkBox_ExtMaterial.Text = "素材抽出(&O)";
            this.checkBox_ExtMaterial.UseVisualStyleBackColor = true;
            // 
            // label_ReduceFigure
            // 
            this.label_ReduceFigure.AutoSize = true;
            this.label_ReduceFigure.Enabled = false;
            this.label_ReduceFigure.Location = new System.Drawing.Point(20, 38);
            this.label_ReduceFigure.Name = "label_ReduceFigure";
            this.label_ReduceFigure.Size = new System.Drawing.Size(51, 12);
            this.label_ReduceFigure.TabIndex = 16;
            this.label_ReduceFigure.Text = "サイズ(&S):";
            // 
            // checkBox_ReduceFigure
            // 
            this.checkBox_ReduceFigure.AutoSize = true;
            this.checkBox_ReduceFigure.Location = new System.Drawing.Point(22, 19);
            this.checkBox_ReduceFigure.Name = "checkBox_ReduceFigure";
            this.checkBox_ReduceFigure.Size = new System.Drawing.Size(288, 16);
            this.checkBox_ReduceFigure.TabIndex = 15;
            this.checkBox_ReduceFigure.Text = "インラインオブジェクトのサイズを指定サイズに縮小する(&R)";
            this.checkBox_ReduceFigure.UseVisualStyleBackColor = true;
            this.checkBox_ReduceFigure.CheckedChanged += new System.EventHandler(this.checkBox_ReduceFigure_CheckedChanged);
            // 
            // label_NotStoreFigure
            // 
            this.label_NotStoreFigure.AutoSize = true;
            this.label_NotStoreFigure.ForeColor = System.Drawing.Color.Blue;
            this.label_NotStoreFigure.Location = new System.Drawing.Point(9, 2);
            this.label_NotStoreFigure.Name = "label_NotStoreFigure";
            this.label_NotStoreFigure.Size = new System.Drawing.Size(36, 12);
            this.label_NotStoreFigure.TabIndex = 13;
            this.label_NotStoreFigure.Text = "その他";
            // 
            // label_NotStoreFigureU
            // 
            this.label_NotStoreFigureU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_NotStoreFigureU.Location = new System.Drawing.Point(46, 2);
            this.label_NotStoreFigureU.Name = "label_NotStoreFigureU";
            this.label_NotStoreFigureU.Size = new System.Drawing.Size(421, 14);
            this.label_NotStoreFigureU.TabIndex = 14;
            this.label_NotStoreFigureU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // panel_FigureFile
            // 
            this.panel_FigureFile.Controls.Add(this.label_FigureFile);
            this.panel_FigureFile.Controls.Add(this.button_RefFigureDir);
            this.panel_FigureFile.Controls.Add(this.textBox_FigureDir);
            this.panel_FigureFile.Controls.Add(this.label_FigureDir);
            this.panel_FigureFile.Controls.Add(this.label_FigureFileU);
            this.panel_FigureFile.Controls.Add(this.checkBox_AltText);
            this.panel_FigureFile.Location = new System.Drawing.Point(3, 58);
            this.panel_FigureFile.Name = "panel_FigureFile";
            this.panel_FigureFile.Size = new System.Drawing.Size(470, 84);
            this.panel_FigureFile.TabIndex = 5;
            // 
            // label_FigureFile
            // 
            this.label_FigureFile.AutoSize = true;
            this.label_FigureFile.ForeColor = System.Drawing.Color.Blue;
            this.label_FigureFile.Location = new System.Drawing.Point(9, 2);
            this.label_FigureFile.Name = "label_FigureFile";
            this.label_FigureFile.Size = new System.Drawing.Size(97, 12);
            this.label_FigureFile.TabIndex = 6;
            this.label_FigureFile.Text = "画像ファイルの指定";
            // 
            // button_RefFigureDir
            // 
            this.button_RefFigureDir.Enabled = false;
            this.button_RefFigureDir.Location = new System.Drawing.Point(407, 52);
            this.button_RefFigureDir.Name = "button_RefFigureDir";
            this.button_RefFigureDir.Size = new System.Drawing.Size(60, 22);
            this.button_RefFigureDir.TabIndex = 11;
            this.button_RefFigureDir.Text = "参照(&B)";
            this.button_RefFigureDir.UseVisualStyleBackColor = true;
            this.button_RefFigureDir.Click += new System.EventHandler(this.button_RefFigureDir_Click);
            // 
            // textBox_FigureDir
            // 
            this.textBox_FigureDir.AcceptsReturn = true;
            this.textBox_FigureDir.Enabled = false;
            this.textBox_FigureDir.Location = new System.Drawing.Point(22, 54);
            this.textBox_FigureDir.Name = "textBox_FigureDir";
            this.textBox_FigureDir.Size = new System.Drawing.Size(380, 19);
            this.textBox_FigureDir.TabIndex = 10;
            // 
            // label_FigureDir
            // 
            this.label_FigureDir.AutoSize = true;
            this.label_FigureDir.Enabled = false;
            this.label_FigureDir.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_FigureDir.Location = new System.Drawing.Point(20, 38);
            this.label_FigureDir.Name = "label_FigureDir";
            this.label_FigureDir.Size = new System.Drawing.Size(94, 12);
            this.label_FigureDir.TabIndex = 9;
            this.label_FigureDir.Text = "画像フォルダ名(&D):";
            // 
            // label_FigureFileU
            // 
            this.label_FigureFileU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_FigureFileU.Location = new System.Drawing.Point(46, 2);
            this.label_FigureFileU.Name = "label_FigureFileU";
            this.label_FigureFileU.Size = new System.Drawing.Size(421, 14);
            this.label_FigureFileU.TabIndex = 7;
            this.label_FigureFileU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // checkBox_AltText
            // 
            this.checkBox_AltText.AutoSize = true;
            this.checkBox_AltText.Location = new System.Drawing.Point(22, 19);
            this.checkBox_AltText.Name = "checkBox_AltText";
            this.checkBox_AltText.Size = new System.Drawing.Size(402, 16);
            this.checkBox_AltText.TabIndex = 8;
            this.checkBox_AltText.Text = "代替テキストに入力されたファイルをインラインオブジェクトの画像として使用する(&A)";
            this.checkBox_AltText.UseVisualStyleBackColor = true;
            this.checkBox_AltText.CheckedChanged += new System.EventHandler(this.checkBox_AltText_CheckedChanged);
            // 
            // panel_ImpFigure
            // 
            this.panel_ImpFigure.Controls.Add(this.checkBox_Figure);
            this.panel_ImpFigure.Controls.Add(this.label_ImpFigure);
            this.panel_ImpFigure.Controls.Add(this.label_ImpFigureU);
            this.panel_ImpFigure.Location = new System.Drawing.Point(3, 10);
            this.panel_ImpFigure.Name = "panel_ImpFigure";
            this.panel_ImpFigure.Size = new System.Drawing.Size(470, 42);
            this.panel_ImpFigure.TabIndex = 1;
            // 
            // checkBox_Figure
            // 
            this.checkBox_Figure.AutoSize = true;
            this.checkBox_Figure.Checked = true;
            this.checkBox_Figure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Figure.Location = new System.Drawing.Point(22, 19);
            this.checkBox_Figure.Name = "checkBox_Figure";
            this.checkBox_Figure.Size = new System.Drawing.Size(290, 16);
            this.checkBox_Figure.TabIndex = 4;
            this.checkBox_Figure.Text = "Word文書中の図表をインラインオブジェクトに変換する(&F)";
            this.checkBox_Figure.UseVisualStyleBackColor = true;
            // 
            // label_ImpFigure
            // 
            this.label_ImpFigure.AutoSize = true;
            this.label_ImpFigure.ForeColor = System.Drawing.Color.Blue;
            this.label_ImpFigure.Location = new System.Drawing.Point(9, 2);
            this.label_ImpFigure.Name = "label_ImpFigure";
            this.label_ImpFigure.Size = new System.Drawing.Size(63, 12);
            this.label_ImpFigure.TabIndex = 2;
            this.label_ImpFigure.Text = "図表の変換";
            // 
            // label_ImpFigureU
            // 
            this.label_ImpFigureU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_ImpFigureU.Location = new System.Drawing.Point(46, 2);
            this.label_ImpFigureU.Name = "label_ImpFigureU";
            this.label_ImpFigureU.Size = new System.Drawing.Size(421, 14);
            this.label_ImpFigureU.TabIndex = 3;
            this.label_ImpFigureU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(250, 504);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.CausesValidation = false;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(331, 504);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Enabled = false;
            this.buttonApply.Location = new System.Drawing.Point(412, 504);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 3;
            this.buttonApply.Text = "適用";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // label_Comment
            // 
            this.label_Comment.AutoSize = true;
            this.label_Comment.ForeColor = System.Drawing.Color.Blue;
            this.label_Comment.Location = new System.Drawing.Point(9, 2);
            this.label_Comment.Name = "label_Comment";
            this.label_Comment.Size = new System.Drawing.Size(38, 12);
            this.label_Comment.TabIndex = 13;
            this.label_Comment.Text = "コメント";
            // 
            // label_CommentU
            // 
            this.label_CommentU.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label_CommentU.Location = new System.Drawing.Point(42, 2);
            this.label_CommentU.Name = "label_CommentU";
            this.label_CommentU.Size = new System.Drawing.Size(424, 14);
            this.label_CommentU.TabIndex = 14;
            this.label_CommentU.Text = "―――――――――――――――――――――――――――――――――――――――――――――";
            // 
            // fbd_FigureDir
            // 
            this.fbd_FigureDir.Description = "図表フォルダの指定";
            // 
            // ofd_WordRepTable
            // 
            this.ofd_WordRepTable.Filter = "テキスト ファイル (*.txt)|*.txt;|すべてのファイル (*.*)|*.*";
            this.ofd_WordRepTable.Multiselect = true;
            this.ofd_WordRepTable.RestoreDirectory = true;
            this.ofd_WordRepTable.Title = "変換テーブルの指定";
            // 
            // FormOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 539);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.tabControl_Option);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オプション";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOption_FormClosing);
            this.tabControl_Option.ResumeLayout(false);
            this.tabPage_Output.ResumeLayout(false);
            this.panel_Comment.ResumeLayout(false);
            this.panel_Comment.PerformLayout();
            this.panel_ProcText.ResumeLayout(false);
            this.panel_ProcText.PerformLayout();
            this.contextMenu_WordRepTable.ResumeLayout(false);
            this.panel_ImportUnit.ResumeLayout(false);
            this.panel_ImportUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CharDecimal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LenDecimal)).EndInit();
            this.tabPage_Style.ResumeLayout(false);
            this.panel_ImpMStyle.ResumeLayout(false);
            this.panel_ImpMStyle.PerformLayout();
            this.panel_ImpLStyle.ResumeLayout(false);
            this.panel_ImpLStyle.PerformLayout();
            this.panel_ImpHStyle.ResumeLayout(false);
            this.panel_ImpHStyle.PerformLayout();
            this.panel_ImpCStyle.ResumeLayout(false);
            this.panel_ImpCStyle.PerformLayout();
            this.panel_ImpPStyle.ResumeLayout(false);
            this.panel_ImpPStyle.PerformLayout();
            this.tabPage_Char.ResumeLayout(false);
            this.panel_BoldItalic.ResumeLayout(false);
            this.panel_BoldItalic.PerformLayout();
            this.panel_Slant.ResumeLayout(false);
            this.panel_Slant.PerformLayout();
            this.panel_Font.ResumeLayout(false);
            this.panel_Font.PerformLayout();
            this.panel_Size.ResumeLayout(false);
            this.panel_Size.PerformLayout();
            this.panel_Bold.ResumeLayout(false);
            this.panel_Bold.PerformLayout();
            this.tabPage_Func.ResumeLayout(false);
            this.panel_Paragraph.ResumeLayout(false);
            this.panel_Paragraph.PerformLayout();
            this.panel_Others.ResumeLayout(false);
            this.panel_Others.PerformLayout();
            this.panel_Note.ResumeLayout(false);
            this.panel_Note.PerformLayout();
            this.panel_Contents.ResumeLayout(false);
            this.panel_Contents.PerformLayout();
            this.panel_CharDecorate.ResumeLayout(false);
            this.panel_CharDecorate.PerformLayout();
            this.tabPage_Math.ResumeLayout(false);
            this.panel_Letterform.ResumeLayout(false);
            this.panel_Letterform.PerformLayout();
            this.groupBox_LetterformIntegral.ResumeLayout(false);
            this.panel_LetterformIntegral.ResumeLayout(false);
            this.panel_LetterformIntegral.PerformLayout();
            this.groupBox_LetterformAlphabet.ResumeLayout(false);
            this.panel_LetterformY.ResumeLayout(false);
            this.panel_LetterformY.PerformLayout();
            this.panel_LetterformP.ResumeLayout(false);
            this.panel_LetterformP.PerformLayout();
            this.panel_LetterformX.ResumeLayout(false);
            this.panel_LetterformX.PerformLayout();
            this.panel_LetterformK.ResumeLayout(false);
            this.panel_LetterformK.PerformLayout();
            this.groupBox_LetterformSigma.ResumeLayout(false);
            this.panel_LetterformSigma.ResumeLayout(false);
            this.panel_LetterformSigma.PerformLayout();
            this.panel_WordMath.ResumeLayout(false);
            this.panel_WordMath.PerformLayout();
            this.panel_ConvertMathChar.ResumeLayout(false);
            this.panel_ConvertMathChar.PerformLayout();
            this.panel_MathType.ResumeLayout(false);
            this.panel_MathType.PerformLayout();
            this.panel_MathChar.ResumeLayout(false);
            this.panel_MathChar.PerformLayout();
            this.tabPage_List.ResumeLayout(false);
            this.panel_CellStyle.ResumeLayout(false);
            this.panel_CellStyle.PerformLayout();
            this.panel_Out.ResumeLayout(false);
            this.panel_Out.PerformLayout();
            this.panel_NotStore.ResumeLayout(false);
            this.panel_NotStore.PerformLayout();
            this.panel_Empty.ResumeLayout(false);
            this.panel_Empty.PerformLayout();
            this.panel_CellSize.ResumeLayout(false);
            this.panel_CellSize.PerformLayout();
            this.tabPage_Figure.ResumeLayout(false);
            this.panel_NotStoreFigure.ResumeLayout(false);
            this.panel_NotStoreFigure.PerformLayout();
            this.panel_FigureFile.ResumeLayout(false);
            this.panel_FigureFile.PerformLayout();
            this.panel_ImpFigure.ResumeLayout(false);
            this.panel_ImpFigure.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
