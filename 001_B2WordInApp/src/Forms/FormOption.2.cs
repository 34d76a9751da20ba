using System;
using System.ComponentModel;
using System.Windows.Forms;
using B2WordInApp;
using B2WordInApp.Forms.Controls;
using CaldaRa.Setting.Option;

namespace B2WordInApp.Forms
{
	public partial class FormOption : Form
	{

		/// <summary>
		/// Checking Word math greys out Type1, because Type1 cannot be used with formulas built in
		/// the equation builder. If Type1 was already selected, the user is warned and the choice
		/// moves to MathLight. Setting MathLight raises radioButton_Type1Math_CheckedChanged, which
		/// turns panel_Letterform back on.
		/// </summary>
		private void checkBox_WordMath_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_WordMath.Checked)
			{
				this.radioButton_Type1Math.Enabled = false;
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

		/// <summary>
		/// The Type1 choice has no letterform options, so panel_Letterform is enabled exactly when
		/// Type1 is not checked.
		/// </summary>
		private void radioButton_Type1Math_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButton_Type1Math.Checked)
			{
				this.panel_Letterform.Enabled = false;
				return;
			}
			this.panel_Letterform.Enabled = true;
		}

		/// <summary>
		/// The dialog opens on the current file only if that file still exists. For an empty or
		/// missing path it falls back to the folder remembered from the last pick, if one was
		/// stored.
		/// </summary>
		private void button_RefListB2Doc_Click(object sender, EventArgs e)
		{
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
			this._ofd.Filter = "MC-B2 文書 (*.mcd)|*.mcd|MC-B2 テンプレート (*.mct)|*.mct|すべてのファイル (*.*)|*.*";
			this._ofd.FilterIndex = 0;
			this._ofd.Title = "表組用のMC-B2文書を開く";
			if (this._ofd.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// A dialog that returns OK with no file name leaves the text box and the remembered
			// folder unchanged.
			if (this._ofd.FileName.Length == 0)
			{
				return;
			}
			// The folder is remembered so that the next browse starts there even after the text
			// box is cleared.
			this._listB2InitialDirectory = System.IO.Path.GetDirectoryName(this._ofd.FileName);
			this.textBox_ListB2Doc.Text = this._ofd.FileName;
		}

		private void checkBox_List_CheckedChanged(object sender, EventArgs e)
		{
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

		/// <summary>
		/// Focus moves to the size field so the user can type the reference character size right
		/// after ticking the box.
		/// </summary>
		private void checkBox_ToCharNum_CheckedChanged(object sender, EventArgs e)
		{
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

		/// <summary>
		/// The unit control does its own validation; this handler only routes the form's Validating
		/// event to it.
		/// </summary>
		private void domainUpDownUnit_RefCharSize_Validating(object sender, CancelEventArgs e)
		{
			this.domainUpDownUnit_RefCharSize.DomainUpDownUnit_Validating(sender, e);
		}

		private void domainUpDownUnit_EmptySize_Validating(object sender, CancelEventArgs e)
		{
			this.domainUpDownUnit_EmptySize.DomainUpDownUnit_Validating(sender, e);
		}

		/// <summary>
		/// A stale or empty path is not passed to the folder dialog; it then opens on whatever
		/// SelectedPath it last had.
		/// </summary>
		private void button_RefFigureDir_Click(object sender, EventArgs e)
		{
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

		/// <summary>
		/// This property is write-only. Any nonzero mode disables the footnote and list controls.
		/// Setting it back to 0 does not re-enable them.
		/// </summary>
		public int ConvertMode
		{
			set
			{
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

		/// <summary>
		/// A false value disables every word-replacement control. A true value enables nothing, so
		/// the controls keep their designer state.
		/// </summary>
		public bool InstalledWordRep
		{
			get
			{
				return this._installedWordRep;
			}
			set
			{
				this._installedWordRep = value;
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
