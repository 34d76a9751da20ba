/*
 * Runs the main window of a Word-to-B2 converter: it keeps a list of Word documents, edits one
 * conversion setting object and starts each conversion run. StoreSetting copies the controls into
 * _setting and ReStoreSetting copies _setting back. Settings can come from defaults, from a .b2w
 * file opened by a button, from the command line, or from a second copy of the program through
 * WM_COPYDATA. Execute checks the settings, converts Word to HTML on the UI thread while
 * FormProgress shows progress, and then passes the results to a background thread. FormProgress
 * reports the end, an interruption or an error through three handlers, each of which closes it and
 * shows this window again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CaldaRa;
using CaldaRa.B2;
using CaldaRa.B2.Data;
using CaldaRa.Configuration;
using CaldaRa.Events;
using CaldaRa.Setting;
using CaldaRa.Utils;
using CaldaRa.Win32;
using CaldaRa.Word.Data;

namespace B2WordInApp.Forms {
    public partial class FormMain : Form {
        /// <summary>
        /// 変換実行スレッド
        /// </summary>
        private Thread _wordConvThread = null;

        /// <summary>
        /// プログレスフォーム
        /// </summary>
        private FormProgress _formProg = null;

        /// <summary>
        /// 変換設定
        /// </summary>
        private ConvertSetting _setting = new ConvertSetting();

        /// <summary>
        /// マスター文書の作成・編集に使う MC-B2
        /// </summary>
        private B2Application _B2App = new B2Application();

        /// <summary>
        /// スレッド番号
        /// </summary>
        private int _thCnt = 1;

        /// <summary>
        /// ストップウォッチ
        /// </summary>
        private Stopwatch _stopwatch = new Stopwatch();

        #region フォームクラス

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="args"></param>
        public FormMain(string[] args) {
            // InitializeComponent has to come first, because ReStoreSetting and ReadParameter
            // below write to the controls it creates.
            InitializeComponent();

            // 環境設定の読み込み (ライセンスログ・表ID・MathType)
            EnvironmentSetting.LoadFromXmlFile();

            // ライセンスを確認
            int result;
            // The licence check runs outside the try block, so its exceptions keep their own
            // message instead of getting the initialisation-failure prefix added at the catch
            // below.
            if (!License.Check(this.Handle, true, out result)) {
                // Any code but -100 has already shown the licence box, so the program ends without
                // a second message (Program shows nothing for an empty message).
                if (result != -100) {
                    throw new Exception("");
                }
                throw new Exception(string.Format("セキュリティに問題があります({0})。\r\nB2-WordIn が正しくインストールされているか確認してください。", result));
            }

            try {
                // ちらつき軽減対策
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

                label_Expiration.Text = License.ExpirationString;

                // Defaults are filled and shown first, then ReadParameter may replace them, so a
                // .b2w given on the command line wins over the defaults.
                _setting.InitAll();
                ReStoreSetting();

                // パラメータの読み込み
                ReadParameter(args);
            } catch (Exception ex) {
                // The failure is rethrown as a plain Exception that keeps only the inner message;
                // the original type and stack trace are not carried over.
                throw new Exception("アプリケーションの初期化に失敗しました。\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// WM_COPYDATA carries the argument of a second copy of the program (Program.ShowPrevProcess);
        /// it is read as if it were given on this copy's command line.
        /// </summary>
        protected override void WndProc(ref Message m) {
            // WM_COPYDATA　メッセージを受け取ったときの処理
            if (m.Msg == 0x4a) {
                // LParam points to a COPYDATASTRUCT that can only be read while this message is
                // being handled, so the string is copied out at once; PtrToStringUni reads UTF-16
                // up to the first null character.
                COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(COPYDATASTRUCT));
                // A cbData of 0 carries no argument, but the window is still activated and the
                // message is still answered.
                if (cds.cbData > 0) {
                    ReadParameter(new string[] { Marshal.PtrToStringUni(cds.lpData) });
                }
                Activate();
                // A result of 1 tells the sender the message was handled; base.WndProc is skipped
                // for WM_COPYDATA.
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// パラメータの読み込み
        /// </summary>
        /// <param name="args"></param>
        private void ReadParameter(string[] args) {
            if (args == null || args.Length <= 0) {
                return;
            }
            try {
                // .b2w は設定ファイル、Word文書はリストへ。その他は無視する
                List<string> tmpFilePaths = new List<string>();
                // Arguments are handled in order, so a later .b2w replaces an earlier one: for
                // {"a.b2w", "x.docx", "b.b2w"} the settings end up from b.b2w and x.docx is
                // listed.
                foreach (string arg in args) {
                    // Lower-casing makes the extension test ignore case, so "REPORT.DOCX" is
                    // accepted; extensions not listed here are skipped without a message.
                    string lower = arg.ToLower();
                    if (lower.EndsWith(".b2w")) {
                        // The whole settings object is replaced, so option changes made earlier in
                        // the dialog are lost, and the controls are refreshed right away.
                        _setting = LoadSettingFile(arg);
                        ReStoreSetting();
                    } else if (lower.EndsWith(".doc") || lower.EndsWith(".docx") || lower.EndsWith(".htm")) {
                        tmpFilePaths.Add(arg);
                    }
                }
                if (tmpFilePaths.Count > 0) {
                    // Files from the command line are added at the end of the list and are not
                    // selected; the duplicate question in AddListItem can still appear.
                    AddListItem(tmpFilePaths, false);
                }
            } catch (Exception) {
                // One failing argument, such as an unreadable .b2w, stops the loop; Word files
                // collected before it are not added, because AddListItem only runs after the loop.
                MessageBox.Show(this, "パラメータの読み込みに失敗しました。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 変換処理
        /// </summary>
        private void Execute() {
            // ライセンスを確認
            int result;
            // The licence is checked again at every run, not only at start-up; a failure here
            // shows a warning instead of ending the program.
            if (!License.Check(this.Handle, true, out result)) {
                MessageBox.Show(this, string.Format("セキュリティに問題があります({0})。\r\nB2-WordIn が正しくインストールされているか確認してください。", result), "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (listView_CnvWord.Items.Count <= 0) {
                MessageBox.Show(this, "変換する Word文書が指定されていません。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The checks below read _setting and not the controls, so the controls must be copied
            // into it first.
            StoreSetting();

            // 003 (CommandExecuter.Execute) と同じ確認
            string error = null;
            // The output folder only matters when results are not saved beside each Word file. A
            // master document is required only in mode 0, but a path given in any mode must exist:
            // mode 1 with an empty path passes, while mode 1 with a path to a missing file fails.
            if (!_setting.SaveIdenticalWord && string.IsNullOrEmpty(_setting.OutDirectory)) {
                error = "出力フォルダが指定されていません。";
            } else if (!_setting.SaveIdenticalWord && !Directory.Exists(_setting.OutDirectory)) {
                error = "出力フォルダが存在しません。";
            } else if (_setting.ConvertMode == 0 && string.IsNullOrEmpty(_setting.RootB2Doc)) {
                error = "マスター文書が指定されていません。";
            } else if (!string.IsNullOrEmpty(_setting.RootB2Doc) && !File.Exists(_setting.RootB2Doc)) {
                error = "マスター文書が存在しません。";
            }
            if (error != null) {
                MessageBox.Show(this, error, "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ListStartID is not kept in the settings file (XmlIgnore), so it is set from the
            // environment before every run, as the console does.
            ListStyleIDManager listStyleManager = new ListStyleIDManager();
            // ListID is worked out from the ID type and digit count taken from the environment
            // settings.
            listStyleManager.ListStyleIDType = EnvironmentSetting.Instance.ListStyleIDType;
            listStyleManager.ListStyleIDDigitNum = EnvironmentSetting.Instance.ListStyleIDDigitNum;
            _setting.OptionSetting.ListSetting.ListStartID = listStyleManager.ListID;

            List<string> fileNames = new List<string>();
            foreach (ListViewItem nLVI in listView_CnvWord.Items) {
                // SubItems[1] holds the full path and SubItems[0] only the file name, as
                // AddListItem builds them; the list order is the order of conversion.
                fileNames.Add(nLVI.SubItems[1].Text);
            }

            // ログ出力
            ProcessLog.Instance.FileName = "";
            if (EnvironmentSetting.Instance.IsOutputLog) {
                _stopwatch.Reset();
                _stopwatch.Start();
                // Each log gets its own file, named with a 14-digit timestamp of the run's start
                // followed by "_B2-WordIn.log".
                ProcessLog.Instance.FileName = Path.Combine(EnvironmentSetting.Instance.LogOutDir, DateTime.Now.ToString("yyyyMMddHHmmss") + "_B2-WordIn.log");
                ProcessLog.Out("変換処理開始 設定ファイル名=[" + Path.GetFileName(_setting.SettingFileName) +
                    "] 出力フォルダ=[" + _setting.OutDirectory + "] Word文書名=[" + string.Join(",", fileNames.ToArray()) + "]");
            }

            // Each run gets a new progress form; the previous one was closed by whichever of the
            // three handlers ended that run.
            _formProg = new FormProgress();
            _formProg.SetStyleBlocks();
            // FormProgress raises ProcessingEnd and Interrupting without a null check, so all three
            // are attached before anything can raise them.
            _formProg.ProcessingEnd += RecieveEndNotification;
            _formProg.Interrupting += RecieveInterruptNotification;
            _formProg.ReportingError += RecieveErrorNotification;

            // The main form stays hidden for the whole run; each of the three handlers below shows
            // it again.
            Hide();
            _formProg.Show();

            // Word → HTML runs here on the UI (STA) thread: it drives Word and the clipboard,
            // which the worker thread cannot.
            WordConverter htmlConverter = new WordConverter(fileNames);
            htmlConverter.Setting = _setting;
            // HandleProceeding pumps messages, so the progress form can be pressed during Word to
            // HTML; an interruption there closes the form, which is checked after this block.
            htmlConverter.Proceeding += HandleProceeding;
            List<WordDocInfo> wordDocs;
            try {
                wordDocs = htmlConverter.ConvertWordToHtml();
                foreach (WordDocInfo wordDoc in wordDocs) {
                    // Control codes are removed from every intermediate HTML file, read as
                    // Shift-JIS, before the worker thread opens them.
                    StringUtil.DeleteControlCode(wordDoc.FileNameManager.WorkWordHtmlFileName, EncodingType.ShiftJis);
                }
            } catch (Exception ex) {
                // The error handler closes the progress form, writes the log and shows this form
                // again; returning here means no worker thread is started.
                RecieveErrorNotification(this, new MessageEventArgs(ex.Message));
                return;
            }

            // Word → HTML の間に中断された場合
            if (_formProg.IsDisposed) {
                foreach (WordDocInfo wordDoc in wordDocs) {
                    wordDoc.FileNameManager.Clean();
                }
                return;
            }

            // 変換実行スレッドの実行
            WordConvThread nExecutor = new WordConvThread(_formProg);
            nExecutor.WordDocs = wordDocs;
            nExecutor.Setting = _setting;
            // The combine option is read straight from the check box; it is not part of _setting
            // and is not saved in .b2w files.
            nExecutor.IsCombineFiles = checkBox_CombineFiles.Checked;
            // MathML collected by the Word to HTML step is handed to the worker along with the
            // documents.
            nExecutor.MathMLList = htmlConverter.MathMLList;
            _wordConvThread = new Thread(new ThreadStart(nExecutor.Execute));
            // As a background thread, a running conversion does not keep the process alive once
            // the main window has closed.
            _wordConvThread.IsBackground = true;
            // _thCnt counts runs, so the threads are named WordConvThread1, WordConvThread2 and so
            // on.
            _wordConvThread.Name = "WordConvThread" + _thCnt;
            _wordConvThread.Start();
            _thCnt++;
        }

        /// <summary>
        /// 設定の控え (画面 → 設定)
        /// </summary>
        private void StoreSetting() {
            // The text radio button gives mode 1; any other state gives mode 0, the document mode.
            _setting.ConvertMode = radioButton_ModeText.Checked ? 1 : 0;
            _setting.RootB2Doc = textBox_RootB2Doc.Text;
            _setting.SpecifySection = checkBox_SpecifySection.Checked;
            // The section name is stored as empty while the check box is off, so a saved .b2w does
            // not keep a name that is not in use.
            _setting.SectionName = checkBox_SpecifySection.Checked ? comboBox_SectionName.Text : "";
            _setting.OutDirectory = textBox_OutDir.Text;
            _setting.SaveIdenticalWord = radioButton_SameOutDir.Checked;
            _setting.OpenB2After = checkBox_OpenB2After.Checked;
        }

        /// <summary>
        /// 設定の表示 (設定 → 画面)
        /// </summary>
        private void ReStoreSetting() {
            // Only modes 0 and 1 check a radio button; any other value leaves both unchecked.
            radioButton_ModeDoc.Checked = _setting.ConvertMode == 0;
            radioButton_ModeText.Checked = _setting.ConvertMode == 1;
            textBox_RootB2Doc.Text = _setting.RootB2Doc;
            checkBox_SpecifySection.Checked = _setting.SpecifySection;
            comboBox_SectionName.Text = _setting.SectionName;
            textBox_OutDir.Text = _setting.OutDirectory;
            radioButton_SpecifyDir.Checked = !_setting.SaveIdenticalWord;
            radioButton_SameOutDir.Checked = _setting.SaveIdenticalWord;
            checkBox_OpenB2After.Checked = _setting.OpenB2After;
            // Setting Checked raises CheckedChanged only when the value changes, so the enabled
            // states are updated here directly as well.
            UpdateSettingControl();
        }

        /// <summary>
        /// 変換モード・出力先に応じた活性制御
        /// </summary>
        private void UpdateSettingControl() {
            textBox_OutDir.Enabled = radioButton_SpecifyDir.Checked;
            button_RefOutDir.Enabled = radioButton_SpecifyDir.Checked;
            comboBox_SectionName.Enabled = checkBox_SpecifySection.Checked;
        }

        /// <summary>
        /// 設定ファイル(.b2w)の読み込み
        /// </summary>
        public static ConvertSetting LoadSettingFile(string fileName) {
            // The empty ConvertSetting only gives the serializer its type.
            ConvertSetting setting = (ConvertSetting)new ObjectSerializer(new ConvertSetting()).Deserialize(fileName);
            // SettingFileName is set from the path that was read, not from the file's contents, so
            // the save dialog later offers this path.
            setting.SettingFileName = fileName;
            return setting;
        }

        /// <summary>
        /// 設定ファイル(.b2w)の保存
        /// </summary>
        public static void SaveSettingFile(ConvertSetting setting, string fileName) {
            // The program version is stamped before writing. SettingFileName changes only after
            // Serialize returns, so a failed save keeps the old name.
            setting.Version = Application.ProductVersion;
            new ObjectSerializer(setting).Serialize(fileName);
            setting.SettingFileName = fileName;
        }

        /// <summary>
        /// 処理進捗の通知時 (Word → HTML の間)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleProceeding(object sender, ProceedingEventArgs e) {
            // This runs on the UI thread during Word to HTML; DoEvents lets the progress form
            // repaint and handle an interrupt, which can close _formProg while the conversion is
            // still running.
            _formProg.SetProgress(e.TargetCount, e.CurrentValue, e.Message);
            Application.DoEvents();
        }

        #endregion

        #region 操作リストエリアの操作

        /// <summary>
        /// Word文書を開く
        /// </summary>
        private void OpenWordFile() {
            try {
                // Pending messages are handled first, so the click or menu that called this
                // finishes before another program starts.
                Application.DoEvents();
                if (listView_CnvWord.SelectedItems.Count == 0) {
                    MessageBox.Show(this, "Word文書名が指定されていません。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // 関連付けられたプログラムで開く
                foreach (ListViewItem lvi in listView_CnvWord.SelectedItems) {
                    string file = lvi.SubItems[1].Text;
                    string exeFile = null;
                    // A missing file, no associated program, or an empty program name stops the
                    // loop with a warning; selected files earlier in the loop have already been
                    // opened.
                    if (!File.Exists(file) || !AppUtil.GetProgramName(file, ref exeFile) || string.IsNullOrEmpty(exeFile)) {
                        MessageBox.Show(this, "Word文書を開けませんでした。Microsoft Word が正しくインストールされているか確認してください。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The path is quoted so that a path with spaces reaches the program as one
                    // argument.
                    Process.Start(exeFile, "\"" + file + "\"");
                }
            } catch {
                MessageBox.Show(this, "Word文書を開けませんでした。Microsoft Word が正しくインストールされているか確認してください。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// ファイル追加操作
        /// </summary>
        private void AddFile() {
            // The name is cleared so the dialog does not show the previous selection.
            ofd_Word.FileName = "";
            if (ofd_Word.ShowDialog() != DialogResult.OK) {
                return;
            }
            List<string> tmpFilePaths = GetWordFiles(ofd_Word.FileNames);
            if (tmpFilePaths.Count == 0) {
                return;
            }
            // Files picked in the dialog are added at the end of the list and selected.
            AddListItem(tmpFilePaths, true, listView_CnvWord.Items.Count);
        }

        /// <summary>
        /// Word文書 (.doc/.docx/.htm) だけを抜き出して並べる
        /// </summary>
        private List<string> GetWordFiles(string[] files) {
            List<string> tmpFilePaths = new List<string>();
            foreach (string path in files) {
                string lower = path.ToLower();
                if (lower.EndsWith(".doc") || lower.EndsWith(".docx") || lower.EndsWith(".htm")) {
                    // "~$" で始まるのは Word が開いている文書の所有者ファイル
                    if (!Path.GetFileName(path).StartsWith("~$")) {
                        tmpFilePaths.Add(path);
                    }
                }
            }
            // The default string comparer puts the files in name order, so multi-selected or
            // dropped files go in that order and not in the order the shell gave them.
            tmpFilePaths.Sort();
            return tmpFilePaths;
        }

        /// <summary>
        /// リストにファイルを複数追加する
        /// </summary>
        private void AddListItem(List<string> filePaths, bool isSelect, int startIndex) {
            // EndUpdate is in the finally block, so it also runs on the early return when the user
            // answers No.
            listView_CnvWord.BeginUpdate();
            try {
                // 同一ファイルの確認は最初の1件だけ
                bool overlap = false;
                foreach (ListViewItem nLVI in listView_CnvWord.Items) {
                    foreach (string s in filePaths) {
                        if (s == nLVI.SubItems[1].Text) {
                            if (MessageBox.Show(this, "同一のファイルが既にリストに含まれています。\r\n追加してもよろしいですか？",
                                "B2-WordIn", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) {
                                return;
                            }
                            overlap = true;
                            break;
                        }
                    }
                    if (overlap) {
                        break;
                    }
                }
                // Existing items are cleared of selection, so with isSelect only the newly added
                // files end up selected.
                foreach (ListViewItem nLVI in listView_CnvWord.Items) {
                    nLVI.Focused = false;
                    nLVI.Selected = false;
                }

                var index = startIndex;
                foreach (var filePath in filePaths) {
                    var subItem = new[] {
                        Path.GetFileName(filePath),
                        filePath
                    };
                    var nLVItem = new ListViewItem(subItem);
                    // Each insert pushes later items down, and index then moves on by one, so the
                    // new files stay in order from startIndex: inserting A, B at 2 into [x, y, z]
                    // gives [x, y, A, B, z].
                    listView_CnvWord.Items.Insert(index, nLVItem);
                    listView_CnvWord.Items[index].ToolTipText = subItem[1];
                    if (isSelect) {
                        listView_CnvWord.Focus();
                        nLVItem.Focused = true;
                        nLVItem.Selected = true;
                        listView_CnvWord.EnsureVisible(nLVItem.Index);
                    }
                    index++;
                }
                // Callers only pass non-empty lists, so startIndex is a valid row here; the view
                // ends scrolled to the first added file.
                listView_CnvWord.EnsureVisible(startIndex);
            } finally {
                // The buttons are refreshed even when the user declined the duplicates.
                UpdateOperateListViewControl();
                listView_CnvWord.EndUpdate();
            }
        }

        /// <summary>
        /// リストにファイルを複数追加する
        /// </summary>
        private void AddListItem(List<string> filePaths, bool isSelect) {
            // Without a position the files are appended after the last row.
            AddListItem(filePaths, isSelect, listView_CnvWord.Items.Count);
        }

        /// <summary>
        /// リストから削除する (選択中の)
        /// </summary>
        private void DeleteListColumn() {
            listView_CnvWord.BeginUpdate();
            try {
                if (listView_CnvWord.SelectedItems.Count == 0) {
                    return;
                }
                // 削除後は先頭の選択行の1つ上を選択する
                var index = listView_CnvWord.SelectedItems[0].Index;
                // Removing from the last selected item back to the first keeps the lower positions
                // in SelectedItems valid while items are being removed.
                for (var i = listView_CnvWord.SelectedItems.Count - 1; i >= 0; i--) {
                    listView_CnvWord.Items.Remove(listView_CnvWord.SelectedItems[i]);
                }
                if (listView_CnvWord.Items.Count > 0) {
                    // When rows 3 and 4 of six are removed, row 2 is selected next; when the first
                    // removed row was row 0, the new row 0 is selected.
                    index = index <= 0 ? 0 : index - 1;
                    listView_CnvWord.Focus();
                    listView_CnvWord.Items[index].Focused = true;
                    listView_CnvWord.Items[index].Selected = true;
                    listView_CnvWord.EnsureVisible(index);
                }
            } finally {
                UpdateOperateListViewControl();
                listView_CnvWord.EndUpdate();
            }
        }

        /// <summary>
        /// 選択行を上下移動する
        /// </summary>
        /// <param name="isDown"></param>
        private void MoveListColumn(bool isDown) {
            try {
                // 未選択、または先頭/末尾を越える移動は何もしない
                if (listView_CnvWord.SelectedItems.Count <= 0
                    || (isDown && listView_CnvWord.SelectedItems[listView_CnvWord.SelectedItems.Count - 1].Index == listView_CnvWord.Items.Count - 1)
                    || (!isDown && listView_CnvWord.SelectedItems[0].Index == 0)) {
                    // Moves past the top or bottom do nothing except return focus to the list.
                    listView_CnvWord.Focus();
                    return;
                }

                // 連続した行が選択されている場合だけ移動する
                var prevIndex = listView_CnvWord.SelectedItems[0].Index;
                foreach (ListViewItem nLVI in listView_CnvWord.SelectedItems) {
                    if (nLVI.Index != prevIndex) {
                        return;
                    }
                    prevIndex++;
                }

                // Clones of the selection are inserted before the originals are removed, so the
                // indices below are where the block ends up (see 008 FormMain.MoveListColumn).
                int count = listView_CnvWord.SelectedItems.Count;
                // Moving rows 2-3 down in a list of six gives startIndex 3 and insertIndex 5: the
                // clones go to rows 5 and 6, the originals at 2 and 3 are removed, and the clones
                // end at rows 3 and 4. Moving the same rows up gives startIndex 1 and insertIndex
                // 1, and the clones stay at rows 1 and 2.
                int startIndex = listView_CnvWord.SelectedItems[0].Index + (isDown ? 1 : -1);
                int insertIndex = isDown ? startIndex + count : startIndex;
                // Under Mono a clone keeps Selected, so the originals are taken before the clones go in.
                ListViewItem[] selected = new ListViewItem[count];
                // The selection is copied to an array because inserting and removing items changes
                // SelectedItems while it would be looped over.
                listView_CnvWord.SelectedItems.CopyTo(selected, 0);

                foreach (ListViewItem nLVI in selected) {
                    listView_CnvWord.Items.Insert(insertIndex, nLVI.Clone() as ListViewItem);
                    insertIndex++;
                }
                foreach (ListViewItem nLVI in selected) {
                    listView_CnvWord.Items.Remove(nLVI);
                }

                // startIndex through startIndex + count - 1 are exactly the rows where the clones
                // end up, so the moved block stays selected.
                for (var i = startIndex; i < startIndex + count; i++) {
                    listView_CnvWord.Items[i].Focused = true;
                    listView_CnvWord.Items[i].Selected = true;
                }
                listView_CnvWord.EnsureVisible(isDown ? startIndex + count - 1 : startIndex);
                listView_CnvWord.Focus();
            } finally {
                UpdateOperateListViewControl();
            }
        }

        /// <summary>
        /// 操作用ボタンの活性制御を更新する
        /// </summary>
        private void UpdateOperateListViewControl() {
            // Up and Down are enabled whenever something is selected; MoveListColumn itself
            // refuses edge moves and selections with gaps.
            bool selected = listView_CnvWord.SelectedItems.Count > 0;
            button_DelCnvWord.Enabled = selected;
            ToolStripMenuItem_OpenWord.Enabled = selected;
            ToolStripMenuItem_Del.Enabled = selected;
            ToolStripMenuItem_Up.Enabled = selected;
            ToolStripMenuItem_Down.Enabled = selected;
            // Delete all only needs a non-empty list, not a selection.
            ToolStripMenuItem_DelAll.Enabled = listView_CnvWord.Items.Count > 0;
        }

        #endregion

        #region 操作系イベント

        private void button_RefOutDir_Click(object sender, EventArgs e) {
            // The folder dialog starts at the current output folder only when that folder exists.
            if (Directory.Exists(textBox_OutDir.Text)) {
                fbd_OutDir.SelectedPath = textBox_OutDir.Text;
            }
            if (fbd_OutDir.ShowDialog() != DialogResult.OK) {
                return;
            }
            textBox_OutDir.Text = fbd_OutDir.SelectedPath;
        }

        private void button_RefRootB2Doc_Click(object sender, EventArgs e) {
            // The current master path is offered as the dialog's starting file.
            ofd_B2.FileName = textBox_RootB2Doc.Text;
            if (ofd_B2.ShowDialog() != DialogResult.OK) {
                return;
            }
            textBox_RootB2Doc.Text = ofd_B2.FileName;
        }

        /// <summary>
        /// MC-B2 でマスター文書を新規作成する、または編集する
        /// </summary>
        private void button_MCB2_Click(object sender, EventArgs e) {
            FormMCB2 fm = new FormMCB2();
            if (fm.ShowDialog(this) != DialogResult.OK) {
                return;
            }
            try {
                // FormMCB2 decides between creating a new master document and opening the current
                // one in MC-B2.
                if (fm.Mode == MCB2Mode.New) {
                    FormDocBasicInfo fd = new FormDocBasicInfo();
                    if (fd.ShowDialog(this) != DialogResult.OK) {
                        return;
                    }
                    sfd_B2.FileName = "";
                    if (sfd_B2.ShowDialog(this) != DialogResult.OK) {
                        return;
                    }
                    // MC-B2 takes lengths in Star (1mm = 10000); the form gives the paper in mm
                    // and no margins or columns: 20 mm each side, one column.
                    _B2App.StartB2(true, false);
                    // For paper of 210 × 297 mm the call gets 2,100,000 × 2,970,000.
                    _B2App.CreateDocument(sfd_B2.FileName, fd.PageType, fd.SizeW * 10000, fd.SizeH * 10000, fd.PaperDir,
                        fd.Mihiraki, fd.CompDir, fd.Toji, 200000, 200000, 200000, 200000, 1, 0);
                    // The new document goes into the text box only; _setting picks it up at the
                    // next StoreSetting.
                    textBox_RootB2Doc.Text = sfd_B2.FileName;
                } else {
                    // Editing needs an existing master file; the path is read from the text box,
                    // not from _setting.
                    if (!File.Exists(textBox_RootB2Doc.Text)) {
                        MessageBox.Show(this, "マスター文書が存在しません。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    _B2App.StartB2(true, false);
                    _B2App.Open(textBox_RootB2Doc.Text);
                }
            } catch (Exception ex) {
                // Any failure in the dialogs or in MC-B2 is shown as a warning, and the master
                // path is left as it was.
                MessageBox.Show(this, ex.Message, "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// セクション名の一覧をマスター文書から読む
        /// </summary>
        private void comboBox_SectionName_DropDown(object sender, EventArgs e) {
            // Without an existing master file the list is left as it is, with any old entries.
            if (!File.Exists(textBox_RootB2Doc.Text)) {
                return;
            }
            try {
                _B2App.StartB2(false, false);
                // The list is cleared only after MC-B2 has started; if Open or GetAllSectionName
                // then fails, it stays empty.
                comboBox_SectionName.Items.Clear();
                comboBox_SectionName.Items.AddRange(_B2App.GetAllSectionName(_B2App.Open(textBox_RootB2Doc.Text)));
            } catch (Exception ex) {
                MessageBox.Show(this, ex.Message, "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void button_Option_Click(object sender, EventArgs e) {
            // 和文の太字・斜体フォントの候補は、このマシンの SJIS フォント
            CaldaRa.Font.FontInfoMan fontInfo = new CaldaRa.Font.FontInfoMan();
            fontInfo.CreateFontList();
            // The dialog works on a deep copy, so Cancel leaves _setting.OptionSetting unchanged
            // and OK replaces it as a whole.
            FormOption f = new FormOption(_setting.OptionSetting.DeepCopy(), fontInfo.SjisFontList);
            // The mode is read from the radio button and not from _setting, which may not yet hold
            // the current screen state.
            f.ConvertMode = radioButton_ModeText.Checked ? 1 : 0;
            f.InstalledWordRep = new CaldaRa.WordRep.WordRepExecutor().Installed;
            if (f.ShowDialog(this) == DialogResult.OK) {
                _setting.OptionSetting = f.Setting;
                // FormOption keeps its initial folders in the environment settings
                EnvironmentSetting.SaveToXmlFile();
            }
        }

        private void button_Environment_Click(object sender, EventArgs e) {
            FormEnvironment f;
            try {
                // Building FormEnvironment can throw Win32Exception; it is then shown as a warning
                // and no dialog opens.
                f = new FormEnvironment();
            } catch (System.ComponentModel.Win32Exception ex) {
                MessageBox.Show(this, ex.Message, "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (f.ShowDialog(this) == DialogResult.OK) {
                // The dialog's values are stored and written to the environment file only on OK;
                // on Cancel, UndoB2Version is called instead.
                f.Store();
                EnvironmentSetting.SaveToXmlFile();
            } else {
                f.UndoB2Version();
            }
        }

        private void button_LoadSetting_Click(object sender, EventArgs e) {
            ofd_B2W.FileName = "";
            if (ofd_B2W.ShowDialog() != DialogResult.OK) {
                return;
            }
            try {
                // _setting is replaced only when reading succeeds; on failure the current settings
                // and controls stay as they are.
                _setting = LoadSettingFile(ofd_B2W.FileName);
                ReStoreSetting();
            } catch (Exception ex) {
                MessageBox.Show(this, "設定ファイルを読み込めませんでした。\r\n" + ex.Message, "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void button_SaveSetting_Click(object sender, EventArgs e) {
            // The dialog offers the name of the last .b2w loaded or saved.
            sfd_B2W.FileName = _setting.SettingFileName;
            if (sfd_B2W.ShowDialog() != DialogResult.OK) {
                return;
            }
            try {
                // The controls are copied into _setting before writing, so the file matches the
                // screen; this copy remains even if the save then fails.
                StoreSetting();
                SaveSettingFile(_setting, sfd_B2W.FileName);
            } catch (Exception ex) {
                MessageBox.Show(this, "設定ファイルを保存できませんでした。\r\n" + ex.Message, "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void radioButton_SpecifyDir_CheckedChanged(object sender, EventArgs e) {
            UpdateSettingControl();
        }

        private void checkBox_SpecifySection_CheckedChanged(object sender, EventArgs e) {
            UpdateSettingControl();
        }

        private void button_AddCnvWord_Click(object sender, EventArgs e) {
            AddFile();
        }

        private void button_DelCnvWord_Click(object sender, EventArgs e) {
            DeleteListColumn();
        }

        private void button_Execute_Click(object sender, EventArgs e) {
            Execute();
        }

        private void button_Exit_Click(object sender, EventArgs e) {
            Close();
        }

        private void ToolStripMenuItem_OpenWord_Click(object sender, EventArgs e) {
            OpenWordFile();
        }

        private void ToolStripMenuItem_Add_Click(object sender, EventArgs e) {
            AddFile();
        }

        private void ToolStripMenuItem_Del_Click(object sender, EventArgs e) {
            DeleteListColumn();
        }

        private void ToolStripMenuItem_DelAll_Click(object sender, EventArgs e) {
            // Clearing the list leaves no selection, so the buttons are refreshed right after.
            listView_CnvWord.Items.Clear();
            UpdateOperateListViewControl();
        }

        private void ToolStripMenuItem_Up_Click(object sender, EventArgs e) {
            MoveListColumn(false);
        }

        private void ToolStripMenuItem_Down_Click(object sender, EventArgs e) {
            MoveListColumn(true);
        }

        private void listView_CnvWord_DoubleClick(object sender, EventArgs e) {
            OpenWordFile();
        }

        private void listView_CnvWord_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // A negative TargetIndex means there is no drop position.
                if (listView_CnvWord.TargetIndex < 0) {
                    return;
                }
                // Dropped files are filtered and sorted the same way as files from the dialog, and
                // are inserted at the drop row.
                List<string> tmpFilePaths = GetWordFiles((string[])e.Data.GetData(DataFormats.FileDrop, false));
                if (tmpFilePaths.Count == 0) {
                    return;
                }
                // ドロップ位置を指定して追加
                AddListItem(tmpFilePaths, true, listView_CnvWord.TargetIndex);
                // The window is brought to the front after files are dropped on it from another
                // window.
                USER32.SetForegroundWindow(Handle);
            } else {
                // For other dropped data nothing is added; only the button states are refreshed.
                UpdateOperateListViewControl();
            }
        }

        private void listView_CnvWord_MouseClick(object sender, MouseEventArgs e) {
            // Clicks and navigation keys can change the selection without any call to the list
            // helpers, so the buttons are refreshed after each.
            UpdateOperateListViewControl();
        }

        private void listView_CnvWord_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                DeleteListColumn();
            } else if (e.Control && e.KeyCode == Keys.A) {
                foreach (ListViewItem nLVI in listView_CnvWord.Items) {
                    nLVI.Selected = true;
                }
                UpdateOperateListViewControl();
            }
        }

        private void listView_CnvWord_KeyUp(object sender, KeyEventArgs e) {
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) ||
                (e.KeyCode == Keys.Home) || (e.KeyCode == Keys.End) ||
                (e.KeyCode == Keys.PageUp) || (e.KeyCode == Keys.PageDown)) {
                UpdateOperateListViewControl();
            }
        }

        private void FormMain_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F5) {
                // F5 does the same as the Execute button, including its checks and warnings.
                Execute();
            }
        }

        /// <summary>
        /// エラー通知受信時の処理
        /// </summary>
        private void RecieveErrorNotification(object sender, MessageEventArgs e) {
            // Elapsed covers the time since Execute started the stopwatch; it is only logged when
            // logging is on.
            if (EnvironmentSetting.Instance.IsOutputLog) {
                _stopwatch.Stop();
                ProcessLog.Out("変換処理エラー終了\r\n 所要時間 : " + _stopwatch.Elapsed + "\r\n【エラー内容】\r\n" + e.Message);
            }
            // The progress form is marked finished before it is closed, the same order used in the
            // other two handlers.
            _formProg.BeFinished = true;
            _formProg.Close();
            // TopMost brings the main form in front while the error questions are shown and is
            // reset afterwards, so the form does not stay above other windows.
            TopMost = true;
            Show();
            Application.DoEvents();
            if (MessageBox.Show(this, "処理実行中にエラーが発生しました。\r\nエラー内容を表示しますか？", "エラー発生",
                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes) {
                MessageBox.Show(this, e.Message, "エラー内容", MessageBoxButtons.OK);
            }
            TopMost = false;
        }

        /// <summary>
        /// 変換処理終了通知受信時の処理
        /// </summary>
        private void RecieveEndNotification(object sender, EventArgs e) {
            if (EnvironmentSetting.Instance.IsOutputLog) {
                _stopwatch.Stop();
                ProcessLog.Out("変換処理終了\r\n 所要時間 : " + _stopwatch.Elapsed);
                // 正常終了時のログは設定により削除する
                if (EnvironmentSetting.Instance.IsDeleteSucessLog && File.Exists(ProcessLog.Instance.FileName)) {
                    try {
                        File.Delete(ProcessLog.Instance.FileName);
                    } catch { }
                }
            }
            _formProg.BeFinished = true;
            _formProg.Close();
            Show();
            Application.DoEvents();
            TopMost = false;
        }

        /// <summary>
        /// 処理中断通知受信時の処理
        /// </summary>
        private void RecieveInterruptNotification(object sender, EventArgs e) {
            if (_wordConvThread != null) {
                // After Abort the UI thread checks up to 1000 times, 100 ms apart (at most 100 s);
                // if the thread is still alive after that, _wordConvThread keeps its reference.
                _wordConvThread.Abort();
                // 中断したスレッドの終了を最大100秒待つ
                for (var i = 0; i < 1000; i++) {
                    if (!_wordConvThread.IsAlive) {
                        _wordConvThread = null;
                        break;
                    }
                    Thread.Sleep(100);
                }
            }
            // The progress form is closed whether or not the worker has ended.
            _formProg.BeFinished = true;
            _formProg.Close();
            TopMost = true;
            Show();
            Application.DoEvents();
            TopMost = false;
        }

        /// <summary>
        /// フォームを閉じる時
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e) {
            // 変換スレッドが起動していたら終了させる
            Hide();
            if (_wordConvThread != null && _wordConvThread.IsAlive) {
                _wordConvThread.Abort();
            }
        }

        #endregion
    }
}
