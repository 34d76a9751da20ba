/*
 * Builds small .docx files from raw WordprocessingML with the Open XML SDK, runs the WordProcTool
 * conversion over them and inspects the "_k" copies it writes. Run connects a progress window's
 * end and error events to TestUtil.Run and hands it the conversion thread's Execute; the tests
 * expect null on success and the error text on failure. Helpers compose paragraph XML from plain
 * runs, field codes, floating canvases, groups, text-box shapes and an absolutely positioned
 * equation, and Sources places them in two documents. The tests cover all options on, all options
 * off, ruby field-code correction, list reordering in the main window, and output that cannot be
 * written.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using WordProcTool;
using WordProcTool.Forms;
using WordProcTool.Setting;
using Xunit;

namespace B2WordIn.Tests
{
    public class WordProcToolTests
    {
        /// <summary>
        /// A ruby field: raised text overlaid on its base with \o\ad, with no \* jc alignment
        /// switch.
        /// </summary>
        const string Ruby = @" EQ \o\ad(\s\up 9(かん),漢) ";

        static string Run(List<string> files, ConvertSetting setting)
        {
            var form = new FormProgress();
            // The end and fail callbacks are attached to the window's events before Execute is
            // handed over, so neither outcome is missed.
            return TestUtil.Run(form, (end, fail) => { form.ProcessingEnd += (s, e) => end(); form.ReportingError += (s, e) => fail(e.Message); },
                new WordConvThread(form, files, setting).Execute);
        }

        static string Docx(string dir, string name, params string[] paragraphs)
        {
            string path = Path.Combine(dir, name);
            // The main part is written directly as XML. Disposing the writer and then the document
            // saves the package.
            using (var doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            using (var w = new StreamWriter(doc.AddMainDocumentPart().GetStream(FileMode.Create)))
            {
                w.Write("<w:document xmlns:w='http://schemas.openxmlformats.org/wordprocessingml/2006/main'"
                    + " xmlns:wp='http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing'"
                    + " xmlns:a='http://schemas.openxmlformats.org/drawingml/2006/main'"
                    + " xmlns:wpc='http://schemas.microsoft.com/office/word/2010/wordprocessingCanvas'"
                    + " xmlns:wpg='http://schemas.microsoft.com/office/word/2010/wordprocessingGroup'"
                    + " xmlns:wps='http://schemas.microsoft.com/office/word/2010/wordprocessingShape'"
                    + " xmlns:v='urn:schemas-microsoft-com:vml' xmlns:o='urn:schemas-microsoft-com:office:office'><w:body>"
                    + string.Concat(paragraphs.Select(p => "<w:p>" + p + "</w:p>")) + "</w:body></w:document>");
            }
            return path;
        }

        static string Text(string t) { return "<w:r><w:t>" + t + "</w:t></w:r>"; }

        static string Field(string code)
        {
            // The field is begin, code, separate, a result run with one base character, end. The
            // paragraph text is therefore the code followed by that character.
            return "<w:r><w:fldChar w:fldCharType='begin'/></w:r><w:r><w:instrText xml:space='preserve'>" + code
                + "</w:instrText></w:r><w:r><w:fldChar w:fldCharType='separate'/></w:r>" + Text("漢") + "<w:r><w:fldChar w:fldCharType='end'/></w:r>";
        }

        // A floating DrawingML object (wp:anchor) holding one canvas, group or shape.
        static string Floating(int id, string kind, string content)
        {
            // The id is used as both relativeHeight and docPr id. The graphicData uri ends with
            // the kind, so "Canvas" gives ...wordprocessingCanvas.
            return "<w:r><w:drawing><wp:anchor distT='0' distB='0' distL='0' distR='0' simplePos='0' relativeHeight='" + id + "' behindDoc='0' locked='0' layoutInCell='1' allowOverlap='1'>"
                + "<wp:simplePos x='0' y='0'/><wp:positionH relativeFrom='column'><wp:posOffset>0</wp:posOffset></wp:positionH>"
                + "<wp:positionV relativeFrom='paragraph'><wp:posOffset>0</wp:posOffset></wp:positionV><wp:extent cx='914400' cy='457200'/><wp:wrapNone/>"
                + "<wp:docPr id='" + id + "' name='" + kind + id + "'/><a:graphic><a:graphicData uri='http://schemas.microsoft.com/office/word/2010/wordprocessing" + kind + "'>"
                + content + "</a:graphicData></a:graphic></wp:anchor></w:drawing></w:r>";
        }

        static string Shape(int id, string text = null, int x = 0)
        {
            // A shape given text gets a text box holding one paragraph; without text it has no
            // txbx.
            return "<wps:wsp><wps:cNvPr id='" + id + "' name='Shape" + id + "'/><wps:cNvSpPr/><wps:spPr>" + Xfrm("", x) + "<a:prstGeom prst='rect'><a:avLst/></a:prstGeom></wps:spPr>"
                + (text == null ? "" : "<wps:txbx><w:txbxContent><w:p>" + Text(text) + "</w:p></w:txbxContent></wps:txbx>") + "<wps:bodyPr/></wps:wsp>";
        }

        static string Xfrm(string child, int x)
        {
            // x becomes the horizontal offset of the frame; the vertical offset and the size are
            // fixed.
            return "<a:xfrm><a:off x='" + x + "' y='0'/><a:ext cx='914400' cy='457200'/>" + child + "</a:xfrm>";
        }

        // A group (wpg:wgp) or a group inside it (wpg:grpSp).
        static string Group(string tag, string members, int x = 0)
        {
            // The child offset is 0 and the child extent equals the group's extent, so members map
            // one to one into the group's space, shifted by x.
            return "<wpg:" + tag + "><wpg:cNvGrpSpPr/><wpg:grpSpPr>" + Xfrm("<a:chOff x='0' y='0'/><a:chExt cx='914400' cy='457200'/>", x)
                + "</wpg:grpSpPr>" + members + "</wpg:" + tag + ">";
        }

        // A floating (position:absolute) equation object.
        static string Equation()
        {
            // The absolute position in the VML style makes the equation floating; the inline
            // conversion is expected to remove that position.
            return "<w:r><w:object w:dxaOrig='400' w:dyaOrig='300'><v:shape id='_x0000_s1026' style='position:absolute;margin-left:10pt;width:20pt;height:15pt;z-index:1'/>"
                + "<o:OLEObject Type='Embed' ProgID='Equation.3' ShapeID='_x0000_s1026' DrawAspect='Content' ObjectID='_1'/></w:object></w:r>";
        }

        // Two documents holding every kind of object the options work on.
        static List<string> Sources(string dir)
        {
            return new List<string> {
                Docx(dir, "a.docx", Text("ルビ") + Field(Ruby), "", "", "", Text("前"),
                    Floating(1, "Canvas", "<wpc:wpc><wpc:bg/><wpc:whole/>" + Shape(2) + "</wpc:wpc>"),
                    Text("組") + Floating(3, "Group", Group("wgp", Shape(4) + Group("grpSp", Shape(5, null, 500000) + Shape(6), 1000000))), Text("終")),
                Docx(dir, "b.docx", Text("前"), Text("本") + Floating(7, "Shape", Shape(7, "箱の文")), Text("式") + Equation(), "", "", Text("終")),
            };
        }

        static W.Body Body(WordprocessingDocument doc) { return doc.MainDocumentPart.Document.Body; }

        /// <summary>
        /// The count matches on local name only, so the namespace prefix does not matter.
        /// </summary>
        static int Count(W.Body body, string localName) { return body.Descendants().Count(e => e.LocalName == localName); }

        static string[] Paragraphs(W.Body body) { return body.Elements<W.Paragraph>().Select(p => p.InnerText).ToArray(); }

        /// <summary>
        /// Only top-level paragraphs with no child elements count as empty.
        /// </summary>
        static int Empty(W.Body body) { return body.Elements<W.Paragraph>().Count(p => !p.HasChildren); }

        static ConvertSetting Options(string outDir, bool all)
        {
            return new ConvertSetting {
                OutDirectory = outDir, IsCorrectRubyFieldCode = all, IsDeleteDrawCanvas = all, IsReleaseGroup = all,
                IsMoveTextBox = all, IsConvertToInlineShape = all, IsDeleteEmptyParagraph = true, IsOpenWordDoc = all,
            };
        }

        [Fact]
        public void ExecuteWritesProcessedCopies()
        {
            string dir = TestUtil.NewDir(), outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);

            // Each output is written to OutDirectory under its source name with "_k" appended.
            Assert.Null(Run(Sources(dir), Options(outDir, true)));

            using (var doc = WordprocessingDocument.Open(Path.Combine(outDir, "a_k.docx"), false))
            {
                W.Body body = Body(doc);
                // The ruby field gains the \* jc0 switch right after EQ.
                Assert.Contains(@"ルビ EQ \* jc0 \o\ad(\s\up 9(かん),漢) 漢", body.InnerText);
                Assert.Equal(0, Count(body, "wpc"));
                Assert.Equal(0, Count(body, "wgp"));
                // Four shapes remain with no canvas or group around them: shape 2 from the canvas
                // and shapes 4, 5 and 6 from the groups.
                Assert.Equal(4, Count(body, "wsp"));
                // the inner group's members keep its offset
                Assert.Equal(new[] { "0", "0", "1500000", "1000000" }, body.Descendants<DocumentFormat.OpenXml.Drawing.Wordprocessing.HorizontalPosition>().Select(h => h.InnerText));
                // Of the three empty paragraphs in a.docx, one remains.
                Assert.Equal(1, Empty(body));
            }
            using (var doc = WordprocessingDocument.Open(Path.Combine(outDir, "b_k.docx"), false))
            {
                W.Body body = Body(doc);
                // The text box's paragraph is moved out ahead of the paragraph that held the
                // shape, and one of b.docx's two empty paragraphs is kept.
                Assert.Equal(new[] { "前", "箱の文", "本", "式", "", "終" }, Paragraphs(body));
                Assert.Equal(0, Count(body, "txbxContent"));
                // The equation stays an OLE object; only its absolute positioning is gone.
                Assert.Equal(1, Count(body, "OLEObject"));
                Assert.DoesNotContain("position:absolute", body.OuterXml);
            }
        }
    
        [Fact]
        public void OptionsOffLeaveObjectsAndEmptyParagraphsBesideTheSource()
        {
            string dir = TestUtil.NewDir();
            // With an empty OutDirectory and SaveIdenticalWord set, the copies are written beside
            // their sources in dir.
            ConvertSetting setting = Options("", false);
            setting.SaveIdenticalWord = true;

            Assert.Null(Run(Sources(dir), setting));

            using (var doc = WordprocessingDocument.Open(Path.Combine(dir, "a_k.docx"), false))
            {
                W.Body body = Body(doc);
                // With correction off, the field code is left exactly as written.
                Assert.Contains("ルビ" + Ruby + "漢", body.InnerText);
                Assert.Equal(1, Count(body, "wpc"));
                Assert.Equal(1, Count(body, "wgp"));
                // 空段落の削除は行内変換と一緒にだけ行う
                Assert.Equal(3, Empty(body));
            }
            using (var doc = WordprocessingDocument.Open(Path.Combine(dir, "b_k.docx"), false))
            {
                W.Body body = Body(doc);
                Assert.Equal(1, Count(body, "txbxContent"));
                // With inline conversion off, the equation keeps its absolute position.
                Assert.Contains("position:absolute", body.OuterXml);
            }
        }

        [Fact]
        public void RubyGetsLeftAlignmentOnlyWhenRaisedTextOverlaysWithoutAlignment()
        {
            string dir = TestUtil.NewDir();
            // The cases are: the plain ruby field, a lower-case eq overlay, a field that already
            // has jc2, raised text with no overlay, and an escaped backslash before s.
            string[] codes = {
                Ruby,
                @" eq \o(\s\do2(．),←) ",
                @" EQ \* jc2 \o\ad(\s\up 9(かん),漢) ",
                @" EQ \s\up 9(かん) ",
                @" EQ \o\ad(\\s\up 9(かん),漢) ",
            };
            var files = new List<string> { Docx(dir, "r.docx", codes.Select(Field).ToArray()) };
            // WordConverter is driven directly here, with no progress window or thread.
            new WordConverter(files) { Setting = new ConvertSetting { OutDirectory = dir, IsCorrectRubyFieldCode = true } }.Convert();

            using (var doc = WordprocessingDocument.Open(Path.Combine(dir, "r_k.docx"), false))
            {
                // Only the first two codes gain jc0, and the lower-case eq keeps its case; the
                // other three are left exactly as written.
                Assert.Equal(new[] {
                    @" EQ \* jc0 \o\ad(\s\up 9(かん),漢) 漢",
                    @" eq \* jc0 \o(\s\do2(．),←) 漢",
                    codes[2] + "漢", codes[3] + "漢", codes[4] + "漢",
                }, Paragraphs(Body(doc)));
            }
        }

        // The window's move up/down handlers keep every file, in the new order.
        [Fact]
        public void ListMovesTheSelectedRows()
        {
            TestUtil.MovesRows(TestUtil.BehindLicenceCheck<FormMain>(), "button_UpCnvWord_Click", "button_DownCnvWord_Click");
        }

        // Linux deletes a file that another program holds open, so the output is made immutable instead.
        static void Lock(string path, bool on)
        {
            // chattr +i sets the immutable attribute, and -i clears it. The exit code is checked
            // so that a failed lock fails the test instead of passing silently.
            using (var p = Process.Start(new ProcessStartInfo("chattr", (on ? "+i " : "-i ") + path) { UseShellExecute = false }))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        [Fact]
        public void OutputThatCannotBeReplacedFailsWithItsMessage()
        {
            string dir = TestUtil.NewDir();
            var files = new List<string> { Docx(dir, "a.docx", Text("本文")) };
            string output = Path.Combine(dir, "a_k.docx");
            // An existing empty output file is made immutable, so the converter cannot replace it.
            File.WriteAllText(output, "");

            Lock(output, true);
            try
            {
                // The expected text is the in-use message, with a CRLF between its two sentences.
                Assert.Equal("ファイルが使用中のため、上書きできません。\r\nファイルを閉じてから再度変換を実行してください。",
                    Run(files, new ConvertSetting { SaveIdenticalWord = true }));
            }
            finally
            {
                // The lock is removed in finally so the file can still be deleted even when the
                // assertion fails.
                Lock(output, false);
            }

            // a file Word cannot open fails with Word's own message
            File.WriteAllText(Path.Combine(dir, "b.docx"), "");
            Assert.StartsWith("Word cannot open this file: b.docx", Run(new List<string> { Path.Combine(dir, "b.docx") }, new ConvertSetting { SaveIdenticalWord = true }));
        }
    }
}
