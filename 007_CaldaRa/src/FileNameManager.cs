/*
 * Takes a Word input file, an output directory and an optional file header, and derives every path
 * that a conversion uses. CreateAllPath runs from the constructor. It creates a randomly named
 * temporary work directory and fills the output paths and temporary paths from one base name.
 * Clean removes the files in the current work directory and then the directory. The properties
 * expose each path and can replace it one at a time.
 */
using System.IO;

namespace CaldaRa
{
    /// <summary>
    /// Each path field is only a string until CreateAllPath recomputes all of them; setting one
    /// property never updates the others.
    /// </summary>
    public class FileNameManager
    {
        /// <summary>Wordの入力ドキュメント・ファイル名</summary>
        private string _wordFileName;
        /// <summary>Wordのコピー先ドキュメント・ファイル名</summary>
        private string _copyWordFileName;
        /// <summary>出力ディレクトリ名</summary>
        private string _outDirectoryName;
        /// <summary>出力先の図表ディレクトリ名</summary>
        private string _outFigureDirectory;
        /// <summary>出力先の素材ディレクトリ名</summary>
        private string _outMaterialDirectory;
        /// <summary>出力B2ドキュメント・ファイル名</summary>
        private string _outB2DocFileName;
        /// <summary>出力B2表組ドキュメント・ファイル名</summary>
        private string _outB2ListDocFileName;
        /// <summary>出力B2脚注ドキュメント・ファイル名</summary>
        private string _outB2FootNoteDocFileName;
        /// <summary>出力予定の括弧テキストファイルパス</summary>
        private string _outB2TextFileName;
        /// <summary>出力予定のスタイルファイルパス</summary>
        private string _outB2StyleFileName;
        ////一時ディレクトリパス
        private string _workDirectory;
        /// <summary>一時HTMLファイル・ファイルパス</summary>
        private string _workWordHtmlFileName;
        /// <summary>WordMLファイル・ファイルパス</summary>
        private string _workWordMLFileName;
        /// <summary>一時WordXMLファイル・ファイルパス</summary>
        private string _workWordXmlFileName;
        /// <summary>一時表組WordXMLファイル・ファイルパス</summary>
        private string _workListXmlFileName;
        /// <summary>一時脚注WordXMLファイル・ファイルパス</summary>
        private string _workFootNoteXmlFileName;
        /// <summary>一時スタイルWordXMLファイル・ファイルパス</summary>
        private string _workStyleXmlFileName;
        /// <summary>B2の括弧テキストファイルパス</summary>
        private string _workB2TextFileName;
        /// <summary>表組B2の括弧テキストファイルパス</summary>
        private string _workB2ListTextFileName;
        /// <summary>脚注B2の括弧テキストファイルパス</summary>
        private string _workB2FootNoteTextFileName;
        /// <summary>B2のスタイルファイルパス</summary>
        private string _workB2StyleFileName;
        /// <summary>表組B2のスタイルファイルパス</summary>
        private string _workB2ListStyleFileName;
        /// <summary>脚注B2のスタイルファイルパス</summary>
        private string _workB2FootNoteStyleFileName;
        /// <summary>出力ファイルヘッダ</summary>
        private string _outFileHeader;

