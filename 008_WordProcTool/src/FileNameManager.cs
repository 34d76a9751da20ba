/*
 * Works out every path that one Word conversion needs, and owns the temporary work folder that
 * holds the copy being edited. The constructor stores the source path, output folder and format
 * flag, then calls CreateAllPath. That creates a fresh, randomly named folder under the system
 * temp path and derives the copy and output paths from these values. The processor copies the
 * source into CopyWordFileName, edits that copy and saves to OutFileName; Clean then removes the
 * work folder. The setters change single fields only, so derived paths keep their old values until
 * CreateAllPath runs again.
 */
using System.IO;

namespace WordProcTool
{
    public class FileNameManager
    {
        // ************** イベント *************
        #region "イベント"
        #endregion

        // ************** 公開メンバ変数 *************
        #region "公開変数"
        #endregion

        // ************** 非公開メンバ変数 *************
        #region "非公開メンバ変数"
        private string _wordFileName;       // 編集対象WordのファイルPath
        private string _copyWordFileName;   // コピーされたWord FileのPath
        private string _outDirectoryName;   // 出力先のフォルダPath
        private string _workDirectory;      // 作業用フォルダPath
        private string _outFileName;        // 出力先のWordファイル名
        private bool _convertDocxToDoc;     // doc形式で出力するかどうか
        #endregion

        // ************** コンストラクタ *************
        #region "コンストラクタ"
        public FileNameManager(string wordFileName, string outDirectoryName, bool convertDocxToDoc)
        {
            this._wordFileName = wordFileName;
            this._outDirectoryName = outDirectoryName;
            this._convertDocxToDoc = convertDocxToDoc;
            // Each call makes a new folder, so calling CreateAllPath again leaves the earlier
            // folder on disk; Clean only acts on the latest WorkDirectory.
            CreateAllPath();
        }

        #endregion

        // ************** メソッド *****************
        #region "コンストラクタパブリックメソッド"

        public void CreateAllPath()
        {
            // 一時フォルダを作成する。
            this._workDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            if (!Directory.Exists(this._workDirectory))
            {
                Directory.CreateDirectory(this._workDirectory);
            }
            // The copy keeps the source's file name, so a document opened from it reports the same
            // Name as the original.
            this._copyWordFileName = Path.Combine(this._workDirectory, Path.GetFileName(this._wordFileName));
            // The output name is the source name without its extension plus "_k". For example,
            // "C:\in\report.docx" with output folder "D:\out" gives "D:\out\report_k", then
            // ".docx" with no conversion or ".doc" with conversion. An empty output folder leaves
            // a bare file name, relative to the current directory.
            this._outFileName = Path.Combine(this._outDirectoryName, Path.GetFileNameWithoutExtension(this._wordFileName) + "_k");
            if (!this._convertDocxToDoc)
            {
                this._outFileName += Path.GetExtension(this._wordFileName);
            }
            else
            {
                this._outFileName += ".doc";
            }
        }

        /// <summary>
        /// Deletes the top-level files of the work folder, then deletes the folder recursively once
        /// no files remain. Any failure, such as a locked file, ends the method quietly and may
        /// leave the folder on disk.
        /// </summary>
        public void Clean()
        {
            try
            {
                string[] files = Directory.GetFiles(this._workDirectory);
                foreach (string fileName in files)
                {
                    File.Delete(fileName);
                }
                if (Directory.GetFiles(this._workDirectory).Length == 0)
                {
                    Directory.Delete(this._workDirectory, true);
                }
            }
            catch
            {
                return;
            }
        }
        #endregion

        #region "プロパティ"
        public string WordFileName
        {
            get
            {
                return _wordFileName;
            }
            set
            {
                _wordFileName = value;
            }
        }

        public string CopyWordFileName
        {
            get
            {
                return _copyWordFileName;
            }
            set
            {
                _copyWordFileName = value;
            }
        }

        public string OutDirectoryName
        {
            get
            {
                return _outDirectoryName;
            }
            set
            {
                _outDirectoryName = value;
            }
        }

        public string WorkDirectory
        {
            get
            {
                return _workDirectory;
            }
            set
            {
                _workDirectory = value;
            }
        }

        public string OutFileName
        {
            get
            {
                return _outFileName;
            }
            set
            {
                _outFileName = value;
            }
        }

        public bool ConvertDocxToDoc
        {
            get
            {
                return _convertDocxToDoc;
            }
            set
            {
                _convertDocxToDoc = value;
            }
        }

        #endregion

        /// <summary>
        /// Lists the four path fields one per line with CRLF endings; OutFileName and the format
        /// flag are not part of the text.
        /// </summary>
        public override string ToString()
        {
            string retVal = "";

            retVal += "WordFileName : " + _wordFileName + "\r\n";
            retVal += "CopyWordFileName : " + _copyWordFileName + "\r\n";
            retVal += "OutDirectoryName : " + _outDirectoryName + "\r\n";
            retVal += "WorkDirectory : " + _workDirectory + "\r\n";
            return retVal;
        }
    }
}
