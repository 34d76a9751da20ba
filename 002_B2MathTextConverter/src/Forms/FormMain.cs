/*
 * Lets the user build an ordered list of text files, choose an output folder and two numeric
 * parameters, then runs the conversion on a background thread while a progress form is shown.
 * Files enter the list from start-up arguments, the open dialog or a drag-and-drop. Each list row
 * holds the file name in column 0 and the full path in column 1, and every later step reads the
 * path from column 1. Execute copies the controls into the shared _setting, creates FormProgress
 * and subscribes to its events, then hides this form and starts the thread. The end, error and
 * interrupt handlers close the progress form and show this form again.
 * UpdateOperateListViewControl runs after each list change so that buttons and menu entries match
 * the item count and selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using B2MathTextConverter.Events;
using B2MathTextConverter.Properties;
using B2MathTextConverter.Setting;
using B2MathTextConverter.Win32;

namespace B2MathTextConverter.Forms
{
	public partial class FormMain : Form
	{

		#region フィールド

		// MC-B2テキスト変換スレッド
		private Thread _B2TextConvThread = null;

		// 変換設定情報
		private ConvertSetting _setting = new ConvertSetting();

		// 実行スレッドカウンタ
		private int _thCnt = 1;

		private System.Diagnostics.Stopwatch _stopwatch = new System.Diagnostics.Stopwatch();

		// 実行結果リストフォーム
		private FormProgress _formProg;

		#endregion


		#region フォーム

		// パラメータ無しコンストラクタ
		public FormMain()
			:this(null)
		{
		}

		// パラメータ有りコンストラクタ
		public FormMain(string[] args)
		{
			// This must run first because ReadParameter adds rows to listView_CnvText, which only
			// exists once this call has created it.
			InitializeComponent();

			try
			{
				// 描画スタイル設定
				this.SetStyle(
					ControlStyles.AllPaintingInWmPaint |
					ControlStyles.DoubleBuffer, true);

				// パラメータ読込
				this.ReadParameter(args);
			}
			catch (DongleSecurityException)
			{
				// The dongle exception is rethrown unchanged so callers can still tell it apart by
				// type. Any other exception is replaced by a new one that keeps only the message
				// text, with a fixed prefix.
				throw;
			}
			catch (Exception e)
			{
				throw new Exception("アプリケーションの初期化に失敗しました。\r\n" + e.Message);
			}
		}

        /// <summary>
        /// WM_COPYDATA is intercepted here and only triggers a repaint. It returns before
        /// base.WndProc, and the message payload is not read.
        /// </summary>
        protected override void WndProc(ref Message m){
             if ( (int)WindowMessage.WM_COPYDATA == m.Msg ) {
				 //WM_COPYDATA受信時
                 this.Invalidate();

                 return;
             }

             base.WndProc(ref m);
        }

		// 起動時パラメータの読込
		private void ReadParameter(string[] args)
		{
			// A null or empty argument array leaves the list empty and does nothing else.
			if(args == null || args.Length <= 0)
				return;

			try
			{
				// 引数読込
				var targetFiles = new List<String>();
				// Arguments are added as given, with no .txt filter like the one in AddFile and
				// drag-and-drop. The batch AddListItem still checks each one for duplicates
				// against the list.
				targetFiles.AddRange(args);

				// リスト更新
				this.AddListItem(targetFiles, false);
			}
			catch (Exception)
			{
				// Any failure while loading the arguments shows a warning and then asks the whole
				// application to exit.
				System.Console.WriteLine("パラメータの読み込みに失敗しました。");
				MessageBox.Show(this, "パラメータの読み込みに失敗しました。",
                    "数式アクセントコマンド変換ツール", MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
				Application.Exit();
			}
		}
		#endregion


		#region 実行処理

		// 実行処理
		private void Execute()
		{
			// リスト未選択エラーチェック
			if (this.listView_CnvText.Items.Count <= 0)
			{
				// There is nothing to convert, so execution stops before any settings are stored
				// or a thread is created.
				MessageBox.Show(this, "変換するMC-B2テキストが指定されていません。", 
                    "B2MathTextConverter", MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
				return;
			}

			// 出力フォルダ未指定エラーチェック
			if (!this.radioButton_SameOutDir.Checked && string.IsNullOrEmpty(this.textBox_OutDir.Text))
			{
				// An output folder is only required when "specify folder" is chosen. With the
				// same-folder option, an empty text box is accepted.
				MessageBox.Show(this, "出力フォルダが指定されていません。", 
                    "B2MathTextConverter", MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
				return;
			}

			// 実行処理開始
			// 処理する変換テキスト
			var targetFiles = new List<String>();
			foreach (ListViewItem item in this.listView_CnvText.Items)
			{
				// Paths are collected in list order, so the order the user arranges with move up
				// and down is the order handed to the thread.
				var file = item.SubItems[1].Text;
				targetFiles.Add(file);
			}

			// 設定情報格納.
			this.StoreSetting();

			// 実行結果画面.
			_formProg = new FormProgress();
			// The handlers are attached before the progress form is shown and before the thread
			// starts, so no notification arrives before a handler is in place.
			_formProg.SetStyleBlocks();
			_formProg.ProcessingEnd += RecieveEndNotification;
			_formProg.Interrupting += RecieveInterruptNotification;
			_formProg.ReportingError += RecieveErrorNotification;

			// スレッド初期化.
			AbstractExecutor exec = new MathConvThread(_formProg, targetFiles, _setting);
			// The thread runs the executor's Execute. IsBackground keeps a running conversion from
			// holding the process open after the main form closes.
			this._B2TextConvThread = new Thread(exec.Execute);
			this._B2TextConvThread.IsBackground = true;
			// The counter gives each run a distinct thread name, e.g. the first run is
			// MathConvThread1 and the second is MathConvThread2.
			this._B2TextConvThread.Name = "MathConvThread" + this._thCnt;

			// 画面表示.
			this.Hide();
			_formProg.Show();

			// スレッド開始.
			this._B2TextConvThread.Start();
			this._thCnt++;
		}

		// 設定情報格納
		private void StoreSetting()
		{
			// 設定ファイル出力.
			_setting.OutDirectory = this.textBox_OutDir.Text;
			_setting.SaveIdenticalSource = this.radioButton_SameOutDir.Checked;
			// The designer limits both spinners to -1000..1000, so the int cast always fits. These
			// values go into _setting, which was already passed to the executor by reference.
			_setting.UpNum = (int)this.numericUpDown_UpNum.Value;
			_setting.ShiftNum = (int)this.numericUpDown_ShiftNum.Value;
			_setting.IsOpenConvertedFile = this.checkBox_OpenTextAfter.Checked;
		}

		// 処理進捗状態のハンドラ.
		private void HandleProceeding(object sender, ProceedingEventArgs e)
		{
			// This forwards the counts and message to the progress form, and DoEvents lets pending
			// UI messages run so the change is painted.
			this._formProg.SetProgress(e.TargetCount, e.CurrentValue, e.Message);
			Application.DoEvents();
		}

		#endregion

		#region ファイル

		// MC-B2テキスト選択
		private void OpenSourceFile()
		{
			try
			{
				// DoEvents lets pending input and paint messages run before the selection is read.
				Application.DoEvents();
				if (this.listView_CnvText.SelectedItems.Count == 0)
				{
					MessageBox.Show(this, "MC-B2テキストファイル名が指定されていません。", 
                        "数式アクセントコマンド変換ツール", MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
					return;
				}

				// 対象ファイルを起動
				foreach (ListViewItem item in this.listView_CnvText.SelectedItems)
				{
					var file = item.SubItems[1].Text;

					// A missing file, or a failed or empty program lookup, returns from the whole
					// method. Any selected items after that one are not opened.
					if (!File.Exists(file))
						return;

					String exeFile = null;
					if (!AppUtil.GetProgramName(file, ref exeFile))
						return;

					if (String.IsNullOrEmpty(exeFile))
						return;

					// The associated program is started with the file path as its argument. Any
					// exception in this loop ends in a single warning box.
					Process.Start(exeFile, file);
				}
			}
			catch
			{
				MessageBox.Show(this, "MC-B2テキストファイルを開けませんでした。", 
                    "数式アクセントコマンド変換ツール", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		// 変換テキスト追加
		private void AddFile()
		{
			// The name is cleared so the dialog does not start with the previous selection.
			this.ofd_Text.FileName = "";
			var result = this.ofd_Text.ShowDialog();
			if (result != DialogResult.OK)
				return;

			if (this.ofd_Text.FileName.Length == 0)
				return;

			// If the first chosen name does not end in "txt", nothing is added and the dialog is
			// switched to single selection for later openings.
			if (!ofd_Text.FileName.ToLower().EndsWith("txt"))
			{
				this.ofd_Text.Multiselect = false;
				return;
			}
			// 選択されたファイルをリストに追加
			var fileList = new List<string>();
			var IsAdded = false;
			foreach (string file in this.ofd_Text.FileNames)
			{
				// The check lowercases the name first, so "A.TXT" is accepted. Other extensions in
				// a multi-selection are dropped silently.
				if (file.ToLower().EndsWith(".txt"))
				{
					fileList.Add(file);
					IsAdded = true;
				}
			}
			if (!IsAdded)
				return;

			// Files are sorted by name and then appended as one batch after the last row.
			fileList.Sort();
			AddListItem(fileList, true, this.listView_CnvText.Items.Count);
		}
		#endregion


		#region ListView

		// アイテムのリスト追加
		private void AddListItem(string filePath, bool isSelect, int startIndex)
		{
			// リスト更新開始
			this.listView_CnvText.BeginUpdate();

			try
			{
				// On a path already in the list, Yes breaks out and adds the file anyway. No
				// returns without adding, and the finally block still refreshes the controls.
				foreach (ListViewItem listCol in this.listView_CnvText.Items)
				{
					if (filePath == listCol.SubItems[1].Text)
					{
						if (MessageBox.Show(this, "同一のファイルが既にリストに含まれています。\r\n追加してもよろしいですか？", 
                            "B2MathTextConverter", 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Warning) == DialogResult.Yes)
							break;

						return;
					}
				}

				// 選択解除
				foreach (ListViewItem listCol in this.listView_CnvText.Items)
				{
					listCol.Focused = false;
					listCol.Selected = false;
				}

				// リストにアイテム追加
				var addCol = new string[] {
					Path.GetFileName(filePath), filePath };
				var listItem = new ListViewItem(addCol);
				// startIndex must be between 0 and Items.Count. Items.Count appends the row at the
				// end.
				this.listView_CnvText.Items.Insert(startIndex, listItem);
				this.listView_CnvText.Items[startIndex].ToolTipText = addCol[1];

				// ファイル選択
				if (isSelect)
				{
					this.listView_CnvText.Focus();
					listItem.Focused = true;
					listItem.Selected = true;
					this.listView_CnvText.EnsureVisible(listItem.Index);
				}
			}
			finally
			{
				this.UpdateOperateListViewControl();
				this.listView_CnvText.EndUpdate();
			}
		}

		// アイテムのリスト追加
		private void AddListItem(string filePath, bool isSelect)
		{
			this.AddListItem(filePath, isSelect, this.listView_CnvText.Items.Count);
		}

		// アイテムのリスト一括追加
		private void AddListItem(List<string> filePaths, bool isSelect, int startIndex)
		{
			// リスト更新開始
			this.listView_CnvText.BeginUpdate();

			try
			{
				var dupFlag = false;
				// Only the first duplicate found prompts the user. One Yes accepts every duplicate
				// in the batch, and No cancels the whole batch.
				foreach (ListViewItem listCol in this.listView_CnvText.Items)
				{
					foreach (var filePath in filePaths)
					{
						if (filePath == listCol.SubItems[1].Text)
						{
							if (MessageBox.Show(this, 
                                "同一のファイルが既にリストに含まれています。\r\n追加してもよろしいですか？", "B2MathTextConverter",
                                MessageBoxButtons.YesNo, 
                                MessageBoxIcon.Warning) != DialogResult.Yes)
								return;
								
							dupFlag = true;
							break;
						}
					}
					if (dupFlag)
						break;
				}

				// 選択解除
				foreach (ListViewItem listCol in this.listView_CnvText.Items)
				{
					listCol.Focused = false;
					listCol.Selected = false;
				}

				// リストに挿入
                var index = startIndex;
				foreach (var filePath in filePaths)
				{
					var addCol = new string[] {
						Path.GetFileName(filePath), filePath
					};
					var listItem = new ListViewItem(addCol);
					this.listView_CnvText.Items.Insert(index, listItem);
					this.listView_CnvText.Items[index].ToolTipText = addCol[1];
					index++;

					// ファイル選択
					if (isSelect)
					{
						this.listView_CnvText.Focus();
						listItem.Focused = true;
						listItem.Selected = true;
						// Each inserted row is selected, so the whole batch ends up selected. The
						// final EnsureVisible then scrolls back to the first row of the batch.
						this.listView_CnvText.EnsureVisible(listItem.Index);
					}
				}
				this.listView_CnvText.EnsureVisible(startIndex);
			}
			finally
			{
				this.UpdateOperateListViewControl();
				this.listView_CnvText.EndUpdate();
			}
		}

		// アイテムのリスト一括追加
		private void AddListItem(List<string> filePaths, bool isSelect)
		{
			this.AddListItem(filePaths, isSelect, this.listView_CnvText.Items.Count);
		}

		// リスト削除
		private void DeleteListColumn()
		{
			this.listView_CnvText.BeginUpdate();

			try
			{
				if (this.listView_CnvText.SelectedItems.Count == 0)
					return;

				// The index of the first selected row is remembered so that the row just before it
				// can be selected after removal.
				var startIndex = this.listView_CnvText.SelectedItems[0].Index;

				// 削除対象リストを一つずつ消す
				for (int i = this.listView_CnvText.SelectedItems.Count - 1; i >= 0; i--)
				{
					this.listView_CnvText.Items.Remove(this.listView_CnvText.SelectedItems[i]);
				}

				// 削除位置の直前の項目を選択状態にする
				if (this.listView_CnvText.Items.Count > 0)
				{
					this.listView_CnvText.Focus();
					// For example, if rows 3 and 4 are removed, row 2 becomes selected. If the
					// first removed row was 0, the new row 0 is selected instead.
					if (startIndex <= 0)
					{
						this.listView_CnvText.Items[0].Focused = true;
						this.listView_CnvText.Items[0].Selected = true;
						this.listView_CnvText.EnsureVisible(0);
					}
					else
					{
						this.listView_CnvText.Items[startIndex - 1].Focused = true;
						this.listView_CnvText.Items[startIndex - 1].Selected = true;
						this.listView_CnvText.EnsureVisible(startIndex - 1);
					}
				}
			}
			finally
			{
				this.UpdateOperateListViewControl();
				this.listView_CnvText.EndUpdate();
			}
		}

		// リスト移動
		private void MoveListColumn(bool isDown)
		{
			try
			{
				// 選択している項目のindexとその先頭のIndexを判定
				if (this.listView_CnvText.SelectedItems.Count <= 0)
				{
					this.listView_CnvText.Focus();
					return;
				}
				if (isDown)
				{
					// 選択しているリストの一番下が最終行の場合
					if (this.listView_CnvText.SelectedItems[this.listView_CnvText.SelectedItems.Count - 1].Index == this.listView_CnvText.Items.Count - 1)
					{
						this.listView_CnvText.Focus();
						return;
					}
				}
				else if (this.listView_CnvText.SelectedItems[0].Index == 0)
				{
					// 選択しているリストの一番上が先頭行の場合
					this.listView_CnvText.Focus();
					return;
				}

				// Moving only proceeds for one contiguous block of selected rows. A selection with
				// a gap returns without changes, and the finally block still refreshes the
				// controls.
				int nowIndex = -1;
				foreach (ListViewItem item in this.listView_CnvText.SelectedItems)
				{
					if (nowIndex == -1)
					{
						nowIndex = item.Index;
					}
					else if (item.Index == nowIndex + 1)
					{
						nowIndex = item.Index;
					}
					else
					{
						return;
					}
				}

				// Moving rows 2-3 down in six rows gives start 3, end 4 and next 5. Clones go in
				// at 5 and 6, the originals at 2 and 3 are removed, and the clones end up at 3-4.
				// Moving the same rows up gives start 1, end 2 and next 1.
				int startIndex;
				int endIndex;
				int nextIndex;
				if (isDown)
				{
					startIndex = this.listView_CnvText.SelectedItems[0].Index + 1;
					endIndex = this.listView_CnvText.SelectedItems[this.listView_CnvText.SelectedItems.Count - 1].Index + 1;
					nextIndex = this.listView_CnvText.SelectedItems[0].Index + 1 + this.listView_CnvText.SelectedItems.Count;
				}
				else
				{
					startIndex = this.listView_CnvText.SelectedItems[0].Index - 1;
					endIndex = this.listView_CnvText.SelectedItems[this.listView_CnvText.SelectedItems.Count - 1].Index - 1;
					nextIndex = this.listView_CnvText.SelectedItems[0].Index - 1;
				}
				foreach (ListViewItem item in this.listView_CnvText.SelectedItems)
				{
					// Clones are inserted before the originals are removed, and the index
					// arithmetic above depends on that order.
					var listItem = item.Clone() as ListViewItem;
					this.listView_CnvText.Items.Insert(nextIndex, listItem);
					nextIndex++;
				}
				foreach (ListViewItem item in this.listView_CnvText.SelectedItems)
				{
					this.listView_CnvText.Items.Remove(item);
				}
				// The moved block is reselected at its new positions, and the view scrolls to the
				// edge in the direction of the move.
				for (int i = startIndex; i <= endIndex; i++)
				{
					this.listView_CnvText.Items[i].Focused = true;
					this.listView_CnvText.Items[i].Selected = true;
				}
				if (isDown)
				{
					this.listView_CnvText.EnsureVisible(endIndex);
				}
				else
				{
					this.listView_CnvText.EnsureVisible(startIndex);
				}
				this.listView_CnvText.Focus();
			}
			finally
			{
				this.UpdateOperateListViewControl();
			}
		}

		// リストビュー更新
		private void UpdateOperateListViewControl()
		{
			//リストに項目が無い場合
			if (this.listView_CnvText.Items.Count <= 0)
			{
				// An empty list disables the delete button and all three context menu entries that
				// act on items.
				this.button_DelCnvText.Enabled = false;
				this.contextMenu_CnvText.Items["ToolStripMenuItem_OpenText"].Enabled = false;
				this.contextMenu_CnvText.Items["ToolStripMenuItem_Del"].Enabled = false;
				this.contextMenu_CnvText.Items["ToolStripMenuItem_DelAll"].Enabled = false;
			}
			else
			{
				this.contextMenu_CnvText.Items["ToolStripMenuItem_DelAll"].Enabled = true;
			}

			// Open and delete need a selection. The menu entries are looked up by their Name
			// strings, so those names must match the designer.
			if (this.listView_CnvText.SelectedItems != null && listView_CnvText.SelectedItems.Count > 0)
			{
				if (!this.button_DelCnvText.Enabled)
				{
					this.button_DelCnvText.Enabled = true;
				}

				this.contextMenu_CnvText.Items["ToolStripMenuItem_OpenText"].Enabled = true;
				this.contextMenu_CnvText.Items["ToolStripMenuItem_Del"].Enabled = true;
			}
			else
			{
				// アイテムが一件も選択されていない場合
				this.button_DelCnvText.Enabled = false;
				this.contextMenu_CnvText.Items["ToolStripMenuItem_OpenText"].Enabled = false;
				this.contextMenu_CnvText.Items["ToolStripMenuItem_Del"].Enabled = false;
			}
		}
		#endregion


		#region コントロールイベント

		// 出力フォルダ参照(参照ボタン)
		private void button_RefOutDir_Click(object sender, EventArgs e)
		{
			// The folder dialog starts at the typed folder only if that folder exists.
			if (this.textBox_OutDir.Text.Length > 0 && Directory.Exists(this.textBox_OutDir.Text))
			{
				this.fbd_OutDir.SelectedPath = this.textBox_OutDir.Text;
			}

			var result = this.fbd_OutDir.ShowDialog();
			if (result == DialogResult.OK)
			{
				this.textBox_OutDir.Text = this.fbd_OutDir.SelectedPath;
			}
		}

		// ファイルの追加(リスト追加ボタン)			
		private void button_AddCnvText_Click(object sender, System.EventArgs e)
		{
			this.AddFile();
		}

		// ファイルの削除(リスト削除ボタン)			
		private void button_DelCnvText_Click(object sender, System.EventArgs e)
		{
			this.DeleteListColumn();
		}

		// ファイルを上へ移動(リスト移動・上ボタン)
		private void button_UpCnvText_Click(object sender, System.EventArgs e)
		{
			this.MoveListColumn(false);
		}

		// ファイルを下へ移動(リスト移動・下ボタン)
		private void button_DownCnvText_Click(object sender, System.EventArgs e)
		{
			this.MoveListColumn(true);
		}

		// 実行(実行ボタン)
		private void button_Execute_Click(object sender, System.EventArgs e)
		{
			this.Execute();
		}

		// 閉じる(閉じるボタン)
		private void button_Exit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		// ファイルを開く(コンテキストメニュー・開くボタン)
		private void ToolStripMenuItem_OpenText_Click(object sender, System.EventArgs e)
		{
			this.OpenSourceFile();
		}

		// リストに追加(コンテキストメニュー・リストに追加ボタン)
		private void ToolStripMenuItem_Add_Click(object sender, System.EventArgs e)
		{
			this.AddFile();
		}

		// リスト削除(コンテキストメニュー・リスト削除ボタン)
		private void ToolStripMenuItem_Del_Click(object sender, System.EventArgs e)
		{
			this.DeleteListColumn();
		}

		// すべて削除(コンテキストメニュー・すべて削除ボタン)
		private void ToolStripMenuItem_DelAll_Click(object sender, EventArgs e)
		{
			// All rows are cleared without a confirmation prompt.
			this.listView_CnvText.Items.Clear();
			this.UpdateOperateListViewControl();
		}

		// 上へ移動(コンテキストメニュー・上へ移動ボタン)
		private void ToolStripMenuItem_Up_Click(object sender, System.EventArgs e)
		{
			this.MoveListColumn(false);
		}

		// 下へ移動(コンテキストメニュー・下へ移動ボタン)
		private void ToolStripMenuItem_Down_Click(object sender, System.EventArgs e)
		{
			this.MoveListColumn(true);
		}

		// リスト ダブルクリック
		private void listView_CnvText_DoubleClick(object sender, System.EventArgs e)
		{
			OpenSourceFile();
		}

		// リスト ドラッグアンドドロップ
		private void listView_CnvText_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// TargetIndex from the list control gives the insert position. A negative value
				// ignores the drop.
				if (listView_CnvText.TargetIndex < 0)
					return;

				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

				var fileList = new List<string>();
				var IsAdded = false;
				foreach (var file in files)
				{
					// テキストファイルのみ追加
					if (file.ToLower().EndsWith(".txt"))
					{
						fileList.Add(file);
						IsAdded = true;
					}
				}
				if (!IsAdded)
					return;
				
                // Dropped .txt files are sorted and inserted as one selected batch at the drop
                // position.
                fileList.Sort();
                AddListItem(fileList, true, this.listView_CnvText.TargetIndex);
                // This brings the window to the foreground, since a drop from another application
                // leaves that application active.
                USER32.SetForegroundWindow(Handle);
				return;
			}

			// Drops that carry no files only refresh the control states.
			this.UpdateOperateListViewControl();
		}

		// リスト マウスクリックイベント
		private void listView_CnvText_MouseClick(object sender, MouseEventArgs e)
		{
			this.UpdateOperateListViewControl();
		}
		// リスト キー押下
		private void listView_CnvText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// リスト削除(Deleteキー)
			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				this.DeleteListColumn();
				return;
			}

			// 全選択(Ctrl+Aキー)
			if (e.Control && e.KeyCode == Keys.A)
			{
				// Ctrl+A on an empty list does nothing. Otherwise every row is selected and the
				// controls are refreshed.
				if (listView_CnvText.Items.Count <= 0)
					return;

				// 全アイテム選択
				foreach (ListViewItem item in this.listView_CnvText.Items)
				{
					item.Selected = true;
				}
				this.UpdateOperateListViewControl();
			}
		}
		// リスト キー押下開放
		private void listView_CnvText_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keyboard navigation changes the selection without a mouse click, so these keys also
			// refresh the control states.
			if (e.KeyCode == System.Windows.Forms.Keys.Up ||
				e.KeyCode == System.Windows.Forms.Keys.Down ||
				e.KeyCode == System.Windows.Forms.Keys.Home ||
				e.KeyCode == System.Windows.Forms.Keys.End ||
				e.KeyCode == System.Windows.Forms.Keys.PageUp ||
				e.KeyCode == System.Windows.Forms.Keys.PageDown)
			{
				this.UpdateOperateListViewControl();
			}
		}

		// フォーム キー押下
		private void FormMain_KeyDown(object sender, KeyEventArgs e)
		{
			// 実行(F5キー)
			if (e.KeyCode == Keys.F5)
			{
				// F5 reaches the form even while a child control has focus, because the designer
				// sets KeyPreview.
				this.Execute();
			}
		}

		#endregion


		#region スレッドイベント

		// エラー
		private void RecieveErrorNotification(object sender, MessageEventArgs e)
		{
			// 進捗状態を画面消去.
			this._formProg.BeFinished = true;
			// Every thread handler sets BeFinished on the progress form before closing it.
			this._formProg.Close();

			// エラー内容表示
			this.TopMost = true;
			// TopMost is on while this form reappears and asks about the error, and off again
			// after the dialogs.
			this.Show();
			Application.DoEvents();
			if (MessageBox.Show(this, 
                "処理実行中にエラーが発生しました。\r\nエラー内容を表示しますか？", 
                "エラー発生", MessageBoxButtons.YesNo, 
                MessageBoxIcon.Error) == DialogResult.Yes)
			{
				// エラー内容表示
				MessageBox.Show(this, e.Message, "エラー内容", MessageBoxButtons.OK);
			}
			this.TopMost = false;
		}

		// 処理正常終了
		private void RecieveEndNotification(object sender, EventArgs e)
		{
			// There is a one-second pause before the progress form closes and this form is shown
			// again.
			Thread.Sleep(1000);
			this._formProg.BeFinished = true;
			this._formProg.Close();

			this.Show();
			Application.DoEvents();
			this.TopMost = false;
		}

		// 処理中断終了
		private void RecieveInterruptNotification(object sender, MessageEventArgs e)
		{
			if (this._B2TextConvThread != null)
			{
				// Abort is followed by a poll of up to 1000 checks 100 ms apart, about 100
				// seconds. The field is only cleared if the thread stops within that time.
				this._B2TextConvThread.Abort();
				for (var i = 0; i < 1000; i++)
				{
					if (!this._B2TextConvThread.IsAlive)
					{
						this._B2TextConvThread = null;
						break;
					}

					Thread.Sleep(100);
				}
			}

			// 進捗状態を画面消去.
			this._formProg.BeFinished = true;
			this._formProg.Close();

			// 処理終了を表示して画面を戻す.
			this.TopMost = true;
			this.Show();
			Application.DoEvents();
			this.TopMost = false;
		}

		// 処理中断終了(AbstractExecutor)
		private void RecieveInterruptNotification(object sender, EventArgs e)
		{
			if (this._B2TextConvThread != null)
			{
				// This repeats the other interrupt handler for the plain EventArgs signature.
				this._B2TextConvThread.Abort();
				for (var i = 0; i < 1000; i++)
				{
					if (!this._B2TextConvThread.IsAlive)
					{
						this._B2TextConvThread = null;
						break;
					}

					Thread.Sleep(100);
				}
			}

			// 進捗状態を画面消去.
			this._formProg.BeFinished = true;
			this._formProg.Close();

			// 処理終了を表示して画面を戻す.
			this.TopMost = true;
			this.Show();
			Application.DoEvents();
			this.TopMost = false;
		}

		// ドラッグ開始
		private void Form_Drop_DragEnter(object sender, DragEventArgs e)
		{
			//ドラッグされたデータ形式を調べ、ファイルのときは受け入れる
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Only file drops are accepted. Any other data shows the no-drop effect.
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		#endregion


		#region 後始末

		// 出力フォルダ指定方法変更
		private void radioButton_SpecifyDir_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons share this handler. The path box and browse button are enabled
			// only while "specify folder" is checked.
			if (this.radioButton_SpecifyDir.Checked)
			{
				this.radioButton_SameOutDir.Checked = false;
				this.textBox_OutDir.Enabled = true;
				this.button_RefOutDir.Enabled = true;
			}
			else
			{
				this.radioButton_SpecifyDir.Checked = false;
				this.textBox_OutDir.Enabled = false;
				this.button_RefOutDir.Enabled = false;
			}
		}

		//終了時処理
		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Application settings are saved before the form hides, and a running conversion
			// thread is aborted.
			Settings.Default.Save();
			Application.DoEvents();

			// 非表示化
			Hide();

			// 処理中スレッドがあれば中断.
			if (this._B2TextConvThread != null && this._B2TextConvThread.IsAlive)
				this._B2TextConvThread.Abort();
		}

		// DisposeでGCに回収されていないリソースを解放
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// The container owns the context menu and tooltips created with it in
				// InitializeComponent, so disposing it releases them too.
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
