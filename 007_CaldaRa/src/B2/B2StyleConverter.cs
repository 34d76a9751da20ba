/*
 * Builds B2 style objects from a style XML document, reworks a separate target XML document so
 * that its paragraphs, emphasis tags and macro calls match those styles, and writes the collected
 * styles to a text file. CreateStyleManage must run first, or StyleManage must be assigned,
 * because nearly every other public method dereferences _styleManage. It reads each style element
 * of StyleDoc and turns the val attributes of its child elements into character and line
 * attributes through GetCharacterAttr, GetLineAttr and GetStyleValue. The document passes then add
 * pa_class, omit-output and macro_name attributes, u/s/b/i wrappers and CDATA macro calls, and put
 * any macros they invent into _styleManage.MacroStyles. Character, line-attribute and list work
 * goes to three helper converters, which are refilled from this object's fields just before each
 * Create call. ConvertUnitAllStyle, SetNonOutputStyle and OutputAllStyle finish a run, and all
 * options are read from _setting again on every call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using CaldaRa.Configuration;
using CaldaRa.Font;
using CaldaRa.Setting;
using CaldaRa.Setting.Option;
using CaldaRa.Utils;
using CaldaRa.B2.Data;
using QuareNex;
using TaldaFen;

namespace CaldaRa.B2
{
    /// <summary>
    /// Holds the shared state of one conversion run. The three helper converters, the list name
    /// manager and a default ConvertSetting are created with the instance; everything else comes in
    /// through the properties before the passes are called.
    /// </summary>
    public class B2StyleConverter
    {
        /// <summary>
        /// Source of the style elements read by CreateStyleManage. It is also handed unchanged to
        /// the character and list converters, so it must be set before CreateStyleManage,
        /// CreateUserCharStyle and CreateUserListStyle run.
        /// </summary>
        private XmlDocument _styleDoc;//Absolute ptを基本単位としたStyle用Document

        /// <summary>
        /// Null until CreateStyleManage runs or the StyleManage property is assigned. It gathers
        /// heading, paragraph, character, comment, list and macro styles across all the passes, and
        /// OutputAllStyle writes its contents.
        /// </summary>
        private B2StyleManager _styleManage;//B2スタイル管理クラス

        /// <summary>
        /// One instance lasts for this object's lifetime. CreateUserCharStyle overwrites all of its
        /// inputs on each call, so values set on it directly through CharConv are replaced by the
        /// next call.
        /// </summary>
        private B2CharStyleConverter _charConv = new B2CharStyleConverter();//CharStyle変換クラス
        /// <summary>
        /// CreateLineAttrCommand copies StyleManage, NsManager and Setting into it right before
        /// Create.
        /// </summary>
        private B2LineAttrConverter _lineAttrConv = new B2LineAttrConverter();//LineAttr変換クラス
        /// <summary>
        /// Configured in CreateUserListStyle, which also chooses the PsSize print width it
        /// receives.
        /// </summary>
        private B2ListStyleConverter _listConv = new B2ListStyleConverter();//ListStyle変換クラス

        /// <summary>
        /// GetFontName reads its NotSjisFontList whenever a style yields a non-empty font name. It
        /// must therefore be set before CreateStyleManage unless every style import mode is
        /// NameOnly.
        /// </summary>
        private FontInfoMan _fontInfo;       //フォント情報管理クラス

        private XmlNamespaceManager _nsManager;
        /// <summary>
        /// Passed to the list converter on each CreateUserListStyle call, so replacing it through
        /// the property changes which name manager the next call uses.
        /// </summary>
        private B2ListStyleNameManager _listStyleNameManager = new B2ListStyleNameManager();

        /// <summary>
        /// When null, every generated macro and every text box or comment style is added. When set,
        /// its MacroNames and ParaStyleNames decide which generated items already exist; those are
        /// left out unless the matching overwrite option is on.
        /// </summary>
        private B2Document _masterB2Doc;
        /// <summary>
        /// Read only in B2Doc mode with ImpListAnother on, as the source of the list print width.
        /// </summary>
        private B2Document _listB2Doc;
        private B2Document _footNoteB2Doc;

        /// <summary>
        /// Written into the pa_class (and class) of text box paragraphs. The same string is used as
        /// the literal in the pa_class XPath match of CreateTextBoxStyle, so it must be set before
        /// the text box passes.
        /// </summary>
        private string _textBoxStyleName;
        /// <summary>
        /// Plays the same role for paragraphs found inside comment divs. CreateCommentStyle finds
        /// paragraphs by this exact value.
        /// </summary>
        private string _commentStyleName;

        /// <summary>
        /// A default instance exists from construction, so the methods work without Setting being
        /// assigned and then use that object's option values.
        /// </summary>
        private ConvertSetting _setting = new ConvertSetting();

        /// <summary>
        /// Optional. GetCharacterAttr skips font colour entirely while this is null, and the value
        /// is handed as is to both helper converters.
        /// </summary>
        private HtmlColorConverter _colorConverter;

        private static Predicate<B2ParaStyle> bl;

        /// <summary>
        /// Empty. Every dependency arrives through a property and is not checked until a method
        /// uses it.
        /// </summary>
        public B2StyleConverter()
        {

        }

        /// <summary>
        /// StyleManagementを作成する
        /// </summary>
        public void CreateStyleManage()
        {
            // Captured once. The three ImportUnuse flags it holds decide whether style elements
            // marked used="false" are imported.
            StyleSetting styleSetting = _setting.OptionSetting.StyleSetting;
            // Matches style elements at any depth. Each one must carry kind and used attributes,
            // because their Value is read without a null check.
            XmlNodeList styleNodes = _styleDoc.SelectNodes("//style");
            if (styleNodes == null)
            {
                return;
            }

            // A fresh manager replaces any earlier one, so calling this again discards the styles
            // and macros gathered by earlier passes.
            _styleManage = new B2StyleManager();

            foreach (XmlNode styleNode in styleNodes)
            {
                if (styleNode.Attributes["kind"].Value == "ParagraphStyle")
                {
                    // With ImportUnuseParaStyle off, unused paragraph styles are skipped, except
                    // the one whose styleID is MsoNormal, which falls through and is imported
                    // anyway. For example, used="false" with styleID "Body2" is dropped, while
                    // used="false" with styleID "MsoNormal" is kept.
                    if (styleSetting.ImportUnuseParaStyle == false && styleNode.Attributes["used"].Value == "false")
                    {
                        // Reached only for unused styles while the flag is off, so only those
                        // style elements need a styleID attribute.
                        if (styleNode.Attributes["styleID"].Value == "MsoNormal")
                        {
                        }
                        else
                        {
                            continue;
                        }
                    }
                    B2ParaStyle paraStyle = GetParagraphStyle(styleNode);
                    if (paraStyle != null)
                    {
                        // Sets the line attribute's size equal to the character size, overwriting
                        // what GetLineAttr stored, so both halves of the style carry one font
                        // size.
                        paraStyle.LineAttr.FontSize = paraStyle.CharAttr.FontSize;
                        _styleManage.ParaStyles.Add(paraStyle);
                    }
                }
                else if (styleNode.Attributes["kind"].Value == "HeadingStyle")
                {
                    // Unlike paragraph styles there is no MsoNormal exception: while
                    // ImportUnuseHeadingStyle is off, an unused heading style is dropped.
                    if (styleSetting.ImportUnuseHeadingStyle == false && styleNode.Attributes["used"].Value == "false")
                    {
                        continue;
                    }
                    B2HeadingStyle headingStyle = GetHeadingStyle(styleNode);
                    if (headingStyle != null)
                    {
                        headingStyle.LineAttr.FontSize = headingStyle.CharAttr.FontSize;
                        _styleManage.HeadingStyles.Add(headingStyle);
                    }
                }
                else if (styleNode.Attributes["kind"].Value == "CharacterStyle")
                {
                    // Character styles follow the same rule, governed by ImportUnuseCharStyle.
                    if (styleSetting.ImportUnuseCharStyle == false && styleNode.Attributes["used"].Value == "false")
                    {
                        continue;
                    }
                    // Returns null for the SpellE and GramE names, which is why the result is
                    // checked before it is added.
                    B2CharStyle charStyle = GetCharacterStyle(styleNode);
                    if (charStyle != null)
                    {
                        _styleManage.CharStyles.Add(charStyle);
                    }
                }
            }
        }

        /// <summary>
        /// 全WordスタイルによるWord付加フォントをリセットする
        /// </summary>
        public void AllResetWordFont()
        {
            // 見出しスタイル
            _styleManage.HeadingStyles.ForEach(delegate(B2HeadingStyle hs)
                                               {
                                                   // Heading, paragraph and character styles are reset
                                                   // first, then the list styles. Each call clears only
                                                   // the fields whose import mode is BaseOnB2Master and
                                                   // leaves a null CharAttr alone.
                                                   ResetWordFont(hs.CharAttr);
                                               }
            );

            // 段落スタイル
            _styleManage.ParaStyles.ForEach(delegate(B2ParaStyle ps)
                                            {
                                                ResetWordFont(ps.CharAttr);
                                            }
            );

            // 文字スタイル
            _styleManage.CharStyles.ForEach(delegate(B2CharStyle cs)
                                            {
                                                ResetWordFont(cs.CharAttr);
                                            }
            );

            // リストスタイル
            ResetWordFont(_styleManage.ListStyles);
        }

        /// <summary>
        /// CharAttrのWord付加フォントをリセットする
        /// </summary>
        /// <param name="charAttr">CharAttr</param>
        private void ResetWordFont(B2CharAttr charAttr)
        {
            // Font name and size are handled independently: each is cleared only when its own
            // import mode is BaseOnB2Master.
            CharacterSetting charSetting = _setting.OptionSetting.CharacterSetting;
            if (charAttr == null)
            {
                return;
            }

            // A cleared font name becomes the empty string, while a cleared size becomes null.
            // UnionWordNormalStyle clears the same two fields in the same way.
            if (charSetting.ImportFontMode == ImportCharMode.BaseOnB2Master)
            {
                charAttr.FontName = "";
            }

            if (charSetting.ImportCharSizeMode == ImportCharMode.BaseOnB2Master)
            {
                charAttr.FontSize = null;
            }
        }

        /// <summary>
        /// ListStyleListのWord付加フォントをリセットする
        /// </summary>
        /// <param name="listStyles">ListStyleList</param>
        private void ResetWordFont(List<B2ListStyle> listStyles)
        {
            CharacterSetting charSetting = _setting.OptionSetting.CharacterSetting;
            // The outer test only avoids walking the list tree when neither mode is
            // BaseOnB2Master. The per-attribute ResetWordFont still checks each mode, so with only
            // the size mode set, names survive and sizes are cleared.
            if (charSetting.ImportFontMode == ImportCharMode.BaseOnB2Master
                || charSetting.ImportCharSizeMode == ImportCharMode.BaseOnB2Master)
            {
                listStyles.ForEach(delegate(B2ListStyle list)
                                   {
                                       // Visits each line, each line's columns and each column's
                                       // FolColumList entries, resetting their CharAttr values one
                                       // by one.
                                       list.LineList.ForEach(delegate(B2ListLine line)
                                                             {
                                                                 ResetWordFont(line.CharAttr);
                                                                 line.ColumList.ForEach(
                                                                     delegate(B2ListColum col)
                                                                     {
                                                                         ResetWordFont(col.CharAttr);
                                                                         col.FolColumList.ForEach(
                                                                             delegate(
                                                                                 B2ContParaStyle ccol)
                                                                             {
                                                                                 ResetWordFont(
                                                                                     ccol.CharAttr);
                                                                             });
                                                                     });
                                                             });
                                   });
            }
        }

        /// <summary>
        /// Userタグの文字装飾を作成する
        /// </summary>
        public void CreateUserCharStyle(XmlDocument targetDoc)
        {
            // The general length and character unit settings are captured here for converting the
            // styles that the character converter creates.
            GeneralSetting gSetting = _setting.OptionSetting.GeneralSetting;

            // All inputs are pushed into the shared converter on every call, so changes made to
            // this object's properties since the last call take effect here.
            _charConv.Mode = _setting.ConvertMode;

            _charConv.StyleDoc = _styleDoc;
            _charConv.StyleManage = _styleManage;
            _charConv.FontInfo = _fontInfo;
            _charConv.OptionSetting = _setting.OptionSetting;
            _charConv.NsManager = _nsManager;
            _charConv.TextBoxStyleName = _textBoxStyleName;
            _charConv.ColorConverter = _colorConverter;

            // The steps run in a fixed order: Create builds character styles from targetDoc, then
            // CleanCharStyle runs on the document. Next, the styles in CrtCharStyles are converted
            // to the configured units, and SpreadCharStyle runs last.
            _charConv.Create(targetDoc);
            _charConv.CleanCharStyle(targetDoc);
            _styleManage.CrtCharStyles.ForEach(delegate(B2CharStyle style)
                                               {
                                                   // Only CrtCharStyles are converted here. The
                                                   // imported CharStyles are converted separately, in
                                                   // ConvertUnitAllStyle.
                                                   style.ConvertLenUnit(gSetting.LenUnit, gSetting.LenDecimalNum);
                                                   style.ConvertCharUnit(gSetting.CharUnit, gSetting.CharDecimalNum);
                                               });
            _charConv.SpreadCharStyle(targetDoc);
        }

        /// <summary>
        /// 段落スタイルを考慮したボールド・イタリック強調タグを挿入する
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        /// <param name="impBold">b.タグを挿入処理を行うかどうか</param>
        /// <param name="impItalic">i.タグを挿入処理を行うかどうか</param>
        /// <param name="impBoldItalic">i.b.タグを挿入処理を行うかどうか</param>
        public void InsertParaStyleBoldItalicTag(XmlDocument targetDoc, bool impBold, bool impItalic, bool impBoldItalic)
        {
            //マスタの段落スタイルを取得して挿入処理を行う
            XmlNodeList list;
            // For each paragraph whose style is bold and/or italic, the branches below choose one
            // wrapping. A bold-italic style gets i and then b only when impBoldItalic is set;
            // otherwise it is left alone, because the bold-only and italic-only branches exclude
            // it. Wrapping i first and b second nests them: p(children) becomes p(i(children)) and
            // then p(b(i(children))).
            foreach (B2ParaStyle paraStyle in _styleManage.ParaStyles)
            {
                //bold, italicを持っている場合のみ
                if (string.IsNullOrEmpty(paraStyle.CharAttr.FontWeight)
                    && string.IsNullOrEmpty(paraStyle.CharAttr.FontStyle))
                {
                    // Any non-empty weight or style passes this test, but the branches below act
                    // only on the exact values bold and italic, so a style with weight 700 gets no
                    // tag.
                    continue;
                }

                //対象の段落スタイルを持つすべてのノード
                list = targetDoc.SelectNodes("//p[@pa_class='" + paraStyle.Name + "']");
                // Paragraphs match only by exact equality between pa_class and the style name, so
                // a style that no paragraph uses is skipped.
                if (list.Count <= 0)
                {
                    continue;
                }

                //処理
                foreach (XmlNode node in list)
                {
                    // Empty paragraphs are skipped, because InsertSpecificTag would otherwise
                    // append an empty emphasis element.
                    if (node.ChildNodes.Count == 0)
                    {
                        continue;
                    }

                    //i.b.の挿入
                    if (impBoldItalic && paraStyle.CharAttr.FontStyle == "italic" && paraStyle.CharAttr.FontWeight == "bold")
                    {
                        //i.タグ
                        InsertSpecificTag(targetDoc, node, "i");    //iタグを挿入する

                        //b.タグ
                        InsertSpecificTag(targetDoc, node, "b");    //bタグを挿入する

                    }//b.の挿入
                    else if (impBold && paraStyle.CharAttr.FontStyle != "italic" && paraStyle.CharAttr.FontWeight == "bold")
                    {
                        //b.タグ
                        InsertSpecificTag(targetDoc, node, "b");

                    }//i.の挿入
                    else if (impItalic && paraStyle.CharAttr.FontStyle == "italic" && paraStyle.CharAttr.FontWeight != "bold")
                    {
                        //i.タグ
                        InsertSpecificTag(targetDoc, node, "i");
                    }
                }
            }
        }

        /// <summary>
        /// 段落スタイルを考慮した下線・取消線強調タグを挿入する
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        /// <param name="impUnderLine">u.タグを挿入処理を行うかどうか</param>
        /// <param name="impDenialLine">s.タグを挿入処理を行うかどうか</param>
        public void InsertParaStyleLineTag(XmlDocument targetDoc, bool impUnderLine, bool impDenialLine)
        {
            //マスタの段落スタイルを取得して挿入処理を行う
            XmlNodeList list;
            // Uses the UnderLine and DenialLine values that GetParagraphStyle derived from
            // text-decoration. A style with neither value is skipped without searching the
            // document.
            foreach (B2ParaStyle paraStyle in _styleManage.ParaStyles)
            {
                //下線、取消線を持っている場合のみ
                if (string.IsNullOrEmpty(paraStyle.UnderLine)
                    && string.IsNullOrEmpty(paraStyle.DenialLine))
                {
                    continue;
                }

                //対象の段落スタイルを持つすべてのノード
                list = targetDoc.SelectNodes("//p[@pa_class='" + paraStyle.Name + "']");
                // Uses the same exact pa_class match as the bold/italic pass, and skips styles
                // that no paragraph carries.
                if (list.Count <= 0)
                {
                    continue;
                }

                //処理
                foreach (XmlNode node in list)
                {
                    if (node.ChildNodes.Count == 0)
                    {
                        continue;
                    }

                    //下線のタグを挿入
                    if (impUnderLine && !string.IsNullOrEmpty(paraStyle.UnderLine))
                    {
                        // Wraps the paragraph's spans and its direct text nodes in u elements that
                        // carry the style's underline type.
                        InsertUnderLineTag(targetDoc, node, paraStyle.UnderLine);
                    }

                    //取消線のタグを挿入
                    if (impDenialLine && !string.IsNullOrEmpty(paraStyle.DenialLine))
                    {
                        // Runs after the underline step on the same paragraph and walks whatever
                        // children the paragraph has at that point.
                        InsertDenialLineTag(targetDoc, node, paraStyle.DenialLine);
                    }
                }
            }
        }

        /// <summary>
        /// 下線タグを挿入する
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        /// <param name="targetNode">処理を適応するノード</param>
        /// <param name="lineType">下線のタイプ名</param>
        private void InsertUnderLineTag(XmlDocument targetDoc, XmlNode targetNode, string lineType)
        {
            // Walks the direct children of targetNode. Spans and text nodes are replaced by u
            // wrappers; any other node type or element name is stepped over without descending
            // into it.
            XmlNode node = targetNode.FirstChild;
            while (node != null)
            {
                //表示文字列ノードだった場合はタグを挿入する
                if (node.NodeType == XmlNodeType.Element
                    && node.Name == "span")
                {
                    //下線が無いスタイルが定義されていた場合スキップ
                    XmlAttribute styleAttr = node.Attributes.GetNamedItem("style") as XmlAttribute;
                    if (styleAttr != null)
                    {
                        // Parses the span's inline style. An explicit text-underline:none marks
                        // text that must stay free of underline, so that span is left unwrapped
                        // and the walk moves on.
                        Dictionary<string, string> styleDic = StringUtil.CreateStyleDictionary(styleAttr.Value);
                        if (styleDic.ContainsKey("text-underline") && styleDic["text-underline"] != null 
                            && styleDic["text-underline"] == "none")
                        {
                            node = node.NextSibling;
                            continue;
                        }
                    }

                    // The u element starts bare, and a style attribute is added only for a
                    // non-empty type other than single. For example, lineType "double" gives
                    // style="text-underline:double", while "single" gives a plain u.
                    XmlNode newNode = targetDoc.CreateNode(XmlNodeType.Element, "u", null);
                    if (!string.IsNullOrEmpty(lineType)
                        && lineType != "single")
                    {
                        XmlNode attrNode = targetDoc.CreateNode(XmlNodeType.Attribute, "style", null);
                        attrNode.Value = "text-underline:" + lineType;
                        newNode.Attributes.SetNamedItem(attrNode);
                    }
                    // The span's own children are processed first, so nested spans get their own u
                    // before this span is cloned. Text that sits directly inside a span is not
                    // wrapped again; see the text branch.
                    if (node.HasChildNodes)
                    {
                        InsertUnderLineTag(targetDoc, node, lineType);
                    }
                    // The deep clone is taken after the recursion, so it carries any inner
                    // wrappers. The original span is then removed, and the new u takes its place
                    // at the same position.
                    newNode.AppendChild(node.CloneNode(true));
                    node.ParentNode.InsertBefore(newNode, node);
                    node.ParentNode.RemoveChild(node);
                    // newNode now stands where the original was, so its next sibling is the node
                    // that followed the original, and the walk resumes there.
                    node = newNode.NextSibling;
                }
                else if (node.NodeType == XmlNodeType.Text)
                {
                    //親ノードがスパンタグだった場合（既にuタグを挿入済みの可能性が高ため）スキップ
                    if (targetNode.NodeType == XmlNodeType.Element 
                        && targetNode.Name == "span")
                    {
                        // Text directly inside a span is skipped, because the caller wraps the
                        // span itself. Only text that sits directly under the paragraph gets its
                        // own u.
                        node = node.NextSibling;
                        continue;
                    }

                    // Same wrapping as for spans. A text node has no children, so the recursion
                    // below never runs for it.
                    XmlNode newNode = targetDoc.CreateNode(XmlNodeType.Element, "u", null);
                    if (!string.IsNullOrEmpty(lineType)
                        && lineType != "single")
                    {
                        XmlNode attrNode = targetDoc.CreateNode(XmlNodeType.Attribute, "style", null);
                        attrNode.Value = "text-underline:" + lineType;
                        newNode.Attributes.SetNamedItem(attrNode);
                    }
                    if (node.HasChildNodes)
                    {
                        InsertUnderLineTag(targetDoc, node, lineType);
                    }
                    newNode.AppendChild(node.CloneNode(true));
                    node.ParentNode.InsertBefore(newNode, node);
                    node.ParentNode.RemoveChild(node);
                    node = newNode.NextSibling;
                }
                else
                {
                    // Comments, CDATA and elements other than span, such as b or i, are left as
                    // they are, and their contents are not searched.
                    node = node.NextSibling;
                    continue;
                }
            }
        }

        /// <summary>
        /// 取消線のタグを挿入する
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        /// <param name="targetNode">処理を適応するノード</param>
        /// <param name="lineType">取消線のタイプ名</param>
        private void InsertDenialLineTag(XmlDocument targetDoc, XmlNode targetNode, string lineType)
        {
            // Mirrors InsertUnderLineTag, using s elements and the text-line-through property. The
            // walk, the skip rules and the replace-in-place step are the same.
            XmlNode node = targetNode.FirstChild;
            while (node != null)
            {
                //表示文字列ノードだった場合はタグを挿入する
                if (node.NodeType == XmlNodeType.Element 
                    && node.Name == "span")
                {
                    //取消線が無いスタイルが定義されていた場合スキップ
                    XmlAttribute styleAttr = node.Attributes.GetNamedItem("style") as XmlAttribute;
                    if (styleAttr != null)
                    {
                        // A span whose inline style says text-line-through:none is left without a
                        // strike wrapper.
                        Dictionary<string, string> styleDic = StringUtil.CreateStyleDictionary(styleAttr.Value);
                        if (styleDic.ContainsKey("text-line-through") && styleDic["text-line-through"] != null
                            && styleDic["text-line-through"] == "none")
                        {
                            node = node.NextSibling;
                            continue;
                        }
                    }

                    // The s element starts bare. A type other than single, for example "double",
                    // adds style="text-line-through:double".
                    XmlNode newNode = targetDoc.CreateNode(XmlNodeType.Element, "s", null);
                    if (!string.IsNullOrEmpty(lineType)
                        && lineType != "single")
                    {
                        XmlNode attrNode = targetDoc.CreateNode(XmlNodeType.Attribute, "style", null);
                        attrNode.Value = "text-line-through:" + lineType;
                        newNode.Attributes.SetNamedItem(attrNode);
                    }
                    if (node.HasChildNodes)
                    {
                        InsertDenialLineTag(targetDoc, node, lineType);
                    }
                    newNode.AppendChild(node.CloneNode(true));
                    node.ParentNode.InsertBefore(newNode, node);
                    node.ParentNode.RemoveChild(node);
                    node = newNode.NextSibling;
                }
                else if (node.NodeType == XmlNodeType.Text)
                {
                    //親ノードがスパンタグだった場合（既にsタグを挿入済みの可能性が高ため）スキップ
                    if (targetNode.NodeType == XmlNodeType.Element
                        && targetNode.Name == "span")
                    {
                        // Text inside a span is left for the caller, which wraps the whole span.
                        node = node.NextSibling;
                        continue;
                    }

                    XmlNode newNode = targetDoc.CreateNode(XmlNodeType.Element, "s", null);
                    if (!string.IsNullOrEmpty(lineType)
                        && lineType != "single")
                    {
                        XmlNode attrNode = targetDoc.CreateNode(XmlNodeType.Attribute, "style", null);
                        attrNode.Value = "text-line-through:" + lineType;
                        newNode.Attributes.SetNamedItem(attrNode);
                    }
                    if (node.HasChildNodes)
                    {
                        InsertDenialLineTag(targetDoc, node, lineType);
                    }
                    newNode.AppendChild(node.CloneNode(true));
                    node.ParentNode.InsertBefore(newNode, node);
                    node.ParentNode.RemoveChild(node);
                    node = newNode.NextSibling;
                }
                else
                {
                    node = node.NextSibling;
                    continue;
                }
            }
        }

        /// <summary>
        /// ボールド・イタリック強調タグを挿入する
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        /// <param name="targetNode">処理を適応するノード</param>
        /// <param name="tagName">挿入する強調タグ名</param>
        private void InsertSpecificTag(XmlDocument targetDoc, XmlNode targetNode, string tagName)
        {
            // Moves every child of targetNode, in order, into one new element and appends that
            // element, so afterwards targetNode has it as its only child.
            XmlNode node = targetNode.FirstChild;
            XmlNode strTag = targetDoc.CreateNode(XmlNodeType.Element, tagName, null);
            while (node != null)
            {
                // Children are moved as deep clones, and the originals are removed. The next
                // sibling is saved before the removal, because a removed node no longer has one.
                strTag.AppendChild(node.CloneNode(true));
                XmlNode temp = node.NextSibling;
                node.ParentNode.RemoveChild(node);
                node = temp;
                continue;
            }
            // If targetNode had no children, this still appends an empty element, which is why
            // both callers skip empty paragraphs.
            targetNode.AppendChild(strTag);
        }

        /// <summary>
        /// 見出しマクロを作成する
        /// </summary>
        public void CreateHeadingMacro(XmlDocument targetDoc)
        {
            // Collects one start name and one end name per heading paragraph, so a style used by
            // several paragraphs appears several times. The duplicates are filtered out when the
            // macros are created below.
            List<string> newNameList = new List<string>();

            XmlNodeList paraNodes = targetDoc.SelectNodes("//p[@pa_class]");
            foreach (XmlNode paraNode in paraNodes)
            {
                XmlAttribute classAttr = paraNode.Attributes.GetNamedItem("pa_class") as XmlAttribute;
                if (classAttr != null)
                {
                    // Only pa_class values that name a heading style in the manager get markers;
                    // paragraph style names match nothing here.
                    B2HeadingStyle hs = _styleManage.HeadingStyles.Find(
                        delegate(B2HeadingStyle curHs)
                        {
                            return (curHs.Name == classAttr.Value);
                        }
                    );
                    if (hs != null)
                    {
                        // For pa_class "Chap", the markers are CDATA "<M Chap_s>" before the first
                        // child and "<M Chap_e>" after the last. As CDATA, the angle brackets are
                        // character data rather than markup.
                        string startName = classAttr.Value + "_s";
                        string endName = classAttr.Value + "_e";
                        XmlNode startNode = targetDoc.CreateNode(XmlNodeType.CDATA, null, null);
                        startNode.Value = "<M " + startName + ">";
                        XmlNode endNode = targetDoc.CreateNode(XmlNodeType.CDATA, null, null);
                        endNode.Value = "<M " + endName + ">";
                        // In an empty paragraph FirstChild is null, and InsertBefore then appends,
                        // so the start marker still comes before the end marker.
                        paraNode.InsertBefore(startNode, paraNode.FirstChild);
                        paraNode.AppendChild(endNode);
                        newNameList.Add(startName);
                        newNameList.Add(endName);
                    }
                }
            }

            foreach (string name in newNameList)
            {
                // A macro is created when there is no master document, when macros may be
                // overwritten, or when the master does not yet define the name.
                if (_masterB2Doc == null || _setting.OptionSetting.StyleSetting.OverWriteMacroStyle || !_masterB2Doc.MacroNames.Contains(name))
                {
                    B2MacroStyle ms = new B2MacroStyle(name);
                    // Prevents duplicates, both from repeated headings and from macros that
                    // earlier passes already added.
                    if (!IsExistSameNameMacro(name))
                    {
                        _styleManage.MacroStyles.Add(ms);
                    }
                }
            }
        }

        /// <summary>
        /// スタイルリストに不要が段落飾りを追加する
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        public void AddDisOutputParaStyleAttrNode(XmlDocument targetDoc)
        {
            StyleSetting styleSetting = _setting.OptionSetting.StyleSetting;

            //見出しスタイル・段落スタイルを共にインポートする場合は処理しない
            if ((styleSetting.ImportHeadingStyleMode != ImportStyleMode.None
                && styleSetting.ImportParaStyleMode != ImportStyleMode.None))
            {
                // When both heading and paragraph styles are imported, nothing needs hiding, so no
                // attribute is added.
                return;
            }

            // Paragraphs inside tables are excluded, and only paragraphs that carry a pa_class are
            // examined.
            XmlNodeList paraNodes = targetDoc.SelectNodes("//p[not(ancestor::table) and (@pa_class)]");

            if (paraNodes.Count < 0)
            {
                return;
            }

            bool isHeading;
            B2HeadingStyle head;

            foreach (XmlNode paraNode in paraNodes)
            {
                isHeading = false;
                XmlAttribute classAttr = null;
                classAttr = paraNode.Attributes.GetNamedItem("pa_class") as XmlAttribute;

                if (classAttr != null)
                {
                    // A paragraph counts as a heading only if its pa_class names a heading style
                    // kept in the manager. Unknown names, including headings dropped as unused,
                    // count as ordinary paragraphs.
                    head = _styleManage.HeadingStyles.Find(
                       delegate(B2HeadingStyle hs)
                       {
                           return (hs.Name == classAttr.Value);
                       }
                   );

                    if (head != null)
                    {
                        isHeading = true;
                    }

                    //見出しスタイルをインポートしない設定で、段落スタイルが見出しスタイルだった時
                    //段落スタイルをインポートしない設定で、段落スタイルだった時
                    if ((isHeading && styleSetting.ImportHeadingStyleMode == ImportStyleMode.None)
                        || (!isHeading && styleSetting.ImportParaStyleMode == ImportStyleMode.None))
                    {
                        // For example, with heading mode None and paragraph mode All, a paragraph
                        // whose pa_class is a heading gets omit-output="Yes", while body
                        // paragraphs stay untouched. SetNamedItem overwrites any existing
                        // omit-output.
                        XmlNode disNode = targetDoc.CreateNode(XmlNodeType.Attribute, "omit-output", null);
                        disNode.Value = "Yes";
                        paraNode.Attributes.SetNamedItem(disNode);
                    }
                }
            }
        }

        /// <summary>
        /// 段落スタイルをインポートしない場合、段落の目次・索引等のクラス属性を削除する
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        public void DeleteStyleAttrNodeValue(XmlDocument targetDoc)
        {
            StyleSetting styleSetting = _setting.OptionSetting.StyleSetting;

            //段落スタイルをインポートしない場合は段落スタイル属性値を全て外す
            if (styleSetting.ImportParaStyleMode == ImportStyleMode.None)
            {
                // Runs only when paragraph styles are not imported. It visits only paragraphs
                // outside tables that carry at least one of co_class, in_class, fi_class or
                // ca_class.
                XmlNodeList paraNodes = targetDoc.SelectNodes("//p[not(ancestor::table) and (@co_class or @in_class or @fi_class or @ca_class)]");
                if (paraNodes.Count < 0)
                {
                    return;
                }

                XmlAttribute classAttr;

                foreach (XmlNode paraNode in paraNodes)
                {
                    classAttr = null;
                    // The attributes are tried in the order co_class, in_class, fi_class,
                    // ca_class, and only the first one present is removed from each paragraph. A
                    // paragraph carrying both co_class and in_class keeps its in_class.
                    classAttr = paraNode.Attributes.GetNamedItem("co_class") as XmlAttribute;

                    if (classAttr == null)
                    {
                        classAttr = paraNode.Attributes.GetNamedItem("in_class") as XmlAttribute;

                    }
                    if (classAttr == null)
                    {
                        classAttr = paraNode.Attributes.GetNamedItem("fi_class") as XmlAttribute;
                    }
                    if (classAttr == null)
                    {
                        classAttr = paraNode.Attributes.GetNamedItem("ca_class") as XmlAttribute;
                    }

                    if (classAttr != null)
                    {
                        paraNode.Attributes.Remove(classAttr);
                    }
                }
            }
        }

        /// <summary>
        /// テキストボックス内に含まれる段落にスタイルを割り当てる
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        /// <returns>変換したブロック数</returns>
        public int SetStyleTextBoxParagraph(XmlDocument targetDoc)
        {
            // Counts every paragraph that is restyled, whether or not it has to be moved.
            int countImpBlock = 0;

            //テーブルタグ内で"class"属性を持たない段落を検索する
            XmlNodeList tableNodes = targetDoc.SelectNodes("//table[not(@class)]");
            foreach (XmlNode tableNode in tableNodes)
            {
                XmlNodeList paraNodes;
                paraNodes = tableNode.SelectNodes(".//p");
                if (paraNodes.Count > 0)
                {
                    XmlNode insertNextNode = null;//挿入位置
                    //外側にpタグがある場合次のノードを挿入位置とする
                    XmlNodeList outerParaTag = tableNode.SelectNodes("ancestor::p");
                    if (outerParaTag.Count > 0)
                    {
                        // This is null when the outer p is the last child of its parent. In that
                        // case paragraphs are appended to the parent instead, which also places
                        // them after the outer p.
                        insertNextNode = outerParaTag[0].NextSibling;
                    }

                    foreach (XmlNode paraNode in paraNodes)
                    {
                        // An existing pa_class is overwritten with the text box style name;
                        // otherwise a new pa_class attribute is added.
                        XmlAttribute classAttr = paraNode.Attributes.GetNamedItem("pa_class") as XmlAttribute;
                        if (classAttr == null)
                        {
                            XmlNode newClassAttr = targetDoc.CreateNode(XmlNodeType.Attribute, "pa_class", null);
                            if (newClassAttr != null)
                            {
                                newClassAttr.Value = _textBoxStyleName;
                                paraNode.Attributes.SetNamedItem(newClassAttr);
                            }
                        }
                        else
                        {
                            classAttr.Value = _textBoxStyleName;
                        }

                        //タグがpタグより外部に存在する場合、移動させる 
                        if (insertNextNode != null)
                        {
                            // Each paragraph is inserted before the same fixed node, so document
                            // order is kept. For p1(table(A, B)) followed by p2, the result is p1,
                            // A, B, p2, with A and B carrying the new pa_class.
                            insertNextNode.ParentNode.InsertBefore(paraNode.Clone(), insertNextNode);
                            // The clone is made after the pa_class change, so it carries the new
                            // style; the original is then removed from inside the table.
                            paraNode.ParentNode.RemoveChild(paraNode);
                        }
                        else if (outerParaTag.Count > 0)
                        {
                            outerParaTag[0].ParentNode.AppendChild(paraNode.Clone());
                            paraNode.ParentNode.RemoveChild(paraNode);
                        }

                        // Counts paragraphs that were only restyled as well as those that were
                        // moved.
                        countImpBlock++;
                    }
                }
            }
            return countImpBlock;
        }

        /// <summary>
        /// テキストボックス内に含まれる段落が"コメント"であることを示す属性を追加
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        /// <returns>処理した段落の数</returns>
        public int CreateTextBoxNode(XmlDocument targetDoc)
        {
            int count = 0;

            // Only paragraphs with a class attribute are candidates, so a marker paragraph without
            // one is not relabelled.
            XmlNodeList nodeList = targetDoc.SelectNodes("//p[@class]");

            XmlAttribute classAttr;

            foreach (XmlNode node in nodeList)
            {
                // The marker is searched for in InnerText, so text in any descendant counts. This
                // method leaves the marker text itself in place.
                if (node.InnerText.Contains("$$B2WordInTextBox:"))
                {
                    // Afterwards both class and pa_class equal the text box style name. A missing
                    // pa_class is created, while class, present by the XPath, is only replaced.
                    classAttr = node.Attributes.GetNamedItem("class") as XmlAttribute;
                    //classAttr.Valueの付け替え
                    if (classAttr != null)
                    {
                        classAttr.Value = _textBoxStyleName;
                    }
                    //段落のpa_class属性をテキストボックスのスタイル名に付け替える
                    classAttr = node.Attributes.GetNamedItem("pa_class") as XmlAttribute;
                    if (classAttr != null)
                    {
                        classAttr.Value = _textBoxStyleName;
                    }
                    else
                    {
                        XmlNode classNode = targetDoc.CreateNode(XmlNodeType.Attribute, "pa_class", null);
                        if (classNode != null)
                        {
                            classNode.Value = _textBoxStyleName;
                            node.Attributes.SetNamedItem(classNode);
                        }
                    }

                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// "コメント"であることを示す属性を追加
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        /// <returns>処理した段落の数</returns>
        public int CreateCommentNode(XmlDocument targetDoc)
        {
            int count = 0;

            // Matches paragraphs under any div whose style attribute is exactly the string
            // mso-element:comment. Extra spaces or further properties in that attribute do not
            // match.
            XmlNodeList nodeList = targetDoc.SelectNodes("//p[ancestor::div[@style='mso-element:comment']]");
            XmlAttribute classAttr;

            foreach (XmlNode node in nodeList)
            {
                // Unlike CreateTextBoxNode, paragraphs without a class attribute are included. For
                // those the class step finds nothing, and pa_class is still set or created.
                classAttr = node.Attributes.GetNamedItem("class") as XmlAttribute;
                //classAttr.Valueの付け替え
                if (classAttr != null)
                {
                    classAttr.Value = _commentStyleName;
                }
                //段落のpa_class属性をコメントのスタイル名に付け替える
                classAttr = node.Attributes.GetNamedItem("pa_class") as XmlAttribute;
                if (classAttr != null)
                {
                    classAttr.Value = _commentStyleName;
                }
                else
                {
                    XmlNode classNode = targetDoc.CreateNode(XmlNodeType.Attribute, "pa_class", null);
                    if (classNode != null)
                    {
                        classNode.Value = _commentStyleName;
                        node.Attributes.SetNamedItem(classNode);
                    }
                }

                count++;
            }
            return count;
        }

        /// <summary>
        /// TextBox参照表示コマンドを削除
        /// </summary>
        /// <param name="parent">parentノード</param>
        private void DeleteTextBoxHeader(XmlNode parent)
        {
            {
                XmlNode node = parent.FirstChild;
                while (node != null)
                {
                    XmlNode next = node.NextSibling;
                    if (node.NodeType == XmlNodeType.Text)
                    {
                        node.Value = node.Value.Replace("$$B2WordInTextBox:", "");
                    }
                    else
                    {
                        DeleteTextBoxHeader(node);
                    }
                    node = next;
                }
            }
        }

        /// <summary>
        /// ネストのpタグを削除
        /// </summary>
        public void RemoveNestedParaNode(XmlDocument targetDoc)
        {
            //spanタグで囲まれているpタグ
            XmlNodeList spanNodeList = targetDoc.SelectNodes("//span[(ancestor::p) and (@style)]");
            // Each styled span inside a paragraph is checked for p elements below it. Only spans
            // whose style IsBoxSpanStyle accepts are processed.
            foreach (XmlNode spanNode in spanNodeList)
            {
                XmlNodeList innerParaNodeList = spanNode.SelectNodes("descendant::*[self::p]");
                if (innerParaNodeList.Count > 0)
                {
                    // Cannot be null, because the XPath required @style.
                    XmlAttribute styleAttr = spanNode.Attributes.GetNamedItem("style") as XmlAttribute;
                    if (IsBoxSpanStyle(styleAttr.Value))//テキストボックス
                    {
                        XmlNodeList outerParaTag = spanNode.SelectNodes("ancestor::p");
                        if (outerParaTag.Count > 0)
                        {
                            // The first p in the span's ancestor list receives the images that
                            // have no closer anchor.
                            XmlNode targetParaNode = outerParaTag[0];//対象の祖先p

                            foreach (XmlNode paraNode in innerParaNodeList)
                            {
                                //imgを抜き出して移動（注意：文字列ノードは消えます）
                                XmlNodeList imgNodeList = paraNode.SelectNodes(".//img");
                                foreach (XmlNode imgNode in imgNodeList)
                                {
                                    // Each image clone is placed right after the image's first
                                    // ancestor element that is a direct child of some p. When
                                    // there is no such ancestor, the clone is appended to the
                                    // outer paragraph.
                                    XmlNodeList outerTag = imgNode.SelectNodes("ancestor::*[parent::p]");
                                    if (outerTag.Count > 0)//中途位置
                                    {
                                        outerTag[0].ParentNode.InsertAfter(imgNode.Clone(), outerTag[0]);
                                    }
                                    else//先頭位置
                                    {
                                        targetParaNode.AppendChild(imgNode.Clone());
                                    }
                                }
                                // The inner paragraph is removed only after its images have been
                                // cloned out.
                                paraNode.ParentNode.RemoveChild(paraNode);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Treats a span as a text box when its inline style declares z-index or mso-ignore with a
        /// value after a colon.
        /// </summary>
        private bool IsBoxSpanStyle(string styleAttrText)
        {
            //z-indexプロパティかmso-ignoreプロパティが定義されていたらテキストボックスと判断
            string[] fields = styleAttrText.Split(';');
            if (fields.Length < 1)
            {
                return false;
            }
            bool z_index = false;
            bool mso_ignore = false;
            foreach (string field in fields)
            {
                // Property names are compared exactly, without trimming. "z-index:1;
                // mso-ignore:vglayout" is accepted through z-index, but the second field, "
                // mso-ignore" with its leading space, would not match on its own. Fields without a
                // colon are ignored.
                string[] prop = field.Split(':');
                if (prop.Length >= 2)
                {
                    if (prop[0] == "z-index")
                    {
                        z_index = true;
                    }
                    if (prop[0] == "mso-ignore")
                    {
                        mso_ignore = true;
                    }
                }
            }
            if (z_index || mso_ignore) return true;
            return false;
        }

        /// <summary>
        /// テキストボックスのスタイルをB2形式に変換する
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        public void CreateTextBoxStyle(XmlDocument targetDoc)
        {
            // Finds only paragraphs that CreateTextBoxNode or SetStyleTextBoxParagraph already
            // labelled with the text box style name, so it has an effect only after one of them
            // has run.
            XmlNodeList paraNodes = targetDoc.SelectNodes("//p[@pa_class='" + _textBoxStyleName + "']");

            if (paraNodes.Count > 0)
            {
                // With paragraph overwrite off, a master that already defines the name suppresses
                // the style. Otherwise a B2CommentStyle named after the text box style is added,
                // the same type used for comments.
                if (!_setting.OptionSetting.StyleSetting.OverWriteParaStyle && _masterB2Doc != null && _masterB2Doc.ParaStyleNames.Contains(_textBoxStyleName))
                {
                    return;
                }

                B2CommentStyle cs = new B2CommentStyle(_textBoxStyleName);
                _styleManage.CommentStyles.Add(cs);
            }
        }

        /// <summary>
        /// コメントのスタイルをB2形式に変換する
        /// </summary>
        /// <param name="targetDoc">処理対象のXMLドキュメント</param>
        public void CreateCommentStyle(XmlDocument targetDoc)
        {
            // Same test for paragraphs labelled by CreateCommentNode; nothing is added when no
            // paragraph carries the comment style name.
            XmlNodeList paraNodes = targetDoc.SelectNodes("//p[@pa_class='" + _commentStyleName + "']");

            if (paraNodes.Count > 0)
            {
                if (!_setting.OptionSetting.StyleSetting.OverWriteParaStyle && _masterB2Doc != null && _masterB2Doc.ParaStyleNames.Contains(_commentStyleName))
                {
                    return;
                }

                B2CommentStyle cs = new B2CommentStyle(_commentStyleName);
                _styleManage.CommentStyles.Add(cs);
            }
        }

        /// <summary>
        /// 箇条書きマクロを作成する
        /// </summary>
        public void CreateItemMacro(XmlDocument targetDoc)
        {
            //箇条書きマクロ番号
            int macroCnt = 1;
            //マクロ用フォント名
            Dictionary<int, string> fontDictionary = new Dictionary<int, string>();


            // Selects each p above a span whose style is exactly mso-list:Ignore. Those spans hold
            // the item marker text.
            XmlNodeList itemNodeList = targetDoc.SelectNodes("//span[@style='mso-list:Ignore']/ancestor::p");
            foreach (XmlNode paraNode in itemNodeList)
            {
                // A paragraph with newly labelled markers opens a run, and the following siblings
                // join it under the same number until one has no new labels. For p1, p2 and p3 as
                // items, p4 plain and p5 an item, p1 to p3 become 箇条書き1 and p5 becomes 箇条書き2.
                if (SetItemMacroAttr(targetDoc, paraNode, macroCnt, fontDictionary))
                {
                    //親ブロックで箇条書きが発見
                    //兄弟ブロックを調べていく
                    XmlNode bro;
                    for (bro = paraNode.NextSibling; bro != null; bro = bro.NextSibling)
                    {
                        // When the outer loop later reaches p2 or p3, their spans already carry
                        // macro_name, so SetItemMacroAttr returns false there and no number is
                        // used up.
                        if (!SetItemMacroAttr(targetDoc, bro, macroCnt, fontDictionary))
                        {
                            //箇条書きが見つからなくなったらループを抜ける
                            break;
                        }
                    }
                    // macroCnt is the next free number, so after k runs it equals k + 1.
                    macroCnt++;
                }
            }

            // Still 1 means no item paragraph was labelled, so no macro is created.
            if (macroCnt == 1)
            {
                return;
            }

            //新規マクロの作成
            for (int i = 1; i < macroCnt; i++)
            {
                string name = "箇条書き" + i.ToString();
                // The names run from 箇条書き1 to 箇条書き(macroCnt-1), matching the macro_name values
                // written by SetItemMacroAttr, and each passes the same master-document test as
                // the heading macros.
                if (_masterB2Doc == null || _setting.OptionSetting.StyleSetting.OverWriteMacroStyle || !_masterB2Doc.MacroNames.Contains(name))
                {
                    B2MacroStyle ms = new B2MacroStyle(name);
                    // Each macro takes a parameter named 行頭文字 with the default ・. The macro_name
                    // values on the items supply their own marker text for it.
                    ms.ParamList.Add("行頭文字", "・");

                    if (fontDictionary.ContainsKey(i))
                    {
                        // When a font was recorded for this run, the marker is wrapped in a J
                        // element naming that font. For example, font Foo gives <J
                        // f="Foo">@行頭文字;</J>.
                        ms.Code = "<J f=\"" + fontDictionary[i] + "\">@行頭文字;</J>";
                    }
                    else
                    {
                        ms.Code = "@行頭文字;";
                    }

                    if (!IsExistSameNameMacro(name))
                    {
                        _styleManage.MacroStyles.Add(ms);
                    }
                }
            }
        }

        /// <summary>
        /// フィルマクロを作成する
        /// </summary>
        public void CreateFillMacro(XmlDocument targetDoc)
        {
            FunctionSetting fSetting = _setting.OptionSetting.FunctionSetting;
            string searchPath = "";
            // Nothing is done when the contents, index and figure-contents functions are all off.
            if (!fSetting.Contents
                && !fSetting.Index && !fSetting.FigureContents)
            {
                return;
            }

            // Builds an or-predicate from the enabled functions. The EndsWith check inserts " or "
            // only after the first term, so Contents plus FigureContents gives //p[@co_class or
            // @fi_class].
            searchPath += "//p[";
            if (fSetting.Contents)
            {
                if (!searchPath.EndsWith("["))
                {
                    searchPath += " or ";
                }
                searchPath += "@co_class";
            }
            if (fSetting.Index)
            {
                if (!searchPath.EndsWith("["))
                {
                    searchPath += " or ";
                }
                searchPath += "@in_class";
            }
            if (fSetting.FigureContents)
            {
                if (!searchPath.EndsWith("["))
                {
                    searchPath += " or ";
                }
                searchPath += "@fi_class";
            }

            searchPath += "]";

            List<string> classNameList = new List<string>();

            XmlNodeList paraNodes = targetDoc.SelectNodes(searchPath);
            // No matching paragraphs means no fill macros are made.
            if (paraNodes.Count <= 0)
            {
                return;
            }

            foreach (XmlNode paraNode in paraNodes)
            {
                // The macro name comes from the class attribute, not from co_class and the like. A
                // matching paragraph without class gets neither a fill call nor a macro.
                XmlAttribute classAttr = paraNode.Attributes.GetNamedItem("class") as XmlAttribute;
                //フィルマクロ名を取得
                if (classAttr != null)
                {
                    //class名を取得（複数被りは除く）
                    if (!classNameList.Contains(classAttr.Value))
                    {
                        classNameList.Add(classAttr.Value);
                    }

                    //フィルマクロを挿入
                    XmlNodeList fillNodeList = paraNode.SelectNodes(".//span[@style]");
                    bool inserted = false;
                    foreach (XmlNode fillNode in fillNodeList)
                    {
                        XmlAttribute styleAttr = fillNode.Attributes.GetNamedItem("style") as XmlAttribute;
                        if (styleAttr != null)
                        {
                            //フィルマクロかどうかを判断する
                            Dictionary<string, string> styleDic = StringUtil.CreateStyleDictionary(styleAttr.Value);
                            if (styleDic.ContainsKey("mso-tab-count") && styleDic["mso-tab-count"] != null)
                            {
                                //挿入フィルノードがない場合挿入
                                if (!inserted)
                                {
                                    // Only the first tab span in the paragraph gets the CDATA call
                                    // "<M フィル_" + class + ">" in front of it. Every tab span is
                                    // then removed, so two tab runs become one macro call.
                                    XmlNode insertNode = targetDoc.CreateNode(XmlNodeType.CDATA, null, null);
                                    insertNode.Value = "<M フィル_" + classAttr.Value + ">";
                                    fillNode.ParentNode.InsertBefore(insertNode, fillNode);
                                    inserted = true;
                                }

                                fillNode.ParentNode.RemoveChild(fillNode);
                            }
                        }
                    }
                }
            }

            // The list is non-empty whenever a class was seen, even if none of its paragraphs had
            // tab spans.
            if (classNameList.Count <= 0)
            {
                return;
            }

            //新規マクロを作成
            for (int i = 0; i < classNameList.Count; i++)
            {
                // Creates one macro per distinct class, all sharing the same fixed FIL code, with
                // the same master-document and duplicate checks as the other macros.
                if (_masterB2Doc == null || _setting.OptionSetting.StyleSetting.OverWriteMacroStyle || !_masterB2Doc.MacroNames.Contains("フィル_" + classNameList[i]))
                {
                    B2MacroStyle ms = new B2MacroStyle("フィル_" + classNameList[i]);
                    ms.Code = "<FIL line=\"実線\",0.1mm,\"ブラック\",100%>";

                    if (!IsExistSameNameMacro("フィル_" + classNameList[i]))
                    {
                        _styleManage.MacroStyles.Add(ms);
                    }
                }
            }
        }

        /// <summary>
        /// Labels the marker spans of one paragraph with the macro number. Returns true only if at
        /// least one span received a new macro_name, which is how CreateItemMacro tells a
        /// continuing run from its end.
        /// </summary>
        private bool SetItemMacroAttr(XmlDocument targetDoc,XmlNode pNode, int macro_cnt, Dictionary<int, string> fontDictionary){
            bool find = false;
            XmlNodeList list = pNode.SelectNodes(".//span[@style='mso-list:Ignore']");
            if (list == null|| list.Count == 0)
            {
                return false;
            }
            foreach (XmlNode comlist in list)
            {
                // Concatenates only the text nodes that are direct children of the span; text
                // inside nested elements is not included.
                string targetwords = "";
                if (comlist.HasChildNodes)
                {
                    foreach (XmlNode child in comlist.ChildNodes)
                    {
                        if (child.NodeType == XmlNodeType.Text)
                        {
                            targetwords += child.Value;
                        }
                    }
                }
                // A span that already has macro_name is left alone, so visiting the same paragraph
                // again changes nothing and returns false.
                XmlAttribute numAttr = comlist.Attributes.GetNamedItem("macro_name") as XmlAttribute;
                if (numAttr == null)
                {
                    //マクロ用フォントの取得
                    if(!fontDictionary.ContainsKey(macro_cnt) && !string.IsNullOrEmpty(targetwords))
                    {
                        XmlNodeList parentSpanList = comlist.SelectNodes("ancestor::span[@style]");
                        if (parentSpanList.Count > 0)
                        {
                            foreach (XmlNode node in parentSpanList)
                            {
                                XmlAttribute attr = node.Attributes.GetNamedItem("style") as XmlAttribute;
                                // attr cannot be null here, because the ancestors were selected by
                                // @style.
                                Dictionary<string, string> styleDictionary = StringUtil.CreateStyleDictionary(attr.Value);
                                if (styleDictionary.ContainsKey("font-family") && styleDictionary["font-family"] != null)
                                {
                                    fontDictionary.Add(macro_cnt, styleDictionary["font-family"]);
                                    break;
                                }
                            }
                        }
                    }

                    XmlNode newNumAttr = targetDoc.CreateNode(XmlNodeType.Attribute, "macro_name", null);
                    // For example, macro_cnt 2 and marker text "-" give 箇条書き2 行頭文字="-". An empty
                    // marker gives just 箇条書き2, so the macro's default marker applies.
                    string attrValue = "箇条書き" + macro_cnt.ToString();
                    if (!string.IsNullOrEmpty(targetwords))
                    {
                        attrValue += " 行頭文字=\"" + targetwords + "\"";
                    }
                    newNumAttr.Value = attrValue;

                    comlist.Attributes.SetNamedItem(newNumAttr);
                    if (!find) find = true;
                }
            }
            return find;
        }

        /// <summary>
        /// Checks for an exact, case-sensitive name match against each macro collected so far.
        /// Heading, item and fill macro creation all use it to avoid duplicates.
        /// </summary>
        private bool IsExistSameNameMacro(string name)
        {
            bool find = false;
            _styleManage.MacroStyles.ForEach(delegate(B2MacroStyle style)
                                             {
                                                 if (style.Name == name)
                                                 {
                                                     find = true;
                                                 }
                                             });
            return find;
        }

        /// <summary>
        /// 段落属性のコマンドを作成する
        /// </summary>
        public void CreateLineAttrCommand(XmlDocument targetDoc)
        {
            //段落ノードの段落属性情報から段落属性コマンドを生成する
            _lineAttrConv.StyleManage = _styleManage;
            // The converter receives the current manager, namespace manager and the whole
            // ConvertSetting, not just its option part.
            _lineAttrConv.NsManager = _nsManager;
            _lineAttrConv.Setting = _setting;
            _lineAttrConv.Create(targetDoc);
        }

        /// <summary>
        /// Userタグのリスト装飾を作成する
        /// </summary>
        public void CreateUserListStyle(XmlDocument targetDoc)
        {
            // All inputs are copied into the shared list converter on each call.
            _listConv.Mode = _setting.ConvertMode;

            _listConv.StyleDoc = _styleDoc;
            _listConv.StyleManage = _styleManage;
            _listConv.FontInfo = _fontInfo;
            _listConv.NsManager = _nsManager;
            _listConv.ListStyleNameManager = _listStyleNameManager;
            _listConv.ColorConverter = _colorConverter;

            // Chooses the print width. In B2Doc mode, a separate list document wins when
            // ImpListAnother is on and that document is set; otherwise the master document's width
            // is used, and with neither, the fixed 425.25pt. Other modes never read the list
            // document.
            if (_setting.ConvertMode == (int)ConvertMode.B2Doc)
            {
                if (_setting.OptionSetting.ListSetting.ImpListAnother && _listB2Doc != null)
                {
                    _listConv.PsSize = _listB2Doc.PrintWidth;
                }
                else if (_masterB2Doc != null)
                {
                    _listConv.PsSize = _masterB2Doc.PrintWidth;
                }
                else
                {
                    _listConv.PsSize = new LenSize("425.25pt");
                }
            }
            else
            {
                if (_masterB2Doc != null)
                {
                    _listConv.PsSize = _masterB2Doc.PrintWidth;
                }
                else
                {
                    _listConv.PsSize = new LenSize("425.25pt");
                }
            }
            // ListSetting is set last, just before Create.
            _listConv.ListSetting = _setting.OptionSetting.ListSetting;
            _listConv.Create(targetDoc);
        }

        /// <summary>
        /// ボールド・イタリックのフォントを変換する
        /// </summary>
        public void ChangeBoldItalicFont()
        {
            // Parses as (no replacement option on) || (font mode BaseOnB2Master), because && binds
            // tighter than ||. So even with a replacement option on, fonts are left alone when
            // they come from the master.
            if (!_setting.OptionSetting.CharacterSetting.ReplaceBoldItalicFont
                && !_setting.OptionSetting.CharacterSetting.ReplaceBoldFont
                && !_setting.OptionSetting.CharacterSetting.ReplaceSlantFont
                || _setting.OptionSetting.CharacterSetting.ImportFontMode == ImportCharMode.BaseOnB2Master)
            {
                return;
            }

            // 段落スタイル
            _styleManage.ParaStyles.ForEach(delegate(B2ParaStyle ps)
                                            {
                                                // Applies the replacement to the CharAttr of each
                                                // paragraph style, then to character styles and list
                                                // styles.
                                                SetBoldItalicFont(ps.CharAttr);
                                            }
            );

            // 文字スタイル
            _styleManage.CharStyles.ForEach(delegate(B2CharStyle cs)
                                            {
                                                SetBoldItalicFont(cs.CharAttr);
                                            }
            );

            // リストスタイル
            _styleManage.ListStyles.ForEach(delegate(B2ListStyle ls)
                                            {
                                                // For lists, the list's own CharAttr is processed,
                                                // then each line's and each column's.
                                                SetBoldItalicFont(ls.CharAttr);
                                                ls.LineList.ForEach(delegate(B2ListLine li)
                                                                    {
                                                                        SetBoldItalicFont(li.CharAttr);
                                                                        li.ColumList.ForEach(
                                                                            delegate(B2ListColum co)
                                                                            {
                                                                                SetBoldItalicFont(
                                                                                    co.CharAttr);
                                                                            });
                                                                    });
                                            });
        }

        /// <summary>
        /// ボールド・イタリックの置換フォントをCharAttrに設定する
        /// </summary>
        /// <param name="charAttr">CharAttr</param>
        private void SetBoldItalicFont(B2CharAttr charAttr)
        {
            if (charAttr == null)
            {
                return;
            }

            CharacterSetting charSetting = _setting.OptionSetting.CharacterSetting;
            bool isBold = false;
            bool isItalic = false;

            // Any non-empty value other than normal counts, so oblique counts as italic and a
            // numeric weight such as 700 counts as bold.
            if (!string.IsNullOrEmpty(charAttr.FontStyle) && charAttr.FontStyle != "normal")
            {
                isItalic = true;
            }
            if (!string.IsNullOrEmpty(charAttr.FontWeight) && charAttr.FontWeight != "normal")
            {
                isBold = true;
            }

            //ボールド・イタリック
            if (isBold && isItalic && charSetting.ReplaceBoldItalicFont)
            {
                // Bold italic with its option on takes precedence and returns. The FontStyle is
                // replaced by the string form of the angle setting.
                charAttr.FontName = charSetting.BoldSlantFontName;
                charAttr.FontStyle = charSetting.BoldSlantFontAngle.ToString();
                return;
            }

            //ボールド
            if (isBold && charSetting.ReplaceBoldFont)
            {
                // Also reached for bold italic when only ReplaceBoldFont is on. For example,
                // weight bold, style italic, ReplaceBoldItalicFont off and ReplaceBoldFont on set
                // the bold font name and leave FontStyle as italic.
                charAttr.FontName = charSetting.BoldFontName;
                return;
            }

            //イタリック
            if (isItalic && charSetting.ReplaceSlantFont)
            {
                // Reached only when no earlier branch returned, so a bold-italic style gets the
                // slant font only when both bold replacement options are off.
                charAttr.FontName = charSetting.SlantFontName;
                charAttr.FontStyle = charSetting.SlantFontAngle.ToString();
            }
        }

        /// <summary>
        /// Word標準スタイルと共通する属性を空欄にする場合の処理
        /// </summary>
        public void UnionWordNormalStyle()
        {
            // The reference is the paragraph style named exactly "Word標準", and without it nothing
            // changes. Its CharAttr is read without a null check.
            B2ParaStyle normalStyle = _styleManage.ParaStyles.Find(delegate(B2ParaStyle ps)
                                                                   {
                                                                       return ps.Name == "Word標準";
                                                                   }
            );
            if (normalStyle == null)
            {
                return;
            }

            // 段落スタイル
            _styleManage.ParaStyles.ForEach(delegate(B2ParaStyle ps)
                                            {
                                                // Word標準自身は除く
                                                if (ps.Name != "Word標準")
                                                {
                                                    // The reference itself is skipped so that its values
                                                    // stay intact for every later comparison. A null
                                                    // CharAttr is skipped as well.
                                                    if (ps.CharAttr != null)
                                                    {
                                                        // A value equal to the reference is cleared: names
                                                        // to the empty string and sizes to null, the same
                                                        // forms ResetWordFont uses.
                                                        if (ps.CharAttr.FontName ==
                                                            normalStyle.CharAttr.FontName)
                                                        {
                                                            ps.CharAttr.FontName = "";
                                                        }
                                                        if (ps.CharAttr.FontSize ==
                                                            normalStyle.CharAttr.FontSize)
                                                        {
                                                            ps.CharAttr.FontSize = null;
                                                        }
                                                    }
                                                }
                                            }
            );

            // リストスタイル
            _styleManage.ListStyles.ForEach(delegate(B2ListStyle ls)
                                            {
                                                // For lists, the list's own attributes are compared,
                                                // then each line's and each column's, skipping a
                                                // null CharAttr at each level.
                                                if (ls.CharAttr != null)
                                                {
                                                    if (ls.CharAttr.FontName ==
                                                        normalStyle.CharAttr.FontName)
                                                    {
                                                        ls.CharAttr.FontName = "";
                                                    }
                                                    if (ls.CharAttr.FontSize ==
                                                        normalStyle.CharAttr.FontSize)
                                                    {
                                                        ls.CharAttr.FontSize = null;
                                                    }
                                                }
                                                ls.LineList.ForEach(delegate(B2ListLine li)
                                                                    {
                                                                        if (li.CharAttr != null)
                                                                        {
                                                                            if (
                                                                                li.CharAttr.
                                                                                    FontName ==
                                                                                normalStyle.
                                                                                    CharAttr.
                                                                                    FontName)
                                                                            {
                                                                                li.CharAttr.
                                                                                    FontName = "";
                                                                            }
                                                                            if (
                                                                                li.CharAttr.
                                                                                    FontSize ==
                                                                                normalStyle.
                                                                                    CharAttr.
                                                                                    FontSize)
                                                                            {
                                                                                li.CharAttr.
                                                                                    FontSize = null;
                                                                            }
                                                                        }
                                                                        li.ColumList.ForEach(
                                                                            delegate(B2ListColum co)
                                                                            {
                                                                                if (co.CharAttr != null)
                                                                                {
                                                                                    if (
                                                                                        co.CharAttr
                                                                                            .FontName == normalStyle.CharAttr.FontName)
                                                                                    {
                                                                                        co.CharAttr
                                                                                            .FontName =
                                                                                            "";
                                                                                    }
                                                                                    if (
                                                                                        co.CharAttr
                                                                                            .FontSize == normalStyle.CharAttr.FontSize)
                                                                                    {
                                                                                        co.CharAttr
                                                                                            .FontSize =
                                                                                            null;
                                                                                    }
                                                                                }
                                                                            }
                                                                        );
                                                                    });
                                            });
        }


        /// <summary>
        /// Masterに存在する属性に対して出力禁止フラグを立てる
        /// </summary>
        /// <param name="B2Doc"></param>
        public void SetNonOutputStyle(B2Document B2Doc)
        {
            // A null master marks nothing.
            if (B2Doc == null)
            {
                return;
            }

            // Each group is checked only when its overwrite option is off. A style whose name the
            // master already defines gets NonOutput set, and nothing here ever clears the flag.
            if (!_setting.OptionSetting.StyleSetting.OverWriteHeadingStyle)
            {
                _styleManage.HeadingStyles.ForEach(delegate(B2HeadingStyle style)
                                                   {
                                                       if (B2Doc.ParaStyleNames.Contains(style.Name))
                                                       {
                                                           style.NonOutput = true;
                                                       }
                                                   });
            }
            if (!_setting.OptionSetting.StyleSetting.OverWriteParaStyle)
            {
                _styleManage.ParaStyles.ForEach(delegate(B2ParaStyle style)
                                                {
                                                    if (B2Doc.ParaStyleNames.Contains(style.Name))
                                                    {
                                                        style.NonOutput = true;
                                                    }
                                                });
                // Comment styles, including the text box style, follow the paragraph-style
                // overwrite option and are looked up among the paragraph style names.
                _styleManage.CommentStyles.ForEach(delegate(B2CommentStyle style)
                                                {
                                                    if (B2Doc.ParaStyleNames.Contains(style.Name))
                                                    {
                                                        style.NonOutput = true;
                                                    }
                                                });
            }
            // Character styles are the only group matched against CharStyleNames.
            if (!_setting.OptionSetting.StyleSetting.OverWriteCharStyle)
            {
                _styleManage.CharStyles.ForEach(delegate(B2CharStyle style)
                                                {
                                                    if (B2Doc.CharStyleNames.Contains(style.Name))
                                                    {
                                                        style.NonOutput = true;
                                                    }
                                                });
            }
            if (!_setting.OptionSetting.StyleSetting.OverWriteListStyle)
            {
                // Lists are checked at every level (list, line, column and following column), each
                // against ParaStyleNames.
                _styleManage.ListStyles.ForEach(delegate(B2ListStyle style)
                                                {
                                                    if (B2Doc.ParaStyleNames.Contains(style.Name))
                                                    {
                                                        style.NonOutput = true;
                                                    }
                                                    style.LineList.ForEach(
                                                        delegate(B2ListLine lstyle)
                                                        {
                                                            if (B2Doc.ParaStyleNames.Contains(
                                                                lstyle.Name))
                                                            {
                                                                lstyle.NonOutput = true;
                                                            }
                                                            lstyle.ColumList.ForEach(
                                                                delegate(B2ListColum cstyle)
                                                                {
                                                                    if (B2Doc.ParaStyleNames.Contains(
                                                                        cstyle.Name))
                                                                    {
                                                                        cstyle.NonOutput = true;
                                                                    }
                                                                    cstyle.FolColumList.ForEach(
                                                                        delegate(
                                                                            B2ContParaStyle
                                                                                ccstyle)
                                                                        {
                                                                            if (
                                                                                B2Doc.ParaStyleNames
                                                                                    .Contains(
                                                                                        ccstyle.
                                                                                            Name))
                                                                            {
                                                                                ccstyle.NonOutput =
                                                                                    true;
                                                                            }
                                                                        });
                                                                });
                                                        });
                                                });
            }
            // Macros are matched by name against the master's MacroNames.
            if (!_setting.OptionSetting.StyleSetting.OverWriteMacroStyle)
            {
                _styleManage.MacroStyles.ForEach(delegate(B2MacroStyle style)
                                                 {
                                                     if (B2Doc.MacroNames.Contains(style.Name))
                                                     {
                                                         style.NonOutput = true;
                                                     }
                                                 });
            }
        }

        /// <summary>
        /// B2形式のファイルに出力する
        /// </summary>
        /// <param name="outPath">変換するファイルのパス</param>
        public void OutputAllStyle(string outPath)
        {
            // The old file is removed before the empty check, so a run with nothing to write
            // leaves no file at all.
            if (File.Exists(outPath))
            {
                File.Delete(outPath);
            }

            if (_styleManage.Count == 0)
            {
                return;
            }

            // Groups are written in a fixed order: headings, paragraphs, lists, comments,
            // character styles and macros, each appended to the same file. Heading, paragraph and
            // character groups also depend on their import modes; the rest only need to be
            // non-empty.
            if (_setting.OptionSetting.StyleSetting.ImportHeadingStyleMode !=
                ImportStyleMode.None && _styleManage.HeadingStyles.Count > 0)
            {
                OutputHeadingStyle(outPath, true);
            }
            if (_setting.OptionSetting.StyleSetting.ImportParaStyleMode != ImportStyleMode.None &&
                _styleManage.ParaStyles.Count > 0)
            {
                OutputParaStyle(outPath, true);
            }
            if (_styleManage.ListStyles.Count > 0)
            {
                OutputListStyle(outPath, true);
            }
            if (_styleManage.CommentStyles.Count > 0)
            {
                OutputCommentStyle(outPath, true);
            }
            if (_setting.OptionSetting.StyleSetting.ImportCharStyleMode != ImportStyleMode.None &&
                _styleManage.CharStyles.Count > 0)
            {
                OutputCharStyle(outPath, true);
            }
            if (_styleManage.MacroStyles.Count > 0)
            {
                OutputMacroStyle(outPath, true);
            }
        }

        /// <summary>
        /// HeadingStyleをB2形式に出力する
        /// </summary>
        /// <param name="fileName">処理対象のXMLドキュメント</param>
        /// <param name="append">文書末尾に付け加えるかどうか</param>
        private void OutputHeadingStyle(string fileName, bool append)
        {
            // Opens the file in append mode as UTF-16 little-endian. StreamWriter writes the
            // byte-order mark only when the stream starts at position zero, so the first group
            // writes it at the start of the file and later groups add none.
            StreamWriter sw =
                new StreamWriter(fileName, append, Encoding.Unicode);
            _styleManage.HeadingStyles.ForEach(delegate(B2HeadingStyle style)
                                               {
                                                   sw.Write(style.ToB2String());
                                               });
            // The writer is flushed and closed before the method returns, so the next group can
            // reopen the same file for appending.
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// ParaStyleをB2形式に出力する
        /// </summary>
        /// <param name="fileName">処理対象のXMLドキュメント</param>
        /// <param name="append">文書末尾に付け加えるかどうか</param>
        private void OutputParaStyle(string fileName, bool append)
        {
            // Same pattern for paragraph styles, written in the order they were added to the
            // manager.
            StreamWriter sw =
                new StreamWriter(fileName, append, Encoding.Unicode);
            _styleManage.ParaStyles.ForEach(delegate(B2ParaStyle style)
                                            {
                                                sw.Write(style.ToB2String());
                                            });
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// CharStyleをB2形式に出力する
        /// </summary>
        /// <param name="fileName">処理対象のXMLドキュメント</param>
        /// <param name="append">文書末尾に付け加えるかどうか</param>
        private void OutputCharStyle(string fileName, bool append)
        {
            StreamWriter sw =
                new StreamWriter(fileName, append, Encoding.Unicode);
            _styleManage.CharStyles.ForEach(delegate(B2CharStyle style)
                                            {
                                                sw.Write(style.ToB2String());
                                            });
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// ListStyleをB2形式に出力する
        /// </summary>
        /// <param name="fileName">処理対象のXMLドキュメント</param>
        /// <param name="append">文書末尾に付け加えるかどうか</param>
        private void OutputListStyle(string fileName, bool append)
        {
            StreamWriter sw =
                new StreamWriter(fileName, append, Encoding.Unicode);
            _styleManage.ListStyles.ForEach(delegate(B2ListStyle style)
                                            {
                                                sw.Write(style.ToB2String());
                                            });
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// CommentStyleをB2形式に出力する
        /// </summary>
        /// <param name="fileName">処理対象のXMLドキュメント</param>
        /// <param name="append">文書末尾に付け加えるかどうか</param>
        private void OutputCommentStyle(string fileName, bool append)
        {
            StreamWriter sw =
                new StreamWriter(fileName, append, Encoding.Unicode);
            _styleManage.CommentStyles.ForEach(delegate(B2CommentStyle style)
                                            {
                                                sw.Write(style.ToB2String());
                                            });
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// MacroStyleをB2形式に出力する
        /// </summary>
        /// <param name="fileName">処理対象のXMLドキュメント</param>
        /// <param name="append">文書末尾に付け加えるかどうか</param>
        private void OutputMacroStyle(string fileName, bool append)
        {
            StreamWriter sw =
                new StreamWriter(fileName, append, Encoding.Unicode);
            _styleManage.MacroStyles.ForEach(delegate(B2MacroStyle style)
                                             {
                                                 sw.Write(style.ToB2String());
                                             });
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Converts lengths and character units to the GeneralSetting units. Heading, paragraph and
        /// character styles are converted only when their import mode is not None, and list styles
        /// whenever any exist. Comment and macro styles are not converted here, and CrtCharStyles
        /// are handled in CreateUserCharStyle.
        /// </summary>
        public void ConvertUnitAllStyle()
        {
            if (_styleManage.Count == 0)
            {
                return;
            }

            if ((_setting.OptionSetting.StyleSetting.ImportHeadingStyleMode != ImportStyleMode.None)
                && _styleManage.HeadingStyles.Count > 0)
            {
                ConvertUnitHeadingStyle();
            }
            if ((_setting.OptionSetting.StyleSetting.ImportParaStyleMode != ImportStyleMode.None)
                && _styleManage.ParaStyles.Count > 0)
            {
                ConvertUnitParaStyle();
            }
            if ((_setting.OptionSetting.StyleSetting.ImportCharStyleMode != ImportStyleMode.None)
                && _styleManage.CharStyles.Count > 0)
            {
                ConvertUnitCharStyle();
            }
            if ( _styleManage.ListStyles.Count > 0)
            {
                ConvertUnitListStyle();
            }
        }

        /// <summary>
        /// Each style converts its own values, rounding to the decimal counts given with each unit.
        /// </summary>
        private void ConvertUnitHeadingStyle()
        {
            // 見出しスタイル
            _styleManage.HeadingStyles.ForEach(
                delegate(B2HeadingStyle style)
                {
                    style.ConvertLenUnit(_setting.OptionSetting.GeneralSetting.LenUnit,
                        _setting.OptionSetting.GeneralSetting.LenDecimalNum);
                    style.ConvertCharUnit(_setting.OptionSetting.GeneralSetting.CharUnit,
                        _setting.OptionSetting.GeneralSetting.CharDecimalNum);
                });
        }

        private void ConvertUnitParaStyle()
        {
            // 段落スタイル
            _styleManage.ParaStyles.ForEach(
                delegate(B2ParaStyle style)
                {
                    style.ConvertLenUnit(_setting.OptionSetting.GeneralSetting.LenUnit,
                        _setting.OptionSetting.GeneralSetting.LenDecimalNum);
                    style.ConvertCharUnit(_setting.OptionSetting.GeneralSetting.CharUnit,
                        _setting.OptionSetting.GeneralSetting.CharDecimalNum);
                });
        }
        private void ConvertUnitCharStyle()
        {
            // 文字スタイル
            _styleManage.CharStyles.ForEach(
                delegate(B2CharStyle style)
                {
                    style.ConvertLenUnit(_setting.OptionSetting.GeneralSetting.LenUnit,
                        _setting.OptionSetting.GeneralSetting.LenDecimalNum);
                    style.ConvertCharUnit(_setting.OptionSetting.GeneralSetting.CharUnit,
                        _setting.OptionSetting.GeneralSetting.CharDecimalNum);
                });
        }
        private void ConvertUnitListStyle()
        {
            // リストスタイル
            _styleManage.ListStyles.ForEach(
                delegate(B2ListStyle style)
                {
                    style.ConvertLenUnit(_setting.OptionSetting.GeneralSetting.LenUnit,
                        _setting.OptionSetting.GeneralSetting.LenDecimalNum);
                    style.ConvertCharUnit(_setting.OptionSetting.GeneralSetting.CharUnit,
                        _setting.OptionSetting.GeneralSetting.CharDecimalNum);
                });
        }

        /// <summary>
        /// XmlNodeから見出しスタイルのインスタンスを生成する
        /// </summary>
        /// <param name="styleNode">処理対象のXMLDocument</param>
        /// <returns>B2HeadingStyleインスタンス</returns>
        private B2HeadingStyle GetHeadingStyle(XmlNode styleNode)
        {
            // The name is the val of the mso-style-name child, or the empty string when that child
            // is absent.
            string name = GetStyleValue(styleNode, "./mso-style-name");
            B2HeadingStyle resStyle = new B2HeadingStyle(name);

            // フォントスタイル
            if (_setting.OptionSetting.StyleSetting.ImportHeadingStyleMode != ImportStyleMode.NameOnly)
            {
                // In NameOnly mode the style gets empty attribute objects instead. Otherwise
                // GetLineAttr receives the character size as its fallback.
                resStyle.CharAttr = GetCharacterAttr(styleNode);
                resStyle.LineAttr = GetLineAttr(styleNode, resStyle.CharAttr.FontSize);
            }
            else
            {
                resStyle.CharAttr = new B2CharAttr();
                resStyle.LineAttr = new B2LineAttr();
            }
            return resStyle;
        }

        /// <summary>
        /// XmlNodeから段落スタイルのインスタンスを生成する
        /// </summary>
        /// <param name="styleNode">処理対象のXMLDocument</param>
        /// <returns>B2ParaStyleインスタンス</returns>
        private B2ParaStyle GetParagraphStyle(XmlNode styleNode)
        {
            // パラグラフスタイル
            B2ParaStyle resStyle = new B2ParaStyle(GetStyleValue(styleNode, "./mso-style-name"));

            // Decorations are read whatever the import mode, so even NameOnly paragraph styles can
            // lead to u and s tags.
            string decoration = GetStyleValue(styleNode, "./text-decoration");
            string underLineType = GetStyleValue(styleNode, "./text-underline");
            string denialLineType = GetStyleValue(styleNode, "./text-line-through");

            if (!string.IsNullOrEmpty(decoration))
            {
                // For example, text-decoration "underline line-through" with text-underline
                // "double" and no text-line-through gives UnderLine "double" and DenialLine
                // "single". A line type without the matching decoration is ignored.
                if (decoration.Contains("underline"))
                {
                    if (!string.IsNullOrEmpty(underLineType))
                    {
                        resStyle.UnderLine = underLineType;
                    }
                    else
                    {
                        resStyle.UnderLine = "single";
                    }
                }
                if (decoration.Contains("line-through"))
                {
                    if (!string.IsNullOrEmpty(denialLineType))
                    {
                        resStyle.DenialLine = denialLineType;
                    }
                    else
                    {
                        resStyle.DenialLine = "single";
                    }
                }
            }

            if(_setting.OptionSetting.StyleSetting.ImportParaStyleMode != ImportStyleMode.NameOnly){
                // フォントスタイル
                resStyle.CharAttr = GetCharacterAttr(styleNode);
                resStyle.LineAttr = GetLineAttr(styleNode, resStyle.CharAttr.FontSize);
            }else{
                resStyle.CharAttr = new B2CharAttr();
                resStyle.LineAttr = new B2LineAttr(); 
            }
            
            return resStyle;
        }

        /// <summary>
        /// XmlNodeから文字スタイルのインスタンスを生成する
        /// </summary>
        /// <param name="styleNode">処理対象のXMLDocument</param>
        /// <returns>B2ParaStyleインスタンス</returns>
        private B2CharStyle GetCharacterStyle(XmlNode styleNode)
        {
            string name = GetStyleValue(styleNode, "./mso-style-name");
            // The style names SpellE and GramE produce no style, and the caller discards the null.
            if (name == "SpellE" || name == "GramE")
            {
                return null;
            }

            B2CharStyle resStyle = new B2CharStyle(name);

            if (_setting.OptionSetting.StyleSetting.ImportCharStyleMode != ImportStyleMode.NameOnly)
            {
                // フォントスタイル
                resStyle.CharAttr = GetCharacterAttr(styleNode);
            }
            else
            {
                resStyle.CharAttr = new B2CharAttr();
            }
            return resStyle;
        }

        /// <summary>
        /// ボールド・イタリックを考慮したCharAttrを作成する
        /// </summary>
        /// <param name="charAttr">CharAttr</param>
        private void SetBoldItalicCharAttr(B2CharAttr charAttr)
        {
            StyleSetting styleSetting = _setting.OptionSetting.StyleSetting;
            CharacterSetting charSetting = _setting.OptionSetting.CharacterSetting;

            if (styleSetting.ImportParaStyleMode == ImportStyleMode.All)
            {
                if (charAttr.FontWeight == "bold" && charAttr.FontStyle == "italic")
                {
                    if (charSetting.ReplaceBoldItalicFont)
                    {
                        if (!string.IsNullOrEmpty(charSetting.BoldSlantFontName))
                        {
                            charAttr.FontName = charSetting.BoldSlantFontName;
                        }
                        string degree = charSetting.BoldSlantFontAngle.ToString();
                        if (!string.IsNullOrEmpty(degree))
                        {
                            charAttr.FontStyle = degree;
                        }
                    }
                }
                else if (charAttr.FontWeight == "bold")
                {
                    if (_setting.OptionSetting.CharacterSetting.ReplaceBoldFont)
                    {
                        if (!string.IsNullOrEmpty(charSetting.BoldFontName))
                        {
                            charAttr.FontName = charSetting.BoldFontName;
                        }
                    }
                }
                else if (charAttr.FontStyle == "italic")
                {
                    if (_setting.OptionSetting.CharacterSetting.ReplaceSlantFont)
                    {
                        if (!string.IsNullOrEmpty(charSetting.SlantFontName))
                        {
                            charAttr.FontName = charSetting.SlantFontName;
                        }
                        string degree = charSetting.SlantFontAngle.ToString();
                        if (!string.IsNullOrEmpty(degree))
                        {
                            charAttr.FontStyle = degree;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// XmlNodeから文字装飾のインスタンスを生成する
        /// </summary>
        /// <param name="styleNode">処理対象のXMLDocument</param>
        /// <returns>B2CharAttrインスタンス</returns>
        private B2CharAttr GetCharacterAttr(XmlNode styleNode)
        {
            B2CharAttr resAttr = new B2CharAttr();

            // フォント名
            resAttr.FontName = GetFontName(styleNode);

            // FontSize stays null when no size property is found, which also prevents the
            // character interval below from being set.
            string fontSize = GetFontSize(styleNode);
            if (fontSize.Length > 0)
            {
                resAttr.FontSize = new LenSize(fontSize);
            }

            if (_setting.OptionSetting.FunctionSetting.CharInterval)//FunctionSetting
            {
                // 字送り
                string charInterval = GetStyleValue(styleNode, "./letter-spacing");
                if (charInterval.Length > 0)
                {
                    LenSize letterSpacing = new LenSize(charInterval);

                    if (letterSpacing != null && resAttr.FontSize != null)
                    {
                        // The interval is letter-spacing plus the font size, for example 1pt of
                        // spacing added to a 10.5pt size. Without a font size, no interval is set.
                        letterSpacing += resAttr.FontSize;

                        resAttr.CharInterval = new LenSize(letterSpacing.ToString());
                    }
                }
            }
            // フォントの太さ
            resAttr.FontWeight = GetStyleValue(styleNode, "./font-weight");

            // フォントスタイル（イタリック）
            resAttr.FontStyle = GetStyleValue(styleNode, "./font-style");

            // カラー
            if (_colorConverter != null && _setting.OptionSetting.FunctionSetting.FontColor)//FunctionSetting
            {
                string color = GetStyleValue(styleNode, "./color");
                // Colour is looked up only in B2Doc mode. Any exception from the lookup is
                // swallowed, and FontColor then stays unset.
                if (_setting.ConvertMode == (int)ConvertMode.B2Doc)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(color))
                        {
                            resAttr.FontColor = _colorConverter.GetB2ColorName(color);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            if (_setting.OptionSetting.FunctionSetting.CharWidth)//FunctionSetting
            {
                // The mso-font-width value is stored as found.
                resAttr.FontWidth = GetStyleValue(styleNode, "./mso-font-width");
            }

            return resAttr;
        }

        /// <summary>
        /// XmlNodeから行装飾のインスタンスを生成する
        /// </summary>
        /// <param name="styleNode">処理対象のXMLDocument</param>
        /// <param name="curFontSize">処理対象のLenSizeインスタンス</param>
        /// <returns>B2LineAttrインスタンス</returns>
        private B2LineAttr GetLineAttr(XmlNode styleNode, LenSize curFontSize)
        {
            // Each block below is controlled by its own FunctionSetting flag, and a disabled flag
            // leaves those fields at their defaults.
            FunctionSetting fSetting = _setting.OptionSetting.FunctionSetting;
            B2LineAttr lineAttr = new B2LineAttr();

            // The character size is the default. The style's own size properties, found by the
            // same GetFontSize lookup, replace it when present.
            lineAttr.FontSize = curFontSize;
            //サイズ属性がある場合はそちらを使用する
            string lsFontSize = GetFontSize(styleNode);
            if (lsFontSize.Length > 0)
            {
                lineAttr.FontSize = new LenSize(lsFontSize);
            }

            //配置
            if (fSetting.TextAlign)//FunctionSetting
            {
                // Justified text becomes left-aligned unless text-justify is distribute-all-lines;
                // other values pass through unchanged.
                lineAttr.TextAlign = GetStyleValue(styleNode, "./text-align");

                //均等割り付け以外の両端揃えは左揃えとする
                if (lineAttr.TextAlign == "justify")
                {
                    string justify = GetStyleValue(styleNode, "./text-justify");
                    if (justify != "distribute-all-lines")
                    {
                        lineAttr.TextAlign = "left";
                    }
                }
            }

            //行送り
            if (fSetting.LineHeight)//FunctionSetting
            {
                string lineHeight = GetStyleValue(styleNode, "./line-height");
                // Empty and normal line heights leave LineHeight unset.
                if (lineHeight.Length > 0 && lineHeight != "normal")
                {
                    if (lineHeight.EndsWith("%") || lineHeight.EndsWith("gd"))
                    {
                        string[] fields = StringUtil.DivideNumberString(lineHeight);
                        // When DivideNumberString yields the unit %, the number becomes a line
                        // count: 150 with % gives 1.5 and then "1.5gyo". An unparsable number
                        // leaves val at 0 and gives "0gyo", while gd values pass through
                        // unchanged.
                        if (fields.Length > 1 && fields[1] == "%")
                        {
                            double val = 0;
                            if (double.TryParse(fields[0], out val))
                            {
                                val /= 100;
                            }
                            lineHeight = val.ToString() + "gyo";
                        }
                        // Relative values are resolved against the line's font size. Anything
                        // else, such as "18pt", is parsed directly.
                        RefSize refSize = new RefSize(lineAttr.FontSize);
                        lineAttr.LineHeight = new LenSize(lineHeight, refSize);
                    }
                    else
                    {
                        lineAttr.LineHeight = new LenSize(lineHeight);
                    }
                }
            }

            // 左インデント,一文字目インデント,文字インデント
            if (fSetting.Margin || fSetting.CharIndent)//FunctionSetting
            {
                // The left margin falls back from mso-para-margin-left to margin-left to the
                // margin shorthand, taking the first non-empty value.
                string marginLeft = GetStyleValue(styleNode, "./mso-para-margin-left");
                if (string.IsNullOrEmpty(marginLeft))
                {
                    marginLeft = GetStyleValue(styleNode, "./margin-left");
                    if (string.IsNullOrEmpty(marginLeft))
                    {
                        marginLeft = GetStyleValue(styleNode, "./margin");
                    }
                }

                if (!string.IsNullOrEmpty(marginLeft))
                {
                    if (marginLeft.EndsWith("%") || marginLeft.EndsWith("gd"))
                    {
                        RefSize refSize = new RefSize(lineAttr.FontSize);
                        // The Htm fields keep the source values as parsed, whether or not those
                        // values also feed MarginLeft and CharIndent below.
                        lineAttr.HtmMarginLeft = new LenSize(marginLeft, refSize);
                    }
                    else
                    {
                        lineAttr.HtmMarginLeft = new LenSize(marginLeft);
                    }
                }

                string textIndent = GetStyleValue(styleNode, "./text-indent");
                if (!string.IsNullOrEmpty(textIndent))
                {
                    if (textIndent.EndsWith("%") || textIndent.EndsWith("gd"))
                    {
                        RefSize refSize = new RefSize(lineAttr.FontSize);
                        lineAttr.HtmTextIndent = new LenSize(textIndent, refSize);
                    }
                    else
                    {
                        lineAttr.HtmTextIndent = new LenSize(textIndent);
                    }
                }

                string charIndentCount = GetStyleValue(styleNode, "./mso-char-indent-count");
                //一文字目、文字インデント
                if (!string.IsNullOrEmpty(charIndentCount))
                {
                    RefSize refSize = new RefSize(lineAttr.FontSize);
                    // The count always gets a gd suffix here, so "2" becomes "2gd", resolved
                    // against the font size.
                    lineAttr.HtmCharIndentCount = new LenSize(charIndentCount + "gd", refSize);
                }

                // GetStyleValue never returns null, so Length is safe on both strings.
                if (textIndent.Length != 0 || charIndentCount.Length != 0)
                {
                    LenSize textIndentSize = null;
                    LenSize marginLeftSize = null;

                    if (textIndent.Length != 0)
                    {
                        if (textIndent.EndsWith("%") || textIndent.EndsWith("gd"))
                        {
                            RefSize refSize = new RefSize(lineAttr.FontSize);
                            textIndentSize = new LenSize(textIndent, refSize);
                        }
                        else
                        {
                            textIndentSize = new LenSize(textIndent);
                        }
                    }

                    if (fSetting.CharIndent)//FunctionSetting
                    {
                        //wordのフィル等の行頭インデントを正確に出力
                        if (charIndentCount.Length != 0)
                        {
                            if (!charIndentCount.EndsWith("gd"))
                            {
                                charIndentCount += "gd";
                            }
                            RefSize refSize = new RefSize(lineAttr.FontSize);
                            // A char-indent count takes priority over text-indent for CharIndent,
                            // and the gd suffix is added only when missing.
                            lineAttr.CharIndent = new LenSize(charIndentCount, refSize);
                        }
                        else
                        {
                            lineAttr.CharIndent = textIndentSize;
                        }
                    }

                    if (fSetting.Margin)//FunctionSetting
                    {
                        if (marginLeft.Length > 0)
                        {
                            if (marginLeft.EndsWith("%") || marginLeft.EndsWith("gd"))
                            {
                                RefSize refSize = new RefSize(lineAttr.FontSize);
                                marginLeftSize = new LenSize(marginLeft, refSize);
                            }
                            else
                            {
                                marginLeftSize = new LenSize(marginLeft);
                            }
                        }

                        // A left margin whose Star is zero is ignored. When CharIndent is negative
                        // and the margin is not in moji units, text-indent is added to it:
                        // margin-left 21pt with text-indent -10.5pt gives MarginLeft as 21pt plus
                        // -10.5pt. A sum whose Star is zero leaves MarginLeft unset.
                        if (marginLeftSize != null && marginLeftSize.Star != 0)
                        {
                            //左インデント＋一文字目インデント(計)
                            if (lineAttr.CharIndent != null && lineAttr.CharIndent.Star < 0)
                            {
                                if (marginLeftSize.Unit != SizeUnit.moji && textIndentSize != null)
                                {
                                    marginLeftSize += textIndentSize;
                                }
                                if (marginLeftSize.Star != 0)
                                {
                                    lineAttr.MarginLeft = marginLeftSize;
                                }
                            }
                            else
                            {
                                lineAttr.MarginLeft = marginLeftSize;
                            }
                        }
                    }
                }
                else if (fSetting.Margin && marginLeft.Length != 0)
                {
                    if (marginLeft.EndsWith("%") || marginLeft.EndsWith("gd"))
                    {
                        RefSize refSize = new RefSize(lineAttr.FontSize);
                        lineAttr.MarginLeft = new LenSize(marginLeft, refSize);
                    }
                    else
                    {
                        lineAttr.MarginLeft = new LenSize(marginLeft);
                    }
                }


                // A margin whose Star is zero is cleared to null.
                if (lineAttr.MarginLeft != null && lineAttr.MarginLeft.Star == 0)
                {
                    lineAttr.MarginLeft = null;
                }
            }


            if (fSetting.Margin)//FunctionSetting
            {
                // The right margin uses the same fallback chain and the same relative-unit
                // handling, and a zero value becomes null.
                string marginRight = GetStyleValue(styleNode, "./mso-para-margin-right");
                if (marginRight.Length == 0)
                {
                    marginRight = GetStyleValue(styleNode, "./margin-right");
                    if (marginRight.Length == 0)
                    {
                        marginRight = GetStyleValue(styleNode, "./margin");
                    }
                }

                //右インデント
                if (marginRight.Length > 0)
                {
                    if (marginRight.EndsWith("%") || marginRight.EndsWith("gd"))
                    {
                        RefSize refSize = new RefSize(lineAttr.FontSize);
                        lineAttr.MarginRight = new LenSize(marginRight, refSize);
                    }
                    else
                    {
                        lineAttr.MarginRight = new LenSize(marginRight);
                    }
                }
                if (lineAttr.MarginRight != null && lineAttr.MarginRight.Star == 0)
                {
                    lineAttr.MarginRight = null;
                }
            }

            return lineAttr;
        }


        /// <summary>
        /// Xmlドキュメント内から該当パスのNodeを取得する
        /// </summary>
        /// <param name="styleNode">処理対象のXMLDocument</param>
        /// <param name="stylePath">取得するnodeのパス</param>
        /// <returns>指定したpathのnode.valueが存在する場合はそのvalue,なければ""）</returns>
        private string GetStyleValue(XmlNode styleNode, string stylePath)
        {
            // Selects the first node matching stylePath relative to styleNode and returns its val
            // attribute. For example, a child <font-size val="10.5pt"/> with path ./font-size
            // yields "10.5pt". A missing node, a missing attribute or a node without attributes
            // yields "", never null.
            XmlNode val = styleNode.SelectSingleNode(stylePath);
            if (val != null)
            {
                XmlAttributeCollection al = val.Attributes;
                if (al != null)
                {
                    foreach (XmlAttribute attr in al)
                    {
                        if (attr.Name == "val")
                        {
                            return attr.Value;
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// XmlNodeからフォント名を取得する
        /// </summary>
        /// <param name="styleNode">処理対象のXMLDocument</param>
        /// <returns>フォント名</returns>
        private string GetFontName(XmlNode styleNode)
        {
            // Tries the font properties in a fixed order and keeps the first non-empty one, so the
            // far-east font wins over font-family.
            string resVal =  GetStyleValue(styleNode, "./mso-fareast-font-family");
            if (resVal.Length == 0)
            {
                resVal = GetStyleValue(styleNode, "./font-family");
            }
            if (resVal.Length == 0)
            {
                resVal = GetStyleValue(styleNode, "./mso-ascii-font-family");
            }
            if (resVal.Length == 0)
            {
                resVal = GetStyleValue(styleNode, "./mso-ansi-font-family");
            }
            if (resVal.Length == 0)
            {
                resVal = GetStyleValue(styleNode, "./mso-bidi-font-family");
            }
            if (resVal.Length == 0)
            {
                resVal = GetStyleValue(styleNode, "./mso-hansi-font-family");
            }
            if (resVal.Length == 0)
            {
                resVal = GetStyleValue(styleNode, "./mso-symbol-font-family");
            }

            //カンマ、ダブルコーテーションが含まれる場合はその前までの文字列を取る
            int pos;
            // Cuts a quoted font list at the first '",', then drops the quotes.
            if ((pos = resVal.IndexOf("\",")) != -1)
            {
                resVal = resVal.Substring(0, pos).Trim();
            }
            // Any quote left at either end is stripped: "\"Foo Sans\", serif" ends as Foo Sans. An
            // unquoted "Foo, serif" contains no '",' and is kept whole.
            resVal = resVal.Trim('"');

            //フォント名がSJISに無い場合はフォント名を削除する
            if (resVal.Length > 0 && _fontInfo.NotSjisFontList.Contains(resVal))
            {
                resVal = "";
            }

            //Wordの旧フォント名をB2の対応するフォント名に変換
            if (resVal == "MS 明朝")
            {
                resVal = "ＭＳ 明朝";
            }
            else if (resVal == "MS ゴシック")
            {
                resVal = "ＭＳ ゴシック";
            }
            else if (resVal == "MS P 明朝")
            {
                resVal = "ＭＳ Ｐ明朝";
            }
            else if (resVal == "MS P ゴシック")
            {
                resVal = "ＭＳ Ｐゴシック";
            }
            
            return resVal;
        }

        /// <summary>
        /// XmlNodeから文字サイズを取得する
        /// </summary>
        /// <param name="styleNode">処理対象のXMLDocument</param>
        /// <returns>文字サイズ</returns>
        private string GetFontSize(XmlNode styleNode)
        {
            // Applies the same first-non-empty rule to the size properties and returns the raw
            // string, which callers parse into LenSize.
            string resVal = GetStyleValue(styleNode, "./mso-fareast-font-size");
            if (resVal.Length == 0)
            {
                resVal = GetStyleValue(styleNode, "./font-size");
            }
            if (resVal.Length == 0)
            {
                resVal = GetStyleValue(styleNode, "./mso-ascii-font-size");
            }
            if (resVal.Length == 0)
            {
                resVal = GetStyleValue(styleNode, "./mso-ansi-font-size");
            }
            if (resVal.Length == 0)
            {
                resVal = GetStyleValue(styleNode, "./mso-bidi-font-size");
            }

            return resVal;
        }

        /// <summary>
        /// Absolute ptを基本単位としたStyle用Document
        /// </summary>
        public XmlDocument StyleDoc
        {
            // Read by CreateStyleManage and copied into both helper converters.
            get
            {
                return _styleDoc;
            }
            set
            {
                _styleDoc = value;
            }
        }

        /// <summary>
        /// B2スタイル管理クラス
        /// </summary>
        public B2StyleManager StyleManage
        {
            get
            {
                // Assigning a manager lets the passes run without CreateStyleManage, but a later
                // CreateStyleManage call replaces it.
                return _styleManage;
            }
            set
            {
                _styleManage = value;
            }
        }


        /// <summary>
        /// CharStyle変換クラス
        /// </summary>
        public B2CharStyleConverter CharConv
        {
            get
            {
                // CreateUserCharStyle refills this converter's inputs, so settings made on it
                // directly are overwritten by that call.
                return _charConv;
            }
            set
            {
                _charConv = value;
            }
        }

        /// <summary>
        /// ListStyle変換クラス
        /// </summary>
        public B2ListStyleConverter ListConv
        {
            get
            {
                return _listConv;
            }
            set
            {
                _listConv = value;
            }
        }

        /// <summary>
        /// フォント情報管理クラス
        /// </summary>
        public FontInfoMan FontInfo
        {
            get
            {
                // Must be set before styles with font names are read, because GetFontName checks
                // its list.
                return _fontInfo;
            }
            set
            {
                _fontInfo = value;
            }
        }

        /// <summary>
        /// Passed to the character, line-attribute and list converters.
        /// </summary>
        public XmlNamespaceManager NsManager
        {
            get
            {
                return _nsManager;
            }
            set
            {
                _nsManager = value;
            }
        }

        public B2ListStyleNameManager ListStyleNameManager
        {
            get
            {
                return _listStyleNameManager;
            }
            set
            {
                _listStyleNameManager = value;
            }
        }

        /// <summary>
        /// The methods read options through this object on each call, so assigning a new
        /// ConvertSetting affects every later call.
        /// </summary>
        public ConvertSetting Setting
        {
            get
            {
                return _setting;
            }
            set
            {
                _setting = value;
            }
        }

        /// <summary>
        /// Null means there is no master: the generated macros and the text box and comment styles
        /// are always created.
        /// </summary>
        public B2Document MasterB2Doc
        {
            get
            {
                return _masterB2Doc;
            }
            set
            {
                _masterB2Doc = value;
            }
        }

        /// <summary>
        /// Used only for the list print width in CreateUserListStyle.
        /// </summary>
        public B2Document ListB2Doc
        {
            get
            {
                return _listB2Doc;
            }
            set
            {
                _listB2Doc = value;
            }
        }

        public B2Document FootNoteB2Doc
        {
            get
            {
                return _footNoteB2Doc;
            }
            set
            {
                _footNoteB2Doc = value;
            }
        }

        /// <summary>
        /// Must be set before the text box passes, since it is written into attributes and used in
        /// the pa_class search.
        /// </summary>
        public string TextBoxStyleName
        {
            get
            {
                return _textBoxStyleName;
            }
            set
            {
                _textBoxStyleName = value;
            }
        }

        public string CommentStyleName
        {
            get
            {
                return _commentStyleName;
            }
            set
            {
                _commentStyleName = value;
            }
        }

        /// <summary>
        /// Null turns off colour import in GetCharacterAttr.
        /// </summary>
        public HtmlColorConverter ColorConverter
        {
            get
            {
                return _colorConverter;
            }
            set
            {
                _colorConverter = value;
            }
        }
    }
}
