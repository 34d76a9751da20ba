/*
 * Collects the basic settings for a new MC-B2 document in a modal dialog and exposes them through
 * properties. Picking a paper fills the width and height boxes. Editing those boxes moves the
 * combo to the B2PageType.USER index. Choosing vertical composition forces right binding. On OK,
 * the combo index is cast to B2PageType and stored as its name, the radio and check states become
 * flags, and the size texts are parsed to whole numbers with fallbacks.
 */
using System;
using System.Windows.Forms;
using CaldaRa.B2;
using CaldaRa.Utils;

namespace B2WordInApp.Forms
{
    /// <summary>
    /// MC-B2文書の基本情報設定フォーム
    /// </summary>
    public partial class FormDocBasicInfo : Form
    {
        /// <summary>
        /// Backing fields for the properties; buttonOK_Click is the only code in this form that
        /// copies the control states into them.
        /// </summary>
        private string _pageType;
        private bool _paperDir;
        private bool _compDir;
        private bool _toji;
        private bool _mihiraki;
        /// <summary>
        /// Width and height hold the whole number parsed from the size boxes, whose texts carry an
        /// "mm" suffix.
        /// </summary>
        private long _sizeW;
        private long _sizeH;

        #region プロパティ
        /// <summary>
        /// 文書用紙種別
        /// </summary>
        public string PageType
        {
            get { return this._pageType; }
            set { this._pageType = value; }
        }
        /// <summary>
        /// 用紙方向フラグ [true]横置き [false]縦置き
        /// </summary>
        public bool PaperDir
        {
            get { return this._paperDir; }
            set { this._paperDir = value; }
        }
        /// <summary>
        /// 組方向フラグ [true]横組 [false]縦組
        /// </summary>
        public bool CompDir
        {
            get { return this._compDir; }
            set { this._compDir = value; }
        }
        /// <summary>
        /// 綴じ方フラグ [true]左綴じ [false]右綴じ
        /// </summary>
        public bool Toji
        {
            get { return this._toji; }
            set { this._toji = value; }
        }
        /// <summary>
        /// 見開きフラグ [true]見開き [false]見開きでない
        /// </summary>
        public bool Mihiraki
        {
            get { return this._mihiraki; }
            set { this._mihiraki = value; }
        }
        /// <summary>
        /// 文書幅
        /// </summary>
        public long SizeW
        {
            get { return this._sizeW; }
            set { this._sizeW = value; }
        }
        /// <summary>
        /// 文書高さ
        /// </summary>
        public long SizeH
        {
            get { return this._sizeH; }
            set { this._sizeH = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormDocBasicInfo()
        {
            InitializeComponent();

            // Selecting A4 here runs comboBox_PaperLst_SelectedIndexChanged, which writes 210 mm ×
            // 297 mm into the size boxes. The TextChanged handlers are attached only afterwards;
            // if they were attached earlier, that write would move the selection straight to the
            // user-defined index.
            this.comboBox_PaperLst.SelectedIndex = 1;
            this.textBox_PageCX.TextChanged += new EventHandler(textBox_Page_TextChanged);
            this.textBox_PageCY.TextChanged += new EventHandler(textBox_Page_TextChanged);
        }

        /// <summary>
        /// 用紙選択コンボボックスの変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_PaperLst_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting either text box fires textBox_Page_TextChanged, which moves the selection to
            // B2PageType.USER's index. Each case therefore reassigns its own index after writing
            // the sizes, so the chosen paper stays selected. If the index had moved, the
            // reassignment raises this handler again and writes the same sizes.
            switch (this.comboBox_PaperLst.SelectedIndex)
            {
                case 0: // A3
                    this.textBox_PageCX.Text = "297 mm";
                    this.textBox_PageCY.Text = "420 mm";
                    this.comboBox_PaperLst.SelectedIndex = 0;
                    break;
                case 1: // A4
                    this.textBox_PageCX.Text = "210 mm";
                    this.textBox_PageCY.Text = "297 mm";
                    this.comboBox_PaperLst.SelectedIndex = 1;
                    break;
                case 2: // A5
                    this.textBox_PageCX.Text = "148 mm";
                    this.textBox_PageCY.Text = "210 mm";
                    this.comboBox_PaperLst.SelectedIndex = 2;
                    break;
                case 3: // A6
                    this.textBox_PageCX.Text = "105 mm";
                    this.textBox_PageCY.Text = "148 mm";
                    this.comboBox_PaperLst.SelectedIndex = 3;
                    break;
                case 4: // B4
                    this.textBox_PageCX.Text = "257 mm";
                    this.textBox_PageCY.Text = "364 mm";
                    this.comboBox_PaperLst.SelectedIndex = 4;
                    break;
                case 5: // B5
                    this.textBox_PageCX.Text = "182 mm";
                    this.textBox_PageCY.Text = "257 mm";
                    this.comboBox_PaperLst.SelectedIndex = 5;
                    break;
                case 6: // B6
                    this.textBox_PageCX.Text = "128 mm";
                    this.textBox_PageCY.Text = "182 mm";
                    this.comboBox_PaperLst.SelectedIndex = 6;
                    break;
                // The user-defined entry, and no selection (-1), leave the size boxes as they are.
                default:
                    break;
            }
        }
        /// <summary>
        /// 組方向ラジオボタンの変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_KumiDirV_CheckedChanged(object sender, EventArgs e)
        {
            // Vertical composition forces right binding and locks both binding buttons. Checking
            // radioButton_KumiDirH unchecks this button and raises this event again, so the else
            // branch runs on return to horizontal, re-enabling both buttons and resetting the
            // binding to left.
            if (this.radioButton_KumiDirV.Checked)
            {
                this.radioButton_TojiR.Checked = true;
                this.radioButton_TojiL.Enabled = false;
                this.radioButton_TojiR.Enabled = false;
            }
            else
            {
                this.radioButton_TojiL.Checked = true;
                this.radioButton_TojiL.Enabled = true;
                this.radioButton_TojiR.Enabled = true;
            }
        }
        /// <summary>
        /// [キャンセル]ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult lets a ShowDialog caller see Cancel; no property is written on
            // this path.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// [OK]ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // 文書用紙種別の取得
            B2PageType pageType = (B2PageType)this.comboBox_PaperLst.SelectedIndex;
            // The cast relies on the combo items being in the same order as B2PageType. Listed
            // members are stored as their name through the enum's TypeConverter, so the A4 entry
            // gives "A4". Any other value, such as -1 when nothing is selected, falls back to the
            // name of A4.
            switch (pageType)
            {
                case B2PageType.A3:
                case B2PageType.A4:
                case B2PageType.A5:
                case B2PageType.A6:
                case B2PageType.B4:
                case B2PageType.B5:
                case B2PageType.B6:
                case B2PageType.USER:
                    this._pageType = System.ComponentModel.TypeDescriptor.GetConverter(pageType).ConvertToString(pageType);
                    break;
                default:
                    this._pageType = System.ComponentModel.TypeDescriptor.GetConverter(typeof(B2PageType)).
                        ConvertToString(B2PageType.A4);
                    break;
            }

            // 用紙方向フラグ [true]横置き [false]縦置き
            if (this.radioButton_PaperDirH.Checked)
                this._paperDir = true;

            // 組方向フラグ [true]横組 [false]縦組
            if (this.radioButton_KumiDirH.Checked)
                this._compDir = true;

            // 綴じ方フラグ [true]左綴じ [false]右綴じ
            if (this.radioButton_TojiL.Checked)
                this._toji = true;

            // 見開きフラグ [true]見開き [false]見開きでない
            if (this.checkBox_Mihiraki.Checked)
                this._mihiraki = true;

            // 文書幅・高さ
            try
            {
                // The first element returned by StringUtil.DivideNumberString is parsed as a whole
                // number; for "210 mm", when that element is "210", SizeW becomes 210. A null or
                // empty result, or text such as "210.5" that long.TryParse rejects, falls back to
                // 297 for width and 420 for height, the A3 values from the list.
                string[] ss;
                // 文書幅
                ss = StringUtil.DivideNumberString(this.textBox_PageCX.Text);
                if ((ss != null) && (ss.Length > 0))
                {
                    if (!long.TryParse(ss[0], out this._sizeW))
                        this._sizeW = 297;
                }
                else
                    this._sizeW = 297;

                // 文書高さ
                ss = StringUtil.DivideNumberString(this.textBox_PageCY.Text);
                if ((ss != null) && (ss.Length > 0))
                {
                    if (!long.TryParse(ss[0], out this._sizeH))
                        this._sizeH = 420;
                }
                else
                    this._sizeH = 420;
            }
            catch
            {
                // Any exception from the parsing resets both sizes together, even a width that had
                // already been parsed.
                this._sizeW = 297;
                this._sizeH = 420;
            }

            // The properties are filled only on this path, and the caller sees OK through
            // DialogResult.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 文書用紙 幅・高さフィールドの内容変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_Page_TextChanged(object sender, EventArgs e)
        {
            // Runs for every text change, including those written by
            // comboBox_PaperLst_SelectedIndexChanged, which is why that handler re-selects its
            // paper afterwards.
            this.comboBox_PaperLst.SelectedIndex = (int)B2PageType.USER; // 文書用紙選択コンボボックスを"ユーザ定義サイズ"に変更
        }
    }
}
