/*
 * Feeds StyleXmlCreator.CreateStyleDocument a saved-HTML head whose style comment holds paragraph,
 * heading, character, table and page rules, then reads the resulting style XML by styleID with
 * XPath. Kind returns a style's kind attribute, and Val returns the val attribute of one of its
 * items. A missing node makes Value throw, which fails the test.
 */
using System.Text;
using System.Xml;
using CaldaRa.B2.Utils;
using CaldaRa.Xml;
using Xunit;

namespace B2WordIn.Tests
{
    public class StyleXmlCreatorTests
    {
        [Fact]
        public void StyleBlocksGetKindsAndBuiltInNames()
        {
            var html = new XmlDocument();
            html.LoadXml("<html><head><style><!--\r\n/* Style Definitions */\r\n"
                + " p.MsoNormal, li.MsoNormal, div.MsoNormal\r\n\t{mso-style-parent:\"\";\r\n\tfont-size:10.5pt;\r\n\tfont-family:\"ＭＳ 明朝\",serif;}\r\n"
                + "h1\r\n\t{mso-style-next:標準;\r\n\tfont-size:12.0pt;}\r\n"
                + "p.a, li.a, div.a\r\n\t{mso-style-name:\"本文 見出し下\";\r\n\tmso-style-parent:\"見出し 1\";}\r\n"
                + "a:link, span.MsoHyperlink\r\n\t{color:blue;}\r\n"
                + "table.MsoNormalTable\r\n\t{mso-style-parent:\"\";}\r\n"
                + "/* Page Definitions */\r\n@page WordSection1\r\n\t{size:595.3pt 841.9pt;}\r\n"
                + "div.WordSection1\r\n\t{page:WordSection1;}\r\n-->\r\n</style></head><body /></html>");

            // The selector's class, or the tag for h1, becomes the styleID, and a group such as p,
            // li and div gives one style.
            XmlDocument doc = new StyleXmlCreator().CreateStyleDocument(html, Encoding.UTF8, "test.docx");

            Assert.Equal("ParagraphStyle", Kind(doc, "MsoNormal"));
            Assert.Equal("標準", Val(doc, "MsoNormal", "mso-style-name"));
            // Only the value's leading quote is dropped; the closing quote and serif stay.
            Assert.Equal("ＭＳ 明朝\",serif", Val(doc, "MsoNormal", "font-family"));
            Assert.Equal("フォント", doc.SelectSingleNode("//style[@styleID='MsoNormal']/font-family/@note").Value);
            Assert.Equal("HeadingStyle", Kind(doc, "h1"));
            // Compared with FixIllegalName's own output, so the test follows whatever that
            // function does with the space.
            Assert.Equal(B2ConvertUtil.FixIllegalName("見出し 1", "＿"), Val(doc, "h1", "mso-style-name"));
            Assert.Equal("HeadingStyle", Kind(doc, "a"));   // based on a heading
            Assert.Equal("CharacterStyle", Kind(doc, "MsoHyperlink"));
            Assert.Equal("ハイパーリンク", Val(doc, "MsoHyperlink", "mso-style-name"));
            // table.MsoNormalTable is classed ListStyle; the @page rule gives PageSetting and
            // keeps its size as written.
            Assert.Equal("ListStyle", Kind(doc, "MsoNormalTable"));
            Assert.Equal("PageSetting", Kind(doc, "WordSection1"));
            Assert.Equal("595.3pt 841.9pt", Val(doc, "WordSection1", "size"));
        }

        static string Kind(XmlDocument doc, string id)
        {
            return doc.SelectSingleNode("//style[@styleID='" + id + "']/@kind").Value;
        }

        static string Val(XmlDocument doc, string id, string item)
        {
            return doc.SelectSingleNode("//style[@styleID='" + id + "']/" + item + "/@val").Value;
        }
    }
}
