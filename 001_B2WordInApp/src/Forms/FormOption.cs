/*
 * Edits one OptionSetting through the controls of an options window. The constructor first fills
 * the font combo boxes. It then copies a saved setting into the controls through ReStore, or
 * creates a fresh default setting, and adds units and tooltips. Only at the end does it hook every
 * input control to ControlValueChanged, so loading values never counts as a user edit. After that,
 * any change appends " *" to the title and enables the apply button. Store copies the controls
 * back into the same OptionSetting section by section, in the order ReStore reads them, and
 * removes the marker.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace B2WordInApp.Forms
{
    public partial class FormOption
    {
        #region プロパティ
        /// <summary>
        /// One file dialog is kept for the whole form instead of being created per browse, so its
        /// RestoreDirectory flag set in the constructor applies to every use.
        /// </summary>
        private OpenFileDialog _ofd = new OpenFileDialog();
        /// <summary>
        /// Supplies the system font names for the two Latin font combo boxes; its list is read only
        /// after CreateFontList has been called in SetFontComboColumns.
        /// </summary>
        private CaldaRa.Font.FontInfoMan _fontInfo = new CaldaRa.Font.FontInfoMan();
        /// <summary>
        /// Starts as an empty list but is replaced by the constructor argument before any combo box
        /// reads it.
        /// </summary>
        private List<string> _B2FontList = new List<string>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="setting">設定情報</param>
        /// <param name="B2FontList">和文（SJIS）フォントの一覧</param>
        public FormOption(CaldaRa.Setting.Option.OptionSetting setting,
            List<string> B2FontList)
        {
            // The order below matters: controls must exist, and the font combos must be filled,
            // before ReStore selects items in them. The value-changed handlers are attached only
            // after every programmatic assignment.
            InitializeComponent();
            // While this flag is true, ControlValueChanged returns at once, so setup work cannot
            // mark the window as modified.
            _initDispFlag = true;
            // The list must not be null: SetFontComboColumns calls ToArray on it to fill three
            // combo boxes.
            _B2FontList = B2FontList;
            // With RestoreDirectory set, the dialog puts the process's current directory back
            // after it closes, so browsing for a file does not change how relative paths resolve
            // elsewhere.
            _ofd.RestoreDirectory = true;
            // Loads the two initial directory paths from EnvironmentSetting.Instance into this
            // form's fields; SaveProperty writes them back.
            ReadProperty();
            //コントロールのちらつき防止
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            //コンボボックスの初期表示
            comboBox_LenUnit.SelectedIndex = 1;
            // Index 1 in both unit combos is only the starting choice; when a saved setting
            // exists, ReStoreGeneralSetting overwrites both from the stored SizeUnit values.
            comboBox_CharUnit.SelectedIndex = 1;
             // フォント関係のコンボボックスの基本列を設定
            SetFontComboColumns();
            //保存されている設定があるかどうか
            if (setting != null)
            {
                // SetFontComboColumns has already run at this point, which ReStoreCharacterSetting
                // relies on when it looks saved font names up in the combo Items and selects the
                // (指定なし) entry.
                _setting = setting;
                ReStore();
            }
            else
            {
                // Without a saved setting the controls keep their designer states and the defaults
                // chosen above, while _setting gets a freshly initialised object for Store to
                // write into.
                _setting = new CaldaRa.Setting.Option.OptionSetting();
                _setting.Init();
            }
            //**単位**
            //角度
            domainUpDownUnit_SlantAngle.PermitUnit.Add("度");
            // The angle boxes get 度 as their only unit, the same suffix that
            // ReStoreCharacterSetting appends when it writes an angle. The three size boxes below
            // each get the four units pt, Q, mm and in.
            domainUpDownUnit_ItalicAngle.PermitUnit.Add("度");
            domainUpDownUnit_BoldSlantAngle.PermitUnit.Add("度");
            domainUpDownUnit_BoldItalicAngle.PermitUnit.Add("度");
            //サイズ
            domainUpDownUnit_RefCharSize.PermitUnit.AddRange(new string[] { "pt", "Q", "mm", "in" });
            domainUpDownUnit_EmptySize.PermitUnit.AddRange(new string[] { "pt", "Q", "mm", "in" });
            domainUpDownUnit_ReduceFigure.PermitUnit.AddRange(new string[] { "pt", "Q", "mm", "in" });
            //
            toolTip_LetterformSigma1.SetToolTip(radioButton_LetterformSigma1, "等倍総和");
            // Each of the two sigma and four integral letterform radio buttons gets a short hover
            // label; the integral labels follow the same 1 to 4 order that StoreFunctionSetting
            // maps to Normal, Bold, NormalUpright and BoldUpright.
            toolTip_LetterformSigma2.SetToolTip(radioButton_LetterformSigma2, "拡大総和");
            toolTip_LetterformIntegral1.SetToolTip(radioButton_LetterformIntegral1, "等倍斜体積分");
            toolTip_LetterformIntegral2.SetToolTip(radioButton_LetterformIntegral2, "拡大斜体積分");
            toolTip_LetterformIntegral3.SetToolTip(radioButton_LetterformIntegral3, "等倍正体積分");
            toolTip_LetterformIntegral4.SetToolTip(radioButton_LetterformIntegral4, "拡大正体積分");
            //値変更イベントを取得する
            RelateValueChangeEvent(Controls);
            // Clearing the flag last means every event raised from here on comes from the user, so
            // from now on any change marks the title and enables apply.
            _initDispFlag = false;
        }
        #endregion

        #region コントロールの初期設定
        /// <summary>
        /// フォントのコンボボックスの項目を設定
        /// </summary>
        private void SetFontComboColumns()
        {
            // CreateFontList must run before NotSjisFontList is read further down; the B2 list
            // needs no such step because the caller passes it in ready.
            _fontInfo.CreateFontList();
            //太字・和文フォント:渡された和文（SJIS）フォント
            foreach (ComboBox combo in new ComboBox[] { comboBox_BoldFont, comboBox_SlantFont, comboBox_BoldSlantFont })
            {
                // Index 0 of every font combo is the (指定なし) placeholder, which the Store methods
                // turn into an empty font name and the ReStore methods select again when the
                // stored name is empty.
                combo.Items.Add("(指定なし)");
                // The bold, slant and bold-slant font choices come only from the font list the
                // caller passed in.
                combo.Items.AddRange(_B2FontList.ToArray());
                combo.SelectedIndex = 0;
            }
            //欧文フォント:SJIS に無いシステムのフォント
            foreach (ComboBox combo in new ComboBox[] { comboBox_ItalicFont, comboBox_BoldItalicFont })
            {
                combo.Items.Add("(指定なし)");
                // The italic and bold-italic choices come from the system font list of _fontInfo,
                // so these two combos can offer names that the other three lack.
                combo.Items.AddRange(_fontInfo.NotSjisFontList.ToArray());
                // Starting on the placeholder means a setting stored without touching these boxes
                // gets an empty font name rather than the first real font.
                combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 値変更イベントを子コントロールまで関連付ける
        /// </summary>
        /// <param name="controls">コントロールの一覧</param>
        private void RelateValueChangeEvent(Control.ControlCollection controls)
        {
            // Walks the whole control tree depth first, so inputs placed inside group boxes,
            // panels or tab pages are hooked as well as the form's direct children.
            foreach (Control control in controls)
            {
                // Check boxes and radio buttons report through CheckedChanged. Switching a radio
                // group raises it twice, once for the button that clears and once for the one that
                // sets; that is harmless because the handler does the same thing every time.
                if (control is CheckBox)
                {
                    ((CheckBox)control).CheckedChanged += ControlValueChanged;
                }
                else if (control is RadioButton)
                {
                    ((RadioButton)control).CheckedChanged += ControlValueChanged;
                }
                else if (control is NumericUpDown)
                {
                    ((NumericUpDown)control).ValueChanged += ControlValueChanged;
                }
                else if ((control is TextBox) || (control is ComboBox) || (control is DomainUpDown))
                {
                    // Text boxes, combo boxes and domain up-downs are watched through TextChanged,
                    // so typing and picking a list entry both count as a change.
                    control.TextChanged += ControlValueChanged;
                }
                // The recursion runs for every control, matched or not, because a container is not
                // one of the watched types but may hold watched inputs.
                RelateValueChangeEvent(control.Controls);
            }
        }

        /// <summary>
        /// 値が変更されたら変更マークを付けて適用ボタンを有効にする
        /// </summary>
        private void ControlValueChanged(object sender, EventArgs e)
        {
            // Set during the constructor, so values loaded from the saved setting do not mark the
            // window as modified.
            if (_initDispFlag)
            {
                return;
            }
            // The marker is added once only: a title "Option" becomes "Option *", and further
            // edits leave it as it is.
            if (!Text.EndsWith(" *"))
            {
                Text += " *";
            }
            // Any edit after setup enables the apply button; nothing in Store changes Enabled
            // back.
            buttonApply.Enabled = true;
        }
        #endregion

        #region プロパティ読み込み/保存処理
        /// <summary>
        /// プロパティ読み込み
        /// </summary>
        private void ReadProperty()
        {
            //脚注一太郎文章の初期ディレクトリパス
            _footNoteB2InitialDirectory = CaldaRa.EnvironmentSetting.Instance.FootNoteB2InitialDirectory;
            //リスト一太郎文章の初期ディレクトリパス
            _listB2InitialDirectory = CaldaRa.EnvironmentSetting.Instance.ListB2InitialDirectory;
        }
        /// <summary>
        /// プロパティ保存
        /// </summary>
        private void SaveProperty()
        {
            //脚注一太郎文章の初期ディレクトリパスの保存
            CaldaRa.EnvironmentSetting.Instance.FootNoteB2InitialDirectory =
                _footNoteB2InitialDirectory;
            //リスト一太郎文章の初期ディレクトリパスの保存
            CaldaRa.EnvironmentSetting.Instance.ListB2InitialDirectory =
                _listB2InitialDirectory;
        }
        #endregion

        #region 設定情報の登録/再登録処理
        /// <summary>
        /// 一般/スタイル/文字/機能/リスト設定を登録
        /// </summary>
        private void Store()
        {
            // The five sections are written in the same order ReStore reads them. Each Store
            // method overwrites only the fields it assigns, so a field left unassigned in a branch
            // keeps its earlier value.
            StoreGeneralSetting(_setting.GeneralSetting);
            StoreStyleSetting(_setting.StyleSetting);
            StoreCharacterSetting(_setting.CharacterSetting);
            StoreFunctionSetting(_setting.FunctionSetting);
            StoreListSetting(_setting.ListSetting);
            //設定が変更されたことを表すマークを取り除く
            if (Text.EndsWith(" *"))
            {
                // Replace removes every " *" in the title, not just the last one; for a title
                // "Option *" the result is "Option".
                Text = Text.Replace(" *", "");
            }
        }

        /// <summary>
        /// 一般設定を登録
        /// </summary>
        /// <param name="setting">一般設定</param>
        private void StoreGeneralSetting(CaldaRa.Setting.Option.GeneralSetting setting)
        {
            // The combo index is cast straight to SizeUnit, so the item order in both unit combos
            // has to match the enum's numeric values; ReStoreGeneralSetting relies on the same
            // mapping in reverse.
            setting.LenUnit = (CaldaRa.Configuration.SizeUnit)comboBox_LenUnit.SelectedIndex;
            setting.CharUnit = (CaldaRa.Configuration.SizeUnit)comboBox_CharUnit.SelectedIndex;
            setting.LenDecimalNum = (int)numericUpDown_LenDecimal.Value;
            setting.CharDecimalNum = (int)numericUpDown_CharDecimal.Value;
            setting.IsOutComment = checkBox_OutComment.Checked;
            setting.IsCleanUpTag = checkBox_CleanUpTag.Checked;
            //語句置換表
            setting.WordRep = checkBox_WordRep.Checked;
            setting.WordRepMultiLine = checkBox_WordRepMulitLine.Checked;
            // The stored list is rebuilt from scratch on each Store, so it mirrors the list view
            // exactly, in display order, and becomes empty when the view has no rows.
            setting.WordRepTableList.Clear();
            foreach (ListViewItem item in listView_WordRepTable.Items)
            {
                // Only the second column of each row is kept. Every row therefore needs at least
                // two subitems, or indexing SubItems[1] throws ArgumentOutOfRangeException.
                setting.WordRepTableList.Add(item.SubItems[1].Text);
            }
        }

        /// <summary>
        /// スタイル設定を登録
        /// </summary>
        /// <param name="setting">スタイル設定</param>
        private void StoreStyleSetting(CaldaRa.Setting.Option.StyleSetting setting)
        {
            #region 見出しスタイル
            // The None branch catches every state other than All or NameOnly, so it also applies
            // when no button of the group is checked; ReStoreStyleSetting maps None back to
            // radioButton_HStyleNo.
            if (radioButton_HStyleAll.Checked)
            {
                setting.ImportHeadingStyleMode = CaldaRa.Configuration.ImportStyleMode.All;
            }
            else if (radioButton_HStyleName.Checked)
            {
                setting.ImportHeadingStyleMode = CaldaRa.Configuration.ImportStyleMode.NameOnly;
            }
            else
            {
                setting.ImportHeadingStyleMode = CaldaRa.Configuration.ImportStyleMode.None;
            }
            // The check box state is copied straight into the setting; the if/else form gives the
            // same result as a direct assignment.
            if (checkBox_HStyleOverWrite.Checked)
            {
                setting.OverWriteHeadingStyle = true;
            }
            else
            {
                setting.OverWriteHeadingStyle = false;
            }
            //見出しマクロ出力
            if (checkBox_HeadingMacro.Checked)
            {
                setting.IsOutHeadingMacro = true;
            }
            else
            {
                setting.IsOutHeadingMacro = false;
            }
            #endregion
            #region 本文スタイル
            // The paragraph and character style groups below follow the same three-way rule as the
            // heading group: All, NameOnly, or None as the fallback.
            if (radioButton_PStyleAll.Checked)
            {
                setting.ImportParaStyleMode = CaldaRa.Configuration.ImportStyleMode.All;
            }
            else if (radioButton_PStyleName.Checked)
            {
                setting.ImportParaStyleMode = CaldaRa.Configuration.ImportStyleMode.NameOnly;
            }
            else
            {
                setting.ImportParaStyleMode = CaldaRa.Configuration.ImportStyleMode.None;
            }
            if (checkBox_PStyleOverWrite.Checked)
            {
                setting.OverWriteParaStyle = true;
            }
            else
            {
                setting.OverWriteParaStyle = false;
            }
            #endregion
            #region 文字スタイル
            if (radioButton_CStyleAll.Checked)
            {
                setting.ImportCharStyleMode = CaldaRa.Configuration.ImportStyleMode.All;
            }
            else if (radioButton_CStyleName.Checked)
            {
                setting.ImportCharStyleMode = CaldaRa.Configuration.ImportStyleMode.NameOnly;
            }
            else
            {
                setting.ImportCharStyleMode = CaldaRa.Configuration.ImportStyleMode.None;
            }
            if (checkBox_CStyleOverWrite.Checked)
            {
                setting.OverWriteCharStyle = true;
            }
            else
            {
                setting.OverWriteCharStyle = false;
            }
            #endregion
            #region リストスタイルの上書き
            // The list and macro style flags have no import mode, only the overwrite switch.
            if (checkBox_LStyleOverWrite.Checked)
            {
                setting.OverWriteListStyle = true;
            }
            else
            {
                setting.OverWriteListStyle = false;
            }
            #endregion
            #region マクロスタイルの上書き
            if (checkBox_MStyleOverWrite.Checked)
            {
                setting.OverWriteMacroStyle = true;
            }
            else
            {
                setting.OverWriteMacroStyle = false;
            }
            #endregion
        }

        /// <summary>
        /// 文字設定を登録
        /// </summary>
        /// <param name="setting">文字設定</param>
        private void StoreCharacterSetting(CaldaRa.Setting.Option.CharacterSetting setting)
        {
            #region フォント/サイズ設定
            // If neither radio button in a pair is checked, ImportFontMode or ImportCharSizeMode
            // keeps the value it already had in the setting.
            if (radioButton_WordFont.Checked)
            {
                setting.ImportFontMode = CaldaRa.Configuration.ImportCharMode.BaseOnWord;
            }
            else if (radioButton_B2Font.Checked)
            {
                setting.ImportFontMode = CaldaRa.Configuration.ImportCharMode.BaseOnB2Master;
            }
            if (radioButton_WordSize.Checked)
            {
                setting.ImportCharSizeMode = CaldaRa.Configuration.ImportCharMode.BaseOnWord;
            }
            else if (radioButton_B2Size.Checked)
            {
                setting.ImportCharSizeMode = CaldaRa.Configuration.ImportCharMode.BaseOnB2Master;
            }
            #endregion
            #region 強調テキスト
            //置換
            setting.ReplaceBoldFont = checkBox_Bold.Checked;
            //フォント:ComboBox.SelectedItem がnullの時は Textプロパティを使用する必要あり
            if (comboBox_BoldFont.SelectedItem != null)
            {
                // A non-null SelectedItem means an entry from the list was picked. Items are plain
                // strings, so the cast is valid, and the placeholder is stored as an empty name.
                if ((string)comboBox_BoldFont.SelectedItem != "(指定なし)")
                {
                    setting.BoldFontName = comboBox_BoldFont.SelectedItem.ToString();
                }
                else
                {
                    setting.BoldFontName = "";
                }
            }
            else
            {
                // A null SelectedItem means the text does not belong to a list entry, as when
                // ReStoreCharacterSetting shows a saved name missing from the list. The typed text
                // is then stored exactly as written, and an empty box stores an empty name.
                setting.BoldFontName = comboBox_BoldFont.Text;
            }
            #endregion
            #region 斜体強調テキスト
            // 置換
            setting.ReplaceSlantFont = checkBox_Slant.Checked;
            // フォント
            if (comboBox_SlantFont.SelectedItem != null)
            {
                if ((string)comboBox_SlantFont.SelectedItem != "(指定なし)")
                {
                    setting.SlantFontName = comboBox_SlantFont.SelectedItem.ToString();
                }
                else
                {
                    setting.SlantFontName = "";
                }
            }
            else
            {
                setting.SlantFontName = comboBox_SlantFont.Text;
            }
            // 角度
            string[] angleStrs = CaldaRa.Utils.StringUtil.DivideNumberString(
                CaldaRa.Utils.StringUtil.ToLowerNumberString(domainUpDownUnit_SlantAngle.Text));
            // The angle text is passed through the two StringUtil helpers, and only element 0 of
            // the result is parsed. A null or empty result, or text that double.TryParse rejects,
            // stores 0 instead of failing.
            double angle;
            if ((angleStrs != null) && (angleStrs.Length > 0))
            {
                // TryParse uses the current culture, the same culture ToString uses when
                // ReStoreCharacterSetting writes the angle, so a saved 12.5 that came back as
                // "12.5 度" is read back as 12.5 on the same machine.
                if (double.TryParse(angleStrs[0], out angle))
                {
                    setting.SlantFontAngle = angle;
                }
                else
                {
                    setting.SlantFontAngle = 0;
                }
            }
            else
            {
                setting.SlantFontAngle = 0;
            }
            #endregion
            #region 斜体テキスト
            //フォント:ComboBox.SelectedItem がnullの時は Textプロパティを使用する必要あり
            if (comboBox_ItalicFont.SelectedItem != null)
            {
                // The italic combo holds system fonts rather than the B2 list, but the rules are
                // the same: a picked entry, the placeholder mapped to an empty name, or free text.
                if ((string)comboBox_ItalicFont.SelectedItem != "(指定なし)")
                {
                    setting.ItalicFontName = comboBox_ItalicFont.SelectedItem.ToString();
                }
                else
                {
                    setting.ItalicFontName = "";
                }
            }
            else
            {
                setting.ItalicFontName = comboBox_ItalicFont.Text;
            }
            //角度
            string[] angleStr = CaldaRa.Utils.StringUtil.DivideNumberString(
                CaldaRa.Utils.StringUtil.ToLowerNumberString(domainUpDownUnit_ItalicAngle.Text));
            // Same parsing and fallback to 0 as the slant angle above, applied to the italic angle
            // box.
            if ((angleStr != null) && (angleStr.Length > 0))
            {
                double angleV;
                if (double.TryParse(angleStr[0], out angleV))
                {
                    setting.ItalicFontAngle = angleV;
                }
                else
                {
                    setting.ItalicFontAngle = 0;
                }
            }
            else
            {
                setting.ItalicFontAngle = 0;
            }
            //他の修飾属性が適用されていない区間すべて
            setting.ItalicAttr = checkBox_ItalicAttr.Checked;
            #endregion
            #region 強調斜体テキスト
            //置換
            setting.ReplaceBoldItalicFont = checkBox_BoldItalic.Checked;
            //フォント:ComboBox.SelectedItem がnullの時は Textプロパティを使用する必要あり
            if (comboBox_BoldSlantFont.SelectedItem != null)
            {
                // The bold-slant font uses the B2 font list, and the bold-italic font further down
                // uses the system list. Each has its own angle box parsed the same way.
                if ((string)comboBox_BoldSlantFont.SelectedItem != "(指定なし)")
                {
                    setting.BoldSlantFontName = comboBox_BoldSlantFont.SelectedItem.ToString();
                }
                else
                {
                    setting.BoldSlantFontName = "";
                }
            }
            else
            {
                setting.BoldSlantFontName = comboBox_BoldSlantFont.Text;
            }
            //角度
            string[] angleStr1 = CaldaRa.Utils.StringUtil.DivideNumberString(
                CaldaRa.Utils.StringUtil.ToLowerNumberString(domainUpDownUnit_BoldSlantAngle.Text));
            if ((angleStr1 != null) && (angleStr1.Length > 0))
            {
                double angleV1;
                if (double.TryParse(angleStr1[0], out angleV1))
                {
                    setting.BoldSlantFontAngle = angleV1;
                }
                else
                {
                    setting.BoldSlantFontAngle = 0;
                }
            }
            else
            {
                setting.BoldSlantFontAngle = 0;
            }
            //強調斜体フォント:ComboBox.SelectedItem がnullの時は Textプロパティを使用する必要あり
            if (comboBox_BoldItalicFont.SelectedItem != null)
            {
                if ((string)comboBox_BoldItalicFont.SelectedItem != "(指定なし)")
                {
                    setting.BoldItalicFontName = comboBox_BoldItalicFont.SelectedItem.ToString();
                }
                else
                {
                    setting.BoldItalicFontName = "";
                }
            }
            else
            {
                setting.BoldItalicFontName = comboBox_BoldItalicFont.Text;
            }
            //角度
            string[] angleStr2 = CaldaRa.Utils.StringUtil.DivideNumberString(
                CaldaRa.Utils.StringUtil.ToLowerNumberString(domainUpDownUnit_BoldItalicAngle.Text));
            // The bold-italic angle falls back to 0 under the same three cases: null result, empty
            // result, or a failed parse.
            if ((angleStr2 != null) && (angleStr2.Length > 0))
            {
                double angleV2;
                if (double.TryParse(angleStr2[0], out angleV2))
                {
                    setting.BoldItalicFontAngle = angleV2;
                }
                else
                {
                    setting.BoldItalicFontAngle = 0;
                }
            }
            else
            {
                setting.BoldItalicFontAngle = 0;
            }
            //他の修飾属性が適用されていない区間すべて
            setting.BoldItalicAttr = checkBox_BoldItalicAttr.Checked;
            #endregion
        }

        /// <summary>
        /// 機能設定を登録
        /// </summary>
        /// <param name="setting">機能設定</param>
        private void StoreFunctionSetting(CaldaRa.Setting.Option.FunctionSetting setting)
        {
            #region 文字修飾
            // Each text and paragraph decoration flag is a plain copy of one check box;
            // ReStoreFunctionSetting assigns the same pairs in reverse.
            setting.FontColor = checkBox_Color.Checked;
            setting.Ruby = checkBox_Ruby.Checked;
            setting.UnderLine = checkBox_Uline.Checked;
            setting.DenialLine = checkBox_Cline.Checked;
            setting.Sup = checkBox_Sup.Checked;
            setting.Sub = checkBox_Sub.Checked;
            #endregion
            #region 段落修飾
            setting.CharInterval = checkBox_CharInterval.Checked;
            setting.CharWidth = checkBox_CharWidth.Checked;
            setting.TextAlign = checkBox_TextAlign.Checked;
            setting.Margin = checkBox_Margin.Checked;
            setting.CharIndent = checkBox_CharIndent.Checked;
            setting.LineHeight = checkBox_LineHeight.Checked;
            #endregion
            #region その他
            setting.Contents = checkBox_Contents.Checked;
            setting.Index = checkBox_Index.Checked;
            setting.IndexField = checkBox_IndexField.Checked;
            setting.FigureContents = checkBox_CContents.Checked;
            setting.Caption = checkBox_Caption.Checked;
            setting.CrackNote = checkBox_Note.Checked;
            //注
            setting.FootNoteCommand = checkBox_FootNoteCommand.Checked;
            setting.ImpFootNoteAnother = checkBox_FootNote.Checked;
            // The footnote document path and the figure directory are stored as typed, with no
            // check that the path exists.
            setting.FootNoteB2Doc = textBox_FootNoteB2Doc.Text;
            //図表
            setting.Figure = checkBox_Figure.Checked;
            setting.AltTextFigure = checkBox_AltText.Checked;
            setting.FigureDir = textBox_FigureDir.Text;
            setting.ReduceFigure = checkBox_ReduceFigure.Checked;
            // The reduce size is kept as the box's raw text, unit included, and is not parsed
            // here; RefCharSize and EmptySize in StoreListSetting are treated the same way.
            setting.ReduceFigureSize = domainUpDownUnit_ReduceFigure.Text;
            //外部教材
            setting.ExtMaterial = checkBox_ExtMaterial.Checked;
            //数式
            setting.Math = checkBox_Math.Checked;
            setting.WordMath = checkBox_WordMath.Checked;
            // Type1 is the fallback when none of the first three buttons is checked.
            // ReStoreFunctionSetting checks radioButton_Type1Math for any value other than the
            // first three, so the round trip stays consistent.
            if (radioButton_MathLight.Checked)
            {
                setting.MathKind = CaldaRa.Configuration.B2MathKind.OpenTypeLight;
            }
            else if (radioButton_MathRegular.Checked)
            {
                setting.MathKind = CaldaRa.Configuration.B2MathKind.OpenTypeRegular;
            }
            else if (radioButton_MathGRegular.Checked)
            {
                setting.MathKind = CaldaRa.Configuration.B2MathKind.OpenTypeGRegular;
            }
            else
            {
                setting.MathKind = CaldaRa.Configuration.B2MathKind.Type1;
            }
            setting.ConvertMathChar = checkBox_ConvertMathChar.Checked;
            // Each letterform pair is stored as a two-way choice. Any state other than the first
            // button gives Mathematical or Large.
            if (radioButton_LetterformK1.Checked)
            {
                setting.LetterformK = CaldaRa.B2MathAlphabetType.Latin;
            }
            else
            {
                setting.LetterformK = CaldaRa.B2MathAlphabetType.Mathematical;
            }
            if (radioButton_LetterformP1.Checked)
            {
                setting.LetterformP = CaldaRa.B2MathAlphabetType.Latin;
            }
            else
            {
                setting.LetterformP = CaldaRa.B2MathAlphabetType.Mathematical;
            }
            if (radioButton_LetterformX1.Checked)
            {
                setting.LetterformX = CaldaRa.B2MathAlphabetType.Latin;
            }
            else
            {
                setting.LetterformX = CaldaRa.B2MathAlphabetType.Mathematical;
            }
            if (radioButton_LetterformY1.Checked)
            {
                setting.LetterformY = CaldaRa.B2MathAlphabetType.Latin;
            }
            else
            {
                setting.LetterformY = CaldaRa.B2MathAlphabetType.Mathematical;
            }
            if (radioButton_LetterformSigma1.Checked)
            {
                setting.LetterformSigma = CaldaRa.B2MathSigmaType.Normal;
            }
            else
            {
                setting.LetterformSigma = CaldaRa.B2MathSigmaType.Large;
            }
            // Four-way choice: buttons 1 to 3 map to Normal, Bold and NormalUpright, and any other
            // state, including button 4, gives BoldUpright.
            if (radioButton_LetterformIntegral1.Checked)
            {
                setting.LetterformIntegral = CaldaRa.B2MathIntegralType.Normal;
            }
            else if (radioButton_LetterformIntegral2.Checked)
            {
                setting.LetterformIntegral = CaldaRa.B2MathIntegralType.Bold;
            }
            else if (radioButton_LetterformIntegral3.Checked)
            {
                setting.LetterformIntegral = CaldaRa.B2MathIntegralType.NormalUpright;
            }
            else
            {
                setting.LetterformIntegral = CaldaRa.B2MathIntegralType.BoldUpright;
            }
            // Comment is the last field of the function section; ReStoreFunctionSetting also
            // restores it last.
            setting.Comment = checkBox_Comment.Checked;
            #endregion
        }

        /// <summary>
        /// リスト設定を登録
        /// </summary>
        /// <param name="setting">リスト設定</param>
        private void StoreListSetting(CaldaRa.Setting.Option.ListSetting setting)
        {
            // If neither button is checked, StyleUnit keeps the value it already had.
            if (radioButton_EachCell.Checked)
            {
                setting.StyleUnit = CaldaRa.Configuration.ListCellStyleUnit.Cell;
            }
            else if (radioButton_EachRow.Checked)
            {
                setting.StyleUnit = CaldaRa.Configuration.ListCellStyleUnit.Row;
            }
            setting.ImpListAnother = checkBox_List.Checked;
            setting.ListB2Doc = textBox_ListB2Doc.Text;
            //セルサイズを行数に換算する
            setting.CellSizeToNum = checkBox_ToCharNum.Checked;
            setting.RefCharSize = domainUpDownUnit_RefCharSize.Text;
            //行数の端数
            if (radioButton_NoEmpty.Checked)
            {
                // Six-way choice with no fallback: when none of the buttons is checked, Empty
                // keeps the value it already had.
                setting.Empty = CaldaRa.Configuration.ListEmpty.None;
            }
            else if (radioButton_HalfEmpty.Checked)
            {
                setting.Empty = CaldaRa.Configuration.ListEmpty.Half;
            }
            else if (radioButton_QuarterEmpty.Checked)
            {
                setting.Empty = CaldaRa.Configuration.ListEmpty.Quarter;
            }
            else if (radioButton_OneEmpty.Checked)
            {
                setting.Empty = CaldaRa.Configuration.ListEmpty.One;
            }
            else if (radioButton_WordEmpty.Checked)
            {
                setting.Empty = CaldaRa.Configuration.ListEmpty.BaseOnWord;
            }
            else if (radioButton_EmptySize.Checked)
            {
                setting.Empty = CaldaRa.Configuration.ListEmpty.Size;
            }
            // The size text is saved whatever remainder mode is chosen, so it survives switching
            // away from Size and back.
            setting.EmptySize = domainUpDownUnit_EmptySize.Text;
            setting.ReduceList = checkBox_ReduceList.Checked;
            setting.SpecifyListStyleName = checkBox_SpecifyListStyleName.Checked;
        }

        /// <summary>
        /// 保持していた設定を基にコントロールを設定
        /// </summary>
        private void ReStore()
        {
            // Called only from the constructor, before the change handlers are attached, and after
            // SetFontComboColumns so that the font lookups find their items.
            ReStoreGeneralSetting(_setting.GeneralSetting);
            ReStoreStyleSetting(_setting.StyleSetting);
            ReStoreCharacterSetting(_setting.CharacterSetting);
            ReStoreFunctionSetting(_setting.FunctionSetting);
            ReStoreListSetting(_setting.ListSetting);
        }

        /// <summary>
        /// リスト設定を基にコントロールを設定
        /// </summary>
        /// <param name="setting">リスト設定</param>
        private void ReStoreListSetting(CaldaRa.Setting.Option.ListSetting setting)
        {
            // A StyleUnit other than Cell or Row matches no case and leaves both radio buttons in
            // their designer state.
            switch (setting.StyleUnit)
            {
                case CaldaRa.Configuration.ListCellStyleUnit.Cell:
                    radioButton_EachCell.Checked = true;
                    break;
                case CaldaRa.Configuration.ListCellStyleUnit.Row:
                    radioButton_EachRow.Checked = true;
                    break;
            }
            checkBox_List.Checked = setting.ImpListAnother;
            textBox_ListB2Doc.Text = setting.ListB2Doc;
            //セルサイズを行数に換算する
            checkBox_ToCharNum.Checked = setting.CellSizeToNum;
            // The saved size text goes back into the box unchanged, so whatever StoreListSetting
            // read from the box comes back the same.
            domainUpDownUnit_RefCharSize.Text = setting.RefCharSize;
            //行数の端数
            switch (setting.Empty)
            {
                // Each of the six ListEmpty values selects its own button; any other value leaves
                // the group in its designer state.
                case CaldaRa.Configuration.ListEmpty.None:
                    radioButton_NoEmpty.Checked = true;
                    break;
                case CaldaRa.Configuration.ListEmpty.Half:
                    radioButton_HalfEmpty.Checked = true;
                    break;
                case CaldaRa.Configuration.ListEmpty.Quarter:
                    radioButton_QuarterEmpty.Checked = true;
                    break;
                case CaldaRa.Configuration.ListEmpty.One:
                    radioButton_OneEmpty.Checked = true;
                    break;
                case CaldaRa.Configuration.ListEmpty.BaseOnWord:
                    radioButton_WordEmpty.Checked = true;
                    break;
                case CaldaRa.Configuration.ListEmpty.Size:
                    radioButton_EmptySize.Checked = true;
                    break;
            }
            domainUpDownUnit_EmptySize.Text = setting.EmptySize;
            checkBox_ReduceList.Checked = setting.ReduceList;
            checkBox_SpecifyListStyleName.Checked = setting.SpecifyListStyleName;
        }

        /// <summary>
        /// 一般設定を基にコントロールを設定
        /// </summary>
        /// <param name="setting">一般設定</param>
        private void ReStoreGeneralSetting(CaldaRa.Setting.Option.GeneralSetting setting)
        {
            // The stored enum is cast back to an index. A value outside the combo's item range
            // would make the SelectedIndex setter throw ArgumentOutOfRangeException.
            comboBox_LenUnit.SelectedIndex = (int)setting.LenUnit;
            comboBox_CharUnit.SelectedIndex = (int)setting.CharUnit;
            numericUpDown_LenDecimal.Value = setting.LenDecimalNum;
            // 上限を 3 に
            numericUpDown_LenDecimal.Maximum = 3;
            numericUpDown_CharDecimal.Value = setting.CharDecimalNum;
            numericUpDown_CharDecimal.Maximum = 3;
            checkBox_OutComment.Checked = setting.IsOutComment;
            checkBox_CleanUpTag.Checked = setting.IsCleanUpTag;
            //語句置換表
            checkBox_WordRep.Checked = setting.WordRep;
            checkBox_WordRepMulitLine.Checked = setting.WordRepMultiLine;
            //登録されている時だけ
            if (setting.WordRepTableList.Count > 0)
            {
                // The list view is filled only when the saved table has entries; with an empty
                // table it stays as the designer left it.
                AddListItem(setting.WordRepTableList, false);
            }
        }

        /// <summary>
        /// スタイル設定を基にコントロールを設定
        /// </summary>
        /// <param name="setting">スタイル設定</param>
        private void ReStoreStyleSetting(CaldaRa.Setting.Option.StyleSetting setting)
        {
            #region 見出しスタイル
            // Each import mode selects one of three buttons. A mode not listed leaves the group in
            // its designer state, which StoreStyleSetting would then read back as whatever button
            // is checked, or as None.
            switch (setting.ImportHeadingStyleMode)
            {
                case CaldaRa.Configuration.ImportStyleMode.All:
                    radioButton_HStyleAll.Checked = true;
                    break;
                case CaldaRa.Configuration.ImportStyleMode.NameOnly:
                    radioButton_HStyleName.Checked = true;
                    break;
                case CaldaRa.Configuration.ImportStyleMode.None:
                    radioButton_HStyleNo.Checked = true;
                    break;
            }
            // Copied straight from the setting; the same direct pattern repeats for every
            // overwrite flag in this method.
            if (setting.OverWriteHeadingStyle)
            {
                checkBox_HStyleOverWrite.Checked = true;
            }
            else
            {
                checkBox_HStyleOverWrite.Checked = false;
            }
            //見出しマクロの出力
            if (setting.IsOutHeadingMacro)
            {
                checkBox_HeadingMacro.Checked = true;
            }
            else
            {
                checkBox_HeadingMacro.Checked = false;
            }
            #endregion
            #region 本文スタイル
            switch (setting.ImportParaStyleMode)
            {
                case CaldaRa.Configuration.ImportStyleMode.All:
                    radioButton_PStyleAll.Checked = true;
                    break;
                case CaldaRa.Configuration.ImportStyleMode.NameOnly:
                    radioButton_PStyleName.Checked = true;
                    break;
                case CaldaRa.Configuration.ImportStyleMode.None:
                    radioButton_PStyleNo.Checked = true;
                    break;
            }
            if (setting.OverWriteParaStyle)
            {
                checkBox_PStyleOverWrite.Checked = true;
            }
            else
            {
                checkBox_PStyleOverWrite.Checked = false;
            }
            #endregion
            #region 文字スタイル
            switch (setting.ImportCharStyleMode)
            {
                case CaldaRa.Configuration.ImportStyleMode.All:
                    radioButton_CStyleAll.Checked = true;
                    break;
                case CaldaRa.Configuration.ImportStyleMode.NameOnly:
                    radioButton_CStyleName.Checked = true;
                    break;
                case CaldaRa.Configuration.ImportStyleMode.None:
                    radioButton_CStyleNo.Checked = true;
                    break;
            }
            if (setting.OverWriteCharStyle)
            {
                checkBox_CStyleOverWrite.Checked = true;
            }
            else
            {
                checkBox_CStyleOverWrite.Checked = false;
            }
            #endregion
            #region リストスタイルの上書き
            if (setting.OverWriteListStyle)
            {
                checkBox_LStyleOverWrite.Checked = true;
            }
            else
            {
                checkBox_LStyleOverWrite.Checked = false;
            }
            #endregion
            #region マクロスタイルの上書き
            if (setting.OverWriteMacroStyle)
            {
                checkBox_MStyleOverWrite.Checked = true;
            }
            else
            {
                checkBox_MStyleOverWrite.Checked = false;
            }
            #endregion
        }

        /// <summary>
        /// 文字設定を基にコントロールを設定
        /// </summary>
        /// <param name="setting">文字設定</param>
        private void ReStoreCharacterSetting(CaldaRa.Setting.Option.CharacterSetting setting)
        {
            #region フォント/サイズ設定
            // A mode other than BaseOnWord or BaseOnB2Master leaves both font radio buttons as they were.
            switch (setting.ImportFontMode)
            {
                case CaldaRa.Configuration.ImportCharMode.BaseOnWord:
                    radioButton_WordFont.Checked = true;
                    break;
                case CaldaRa.Configuration.ImportCharMode.BaseOnB2Master:
                    radioButton_B2Font.Checked = true;
                    break;
            }
            switch (setting.ImportCharSizeMode)
            {
                case CaldaRa.Configuration.ImportCharMode.BaseOnWord:
                    radioButton_WordSize.Checked = true;
                    break;
                case CaldaRa.Configuration.ImportCharMode.BaseOnB2Master:
                    radioButton_B2Size.Checked = true;
                    break;
            }
            #endregion
            #region 強調テキスト
            //置換
            checkBox_Bold.Checked = setting.ReplaceBoldFont;
            //フォント
            if (!String.IsNullOrEmpty(setting.BoldFontName))
            {
                // Contains compares the saved name with the string items exactly. A name in the
                // list is selected. Otherwise SelectedItem is set to null to clear the placeholder
                // chosen in SetFontComboColumns, and the name goes into Text, so
                // StoreCharacterSetting finds SelectedItem null and reads the same text back.
                if (comboBox_BoldFont.Items.Contains(setting.BoldFontName))
                {
                    comboBox_BoldFont.SelectedItem = setting.BoldFontName;
                }
                else
                {
                    comboBox_BoldFont.SelectedItem = null;
                    comboBox_BoldFont.Text = setting.BoldFontName;
                }
            }
            else
            {
                // A null or empty saved name selects the placeholder, which StoreCharacterSetting
                // turns back into an empty name; the round trip keeps "no font".
                comboBox_BoldFont.SelectedItem = "(指定なし)";
            }
            #endregion
            #region 斜体強調テキスト
            // 置換
            checkBox_Slant.Checked = setting.ReplaceSlantFont;
            // フォント
            if (!String.IsNullOrEmpty(setting.SlantFontName))
            {
                if (comboBox_SlantFont.Items.Contains(setting.SlantFontName))
                {
                    comboBox_SlantFont.SelectedItem = setting.SlantFontName;
                }
                else
                {
                    comboBox_SlantFont.SelectedItem = null;
                    comboBox_SlantFont.Text = setting.SlantFontName;
                }
            }
            else
            {
                comboBox_SlantFont.SelectedItem = "(指定なし)";
            }
            // 角度
            domainUpDownUnit_SlantAngle.Text = setting.SlantFontAngle.ToString() + " 度";
            #endregion
            #region 斜体テキスト
            //フォント
            if (!String.IsNullOrEmpty(setting.ItalicFontName))
            {
                // The italic lookup searches the system font list loaded into this combo, so a
                // name present only in the B2 list is shown as free text here.
                if (comboBox_ItalicFont.Items.Contains(setting.ItalicFontName))
                {
                    comboBox_ItalicFont.SelectedItem = setting.ItalicFontName;
                }
                else
                {
                    comboBox_ItalicFont.SelectedItem = null;
                    comboBox_ItalicFont.Text = setting.ItalicFontName;
                }
            }
            else
            {
                comboBox_ItalicFont.SelectedItem = "(指定なし)";
            }
            //角度
            domainUpDownUnit_ItalicAngle.Text = setting.ItalicFontAngle.ToString() + " 度";
            // 他の修飾属性が適用されていない区間
            checkBox_ItalicAttr.Checked = setting.ItalicAttr;
            #endregion
            #region 強調斜体テキスト
            //置換
            checkBox_BoldItalic.Checked = setting.ReplaceBoldItalicFont;
            //フォント
            if (!String.IsNullOrEmpty(setting.BoldSlantFontName))
            {
                if (comboBox_BoldSlantFont.Items.Contains(setting.BoldSlantFontName))
                {
                    comboBox_BoldSlantFont.SelectedItem = setting.BoldSlantFontName;
                }
                else
                {
                    comboBox_BoldSlantFont.SelectedItem = null;
                    comboBox_BoldSlantFont.Text = setting.BoldSlantFontName;
                }
            }
            else
            {
                comboBox_BoldSlantFont.SelectedItem = "(指定なし)";
            }
            //角度
            domainUpDownUnit_BoldSlantAngle.Text = setting.BoldSlantFontAngle.ToString() + " 度";
            //強調斜体フォント
            if (!String.IsNullOrEmpty(setting.BoldItalicFontName))
            {
                if (comboBox_BoldItalicFont.Items.Contains(setting.BoldItalicFontName))
                {
                    comboBox_BoldItalicFont.SelectedItem = setting.BoldItalicFontName;
                }
                else
                {
                    comboBox_BoldItalicFont.SelectedItem = null;
                    comboBox_BoldItalicFont.Text = setting.BoldItalicFontName;
                }
            }
            else
            {
                comboBox_BoldItalicFont.SelectedItem = "(指定なし)";
            }
            // Each angle is shown as its current-culture ToString plus " 度". For example 15
            // becomes "15 度", and StoreCharacterSetting takes the number back from element 0 of
            // the split text.
            domainUpDownUnit_BoldItalicAngle.Text = setting.BoldItalicFontAngle.ToString() + " 度";
            checkBox_BoldItalicAttr.Checked = setting.BoldItalicAttr;
            #endregion
        }

        /// <summary>
        /// 機能設定を基にコントロールを設定
        /// </summary>
        /// <param name="setting">機能設定</param>
        private void ReStoreFunctionSetting(CaldaRa.Setting.Option.FunctionSetting setting)
        {
            #region 文字属性
            // Decoration flags are direct copies, in the same order StoreFunctionSetting reads
            // them.
            checkBox_Color.Checked = setting.FontColor;
            checkBox_Ruby.Checked = setting.Ruby;
            checkBox_Uline.Checked = setting.UnderLine;
            checkBox_Cline.Checked = setting.DenialLine;
            checkBox_Sup.Checked = setting.Sup;
            checkBox_Sub.Checked = setting.Sub;
            #endregion
            #region 段落属性
            checkBox_CharInterval.Checked = setting.CharInterval;
            checkBox_CharWidth.Checked = setting.CharWidth;
            checkBox_TextAlign.Checked = setting.TextAlign;
            checkBox_Margin.Checked = setting.Margin;
            checkBox_CharIndent.Checked = setting.CharIndent;
            checkBox_LineHeight.Checked = setting.LineHeight;
            #endregion
            #region その他
            checkBox_Contents.Checked = setting.Contents;
            checkBox_Index.Checked = setting.Index;
            checkBox_IndexField.Checked = setting.IndexField;
            checkBox_CContents.Checked = setting.FigureContents;
            checkBox_Caption.Checked = setting.Caption;
            checkBox_Note.Checked = setting.CrackNote;
            //注
            checkBox_FootNoteCommand.Checked = setting.FootNoteCommand;
            checkBox_FootNote.Checked = setting.ImpFootNoteAnother;
            // The path text is restored unchanged, matching how StoreFunctionSetting saves it.
            textBox_FootNoteB2Doc.Text = setting.FootNoteB2Doc;
            //図表
            checkBox_Figure.Checked = setting.Figure;
            checkBox_AltText.Checked = setting.AltTextFigure;
            textBox_FigureDir.Text = setting.FigureDir;
            checkBox_ReduceFigure.Checked = setting.ReduceFigure;
            //縮小サイズ
            domainUpDownUnit_ReduceFigure.Text = setting.ReduceFigureSize;
            //外部教材
            checkBox_ExtMaterial.Checked = setting.ExtMaterial;
            //数式
            checkBox_Math.Checked = setting.Math;
            checkBox_WordMath.Checked = setting.WordMath;
            // Type1 is selected for B2MathKind.Type1 and for any value that is not one of the
            // three OpenType kinds, the same fallback StoreFunctionSetting uses.
            if (setting.MathKind == CaldaRa.Configuration.B2MathKind.OpenTypeLight)
            {
                radioButton_MathLight.Checked = true;
            }
            else if (setting.MathKind == CaldaRa.Configuration.B2MathKind.OpenTypeRegular)
            {
                radioButton_MathRegular.Checked = true;
            }
            else if (setting.MathKind == CaldaRa.Configuration.B2MathKind.OpenTypeGRegular)
            {
                radioButton_MathGRegular.Checked = true;
            }
            else
            {
                radioButton_Type1Math.Checked = true;
            }
            checkBox_ConvertMathChar.Checked = setting.ConvertMathChar;
            // Each letterform pair selects button 1 only for Latin (or Normal for sigma); every
            // other value selects button 2. This matches StoreFunctionSetting, which stores
            // Mathematical or Large whenever button 1 is unchecked.
            if (setting.LetterformK == CaldaRa.B2MathAlphabetType.Latin)
            {
                radioButton_LetterformK1.Checked = true;
            }
            else
            {
                radioButton_LetterformK2.Checked = true;
            }
            if (setting.LetterformP == CaldaRa.B2MathAlphabetType.Latin)
            {
                radioButton_LetterformP1.Checked = true;
            }
            else
            {
                radioButton_LetterformP2.Checked = true;
            }
            if (setting.LetterformX == CaldaRa.B2MathAlphabetType.Latin)
            {
                radioButton_LetterformX1.Checked = true;
            }
            else
            {
                radioButton_LetterformX2.Checked = true;
            }
            if (setting.LetterformY == CaldaRa.B2MathAlphabetType.Latin)
            {
                radioButton_LetterformY1.Checked = true;
            }
            else
            {
                radioButton_LetterformY2.Checked = true;
            }
            if (setting.LetterformSigma == CaldaRa.B2MathSigmaType.Normal)
            {
                radioButton_LetterformSigma1.Checked = true;
            }
            else
            {
                radioButton_LetterformSigma2.Checked = true;
            }
            // Known integral types each select their own button. An unknown value falls to the
            // default and selects button 2 (Bold), whereas StoreFunctionSetting's fallback is
            // BoldUpright, so an unknown stored value comes back as Bold after one Store.
            switch (setting.LetterformIntegral)
            {
                case CaldaRa.B2MathIntegralType.Normal:
                    radioButton_LetterformIntegral1.Checked = true;
                    break;
                case CaldaRa.B2MathIntegralType.Bold:
                    radioButton_LetterformIntegral2.Checked = true;
                    break;
                case CaldaRa.B2MathIntegralType.NormalUpright:
                    radioButton_LetterformIntegral3.Checked = true;
                    break;
                case CaldaRa.B2MathIntegralType.BoldUpright:
                    radioButton_LetterformIntegral4.Checked = true;
                    break;
                default:
                    radioButton_LetterformIntegral2.Checked = true;
                    break;
            }
            // Restored last, matching the order StoreFunctionSetting writes it.
            checkBox_Comment.Checked = setting.Comment;
            #endregion
        }
        #endregion
    }
}
