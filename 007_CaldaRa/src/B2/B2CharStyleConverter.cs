/*
 * Turns the inline character formatting of span elements in a Word-derived XML document into named
 * character styles, and then into inline B2 command markers. Create walks every paragraph that
 * holds spans and starts from the character attributes of the paragraph's heading or paragraph
 * style. It parses each span's CSS style attribute into a B2CharAttr and tags the span with a
 * ch_class naming a deduplicated style; new names are numbered from a counter passed by reference
 * through all helpers. Depending on the option settings, Create then rewrites italic, bold and
 * bold-italic text runs into spans with replacement fonts or italic markers, and appends the new
 * styles to the style manager's CrtCharStyles list. SpreadCharStyle looks styles up in that list,
 * so it only expands spans tagged by an earlier Create: it replaces each "@" ch_class with an
 * opening CDATA command, merges adjacent spans of the same style and closes the run with a CDATA
 * terminator.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;

using CaldaRa.Configuration;
using CaldaRa.Setting.Option;
using CaldaRa.Font;
using CaldaRa.B2.Data;



namespace CaldaRa.B2
{
    /// <summary>
    /// B2形式の文字スタイル宣言を作成する
    /// 本文中に@Cで文字スタイルの定義を行なう
    /// 自動作成の場合、@C_ユーザ文字スタイル_1から作成する
    /// 
    /// 同じ定義の文字スタイルはBチューンと同じように同じ名前をつける
    /// B2書式に変換し、そのうえで文字指定を決定する
    /// 
    /// </summary>
    public class B2CharStyleConverter
    {
        /// <summary>変換モード(0は帳票 1はメール)</summary>
        private int _mode;
        /// <summary>B2に変換された文字スタイル一覧</summary>
        private XmlDocument _styleDoc;
        /// <summary>スタイルを管理するオブジェクト</summary>
        private B2StyleManager _styleManage;
        /// <summary>対象ワードデータのフォント情報</summary>
        private FontInfoMan _fontInfo;
        /// <summary>オプション設定</summary>
        private OptionSetting _optionSetting;
        /// <summary>名前空間マネージャ</summary>
        private XmlNamespaceManager _nsManager;
        /// <summary>テキストボックス用のスタイル名</summary>
        private string _textBoxStyleName;
        /// <summary>カラーコンバータ TaldaFen.dllのHtmlColorConverterクラス</summary>
        private TaldaFen.HtmlColorConverter _colorConverter;


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public B2CharStyleConverter()
        {
        }
        #endregion


        /// <summary>
        /// ユーザ定義の文字スタイル(既存スタイル)名か判定
        /// </summary>
        /// <param name="styleName">スタイル名</param>
        /// <returns>ユーザ定義の文字スタイル(既存スタイル)ならtrue</returns>
        private bool IsUserCharStyleName(string styleName)
        {
            // Any name starting with "@" counts as user-defined, which includes the
            // "@C_ユーザ文字スタイル_" names made by GetCharStyleName. Callers use the result to search the
            // styles created in this run (or CrtCharStyles) instead of the manager's CharStyles.
            // Null or empty names are not user names.
            if (string.IsNullOrEmpty(styleName)) { return false; }
            if (styleName.StartsWith("@")) { return true; }
            return false;
        }

        /// <summary>
        /// 文字スタイルを作成する
        /// </summary>
        /// <param name="targetDoc">対象XMLドキュメント</param>
        public void Create(XmlDocument targetDoc)
        {
            /// SPANタグを含むpタグを取得する
            XmlNodeList sParentList = targetDoc.SelectNodes("//span/ancestor::p");
            // Nothing to do when no paragraph contains a span; the return also skips the
            // option-driven italic and bold passes below and leaves CrtCharStyles unchanged.
            if (sParentList.Count <= 0) return;

            // Shared counter for generated style names, passed by ref through every helper so
            // numbering continues across the span, italic, bold and bold-italic passes; e.g. if
            // the span pass uses 1 and 2, the first italic style becomes _3.
            int style_Cnt = 1;  //文字スタイル番号
            // Styles created during this call; lookups of "@" names search this list, and it is
            // only added to CrtCharStyles at the end.
            List<B2CharStyle> newCharStyles = new List<B2CharStyle>();          //文字スタイル一覧


            //
            // @C文字スタイルを作成する
            //
            foreach (XmlNode pNode in sParentList)
            {
                //
                // 段落スタイルからスタイル属性を取得する
                //
                B2CharAttr ancCharAttr = null;
                // The paragraph's style name comes from the first of pa_class, co_class, in_class,
                // fi_class or ca_class that is present; without any of them no inherited
                // attributes are used.
                XmlAttribute classAttr = GetStyleNameAttribute(pNode);
                if (classAttr != null)
                {
                    //テキストボックスの場合は対象外
                    if (classAttr.Value == this._textBoxStyleName) { continue; }

                    // Heading styles are checked before paragraph styles, so a name present in
                    // both resolves to the heading style.
                    B2HeadingStyle hStyle = _styleManage.HeadingStyles.Find(
                        delegate(B2HeadingStyle hs) { return (hs.Name == classAttr.Value); });
                    if (hStyle != null)
                    {
                        // Cloned so that the inheritance and merging done for this paragraph's
                        // spans act on a copy, not on the style definition itself.
                        ancCharAttr = (B2CharAttr)hStyle.CharAttr.Clone();
                    }
                    else
                    {

                        // Falls back to the paragraph styles; if neither list has the name,
                        // ancCharAttr stays null and spans start with no inherited attributes.
                        B2ParaStyle pStyle = _styleManage.ParaStyles.Find(
                            delegate(B2ParaStyle ps) { return (ps.Name == classAttr.Value); });
                        if (pStyle != null)
                        {
                            ancCharAttr = (B2CharAttr)pStyle.CharAttr.Clone();
                        }
                    }
                }

                // Only outermost spans are taken here; nested spans are reached by the recursion
                // in AnalyzeSpanCharStyle, which passes each parent's resolved attributes down.
                XmlNodeList cList = pNode.SelectNodes(".//span[not(ancestor::span)]");
                //Spanタグが見出し段落スタイルに含まれているか
                if (cList.Count > 0)
                {
                    //スタイルからジャスト、ゴシック文字のスタイルを取り出す
                    string fontWeight = "";
                    // The paragraph's weight and style are kept as plain strings so
                    // AnalyzeSpanCharStyle can tell when a span's "normal" is switching off
                    // paragraph-level bold or italic; both stay empty when no paragraph style
                    // matched.
                    string fontStyle = "";

                    if (ancCharAttr != null)
                    {
                        fontWeight = ancCharAttr.FontWeight;
                        fontStyle = ancCharAttr.FontStyle;
                    }

                    //正規の文字スタイルに変換
                    AnalyzeSpanCharStyle(targetDoc, cList, newCharStyles, ancCharAttr, ref style_Cnt, fontWeight, fontStyle, null);
                }
            }

            ///ここから
            ///テキストの属性を置換するかどうか、オプションでチェックしてから
            ///処理に渡す

            //
            // 斜体、ジャスト文字をゴシックやジャストに置換
            //
           
            if (_optionSetting.CharacterSetting.ReplaceSlantFont || _optionSetting.CharacterSetting.ItalicAttr)
            {
                // Runs when either slanted-font replacement or italic markers are enabled; both
                // flags are read again inside the method to decide per text run what to apply.
                CreateItalicCharStyle(targetDoc, newCharStyles, ref style_Cnt);
            }

            //
            // ゴシック文字をゴシックやジャストに置換
            //
            if (_optionSetting.CharacterSetting.ReplaceBoldFont)
            {
                // CreateBoldCharStyle itself returns at once when no bold replacement font name is
                // configured.
                CreateBoldCharStyle(targetDoc, newCharStyles, ref style_Cnt);
            }

            //
            // ゴシック＆斜体文字をゴシックやジャストに置換
            //
            if ((_optionSetting.CharacterSetting.ReplaceBoldItalicFont) || (_optionSetting.CharacterSetting.BoldItalicAttr))
            {
                // Runs when either bold-italic font replacement or bold-italic markers are
                // enabled; this pass comes last, after the plain italic and plain bold passes.
                CreateBoldItalicCharStyle(targetDoc, newCharStyles, ref style_Cnt);
            }

            //変換後の段落リストに追加する
            _styleManage.CrtCharStyles.AddRange(newCharStyles);




        }

        //段落スタイル検査
        private void AnalyzeSpanCharStyle(XmlDocument targetDoc,
                                          XmlNodeList sList,
                                          List<B2CharStyle> newCharStyles,
                                          B2CharAttr curCharAttr,
                                          ref int style_Cnt,
                                          string fontWeight,
                                          string fontStyle,
                                          XmlNode prevSpanNode)
        {
            // The inherited attributes for this level are saved once so every sibling span starts
            // from the same parent state; curCharAttr is reset from this copy at the top of each
            // iteration, so one sibling's settings do not leak into the next.
            B2CharAttr ancCharAttr = curCharAttr;

            foreach (XmlNode sNode in sList)
            {
                //再起呼出による処理  1回目はprevSpanNodeがnullなので処理をスルーする
                //実行する場合はprevSpanNodeは親スパンタグとなる 孫スパンタグの親スパンタグと一致する場合は処理を行なう
                if (prevSpanNode != null)
                {
                    // On recursive calls the list holds all styled descendants, so only spans
                    // whose nearest enclosing span is the parent span passed in are handled.
                    // Example: for span A > span B > span C, the call for A sees B and C but skips
                    // C, which the call made for B then handles.
                    XmlNode prevParentSpanNode = sNode.SelectSingleNode("ancestor::span[1]");
                    if ((prevParentSpanNode == null) || (prevParentSpanNode != prevSpanNode)) continue;
                }

                curCharAttr = ancCharAttr;

                //複合した文字スタイルはここで作成する
                XmlAttribute sClassAttr = sNode.Attributes.GetNamedItem("ch_class") as XmlAttribute;
                // An existing ch_class supplies the base attributes: names without "@" are looked
                // up in the manager's CharStyles, "@" names among the styles created in this run.
                // The cloned attributes then take any empty fields from the inherited ones.
                if (sClassAttr != null)
                {
                    B2CharStyle cs = null;
                    if (!IsUserCharStyleName(sClassAttr.Value))
                    {
                        cs = _styleManage.CharStyles.Find(
                            delegate(B2CharStyle css) { return (css.Name == sClassAttr.Value); });
                    }
                    else
                    {
                        //newCharStyles内にサーチする
                        cs = newCharStyles.Find(
                            delegate(B2CharStyle css) { return (css.Name == sClassAttr.Value); });
                    }
                    // If the ch_class names no known style, curCharAttr stays the inherited state.
                    if (cs != null)
                    {
                        //新しい文字属性が既存の注釈文字と同じの場合は、注釈文字クラス名を採用する
                        curCharAttr = (B2CharAttr)cs.CharAttr.Clone();

                        //祖先からの文字修飾を引き継ぐ
                        InheritAncestorCharAttr(curCharAttr, ancCharAttr);
                    }
                }

                //空文字以上の場合は処理を続行する
                if (!string.IsNullOrEmpty(sNode.InnerText))
                {
                    // Spans that contain a mso-list:Ignore span are skipped entirely, including
                    // all their nested spans; spans with empty text are skipped the same way.
                    XmlNodeList ignoreList = sNode.SelectNodes("span[@style='mso-list:Ignore']");
                    if (ignoreList.Count <= 0)
                    {
                        // Without a style attribute the span adds nothing itself, but its nested
                        // spans are still processed below with the current attributes.
                        XmlAttribute styleAttr = sNode.Attributes.GetNamedItem("style") as XmlAttribute;
                        if (styleAttr != null)
                        {
                            //新しいスタイル情報(B2属性を作成する)
                            B2CharAttr cs2 = CreateB2CharAttrFromStyle(styleAttr.Value, ((curCharAttr != null) ? curCharAttr.FontSize : null));

                            //ジャストやゴシック文字かをチェックし、
                            //ゴシックを置換する場合は、B2属性のフォント種類を消す
                            ResetBoldItalicFont(sNode, cs2);

                            //文字オプションで、Word用の書体は除去する
                            ResetWordFont(cs2);

                            // Processing continues only when the style attribute yielded
                            // attributes (CreateB2CharAttrFromStyle returns null when nothing
                            // recognised was set) and Marge with the current attributes returns
                            // true.
                            if ((cs2 != null) && cs2.Marge(curCharAttr))
                            {
                                //オプション設定でB2に変更がある可能性がある場合は、フォント名を除去
                                if (((cs2.FontWeight == "normal") || (cs2.FontStyle == "normal")))
                                {
                                    // When the span sets weight or style to normal and font names
                                    // are not taken from the B2 master, the font name is taken
                                    // from the nearest enclosing styled span or paragraph. The
                                    // exception is a span switching off paragraph-level bold
                                    // (paragraph bold, span normal) or italic (paragraph italic,
                                    // span normal), which keeps its own font name.
                                    if (_optionSetting.CharacterSetting.ImportFontMode != ImportCharMode.BaseOnB2Master)
                                    {
                                        //slant属性をいじらないオプションの場合は、変更前がジャストかゴシックの場合は上書きしない
                                        if (!((fontWeight == "bold") && (cs2.FontWeight == "normal")))
                                        {
                                            if (!((fontStyle == "italic") && (cs2.FontStyle == "normal")))
                                            {
                                                cs2.FontName = GetModifiedFontName(sNode, newCharStyles);
                                            }
                                        }
                                    }
                                    // Both fields are cleared whenever either is normal, so e.g.
                                    // weight normal with style italic also loses the italic; if
                                    // nothing else is left, the span gets no style below.
                                    cs2.FontWeight = "";
                                    cs2.FontStyle = "";
                                }

                                //上記処理で変更された属性が全くなければ、何もしない
                                if (!IsEmptyCharAttr(cs2))
                                {

                                    //文字スタイルが作成されていない場合は新規に作成する
                                    string scName = GetCharStyleName(cs2, newCharStyles, ref style_Cnt);

                                    //元の属性を修正
                                    if (sNode.Attributes.GetNamedItem("ch_class") == null)
                                    {
                                        // A span that already has a ch_class keeps it; the
                                        // generated name is still registered in newCharStyles by
                                        // GetCharStyleName.
                                        XmlNode sAttr = targetDoc.CreateNode(XmlNodeType.Attribute, "ch_class", null);
                                        sAttr.Value = scName;
                                        sNode.Attributes.SetNamedItem(sAttr);
                                    }

                                    //祖先の値を継承
                                    curCharAttr = cs2.Clone() as B2CharAttr;
                                    // The span's resolved attributes, filled up from the inherited
                                    // ones, become the parent state for the nested spans processed
                                    // below.
                                    InheritAncestorCharAttr(curCharAttr, ancCharAttr);

                                }
                            }

                        }

                        //
                        // 孫タグに対して処理を行なう
                        //
                        XmlNodeList sgList = sNode.SelectNodes("descendant::span[@class or @style]");
                        // This span is passed as the parent, so the filter at the top of the loop
                        // limits the next level to its direct child spans; the paragraph's weight
                        // and style strings reach every depth unchanged.
                        if (sgList.Count > 0)
                        {
                            //SPANを処理する
                            AnalyzeSpanCharStyle(targetDoc, sgList, newCharStyles, curCharAttr, ref style_Cnt, fontWeight, fontStyle, sNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 斜体文字用の文字スタイルを作成する
        /// </summary>
        /// <param name="targetDoc">対象ドキュメント</param>
        /// <param name="newCharStyles">新しく作成される文字スタイル</param>
        private void CreateItalicCharStyle(XmlDocument targetDoc, List<B2CharStyle> newCharStyles, ref int style_Cnt)
        {
            // ReplaceSlantFont controls font replacement and ItalicAttr controls the italic
            // markers; both are read once for the whole pass.
            bool replaceSlant = _optionSetting.CharacterSetting.ReplaceSlantFont;
            bool italicAttr = _optionSetting.CharacterSetting.ItalicAttr;

            //太字以外の斜体表記を検索 太字ジャスト文字列は除外している
            XmlNodeList sList = targetDoc.SelectNodes("//text()[not(ancestor::b) and ancestor::i]");
            // The list holds text under an i element but not under a b element, so bold-italic
            // text is left to CreateBoldItalicCharStyle. CDATA nodes and text inside ruby rp or rt
            // elements are excluded.
            foreach (XmlNode sNode in sList)
            {
                //除外要素以外
                if (sNode.NodeType != XmlNodeType.CDATA &&
                    sNode.SelectNodes("ancestor::*[self::rp or self::rt]").Count <= 0)
                {

                    //日本語の場合
                    if (IsOnlyJapanString(sNode.Value))
                    {
                        //slant or 置換しない場合はスルー
                        if (replaceSlant)
                        {
                            //ジャスト文字属性を設定する
                            SetBoldItalicSpan(targetDoc, sNode,
                                _optionSetting.CharacterSetting.SlantFontName,
                                _optionSetting.CharacterSetting.SlantFontAngle.ToString(), newCharStyles, ref style_Cnt);
                        }
                    }

                    //ローマ字のみの場合
                    else if (IsOnlyRomanString(sNode.Value))
                    {

                        // For text made only of characters from the pattern's class, the italic
                        // font and angle are applied first, and then the returned node receives
                        // italic markers when ItalicAttr is set. Text with none of those
                        // characters only gets the slant font above and no markers.
                        XmlNode newParent = sNode;

                        //ゴシック＆斜体の場合
                        if (replaceSlant)
                        {
                            // SetBoldItalicSpan may move the text into a new span and return the
                            // copy there, so the markers must wrap the returned node, not sNode.
                            newParent = SetBoldItalicSpan(targetDoc, sNode,
                                _optionSetting.CharacterSetting.ItalicFontName,
                                _optionSetting.CharacterSetting.ItalicFontAngle.ToString(),
                                newCharStyles, ref style_Cnt);
                        }

                        //斜体設定の場合
                        if (newParent != null)
                        {
                            // Markers are added even when replaceSlant is off, in which case they
                            // wrap the original text node.
                            if (italicAttr)
                            {
                                ChangeItalicAttr(targetDoc, newParent);
                            }
                        }

                    }
                    else
                    {
                        // Mixed text is split into alternating runs; e.g. "ABC漢字" becomes "",
                        // "ABC", "漢字", and the empty piece is skipped below.
                        string[] divText = DivideCompromiseStr(sNode.Value);
                        for (int i = 0; i < divText.Length; i++)
                        {
                            if (divText[i].Length > 0)
                            {

                                // Each non-empty run gets a new span holding a fresh text node,
                                // inserted before the original so the text order is kept; the
                                // original node is removed after the loop.
                                XmlNode dNode = targetDoc.CreateNode(XmlNodeType.Element, "span", null);
                                XmlNode tNode = targetDoc.CreateNode(XmlNodeType.Text, "span", null);
                                tNode.Value = divText[i];
                                dNode.AppendChild(tNode);
                                sNode.ParentNode.InsertBefore(dNode, sNode);

                                // Each run is classified again: a run with none of the pattern's
                                // characters takes the slant font, any other run takes the italic
                                // font and the optional markers.
                                if (IsOnlyJapanString(divText[i]))
                                {
                                    //日本語の場合
                                    if (replaceSlant)
                                    {
                                        //ジャスト文字属性を設定する
                                        SetBoldItalicSpan(targetDoc, tNode,
                                            _optionSetting.CharacterSetting.SlantFontName,
                                            _optionSetting.CharacterSetting.SlantFontAngle.ToString(), newCharStyles, ref style_Cnt);
                                    }

                                }
                                else
                                {

                                    // Here the parent is always the new span, so SetBoldItalicSpan
                                    // reuses that span and returns tNode itself, and the markers
                                    // go around the text inside the span.
                                    XmlNode setNode = tNode;

                                    //ゴシック＆斜体の場合
                                    if (replaceSlant)
                                    {
                                        setNode = SetBoldItalicSpan(targetDoc, tNode,
                                             _optionSetting.CharacterSetting.ItalicFontName,
                                             _optionSetting.CharacterSetting.ItalicFontAngle.ToString(),
                                             newCharStyles, ref style_Cnt);
                                    }

                                    //斜体設定の場合
                                    if (italicAttr)
                                    {
                                        // The new span has no ch_class when both options differ,
                                        // so with replaceSlant off only the markers are added.
                                        ChangeItalicAttr(targetDoc, setNode);
                                    }

                                }
                            }
                        }

                        //元のテキストは削除する
                        sNode.ParentNode.RemoveChild(sNode);
                    }
                }
            }
        }


        /// <summary>
        /// ゴシック＆斜体文字用の文字スタイルを作成する
        /// </summary>
        /// <param name="targetDoc">対象ドキュメント</param>
        /// <param name="newCharStyles">新しく作成される文字スタイル</param>
        private void CreateBoldItalicCharStyle(XmlDocument targetDoc, List<B2CharStyle> newCharStyles, ref int style_Cnt)
        {
            // The flow matches CreateItalicCharStyle, but for text under both b and i. Text with
            // none of the pattern's characters gets the bold-slant font, other text gets the
            // bold-italic font, and BoldItalicAttr controls the markers.
            bool replaceBoldItalic = _optionSetting.CharacterSetting.ReplaceBoldItalicFont;
            bool boldItalicAttr = _optionSetting.CharacterSetting.BoldItalicAttr;

            //ゴシック＆斜体を検索
            XmlNodeList sList = targetDoc.SelectNodes("//text()[ancestor::b and ancestor::i]");
            // CDATA text and text inside ruby rp or rt elements are excluded, as in the italic
            // pass.
            foreach (XmlNode sNode in sList)
            {
                //除外要素以外
                if (sNode.NodeType != XmlNodeType.CDATA &&
                    sNode.SelectNodes("ancestor::*[self::rp or self::rt]").Count <= 0)
                {

                    //日本語の場合
                    if (IsOnlyJapanString(sNode.Value))
                    {
                        // Text with none of the pattern's characters only receives the bold-slant
                        // replacement, never italic markers.
                        if (replaceBoldItalic)
                        {
                            //ジャスト文字属性を設定する
                            SetBoldItalicSpan(targetDoc, sNode,
                                _optionSetting.CharacterSetting.BoldSlantFontName,
                                _optionSetting.CharacterSetting.BoldSlantFontAngle.ToString(), newCharStyles, ref style_Cnt);
                        }
                    }
                    //ローマ字のみの場合
                    else if (IsOnlyRomanString(sNode.Value))
                    {
                        // The returned node is the one to wrap, because SetBoldItalicSpan may move
                        // the text into a new span.
                        XmlNode newParent = sNode;

                        //ゴシック＆斜体の場合
                        if (replaceBoldItalic)
                        {
                            newParent = SetBoldItalicSpan(targetDoc, sNode,
                             _optionSetting.CharacterSetting.BoldItalicFontName,
                             _optionSetting.CharacterSetting.BoldItalicFontAngle.ToString(),
                             newCharStyles, ref style_Cnt);
                        }

                        //斜体設定の場合
                        if (newParent != null)
                        {
                            // Markers are added even when replacement is off, wrapping the
                            // original text node.
                            if (boldItalicAttr)
                            {
                                ChangeItalicAttr(targetDoc, newParent);
                            }
                        }

                    }
                    else
                    {
                        // Mixed text is split with DivideCompromiseStr into alternating runs, and
                        // empty pieces are skipped.
                        string[] divText = DivideCompromiseStr(sNode.Value);
                        for (int i = 0; i < divText.Length; i++)
                        {
                            if (divText[i].Length > 0)
                            {

                                // Each run gets its own new span and text node, inserted before
                                // the original to keep the text order.
                                XmlNode dNode = targetDoc.CreateNode(XmlNodeType.Element, "span", null);
                                XmlNode tNode = targetDoc.CreateNode(XmlNodeType.Text, "span", null);
                                tNode.Value = divText[i];
                                dNode.AppendChild(tNode);
                                sNode.ParentNode.InsertBefore(dNode, sNode);

                                // A run with none of the pattern's characters gets only the
                                // bold-slant font.
                                if (IsOnlyJapanString(divText[i]))
                                {
                                    //日本語の場合
                                    if (replaceBoldItalic)
                                    {
                                        //ジャスト文字属性を設定する
                                        SetBoldItalicSpan(targetDoc, tNode,
                                            _optionSetting.CharacterSetting.BoldSlantFontName,
                                            _optionSetting.CharacterSetting.BoldSlantFontAngle.ToString(), newCharStyles, ref style_Cnt);
                                    }

                                }
                                else
                                {
                                    // Since the parent is the new span, SetBoldItalicSpan returns
                                    // tNode unchanged and the markers land inside that span.
                                    XmlNode newParent = tNode;

                                    //ゴシック＆斜体の場合
                                    if (replaceBoldItalic)
                                    {
                                        // The bold-italic font and angle are applied to the span
                                        // holding this run.
                                        newParent = SetBoldItalicSpan(targetDoc, tNode,
                                          _optionSetting.CharacterSetting.BoldItalicFontName,
                                          _optionSetting.CharacterSetting.BoldItalicFontAngle.ToString(),
                                          newCharStyles, ref style_Cnt);
                                    }

                                    //斜体設定の場合
                                    if (newParent != null)
                                    {
                                        // The markers wrap the run's text node inside its span.
                                        if (boldItalicAttr)
                                        {
                                            ChangeItalicAttr(targetDoc, newParent);
                                        }
                                    }

                                }
                            }
                        }
                        // The original mixed text node is removed only after all its runs were
                        // inserted before it, since it serves as the reference node for
                        // InsertBefore.
                        sNode.ParentNode.RemoveChild(sNode);
                    }
                }
            }
        }

        /// <summary>
        /// 斜体属性を加える
        /// </summary>
        /// <param name="targetDoc">ターゲットドキュメント</param>
        /// <param name="textNode">斜体をかけるテキストノード</param>
        private void ChangeItalicAttr(XmlDocument targetDoc, XmlNode textNode)
        {
            // The two marker strings are inserted as CDATA siblings directly before and after the
            // given node, so the node's own text stays as it is.
            XmlNode sItalicCData = targetDoc.CreateNode(XmlNodeType.CDATA, null, null);
            sItalicCData.Value = "\\_i";
            XmlNode eItalicCData = targetDoc.CreateNode(XmlNodeType.CDATA, null, null);
            eItalicCData.Value = "\\/";

            // A node without a parent is left unmarked.
            if (textNode.ParentNode != null)
            {
                textNode.ParentNode.InsertBefore(sItalicCData, textNode);
                textNode.ParentNode.InsertAfter(eItalicCData, textNode);
            }
        }

        /// <summary>
        /// ゴシック文字用の文字スタイルを作成する
        /// </summary>
        /// <param name="targetDoc">対象ドキュメント</param>
        /// <param name="newCharStyles">新しく作成される文字スタイル</param>
        private void CreateBoldCharStyle(XmlDocument targetDoc, List<B2CharStyle> newCharStyles, ref int style_Cnt)
        {
            // Without a configured bold font name nothing is replaced; the call below passes no
            // angle, so SetBoldItalicSpan would return early anyway.
            if (string.IsNullOrEmpty(_optionSetting.CharacterSetting.BoldFontName)) { return; }

            //ゴシック以外
            XmlNodeList sList = targetDoc.SelectNodes("//text()[not(ancestor::i) and ancestor::b]");
            // Text under b but not under i, skipping CDATA and ruby rp or rt text. Unlike the
            // italic passes there is no split by script and no markers, so the whole run gets the
            // bold font.
            foreach (XmlNode sNode in sList)
            {
                if (sNode.NodeType != XmlNodeType.CDATA &&
                    sNode.SelectNodes("ancestor::*[self::rp or self::rt]").Count <= 0)
                {
                    //ゴシック文字置換
                    SetBoldItalicSpan(targetDoc, sNode,
                        _optionSetting.CharacterSetting.BoldFontName, null, newCharStyles, ref style_Cnt);
                }
            }
        }

        /// <summary>
        /// 和欧混在の文字列を判定し、和欧文文で文字列配列を返す
        /// </summary>
        /// <param name="text">文字列</param>
        /// <returns>和欧文文で文字列配列を返す文字列</returns>
        private string[] DivideCompromiseStr(string text)
        {
            //和欧文文で文字列を分割
            string devText = Regex.Replace(text, "[ -~¡-ɏʻ-ʼˆ˚˜\u0301-ͯẼ-ẽḾ-ḿ‐-\u209F€™Ω-℧⅓-⅞゠ﬀ-ﬄ～]+", "\t$&\t");

            // Runs of characters from the pattern's class (which begins with printable ASCII) are
            // surrounded by tabs, and the text is then split on tabs, so runs alternate between
            // class and non-class characters. Leading or trailing runs give empty entries, e.g.
            // "ABC" gives "", "ABC", "". A tab already in the text also splits there.
            string[] splitText = devText.Split('\t');
            return splitText;
        }

        /// <summary>
        /// ゴシック＆斜体用のタグを設定
        /// </summary>
        /// <param name="targetDoc">対象となるXmlドキュメント</param>
        /// <param name="textNode">設定するTextノード</param>
        /// <param name="newFontName">新しい書体(ゴシック等)</param>
        /// <param name="newFontAngle">新しいフォントの傾斜角度</param>
        /// <param name="newCharStyles">文字スタイル一覧</param>
        /// <returns>変更後のテキストノード</returns>
        private XmlNode SetBoldItalicSpan(XmlDocument targetDoc, XmlNode textNode,
                                          string newFontName, string newFontAngle,
                                          List<B2CharStyle> newCharStyles, ref int style_Cnt)
        {
            // Nothing to apply when neither a font name nor an angle is given; the node is
            // returned unchanged.
            if (string.IsNullOrEmpty(newFontName) && string.IsNullOrEmpty(newFontAngle))
            {
                return textNode;
            }


            //変換オプションでフォント名が既に設定されている場合、変更は行なわない
            double angle = 0;
            // An angle that parses to zero or less with no font name is also a no-op. The parsed
            // angle is reused below; a null or unparsable angle leaves it at 0, so no slant is
            // set.
            if ((double.TryParse(newFontAngle, out angle)) &&
                string.IsNullOrEmpty(newFontName) &&
                (angle <= 0))
            {
                return textNode;
            }

            //返却用
            XmlNode rNode = textNode;

            // Stays null unless the enclosing span has a known ch_class style.
            B2CharAttr retCharAttr = null;

            //span内オブジェクトのみ
            XmlNode pNode = textNode.ParentNode;
            // Text already inside a span reuses that span: its ch_class style, if found, supplies
            // a cloned base, so the other attributes of the existing style are kept alongside the
            // new font.
            if ((pNode.NodeType == XmlNodeType.Element) && (pNode.Name == "span"))
            {
                B2CharStyle charStyle = null;

                ///ユーザ文字スタイルを引き継ぐ
                XmlAttribute sClassAttr = pNode.Attributes.GetNamedItem("ch_class") as XmlAttribute;
                if (sClassAttr != null)
                {
                    charStyle = null;
                    if (!IsUserCharStyleName(sClassAttr.Value))
                    {
                        charStyle = _styleManage.CharStyles.Find(
                            delegate(B2CharStyle cs) { return (cs.Name == sClassAttr.Value); });
                    }
                    else
                    {
                        charStyle = newCharStyles.Find(
                            delegate(B2CharStyle cs) { return (cs.Name == sClassAttr.Value); });
                    }
                    if (charStyle != null)
                    {
                        //新しい文字属性が既存の注釈文字と同じの場合は、注釈文字クラス名を採用する
                        retCharAttr = charStyle.CharAttr.Clone() as B2CharAttr;
                    }
                }
            }
            else    //span内のオブジェクトでない場合、テキストをSpan内に移動する
            {
                //spanタグを作成し、テキストを追加する
                XmlNode spanNode = targetDoc.CreateNode(XmlNodeType.Element, "span", null);
                // Otherwise a new span wraps a deep copy of the text, and that copy, not the
                // original, is what gets returned.
                rNode = spanNode.AppendChild(textNode.CloneNode(true));

                //元のノードは置換する
                textNode.ParentNode.InsertBefore(spanNode, textNode);
                // The original text node leaves the tree here, so callers must continue with the
                // returned node.
                textNode.ParentNode.RemoveChild(textNode);

                // From here on, pNode is the span whose ch_class is set below.
                pNode = spanNode;
            }



            if (retCharAttr == null)
            {
                // Without a base style, a fresh attribute set holds only the new font and angle.
                retCharAttr = new B2CharAttr();
            }


            //書体属性を変更する
            retCharAttr.FontName = newFontName;

            //傾斜角度(1/100°を指定)
            if (newFontAngle != null)
            {
                // The angle text is stored as the font style only when it parsed above zero; e.g.
                // "15" sets FontStyle to "15", while "0" leaves it as it was.
                if (angle > 0.0)
                {
                    retCharAttr.FontStyle = newFontAngle.ToString();
                }
            }

            //作成した文字定義があるかワークスペース内を検索
            string scName = GetCharStyleName(retCharAttr, newCharStyles, ref style_Cnt);

            //元の属性を修正
            if (pNode.Attributes.GetNamedItem("ch_class") == null)
            {
                // A missing ch_class attribute is created first.
                XmlNode sAttr = targetDoc.CreateNode(XmlNodeType.Attribute, "ch_class", null);
                sAttr.Value = scName;
                pNode.Attributes.SetNamedItem(sAttr);
            }
            // The value is set in every case, so an existing ch_class on the span is replaced by
            // the name of the combined style.
            pNode.Attributes.GetNamedItem("ch_class").Value = scName;

            // Callers put the italic markers around the returned node.
            return rNode;
        }

        /// <summary>
        /// ローマ字のみで構成されているかチェック
        /// </summary>
        /// <param name="text">チェックする文字列</param>
        /// <returns>ローマ字のみならtrue</returns>
        private bool IsOnlyRomanString(string text)
        {
            try
            {
                // The pattern is anchored at both ends, so the result is true only when every
                // character is in the class and there is at least one character; an empty string
                // returns false.
                Regex r = new Regex("^([ -~]|[¡-ɏ]|[ʻ-ʼ]|[ˆ]|[˚]|[˜]|[\u0301-ͯ]|[Ẽ-ẽ]|[Ḿ-ḿ]|[‐-\u209F]|[€]|[™]|[Ω-℧]|[⅓-⅞]|[゠]|[ﬀ-ﬄ]|[～])+$");
                Match m = r.Match(text);
                if (m.Success)
                {
                    return true;
                }

                return false;

            }
            catch (ArgumentException)
            {
                // An ArgumentException yields false.
                return false;
            }
        }

        /// <summary>
        /// 日本語文字のみで構成されているかチェック
        /// </summary>
        /// <param name="text">チェックする文字列</param>
        /// <returns>日本語文字のみならtrue</returns>
        private bool IsOnlyJapanString(string text)
        {
            try
            {
                // The pattern is not anchored, so the result is true when no character of the text
                // is in the class. An empty string therefore counts as Japanese, and a single
                // class character, such as one space, makes the result false.
                Regex r = new Regex("([ -~]|[¡-ɏ]|[ʻ-ʼ]|[ˆ]|[˚]|[˜]|[\u0301-ͯ]|[Ẽ-ẽ]|[Ḿ-ḿ]|[‐-\u209F]|[€]|[™]|[Ω-℧]|[⅓-⅞]|[゠]|[ﬀ-ﬄ]|[～])+");

                Match m = r.Match(text);
                if (m.Success)
                {
                    return false;
                }

                return true;


            }
            catch (ArgumentException)
            {
                // An ArgumentException yields false.
                return false;
            }

        }

        /// <summary>
        /// 現在の文字属性へ継承する祖先の文字属性上書きする
        /// </summary>
        /// <param name="curCharAttr">子の文字属性</param>
        /// <param name="ancCharAttr">親の文字属性</param>
        private void InheritAncestorCharAttr(B2CharAttr curCharAttr, B2CharAttr ancCharAttr)
        {
            // Only empty fields of curCharAttr are filled: null or empty strings, and sizes or
            // intervals that are null or have a Star of 0. E.g. a child with a font name but no
            // size keeps its font and takes the ancestor's size. A null ancestor changes nothing.
            if (ancCharAttr == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(curCharAttr.FontName))
            {
                curCharAttr.FontName = ancCharAttr.FontName;
            }

            if ((curCharAttr.FontSize == null) || (curCharAttr.FontSize.Star == 0))
            {
                curCharAttr.FontSize = ancCharAttr.FontSize;
            }

            if (string.IsNullOrEmpty(curCharAttr.FontWidth))
            {
                curCharAttr.FontWidth = ancCharAttr.FontWidth;
            }

            if ((curCharAttr.CharInterval == null) || (curCharAttr.CharInterval.Star == 0))
            {
                curCharAttr.CharInterval = ancCharAttr.CharInterval;
            }

            if (string.IsNullOrEmpty(curCharAttr.FontColor))
            {
                curCharAttr.FontColor = ancCharAttr.FontColor;
            }

            if (string.IsNullOrEmpty(curCharAttr.FontStyle))
            {
                curCharAttr.FontStyle = ancCharAttr.FontStyle;
            }

            if (string.IsNullOrEmpty(curCharAttr.FontWeight))
            {
                curCharAttr.FontWeight = ancCharAttr.FontWeight;
            }

        }

        /// <summary>
        /// 空の文字属性かチェックする
        /// </summary>
        /// <param name="charAttr">B2を構成する文字属性</param>
        /// <returns>空の場合はtrue</returns>
        private bool IsEmptyCharAttr(B2CharAttr charAttr)
        {
            // Null counts as empty. Otherwise any set font name, width, weight, style or color, or
            // a size or interval with a non-zero Star, makes the attributes non-empty.
            if (charAttr == null)
            {
                return true;
            }
            if (!string.IsNullOrEmpty(charAttr.FontName))
            {
                return false;
            }
            if (charAttr.FontSize != null && charAttr.FontSize.Star != 0)
            {
                return false;
            }
            if (charAttr.CharInterval != null && charAttr.CharInterval.Star != 0)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(charAttr.FontWidth))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(charAttr.FontWeight))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(charAttr.FontStyle))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(charAttr.FontColor))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 文字属性に対する文字スタイル名を取得する
        /// </summary>
        /// <param name="charAttr">調べる文字属性</param>
        /// <param name="charStyles">文字スタイル一覧</param>
        /// <param name="style_Cnt">作成する文字スタイルの数</param>
        /// <returns>文字スタイル名</returns>
        private string GetCharStyleName(B2CharAttr charAttr, List<B2CharStyle> charStyles, ref int style_Cnt)
        {
            string sName;
            // Reuses the name of the first style in the list whose attributes match.
            string findName = FindSameCharStyleName(charStyles, charAttr);
            if (findName == null)
            {
                //ワークスペースに存在しないなら新規作成
                //文字スタイルが作成されていない場合は新規に作成する
                sName = "@C" + "_ユーザ文字スタイル_" + style_Cnt.ToString();
                B2CharStyle newStyle = new B2CharStyle(sName);
                newStyle.CharAttr = charAttr;
                charStyles.Add(newStyle);
                style_Cnt++;
            }
            else
            {
                //作成した文字定義があるかワークスペース内を検索
                sName = findName;
            }

            // A matched name is returned without changing the counter.
            return sName;

        }

        /// <summary>
        /// Spanタグからフォント名を取得する
        /// 親がspanタグの場合はその属性情報も取得する
        /// </summary>
        /// <param name="node">取得したいテキストノード</param>
        private string GetModifiedFontName(XmlNode node, List<B2CharStyle> newCharStyles)
        {
            // Starts at the parent of the given span, so the span's own ch_class is not consulted,
            // and climbs one ancestor per step until a font name is found.
            XmlNode pNode = node.SelectSingleNode("ancestor::*[1]");
            while (pNode != null)
            {
                // For a span, its ch_class style is looked up in CharStyles or, for "@" names, in
                // this run's new styles; a style without a font name lets the search continue
                // upward.
                if (pNode.Name == "span")
                {
                    //文字タグがある場合は取得する
                    B2CharStyle charStyle = null;
                    XmlAttribute sClassAttr = pNode.Attributes.GetNamedItem("ch_class") as XmlAttribute;
                    if (sClassAttr != null)
                    {
                        charStyle = null;
                        if (!IsUserCharStyleName(sClassAttr.Value))
                        {
                            charStyle = _styleManage.CharStyles.Find(
                                delegate(B2CharStyle cs) { return (cs.Name == sClassAttr.Value); });
                        }
                        else
                        {
                            //newCharStyles内にサーチする
                            charStyle = newCharStyles.Find(
                                delegate(B2CharStyle cs) { return (cs.Name == sClassAttr.Value); });
                        }
                        if (charStyle != null)
                        {
                            if (!string.IsNullOrEmpty(charStyle.CharAttr.FontName))
                            {
                                return charStyle.CharAttr.FontName;
                            }
                        }
                    }
                }
                else if (pNode.Name == "p")
                {
                    //文字タグがない場合は段落スタイルから取得する
                    XmlAttribute classAttr = GetStyleNameAttribute(pNode);
                    // For a paragraph, the heading style is preferred and the paragraph style is
                    // tried only when no heading style has that name; a matching style without a
                    // font name also continues upward.
                    if (classAttr != null)
                    {
                        B2HeadingStyle hStyle = _styleManage.HeadingStyles.Find(
                        delegate(B2HeadingStyle hs) { return (hs.Name == classAttr.Value); });
                        if (hStyle != null)
                        {
                            if (!string.IsNullOrEmpty(hStyle.CharAttr.FontName))
                            {
                                return hStyle.CharAttr.FontName;
                            }
                        }
                        else
                        {

                            B2ParaStyle pStyle = _styleManage.ParaStyles.Find(
                                delegate(B2ParaStyle ps) { return (ps.Name == classAttr.Value); });
                            if (pStyle != null)
                            {
                                if (!string.IsNullOrEmpty(pStyle.CharAttr.FontName))
                                {
                                    return pStyle.CharAttr.FontName;
                                }
                            }
                        }
                    }

                }
                // Moves one level up, ending at the document element.
                pNode = pNode.SelectSingleNode("ancestor::*[1]");

            }

            // Null when no enclosing span or paragraph style defines a font name.
            return null;
        }

        /// <summary>
        /// 不要な文字指定を削除する
        /// </summary>
        /// <param name="targetDoc">対象Xmlドキュメント</param>
        public void CleanCharStyle(XmlDocument targetDoc)
        {
            //SPANタグの呪いのオブジェクト ---------------------- 
            XmlNodeList parentSpanList = targetDoc.SelectNodes("//span/ancestor::span[@ch_class]");
            // Only spans with a ch_class that enclose other spans are considered.
            if (parentSpanList.Count <= 0) return;

            foreach (XmlNode sParent in parentSpanList)
            {
                if (sParent.Attributes.GetNamedItem("ch_class") != null)
                {
                    //親SPAN情報
                    string p_Class = sParent.Attributes.GetNamedItem("ch_class").Value;

                    //子タグをチェック
                    XmlNodeList cList = sParent.SelectNodes("descendant::span[@ch_class]");
                    foreach (XmlNode sNode in cList)
                    {
                        // A nested styled span with no text loses its ch_class, so SpreadCharStyle
                        // later emits no command for it.
                        if (sNode.InnerText.Length == 0)
                        {
                            sNode.Attributes.RemoveNamedItem("ch_class");
                        }
                        else
                        {
                            string s_Class = sNode.Attributes.GetNamedItem("ch_class").Value;
                            //親の文字スタイル指定を上書きしない処理
                            //タグを生成する場合はここで処理すること
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 段落のスタイル名属性を取得する
        /// </summary>
        /// <param name="pNode">段落ノード</param>
        /// <returns>段落の属性名</returns>
        private XmlAttribute GetStyleNameAttribute(XmlNode pNode)
        {
            // The first attribute present wins in this fixed order; the result is null when the
            // paragraph has none of them.
            XmlAttribute rAttr = null;
            rAttr = pNode.Attributes.GetNamedItem("pa_class") as XmlAttribute;
            if (rAttr != null) { return rAttr; }
            rAttr = pNode.Attributes.GetNamedItem("co_class") as XmlAttribute;
            if (rAttr != null) { return rAttr; }
            rAttr = pNode.Attributes.GetNamedItem("in_class") as XmlAttribute;
            if (rAttr != null) { return rAttr; }
            rAttr = pNode.Attributes.GetNamedItem("fi_class") as XmlAttribute;
            if (rAttr != null) { return rAttr; }
            rAttr = pNode.Attributes.GetNamedItem("ca_class") as XmlAttribute;
            if (rAttr != null) { return rAttr; }
            return null;
        }

        /// <summary>
        /// ジャストやゴシック文字かをチェックし、
        /// ゴシックを置換する場合は、B2属性のフォント種類を消す
        /// </summary>
        /// <param name="tNode">ノード</param>
        /// <param name="charAttr">文字属性</param>
        private void ResetBoldItalicFont(XmlNode tNode, B2CharAttr charAttr)
        {
            // Null attributes are left alone.
            if (charAttr == null)
            {
                return;
            }
            // Nothing is cleared unless at least one replacement option is on.
            if (!_optionSetting.CharacterSetting.ReplaceBoldItalicFont &&
              !_optionSetting.CharacterSetting.ReplaceBoldFont &&
              !_optionSetting.CharacterSetting.ReplaceSlantFont)
            {
                return;
            }
            //処理ここから
            bool isBold = false;
            bool isItalic = false;
            // These checks read attributes named font-weight and font-style on the node itself,
            // not declarations inside its style attribute; an element whose attribute equals
            // normal is not treated as bold or italic, even inside b or i.
            bool isFontWeightNormal = IsFontWeightNormal(tNode);
            bool isFontStyleNormal = IsFontStyleNormal(tNode);

            // Bold or italic comes from any b or i ancestor at any depth.
            if ((tNode.SelectNodes("ancestor::b").Count > 0) && (!isFontWeightNormal)) { isBold = true; }
            if ((tNode.SelectNodes("ancestor::i").Count > 0) && (!isFontStyleNormal)) { isItalic = true; }

            // Bold-italic text is cleared by its own option first. If that option is off, the bold
            // and then the italic option still apply, e.g. bold-italic text with only
            // ReplaceBoldFont on still loses its font name.
            if (isBold)
            {
                if (isItalic)
                {
                    if (_optionSetting.CharacterSetting.ReplaceBoldItalicFont)
                    {
                        // Clearing the font name leaves the font choice to the replacement pass
                        // that runs later in Create.
                        charAttr.FontName = "";
                        return;
                    }
                }
            }

            if (isBold)
            {
                if (_optionSetting.CharacterSetting.ReplaceBoldFont)
                {
                    // Bold text whose bold replacement is on loses its font name.
                    charAttr.FontName = "";
                    return;
                }
            }

            if (isItalic)
            {
                if (_optionSetting.CharacterSetting.ReplaceSlantFont)
                {
                    // Italic text whose slant replacement is on loses its font name.
                    charAttr.FontName = "";
                    return;
                }
            }
        }

        /// <summary>
        /// SPANタグにオーバーライドのフォント斜体の指定があるかチェックする
        /// </summary>
        /// <param name="spanNode">チェック対象</param>
        /// <returns>normalの場合はtrue</returns>
        private bool IsFontStyleNormal(XmlNode spanNode)
        {
            // Only element nodes with an attribute named font-style equal to normal return true;
            // text nodes and elements without attributes return false.
            if (spanNode.NodeType != XmlNodeType.Element) { return false; }
            if (spanNode.Attributes.Count <= 0) { return false; }

            XmlNode atr = spanNode.Attributes.GetNamedItem("font-style");
            if (atr == null) { return false; }

            if (atr.Value == "normal") { return true; }

            return false;
        }

        /// <summary>
        /// SPANタグにオーバーライドの役物指定があるかチェックする
        /// </summary>
        /// <param name="spanNode">チェック対象</param>
        /// <returns>normalの場合はtrue</returns>
        private bool IsFontWeightNormal(XmlNode spanNode)
        {
            // Only element nodes with an attribute named font-weight equal to normal return true;
            // text nodes and elements without attributes return false.
            if (spanNode.NodeType != XmlNodeType.Element) { return false; }
            if (spanNode.Attributes.Count <= 0) { return false; }

            XmlNode atr = spanNode.Attributes.GetNamedItem("font-weight");
            if (atr == null) { return false; }

            if (atr.Value == "normal") { return true; }

            return false;
        }



        /// <summary>
        /// オプションによって変更を行なうWord側指定のオブジェクトは削除する
        /// </summary>
        /// <param name="charAttr">B2属性</param>
        private void ResetWordFont(B2CharAttr charAttr)
        {
            // The option settings decide which values parsed from Word are discarded so the B2
            // side decides them instead.
            CharacterSetting cSetting = this._optionSetting.CharacterSetting;

            //新しい文字属性
            if (charAttr == null) { return; }

            //ジャストゴシック属性を除去する
            if (cSetting.ImportFontMode == ImportCharMode.BaseOnB2Master)
            {
                // With font import based on the B2 master, the Word font name is dropped.
                charAttr.FontName = "";
            }

            //フォントサイズ属性を除去する
            if (cSetting.ImportCharSizeMode == ImportCharMode.BaseOnB2Master)
            {
                // With size import based on the B2 master, the Word font size is dropped.
                charAttr.FontSize = null;
            }

            //フォントカラー属性を除去する
            if (!_optionSetting.FunctionSetting.FontColor)
            {
                // With the font color function off, any converted color is dropped.
                charAttr.FontColor = "";
            }
        }

        /// <summary>
        /// 文字スタイルを探索して同じスタイルがあるか探索する
        /// </summary>
        /// <param name="styles">文字スタイル一覧</param>
        /// <param name="compare">新しく作成した文字スタイル</param>
        /// <returns>同じ文字スタイルがあるか探索した結果</returns>
        private string FindSameCharStyleName(List<B2CharStyle> styles, B2CharAttr compare)
        {
            // Returns the first style whose CharAttr matches by the == operator of B2CharAttr, or
            // null when none does.
            B2CharStyle findStyle = styles.Find(delegate(B2CharStyle cs) { return (cs.CharAttr == compare); });
            if (findStyle == null)
            {
                return null;
            }

            return findStyle.Name;
        }

        /// <summary>
        /// スタイル中のチルダ効果をスパンに広げる
        /// </summary>
        /// <param name="targetDoc">対象ドキュメント</param>
        public void SpreadCharStyle(XmlDocument targetDoc)
        {
            // Runs after Create, because "@" styles are looked up in CrtCharStyles, which Create
            // fills.
            XmlNodeList spanList = targetDoc.SelectNodes("//span[@ch_class]");
            if (spanList.Count <= 0) return;

            //文字Class属性がユーザ指定のものを探索
            foreach (XmlNode sNode in spanList)
            {
                // The attribute may already be gone when an earlier span merged this one as a
                // following sibling; such spans are skipped here.
                XmlAttribute sClassAttr = sNode.Attributes.GetNamedItem("ch_class") as XmlAttribute;
                if (sClassAttr != null)
                {
                    // Names without "@" are left as they are.
                    if (IsUserCharStyleName(sClassAttr.Value))
                    {
                        //スタイルの内容を確認し、全ての属性と同じスパンならそれを設定する
                        B2CharStyle charStyle = _styleManage.CrtCharStyles.Find(
                            delegate(B2CharStyle cs) { return (cs.Name == sClassAttr.Value); });
                        // A user name not found in CrtCharStyles is dropped, and no command is
                        // emitted.
                        if (charStyle == null)
                        {
                            //変換できないスタイル名を削除
                            sNode.Attributes.RemoveNamedItem("ch_class");
                            continue;
                        }

                        XmlNode cData = targetDoc.CreateNode(XmlNodeType.CDATA, null, null);

                        // The style becomes its B2 command text; an empty command also drops the
                        // name.
                        string spanText = charStyle.CharAttr.ToB2CmdString();
                        if (string.IsNullOrEmpty(spanText))
                        {
                            //変換できないスタイル名を削除
                            sNode.Attributes.RemoveNamedItem("ch_class");
                            continue;
                        }

                        //変換できないスタイル名を削除
                        sNode.Attributes.RemoveNamedItem("ch_class");

                        cData.Value = spanText;

                        //配下にSPANタグがあるかチェック
                        XmlNodeList sChilds = sNode.ChildNodes;
                        // A span with no child nodes gets neither the command nor a terminator.
                        if (sChilds.Count <= 0)
                        {
                            //変換できないスタイル名を削除
                            sNode.Attributes.RemoveNamedItem("ch_class");
                            continue;
                        }


                        //前に属性宣言を追加する
                        sNode.ParentNode.InsertBefore(cData, sNode);

                        //最後に連続したスパン
                        XmlNode lastNode = null;

                        // Following sibling spans with the same style lose their ch_class and join
                        // this run, and lastNode ends as the last merged span. Example: sibling
                        // spans styled _1, _1, _2 give one opening command before the first, one
                        // terminator after the second, and a separate pair for the third.
                        TogetherContinuingSpanCharStyle(sNode, charStyle, ref lastNode);

                        //後ろに終端属性を追加する
                        XmlNode endJ = targetDoc.CreateNode(XmlNodeType.CDATA, null, null);
                        // The terminator goes after the last merged span, or after this span when
                        // none merged.
                        endJ.Value = "</J>";
                        if (lastNode != null)
                        {
                            lastNode.ParentNode.InsertAfter(endJ, lastNode);
                        }
                        else
                        {
                            sNode.ParentNode.InsertAfter(endJ, sNode);
                        }

                    }
                }
            }
        }



        /// <summary>
        /// 文字スタイルが継続するスパンタグの文字スタイルを全て上書きする
        /// </summary>
        /// <param name="sNode">スパンノード</param>
        /// <param name="charStyle">文字スタイル</param>
        private void TogetherContinuingSpanCharStyle(XmlNode sNode, B2CharStyle charStyle, ref XmlNode curSpanNode)
        {
            //次の同じ文字スタイルのspan属性を削除し、連続して作成した文字スタイルで括る
            XmlNode sibNode = sNode.NextSibling;
            // Merging stops at the first sibling that is not a span element, including any text or
            // whitespace node between spans.
            while (sibNode != null)
            {
                //次のノードが要素ノードでない場合は処理しない
                if (sibNode.NodeType != XmlNodeType.Element) { break; }
                //次のノードがspanでない場合は処理しない
                if (sibNode.Name != "span") { break; }

                XmlAttribute foClassAttr = sibNode.Attributes.GetNamedItem("ch_class") as XmlAttribute;
                // It also stops at a span without a ch_class or with a name that is not a user
                // name.
                if (foClassAttr == null) { break; }
                if (!IsUserCharStyleName(foClassAttr.Value)) { break; }

                List<B2CharStyle> charStyles = _styleManage.CrtCharStyles;
                B2CharStyle ptrCharStyle = charStyles.Find(
                        delegate(B2CharStyle cs2) { return (cs2.Name == foClassAttr.Value); });
                // Styles are compared as objects; the same name found in CrtCharStyles returns the
                // same first-match object, so only spans sharing this style's name continue the
                // run.
                if ((ptrCharStyle == null) || (ptrCharStyle != charStyle)) { break; }

                // Removing the ch_class keeps SpreadCharStyle from opening a second command for
                // this span.
                sibNode.Attributes.RemoveNamedItem("ch_class");

                ///次のノードに置換する
                curSpanNode = sibNode;

                // Continues with the next sibling, so the run extends over consecutive matching
                // spans.
                sibNode = sibNode.NextSibling;
            }

        }


        /// <summary>
        /// 指定されたスタイル属性からB2コードを作成する
        /// </summary>
        /// <param name="styleText">変換するスタイル宣言文字列</param>
        /// <param name="curFontSize">現在のフォントサイズ</param>
        /// <returns>B2の文字属性</returns>
        private B2CharAttr CreateB2CharAttrFromStyle(string styleText, LenSize curFontSize)
        {
            // Null or empty style text yields null, as does text in which no recognised
            // declaration is set.
            if (styleText == null) return null;
            if (styleText.Length == 0) return null;

            //文字属性を分割する
            string[] divStyle = styleText.Split(';');
            if (divStyle.Length < 1) return null;

            //返却用
            B2CharAttr charAttr = new B2CharAttr();

            // Becomes true as soon as any declaration produces an attribute.
            bool isExist = false;   //属性が存在するかどうか

            // Remembered separately so that the spacing can be combined with the font size after
            // the loop.
            string charInterval = "";

            //文字属性用
            Dictionary<string, string> fontStyleDic = new Dictionary<string, string>();
            // Font family and font size declarations are collected first, keeping the first value
            // of each key, and resolved by priority after the loop.
            Dictionary<string, string> fontSizeDic = new Dictionary<string, string>();

            foreach (string atr in divStyle)
            {
                // Each declaration is trimmed and split at ':'; e.g. "font-size:10.5pt" gives the
                // key "font-size" and the value "10.5pt". Declarations without a ':' are ignored.
                string[] spAtr = atr.Trim().Split(':');
                if (spAtr.Length >= 2)
                {
                    // letter-spacing is recorded here only when the interval function is on;
                    // SetCharAttrItem below then only marks it as set.
                    if ((spAtr[0] == "letter-spacing") && _optionSetting.FunctionSetting.CharInterval)
                    {
                        charInterval = spAtr[1];
                    }

                    //文字属性のセットといらないもの
                    if (IsFontStyleItem(spAtr[0]))
                    {
                        //フォント関連
                        if (!fontStyleDic.ContainsKey(spAtr[0]))
                        {
                            // A repeated family key keeps its first value.
                            fontStyleDic.Add(spAtr[0], spAtr[1]);
                        }
                    }
                    else if (IsFontSizeStyleItem(spAtr[0]))
                    {
                        //フォントサイズ関連
                        if (!fontSizeDic.ContainsKey(spAtr[0]))
                        {
                            // A repeated size key keeps its first value.
                            fontSizeDic.Add(spAtr[0], spAtr[1]);
                        }
                    }
                    else
                    {
                        //フォント関連以外
                        if (SetCharAttrItem(charAttr, spAtr[0], spAtr[1]))
                        {
                            // Color, weight, style, width and spacing are set directly on
                            // charAttr.
                            isExist = true;
                        }
                    }
                }
            }

            //フォントを登録
            if (fontStyleDic.Count > 0)
            {
                //属性解析
                if (SetCharAttrFont(charAttr, fontStyleDic))
                {
                    // The family chosen by priority becomes the font name.
                    isExist = true;
                }
            }

            //フォントサイズを登録
            if (fontSizeDic.Count > 0)
            {
                if (SetCharAttrFontSize(charAttr, fontSizeDic))
                {
                    // The size chosen by priority becomes the font size.
                    isExist = true;
                }
            }

            //字間
            if (!string.IsNullOrEmpty(charInterval))
            {
                // The stored interval is the spacing plus a font size, using the span's own size
                // or, failing that, the inherited one. With neither, no interval is stored,
                // although the declaration already counted as set.
                LenSize content = new LenSize(charInterval);
                if (charAttr.FontSize != null)
                {
                    content += charAttr.FontSize;
                    charAttr.CharInterval = new LenSize(content.ToString());
                }
                else if (curFontSize != null)
                {
                    content += curFontSize;
                    charAttr.CharInterval = new LenSize(content.ToString());
                }
            }

            // Null tells the caller that the style attribute contributed nothing.
            if (!isExist) { return null; }

            return charAttr;
        }

        /// <summary>
        /// 文字属性がスタイルに使用されるものかどうか
        /// </summary>
        /// <param name="key">スタイル宣言文字</param>
        private bool IsFontStyleItem(string key)
        {
            // Only these three family keys are collected into the font dictionary.
            bool Exist = false;
            switch (key)
            {
                case "font-family":
                case "mso-fareast-font-family":
                case "mso-symbol-font-family":
                    Exist = true;
                    break;
            }
            return Exist;
        }

        /// <summary>
        /// 文字属性がフォントのサイズに関するものかどうか
        /// </summary>
        /// <param name="key">スタイル宣言文字</param>
        private bool IsFontSizeStyleItem(string key)
        {
            //字間は除外している
            bool Exist = false;
            // Only these three size keys are collected into the size dictionary.
            switch (key)
            {
                case "mso-fareast-font-size":
                case "font-size":
                case "mso-ascii-font-size":
                    Exist = true;
                    break;
            }
            return Exist;
        }

        #region 文字属性設定

        /// <summary>
        /// B2のレイアウト属性のセット
        /// </summary>
        /// <param name="charAttr">レイアウト属性</param>
        /// <param name="aName">名称</param>
        /// <param name="aValue">値</param>
        /// <returns>設定した場合はtrue</returns>
        private bool SetCharAttrItem(B2CharAttr charAttr, string aName, string aValue)
        {
            // Stays false for unknown names, so they never make the attributes count as present.
            bool isSet = false;

            switch (aName)
            {

                case "color":
                    string fontColor = aValue.Trim();
                    // Colors are converted only in mode 0, with a converter assigned and the font
                    // color function on. An exception from the conversion leaves isSet false, and
                    // an empty value sets no color but still counts as set.
                    if ((_mode == 0) && (!object.Equals(_colorConverter, null)) && (_optionSetting.FunctionSetting.FontColor))
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(fontColor))
                            {
                                charAttr.FontColor = _colorConverter.GetB2ColorName(fontColor);
                            }

                            isSet = true;
                        }
                        catch
                        {

                        }
                    }

                    break;
                case "font-weight":
                    // Weight and style are stored as given, e.g. "bold" or "normal";
                    // AnalyzeSpanCharStyle uses "normal" to cancel inherited values.
                    charAttr.FontWeight = aValue.Trim();
                    isSet = true;
                    break;
                case "font-style":
                    charAttr.FontStyle = aValue.Trim();
                    isSet = true;
                    break;
                case "mso-font-width":
                    //文字幅をbai単位に変更できる場合は変更する
                    if (_optionSetting.FunctionSetting.CharWidth)
                    {
                        // With the width function on, a percentage becomes a multiple with a "bai"
                        // suffix, e.g. "150%" gives 1.5 and then "1.5bai". Non-numeric percentages
                        // and other values are stored unchanged.
                        string cwVal = aValue.Trim();
                        if (cwVal.EndsWith("%"))
                        {
                            cwVal = cwVal.Substring(0, cwVal.Length - 1);
                            double dVal = 0;
                            if (double.TryParse(cwVal, out dVal))
                            {
                                dVal = dVal / 100;
                                charAttr.FontWidth = dVal.ToString() + "bai";
                            }
                            else
                            {
                                charAttr.FontWidth = aValue.Trim();
                            }
                        }
                        else
                        {
                            charAttr.FontWidth = aValue.Trim();
                        }

                        isSet = true;
                    }

                    break;
                case "letter-spacing":
                    //字間はオーバーライドの場合指定しない
                    if (_optionSetting.FunctionSetting.CharInterval)
                    {
                        // letter-spacing only marks the attributes as present;
                        // CreateB2CharAttrFromStyle applies the value itself.
                        isSet = true;
                    }

                    break;
                default:
                    break;
            }

            return isSet;


        }

        /// <summary>
        /// フォント属性
        /// </summary>
        /// <param name="charAttr">文字属性</param>
        /// <param name="fontDic">フォント関連のスタイル宣言</param>
        /// <returns>設定した場合はtrue</returns>
        private bool SetCharAttrFont(B2CharAttr charAttr, Dictionary<string, string> fontDic)
        {
            bool isSet = false;

            string family = null;

            //日本語フォント
            if (fontDic.ContainsKey("mso-fareast-font-family"))
            {
                // mso-fareast-font-family takes precedence, then font-family, then the remaining
                // family keys in the order below; an empty value falls through to the next key.
                family = fontDic["mso-fareast-font-family"];
            }

            //フォント
            if (string.IsNullOrEmpty(family) && fontDic.ContainsKey("font-family"))
            {
                family = fontDic["font-family"];
            }

            //ラテン文字列フォント
            if (string.IsNullOrEmpty(family) && fontDic.ContainsKey("mso-ascii-font-family"))
            {
                family = fontDic["mso-ascii-font-family"];
            }

            //西洋文字フォント
            if (string.IsNullOrEmpty(family) && fontDic.ContainsKey("mso-ansi-font-family"))
            {
                family = fontDic["mso-ansi-font-family"];
            }

            //複合フォント
            if (string.IsNullOrEmpty(family) && fontDic.ContainsKey("mso-bidi-font-family"))
            {
                family = fontDic["mso-bidi-font-family"];
            }

            //数式フォント
            if (string.IsNullOrEmpty(family) && fontDic.ContainsKey("mso-hansi-font-family"))
            {
                family = fontDic["mso-hansi-font-family"];
            }

            //記号フォント
            if (string.IsNullOrEmpty(family) && fontDic.ContainsKey("mso-symbol-font-family"))
            {
                family = fontDic["mso-symbol-font-family"];
            }

            //フォントが見つかった場合
            if (!string.IsNullOrEmpty(family))
            {
                //フォント名の空白とダブルコーテーションを外す
                family = family.Trim(" \"".ToCharArray());

                //フォント名に" ...というように余計な情報がある場合は消しておく
                int quIdx = family.IndexOf("\",");
                // A quoted name followed by a fallback list is cut at the closing quote. E.g. the
                // value "MS 明朝", serif loses its leading quote in the trim above and is then cut
                // to MS 明朝.
                if (quIdx != -1)
                {
                    family = family.Substring(0, quIdx).Trim();
                }

                //統合前のフォント名を修正 MSゴシックなど
                if (family == "MS 明朝")
                {
                    // Half-width MS names are mapped to their full-width spellings, continuing the
                    // example above to ＭＳ 明朝; other names pass through unchanged.
                    family = "ＭＳ 明朝";
                }
                else if (family == "MS ゴシック")
                {
                    family = "ＭＳ ゴシック";
                }
                else if (family == "MS P 明朝")
                {
                    family = "ＭＳ Ｐ明朝";
                }
                else if (family == "MS P ゴシック")
                {
                    family = "ＭＳ Ｐゴシック";
                }

                //新旧フォント属性を置換する
                charAttr.FontName = family;

                // Set only when a non-empty family was found.
                isSet = true;
            }

            return isSet;
        }

        /// <summary>
        /// フォントサイズ属性
        /// </summary>
        /// <param name="charAttr">文字属性</param>
        /// <param name="fontSizeDic">フォントサイズ関連のスタイル宣言</param>
        /// <returns>設定した場合はtrue</returns>
        private bool SetCharAttrFontSize(B2CharAttr charAttr, Dictionary<string, string> fontSizeDic)
        {
            bool isSet = false;

            string fontSize = null;

            //日本語フォント
            if (fontSizeDic.ContainsKey("mso-fareast-font-size"))
            {
                // Size keys are tried in this order: mso-fareast-font-size, font-size, then the
                // others; the first non-empty value is passed to LenSize.
                fontSize = fontSizeDic["mso-fareast-font-size"];
            }
            if (string.IsNullOrEmpty(fontSize) && fontSizeDic.ContainsKey("font-size"))
            {
                fontSize = fontSizeDic["font-size"];
            }
            if (string.IsNullOrEmpty(fontSize) && fontSizeDic.ContainsKey("mso-ascii-font-size"))
            {
                fontSize = fontSizeDic["mso-ascii-font-size"];
            }
            if (string.IsNullOrEmpty(fontSize) && fontSizeDic.ContainsKey("mso-ansi-font-size"))
            {
                fontSize = fontSizeDic["mso-ansi-font-size"];
            }
            if (string.IsNullOrEmpty(fontSize) && fontSizeDic.ContainsKey("mso-bidi-font-size"))
            {
                fontSize = fontSizeDic["mso-bidi-font-size"];
            }

            //フォントサイズが指定されている場合
            if (!string.IsNullOrEmpty(fontSize))
            {
                // Set only when some size value was non-empty.
                charAttr.FontSize = new LenSize(fontSize);
                isSet = true;
            }

            return isSet;
        }




        #endregion


        #region コントロールプロパティ

        /// <summary>
        /// モード値を取得・設定します。
        /// </summary>
        public int Mode
        {
            // Only mode 0 enables color conversion in SetCharAttrItem.
            get { return this._mode; }
            set { this._mode = value; }
        }

        /// <summary>
        /// b2.0-styleドキュメントを参照・設定します
        /// </summary>
        public XmlDocument StyleDoc
        {
            get { return _styleDoc; }
            set { _styleDoc = value; }
        }

        /// <summary>
        /// スタイルを管理するオブジェクトを取得・設定する
        /// </summary>
        public B2StyleManager StyleManage
        {
            // Supplies the heading, paragraph and character styles and receives the created styles
            // in CrtCharStyles; it must be set before Create or SpreadCharStyle.
            get { return _styleManage; }
            set { _styleManage = value; }
        }

        /// <summary>
        /// 対象ワードデータのフォント情報を取得・設定する
        /// </summary>
        public FontInfoMan FontInfo
        {
            get { return _fontInfo; }
            set { _fontInfo = value; }
        }

        /// <summary>
        /// オプション設定を取得・設定する
        /// </summary>
        public OptionSetting OptionSetting
        {
            // Read by Create and its helpers without a null check, so it must be set first.
            get { return _optionSetting; }
            set { _optionSetting = value; }
        }

        /// <summary>
        /// 名前空間マネージャを参照します
        /// </summary>
        public XmlNamespaceManager NsManager
        {
            get { return this._nsManager; }
            set { this._nsManager = value; }
        }

        /// <summary>
        /// テキストボックス用のスタイル名を取得・設定する
        /// </summary>
        public string TextBoxStyleName
        {
            get
            {
                // Create skips paragraphs whose style name equals this value.
                return _textBoxStyleName;
            }
            set
            {
                _textBoxStyleName = value;
            }
        }

        /// <summary>
        /// カラーコンバータを取得・設定する
        /// </summary>
        public TaldaFen.HtmlColorConverter ColorConverter
        {
            // When null, colors are not converted.
            get { return _colorConverter; }
            set { _colorConverter = value; }
        }
        #endregion
    }


}
