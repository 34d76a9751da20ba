/*
 * Unit tests for WordXmlProcessor that run small hand-built HTML documents and style lists through
 * its steps and check the resulting attributes and markup. Each test sets up a processor with a
 * ConvertSetting and calls its methods in sequence on the same XmlDocument, so later steps see
 * what earlier ones changed. Results are checked with XPath queries.
 */
using System.Collections.Generic;
using System.Xml;
using CaldaRa.Setting;
using CaldaRa.Xml;
using Xunit;

namespace B2WordIn.Tests
{
    public class WordXmlProcessorTests
    {
        static XmlDocument Xml(string text)
        {
            var doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }

        /// <summary>
        /// Setting is assigned before any processing call because the steps below read options from
        /// it.
        /// </summary>
        static WordXmlProcessor Processor(ConvertSetting setting)
        {
            var proc = new WordXmlProcessor();
            proc.Setting = setting;
            return proc;
        }

        /// <summary>
        /// Builds one style entry: id, kind, an XPath locating the elements that use it, and the
        /// display name ReplaceStyleID writes onto them. The xpath goes in double quotes so it can
        /// hold single-quoted attribute values.
        /// </summary>
        static string Style(string id, string kind, string xpath, string name)
        {
            return "<style styleID='" + id + "' kind='" + kind + "'><element val='p' xpath=\"" + xpath + "\"/>"
                + "<mso-style-name val='" + name + "'/></style>";
        }

        [Fact]
        public void StylesAreFlaggedByUseAndNamedOnTheirElements()
        {
            // Covers a heading element, a classed paragraph with a classed span, and a
            // table-of-contents paragraph; MsoTitle in the style list has no matching element.
            XmlDocument conv = Xml("<html><body><h1>見出し</h1><p class='MsoNormal'>本文<span class='MsoFootnoteReference'>1</span></p>"
                + "<p class='MsoToc1'>目次</p></body></html>");
            XmlDocument style = Xml("<styles>" + Style("h1", "HeadingStyle", "h1", "見出し＿1")
                + Style("MsoNormal", "ParagraphStyle", "p[@class='MsoNormal']", "標準")
                + Style("MsoToc1", "ParagraphStyle", "p[@class='MsoToc1']", "目次＿1")
                + Style("MsoFootnoteReference", "CharacterStyle", "span[@class='MsoFootnoteReference']", "脚注参照")
                + Style("MsoTitle", "ParagraphStyle", "p[@class='MsoTitle']", "表題") + "</styles>");
            var setting = new ConvertSetting();
            // InitAll fills in the option tree, including the FunctionSetting.Contents flag
            // changed later.
            setting.InitAll();
            WordXmlProcessor proc = Processor(setting);

            // A call with no style document must not throw; only the second call marks styles.
            proc.AddStyleUseFlg(conv, null);
            proc.AddStyleUseFlg(conv, style);
            var used = new List<string>();
            foreach (XmlElement s in style.SelectNodes("//style"))
                used.Add(s.GetAttribute("used"));
            // Flags follow the style list order: the four styles with matching elements are "true"
            // and MsoTitle is "false".
            Assert.Equal(new[] { "true", "true", "true", "true", "false" }, used);

            proc.ReplaceStyleID(conv, style);
            // The h1 element is renamed, so the first body paragraph now carries the heading's
            // display name.
            Assert.Null(conv.SelectSingleNode("//h1"));
            Assert.Equal("見出し＿1", conv.SelectSingleNode("//body/p[1]/@pa_class").Value);
            Assert.Equal("標準", conv.SelectSingleNode("//p[@class='MsoNormal']/@pa_class").Value);
            Assert.Equal("脚注参照", conv.SelectSingleNode("//span/@ch_class").Value);
            // a table of contents paragraph is marked as such while contents are made by B2
            Assert.Equal("目次＿1", conv.SelectSingleNode("//p[@class='MsoToc1']/@co_class").Value);
            Assert.Null(conv.SelectSingleNode("//p[@class='MsoToc1']/@pa_class"));
            // With the Contents function off, the same paragraph gets the name as an ordinary
            // paragraph class instead.
            setting.OptionSetting.FunctionSetting.Contents = false;
            proc.ReplaceStyleID(conv, style);
            Assert.Equal("目次＿1", conv.SelectSingleNode("//p[@class='MsoToc1']/@pa_class").Value);
        }

