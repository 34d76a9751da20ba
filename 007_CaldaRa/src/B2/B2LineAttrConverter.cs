/*
 * Turns the inline CSS-like style of each top-level paragraph element into a B2 line attribute
 * command and stores it in a b2_style attribute. Create drives the work. GetStyleNameAttribute
 * picks the style-name attribute, and SetStyleLineAttr copies the matching style's line attribute
 * and paddings from the style manager. CreateB2LineAttrFromStyle parses the style text, and
 * SetLineAttrItem applies alignment, line height, indents and margins as allowed by the function
 * settings. Paddings are then added to the margins, the result is merged against the style's own
 * line attribute, and lengths are converted to the configured unit. StyleManage must be assigned
 * before Create for paragraphs that carry a style-name attribute, because every lookup goes
 * through it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using CaldaRa.B2;
using CaldaRa.B2.Data;
using CaldaRa.Setting;
using CaldaRa.Setting.Option;
using CaldaRa.Utils;
using CaldaRa.Configuration;

namespace CaldaRa.B2 {
    /// <summary>
    /// 段落スタイルを行属性コマンドに変換する
    /// </summary>
	public class B2LineAttrConverter {
        /// <summary> スタイル情報管理クラス </summary>
        private B2StyleManager _styleManage = null;
        /// <summary> 名前空間管理クラス </summary>
        private System.Xml.XmlNamespaceManager _nsManager = null;
		/// <summary> コンバート設定管理クラス </summary>
		private ConvertSetting _setting = new ConvertSetting();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public B2LineAttrConverter() {
        }

        #region B2レイアウトコマンドの作成処理
        /// <summary>
        /// B2レイアウトコマンドの作成
        /// </summary>
        /// <param name="targetDoc"></param>
        public void Create(XmlDocument targetDoc) {
            // An exception on any paragraph ends the loop and is swallowed, so Create returns
            // normally. b2_style attributes already written on earlier paragraphs stay in place.
            try {
                GeneralSetting tGeneralSetting = _setting.OptionSetting.GeneralSetting;
                // Selects p elements at any depth that have no p ancestor, so a paragraph nested
                // in another is not handled on its own.
                XmlNodeList pNodeList = targetDoc.SelectNodes("//p[not(ancestor::p)]");
                if (pNodeList.Count <= 0) {
                    return;
                }
                B2LineAttr curLineAttr;
                B2LineAttr lineAttr;
                foreach (XmlNode pNode in pNodeList) {
                    // 現在の行属性を取得する
                    curLineAttr = null;
                    lineAttr = new B2LineAttr();
                    XmlAttribute tClassAttr = GetStyleNameAttribute(pNode);
                    // 該当する行属性の取得
                    LenSize paddingLeft = null;
                    LenSize paddingRight = null;
                    bool compelIndent = false;
                    // Only the outputs the found style provides are overwritten. lineAttr becomes
                    // a clone, so edits made while building the result never reach the style
                    // object, while curLineAttr keeps the style's own instance for the Marge
                    // comparison.
                    SetStyleLineAttr(tClassAttr, ref curLineAttr, ref lineAttr, ref paddingLeft, ref paddingRight, ref compelIndent);
                    // Only paragraphs with an inline style attribute can get output; a paragraph
                    // with just a style name gets no b2_style.
                    XmlAttribute tStyleAttr = pNode.Attributes.GetNamedItem("style") as XmlAttribute;
                    if (tStyleAttr != null) {
                        // The style's clone supplies the base font size and the inherited Htm
                        // values. A null result means the style text was empty or no enabled item
                        // was set.
                        B2LineAttr newLineAttr = CreateB2LineAttrFromStyle(tStyleAttr.Value, lineAttr, compelIndent);
                        if (!(newLineAttr == null)) {
                            if (paddingLeft != null) {
                                // A missing margin, or one whose Star is zero, is replaced by the
                                // padding outright instead of being summed.
                                if (newLineAttr.MarginLeft == null || newLineAttr.MarginLeft.Star == 0) {
                                    newLineAttr.MarginLeft = paddingLeft;
                                }
                                else {
                                    // <<単位調整>>
                                    if (newLineAttr.MarginLeft.Unit != paddingLeft.Unit) {
                                        if (newLineAttr.MarginLeft.Unit == SizeUnit.moji) {
                                            newLineAttr.MarginLeft.ConvertUnit(SizeUnit.pt, 3);
                                        }
                                        if (paddingLeft.Unit == SizeUnit.moji) {
                                            paddingLeft.ConvertUnit(SizeUnit.pt, 3);
                                        }
                                    }
                                    // <<調整終了>>
                                    newLineAttr.MarginLeft = newLineAttr.MarginLeft + paddingLeft;
                                }
                            }
                            if (paddingRight != null) {
                                // Same rule as the left side: a null or zero right margin simply
                                // takes the padding.
                                if (newLineAttr.MarginRight == null || newLineAttr.MarginRight.Star == 0) {
                                    newLineAttr.MarginRight = paddingRight;
                                }
                                else {
                                    // <<単位調整>>
                                    if (newLineAttr.MarginRight.Unit != paddingRight.Unit) {
                                        if (newLineAttr.MarginRight.Unit == SizeUnit.moji) {
                                            newLineAttr.MarginRight.ConvertUnit(SizeUnit.pt, 3);
                                        }
                                        if (paddingRight.Unit == SizeUnit.moji) {
                                            paddingRight.ConvertUnit(SizeUnit.pt, 3);
                                        }
                                    }
                                    // <<調整終了>>
                                    newLineAttr.MarginRight = newLineAttr.MarginRight + paddingRight;
                                }
                            }
                            // The merge result decides output. The command string is written only
                            // when Marge returns true.
                            if (newLineAttr.Marge(curLineAttr)) {
                                // 差があれば属性を追加
                                XmlNode attrB2Para = targetDoc.CreateNode(XmlNodeType.Attribute, "b2_style", null);
                                // Conversion happens after merging, so Marge compares values in
                                // their parsed units, while the command string uses the general
                                // setting's length unit and decimal count.
                                newLineAttr.ConvertLenUnit(tGeneralSetting.LenUnit, tGeneralSetting.LenDecimalNum);
                                attrB2Para.Value = newLineAttr.ToB2CmdString();
                                // SetNamedItem replaces any b2_style already on the element.
                                pNode.Attributes.SetNamedItem(attrB2Para);
                            }
                        }
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// スタイルから行属性を取得する
        /// </summary>
        /// <param name="curLineAttr"></param>
        /// <param name="lineAttr"></param>
        private void SetStyleLineAttr(XmlAttribute classAttr, ref B2LineAttr curLineAttr, ref B2LineAttr lineAttrClone
            , ref LenSize paddingLeft, ref LenSize paddingRight, ref bool compelIndent) {
            // Without a style-name attribute, every ref output keeps the caller's default.
            if (classAttr == null) return;
            // Only four style types are recognised. Any other result, including null, leaves all
            // outputs unchanged.
            object objStyle = _styleManage.FindParagraphStyle(classAttr.Value);
            if (objStyle is B2HeadingStyle) {
                B2HeadingStyle style = (B2HeadingStyle)objStyle;
                curLineAttr = style.LineAttr;
                if (style.LineAttr != null) {
                    // A clone is handed out for editing, while curLineAttr points at the original
                    // for the later comparison.
                    lineAttrClone = (B2LineAttr)style.LineAttr.Clone();
                }
            }
            else if (objStyle is B2ContParaStyle) {
                B2ContParaStyle style = (B2ContParaStyle)objStyle;
                curLineAttr = style.LineAttr;
                if (style.LineAttr != null) {
                    lineAttrClone = (B2LineAttr)style.LineAttr.Clone();
                }
                // The paddings are cloned like the line attribute, so the in-place ConvertUnit
                // calls in Create leave the style's own objects alone.
                if (style.PaddingLeft != null) {
                    paddingLeft = (LenSize)style.PaddingLeft.Clone();
                }
                if (style.PaddingRight != null) {
                    paddingRight = (LenSize)style.PaddingRight.Clone();
                }
            }
            else if (objStyle is B2ParaStyle) {
                B2ParaStyle style = (B2ParaStyle)objStyle;
                curLineAttr = style.LineAttr;
                if (style.LineAttr != null) {
                    lineAttrClone = (B2LineAttr)style.LineAttr.Clone();
                }
            }
            else if (objStyle is B2ListColum) {
                B2ListColum style = (B2ListColum)objStyle;
                curLineAttr = style.LineAttr;
                if (style.LineAttr != null) {
                    lineAttrClone = (B2LineAttr)style.LineAttr.Clone();
                }
                if (style.PaddingLeft != null) {
                    paddingLeft = (LenSize)style.PaddingLeft.Clone();
                }
                if (style.PaddingRight != null) {
                    paddingRight = (LenSize)style.PaddingRight.Clone();
                }
                // A list column forces compelIndent, so SetLineAttrItem writes the left margin
                // even when it equals the base margin.
                compelIndent = true;
            }
        }

        /// <summary>
        /// Xmlノードからスタイル名が記録された属性を取り出す
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
        private XmlAttribute GetStyleNameAttribute(XmlNode pNode) {
            // Checks attributes in a fixed priority order (pa_class, co_class, in_class, fi_class,
            // ca_class), and the first one present wins.
            XmlAttribute attrStyle = null;
            attrStyle = pNode.Attributes.GetNamedItem("pa_class") as XmlAttribute;
            if (attrStyle != null) return attrStyle;
            attrStyle = pNode.Attributes.GetNamedItem("co_class") as XmlAttribute;
            if (attrStyle != null) return attrStyle;
            attrStyle = pNode.Attributes.GetNamedItem("in_class") as XmlAttribute;
            if (attrStyle != null) return attrStyle;
            attrStyle = pNode.Attributes.GetNamedItem("fi_class") as XmlAttribute;
            if (attrStyle != null) return attrStyle;
            attrStyle = pNode.Attributes.GetNamedItem("ca_class") as XmlAttribute;
            if (attrStyle != null) return attrStyle;
            return null;
        }

        #region B2レイアウトコマンドを作成
        /// <summary>
        /// B2レイアウトコマンド作成
        /// </summary>
        /// <param name="styleText"></param>
        /// <param name="curLineAttr"></param>
        /// <param name="compelIndent"></param>
		private B2LineAttr CreateB2LineAttrFromStyle(string styleText, B2LineAttr curLineAttr, bool compelIndent) {
            B2LineAttr lineAttr = null;
		    // An exception after lineAttr is created is swallowed, and the partly filled lineAttr
		    // is returned instead of null.
		    try {
			    if (styleText == null) return null;
			    if (styleText.Length == 0) return null;
			    string[] styleAttrs = styleText.Split(';');
			    if (styleAttrs.Length < 1) return null;
			    lineAttr = new B2LineAttr();
			    // The font size is copied first so that %, gd and gyo values resolve against the
			    // style's font size.
			    lineAttr.FontSize = curLineAttr.FontSize;
			    Dictionary<string, string> dicStyle = new Dictionary<string,string>();
			    foreach(string styleAttr in styleAttrs) {
				    // Entries without a colon are ignored, and anything after a second colon is
				    // dropped. Keys are compared case-sensitively, and a repeated key keeps its
				    // first value. For example, "text-align:center; margin-left: 2pt" gives
				    // {text-align: center, margin-left: 2pt}.
				    string[] keyValue = styleAttr.Split(':');
				    if(keyValue.Length >= 2) {
					    keyValue[0] = keyValue[0].Trim();
					    keyValue[1] = keyValue[1].Trim();
					    if(!dicStyle.ContainsKey(keyValue[0])) {
						    dicStyle.Add(keyValue[0], keyValue[1]);
					    }
				    }
			    }
			    // A false result means no item was set, so null is returned and Create writes
			    // nothing.
			    bool bRet = SetLineAttrItem(lineAttr, dicStyle, curLineAttr, compelIndent);
			    if(!bRet) {
				    return null;
			    }
		    }
		    catch {
		    }
            return lineAttr;
        }

        /// <summary>
        /// 行属性コマンドのアイテム一つ分を設定
        /// </summary>
        /// <param name="lattr"></param>
        /// <param name="styleAttr"></param>
        /// <param name="curLineAttr"></param>
        private bool SetLineAttrItem(B2LineAttr lattr, Dictionary<string, string> styleAttrs, B2LineAttr curLineAttr, bool compelIndent) {
            FunctionSetting tFunctionSetting = _setting.OptionSetting.FunctionSetting;
            // ret becomes true whenever a field or a reset flag is set, and that is what tells the
            // caller there is something to emit.
            bool ret = false;
            try {
                if (tFunctionSetting.TextAlign && styleAttrs.ContainsKey("text-align")) {
                    lattr.TextAlign = styleAttrs["text-align"];
                    ret = true;
                    // 両端均等処理対応
                    if (lattr.TextAlign == "justify" && styleAttrs.ContainsKey("text-justify")) {
                        string strTextJustify = styleAttrs["text-justify"];
                        if (strTextJustify != "distribute-all-lines") {
                            lattr.TextAlign = "left";
                        }                        
                    }
                }
                if (tFunctionSetting.LineHeight && styleAttrs.ContainsKey("line-height")) {
                    string strLineHeight = styleAttrs["line-height"];
                    if (strLineHeight != "normal") {
                        // % and gd are relative to the font size. A % value is turned into gyo:
                        // 150% gives 1.5gyo, and an unparsable number gives 0gyo. gd values go
                        // through unchanged with the font-size reference.
                        if (strLineHeight.EndsWith("%") || strLineHeight.EndsWith("gd")) {
                            string[] strWk = StringUtil.DivideNumberString(strLineHeight);
                            if (strWk.Length > 1 && strWk[1] == "%") {
                                double dValue = 0;
                                if (Double.TryParse(strWk[0], out dValue)) {
                                    dValue = dValue / 100;
                                }
                                strLineHeight = dValue.ToString() + "gyo";
                            }
                            RefSize refSize = new RefSize(lattr.FontSize);
                            lattr.LineHeight = new LenSize(strLineHeight, refSize);
                        }
                        else {
                            lattr.LineHeight = new LenSize(strLineHeight);
                        }
                        ret = true;
                    }
                    else {
                        // normal is written as 1gyo relative to the font size, so it still counts
                        // as a set item.
                        RefSize refSize = new RefSize(lattr.FontSize);
                        lattr.LineHeight = new LenSize("1gyo", refSize);
                        ret = true;
                    }
                }
                // 両端インデントサイズ
                if (tFunctionSetting.Margin || tFunctionSetting.CharIndent) {
                    LenSize marginLeft = null;
                    LenSize charIndent = null;
                    LenSize textIndent = null;
                    // 左マージン
                    string strMarginLeft = "";
                    if (styleAttrs.ContainsKey("mso-para-margin-left")) {
                        strMarginLeft = styleAttrs["mso-para-margin-left"];
                    }
                    if (string.IsNullOrEmpty(strMarginLeft)) {
                        if (styleAttrs.ContainsKey("margin-left")) {
                            strMarginLeft = styleAttrs["margin-left"];
                        }
                        else if (styleAttrs.ContainsKey("margin")) {
                            strMarginLeft = styleAttrs["margin"];
                        }
                    }

                    if (!string.IsNullOrEmpty(strMarginLeft)) {
                        if (strMarginLeft.EndsWith("%") || strMarginLeft.EndsWith("gd")) {
                            RefSize refSize = new RefSize(curLineAttr.FontSize);
                            marginLeft = new LenSize(strMarginLeft, refSize);
                        }
                        else {
                            marginLeft = new LenSize(strMarginLeft);
                        }
                    }
                    // 親要素からの引き継ぎ値
                    if (marginLeft == null && curLineAttr.HtmMarginLeft != null && curLineAttr.HtmMarginLeft.Star != 0) {
                        marginLeft = curLineAttr.HtmMarginLeft;
                    }
                    // 字下げ数
                    string strCharIndent = "";
                    if (styleAttrs.ContainsKey("mso-char-indent-count")) {
                        strCharIndent = styleAttrs["mso-char-indent-count"];
                    }
                    if (!string.IsNullOrEmpty(strCharIndent)) {
                        // The count is bare, so gd is appended: "2" becomes "2gd" relative to the
                        // font size.
                        strCharIndent += "gd";
                        RefSize refSize = new RefSize(curLineAttr.FontSize);
                        charIndent = new LenSize(strCharIndent, refSize);
                    }
                    if (charIndent == null && curLineAttr.HtmCharIndentCount != null && curLineAttr.HtmCharIndentCount.Star != 0) {
                        charIndent = curLineAttr.HtmCharIndentCount;
                    }
                    // 通常字下げ
                    string strTextIndent = "";
                    if (styleAttrs.ContainsKey("text-indent")) {
                        strTextIndent = styleAttrs["text-indent"];
                    }
                    if (!string.IsNullOrEmpty(strTextIndent)) {
                        if (strTextIndent.EndsWith("%") || strTextIndent.EndsWith("gd")) {
                            RefSize refSize = new RefSize(curLineAttr.FontSize);
                            textIndent = new LenSize(strTextIndent, refSize);
                        }
                        else {
                            textIndent = new LenSize(strTextIndent);
                        }
                    }
                    if (textIndent == null && curLineAttr.HtmTextIndent != null && curLineAttr.HtmTextIndent.Star != 0) {
                        textIndent = curLineAttr.HtmTextIndent;
                    }
                    // Runs only when a char count or text-indent exists, whether from the style
                    // text or inherited. Otherwise the plain left-margin branch below applies.
                    if (charIndent != null || textIndent != null) {
                        if (tFunctionSetting.CharIndent) {
                            // 字下げ数
                            if(charIndent != null && charIndent.Star != 0) {
                                if (charIndent != curLineAttr.CharIndent) {
                                    if (charIndent.Star != 0) {
                                        lattr.CharIndent = charIndent;
                                        ret = true;
                                        if (curLineAttr.CharIndent != null) {
                                            // Sign changes against the base set reset flags. For
                                            // example, a base of -1gd with a new 2gd sets
                                            // ResetMinusCharIndent, and a base of 1gd with a new
                                            // -1gd sets ResetPlusCharIndent.
                                            if (curLineAttr.CharIndent.Star < 0 && lattr.CharIndent.Star >= 0) {
                                                lattr.ResetMinusCharIndent = true;
                                            }
                                            else if (curLineAttr.CharIndent.Star > 0 && lattr.CharIndent.Star < 0) {
                                                lattr.ResetPlusCharIndent = true;
                                            }
                                        }
                                    }
                                    else {
                                        if (curLineAttr.CharIndent != null) {
                                            if (curLineAttr.CharIndent.Star < 0) {
                                                lattr.ResetMinusCharIndent = true;
                                            }
                                            else {
                                                lattr.ResetPlusCharIndent = true;
                                            }
                                            ret = true;
                                        }
                                    }
                                }
                            }
                            else if(strCharIndent == "0gd" || curLineAttr.CharIndent == null || curLineAttr.CharIndent.Unit != SizeUnit.moji) {
                                // textIndent is null when only a zero char count was given; like
                                // a zero indent it resets the style's indent.
                                if (textIndent != curLineAttr.CharIndent) {
                                    if (textIndent != null && textIndent.Star != 0) {
                                        lattr.CharIndent = textIndent;
                                        ret = true;
                                        if (curLineAttr.CharIndent != null) {
                                            if (curLineAttr.CharIndent.Star < 0 && lattr.CharIndent.Star >= 0) {
                                                lattr.ResetMinusCharIndent = true;
                                            }
                                            else if (curLineAttr.CharIndent.Star > 0 && lattr.CharIndent.Star < 0) {
                                                lattr.ResetPlusCharIndent = true;
                                            }
                                        }
                                    }
                                    else {
                                        // A zero or missing indent against an existing base clears
                                        // it: a negative base sets ResetMinusCharIndent, and any
                                        // other base sets ResetPlusCharIndent.
                                        if (curLineAttr.CharIndent != null) {
                                            if (curLineAttr.CharIndent.Star < 0) {
                                                lattr.ResetMinusCharIndent = true;
                                            }
                                            else {
                                                lattr.ResetPlusCharIndent = true;
                                            }
                                            ret = true;
                                        }
                                    }
                                }
                            }
                        }
                        // 左マージン
                        if (tFunctionSetting.Margin && marginLeft != null) {
                            // 通常字下げがマイナスだった場合左マージンに加算する
                            if (textIndent != null && textIndent.Star < 0) {
                                // A moji margin is left as is. Otherwise, for example, a margin of
                                // 20pt with text-indent -10pt becomes 10pt.
                                if (marginLeft.Unit != SizeUnit.moji && textIndent != null)
                                    marginLeft += textIndent;
                            }
                            if (curLineAttr.MarginLeft != null) {
                                // Only Star values are compared, not units. An equal Star is
                                // skipped unless compelIndent is set.
                                if (compelIndent || curLineAttr.MarginLeft.Star - marginLeft.Star != 0) {
                                    lattr.MarginLeft = marginLeft;
                                    ret = true;
                                }
                            }
                            else {
                                lattr.MarginLeft = marginLeft;
                                ret = true;
                            }
                        }
                    }
                    else {
                        // 左マージン
                        if (tFunctionSetting.Margin && marginLeft != null) {
                            // Without any indent, the left margin follows the same
                            // write-if-different-or-forced rule.
                            if (curLineAttr.MarginLeft != null) {
                                if (compelIndent || curLineAttr.MarginLeft.Star - marginLeft.Star != 0) {
                                    lattr.MarginLeft = marginLeft;
                                    ret = true;
                                }
                            }
                            else {
                                lattr.MarginLeft = marginLeft;
                                ret = true;
                            }
                        }
                    }
                }
                // The right margin depends only on the Margin setting. It has no inherited
                // fallback and no comparison with the base, so any value found is written.
                if (tFunctionSetting.Margin) {
                    // 右マージン
                    string strMarginRight = "";
                    if (styleAttrs.ContainsKey("mso-para-margin-right")) {
                        strMarginRight = styleAttrs["mso-para-margin-right"];
                    }
                    if (string.IsNullOrEmpty(strMarginRight)) {
                        if (styleAttrs.ContainsKey("margin-right")) {
                            strMarginRight = styleAttrs["margin-right"];
                        }
                        else if (styleAttrs.ContainsKey("margin")) {
                            strMarginRight = styleAttrs["margin"];
                        }
                    }
                    if (!string.IsNullOrEmpty(strMarginRight)) {
                        if (strMarginRight.EndsWith("%") || strMarginRight.EndsWith("gd")) {
                            // lattr.FontSize equals the base font size here because it was copied
                            // before this call.
                            RefSize refSize = new RefSize(lattr.FontSize);
                            lattr.MarginRight = new LenSize(strMarginRight, refSize);
                        }
                        else {
                            lattr.MarginRight = new LenSize(strMarginRight);
                        }
                        ret = true;
                    }
                }
            }
            catch {
            }
            // After a swallowed exception, ret still reports the items set before the failure.
            return ret;
        }
        #endregion
        #endregion

        #region プロパティ
        /// <summary>
        /// スタイル管理情報クラス
        /// </summary>
        public B2StyleManager StyleManage {
            get { return _styleManage; }
            // The manager is read on every paragraph with a style name.
            set { _styleManage = value; }
        }
        /// <summary>
        /// 名前空間管理クラス
        /// </summary>
        public System.Xml.XmlNamespaceManager NsManager {
            get { return _nsManager; }
            set { _nsManager = value; }
        }
        /// <summary>
        /// コンバート設定管理クラス
        /// </summary>
		public ConvertSetting Setting {
			get { return _setting; }
			// Replacing the settings changes which items are emitted and the unit used for output
			// lengths.
			set { _setting = value; }
		}
        #endregion
    }
}
