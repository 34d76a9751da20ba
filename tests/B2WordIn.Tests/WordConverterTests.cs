using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CaldaRa;
using CaldaRa.Setting;
using Xunit;
using R = B2WordIn.Tests.WordDocx;

namespace B2WordIn.Tests
{
    public class WordConverterTests
    {
        static string MakeDocument(string dir, string name)
        {
            string path = Path.Combine(dir, name + ".docx");
            var docx = new WordDocx();
            docx.Para("Heading1", R.Text("見出し<1>"))
                .Para("Normal", R.Text("本文"), R.Text("太字", bold: true), R.Text("と"), R.Text("斜体", italic: true), docx.Note("注の文"))
                .Para("BodyText", R.Text(name + "の本文"))
                .Table(new[] { "A1", "B1" }, new[] { "A2", "B2" })
                .Save(path);
            return path;
        }

        static ConvertSetting TextSetting(string outDir)
        {
            var setting = new ConvertSetting();
            setting.InitAll();
            setting.ConvertMode = 1;
            setting.OutDirectory = outDir;
            return setting;
        }

        static string Read(string path)
        {
            return File.ReadAllText(path, Encoding.Unicode);
        }

        [Fact]
        public void WordDocumentBecomesB2TextAndStyles()
        {
            string dir = TestUtil.NewDir(), outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);
            var converter = new WordConverter(new List<string> { MakeDocument(dir, "文書") });
            converter.Setting = TextSetting(outDir);
            converter.OutListFilePath = Path.Combine(dir, "out.lst");
            var messages = new List<string>();
            converter.Proceeding += (s, e) => messages.Add(e.Message);

            converter.Convert();

            Assert.Equal("<\"見出し＿1\"><M 見出し＿1_s>見出し\\<1\\><M 見出し＿1_e>\r\n"
                + "<\"標準\">本文<C F_太字>太字<C /F_太字>と<C F_斜体>斜体<C /F_斜体><C N_脚注>注の文<C /N_脚注>\r\n"
                + "<\"本文\">文書の本文\r\n"
                + "<\"表AA_開始\">\r\n<\"表AA_行\">\r\n<\"表AA_こま01\">A1\r\n<\"表AA_こま02\">B1\r\n"
                // the second row's cells have no top border of their own, so they get styles of their own
                + "<\"表AA_行\">\r\n<\"表AA_こま03\">A2\r\n<\"表AA_こま04\">B2\r\n",
                Read(Path.Combine(outDir, "文書.txt")));
            string styles = Read(Path.Combine(outDir, "文書.sty"));
            foreach (string head in new[] { "H0 見出し＿1 {", "P 標準 {", "P 本文 {", "TS 表AA_開始 {", "TL 表AA_行 {", "TK 表AA_こま01 {" })
                Assert.Contains("\r\n" + head + "\r\n", "\r\n" + styles);
            // a cell style: the paragraph's font and size, the cell's width, vertical alignment and border
            Assert.Contains("TK 表AA_こま01 {\r\nREF=標準\r\nNEXT=標準\r\nCHAR = {\r\nf=\"ＭＳ 明朝\"\r\ns=10.5pt\r\n}\r\ncspan=1\r\nrspan=1\r\nwid=100pt\r\nvalign=top\r\nline=\"実線\",0.5pt,\"ブラック\"\r\n", styles);
            Assert.Equal(new[] { Path.Combine(outDir, "文書.txt"), Path.Combine(outDir, "文書.sty") },
                File.ReadAllLines(Path.Combine(dir, "out.lst"), Encoding.Unicode));
            Assert.Contains("XML 加工処理終了", messages);
            Assert.Contains("スタイル変換終了", messages);
        }

        [Fact]
        public void DocumentsCombineOrNotAndFollowTheMasterDocument()
        {
            string dir = TestUtil.NewDir(), outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);
            var files = new List<string> { MakeDocument(dir, "一"), MakeDocument(dir, "二") };
            // A4 with 20mm margins in one column: 170mm, less the 2mm the converter keeps between columns
            string master = Path.Combine(dir, "master.mcd");
            new MCB2.Application().Documents.Add2("A4", 2100000, 2970000, false, false, true, false, "ＭＳ 明朝",
                36897, 36897, true, 36897, 36897, 200000, 200000, 200000, 200000, 1, 0).SaveAs(master);

            var converter = new WordConverter(files);
            converter.Setting = TextSetting(outDir);
            converter.Setting.RootB2Doc = master;
            converter.OutListFilePath = Path.Combine(dir, "out.lst");
            converter.Convert();

            string text = Read(Path.Combine(outDir, "一.txt")), styles = Read(Path.Combine(outDir, "一.sty"));
            Assert.True(text.IndexOf("<\"本文\">一の本文") < text.IndexOf("<\"本文\">二の本文"));
            Assert.Contains("<\"表AB_開始\">", text);
            Assert.False(File.Exists(Path.Combine(outDir, "二.txt")));
            Assert.Equal(new[] { Path.Combine(outDir, "一.txt"), Path.Combine(outDir, "一.sty") },
                File.ReadAllLines(Path.Combine(dir, "out.lst"), Encoding.Unicode));
            // the master's own 標準 is kept; tables take the master's text width
            Assert.DoesNotContain("P 標準 {", styles);
            Assert.Contains("P 本文 {", styles);
            Assert.Contains("TS 表AA_開始 {\r\nREF=標準\r\nNEXT=標準\r\nwid=478.1pt\r\n", styles);

            converter = new WordConverter(files);
            converter.Setting = TextSetting(outDir);
            converter.IsCombineFiles = false;
            converter.Convert();
            Assert.Contains("<\"本文\">二の本文", Read(Path.Combine(outDir, "二.txt")));
            Assert.DoesNotContain("二の本文", Read(Path.Combine(outDir, "一.txt")));
            Assert.Contains("P 標準 {", Read(Path.Combine(outDir, "二.sty")));
        }
    }
}