        /// <summary>
        /// Construction has a side effect: CreateAllPath creates a new directory under the system
        /// temp path.
        /// </summary>
        public FileNameManager(string wordFileName, string outDirectoryName, string outFileHeader)
        {
            this._wordFileName = wordFileName;
            this._outDirectoryName = outDirectoryName;
            this._outFileHeader = outFileHeader;
            CreateAllPath();
        }
        /// <summary>ファイル入出力のパスをすべて作成</summary>
        public void CreateAllPath()
        {
            //一時ディレクトリをランダムな名前で作成
            this._workDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Each call to CreateAllPath makes a new random directory and points every work path
            // at it; Clean only removes whichever directory _workDirectory holds at that time.
            if (!Directory.Exists(this._workDirectory)) { Directory.CreateDirectory(this._workDirectory); }
            //出力ファイルのもとになるファイル名
            string baseFileName;
            // The base name is the header when it is non-empty, otherwise the Word file name
            // without extension: "C:\docs\report.docx" with header "" gives "report", with header
            // "book" gives "book".
            if (string.IsNullOrEmpty(this._outFileHeader))
            {
                //基になるファイル名はWordのファイル名
                baseFileName = Path.GetFileNameWithoutExtension(this._wordFileName);
            }
            else
            {
                //基になるファイルネームは指定があればそれ
                baseFileName = this._outFileHeader;
            }
            // Output paths sit directly in the output directory: with base "report" and directory
            // "D:\out" this gives "D:\out\report.mcd", "D:\out\report_表組.mcd" and so on. The
            // figure and material entries are directory paths, and nothing here creates them.
            this._outB2DocFileName = Path.Combine(this._outDirectoryName, baseFileName + ".mcd");
            this._outB2ListDocFileName = Path.Combine(this._outDirectoryName, baseFileName + "_表組.mcd");
            this._outB2FootNoteDocFileName = Path.Combine(this._outDirectoryName, baseFileName + "_脚注.mcd");
            this._outFigureDirectory = Path.Combine(this._outDirectoryName, baseFileName + "_図表");
            this._outMaterialDirectory = Path.Combine(this._outDirectoryName, baseFileName + "_素材");
            this._outB2TextFileName = Path.Combine(this._outDirectoryName, baseFileName + ".txt");
            this._outB2StyleFileName = Path.Combine(this._outDirectoryName, baseFileName + ".sty");

            // The copy keeps the input's own extension, so "report.docx" is copied as
            // "<work>\report.docx" and "report.doc" as "<work>\report.doc".
            this._copyWordFileName = Path.Combine(this._workDirectory, baseFileName + Path.GetExtension(this._wordFileName));
            this._workWordHtmlFileName = Path.Combine(this._workDirectory, baseFileName + ".htm");
            // This path and the one on the next line resolve to the same file, "<base>.xml", so
            // whatever writes one replaces the other.
            this._workWordMLFileName = Path.Combine(this._workDirectory, baseFileName + ".xml");
            this._workWordXmlFileName = Path.Combine(this._workDirectory, baseFileName + ".xml");
            this._workListXmlFileName = Path.Combine(this._workDirectory, baseFileName + "_表組.xml");
            this._workFootNoteXmlFileName = Path.Combine(this._workDirectory, baseFileName + "_脚注.xml");
            this._workStyleXmlFileName = Path.Combine(this._workDirectory, baseFileName + "_スタイル.xml");
            // The work text and style files share names with the output ones on the same base.
            // They differ only in directory, e.g. "<work>\report.txt" against "D:\out\report.txt".
            this._workB2TextFileName = Path.Combine(this._workDirectory, baseFileName + ".txt");
            this._workB2ListTextFileName = Path.Combine(this._workDirectory, baseFileName + "_表組.txt");
            this._workB2FootNoteTextFileName = Path.Combine(this._workDirectory, baseFileName + "_脚注.txt");
            this._workB2StyleFileName = Path.Combine(this._workDirectory, baseFileName + ".sty");
            this._workB2ListStyleFileName = Path.Combine(this._workDirectory, baseFileName + "_表組.sty");
            this._workB2FootNoteStyleFileName = Path.Combine(this._workDirectory, baseFileName + "_脚注.sty");
        }
        /// <summary>変換で作ったファイルをすべて削除(基本的に掃除は終了時に行う)</summary>
        public void Clean()
        {
            // Any exception, such as a file still held open, ends cleanup at that point without
            // reporting, and the remaining files and the directory stay in place.
            try
            {
                //ディレクトリ内のファイルをすべて削除
                string[] tmpFiles = Directory.GetFiles(this._workDirectory);
                // Only files directly inside the work directory are deleted one by one here.
                foreach (string path in tmpFiles)
                {
                    File.Delete(path);
                }
                //ディレクトリ内にファイルがなかったらディレクトリを削除
                if (Directory.GetFiles(this._workDirectory).Length == 0)
                {
                    Directory.Delete(this._workDirectory, true);
                }
            }
            catch { ;}
        }

