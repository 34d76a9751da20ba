using System.IO;
using System.Text;
using System.Xml;
using CaldaRa.B2;
using CaldaRa.B2.Data;
using CaldaRa.Font;
using CaldaRa.Setting;
using CaldaRa.Xml;
using QuareNex;
using QuareNex.Enum;
using Xunit;
using LenSize = CaldaRa.LenSize;
using RefSize = CaldaRa.RefSize;

namespace B2WordIn.Tests
{
    public class B2StyleTests
    {
        const string WordHtml =
            "<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns=\"http://www.w3.org/TR/REC-html40\">\r\n" +
            "<head>\r\n<meta http-equiv=Content-Type content=\"text/html; charset=shift_jis\">\r\n<style>\r\n<!--\r\n" +
            " /* Style Definitions */\r\n" +
            " p.a, li.a, div.a\r\n\t{mso-style-name:本文段落;\r\n\tmargin:0mm;\r\n\ttext-align:center;\r\n\tfont-size:12.0pt;\r\n\tmso-fareast-font-family:\"ＭＳ ゴシック\";}\r\n" +
            " span.b\r\n\t{mso-style-name:強調文字;\r\n\tfont-weight:bold;}\r\n" +
            "-->\r\n</style>\r\n</head>\r\n<body lang=JA>\r\n<div class=WordSection1>\r\n" +
            "<p class=a style='text-align:left'>本文<span style='font-family:\"ＭＳ 明朝\"'>明朝</span></p>\r\n" +
            "<table class=MsoTableGrid border=1 cellspacing=0 cellpadding=0>\r\n" +
            " <tr><td width=200 valign=top style='width:150.0pt;border:solid windowtext 1.0pt'><p class=a>左</p></td>\r\n" +
            "  <td><p class=a>右</p></td></tr>\r\n</table>\r\n</div>\r\n</body>\r\n</html>\r\n";

        // The steps WordConverter.CreateB2Style runs, from a page read by QuareNex.
        [Fact]
        public void WordPageGivesParagraphCharacterAndTableStyles()
        {
            string dir = TestUtil.NewDir();
            string htm = Path.Combine(dir, "page.htm"), sty = Path.Combine(dir, "page.sty");
            File.WriteAllText(htm, WordHtml, Encoding.GetEncoding("Shift_JIS"));
            var reader = new WordToXMLConverter(htm);
            reader.OutFileName = "";
            reader.OfficeCommentMode = OutCommentMode.TOLI;
            XmlDocument conv = reader.GetXmlDocument();
            // WordXmlProcessor.ReplaceStyleID names the paragraphs' B2 styles before this job
            foreach (XmlElement p in conv.SelectNodes("//p[@class='a']"))
                p.SetAttribute("pa_class", "本文段落");

            var setting = new ConvertSetting();
            setting.InitAll();
            // usage flags come from WordXmlProcessor, which is not part of this job
            setting.OptionSetting.StyleSetting.ImportUnuseParaStyle = true;
            setting.OptionSetting.StyleSetting.ImportUnuseCharStyle = true;
            var fonts = new FontInfoMan();
            fonts.CreateFontList();
            var sc = new B2StyleConverter();
            sc.FontInfo = fonts;
            sc.Setting = setting;
            sc.TextBoxStyleName = "Wordテキストボックス";
            sc.CommentStyleName = "Wordコメント";
            sc.ListStyleNameManager.ListStartID = setting.OptionSetting.ListSetting.ListStartID;
            sc.StyleDoc = new StyleXmlCreator().CreateStyleDocument(conv, Encoding.Unicode, "page.doc");
            sc.CreateStyleManage();
            sc.AddDisOutputParaStyleAttrNode(conv);
            sc.CreateTextBoxNode(conv);
            sc.RemoveNestedParaNode(conv);
            sc.CreateUserCharStyle(conv);
            sc.CreateUserListStyle(conv);
            sc.CreateLineAttrCommand(conv);
            sc.CreateItemMacro(conv);
            sc.CreateFillMacro(conv);
            sc.CreateTextBoxStyle(conv);
            sc.SetNonOutputStyle(null);
            sc.AllResetWordFont();
            sc.ConvertUnitAllStyle();
            sc.DeleteStyleAttrNodeValue(conv);
            sc.OutputAllStyle(sty);

            string text = File.ReadAllText(sty, Encoding.Unicode);
            Assert.Contains("P 本文段落 {\r\nREF=標準\r\nNEXT=標準\r\nCHAR = {\r\nf=\"ＭＳ ゴシック\"\r\ns=12pt\r\n}\r\nLINE = {\r\nal=center\r\n}\r\n}\r\n", text);
            Assert.Contains("STYLE 強調文字 {\r\nCHAR = {\r\nb=bold\r\n}\r\n}\r\n", text);
            // the table and its second cell have no style: full print width, shared out evenly
            Assert.Contains("TS 表AA_開始 {\r\nREF=標準\r\nNEXT=標準\r\nwid=425.25pt\r\ncols=212.6pt,212.6pt\r\n", text);
            Assert.Contains("TL 表AA_行 {\r\n", text);
            Assert.Contains("TK 表AA_こま01 {\r\nREF=標準\r\nNEXT=標準\r\nCHAR = {\r\nf=\"ＭＳ ゴシック\"\r\ns=12pt\r\n}\r\n"
                + "LINE = {\r\nal=center\r\n}\r\ncspan=1\r\nrspan=1\r\nwid=212.6pt\r\nvalign=top\r\nline=\"実線\",1pt,\"ブラック\"\r\n", text);
            Assert.Contains("TK 表AA_こま02 {\r\n", text);
            // the paragraph's own alignment and the span's font become inline commands
            Assert.Equal("<L al=left>", conv.SelectSingleNode("//p[@b2_style]").Attributes["b2_style"].Value);
            Assert.Contains("<![CDATA[<J f=\"ＭＳ 明朝\">]]><span", conv.OuterXml);
        }

