/*
 * Event handlers and properties of an options dialog. Most handlers enable or disable dependent
 * controls from the state of a check box or radio button, and others fill path boxes through file
 * and folder pickers. A second group keeps an ordered list of table files. Every actual change to
 * that list, whether add, delete, move, drop or delete-all, is followed by
 * UpdateOperateListViewControl to refresh the buttons and ControlValueChanged to mark the change.
 * OK and Apply write the controls back through Store; OK also calls SaveProperty and closes the
 * dialog. The ConvertMode and InstalledWordRep setters disable whole groups of controls, and the
 * stored mode is read again when the footnote-command box changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using B2WordInApp;
using B2WordInApp.Forms.Controls;
using CaldaRa.Setting.Option;

namespace B2WordInApp.Forms
{
	public partial class FormOption : Form
	{

		private void checkBox_WordMath_CheckedChanged(object sender, EventArgs e)
		{
			// While this option is on, the Type1 button cannot be chosen. Turning the option off
			// only re-enables that button and leaves the current choice as it is.
			if (this.checkBox_WordMath.Checked)
			{
				this.radioButton_Type1Math.Enabled = false;
				// A Type1 choice made earlier may not stand. The user is warned, the MathLight
				// button is selected instead, and the method returns because nothing else remains
				// to do.
				if (this.radioButton_Type1Math.Checked)
				{
					MessageBox.Show(this, "数式ビルダで作成された数式の変換で数式文字の種類を「Type1」にすることはできません。\r\n数式文字の種類を「数式L」に設定します。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.radioButton_MathLight.Checked = true;
					return;
				}
			}
			else
			{
				this.radioButton_Type1Math.Enabled = true;
			}
		}

		private void radioButton_Type1Math_CheckedChanged(object sender, EventArgs e)
		{
			// The letterform panel is usable only while Type1 is not selected; any other choice
			// enables it again.
			if (this.radioButton_Type1Math.Checked)
			{
				this.panel_Letterform.Enabled = false;
				return;
			}
			this.panel_Letterform.Enabled = true;
		}

		private void button_RefListB2Doc_Click(object sender, EventArgs e)
		{
			// The dialog opens on the file named in the text box when that file exists. Otherwise
			// the name is cleared and the folder last picked through this button is reused, if one
			// was remembered.
			if (this.textBox_ListB2Doc.Text.Length > 0)
			{
				if (System.IO.File.Exists(this.textBox_ListB2Doc.Text))
				{
					this._ofd.InitialDirectory = System.IO.Path.GetDirectoryName(this.textBox_ListB2Doc.Text);
					this._ofd.FileName = System.IO.Path.GetFileName(this.textBox_ListB2Doc.Text);
				}
				else
				{
					this._ofd.FileName = "";
					if (!string.IsNullOrEmpty(this._listB2InitialDirectory))
					{
						this._ofd.InitialDirectory = this._listB2InitialDirectory;
					}
				}
			}
			else
			{
				this._ofd.FileName = "";
				if (!string.IsNullOrEmpty(this._listB2InitialDirectory))
				{
					this._ofd.InitialDirectory = this._listB2InitialDirectory;
				}
			}
			// _ofd is shared with the footnote picker, so the filter, filter index and title are
			// set on every call rather than once.
			this._ofd.Filter = "MC-B2 文書 (*.mcd)|*.mcd|MC-B2 テンプレート (*.mct)|*.mct|すべてのファイル (*.*)|*.*";
			this._ofd.FilterIndex = 0;
			this._ofd.Title = "表組用のMC-B2文書を開く";
			if (this._ofd.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// An OK with an empty name is treated like a cancel, so the text box and the
			// remembered folder stay unchanged.
			if (this._ofd.FileName.Length == 0)
			{
				return;
			}
			// This folder is kept apart from the footnote picker's, so each button reopens where
			// it was last used.
			this._listB2InitialDirectory = System.IO.Path.GetDirectoryName(this._ofd.FileName);
			this.textBox_ListB2Doc.Text = this._ofd.FileName;
		}

		private void checkBox_List_CheckedChanged(object sender, EventArgs e)
		{
			// The document path row is usable only while the list option is checked.
			if (this.checkBox_List.Checked)
			{
				this.label_ListB2Doc.Enabled = true;
				this.textBox_ListB2Doc.Enabled = true;
				this.button_RefListB2Doc.Enabled = true;
				return;
			}
			this.label_ListB2Doc.Enabled = false;
			this.textBox_ListB2Doc.Enabled = false;
			this.button_RefListB2Doc.Enabled = false;
		}

		private void checkBox_ToCharNum_CheckedChanged(object sender, EventArgs e)
		{
			// Focus moves into the size box as it is enabled, so the value can be typed at once.
			if (this.checkBox_ToCharNum.Checked)
			{
				this.label_RefCharSize.Enabled = true;
				this.domainUpDownUnit_RefCharSize.Enabled = true;
				this.domainUpDownUnit_RefCharSize.Focus();
				return;
			}
			this.label_RefCharSize.Enabled = false;
			this.domainUpDownUnit_RefCharSize.Enabled = false;
		}

		private void radioButton_EmptySize_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButton_EmptySize.Checked)
			{
				this.domainUpDownUnit_EmptySize.Enabled = true;
				this.domainUpDownUnit_EmptySize.Focus();
				return;
			}
			this.domainUpDownUnit_EmptySize.Enabled = false;
		}

		private void domainUpDownUnit_RefCharSize_Validating(object sender, CancelEventArgs e)
		{
			// Validation is left to the unit box itself. FormOption_FormClosing governs how a
			// failed check affects closing the form.
			this.domainUpDownUnit_RefCharSize.DomainUpDownUnit_Validating(sender, e);
		}

		private void domainUpDownUnit_EmptySize_Validating(object sender, CancelEventArgs e)
		{
			this.domainUpDownUnit_EmptySize.DomainUpDownUnit_Validating(sender, e);
		}

		private void button_RefFigureDir_Click(object sender, EventArgs e)
		{
			// A path that does not exist is not handed to the folder dialog, which then opens at
			// whatever SelectedPath it already held.
			if (this.textBox_FigureDir.Text.Length > 0 && System.IO.Directory.Exists(this.textBox_FigureDir.Text))
			{
				this.fbd_FigureDir.SelectedPath = this.textBox_FigureDir.Text;
			}
			DialogResult dialogResult = this.fbd_FigureDir.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				this.textBox_FigureDir.Text = this.fbd_FigureDir.SelectedPath;
			}
		}

		private void checkBox_AltText_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_AltText.Checked)
			{
				this.label_FigureDir.Enabled = true;
				this.textBox_FigureDir.Enabled = true;
				this.button_RefFigureDir.Enabled = true;
				return;
			}
			this.label_FigureDir.Enabled = false;
			this.textBox_FigureDir.Enabled = false;
			this.button_RefFigureDir.Enabled = false;
		}

		private void checkBox_ReduceFigure_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_ReduceFigure.Checked)
			{
				this.label_ReduceFigure.Enabled = true;
				this.domainUpDownUnit_ReduceFigure.Enabled = true;
				return;
			}
			this.label_ReduceFigure.Enabled = false;
			this.domainUpDownUnit_ReduceFigure.Enabled = false;
		}

		private void domainUpDownUnit_ReduceFigure_Validating(object sender, CancelEventArgs e)
		{
			this.domainUpDownUnit_ReduceFigure.DomainUpDownUnit_Validating(sender, e);
		}

		private void domainUpDownUnit_SlantAngle_Validating(object sender, CancelEventArgs e)
		{
			this.domainUpDownUnit_SlantAngle.DomainUpDownUnit_Validating(sender, e);
		}

		private void domainUpDownUnit_ItalicAngle_Validating(object sender, CancelEventArgs e)
		{
			this.domainUpDownUnit_ItalicAngle.DomainUpDownUnit_Validating(sender, e);
		}

		private void domainUpDownUnit_BoldSlantAngle_Validating(object sender, CancelEventArgs e)
		{
			this.domainUpDownUnit_BoldSlantAngle.DomainUpDownUnit_Validating(sender, e);
		}

		private void domainUpDownUnit_BoldItalicAngle_Validating(object sender, CancelEventArgs e)
		{
			this.domainUpDownUnit_BoldItalicAngle.DomainUpDownUnit_Validating(sender, e);
		}

		private void checkBox_Bold_CheckedChanged(object sender, EventArgs e)
		{
			bool isChecked = this.checkBox_Bold.Checked;
			this.label_BoldFont.Enabled = isChecked;
			this.comboBox_BoldFont.Enabled = isChecked;
		}

		private void checkBox_Slant_CheckedChanged(object sender, EventArgs e)
		{
			// This one box governs both the slant and the italic rows, each with its font box and
			// angle box.
			bool isChecked = this.checkBox_Slant.Checked;
			this.label_SlantFont.Enabled = isChecked;
			this.comboBox_SlantFont.Enabled = isChecked;
			this.label_SlantAngle.Enabled = isChecked;
			this.domainUpDownUnit_SlantAngle.Enabled = isChecked;
			this.label_ItalicFont.Enabled = isChecked;
			this.comboBox_ItalicFont.Enabled = isChecked;
			this.label_ItalicAngle.Enabled = isChecked;
			this.domainUpDownUnit_ItalicAngle.Enabled = isChecked;
		}

		private void checkBox_BoldItalic_CheckedChanged(object sender, EventArgs e)
		{
			bool isChecked = this.checkBox_BoldItalic.Checked;
			this.label_BoldSlantFont.Enabled = isChecked;
			this.comboBox_BoldSlantFont.Enabled = isChecked;
			this.label_BoldSlantAngle.Enabled = isChecked;
			this.domainUpDownUnit_BoldSlantAngle.Enabled = isChecked;
			this.label_BoldItalicFont.Enabled = isChecked;
			this.comboBox_BoldItalicFont.Enabled = isChecked;
			this.label_BoldItalicAngle.Enabled = isChecked;
			this.domainUpDownUnit_BoldItalicAngle.Enabled = isChecked;
		}

		/// <summary>
		/// Footnotes made into MC-B2 footnote commands are not imported into another document, so
		/// the import row is off while this box is checked (and in text mode, see ConvertMode).
		/// </summary>
		private void checkBox_FootNoteCommand_CheckedChanged(object sender, EventArgs e)
		{
			// The import box is usable only when the command box is unchecked and _convertMode is
			// 0. Changing Enabled does not raise CheckedChanged, so the import handler is called
			// by hand to bring its document row into line.
			this.checkBox_FootNote.Enabled = !this.checkBox_FootNoteCommand.Checked && (this._convertMode == 0);
			this.checkBox_FootNote_CheckedChanged(sender, e);
		}

		private void checkBox_FootNote_CheckedChanged(object sender, EventArgs e)
		{
			// Testing Enabled as well as Checked means a box that is still checked but disabled
			// leaves the row off.
			bool isChecked = this.checkBox_FootNote.Checked && this.checkBox_FootNote.Enabled;
			this.label_FootNoteB2Doc.Enabled = isChecked;
			this.textBox_FootNoteB2Doc.Enabled = isChecked;
			this.button_Ref_FootNoteB2Doc.Enabled = isChecked;
		}

		private void button_RefFootNote_Click(object sender, EventArgs e)
		{
			// This follows the same pattern as the list picker, but it keeps its own remembered
			// folder in _footNoteB2InitialDirectory. A cancel and an empty name both return before
			// anything is stored.
			if (this.textBox_FootNoteB2Doc.Text.Length > 0 && System.IO.File.Exists(this.textBox_FootNoteB2Doc.Text))
			{
				this._ofd.InitialDirectory = System.IO.Path.GetDirectoryName(this.textBox_FootNoteB2Doc.Text);
				this._ofd.FileName = System.IO.Path.GetFileName(this.textBox_FootNoteB2Doc.Text);
			}
			else
			{
				this._ofd.FileName = "";
				if (!string.IsNullOrEmpty(this._footNoteB2InitialDirectory))
				{
					this._ofd.InitialDirectory = this._footNoteB2InitialDirectory;
				}
			}
			this._ofd.Filter = "MC-B2 文書 (*.mcd)|*.mcd|MC-B2 テンプレート (*.mct)|*.mct|すべてのファイル (*.*)|*.*";
			this._ofd.FilterIndex = 0;
			this._ofd.Title = "脚注用のMC-B2文書を開く";
			if (this._ofd.ShowDialog() != DialogResult.OK || this._ofd.FileName.Length == 0)
			{
				return;
			}
			this._footNoteB2InitialDirectory = System.IO.Path.GetDirectoryName(this._ofd.FileName);
			this.textBox_FootNoteB2Doc.Text = this._ofd.FileName;
		}

		private void checkBox_OutComment_CheckedChanged(object sender, EventArgs e)
		{
			// The comment settings button is usable only while comment output is checked.
			this.button_SettingComment.Enabled = this.checkBox_OutComment.Checked;
		}

		/// <summary>
		/// The comment dialog edits a copy of the comment setting and sees the character and
		/// function options as they stand on screen; its result is taken only on OK.
		/// </summary>
		private void button_SettingComment_Click(object sender, EventArgs e)
		{
			CharacterSetting characterSetting = new CharacterSetting();
			characterSetting.Init();
			this.StoreCharacterSetting(characterSetting);
			FunctionSetting functionSetting = new FunctionSetting();
			functionSetting.Init();
			this.StoreFunctionSetting(functionSetting);
			FormComment form = new FormComment(this._setting.GeneralSetting.CommentSetting.DeepCopy(), characterSetting, functionSetting);
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				// The stored comment setting is replaced only on OK, and ControlValueChanged then
				// records the change.
				this._setting.GeneralSetting.CommentSetting = form.Setting;
				this.ControlValueChanged(sender, e);
			}
		}

		/// <summary>
		/// The controls follow the check box; when WordReplacer is missing, InstalledWordRep has
		/// disabled the check box itself, so it cannot be turned on.
		/// </summary>
		private void checkBox_WordRep_CheckedChanged(object sender, EventArgs e)
		{
			bool isChecked = this.checkBox_WordRep.Checked;
			this.checkBox_WordRepMulitLine.Enabled = isChecked;
			this.label_WordRepTable.Enabled = isChecked;
			this.listView_WordRepTable.Enabled = isChecked;
			this.button_AddWordRepTable.Enabled = isChecked;
			// This call must follow the Enabled updates above: UpdateOperateListViewControl reads
			// listView_WordRepTable.Enabled, so calling it earlier would leave the list buttons in
			// their old state.
			this.UpdateOperateListViewControl();
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			// Store runs before SaveProperty. Setting DialogResult afterwards ends the modal
			// dialog with OK.
			this.Store();
			this.SaveProperty();
			this.DialogResult = DialogResult.OK;
		}

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void buttonApply_Click(object sender, EventArgs e)
		{
			// Apply stores the values without closing and disables its own button.
			this.Store();
			this.buttonApply.Enabled = false;
		}

		/// <summary>
		/// A unit box whose text failed validation keeps the form open on OK, but not on Cancel.
		/// </summary>
		private void FormOption_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult != DialogResult.OK)
			{
				e.Cancel = false;
			}
		}

		#region 変換テーブルリスト

		// 変換テーブルの追加
		private void AddWordRepTable()
		{
			// Clearing the name keeps an earlier pick out of the dialog. FileNames holds every
			// picked file; they are sorted by full path and appended after the last row as
			// selected rows.
			this.ofd_WordRepTable.FileName = "";
			if (this.ofd_WordRepTable.ShowDialog(this) != DialogResult.OK)
				return;

			var fileList = new List<string>(this.ofd_WordRepTable.FileNames);
			fileList.Sort();
			this.AddListItem(fileList, true);
		}

		// アイテムのリスト一括追加
		private void AddListItem(List<string> filePaths, bool isSelect)
		{
			// Appending is an insert at the current row count.
			this.AddListItem(filePaths, isSelect, this.listView_WordRepTable.Items.Count);
		}

		// アイテムのリスト一括追加(startIndex の位置に挿入)
		private void AddListItem(List<string> filePaths, bool isSelect, int startIndex)
		{
			// Only the first duplicate asks; Yes adds the whole batch, No adds nothing.
			foreach (ListViewItem listCol in this.listView_WordRepTable.Items)
			{
				// SubItems[1] holds the full path written when a row is made. The test is an exact
				// string match, so the same file spelled with different letter case counts as new.
				if (filePaths.Contains(listCol.SubItems[1].Text))
				{
					if (MessageBox.Show(this, "同一のファイルが既にリストに含まれています。\r\n追加してもよろしいですか？", "B2-WordIn",
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
						return;
					break;
				}
			}

			// Redraw is suspended for the batch. EndUpdate and the button refresh sit in finally,
			// so the list is not left frozen if an insert throws.
			this.listView_WordRepTable.BeginUpdate();
			try
			{
				// The earlier selection is cleared so that, when isSelect is true, only the new
				// rows end up selected.
				this.listView_WordRepTable.SelectedItems.Clear();
				var index = startIndex;
				foreach (var filePath in filePaths)
				{
					// Column 0 shows the file name; column 1 keeps the full path used for
					// duplicate checks and for opening the file.
					var listItem = new ListViewItem(new string[] { System.IO.Path.GetFileName(filePath), filePath });
					listItem.ToolTipText = filePath;
					// index++ keeps the batch in order. Three files inserted at startIndex 2 land
					// at rows 2, 3 and 4, and the former rows move down.
					this.listView_WordRepTable.Items.Insert(index++, listItem);
					listItem.Selected = isSelect;
				}
				if (isSelect && filePaths.Count > 0)
				{
					// The first new row gets focus and is scrolled into view. An empty batch skips
					// this, since Items[startIndex] might not exist.
					this.listView_WordRepTable.Items[startIndex].Focused = true;
					this.listView_WordRepTable.EnsureVisible(startIndex);
				}
			}
			finally
			{
				this.listView_WordRepTable.EndUpdate();
				this.UpdateOperateListViewControl();
			}
			// The early return on a No answer skips this notice.
			this.ControlValueChanged(this, EventArgs.Empty);
		}

		// リスト削除
		private void DeleteListColumn()
		{
			if (this.listView_WordRepTable.SelectedItems.Count == 0)
				return;

			// The first selected index is read before anything is removed, because it decides the
			// selection afterwards.
			var startIndex = this.listView_WordRepTable.SelectedItems[0].Index;
			this.listView_WordRepTable.BeginUpdate();
			try
			{
				// Removing from the last selected row back to the first keeps the remaining
				// SelectedItems positions valid as the collection shrinks.
				for (int i = this.listView_WordRepTable.SelectedItems.Count - 1; i >= 0; i--)
				{
					this.listView_WordRepTable.Items.Remove(this.listView_WordRepTable.SelectedItems[i]);
				}
				// 削除位置の直前の項目を選択状態にする
				if (this.listView_WordRepTable.Items.Count > 0)
				{
					// Six rows with rows 3 and 4 selected leave four rows, and row max(3-1,0)=2 is
					// selected. Deleting row 0 selects the new row 0.
					var index = Math.Max(startIndex - 1, 0);
					this.listView_WordRepTable.Items[index].Focused = true;
					this.listView_WordRepTable.Items[index].Selected = true;
					this.listView_WordRepTable.EnsureVisible(index);
				}
			}
			finally
			{
				this.listView_WordRepTable.EndUpdate();
				this.UpdateOperateListViewControl();
			}
			this.ControlValueChanged(this, EventArgs.Empty);
		}

		// リスト移動: 連続して選択された項目だけを一つ上(下)へ移す
		private void MoveListColumn(bool isDown)
		{
			var items = this.listView_WordRepTable.Items;
			var selected = this.listView_WordRepTable.SelectedItems;
			// Focus returns to the list before any check, so a button press leaves the keyboard on
			// the list even when nothing moves.
			this.listView_WordRepTable.Focus();
			// Only a contiguous block moves. Rows 2, 3 and 4 give 4-2 == 3-1 and pass; rows 2 and
			// 4 give 2 != 1 and return.
			if (selected.Count == 0 || selected[selected.Count - 1].Index - selected[0].Index != selected.Count - 1)
				return;

			var first = selected[0].Index;
			var last = selected[selected.Count - 1].Index;
			// A block already at the bottom, when moving down, or at the top, when moving up,
			// stays where it is.
			if (isDown ? (last == items.Count - 1) : (first == 0))
				return;

			// 選択範囲の隣の項目を反対側へ移す
			var neighbour = items[isDown ? last + 1 : first - 1];
			// Moving down with rows A B C D and B, C selected, D is removed and reinserted at
			// index 1, giving A D B C. Moving up, A is removed and reinserted at index 2, giving B
			// C A D. The selection moves with its rows.
			items.Remove(neighbour);
			items.Insert(isDown ? first : last, neighbour);
			// The row just past the block's new edge is scrolled into view: last+1 when moving
			// down, first-1 when moving up.
			this.listView_WordRepTable.EnsureVisible(isDown ? last + 1 : first - 1);
			this.UpdateOperateListViewControl();
			this.ControlValueChanged(this, EventArgs.Empty);
		}

		// 選択したテーブルを関連付けられたプログラムで開く
		private void OpenWordRepTable()
		{
			foreach (ListViewItem item in this.listView_WordRepTable.SelectedItems)
			{
				var file = item.SubItems[1].Text;
				string exeFile = null;
				// AppUtil.GetProgramName supplies the program for the file. A failure or an empty
				// name shows one warning and ends the loop, so later selected tables are not
				// opened.
				if (!AppUtil.GetProgramName(file, ref exeFile) || string.IsNullOrEmpty(exeFile))
				{
					MessageBox.Show(this, "変換テーブルを開けませんでした。", "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The path is quoted so a path with spaces stays a single argument.
				Process.Start(exeFile, "\"" + file + "\"");
			}
		}

		// ボタン・メニューの有効状態の更新
		private void UpdateOperateListViewControl()
		{
			// Open, delete and move need a selection in an enabled list. Delete All needs only
			// rows, so a disabled list with three rows keeps Delete All on and the others off.
			var isSelected = this.listView_WordRepTable.Enabled && this.listView_WordRepTable.SelectedItems.Count > 0;
			this.button_DelWordRepTable.Enabled = isSelected;
			this.button_UpWordRepTable.Enabled = isSelected;
			this.button_DownWordRepTable.Enabled = isSelected;
			this.ToolStripMenuItem_Open.Enabled = isSelected;
			this.ToolStripMenuItem_Del.Enabled = isSelected;
			this.ToolStripMenuItem_Up.Enabled = isSelected;
			this.ToolStripMenuItem_Down.Enabled = isSelected;
			this.ToolStripMenuItem_DelAll.Enabled = this.listView_WordRepTable.Items.Count > 0;
		}

		private void button_AddWordRepTable_Click(object sender, EventArgs e)
		{
			this.AddWordRepTable();
		}

		private void button_DelWordRepTable_Click(object sender, EventArgs e)
		{
			this.DeleteListColumn();
		}

		private void button_UpWordRepTable_Click(object sender, EventArgs e)
		{
			this.MoveListColumn(false);
		}

		private void button_DownWordRepTable_Click(object sender, EventArgs e)
		{
			this.MoveListColumn(true);
		}

		private void ToolStripMenuItem_Open_Click(object sender, EventArgs e)
		{
			this.OpenWordRepTable();
		}

		private void ToolStripMenuItem_Add_Click(object sender, EventArgs e)
		{
			this.AddWordRepTable();
		}

		private void ToolStripMenuItem_Del_Click(object sender, EventArgs e)
		{
			this.DeleteListColumn();
		}

		private void ToolStripMenuItem_DelAll_Click(object sender, EventArgs e)
		{
			// Every row is removed without asking.
			this.listView_WordRepTable.Items.Clear();
			this.UpdateOperateListViewControl();
			this.ControlValueChanged(sender, e);
		}

		private void ToolStripMenuItem_Up_Click(object sender, EventArgs e)
		{
			this.MoveListColumn(false);
		}

		private void ToolStripMenuItem_Down_Click(object sender, EventArgs e)
		{
			this.MoveListColumn(true);
		}

		private void listView_WordRepTable_MouseClick(object sender, MouseEventArgs e)
		{
			this.UpdateOperateListViewControl();
		}

		private void listView_WordRepTable_DoubleClick(object sender, EventArgs e)
		{
			this.OpenWordRepTable();
		}

		/// <summary>
		/// The list view has already moved its own dragged rows; dropped files are added at the
		/// insertion line, text files only.
		/// </summary>
		private void listView_WordRepTable_DragDrop(object sender, DragEventArgs e)
		{
			// A drop without file data needs only the button refresh and the change notice.
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				this.UpdateOperateListViewControl();
				this.ControlValueChanged(sender, e);
				return;
			}
			// A negative TargetIndex means there is no insertion point, so the drop is ignored.
			if (this.listView_WordRepTable.TargetIndex < 0)
				return;

			var fileList = new List<string>();
			foreach (var file in (string[])e.Data.GetData(DataFormats.FileDrop, false))
			{
				// The extension test ignores case through ToLower: "A.TXT" is taken and "a.csv" is
				// skipped. If no file remains, nothing is added.
				if (file.ToLower().EndsWith(".txt"))
					fileList.Add(file);
			}
			if (fileList.Count == 0)
				return;

			// The files are sorted by full path, as with the file dialog, then inserted at the
			// insertion line as selected rows.
			fileList.Sort();
			this.AddListItem(fileList, true, this.listView_WordRepTable.TargetIndex);
		}

		private void listView_WordRepTable_KeyDown(object sender, KeyEventArgs e)
		{
			// リスト削除(Deleteキー)
			if (e.KeyCode == Keys.Delete)
			{
				this.DeleteListColumn();
				return;
			}
			// 全選択(Ctrl+Aキー)
			if (e.Control && e.KeyCode == Keys.A)
			{
				// Selection is changed in code here, so the buttons are refreshed by hand.
				foreach (ListViewItem item in this.listView_WordRepTable.Items)
				{
					item.Selected = true;
				}
				this.UpdateOperateListViewControl();
			}
		}

		private void listView_WordRepTable_KeyUp(object sender, KeyEventArgs e)
		{
			// 選択を動かすキーの後はボタンの状態を更新
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Home ||
				e.KeyCode == Keys.End || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown)
			{
				// These keys change the selection without a mouse click, so they get the same
				// refresh as MouseClick.
				this.UpdateOperateListViewControl();
			}
		}

		#endregion

		public int ConvertMode
		{
			set
			{
				// The value is kept for the footnote-command handler. Any non-zero mode disables
				// the footnote and list rows, check boxes included; mode 0 enables nothing back.
				this._convertMode = value;
				if (this._convertMode != 0)
				{
					this.checkBox_FootNote.Enabled = false;
					this.label_FootNoteB2Doc.Enabled = false;
					this.textBox_FootNoteB2Doc.Enabled = false;
					this.button_Ref_FootNoteB2Doc.Enabled = false;
					this.checkBox_List.Enabled = false;
					this.label_ListB2Doc.Enabled = false;
					this.textBox_ListB2Doc.Enabled = false;
					this.button_RefListB2Doc.Enabled = false;
				}
			}
		}

		public OptionSetting Setting
		{
			get
			{
				return this._setting;
			}
			set
			{
				this._setting = value;
			}
		}

		public bool InstalledWordRep
		{
			get
			{
				return this._installedWordRep;
			}
			set
			{
				this._installedWordRep = value;
				// Only false has an effect here, and it disables every control in the replacement
				// group. True leaves the controls as they are.
				if (!this._installedWordRep)
				{
					this.checkBox_WordRep.Enabled = false;
					this.checkBox_WordRepMulitLine.Enabled = false;
					this.label_WordRepTable.Enabled = false;
					this.listView_WordRepTable.Enabled = false;
					this.button_AddWordRepTable.Enabled = false;
					this.button_DelWordRepTable.Enabled = false;
					this.button_UpWordRepTable.Enabled = false;
					this.button_DownWordRepTable.Enabled = false;
				}
			}
		}
	}
}
