/*
 * Tests the tool that sets accent amounts. MathConvThread reads each UTF-16 text and writes UpNum
 * and ShiftNum into the two numbers of unescaped \_ac and \_acu commands. It saves the result as
 * name_k.txt, either in OutDirectory or beside the source. Run drives the thread through
 * TestUtil.Run with a FormProgress, so each test gets null on success or the reported error
 * message.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using B2MathTextConverter;
using B2MathTextConverter.Forms;
using B2MathTextConverter.Setting;
using Xunit;

namespace B2WordIn.Tests
{
    public class MathTextConverterTests
    {
        static string Run(List<string> files, ConvertSetting setting)
        {
            var form = new FormProgress();
            // The end and error handlers are attached in the wire step, before TestUtil.Run starts
            // the thread, so an early report is not missed.
            return TestUtil.Run(form, (end, fail) => { form.ProcessingEnd += (s, e) => end(); form.ReportingError += (s, e) => fail(e.Message); },
                new MathConvThread(form, files, setting).Execute);
        }

        static string WriteText(string dir, string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text, Encoding.Unicode);
            return path;
        }

        [Fact]
        public void ExecuteSetsAccentAmountsInEachText()
        {
            string dir = TestUtil.NewDir(), outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);
            var files = new List<string> {
                WriteText(dir, "a.txt", "<\"本文\">式\\_mri0078\\_ac(0,0){\\_mri0078}{\\_mri005E}。\r\n"),
                WriteText(dir, "b.txt", "<\"本文\">\\_acu(0,0){\\_mri0079}{\\_mri005F}\r\n<\"本文\">\\_ac(0,0){\\_mri007A}{\\_mri02D9}\r\n"),
                WriteText(dir, "c.txt", "<\"本文\">アクセントなし \\<J\\>\r\n"),
            };

            // c.txt holds no accent command yet still gets a c_k.txt, identical byte for byte.
            Assert.Null(Run(files, new ConvertSetting { OutDirectory = outDir, UpNum = 150, ShiftNum = -20 }));

            Assert.Equal("<\"本文\">式\\_mri0078\\_ac(150,-20){\\_mri0078}{\\_mri005E}。\r\n",
                File.ReadAllText(Path.Combine(outDir, "a_k.txt"), Encoding.Unicode));
            Assert.Equal("<\"本文\">\\_acu(150,-20){\\_mri0079}{\\_mri005F}\r\n<\"本文\">\\_ac(150,-20){\\_mri007A}{\\_mri02D9}\r\n",
                File.ReadAllText(Path.Combine(outDir, "b_k.txt"), Encoding.Unicode));
            Assert.Equal(File.ReadAllBytes(files[2]), File.ReadAllBytes(Path.Combine(outDir, "c_k.txt")));
        }

        /// <summary>
        /// An odd run of backslashes before _ac leaves the command live, and an even run escapes
        /// it. Nested accents are both rewritten. A non-numeric amount, a command without its two
        /// groups and the longer name \_acc are left alone.
        /// </summary>
        [Theory]
        [InlineData(@"\_ac(0,0){\_ac(0,0){x}{y}}{z}", @"\_ac(5,-7){\_ac(5,-7){x}{y}}{z}")]
        [InlineData(@"\\_ac(0,0){x}{y}", @"\\_ac(0,0){x}{y}")]
        [InlineData(@"\\\_ac(0,0){x}{y}", @"\\\_ac(5,-7){x}{y}")]
        [InlineData(@"\_ac(a,0){x}{y} \_ac(0,0) \_acc(0,0){x}", @"\_ac(a,0){x}{y} \_ac(0,0) \_acc(0,0){x}")]
        public void AccentAmountsReplaceOnlyUnescapedCommands(string text, string expected)
        {
            Assert.Equal(expected, MathConvThread.ReplaceAccentParameter(text, 5, -7));
        }

        [Fact]
        public void ExecuteWritesBesideSourceOrReportsMissingFolder()
        {
            string dir = TestUtil.NewDir();
            var files = new List<string> { WriteText(dir, "a.txt", "\\_ac(0,0){x}{y}") };

            // With SaveIdenticalSource on, a_k.txt is written beside the source, with 1 and 2 in
            // place of 0,0.
            Assert.Null(Run(files, new ConvertSetting { SaveIdenticalSource = true, OutDirectory = "", UpNum = 1, ShiftNum = 2 }));
            Assert.Equal("\\_ac(1,2){x}{y}", File.ReadAllText(Path.Combine(dir, "a_k.txt"), Encoding.Unicode));

            string missing = Path.Combine(dir, "missing");
            // A missing output folder is reported as an error and is not created.
            Assert.NotNull(Run(files, new ConvertSetting { OutDirectory = missing }));
            Assert.False(Directory.Exists(missing));
        }
    }
}
