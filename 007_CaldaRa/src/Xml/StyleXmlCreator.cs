/*
 * Turns the CSS embedded in a Word-saved HTML document into an XML description of its styles under
 * a single styles root. CreateStyleDocument streams style elements through an XmlTextWriter held
 * in a field: first the definitions in the head's style block, then those in comments directly
 * under head, then the page definitions. Each of these is parsed by ReduceStyleText into selector
 * and property pairs. The finished stream is reloaded as an XmlDocument, paragraph styles whose
 * parent chain reaches a Word heading are relabelled, and missing HTML built-in styles are
 * appended. Because the writer and the visited-name set are fields, calls on one instance must not
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using CaldaRa.B2.Utils;
using CaldaRa.Word.Data;
using CaldaRa.Xml.Data;

namespace CaldaRa.Xml {
    /// <summary>
    /// Class StyleXmlCreator
    /// </summary>
    public class StyleXmlCreator {
        /// <summary>Private メンバー</summary>
        private XmlTextWriter _writer;
        /// <summary>
        /// Gives the built-in style name for a StyleID in ReduceStyleText; an empty result sends
        /// the code to its StyleID fallback.
        /// </summary>
        private BuiltInStyle _bstyle = new BuiltInStyle();
        /// <summary>
        /// Supplies the note text written beside each property and element, looked up by property
        /// name or by element.
        /// </summary>
        private StyleItemDescription _styleDesc = new StyleItemDescription();
        /// <summary>Style names already visited while walking one parent chain.</summary>
        private HashSet<string> _visitedStyles = new HashSet<string>();

        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public StyleXmlCreator() {
        }


        /// <summary>
        /// Fasit XMLのスタイル定義XML作成
        /// </summary>
        /// <param name="targetDoc">変換対象ソースHTML</param>
        /// <param name="encording">エンコーディング指定</param>
        /// <param name="wordFileName">変換対象のWord文書名（エラーメッセージに使用）</param>
        /// <returns>変換結果</returns>
        public XmlDocument CreateStyleDocument(XmlDocument targetDoc, Encoding encording, string wordFileName) {
            // Stays null only when an exception occurs, and every exception is rethrown below, so
            // a normal return always carries a loaded document.
            XmlDocument ret = null;

            try {
                bool styleRet = false;

                var stream = new MemoryStream();
                // The writer is kept in the field because WriteStyleElement,
                // WriteListStyleElement, WritePageElement and the methods they call all write
                // through it, and it is usable only inside this using block.
                using (_writer = new XmlTextWriter(stream, encording)) {
                    _writer.Formatting = Formatting.None;
                    _writer.WriteStartDocument();
                    _writer.WriteStartElement("styles");

                    //Style
                    styleRet = WriteStyleElement(targetDoc);
                    // A false result, such as no suitable style element or no Style Definitions
                    // section in its first comment, aborts the whole conversion with this message.
                    if (!styleRet) throw new Exception("スタイル要素の書き込みに失敗しました。");

                    //ListStyle
                    styleRet = WriteListStyleElement(targetDoc);
                    if (!styleRet) throw new Exception("表組スタイル要素の書き込みに失敗しました。");

                    //PageStyle
                    styleRet = WritePageElement(targetDoc);

                    // The page step's result is not checked, so a document without page
                    // definitions still reaches this point; closing the root here completes the
                    // styles element.
                    _writer.WriteEndElement();
                    _writer.WriteEndDocument();
                    _writer.Flush();

                    // Rewinds the memory stream so the reader starts at the first byte the writer
                    // produced; without it ReadToEnd would return nothing.
                    stream.Position = 0;
                    // The reader decodes with the same encoding the writer used, so the XML text
                    // round-trips before LoadXml parses it.
                    using (StreamReader sReader = new StreamReader(stream, encording)) {
                        ret = new XmlDocument();
                        ret.LoadXml(sReader.ReadToEnd());
                        //継承元に＜見出し＞が含まれるものは種類を＜見出しスタイル＞に変更
                        ReplaceTypeInheritHeadingStyle(ret);

                        //ワードで普通では作成できないスタイルの定義を入れる
                        AddLossBuiltInStyles(ret);
                    }
                }
            }
            catch (Exception ex) {
                // Any exception from the steps above, including the two thrown on purpose, is
                // logged and rethrown carrying only the Word file's name and the original message
                // text; a failed style step ends with that prefix followed by
                // [スタイル要素の書き込みに失敗しました。].
                ProcessLog.Out("Word文書 [" + System.IO.Path.GetFileName(wordFileName) + "] のスタイル解析処理でエラーが発生しました。[" + ex.Message + "]");
                throw new Exception("Word文書 [" + System.IO.Path.GetFileName(wordFileName) + "] のスタイル解析処理でエラーが発生しました。[" + ex.Message + "]");
            }

            return ret;
        }

        /// <summary>
        /// スタイルが存在するかどうか
        /// </summary>
        /// <param name="styleDoc">スタイル解析用XmlDocument</param>
        /// <param name="styleID">スタイルID：StyleID</param>
        /// <returns>存在有無</returns>
        private bool Exists(XmlDocument styleDoc, string styleID) {
            // Scans every style element of the built document and compares its styleID attribute
            // exactly; AddLossBuiltInStyles relies on this so it does not add a style whose ID is
            // already present.
            XmlNodeList nodes = styleDoc.SelectNodes("//style");
            if (nodes == null) {
                return false;
            }

            foreach (XmlNode node in nodes) {
                if (node.Attributes["styleID"].Value == styleID) {
                    return true;
                }
            }

            return false;
        }

        private void ReplaceTypeInheritHeadingStyle(XmlDocument styleDoc) {
            // The kind text matched here comes from the same TypeDescriptor converter used when
            // writing, so the enum name ParagraphStyle is what the attribute holds.
            var nodes = styleDoc.SelectNodes("//style[@kind='ParagraphStyle']");
            if (nodes.Count <= 0) return;

            foreach (XmlNode node in nodes) {
                var msoStyleParentNode = node.SelectSingleNode("mso-style-parent");
                if (msoStyleParentNode != null) {
                    var parentName = (msoStyleParentNode.Attributes.GetNamedItem("val") as XmlAttribute);
                    // Styles without a parent element, or with an empty parent value, are left
                    // unchanged.
                    if (parentName != null && !string.IsNullOrEmpty(parentName.Value)) {
                        // A direct parent named 見出し 1 through 見出し 9 marks the style as a heading
                        // style at once, and the chain walk is skipped.
                        if (IsWordHeadingStyleName(parentName.Value)) {
                            var kindAttr = (node.Attributes.GetNamedItem("kind") as XmlAttribute);
                            kindAttr.Value = TypeDescriptor.GetConverter(typeof(WordStyleKind)).ConvertToString(WordStyleKind.HeadingStyle);
                            continue;
                        }

                        // The visited set is emptied for each starting style, so repeats are
                        // tracked per chain.
                        _visitedStyles.Clear();
                        RecursiveReplaceType(styleDoc, parentName.Value, node);
                    }
                }
            }
        }

        private void RecursiveReplaceType(XmlDocument styleDoc, string refStyleName, XmlNode refStyleNode) {
            // Names stored under mso-style-name were passed through FixIllegalName in
            // ReduceStyleText, so the parent name is fixed the same way before it is used to look
            // up the matching style.
            var validStyleName = B2ConvertUtil.FixIllegalName(refStyleName, "＿");
            if (!_visitedStyles.Add(validStyleName)) return;

            // Finds the style element containing an mso-style-name with this value; when nothing
            // matches, the loop below does not run and the walk ends.
            var nodes = styleDoc.SelectNodes("//mso-style-name[@val='" + validStyleName + "']/ancestor::style");
            // When the name matches more than one style the chain is ambiguous, so the walk stops.
            // A parent that points back to an earlier style ends the walk.
            if (nodes.Count > 1) return;

            // At most one node reaches this loop, because more than one match has already
            // returned.
            foreach (XmlNode node in nodes) {
                var msoStyleParentNode = node.SelectSingleNode("mso-style-parent");
                if(msoStyleParentNode != null) {
                    var parentName = (msoStyleParentNode.Attributes.GetNamedItem("val") as XmlAttribute);
                    if (parentName != null && !string.IsNullOrEmpty(parentName.Value)) {
                        // The relabel goes to the starting style passed down from
                        // ReplaceTypeInheritHeadingStyle, not to this intermediate one: if A has
                        // parent B and B has parent 見出し 2, A becomes a heading style here, while B
                        // is handled by its own pass in the outer loop.
                        if (IsWordHeadingStyleName(parentName.Value)) {
                            var kindAttr = (refStyleNode.Attributes.GetNamedItem("kind") as XmlAttribute);
                            kindAttr.Value = TypeDescriptor.GetConverter(typeof(WordStyleKind)).ConvertToString(WordStyleKind.HeadingStyle);
                            return;
                        }

                        // Otherwise the walk moves one level up, still carrying the starting
                        // style; the raw parent value is tested against heading names, and the
                        // next call fixes it for the lookup.
                        RecursiveReplaceType(styleDoc, parentName.Value, refStyleNode);
                    }
                }
            }
        }

        /// <summary>
        /// Only the exact texts 見出し 1 to 見出し 9, with one half-width space, match; 見出し 10 or a name
        /// without the space returns false.
        /// </summary>
        private Boolean IsWordHeadingStyleName(string styleName) {
            var headingName = "見出し ";
            for (int i = 1; i < 10; i++) {
                var checkName = headingName + i;
                if (checkName == styleName) return true;
            }

            return false;
        }

        private void AddLossBuiltInStyles(XmlDocument styleDoc) {
            // Each block adds a style only when no style with that styleID exists, so styles
            // parsed from the document are kept unchanged. These run after the heading relabel, so
            // the added styles are never checked for heading inheritance.
            if (!Exists(styleDoc, "cite")) {
                CreateStyleNode(styleDoc, "cite", WordStyleKind.CharacterStyle,
                               "cite", "cite",
                               "tag", "HTML引用文", "italic", null);
            }

            if (!Exists(styleDoc, "dfn")) {
                CreateStyleNode(styleDoc, "dfn", WordStyleKind.CharacterStyle,
                               "dfn", "dfn",
                               "tag", "HTML定義", "italic", null);
            }

            if (!Exists(styleDoc, "var")) {
                CreateStyleNode(styleDoc, "var", WordStyleKind.CharacterStyle,
                               "var", "var",
                               "tag", "HTML変数", "italic", null);
            }

            if (!Exists(styleDoc, "acronym")) {
                CreateStyleNode(styleDoc, "acronym", WordStyleKind.CharacterStyle,
                               "acronym", "acronym",
                               "tag", "HTML略語", "italic", null);
            }

            // The p style is the only paragraph style added; its xpath matches p elements without
            // a class attribute, and it carries neither font-style nor font-weight.
            if (!Exists(styleDoc, "p")) {
                CreateStyleNode(styleDoc, "p", WordStyleKind.ParagraphStyle,
                               "p", "p[not(@class)]","tag:class", "標準（Web）", null, null);
            }

            if (!Exists(styleDoc, "em")) {
                CreateStyleNode(styleDoc, "em", WordStyleKind.CharacterStyle,
                               "em", "em",
                               "tag", "強調斜体", "italic", null);
            }

            // strong passes null for font-style and bold for font-weight, the reverse of the
            // italic entries above.
            if (!Exists(styleDoc, "strong")) {
                CreateStyleNode(styleDoc, "strong", WordStyleKind.CharacterStyle,
                               "strong", "strong",
                               "tag", "強調太字", null, "bold");
            }

            // The page-number and line-number styles target span elements by class rather than by
            // tag, so their element-type is tag:class.
            if (!Exists(styleDoc, "MsoPageNumber")) {
                CreateStyleNode(styleDoc, "MsoPageNumber", WordStyleKind.CharacterStyle,
                               "span", "span[@class='MsoPageNumber']",
                               "tag:class", "ページ番号", null, null);
            }

            if (!Exists(styleDoc, "MsoLineNumber")) {
                CreateStyleNode(styleDoc, "MsoLineNumber", WordStyleKind.CharacterStyle,
                               "span", "span[@class='MsoLineNumber']",
                               "tag:class", "行番号", null, null);
            }
        }

        private void CreateStyleNode(XmlDocument styleDoc, string styleID, WordStyleKind kind,
                                     string tagName, string xPath, string type,
                                     string styleName, string fontStyle, string fontWeight) {
            // Builds the same shape the writer produces for parsed styles: a style element with
            // styleID and kind, an element child saying where it applies, then optional property
            // children.
            var stylenode = styleDoc.CreateNode(XmlNodeType.Element, "style", null);
            var attr = styleDoc.CreateNode(XmlNodeType.Attribute, "styleID", null);
            stylenode.Attributes.Append(attr as XmlAttribute);
            stylenode.Attributes["styleID"].Value = styleID;

            attr = styleDoc.CreateNode(XmlNodeType.Attribute, "kind", null);
            stylenode.Attributes.Append(attr as XmlAttribute);
            // The kind text uses the same converter as the writer path, so code matching on kind
            // sees the same enum name for added and parsed styles.
            stylenode.Attributes["kind"].Value = TypeDescriptor.GetConverter(kind).ConvertToString(kind);

            var node = styleDoc.CreateNode(XmlNodeType.Element, "element", null);
            attr = styleDoc.CreateNode(XmlNodeType.Attribute, "val", null);
            node.Attributes.Append(attr as XmlAttribute);
            node.Attributes["val"].Value = tagName;

            attr = styleDoc.CreateNode(XmlNodeType.Attribute, "xpath", null);
            node.Attributes.Append(attr as XmlAttribute);
            node.Attributes["xpath"].Value = xPath;

            attr = styleDoc.CreateNode(XmlNodeType.Attribute, "element-type", null);
            node.Attributes.Append(attr as XmlAttribute);
            node.Attributes["element-type"].Value = type;

            attr = styleDoc.CreateNode(XmlNodeType.Attribute, "note", null);
            node.Attributes.Append(attr as XmlAttribute);
            // The element note here comes from the description table, whereas
            // WriteAppliedStyleElement writes a fixed text.
            node.Attributes["note"].Value = _styleDesc["element"];

            stylenode.AppendChild(node);
            // A null property argument omits that child, so the children that are present always
            // appear in the order mso-style-name, font-style, font-weight.
            if (styleName != null) {
                AppendStyleElement(styleDoc, stylenode, "mso-style-name", styleName);
            }

            if (fontStyle != null) {
                AppendStyleElement(styleDoc, stylenode, "font-style", fontStyle);
            }

            if (fontWeight != null) {
                AppendStyleElement(styleDoc, stylenode, "font-weight", fontWeight);
            }

            // Selecting styles from the document node returns the root element, so added styles
            // are appended after every parsed one.
            var parentNode = styleDoc.SelectSingleNode("styles");
            parentNode.AppendChild(stylenode);
        }

        private void AppendStyleElement(XmlDocument styleDoc, XmlNode styleNode, string name, string value) {
            var propNode = styleDoc.CreateNode(XmlNodeType.Element, name, null);
            var attr = styleDoc.CreateNode(XmlNodeType.Attribute, "val", null);
            propNode.Attributes.Append(attr as XmlAttribute);
            propNode.Attributes["val"].Value = value;

            attr = styleDoc.CreateNode(XmlNodeType.Attribute, "note", null);
            propNode.Attributes.Append(attr as XmlAttribute);
            // The note is looked up by the property name, just as WriteStyleItem does for parsed
            // properties.
            propNode.Attributes["note"].Value = _styleDesc[name];

            styleNode.AppendChild(propNode);
        }

        /// <summary>
        /// 範囲指定した文字列取得
        /// </summary>
        /// <param name="text">解析対象文字列</param>
        /// <param name="startStr">範囲開始文字列</param>
        /// <param name="endStr">範囲終了文字列</param>
        /// <returns>返却文字列</returns>
        private string GetRangeText(string text, string startStr, string endStr) {
            string retText;
            // Returns the text between the first startStr and the next endStr after it, the rest
            // of the text when no end follows, or an empty string when startStr is absent.
            int idx = text.IndexOf(startStr);

            if (idx < 0) {
                return "";
            } else {
                int endIdx = text.IndexOf(endStr, idx + startStr.Length);
                if (endIdx > -1) {
                    retText = text.Substring(idx + startStr.Length, endIdx - (idx + startStr.Length));
                } else {
                    retText = text.Substring(idx + startStr.Length);
                }
            }

            return retText;
        }

        /// <summary>
        /// スタイル定義要素取得
        /// </summary>
        /// <param name="text">解析対象文字列</param>
        /// <returns>返却文字列</returns>
        private string GetStyleDefText(string text) {
            return GetRangeText(text, "/* Style Definitions */", "/*");
        }

        /// <summary>
        /// ページ定義要素の取得
        /// </summary>
        /// <param name="text">解析対象文字列</param>
        /// <returns>返却文字列</returns>
        private string GetPageDefText(string text) {
            return GetRangeText(text, "/* Page Definitions */", "/*");
        }

        /// <summary>
        /// WordのスタイルからB2の要素生成対象を取得
        /// </summary>
        /// <param name="targetDoc">変換対象ソースHTML</param>
        /// <returns>変換結果</returns>
        private bool WriteStyleElement(XmlDocument targetDoc) {
            // With several style elements the first one without attributes is taken; with exactly
            // one it is used whatever its attributes are; with none the XmlNodeList indexer gives
            // null and the method returns false.
            XmlNodeList nl = targetDoc.SelectNodes("//style");
            if (nl == null) return false;

            XmlNode headNode = null;
            if (nl.Count > 1) {
                foreach (XmlNode node in nl) {
                    if (node.Attributes.Count == 0) {
                        headNode = node;
                        break;
                    }
                }
            } else {
                headNode = nl[0];
            }

            if (headNode == null) return false;
            if (!headNode.HasChildNodes) return false;

            string styleText = "";
            // Only the first non-empty comment child is used; if that comment lacks a Style
            // Definitions section, the loop still stops and the method returns false.
            foreach (XmlNode cNode in headNode.ChildNodes) {
                if (cNode.NodeType != XmlNodeType.Comment) continue;
                styleText = cNode.InnerText;
                if (styleText.Length == 0) continue;

                // スタイル定義を取得
                styleText = GetStyleDefText(styleText);
                break;
            }

            if (styleText.Length == 0) return false;

            // スタイルテキスト解析
            AnalyseStyleDefText(styleText);

            return true;
        }

        /// <summary>
        /// Wordのページ設定からB2の要素生成対象を取得
        /// </summary>
        /// <param name="targetDoc">変換対象ソースHTML</param>
        /// <returns>変換結果</returns>
        private bool WritePageElement(XmlDocument targetDoc) {
            // Same head-style selection as WriteStyleElement, but a style element without children
            // is not rejected up front: the loop then finds nothing, the text stays empty, and
            // false is returned.
            XmlNodeList nl = targetDoc.SelectNodes("//style");
            if (nl == null) return false;

            XmlNode headNode = null;
            if (nl.Count > 1) {
                foreach (XmlNode node in nl) {
                    if (node.Attributes.Count == 0) {
                        headNode = node;
                        break;
                    }
                }
            } else {
                headNode = nl[0];
            }

            if (headNode == null) return false;

            string styleText = "";
            foreach (XmlNode cNode in headNode.ChildNodes) {
                if (cNode.NodeType != XmlNodeType.Comment) continue;
                styleText = cNode.InnerText;
                if (styleText.Length == 0) continue;

                // As in WriteStyleElement, only the first non-empty comment is searched, here for
                // the Page Definitions section.
                styleText = GetPageDefText(styleText);
                break;
            }

            if (styleText.Length == 0) return false;

            AnalysePageDefText(styleText);

            return true;
        }

        /// <summary>
        /// Wordのhead内コメントのスタイル定義からB2の要素生成対象を取得
        /// </summary>
        /// <param name="targetDoc">変換対象ソースHTML</param>
        /// <returns>変換結果</returns>
        private bool WriteListStyleElement(XmlDocument targetDoc) {
            // Only comments that are direct children of head are read, not the comment inside the
            // style element that WriteStyleElement uses.
            XmlNodeList nl = targetDoc.SelectNodes("//head/comment()");
            if (nl == null) return false;
            // Every such comment with a Style Definitions section is parsed and written, and
            // others are skipped; the method returns true even when none qualifies.
            foreach (XmlNode cNode in nl) {
                string styleText = cNode.InnerText;

                if (styleText.Length == 0) continue;

                styleText = GetStyleDefText(styleText);
                if (styleText.Length == 0) continue;

                AnalyseStyleDefText(styleText);
            }

            return true;
        }

        /// <summary>
        /// スタイル開始ブロック文字列から文字列を解析してスタイルをXmlで書き出し
        /// </summary>
        /// <param name="source">解析対象文字列</param>
        /// <returns>変換結果</returns>
        private bool AnalyseStyleDefText(string source) {
            // Each parsed block becomes one style element holding its element children first and
            // then its properties in key order.
            var wordStyles = ReduceStyleText(source, "{", "}");

            foreach (var manager in wordStyles) {
                _writer.WriteStartElement("style");
                _writer.WriteAttributeString("styleID", manager.StyleID);
                _writer.WriteAttributeString("kind", TypeDescriptor.GetConverter(manager.Kind).ConvertToString(manager.Kind));

                manager.StyleElementManage.ElementList.ForEach(WriteAppliedStyleElement);
                WriteStyleItem(manager.PropertyDic);

                _writer.WriteEndElement();
            }

            return true;
        }

        /// <summary>
        /// スタイル開始ブロック文字列からページ定義文字列を解析してスタイルをXmlで書き出し
        /// </summary>
        /// <param name="source">解析対象文字列</param>
        /// <returns>変換結果</returns>
        private bool AnalysePageDefText(string source) {
            // A page-setting entry whose StyleID has no space is held back instead of written, and
            // its properties are written into every later named page entry ahead of that entry's
            // own; a later unnamed entry replaces the held one.
            var wordStyles = ReduceStyleText(source, "{", "}");
            WordStyleManage pageStyleManager = null;

            foreach (var manager in wordStyles) {
                if (manager.Kind == WordStyleKind.PageSetting) {
                    // 既存のページ設定があれば新しい要素に変更するため最後の要素を出力する。
                    var strNames = manager.StyleID.Split(' ');
                    if (strNames.Length < 2) {
                        pageStyleManager = manager;
                        continue;
                    }

                    _writer.WriteStartElement("style");
                    // Only the second space-separated part becomes the styleID, so an ID of the
                    // form a b is written as b and any further parts are dropped.
                    _writer.WriteAttributeString("styleID", strNames[1]);
                    _writer.WriteAttributeString("kind", TypeDescriptor.GetConverter(manager.Kind).ConvertToString(manager.Kind));

                    // When the held entry and this entry define the same property, both are
                    // written, the held one first.
                    if (pageStyleManager != null) {
                        WriteStyleItem(pageStyleManager.PropertyDic);
                    }
                } else {
                    _writer.WriteStartElement("style");
                    _writer.WriteAttributeString("styleID", manager.StyleID);
                    _writer.WriteAttributeString("kind", TypeDescriptor.GetConverter(manager.Kind).ConvertToString(manager.Kind));

                    // Non-page entries are written as in AnalyseStyleDefText, with element
                    // children before the properties.
                    manager.StyleElementManage.ElementList.ForEach(WriteAppliedStyleElement);
                }

                WriteStyleItem(manager.PropertyDic);

                _writer.WriteEndElement();
            }

            return true;
        }

        /// <summary>
        /// Writes each property as an element named by its key, with the value in val and a note
        /// from the description table, following the dictionary's sorted key order.
        /// </summary>
        private void WriteStyleItem(System.Collections.Generic.SortedDictionary<string, string> dic) {
            foreach (var item in dic) {
                _writer.WriteStartElement(item.Key);
                _writer.WriteAttributeString("val", item.Value);

                string note = _styleDesc[item.Key];
                _writer.WriteAttributeString("note", note);

                _writer.WriteEndElement();
            }
        }

        private void WriteAppliedStyleElement(WordStyleElement styleElement) {
            _writer.WriteStartElement("element");
            _writer.WriteAttributeString("val", styleElement.Name);     //"span"
            _writer.WriteAttributeString("xpath", styleElement.XPath);  //"@class='WordLineNumbering'"
            _writer.WriteAttributeString("element-type", styleElement.ElementType);  //"class"
            _writer.WriteAttributeString("note", "スタイルが適用される要素");
            _writer.WriteEndElement();
        }

        /// <summary>
        /// スタイル開始ブロック文字列から文字列削減
        /// </summary>
        /// <param name="text">解析対象文字列</param>
        /// <param name="startStr">範囲開始文字列</param>
        /// <param name="endStr">範囲終了文字列</param>
        /// <returns>返却文字列</returns>
        private System.Collections.Generic.List<WordStyleManage> ReduceStyleText(string text, string startStr, string endStr) {
            // Walks the text block by block: each pass takes the selector before the next {, the
            // properties up to the following }, and then continues after that }.
            var retList = new System.Collections.Generic.List<WordStyleManage>();

            int idx;
            while ((idx = text.IndexOf(startStr)) > -1) {
                idx = text.IndexOf(startStr);
                int endIdx = text.IndexOf(endStr, idx + startStr.Length);

                string selector;
                string propText;
                // A block with no closing brace ends parsing, and that block is not added to the
                // result.
                if (endIdx != -1) {
                    propText = text.Substring(idx + startStr.Length, endIdx - (idx + startStr.Length));
                } else {
                    propText = text.Substring(idx + startStr.Length);
                    break;
                }

                // The selector ends one character before the brace, so the character just before {
                // is dropped.
                selector = text.Substring(0, idx - 1);
                selector = CaldaRa.Utils.StringUtil.CleanText(selector);

                text = text.Substring(endIdx + 1);

                var styleManager = new WordStyleManage(selector);

                // プロパティを分解
                string[] props = propText.Split(';');
                foreach (string prop in props) {
                    int splitIndex = prop.IndexOf(':');
                    // Pieces with no colon, or with a colon first so the name would be empty, are
                    // ignored; only the first colon splits, so a value may contain further colons.
                    if (splitIndex <= 0) continue;

                    var attParts = new string[2];
                    attParts[0] = CaldaRa.Utils.StringUtil.CleanText(prop.Substring(0, splitIndex));
                    attParts[1] = CaldaRa.Utils.StringUtil.CleanText(prop.Substring(splitIndex + 1));

                    if (attParts[0] == "mso-style-name") {
                        attParts[1] = B2ConvertUtil.FixIllegalName(attParts[1], "＿");
                    }

                    // When a property repeats within one block, the first value is kept.
                    if (!styleManager.PropertyDic.ContainsKey(attParts[0])) {
                        styleManager.PropertyDic.Add(attParts[0], attParts[1]);
                    }
                }

                // 組み込みスタイルをmso-style-nameに設定する。
                if (!styleManager.PropertyDic.ContainsKey("mso-style-name")) {
                    // With no explicit name the built-in table is tried first; failing that, only
                    // heading, paragraph, character and list styles get their fixed StyleID as the
                    // name, and other kinds stay without one.
                    string name = _bstyle[styleManager.StyleID];
                    if (name.Length > 0)
                        styleManager.PropertyDic.Add("mso-style-name", B2ConvertUtil.FixIllegalName(name, "＿"));
                    else if (styleManager.Kind == WordStyleKind.HeadingStyle
                             || styleManager.Kind == WordStyleKind.ParagraphStyle
                             || styleManager.Kind == WordStyleKind.CharacterStyle
                             || styleManager.Kind == WordStyleKind.ListStyle) {
                        styleManager.PropertyDic.Add("mso-style-name", B2ConvertUtil.FixIllegalName(styleManager.StyleID, "＿"));
                    }
                } else if (styleManager.PropertyDic["mso-style-name"].Length == 0) {
                    styleManager.PropertyDic.Remove ("mso-style-name");
                    styleManager.PropertyDic.Add("mso-style-name", B2ConvertUtil.FixIllegalName(styleManager.StyleID, "＿"));
                }

                // The element descriptors are built from the selector, and entries keep the order
                // in which their blocks appear in the text.
                styleManager.StyleElementManage = new WordStyleElementManage(styleManager.Selector);
                retList.Add(styleManager);
            }

            return retList;
        }
    }
}
