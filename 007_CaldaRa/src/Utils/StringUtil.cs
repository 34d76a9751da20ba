/*
 * Static string helpers for the conversion. They clean CSS fragments and split a style attribute
 * into a dictionary, split a number from its unit, and zero-pad numbers. They convert between
 * full-width and half-width characters, strip control characters from a file in place, and find a
 * regex match not preceded by a backslash. All width conversions go through Shift, which moves
 * only characters inside an inclusive code range by a fixed offset and leaves the rest unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace CaldaRa.Utils {
    /// <summary>
    /// 文字列操作を行うクラス
    /// </summary>
    public sealed class StringUtil {
        /// <summary>
        /// インスタンス化を防ぐためにコンストラクタをプライベート定義
        /// </summary>
        private StringUtil() { }

        /// <summary>
        /// CSS の断片から改行・タブを除き、前後の空白とダブルクォーテーションを外す。
        /// "\"ＭＳ 明朝\",serif" は "ＭＳ 明朝\",serif" になる (フォント名の切り出しは呼び出し側)。
        /// </summary>
        public static string CleanText(string text) {
            // Trim removes spaces and double quotes only at the ends; quotes and spaces in the
            // middle stay.
            return text.Replace("\r", "").Replace("\n", "").Replace("\t", "").Trim(' ', '"');
        }

        /// <summary>
        /// style 属性値 "a:b;c:d" をプロパティ名と値の辞書にする (同じ名前は最初の値)
        /// </summary>
        public static Dictionary<string, string> CreateStyleDictionary(string style) {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string prop in style.Split(';')) {
                int idx = prop.IndexOf(':');
                // idx <= 0 skips pieces with no colon (-1) or an empty name (0):
                // "color:red;;font-size:12pt" yields color→red and font-size→12pt, and the empty
                // piece is dropped.
                if (idx <= 0) continue;
                string name = CleanText(prop.Substring(0, idx));
                // Names are cleaned but not lowercased, so "Color" and "color" become separate
                // keys.
                if (name.Length > 0 && !dic.ContainsKey(name)) {
                    dic.Add(name, CleanText(prop.Substring(idx + 1)));
                }
            }
            return dic;
        }

        /// <summary>
        /// "10.5pt" を {"10.5", "pt"} に、"12" を {"12"} に分ける。先頭が数値でなければ空の配列。
        /// </summary>
        public static string[] DivideNumberString(string text) {
            // Group 1 accepts "12", "12.", "-3.5" and ".5"; group 2 is the trimmed rest. " 10.5 pt
            // " gives {"10.5","pt"}, while "pt10" fails and yields an empty array.
            Match match = Regex.Match(text, @"^\s*([+\-]?(?:[0-9]+\.?[0-9]*|\.[0-9]+))\s*(.*?)\s*$");
            if (!match.Success) return new string[0];
            if (match.Groups[2].Length == 0) return new string[] { match.Groups[1].Value };
            return new string[] { match.Groups[1].Value, match.Groups[2].Value };
        }

        /// <summary>
        /// 数値を指定桁数まで 0 で埋めた文字列にする (桁数を超える数値はそのまま)
        /// </summary>
        public static string ChangeDigitNum(int num, int digits) {
            // PadLeft never truncates: (5, 3) gives "005", (1234, 3) stays "1234".
            return num.ToString().PadLeft(digits, '0');
        }

        /// <summary>全角数字を半角数字にする</summary>
        public static string ToNumberString(string text) {
            return Shift(text, '０', '９', '0' - '０');
        }

        /// <summary>半角数字を全角数字にする</summary>
        public static string ToFullSizeNumberString(string text) {
            return Shift(text, '0', '9', '０' - '0');
        }

        /// <summary>全角の英数字・記号と全角空白を半角にする (単位付き数値の入力用)</summary>
        public static string ToLowerNumberString(string text) {
            // Shifts the whole full-width block from ！ to ～, so letters, digits and symbols move
            // by one offset; the ideographic space lies outside it and is replaced separately.
            return Shift(text, '！', '～', '!' - '！').Replace('　', ' ');
        }

        /// <summary>全角英字を半角英字にする</summary>
        public static string ToHalfSizeAlphabetString(string text) {
            // The upper-case and lower-case ranges do not overlap, so the order of the two shifts
            // does not matter.
            return Shift(Shift(text, 'Ａ', 'Ｚ', 'A' - 'Ａ'), 'ａ', 'ｚ', 'a' - 'ａ');
        }

        /// <summary>半角英字を全角英字にする</summary>
        public static string ToFullSizeAlphabetString(string text) {
            return Shift(Shift(text, 'A', 'Z', 'Ａ' - 'A'), 'a', 'z', 'ａ' - 'a');
        }

        // first～last の文字を offset だけずらす
        private static string Shift(string text, char first, char last, int offset) {
            StringBuilder sb = new StringBuilder(text);
            for (int i = 0; i < sb.Length; i++) {
                if (first <= sb[i] && sb[i] <= last) {
                    // The offset is the distance between matching characters; for ToNumberString,
                    // '５' plus ('0' − '０') becomes '5'.
                    sb[i] = (char)(sb[i] + offset);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// ファイルから制御文字 (改行・タブ以外) を取り除いて書き戻す
        /// </summary>
        public static void DeleteControlCode(string fileName, Encoding encoding) {
            string text = File.ReadAllText(fileName, encoding);
            // The character class leaves out tab, line feed and carriage return, so those survive;
            // the file is rewritten with the encoding it was read with.
            File.WriteAllText(fileName, Regex.Replace(text, @"[\x00-\x08\x0B\x0C\x0E-\x1F\x7F]", ""), encoding);
        }

        /// <summary>
        /// バックスラッシュでエスケープされていない位置で正規表現 value を探す
        /// </summary>
        /// <returns>見つかった位置、無ければ -1</returns>
        public static int GetEscStringIndex(string text, string value) {
            // value is spliced in as a pattern, so literal regex characters in it must already be
            // escaped; only the first unescaped match is reported.
            Match match = Regex.Match(text, @"(?<!\\)" + value);
            return match.Success ? match.Index : -1;
        }
    }
}