        /// <summary>
        /// A body paragraph linking to footnote ftn1, a table with table, row and cell classes, and
        /// the footnote list holding the note text with one bold word.
        /// </summary>
        const string NoteAndTable =
            "<html><body><div><p pa_class='標準'>本文<a href='#_ftn1' name='_ftnref1'><span>[1]</span></a>続き</p>"
            + "<table tb_class='表AA_開始'><tr tr_class='表AA_行'><td><p pa_class='表AA_こま01'>A1</p></td></tr></table></div>"
            + "<div style='mso-element:footnote-list'><div style='mso-element:footnote' id='ftn1'><p class='MsoFootnoteText'>"
            + "<a href='#_ftnref1' name='_ftn1'><span>[1]</span></a>注の<b>文</b></p></div></div></body></html>";

        [Fact]
        public void FootNotesAndTablesAreTakenOutOrMadeCommands()
        {
            var setting = new ConvertSetting();
            setting.InitAll();
            WordXmlProcessor proc = Processor(setting);

            XmlDocument conv = Xml(NoteAndTable);
            // Each Create call moves its elements out of conv into a new document, as the later
            // null assertions confirm.
            XmlDocument notes = proc.CreateFootNoteXmlDocument(conv, "a.docx");
            XmlDocument lists = proc.CreateListXmlDocument(conv, "a.docx");
            Assert.Equal("[1]注の文", notes.SelectSingleNode("/html/body/p[@class='MsoFootnoteText']").InnerText);
            Assert.Equal("A1", lists.SelectSingleNode("/html/body/table[@tb_class='表AA_開始']").InnerText);
            Assert.Null(conv.SelectSingleNode("//div[@style='mso-element:footnote-list'] | //table"));
            // Once nothing is left to take out, both methods return null.
            Assert.Null(proc.CreateFootNoteXmlDocument(conv, "a.docx"));
            Assert.Null(proc.CreateListXmlDocument(conv, "a.docx"));

            // A fresh copy is needed because the first half removed the footnote list.
            conv = Xml(NoteAndTable);
            proc.ConvertFootNoteCommand(conv);
            // The reference anchor is replaced by the note text between two b2cmd CDATA commands,
            // keeping inline markup such as b and dropping the note's own "[1]" anchor.
            Assert.Equal("本文<b2cmd><![CDATA[<SFX1>]]></b2cmd>注の<b>文</b><b2cmd><![CDATA[</SFX1>]]></b2cmd>続き",
                conv.SelectSingleNode("//p[@pa_class='標準']").InnerXml);
            Assert.Null(conv.SelectSingleNode("//div[@style='mso-element:footnote-list']"));
        }

        [Fact]
        public void TextIsEscapedAndEmptyParagraphClassesAreDropped()
        {
            // The C# literal holds a single backslash, followed by a CDATA section and escaped
            // angle brackets; pa_class is empty and co_class is only whitespace.
            XmlDocument conv = Xml("<html><body><p pa_class='' co_class=' '>a\\b<![CDATA[<M x>]]>&lt;1&gt;</p>"
                + "<p pa_class='標準'>c</p></body></html>");
            // A ConvertSetting without InitAll is enough for these two steps.
            WordXmlProcessor proc = Processor(new ConvertSetting());

            proc.EscapeAllNodeText(conv);
            proc.RemoveEmptyParaClassAttr(conv);
            // The backslash is doubled and each angle bracket from text gets a backslash prefix,
            // while the CDATA section is left as is; both blank class attributes are gone and the
            // non-empty pa_class stays.
            Assert.Equal("<p>a\\\\b<![CDATA[<M x>]]>\\&lt;1\\&gt;</p><p pa_class=\"標準\">c</p>", conv.SelectSingleNode("//body").InnerXml);
        }
    }
}
