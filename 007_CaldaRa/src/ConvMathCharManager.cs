/*
 * Builds a regular-expression alternation from ConvMathChar.tbl in the executing assembly's
 * directory. Each line that is not blank or a // comment has its spaces removed, is wrapped in
 * brackets as a character class, and is joined with |. The result is exposed through
 * RegExMathCharStr.
 */
using System;
using System.IO;
using System.Reflection;
using CaldaRa.B2.Data;
using System.Text;
using CaldaRa;

namespace CaldaRa {
    /// <summary>
    /// 数式置換ファイル管理
    /// </summary>
    public class ConvMathCharManager {
        #region メンバ変数
        /// <summary>数式置換文字列</summary>
        private string _regExMathCharStr;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConvMathCharManager() {
        }
        #endregion

        #region 数式置換テーブルの取得
        /// <summary>
        /// 数式置換テーブルの読み込み
        /// </summary>
        /// <returns></returns>
        public bool LoadMathCharTable() {
            // ファイルが存在するか確認する
            string strAppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // A missing file returns false and leaves the stored pattern unchanged.
            if (!File.Exists(Path.Combine(strAppPath, "ConvMathChar.tbl"))) {
                // なければ失敗
                return false;
            }
            StreamReader sr = null;
            try {
                // The file is read with Encoding.Unicode, that is UTF-16.
                sr = new StreamReader(Path.Combine(strAppPath, "ConvMathChar.tbl"), Encoding.Unicode);
                if (sr == null) {
                    return false;
                }
                string line = null;
                while ((line = sr.ReadLine()) != null) {
                    // Tabs count as content, and the // test runs before spaces are removed, so a
                    // line with leading spaces before // is kept.
                    if (line.Replace(" ", "").Length == 0 || line.StartsWith("//")) {
                        continue;
                    }
                    // Text is appended to any existing value, so repeated loads accumulate. For
                    // example, lines "ab" and "c d" give "[ab]|[cd]".
                    if (! string.IsNullOrEmpty(_regExMathCharStr)) {
                        _regExMathCharStr += "|";
                    }
                    line = line.Replace(" ", "");
                    _regExMathCharStr += "[" + line + "]";
                }
            }
            catch {
                // On a read failure, the part of the pattern already built stays stored.
                return false;
            }
            finally {
                if(sr != null) {
                    sr.Close();
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 数式置換文字列
        /// </summary>
        public string RegExMathCharStr {
            get { return _regExMathCharStr; }
            set { _regExMathCharStr = value; }
        }
    }
}