        /// <summary>
        /// Changing WordFileName, OutDirectoryName or the header does not rebuild the derived
        /// paths; CreateAllPath has to be called again, and that also creates a new work directory.
        /// </summary>
        public string WordFileName {
            get { return this._wordFileName; }
            set { this._wordFileName = value; }
        }
        public string CopyWordFileName {
            get { return this._copyWordFileName; }
            set { this._copyWordFileName = value; }
        }
        public string OutDirectoryName {
            get { return this._outDirectoryName; }
            set { this._outDirectoryName = value; }
        }
        public string OutFigureDirectory {
            get { return this._outFigureDirectory; }
            set { this._outFigureDirectory = value; }
        }
        public string OutMaterialDirectory {
            get { return this._outMaterialDirectory; }
            set { this._outMaterialDirectory = value; }
        }
        public string OutB2DocFileName {
            get { return this._outB2DocFileName; }
            set { this._outB2DocFileName = value; }
        }
        public string OutB2ListDocFileName {
            get { return this._outB2ListDocFileName; }
            set { this._outB2ListDocFileName = value; }
        }
        public string OutB2FootNoteDocFileName {
            get { return this._outB2FootNoteDocFileName; }
            set { this._outB2FootNoteDocFileName = value; }
        }
        public string OutB2TextFileName {
            get { return this._outB2TextFileName; }
            set { this._outB2TextFileName = value; }
        }
        public string OutB2StyleFileName {
            get { return this._outB2StyleFileName; }
            set { this._outB2StyleFileName = value; }
        }
        /// <summary>
        /// Clean deletes from whatever directory this holds, so assigning it redirects cleanup.
        /// </summary>
        public string WorkDirectory {
            get { return this._workDirectory; }
            set { this._workDirectory = value; }
        }
        public string WorkWordHtmlFileName {
            get { return this._workWordHtmlFileName; }
            set { this._workWordHtmlFileName = value; }
        }
        public string WorkWordMLFileName {
            get { return this._workWordMLFileName; }
            set { this._workWordMLFileName = value; }
        }
        public string WorkWordXmlFileName {
            get { return this._workWordXmlFileName; }
            set { this._workWordXmlFileName = value; }
        }
        public string WorkListXmlFileName {
            get { return this._workListXmlFileName; }
            set { this._workListXmlFileName = value; }
        }
        public string WorkFootNoteXmlFileName {
            get { return this._workFootNoteXmlFileName; }
            set { this._workFootNoteXmlFileName = value; }
        }
        public string WorkStyleXmlFileName {
            get { return this._workStyleXmlFileName; }
            set { this._workStyleXmlFileName = value; }
        }
        public string WorkB2TextFileName {
            get { return this._workB2TextFileName; }
            set { this._workB2TextFileName = value; }
        }
        public string WorkB2ListTextFileName {
            get { return this._workB2ListTextFileName; }
            set { this._workB2ListTextFileName = value; }
        }
        public string WorkB2FootNoteTextFileName {
            get { return this._workB2FootNoteTextFileName; }
            set { this._workB2FootNoteTextFileName = value; }
        }
        public string WorkB2StyleFileName {
            get { return this._workB2StyleFileName; }
            set { this._workB2StyleFileName = value; }
        }
        public string WorkB2ListStyleFileName {
            get { return this._workB2ListStyleFileName; }
            set { this._workB2ListStyleFileName = value; }
        }
        public string WorkB2FootNoteStyleFileName {
            get { return this._workB2FootNoteStyleFileName; }
            set { this._workB2FootNoteStyleFileName = value; }
        }
        /// <summary>
        /// Lists every path, one "Name : value" line per field; the header itself is not included.
        /// </summary>
        public override string ToString()
        {
            string text = "";
            text += "WordFileName : " + this._wordFileName + "\r\n";
            text += "CopyWordFileName : " + this._copyWordFileName + "\r\n";
            text += "OutDirectoryName : " + this._outDirectoryName + "\r\n";
            text += "OutFigureDirectory : " + this._outFigureDirectory + "\r\n";
            text += "OutMaterialDirectory : " + this._outMaterialDirectory + "\r\n";
            text += "OutB2DocFileName : " + this._outB2DocFileName + "\r\n";
            text += "OutB2ListDocFileName : " + this._outB2ListDocFileName + "\r\n";
            text += "OutB2FootNoteDocFileName : " + this._outB2FootNoteDocFileName + "\r\n";
            text += "OutB2TextFileName : " + this._outB2TextFileName + "\r\n";
            text += "OutB2StyleFileName : " + this._outB2StyleFileName + "\r\n";
            text += "WorkDirectory : " + this._workDirectory + "\r\n";
            text += "WorkWordHtmlFileName : " + this._workWordHtmlFileName + "\r\n";
            text += "WorkWordMLFileName : " + this._workWordMLFileName + "\r\n";
            text += "WorkWordXmlFileName : " + this._workWordXmlFileName + "\r\n";
            text += "WorkListXmlFileName : " + this._workListXmlFileName + "\r\n";
            text += "WorkFootNoteXmlFileName : " + this._workFootNoteXmlFileName + "\r\n";
            text += "WorkStyleXmlFileName : " + this._workStyleXmlFileName + "\r\n";
            text += "WorkB2TextFileName : " + this._workB2TextFileName + "\r\n";
            text += "WorkB2ListTextFileName : " + this._workB2ListTextFileName + "\r\n";
            text += "WorkB2FootNoteTextFileName : " + this._workB2FootNoteTextFileName + "\r\n";
            text += "WorkB2StyleFileName : " + this._workB2StyleFileName + "\r\n";
            text += "WorkB2ListStyleFileName : " + this._workB2ListStyleFileName + "\r\n";
            text += "WorkB2FootNoteStyleFileName : " + this._workB2FootNoteStyleFileName + "\r\n";
            return text;
        }
    }
}
