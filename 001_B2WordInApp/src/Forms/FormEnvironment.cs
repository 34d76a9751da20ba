/*
 * Implements the environment settings dialog. ReStore copies the shared
 * EnvironmentSetting.Instance values into the controls, and Store copies the controls back. The
 * MC-B2 version is read from, and changed by, the external B2autoExecVersion.exe, which reports
 * its result as an exit code; any code below 1 is treated as failure. The constructor records the
 * version in effect when the dialog opens, so that UndoB2Version can hand it back to the helper
 * later. A second group copies a bundled MathType translator table into the chosen install folder,
 * and the list style ID controls keep a live preview of the IDs they would produce.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using CaldaRa;

namespace B2WordInApp.Forms {
    public partial class FormEnvironment : Form {
        # region スレッド処理のデリゲート定義
        /// <summary>
        /// 汎用的なフォーム無効化処理のデリゲート
        /// </summary>
        private delegate void EnableFormCallback();
        /// <summary>
        /// B2バージョンテキストボックス操作デリゲート
        /// </summary>
        /// <param name="text">設定文字列</param>
        private delegate void SetB2VersionTextCallback(string text);
        /// <summary>
        /// フォーム前面化デリゲート
        /// </summary>
        private delegate void SetForegroundFormCallback();
        # endregion

        /// <summary>
        /// Version read when the dialog opened, in the helper's integer form; nonzero only if the
        /// helper started and returned an exit code of 1 or more.
        /// </summary>
        private int _B2Version;

        public FormEnvironment() {
            InitializeComponent();
            // Setting the index fires SelectedIndexChanged, which fills the ID preview and the
            // enabled state, also when the stored type is the same index.
            this.comboBox_ListIDChar.SelectedIndex = 0;

            // The helper reports the MC-B2 version through its exit code when run with "-V"; any
            // exit code below 1, or a helper that cannot start, means no version could be read.
            // The saved settings are shown either way, so that Store does not overwrite them with
            // the designer values.
            try {
                Process proc = Process.Start(Path.Combine(AppUtil.GetAppPath(), "B2autoExecVersion.exe"), "-V");
                proc.WaitForExit();
                if (proc.ExitCode < 1) {
                    _B2Version = 0;
                }
                else {
                    _B2Version = proc.ExitCode;
                }
            }
            catch (Exception) {
                _B2Version = 0;
            }
            // Runs after _B2Version is recorded; if the stored version is 0, ReStore starts the
            // helper again and may write the result into the settings.
            ReStore();
        }

        /// <summary>
        /// 設定値を画面表示
        /// </summary>
        private void ReStore() {
            // When the stored value differs from the designer's unchecked state, this assignment
            // raises CheckedChanged, which enables the log folder controls.
            checkBox_LogOut.Checked = EnvironmentSetting.Instance.IsOutputLog;
            textBox_LogOutDir.Text = EnvironmentSetting.Instance.LogOutDir;
            checkBox_LogDelete.Checked = EnvironmentSetting.Instance.IsDeleteSucessLog;
            // The helper is queried only when no version is stored yet. Its result goes straight
            // into the settings, before OK is pressed. If it fails, the version stays 0 and the
            // other settings are still shown.
            if (EnvironmentSetting.Instance.B2Version == 0) {
                try {
                    Process proc = Process.Start(Path.Combine(AppUtil.GetAppPath(), "B2autoExecVersion.exe"), "-V");
                    proc.WaitForExit();
                    if(proc.ExitCode >= 1) {
                        EnvironmentSetting.Instance.B2Version = (short)proc.ExitCode;
                    }
                }
                catch(Exception) {
                    MessageBox.Show(this, "MC-B2 バージョン設定に失敗しました。\r\n" +
                                    "MC-B2 が正しくインストールされているか確認してください。\r\n" +
                                    "現在のディレクトリ=[" + Directory.GetCurrentDirectory() + "]",
                                    "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            textBox_B2Vesion.Text = GetVersionString(EnvironmentSetting.Instance.B2Version);
            textBox_MathTypeDir.Text = EnvironmentSetting.Instance.MathTypeDir;
            // Assumes the ListStyleIDType values match the combo item order 0–3; a value outside
            // that range, or a digit count outside 1–4, makes the control setter throw
            // ArgumentOutOfRangeException.
            this.comboBox_ListIDChar.SelectedIndex = (int)EnvironmentSetting.Instance.ListStyleIDType;
            this.numericUpDown_ListIDNum.Value = EnvironmentSetting.Instance.ListStyleIDDigitNum;
        }

        /// <summary>
        /// The first digit becomes the major part and the rest follows a dot: 123 gives "1.23". Any
        /// value with fewer than three digits, including the unknown value 0, gives an empty
        /// string.
        /// </summary>
        private string GetVersionString(short version){
            string strVer = version.ToString();

            if (strVer.Length < 3) {
                return "";
            }

            return strVer[0] + "." + strVer.Substring(1);
        }

        /// <summary>
        /// 画面表示を設定値に反映
        /// </summary>
        public void Store() {
            // Inverse of ReStore; each value is taken from its control and written to the shared
            // settings.
            EnvironmentSetting.Instance.IsOutputLog = checkBox_LogOut.Checked;
            EnvironmentSetting.Instance.LogOutDir = textBox_LogOutDir.Text;
            EnvironmentSetting.Instance.IsDeleteSucessLog = checkBox_LogDelete.Checked;
            short b2Version;
            // Removing the dot undoes GetVersionString, so "1.23" is stored as 123. An empty box
            // fails TryParse and is stored as 0, which is the value ReStore treats as no version.
            if(short.TryParse(textBox_B2Vesion.Text.Replace(".", "") , out b2Version)){
                EnvironmentSetting.Instance.B2Version = b2Version;
            }
            else{
                EnvironmentSetting.Instance.B2Version = 0;
            }

            EnvironmentSetting.Instance.MathTypeDir = textBox_MathTypeDir.Text;
            // Uses the same index-to-enum mapping as ReStore; the up-down range of 1–4 always fits
            // in a short.
            EnvironmentSetting.Instance.ListStyleIDType = (ListStyleIDType)this.comboBox_ListIDChar.SelectedIndex;
            EnvironmentSetting.Instance.ListStyleIDDigitNum = (short)this.numericUpDown_ListIDNum.Value;
        }

        /// <summary>
        /// B2バージョンを変更前のバージョンに戻す。
        /// </summary>
        public void UndoB2Version() {
            // Does nothing when no version was read at open. The helper is run with the saved
            // number as its only argument, and its exit code is not checked. A retry happens only
            // when starting or waiting throws, so count runs from 0 to 11 for at most 11 attempts.
            if (_B2Version != 0) {
                short count = 0;
                while (count <= 10) {
                    try {
                        Process proc = Process.Start(Path.Combine(AppUtil.GetAppPath(), "B2autoExecVersion.exe"), _B2Version.ToString());
                        proc.WaitForExit();
                        break;
                    }
                    catch (Exception) {
                        count++;
                        if (count > 10) {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when both files exist and match byte for byte with the same length.
        /// </summary>
        private bool IsSameFile(string srcFileName, string cmpFileName){
            if (! File.Exists(srcFileName) || !File.Exists(cmpFileName)) {
                return false;
            }

            FileStream srcFS = new FileStream(srcFileName, FileMode.Open, FileAccess.Read);
            FileStream cmpFS = new FileStream(cmpFileName, FileMode.Open, FileAccess.Read);

            int srcByte;
            int cmpByte;
            bool isSame = false;
            // ReadByte returns -1 at end of stream. Equal bytes continue the loop, and equal -1
            // values mean both files ended together. Any mismatch breaks with false, including one
            // file ending first, for example 3 bytes against 4.
            while(true){
                srcByte = srcFS.ReadByte();
                cmpByte = cmpFS.ReadByte();
                if (srcByte == cmpByte) {
                    if( srcByte == -1){
                        isSame = true;
                    }
                    else {
                        continue;
                    }
                }
                break;
            }

            srcFS.Close();
            cmpFS.Close();

            return isSame;
        }

        /// <summary>
        /// Builds a format string with one "0" per digit and formats the samples 1 to 4. For 3
        /// digits, the format "000" gives "001, 002, 003, 004, ".
        /// </summary>
        private string GetSampleNumString() {
            string digit = "";
            string imageStr = "";
            // The up-down value is a decimal, so i is converted for the comparison; the range 1–4
            // gives 1 to 4 zeros.
            for(int i = 0; i < this.numericUpDown_ListIDNum.Value; i++){
                digit += "0";
            }
            // Four samples, each followed by ", ", in the same shape as the fixed alphabet
            // previews in ListIDValueChanged.
            for (int i = 1; i < 5; i++) {
                imageStr += i.ToString(digit) + ", ";
            }
            return imageStr;
        }

        /// <summary>
        /// ログ出力フォルダ参照ボタン押下
        /// </summary>
        private void button_LogOutDir_Click(object sender, EventArgs e) {
            this.folderBrowserDialog_LogOutDir.Description = "ログファイル 出力フォルダの指定";
            // The dialog starts at the current folder only when that folder exists; otherwise it
            // opens at its own default.
            if ((textBox_LogOutDir.Text.Length > 0) && 
                (Directory.Exists(textBox_LogOutDir.Text))) {
                this.folderBrowserDialog_LogOutDir.SelectedPath = textBox_LogOutDir.Text;
            }
            if (this.folderBrowserDialog_LogOutDir.ShowDialog() == DialogResult.OK) {
                textBox_LogOutDir.Text = this.folderBrowserDialog_LogOutDir.SelectedPath;
            }
        }

        /// <summary>
        /// ログ出力するチェックボタン 選択状態変更
        /// </summary>
        private void checkBox_LogOut_CheckedChanged(object sender, EventArgs e) {
            // These four controls start disabled in the designer and are only usable while log
            // output is checked.
            if (checkBox_LogOut.Checked) {
                label_LogOutDir.Enabled = true;
                textBox_LogOutDir.Enabled = true;
                button_LogOutDir.Enabled = true;
                checkBox_LogDelete.Enabled = true;
            }
            else {
                label_LogOutDir.Enabled = false;
                textBox_LogOutDir.Enabled = false;
                button_LogOutDir.Enabled = false;
                checkBox_LogDelete.Enabled = false;
            }
        }

        /// <summary>
        /// バージョン設定ボタン 押下
        /// </summary>
        private void button_SettingB2Vesion_Click(object sender, EventArgs e) {
            try {
                // The first start gets the displayed version with its dot removed, for example
                // "123". The exit code read back comes from the second start, which has no
                // argument.
                Process proc = Process.Start(Path.Combine(AppUtil.GetAppPath(), "B2autoExecVersion.exe"), textBox_B2Vesion.Text.Replace(".", ""));
                proc = Process.Start(Path.Combine(AppUtil.GetAppPath(), "B2autoExecVersion.exe"));
                proc.WaitForExit();
                if (proc.ExitCode < 1) {
                    MessageBox.Show(this, "MC-B2 バージョン設定に失敗しました。\r\n" +
                                    "MC-B2 が正しくインストールされているか確認してください。",
                                    "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Only the text box changes here; the settings receive the new version when Store
                // is called.
                textBox_B2Vesion.Text = GetVersionString((short)proc.ExitCode);
            }
            catch (Exception) {
                MessageBox.Show(this, "MC-B2 バージョン設定ダイアログの起動に失敗しました。",
                                "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void button_OK_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void button_LatestB2Version_Click(object sender, EventArgs e) {

            try {
                // Runs the helper with "-T" and then "-V". Both exit codes must be 1 or more, and
                // the displayed version comes from the "-V" run. Either failure leaves the text
                // box unchanged.
                Process proc = Process.Start(Path.Combine(AppUtil.GetAppPath(), "B2autoExecVersion.exe"), "-T");
                proc.WaitForExit();
                if (proc.ExitCode < 1) {
                    MessageBox.Show(this, "MC-B2 バージョン設定に失敗しました。\r\n" +
                                    "MC-B2 が正しくインストールされているか確認してください。",
                                    "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                
                proc = Process.Start(Path.Combine(AppUtil.GetAppPath(), "B2autoExecVersion.exe"), "-V");
                proc.WaitForExit();
                if (proc.ExitCode < 1) {
                    MessageBox.Show(this, "MC-B2 バージョン取得に失敗しました。\r\n" +
                                    "MC-B2 が正しくインストールされているか確認してください。",
                                    "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                textBox_B2Vesion.Text = GetVersionString((short)proc.ExitCode);
            }
            catch (Exception) {
                MessageBox.Show(this, "MC-B2 バージョン設定に失敗しました。\r\n" +
                                "MC-B2 が正しくインストールされているか確認してください。",
                                "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void button_Ref_MathTypeDir_Click(object sender, EventArgs e) {
            // When the box is empty, the dialog starts at this folder if it exists. A non-empty
            // path that does not exist gets no preselection, and the default is not used either.
            string DEFAULT_DIR = @"C:\Program Files\MathType";
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "MathType のインストールフォルダを指定してください。" +
                                "\r\n\r\n" +
                                "デフォルトのインストール先は、 \"" + DEFAULT_DIR + "\" です。";
            if (textBox_MathTypeDir.Text.Length > 0) {
                if (Directory.Exists(textBox_MathTypeDir.Text)) {
                    dialog.SelectedPath = textBox_MathTypeDir.Text;
                }
            }
            else if(Directory.Exists(DEFAULT_DIR)){
                dialog.SelectedPath = DEFAULT_DIR;
            }

            if (dialog.ShowDialog() == DialogResult.OK) {
                textBox_MathTypeDir.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// The folder is checked first, then MathType's version is read, and a bundled table is
        /// chosen by that version. The copy is skipped if the installed file is already identical,
        /// and otherwise needs the user's confirmation. Any exception not caught earlier is
        /// reported with its message.
        /// </summary>
        private void button_UpdateMathType_Click(object sender, EventArgs e) {
            string srcFileName = null;
            string dstFileName = null;
            string newFileName = null;
            try{
                if (string.IsNullOrEmpty(textBox_MathTypeDir.Text)) {
                    MessageBox.Show(this, "MathTypeのインストールフォルダが指定されていません。",
                        "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (!Directory.Exists(textBox_MathTypeDir.Text)) {
                    MessageBox.Show(this, "MathTypeのインストールフォルダが存在しません。\r\n正しいインストールフォルダを指定してください。",
                        "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                CaldaRa.MathType.MTAPI mTAPI;
                try {
                    mTAPI = new CaldaRa.MathType.MTAPI(textBox_MathTypeDir.Text);
                    // The version and minor number go into the shared settings at once, before OK,
                    // and stay there even if a later step returns early.
                    EnvironmentSetting.Instance.MathTypeVersion = mTAPI.Version;
                    EnvironmentSetting.Instance.MathTypeMinor = mTAPI.Minor;
                    mTAPI.Clean();
                }
                catch {
                    MessageBox.Show(this, "MathTypeが正しくインストールされていない可能性があります。\r\nMathTypeのインストールを確認してください。",
                                    "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Version 6 is split by its minor number: 70 and above installs the "(6.7)" table
                // under a different target name, and 60–69 installs "(6.6)" under MathML2Base.tdl.
                // For example, 6.65 copies MathML2Base(6.6).tdl to Translators\MathML2Base.tdl.
                // Version 5 and every other version use MathML2Base.tdl.
                switch (EnvironmentSetting.Instance.MathTypeVersion) {
                    case 5:
                        srcFileName = "MathML2Base.tdl";
                        newFileName = "MathML2Base.tdl";
                        break;
                    case 6:
                        if (EnvironmentSetting.Instance.MathTypeMinor >= 70) {
                            srcFileName = "MathML2 (base rules)(6.7).tdl";
                            newFileName = "MathML2 (base rules).tdl";
                        }
                        else if (EnvironmentSetting.Instance.MathTypeMinor >= 60) {
                            srcFileName = "MathML2Base(6.6).tdl";
                            newFileName = "MathML2Base.tdl";
                        }
                        else {
                            srcFileName = "MathML2Base.tdl";
                            newFileName = "MathML2Base.tdl";
                        }
                        break;
                    default:
                        srcFileName = "MathML2Base.tdl";
                        newFileName = "MathML2Base.tdl";
                        break;
                }

                // Source tables are looked up in the application folder, not in the MathType
                // folder.
                srcFileName = Path.Combine(AppUtil.GetAppPath(), srcFileName);
                if (! File.Exists(srcFileName)) {
                    MessageBox.Show(this, "コピー元ファイル '" + Path.GetFileName(srcFileName) + "' が存在しません。",
                                    "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                string translatorsPath = Path.Combine(textBox_MathTypeDir.Text, "Translators");

                if (!Directory.Exists(translatorsPath)) {
                    MessageBox.Show(this, "MathTypeのインストールフォルダにTranslatorsディレクトリが存在しません。",
                                    "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                dstFileName = Path.Combine(translatorsPath, newFileName);
                // A missing target makes IsSameFile return false, so the update goes on.
                if (IsSameFile(srcFileName, dstFileName)) {
                    MessageBox.Show(this, "既に最新のテーブルに更新されています。", 
                        "B2-WordIn", MessageBoxButtons.OK);
                    return;
                }

                if (MessageBox.Show(this, "MathTypeのユーザ定義テーブル 'Translators\\" + newFileName + "' を更新します。\r\nよろしいですか？",
                    "B2-WordIn", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                    // The installed table is first copied beside itself with a timestamp and
                    // ".old" appended, so the previous contents are kept before the overwrite.
                    File.Copy(Path.Combine(translatorsPath,   newFileName), 
                              Path.Combine(translatorsPath, newFileName + DateTime.Now.ToString("MMddhhmmss") + ".old"), true);
                    // Overwrite is allowed, so an existing table is replaced in place.
                    File.Copy(srcFileName, Path.Combine(translatorsPath, newFileName), true);
                    MessageBox.Show(this, "MathTypeのユーザ定義テーブルを更新しました。",
                    "B2-WordIn", MessageBoxButtons.OK);
                }
            }
            catch(Exception ex) {
                // Catches failures from the checks and copies above; the MathType construction has
                // its own catch and message.
                MessageBox.Show(this, "MathTypeのユーザ定義テーブルを更新できません。\r\n" + ex.Message, 
                    "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }     
        }

        /// <summary>
        /// Both ID controls share one handler, so the preview and the enabled states change
        /// together.
        /// </summary>
        private void comboBox_ListIDChar_SelectedIndexChanged(object sender, EventArgs e) {
            ListIDValueChanged(sender, e);
        }

        private void numericUpDown_ListIDNum_ValueChanged(object sender, EventArgs e) {
            ListIDValueChanged(sender, e);
        }

        /// <summary>
        /// Indexes follow the combo items: 0 and 1 are half- and full-width letters with a fixed
        /// two-letter preview and no digit count; 2 and 3 are half- and full-width digits, which
        /// use the digit count.
        /// </summary>
        private void ListIDValueChanged(object sender, EventArgs e) {
            this.textBox_ListIDImage.Text = "";
            switch (this.comboBox_ListIDChar.SelectedIndex) {
                case 0:
                    this.label_ListIDNum.Enabled = false;
                    this.numericUpDown_ListIDNum.Enabled = false;
                    this.textBox_ListIDImage.Text = "AA, AB, AC, AD, ";
                    break;
                case 1:
                    this.label_ListIDNum.Enabled = false;
                    this.numericUpDown_ListIDNum.Enabled = false;
                    this.textBox_ListIDImage.Text = "ＡＡ, ＡＢ, ＡＣ, ＡＤ, ";
                    break;
                case 2:
                    this.label_ListIDNum.Enabled = true;
                    this.numericUpDown_ListIDNum.Enabled = true;
                    this.textBox_ListIDImage.Text = GetSampleNumString();
                    break;
                case 3:
                    this.label_ListIDNum.Enabled = true;
                    this.numericUpDown_ListIDNum.Enabled = true;
                    string halfNumber = GetSampleNumString();
                    StringBuilder fullNumber = new StringBuilder();
                    for(int i = 0; i < halfNumber.Length; i++) {
                        char ch = halfNumber[i];
                        // Maps ASCII '0'–'9' (0x30–0x39) onto the full-width digits U+FF10–U+FF19
                        // by the same offset, so '1' becomes '１'. Commas and spaces are copied
                        // unchanged.
                        if(( 0x30 <= ch) && (ch <= 0x39)) {
                            fullNumber.Append((char)((0xFF10) + (ch - 0x30)));
                        }
                        else {
                            fullNumber.Append(ch);
                        }
                    }
                    this.textBox_ListIDImage.Text = fullNumber.ToString();
                    break;
            }
        }
    }
}
