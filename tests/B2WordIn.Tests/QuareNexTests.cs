/*
 * Checks the converter that turns a Shift_JIS Word HTML page into an XML document, both as a
 * command through the assembly's entry point and as an object used directly. The sample page holds
 * Word HTML that is not well-formed XML: unquoted attributes, an hr with no end tag, a style block
 * inside a comment, character references, and a comment with a bare '&'.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

namespace B2WordIn.Tests
{
    public class QuareNexTests
    {
        /// <summary>
        /// The sample is Word's HTML, with CRLF line ends and a Shift_JIS charset meta tag that
        /// matches the encoding used when it is written to disk.
        /// </summary>
        internal const string WordHtml =
            "<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns=\"http://www.w3.org/TR/REC-html40\">\r\n" +
            "<head>\r\n<meta http-equiv=Content-Type content=\"text/html; charset=shift_jis\">\r\n" +
            "<style>\r\n<!--\r\n /* Style Definitions */\r\n p.MsoNormal\r\n\t{margin:0mm;\r\n\tfont-size:10.5pt;}\r\n-->\r\n</style>\r\n</head>\r\n" +
            "<body lang=JA>\r\n<div class=WordSection1>\r\n<p class=MsoNormal>本文&amp;<b>太字</b></p>\r\n<hr size=2 width=\"100%\" align=center>\r\n" +
            "<table class=MsoTableGrid border=1><tr><td width=100><p class=MsoNormal>セル</p></td></tr></table>\r\n" +
            "<p class=MsoNormal title=\"&#34;\">&#60;&#38;</p>\r\n<!-- R&D -->\r\n" +
            "</div>\r\n</body>\r\n</html>\r\n";

        static int RunCommand(params string[] args)
        {
            // Main takes the string array as its single argument, so the array is wrapped in
            // object[]. It returns an int: 0 on success and -1 for a missing input file.
            return (int)typeof(QuareNex.WordToXMLConverter).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void CommandConvertsWordHtmlIntoXml()
        {
            string dir = TestUtil.NewDir();
            string htm = Path.Combine(dir, "page.htm"), xml = Path.Combine(dir, "page.xml");
            File.WriteAllText(htm, WordHtml, Encoding.GetEncoding("Shift_JIS"));

            Assert.Equal(0, RunCommand(htm, xml));
            var doc = new XmlDocument();
            doc.Load(xml);
            // InnerText joins the decoded &amp; with the bold run's text, so the inline markup is
            // kept as nested elements.
            Assert.Equal("本文&太字", doc.SelectSingleNode("//body//p").InnerText);
            Assert.Equal("セル", doc.SelectSingleNode("//table//td/p").InnerText);
            // The table stays a child of the div instead of being moved elsewhere.
            Assert.Equal("div", doc.SelectSingleNode("//table").ParentNode.Name);
            // The style rules inside the HTML comment must survive into the XML style element.
            Assert.Contains("Style Definitions", doc.SelectSingleNode("//style").InnerXml);
            // numeric references to XML's special characters stay escaped; a '&' with no ';' after it is kept
            Assert.Equal("<&", doc.SelectNodes("//body//p")[2].InnerText);
            Assert.Equal("\"", doc.SelectNodes("//body//p")[2].Attributes["title"].Value);
            Assert.Equal(" R&D ", doc.SelectSingleNode("//body/div/comment()").Value);
        }

        [Fact]
        public void ParseErrorIsReportedOnEveryCall()
        {
            string htm = Path.Combine(TestUtil.NewDir(), "page.htm");
            // Replacing "&amp;" with "& " leaves a bare ampersand followed by a space in body
            // text, which the converter rejects.
            File.WriteAllText(htm, WordHtml.Replace("本文&amp;", "本文& "), Encoding.GetEncoding("Shift_JIS"));
            var converter = new QuareNex.WordToXMLConverter(htm);
            Assert.Throws<QuareNex.Exception.ConversionException>(() => converter.GetXmlDocument());
            // The same converter must throw again on a second call, not return a result left over
            // from the first attempt.
            Assert.Throws<QuareNex.Exception.ConversionException>(() => converter.GetXmlDocument());
        }

        [Fact]
        public void CommandFailsOnMissingFile()
        {
            string dir = TestUtil.NewDir();
            // A missing input file gives exit code -1, not an exception from the entry point.
            Assert.Equal(-1, RunCommand(Path.Combine(dir, "none.htm"), Path.Combine(dir, "none.xml")));
        }
    }
}
