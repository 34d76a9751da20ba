/*
 * Holds the information read about one B2 document as a plain settable container: its names, page
 * and print sizes, master pages, and the lists of paragraph style, character style, macro and
 * color entries. The path constructor derives both name fields from a single path. Every other
 * value is filled in afterwards through the properties. ToString dumps the whole record as
 * CRLF-separated lines and expects the standard master page and the three string lists to have
 * been assigned first.
 */
using System.Collections.Generic;

/// <summary>
/// B2Consoleで扱うObjectやVariableの名前空間です。
/// </summary>
namespace CaldaRa.B2.Data {
    /// <summary>
    /// B2文書情報を取得するためのクラスです。
    /// </summary>
    public class B2Document {
        /// <summary>
        /// File name only, without directories; the constructor derives it from the path, but it
        /// can be set on its own, so it may differ from the end of FullName.
        /// </summary>
        private string _name;
        private string _fullName;
        private LenSize _height;
        private LenSize _width;
        private LenSize _printWidth;
        private LenSize _printHeight;
        private OleAutoB2.MasterPage _activeMaster;
        private OleAutoB2.MasterPage _stdMaster;
        /// <summary>
        /// None of the four lists is created here; each stays null until assigned through its
        /// property.
        /// </summary>
        private List<string> _paraStyleNames;
        private List<string> _charStyleNames;
        private List<string> _macroNames;
        private List<OleAutoB2.B2Color> _colorNames;
        /// <summary>
        /// パスの指定に応じてB2文書クラスを初期化します。
        /// </summary>
        /// <param name="path">B2文書のパス</param>
        public B2Document(string path) {
            // A null or empty path, including the null passed by the parameterless constructor,
            // leaves both FullName and Name null.
            if (!string.IsNullOrEmpty(path)) {
                _fullName = path;
                // GetFileName keeps only the part after the last directory separator, so a path
                // ending in sample.b2 gives the Name sample.b2 while FullName keeps the whole
                // string.
                _name = System.IO.Path.GetFileName(path);
            }
        }

        /// <summary>
        /// 引数なしでB2文書クラスを初期化します。
        /// </summary>
        public B2Document() : this(null) {
        }

        /// <summary>
        /// B2文書名を取得または設定します。
        /// </summary>
        /// <returns>B2文書名を返します。</returns>
        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// ファイルパスさえ含めたB2文書名を取得または設定します。
        /// </summary>
        /// <returns>B2文書のフルパスを返します。</returns>
        public string FullName {
            get { return _fullName; }
            set { _fullName = value; }
        }

        /// <summary>
        /// B2文書の高さを取得または設定する機能です。
        /// </summary>
        /// <returns>B2文書の高さを返します。</returns>
        public LenSize Height {
            get { return _height; }
            set { _height = value; }
        }
        /// <summary>
        /// B2文書の幅を取得または設定する機能です。
        /// </summary>
        /// <returns>B2文書の幅を返します。</returns>
        public LenSize Width {
            get { return _width; }
            set { _width = value; }
        }
        /// <summary>
        /// B2文書の印刷幅を取得または設定する機能です。
        /// </summary>
        /// <returns>B2文書の印刷幅を返します。</returns>
        public LenSize PrintWidth {
            get { return _printWidth; }
            set { _printWidth = value; }
        }

        /// <summary>
        /// B2文書の印刷高さを取得または設定する機能です。
        /// </summary>
        /// <returns>B2文書の印刷高さを返します。</returns>
        public LenSize PrintHeight {
            get { return _printHeight; }
            set { _printHeight = value; }
        }

        /// <summary>
        /// B2文書のアクティブマスターページを取得または設定する機能です。
        /// </summary>
        /// <returns>取得結果</returns>
        public OleAutoB2.MasterPage ActiveMaster {
            get { return _activeMaster; }
            set { _activeMaster = value; }
        }

        /// <summary>
        /// B2文書の標準マスターページを取得または設定する機能です。
        /// </summary>
        /// <returns>取得結果</returns>
        public OleAutoB2.MasterPage StdMaster {
            get { return _stdMaster; }
            set { _stdMaster = value; }
        }

        /// <summary>
        /// B2文書の段落スタイル名称一覧を取得または設定する機能です。
        /// </summary>
        /// <returns>B2文書の段落スタイル名称が格納されているList(Of T)クラス変数を返します。</returns>
        public List<string> ParaStyleNames {
            get { return _paraStyleNames; }
            set { _paraStyleNames = value; }
        }

        /// <summary>
        /// B2文書の文字スタイル名称一覧を取得または設定する機能です。
        /// </summary>
        /// <returns>B2文書の文字スタイル名称が格納されているList(Of T)クラス変数を返します。</returns>
        public List<string> CharStyleNames {
            get { return _charStyleNames; }
            set { _charStyleNames = value; }
        }
        /// <summary>
        /// B2文書のマクロ名称一覧を取得または設定する機能です。
        /// </summary>
        /// <returns>B2文書のマクロ名称が格納されているList(Of T)クラス変数を返します。</returns>
        public List<string> MacroNames {
            get { return _macroNames; }
            set { _macroNames = value; }
        }

        /// <summary>
        /// B2文書のカラー群を取得または設定する機能です。
        /// </summary>
        /// <returns>B2文書のカラー群が格納されているList(Of T)クラス変数を返します。</returns>
        public List<OleAutoB2.B2Color> ColorNames {
            get { return _colorNames; }
            set { _colorNames = value; }
        }

        /// <summary>
        /// 文字列表現を取得します。
        /// </summary>
        /// <returns>情報文字列</returns>
        public override string ToString() {
            // Builds one line per scalar value, then a header line followed by one line per list
            // entry, all separated by CRLF.
            string ret = "";
            ret += "Name : " + _name + "\r\n";
            ret += "FullName : " + _fullName + "\r\n";
            ret += "Height : " + _height.ToString() + "\r\n";
            ret += "Width : " + _width.ToString() + "\r\n";
            ret += "PrintWidth : " + _printWidth.ToString() + "\r\n";
            ret += "PrintHeight : " + _printHeight.ToString() + "\r\n";
            ret += "StdMaster : \r\n";
            // ToString is called on the standard master page directly with no null check, so it
            // must be assigned before this runs.
            ret += _stdMaster.ToString() + "\r\n";
            ret += "ParaStyleNames : \r\n";
            // The three string lists are iterated with no null check and must be assigned first;
            // an empty list yields only its header line.
            _paraStyleNames.ForEach(delegate(string name) { ret += name + "\r\n"; });
            ret += "CharStyleNames : \r\n";
            _charStyleNames.ForEach(delegate(string name) { ret += name + "\r\n"; });
            ret += "MacroNames : \r\n";
            _macroNames.ForEach(delegate(string name) { ret += name + "\r\n"; });
            ret += "ColorNames : \r\n";
            // Only the color list is null-conditional: when it is null its header is still written
            // and no entries follow, and otherwise each color is preceded by its own Color: line.
            _colorNames?.ForEach(delegate(OleAutoB2.B2Color color) { ret += "Color:\r\n" + color.ToString() + "\r\n"; });

            return ret;
        }
    }
}
