/*
 * Represents one CSS rule block from the exported stylesheet. The constructor reduces the selector
 * to a style ID and a kind; callers fill PropertyDic and StyleElementManage afterward. Kind stays
 * None for tags it does not recognise and for at-rules other than @page.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CaldaRa.Xml.Data;

namespace CaldaRa.Xml {
    /// <summary>
    /// Word の CSS スタイル定義 1 ブロック分 ("p.MsoNormal, li.MsoNormal {…}") を保持するクラス
    /// </summary>
    public class WordStyleManage {
        private string _selector;
        private string _styleID;
        private WordStyleKind _kind = WordStyleKind.None;
        /// <summary>
        /// The dictionary keeps property names in sorted key order, so iterating it gives a stable
        /// order.
        /// </summary>
        private SortedDictionary<string, string> _propertyDic = new SortedDictionary<string, string>();
        private WordStyleElementManage _styleElementManage;

        /// <summary>
        /// セレクタからスタイルIDと種類を決める。
        /// "@page …" はセレクタ全体、複合指定は最初のクラス指定のクラス名、クラスが無ければ最初の要素名がスタイルIDになる。
        /// </summary>
        public WordStyleManage(string selector) {
            _selector = selector;
            if (selector.StartsWith("@")) {
                _styleID = selector;
                if (selector.StartsWith("@page")) _kind = WordStyleKind.PageSetting;
                return;
            }

            string[] parts = selector.Split(',');
            // Prefers the first comma-separated part that has a class: "p.MsoNormal, li.MsoNormal"
            // picks "p.MsoNormal", giving style ID "MsoNormal", while a lone "h1" gives style ID
            // "h1".
            string part = Array.Find(parts, p => p.Contains(".")) ?? parts[0];
            string[] tagClass = part.Trim().Split('.');
            // The tag loses any pseudo-class ("a:link" is tag "a"), but a class-less style ID
            // keeps it.
            string tag = tagClass[0].Split(':')[0];
            _styleID = tagClass.Length >= 2 ? tagClass[1] : tagClass[0];

            if (tag == "p" || tag == "li" || tag == "div") {
                // div.WordSection1 or div.Section2 become PageStyle; other p, li and div rules are
                // paragraph styles.
                _kind = (tag == "div" && Regex.IsMatch(_styleID, "^(Word)?Section[0-9]+$")) ? WordStyleKind.PageStyle : WordStyleKind.ParagraphStyle;
            } else if (Regex.IsMatch(tag, "^h[1-9]$")) {
                _kind = WordStyleKind.HeadingStyle;
            } else if (tag == "span" || tag == "a") {
                _kind = WordStyleKind.CharacterStyle;
            } else if (tag == "table") {
                _kind = WordStyleKind.ListStyle;
            }
        }

        public string Selector {
            get { return _selector; }
        }

        public string StyleID {
            get { return _styleID; }
        }

        public WordStyleKind Kind {
            get { return _kind; }
        }

        /// <summary>
        /// CSS プロパティ名と値
        /// </summary>
        public SortedDictionary<string, string> PropertyDic {
            get { return _propertyDic; }
        }

        public WordStyleElementManage StyleElementManage {
            get { return _styleElementManage; }
            set { _styleElementManage = value; }
        }
    }
}