        [Fact]
        public void CharAttrMargeKeepsOnlyWhatDiffersAndEqualsByValue()
        {
            var para = new B2CharAttr { FontName = "ＭＳ ゴシック", FontSize = new LenSize("10.5pt") };
            var span = new B2CharAttr { FontName = "ＭＳ ゴシック", FontSize = new LenSize("10.5pt"), FontWeight = "bold" };
            Assert.True(span.Marge(para));
            Assert.Equal("<J b=bold>", span.ToB2CmdString());

            var same = (B2CharAttr)para.Clone();
            Assert.True(same == para);
            same.FontSize.SetSizeValue("12pt");
            Assert.Equal(new LenSize("10.5pt"), para.FontSize);
            Assert.False(same.Marge(new B2CharAttr { FontSize = new LenSize("12pt"), FontName = "ＭＳ ゴシック" }));
            Assert.Equal("", same.ToB2CmdString());

            // null and "" and a size of 0 are all "not set"; sizes compare by length, not by unit
            Assert.True(new B2CharAttr { FontName = null, FontSize = new LenSize("10pt") }
                     == new B2CharAttr { FontName = "", FontSize = new LenSize("3.514mm"), CharInterval = new LenSize() });
            Assert.True(new B2CharAttr { FontColor = "ブラック" }.Marge(null));
        }

        [Fact]
        public void LineAttrMargeKeepsIndentResets()
        {
            var refSize = new RefSize(new LenSize("10pt"));
            var style = new B2LineAttr { TextAlign = "left", CharIndent = new LenSize("-2gd", refSize) };
            var para = new B2LineAttr { TextAlign = "left", CharIndent = new LenSize("1gd", refSize), ResetMinusCharIndent = true };
            Assert.True(para.Marge(style));
            Assert.Equal("<L ind=1moji hang=0>", para.ToB2CmdString());

            var onlyReset = new B2LineAttr { TextAlign = "left", ResetPlusCharIndent = true };
            Assert.True(onlyReset.Marge(new B2LineAttr { TextAlign = "left" }));
            Assert.Equal("<L ind=0>", onlyReset.ToB2CmdString());

            var nothing = new B2LineAttr { MarginLeft = new LenSize("10pt") };
            Assert.False(nothing.Marge(new B2LineAttr { MarginLeft = new LenSize("10pt") }));
            Assert.Equal("", nothing.ToB2String());
            Assert.Equal("LINE = {\r\nal=left\r\nhang=2moji\r\n}\r\n", style.ToB2String());
        }
    }
}
