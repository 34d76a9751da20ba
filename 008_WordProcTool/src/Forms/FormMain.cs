/*
 * Collects Word document paths into a list view, lets the user add them (file dialog, drop or
 * command-line arguments), remove, reorder and open them, and runs the conversion on a background
 * thread. Execute copies the option controls into _setting, hands the paths and _setting to a
 * WordConvThread, hides this form and shows a new FormProgress. Control comes back only through
 * that progress form's ProcessingEnd, Interrupting and ReportingError events, whose handlers close
 * it and show this form again. The second subitem of each row holds the full path and is what
 * Execute and OpenWordFile read. Each add, delete, move or clear of the list ends in
 * UpdateOperateListViewControl so the delete button and context menu items match the item count
 * and selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using WordProcTool.Events;
using WordProcTool.Forms.Controls;
using WordProcTool.Setting;
using WordProcTool.Win32;
using WordProcTool.Properties;
using CaldaRa.Word;
using System.IO;
using System.Threading;

namespace WordProcTool.Forms {
    public partial class FormMain : Form {
        /// <summary>
        /// 加工実行スレッド
        /// </summary>
        private Thread _wordConvThread = null;

        /// <summary>
        /// プログレスフォーム
        /// </summary>
        private FormProgress _formProg = null;

        /// <summary>
        /// 加工設定
        /// </summary>
        private ConvertSetting _setting = new ConvertSetting();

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
        public FormMain() : this(null) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="args"></param>
        public FormMain(string[] args) {
            // Must run first: it creates the controls and binds them to Settings.Default, which
            // ReadParameter and the radio and checkbox code below then read and change.
            InitializeComponent();

            // Any failure other than the security one is rewrapped with a fixed Japanese prefix,
            // so the caller sees only the original exception's message text, not its type.
            try {
                // セキュリティ設定を確認
                if (!DongleProtect.CheckSecurity()) {
                    // Thrown before flicker settings or parameters are touched, so no part of the
                    // form is prepared when CheckSecurity returns false; the matching catch below
                    // passes it on unchanged.
                    throw new DongleSecurityException("セキュリティに問題があります。\r\nWordProcTool が正しくインストールされているか確認してください。");
                }

                // ちらつき軽減対策
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                // DoubleBuffer together with AllPaintingInWmPaint makes the form paint through an
                // off-screen buffer and skip separate background erasing.
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

                // パラメータの読み込み
                ReadParameter(args);

                // The designer restores SameOutDir's saved value without a binding and binds only
                // SpecifyDir, so when SpecifyDir is false this forces the other radio on and
                // exactly one of the pair ends up checked.
                if (!Settings.Default.SpecifyDir) {
                    // Setting this fires radioButton_SpecifyDir_CheckedChanged, which disables the
                    // output folder text box and the browse button.
                    radioButton_SameOutDir.Checked = true;
                }
                // The designer attaches CheckedChanged only after assigning Checked, so the
                // handler never ran for the restored value; calling it here sets the
                // empty-paragraph option's Enabled state to match.
                checkBox_ConvInlineShape_CheckedChanged(this, null);
            } catch (DongleSecurityException) {
                // Rethrown as is so the caller can tell a security failure apart from the generic
                // initialisation failure below.
                throw;
            } catch (Exception ex) {
                // The inner exception is not attached; only its Message survives in the new text.
                throw new Exception("アプリケーションの初期化に失敗しました。\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// WM_COPYDATA is consumed here and never reaches base.WndProc; its payload is not read, it
        /// only triggers a repaint.
        /// </summary>
        protected override void WndProc(ref Message m) {
            // WM_COPYDATA　メッセージを受け取ったときの処理
            if (m.Msg == (int)USER32.WM.WM_COPYDATA) {
                // ドラッグ&ドロップしている画像が残らないように再描画する
                Invalidate();
            } else {
                // Every other message gets the normal form processing.
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// パラメータの読み込み
        /// </summary>
        /// <param name="args"></param>
        private void ReadParameter(string[] args) {
            // Null or empty arrays, as passed by the parameterless constructor, leave the list
            // empty.
            if (args == null || args.Length <= 0) {
                return;
            }
            try {
                // Word加工ツールファイルの同時ドラック&ドロップで開いた場合
                List<string> tmpFilePaths = new List<string>();
                // Arguments are taken as file paths without the extension and "~$" filtering that
                // AddFile and the drop handler apply; they are appended at the end of the list and
                // left unselected.
                tmpFilePaths.AddRange(args);
                AddListItem(tmpFilePaths, false);
            } catch (Exception) {
                // Failure is written to the console and shown in a warning box, then
                // Application.Exit asks the message loop to end.
                Console.WriteLine("パラメータの読み込みに失敗しました。");
                MessageBox.Show(this, "パラメータの読み込みに失敗しました。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
            }
        }

        /// <summary>
        /// 加工処理
        /// </summary>
        private void Execute() {
            // セキュリティ設定を確認
            if (!DongleProtect.CheckSecurity()) {
                // The same check as the constructor runs before each run; here a failure only
                // warns and returns instead of throwing.
                MessageBox.Show(this, "セキュリティに問題があります。\r\nWordProcTool が正しくインストールされているか確認してください。", "WordProcTool", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // All three guards return before _setting or the list changes, so a rejected run
            // leaves the form as it was.
            if (listView_CnvWord.Items.Count <= 0) {
                MessageBox.Show(this, "加工する Word文書が指定されていません。", "WordProcTool", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An empty folder is rejected only when the same-folder radio is off; IsNullOrEmpty
            // lets whitespace-only text through.
            if (!radioButton_SameOutDir.Checked && string.IsNullOrEmpty(textBox_OutDir.Text)) {
                MessageBox.Show(this, "出力フォルダが指定されていません。", "WordProcTool", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Paths come from the full-path subitem in the list's current display order, which is
            // the order handed to the worker.
            List<string> nInFilePathList = new List<string>();
            foreach (ListViewItem nLVI in listView_CnvWord.Items) {
                var nInFilepath = nLVI.SubItems[1].Text;
                nInFilePathList.Add(nInFilepath);
            }

            // _setting is filled from the controls here, before it is passed to WordConvThread
            // below.
            StoreSetting();

            // A fresh progress form is created for every run; its three events are the only way
            // this form learns the run ended, was interrupted or failed.
            _formProg = new FormProgress();
            _formProg.SetStyleBlocks();
            _formProg.ProcessingEnd += RecieveEndNotification;
            _formProg.Interrupting += RecieveInterruptNotification;
            _formProg.ReportingError += RecieveErrorNotification;

            // 加工実行スレッドの実行
            AbstractExecutor nExecutor = new WordConvThread(_formProg, nInFilePathList, _setting);
            // The executor's Execute is the thread entry point; IsBackground lets the process end
            // even while this thread still runs.
            _wordConvThread = new Thread(new ThreadStart(nExecutor.Execute));
            _wordConvThread.IsBackground = true;
            // The counter only feeds the name: the first run is "WordConvThread1", the second
            // "WordConvThread2".
            _wordConvThread.Name = "WordConvThread" + _thCnt;

            // This form is hidden before the progress form appears and the thread starts, so the
            // list, buttons and F5 are out of reach until a notification handler calls Show.
            Hide();
            _formProg.Show();

            _wordConvThread.Start();
            // Incremented after Start; it has no other use than naming.
            _thCnt++;
        }

        /// <summary>
        /// 設定の控え
        /// </summary>
        private void StoreSetting() {
            // The folder text is copied even when the same-folder radio is checked;
            // SaveIdenticalWord carries which of the two applies.
            _setting.OutDirectory = textBox_OutDir.Text;
            _setting.SaveIdenticalWord = radioButton_SameOutDir.Checked;
            _setting.IsMoveTextBox = checkBox_MoveTextBox.Checked;
            _setting.IsConvertToInlineShape = checkBox_ConvInlineShape.Checked;
            _setting.IsDeleteEmptyParagraph = checkBox_DeleteEmptyParagraph.Checked;
            _setting.IsReleaseGroup = checkBox_ReleaseGroup.Checked;
            _setting.IsDeleteDrawCanvas = checkBox_DeleteDrawCanvas.Checked;
            _setting.IsCorrectRubyFieldCode = checkBox_CorrectRuby.Checked;
            _setting.IsOpenWordDoc = checkBox_OpenWordAfter.Checked;
        }

        /// <summary>
        /// 上書き確認ダイアログの表示
        /// </summary>
        /// <param name="outFilePath"></param>
        /// <param name="changedFilePath"></param>
        /// <returns></returns>
        private OverWriteDialogResult ConfirmOverWrite(string outFilePath, ref string changedFilePath) {
            // Returns None when the target doesn't exist, after Yes, or after No with a new path
            // chosen; All and Cancel are passed on. Example: "out\a.docx" exists, the user picks
            // No, then saves as "out\a2.docx", so changedFilePath becomes that path and None is
            // returned.
            FormConfOverWrite fc = null;
            DialogResult dr;

            // The finally disposes the confirm form on every path, including the returns inside
            // the switch.
            try {
                fc = new FormConfOverWrite();
                // With no existing file no dialog is shown and changedFilePath is left untouched.
                if (File.Exists(outFilePath)) {
                    fc.FileName = outFilePath;
                    // dr is not consulted; the choice is read from fc.OverWriteDialogResult.
                    dr = fc.ShowDialog();
                    // Lets the window repaint after the modal dialog closes, before the next step
                    // runs.
                    Application.DoEvents();

                    OverWriteDialogResult ownDr = fc.OverWriteDialogResult;

                    // Yes only breaks out, so it yields None, the same as a missing file.
                    switch (ownDr) {
                        case OverWriteDialogResult.Yes: {   // はい
                                break;
                            }
                        case OverWriteDialogResult.All: {   // すべてはい
                                return OverWriteDialogResult.All;
                            }
                        case OverWriteDialogResult.No: {   // いいえ
                                // sfd is a shared field, so title, filter and start name are set
                                // again on every call; FileName starts at the proposed path.
                                sfd.Title = "文書の保存先を指定してください";
                                sfd.Filter = "Word 文書 (*.doc; *.docx)|*.doc;*.docx|Word 97-2003 文書 (*.doc)|*.doc|Word 2007 文書 (*.docx)|*.docx|すべてのファイル (*.*)|*.*";
                                sfd.FileName = outFilePath;
                                dr = sfd.ShowDialog();
                                if (dr == DialogResult.OK) {             // ファイルはユーザによって選択されました
                                    changedFilePath = sfd.FileName;
                                } else {
                                    // Cancelling the save dialog is reported exactly like choosing
                                    // Cancel in the confirm dialog.
                                    return OverWriteDialogResult.Cancel;
                                }
                                Application.DoEvents();
                                break;
                            }
                        case OverWriteDialogResult.Cancel: {   // キャンセル
                                return OverWriteDialogResult.Cancel;
                            }
                    }
                }
            } finally {
                if (fc != null) {
                    fc.Dispose();
                }
            }
            return OverWriteDialogResult.None;
        }

        /// <summary>
        /// 処理進捗の通知時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleProceeding(object sender, ProceedingEventArgs e) {
            // Forwards the total, current value and message to the progress form, then pumps
            // messages so its display updates.
            _formProg.SetProgress(e.TargetCount, e.CurrentValue, e.Message);
            Application.DoEvents();
        }

        #endregion

        #region 操作リストエリアの操作

        /// <summary>
        /// Word文書を開く
        /// </summary>
        private void OpenWordFile() {
            // Pending window messages are processed before the selection is read.
            try {
                Application.DoEvents();
                if (listView_CnvWord.SelectedItems.Count == 0) {
                    MessageBox.Show(this, "Word文書名が指定されていません。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Every selected row's full path is collected, so several documents can be opened
                // at once.
                List<string> wordPath = new List<string>();
                foreach (ListViewItem lvi in listView_CnvWord.SelectedItems) {
                    string s = lvi.SubItems[1].Text;
                    wordPath.Add(s);
                }

                // WordOperation.Open runs on its own non-background thread, so this method returns
                // without waiting for it.
                WordOperation wo = new WordOperation(wordPath);
                Thread thOpen = new Thread(new ThreadStart(wo.Open));
                thOpen.Start();

            } catch {
                MessageBox.Show(this, "Word文書を開けませんでした。Microsoft Word が正しくインストールされているか確認してください。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// ファイル追加操作
        /// </summary>
        private void AddFile() {
            // Cleared so the dialog doesn't offer the previous pick.
            ofd_Word.FileName = "";
            DialogResult dr = ofd_Word.ShowDialog();

            if (dr != DialogResult.OK) {
                return;
            }
            if (ofd_Word.FileName.Length == 0) {
                return;
            }
            // Only FileName, the first selected name, is tested here and without a leading dot; if
            // it fails, the whole pick is dropped and Multiselect stays off for later uses of the
            // dialog.
            if (!ofd_Word.FileName.ToLower().EndsWith("doc") && !ofd_Word.FileName.ToLower().EndsWith("docx")) {
                ofd_Word.Multiselect = false;
                return;
            }

            // ファイルのみを抜き出した、フルパスのリストを作成
            List<string> tmpFilePaths = new List<string>();
            var bln_IsOpen = false;

            // A name is kept only if it ends in .doc or .docx (compared in lower case) and its
            // file name doesn't start with "~$", the prefix of Word's owner files.
            foreach (string tmpNames in ofd_Word.FileNames) {
                if (tmpNames.ToLower().EndsWith(".doc") || tmpNames.ToLower().EndsWith(".docx")) {
                    if (!Path.GetFileName(tmpNames).StartsWith("~$")) {
                        tmpFilePaths.Add(tmpNames);
                        bln_IsOpen = true;
                    }
                }
            }
            // Nothing survived the filter, so the list view is not touched.
            if (!bln_IsOpen) {
                return;
            }
            // Sorted with the default string comparer, so picking b.docx and a.docx together
            // appends a.docx then b.docx.
            tmpFilePaths.Sort();
            // リストにセット
            AddListItem(tmpFilePaths, true, listView_CnvWord.Items.Count);
        }

        /// <summary>
        /// リストにファイルを追加する
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="isSelect"></param>
        /// <param name="startIndex"></param>
        private void AddListItem(string filePath, bool isSelect, int startIndex) {
            // EndUpdate sits in the finally, so drawing resumes even when a declined duplicate
            // returns early.
            listView_CnvWord.BeginUpdate();
            try {
                foreach (ListViewItem nLVI in listView_CnvWord.Items) {
                    // Full paths are compared exactly and case-sensitively: "C:\A.doc" and
                    // "c:\a.doc" count as different files.
                    if (filePath == nLVI.SubItems[1].Text) {
                        if (MessageBox.Show(this, "同一のファイルが既にリストに含まれています。\r\n追加してもよろしいですか？",
                            "WordProcTool", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) {
                            // Declining returns before anything is inserted; accepting still
                            // inserts the duplicate.
                            return;
                        }
                        break;
                    }
                }
                // All earlier focus and selection is cleared, so with isSelect false nothing is
                // selected afterwards.
                foreach (ListViewItem nLVI in listView_CnvWord.Items) {
                    nLVI.Focused = false;
                    nLVI.Selected = false;
                }

                var nSubItem = new[] {
					Path.GetFileName(filePath),
					filePath
				};
                // Subitem 0 is the displayed file name and subitem 1 the full path that Execute,
                // OpenWordFile and the duplicate check read.
                var nLVItem = new ListViewItem(nSubItem);
                // startIndex must lie between 0 and Items.Count; Count appends at the end.
                listView_CnvWord.Items.Insert(startIndex, nLVItem);
                listView_CnvWord.Items[startIndex].ToolTipText = nSubItem[1];
                if (isSelect) {
                    listView_CnvWord.Focus();
                    nLVItem.Focused = true;
                    nLVItem.Selected = true;
                    listView_CnvWord.EnsureVisible(nLVItem.Index);
                }
            } finally {
                UpdateOperateListViewControl();
                listView_CnvWord.EndUpdate();
            }
        }

        /// <summary>
        /// リストにファイルを追加する
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="isSelect"></param>
        private void AddListItem(string filePath, bool isSelect) {
            // Appends at the end of the list.
            AddListItem(filePath, isSelect, listView_CnvWord.Items.Count);
        }

        /// <summary>
        /// リストにファイルを複数追加する
        /// </summary>
        private void AddListItem(List<string> filePaths, bool isSelect, int startIndex) {
            // The duplicate prompt appears at most once per batch: the first match ends both
            // loops.
            listView_CnvWord.BeginUpdate();
            try {
                bool overlap = false;
                foreach (ListViewItem nLVI in listView_CnvWord.Items) {
                    foreach (string s in filePaths) {
                        if (s == nLVI.SubItems[1].Text) {
                            if (MessageBox.Show(this, "同一のファイルが既にリストに含まれています。\r\n追加してもよろしいですか？",
                                "WordProcTool", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) {
                                // Declining drops the whole batch; accepting inserts every path,
                                // duplicates included.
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
                foreach (ListViewItem nLVI in listView_CnvWord.Items) {
                    nLVI.Focused = false;
                    nLVI.Selected = false;
                }

                // index advances per item so the batch keeps its order. Example: [a, b, c] at
                // startIndex 2 puts a at 2, b at 3, c at 4, and the row formerly at 2 moves to 5.
                var index = startIndex;
                foreach (var filePath in filePaths) {
                    var subItem = new[] {
						Path.GetFileName(filePath),
						filePath
					};
                    var nLVItem = new ListViewItem(subItem);
                    listView_CnvWord.Items.Insert(index, nLVItem);
                    listView_CnvWord.Items[index].ToolTipText = subItem[1];
                    // With isSelect every new row is selected, so the whole batch ends up
                    // highlighted.
                    if (isSelect) {
                        listView_CnvWord.Focus();
                        nLVItem.Focused = true;
                        nLVItem.Selected = true;
                        listView_CnvWord.EnsureVisible(nLVItem.Index);
                    }
                    index++;
                }
                // Scrolls back to the first inserted row after the per-row EnsureVisible calls.
                listView_CnvWord.EnsureVisible(startIndex);
            } finally {
                UpdateOperateListViewControl();
                listView_CnvWord.EndUpdate();
            }
        }

        /// <summary>
        /// リストにファイルを複数追加する
        /// </summary>
        /// <param name="filePaths"></param>
        /// <param name="isSelect"></param>
        private void AddListItem(List<string> filePaths, bool isSelect) {
            // Appends the batch at the end of the list.
            AddListItem(filePaths, isSelect, listView_CnvWord.Items.Count);
        }

        /// <summary>
        /// リストから削除する (選択中の)
        /// </summary>
        private void DeleteListColumn() {
            // The finally refreshes the buttons and resumes drawing even on the early return for
            // an empty selection.
            listView_CnvWord.BeginUpdate();
            try {
                if (listView_CnvWord.SelectedItems.Count == 0) {
                    return;
                }
                // The first selected index is taken before removal so a neighbour can be selected
                // afterwards.
                var index = listView_CnvWord.SelectedItems[0].Index;
                // Removing from the last selected row backwards keeps the lower positions in
                // SelectedItems valid while the collection shrinks.
                for (var i = listView_CnvWord.SelectedItems.Count - 1; i >= 0; i--) {
                    listView_CnvWord.Items.Remove(listView_CnvWord.SelectedItems[i]);
                }
                if (listView_CnvWord.Items.Count > 0) {
                    listView_CnvWord.Focus();
                    // Example: rows 0 to 4 with 2 and 3 selected; index is 2, both are removed and
                    // the old row 1, now at index 1, is selected. If row 0 was the first selected,
                    // the new row 0 is selected instead.
                    if (index <= 0) {
                        listView_CnvWord.Items[0].Focused = true;
                        listView_CnvWord.Items[0].Selected = true;
                        listView_CnvWord.EnsureVisible(0);
                    } else {
                        listView_CnvWord.Items[index - 1].Focused = true;
                        listView_CnvWord.Items[index - 1].Selected = true;
                        listView_CnvWord.EnsureVisible(index - 1);
                    }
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
            // The finally refreshes the buttons on every path, including each early return.
            try {
                // 未選択の場合は、何もしない
                if (listView_CnvWord.SelectedItems.Count <= 0) {
                    listView_CnvWord.Focus();
                    return;
                }

                // ↓移動で、末尾行が選択されている場合は何もしない
                if (isDown && listView_CnvWord.SelectedItems[listView_CnvWord.SelectedItems.Count - 1].Index == listView_CnvWord.Items.Count - 1) {
                    listView_CnvWord.Focus();
                    return;
                }
                // ↑移動で、先頭行が選択されている場合は何もしない
                if (!isDown && listView_CnvWord.SelectedItems[0].Index == 0) {
                    listView_CnvWord.Focus();
                    return;
                }

                // 選択が単一かつ複数にかかわらず、ListView内では連続した行が選択されている必要があるので、
                // 選択行数分調べて、1つでも飛んでいたら移動しない
                var prevIndex = -1;
                foreach (ListViewItem nLVI in listView_CnvWord.SelectedItems) {
                    if (prevIndex == -1) {
                        prevIndex = nLVI.Index;
                        continue;
                    }
                    if (nLVI.Index == prevIndex + 1) {
                        prevIndex = nLVI.Index;
                        continue;
                    }
                    return;
                }

                // 移動先Index、移動後の対象Index
                int startIndex;
                int endIndex;
                int insertIndex;
                // Down example with six rows and rows 2 to 3 selected: startIndex 3, endIndex 4,
                // insertIndex 2+1+2 = 5. The clones go in after row 4, then the originals are
                // removed, leaving the moved rows at 3 and 4 and the old row 4 at 2.
                if (isDown) {
                    startIndex = listView_CnvWord.SelectedItems[0].Index + 1;
                    endIndex = listView_CnvWord.SelectedItems[listView_CnvWord.SelectedItems.Count - 1].Index + 1;
                    insertIndex = listView_CnvWord.SelectedItems[0].Index + 1 + listView_CnvWord.SelectedItems.Count;
                } else {
                    startIndex = listView_CnvWord.SelectedItems[0].Index - 1;
                    endIndex = listView_CnvWord.SelectedItems[listView_CnvWord.SelectedItems.Count - 1].Index - 1;
                    insertIndex = listView_CnvWord.SelectedItems[0].Index - 1;
                }

                // Under Mono a clone keeps Selected, so the originals are taken before the clones go in.
                ListViewItem[] selected = new ListViewItem[listView_CnvWord.SelectedItems.Count];
                listView_CnvWord.SelectedItems.CopyTo(selected, 0);
                foreach (ListViewItem nLVI in selected) {
                    var nCopyLVI = nLVI.Clone() as ListViewItem;
                    // Each clone goes in right after the previous one, so the block keeps its
                    // internal order.
                    listView_CnvWord.Items.Insert(insertIndex, nCopyLVI);
                    insertIndex++;
                }

                foreach (ListViewItem nLVI in selected) {
                    listView_CnvWord.Items.Remove(nLVI);
                }

                // startIndex to endIndex are the clones' final positions once the originals are
                // gone.
                for (var i = startIndex; i <= endIndex; i++) {
                    listView_CnvWord.Items[i].Focused = true;
                    listView_CnvWord.Items[i].Selected = true;
                }
                // Scrolls to the edge of the block in the direction it moved.
                if (isDown) {
                    listView_CnvWord.EnsureVisible(endIndex);
                } else {
                    listView_CnvWord.EnsureVisible(startIndex);
                }
                listView_CnvWord.Focus();
            } finally {
                UpdateOperateListViewControl();
            }
        }

        /// <summary>
        /// 操作用ボタンの活性制御を更新する
        /// </summary>
        private void UpdateOperateListViewControl() {
            // Three states: an empty list disables the delete button and all three menu items;
            // items without a selection enable only the delete-all item; a selection enables the
            // delete button, Open, Delete and Delete All.
            if (listView_CnvWord.Items.Count <= 0) {
                button_DelCnvWord.Enabled = false;
                ((ToolStripMenuItem)contextMenu_CnvWord.Items["ToolStripMenuItem_OpenWord"]).Enabled = false;
                ((ToolStripMenuItem)contextMenu_CnvWord.Items["ToolStripMenuItem_Del"]).Enabled = false;
                ((ToolStripMenuItem)contextMenu_CnvWord.Items["ToolStripMenuItem_DelAll"]).Enabled = false;
            } else {
                ((ToolStripMenuItem)contextMenu_CnvWord.Items["ToolStripMenuItem_DelAll"]).Enabled = true;
                if (listView_CnvWord.SelectedItems != null && listView_CnvWord.SelectedItems.Count > 0) {
                    var index = listView_CnvWord.SelectedItems[0].Index;
                    if (!button_DelCnvWord.Enabled) {
                        button_DelCnvWord.Enabled = true;
                    }
                    ((ToolStripMenuItem)contextMenu_CnvWord.Items["ToolStripMenuItem_OpenWord"]).Enabled = true;
                    ((ToolStripMenuItem)contextMenu_CnvWord.Items["ToolStripMenuItem_Del"]).Enabled = true;

                    if (listView_CnvWord.SelectedItems[listView_CnvWord.SelectedItems.Count - 1].Index ==
                        listView_CnvWord.Items.Count - 1) {
                        return;
                    }
                } else {
                    button_DelCnvWord.Enabled = false;
                    ((ToolStripMenuItem)contextMenu_CnvWord.Items["ToolStripMenuItem_OpenWord"]).Enabled = false;
                    ((ToolStripMenuItem)contextMenu_CnvWord.Items["ToolStripMenuItem_Del"]).Enabled = false;
                }
            }
        }

        #endregion

        #region 操作系イベント

        /// <summary>
        /// The folder dialog starts at the text box's folder only if that folder exists; otherwise
        /// it keeps its previous SelectedPath.
        /// </summary>
        private void button_RefOutDir_Click(object sender, EventArgs e) {
            if (textBox_OutDir.Text.Length > 0) {
                if (Directory.Exists(textBox_OutDir.Text)) {
                    fbd_OutDir.SelectedPath = textBox_OutDir.Text;
                }
            }
            DialogResult dr = fbd_OutDir.ShowDialog();
            // Cancelling leaves the text box unchanged.
            if (dr != DialogResult.OK) {
                return;
            }
            // Through the designer binding, this also updates the OutDir setting.
            textBox_OutDir.Text = fbd_OutDir.SelectedPath;
        }

        private void button_AddCnvWord_Click(object sender, EventArgs e) {
            AddFile();
        }

        private void button_DelCnvWord_Click(object sender, EventArgs e) {
            DeleteListColumn();
        }

        /// <summary>
        /// Up moves rows toward index 0, so it passes isDown false.
        /// </summary>
        private void button_UpCnvWord_Click(object sender, EventArgs e) {
            MoveListColumn(false);
        }

        private void button_DownCnvWord_Click(object sender, EventArgs e) {
            MoveListColumn(true);
        }

        private void button_Execute_Click(object sender, EventArgs e) {
            Execute();
        }

        private void button_Exit_Click(object sender, EventArgs e) {
            // Exit closes open forms, which raises FormClosing, where settings are saved.
            Application.Exit();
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
            // After clearing, the refresh disables the delete button and every menu item.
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
            // Non-file drops skip straight to the button refresh below.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // A negative TargetIndex from the list view cancels the drop.
                if (listView_CnvWord.TargetIndex < 0) {
                    return;
                }
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                // ファイルのみを抜き出した、フルパスのリストを作成
                List<string> tmpFilePaths = new List<string>();
                var bln_IsTarget = false;

                foreach (string path in files) {
                    // Unlike AddFile, a drop also accepts .htm files; "~$" owner files are still
                    // skipped.
                    if (path.ToLower().EndsWith(".doc") || path.ToLower().EndsWith(".docx") || path.ToLower().EndsWith(".htm")) {
                        if (!Path.GetFileName(path).StartsWith("~$")) {
                            tmpFilePaths.Add(path);
                            bln_IsTarget = true;
                        }
                    }
                }
                if (!bln_IsTarget) {
                    return;
                }
                tmpFilePaths.Sort();

                // ドロップ位置を指定して追加
                AddListItem(tmpFilePaths, true, listView_CnvWord.TargetIndex);
                // Brings this window to the foreground once the drop completes.
                Win32.USER32.SetForegroundWindow(Handle);
            } else {
                // 操作用ボタンの活性制御更新
                UpdateOperateListViewControl();
            }
        }

        private void listView_CnvWord_MouseClick(object sender, MouseEventArgs e) {
            // 操作用ボタンの活性制御更新
            UpdateOperateListViewControl();
        }

        private void listView_CnvWord_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                // Delete removes the selected rows, the same as the delete button.
                DeleteListColumn();
            }
            else if (e.Control && e.KeyCode == Keys.A) {
                // Ctrl+A on an empty list does nothing; otherwise every row is selected and the
                // controls are refreshed.
                if (listView_CnvWord.Items.Count <= 0) {
                    return;
                }
                foreach (ListViewItem nLVI in listView_CnvWord.Items) {
                    nLVI.Selected = true;
                }
                UpdateOperateListViewControl();
            }
        }

        /// <summary>
        /// These keys change the selection without a mouse click, so the button states are
        /// refreshed after them as well.
        /// </summary>
        private void listView_CnvWord_KeyUp(object sender, KeyEventArgs e) {
            // Shift、Ctrl + 方向 の複数範囲指定の場合も拾うかも知れませんが特に問題無いかと
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) ||
                (e.KeyCode == Keys.Home) || (e.KeyCode == Keys.End) ||
                (e.KeyCode == Keys.PageUp) || (e.KeyCode == Keys.PageDown)) {
                // 操作用ボタンの活性制御更新
                UpdateOperateListViewControl();
            }
        }

        private void FormMain_KeyDown(object sender, KeyEventArgs e) {
            // KeyPreview is on in the designer, so F5 reaches the form even when a child control
            // has focus.
            if (e.KeyCode == Keys.F5) {
                Execute();
            }
        }

        /// <summary>
        /// エラー通知受信時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecieveErrorNotification(object sender, MessageEventArgs e) {
            // BeFinished is set before Close on each of the three notification paths.
            _formProg.BeFinished = true;
            _formProg.Close();
            // TopMost is raised while the form reappears and the message boxes run, then reset.
            TopMost = true;
            Show();
            Application.DoEvents();
            // The error text is shown only if the user answers Yes.
            if (MessageBox.Show(this, "処理実行中にエラーが発生しました。\r\nエラー内容を表示しますか？", "エラー発生",
                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes) {
                MessageBox.Show(this, e.Message, "エラー内容", MessageBoxButtons.OK);
            }
            TopMost = false;
        }

        /// <summary>
        /// 加工処理終了通知受信時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecieveEndNotification(object sender, EventArgs e) {
            // Blocks the calling thread for one second before the progress form is closed.
            System.Threading.Thread.Sleep(1000);
            _formProg.BeFinished = true;
            _formProg.Close();
            Show();
            Application.DoEvents();
            TopMost = false;
        }

        /// <summary>
        /// 中断処理通知受信時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecieveInterruptNotification(object sender, MessageEventArgs e) {
            // Abort is followed by polling IsAlive every 100 ms, up to 1000 times, about 100
            // seconds; the field is cleared only if the thread ends within that time.
            if (_wordConvThread != null) {
                _wordConvThread.Abort();
                for (var i = 0; i < 1000; i++) {
                    if (!_wordConvThread.IsAlive) {
                        _wordConvThread = null;
                        break;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            _formProg.BeFinished = true;
            _formProg.Close();
            TopMost = true;
            Show();
            Application.DoEvents();
            TopMost = false;
        }

        /// <summary>
        /// 処理中断通知受信時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecieveInterruptNotification(object sender, EventArgs e) {
            // Same steps as the MessageEventArgs overload above; when Execute subscribes, C# binds
            // whichever overload matches the Interrupting event's delegate type.
            if (_wordConvThread != null) {
                _wordConvThread.Abort();
                for (var i = 0; i < 1000; i++) {
                    if (!_wordConvThread.IsAlive) {
                        _wordConvThread = null;
                        break;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            _formProg.BeFinished = true;
            _formProg.Close();
            TopMost = true;
            Show();
            Application.DoEvents();
            TopMost = false;
        }

        /// <summary>
        /// フォーム全体へのファイルドロップ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Drop_DragEnter(object sender, DragEventArgs e) {
            // Any file-list drag is accepted with every effect; file types are filtered only when
            // the list receives the drop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                e.Effect = DragDropEffects.All;
            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// フォームを閉じる時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // 設定を保存する
            Settings.Default.Save();

            // Word加工スレッドが起動していたら終了させる
            Application.DoEvents();
            // Settings.Default.Save above writes back every value the designer bindings copied
            // from the controls; the form is then hidden before the worker is stopped.
            Hide();
            // Abort is called only on a thread that exists and is still running.
            if (_wordConvThread != null && _wordConvThread.IsAlive) {
                _wordConvThread.Abort();
            }
        }

        /// <summary>
        /// Both radios share this handler and it reads only SpecifyDir, so the text box and browse
        /// button end up enabled exactly when SpecifyDir is checked.
        /// </summary>
        private void radioButton_SpecifyDir_CheckedChanged(object sender, EventArgs e) {
            if (radioButton_SpecifyDir.Checked) {
                radioButton_SameOutDir.Checked = false;
                textBox_OutDir.Enabled = true;
                button_RefOutDir.Enabled = true;
            } else {
                radioButton_SpecifyDir.Checked = false;
                textBox_OutDir.Enabled = false;
                button_RefOutDir.Enabled = false;
            }
        }

        /// <summary>
        /// オプション項目「オブジェクトを行内オブジェクトに変換する」を切り替えたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_ConvInlineShape_CheckedChanged(object sender, EventArgs e) {
            // Unchecking the inline-shape option only disables the empty-paragraph checkbox; its
            // Checked value is kept and StoreSetting still copies it into _setting.
            if (checkBox_ConvInlineShape.Checked) {
                checkBox_DeleteEmptyParagraph.Enabled = true;
            } else {
                checkBox_DeleteEmptyParagraph.Enabled = false;
            }
        }

        #endregion


    }
}
