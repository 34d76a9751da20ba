/*
 * Integration tests for WordConverter. Each test builds a docx with the WordDocx helper, aliased R
 * for its static run builders, and converts it with the text-mode setting from TextSetting. It
 * then compares the UTF-16 .txt and .sty output, the list file and the progress messages.
 * ConvertFormats serves one two-paragraph document both to a defaults run and to a run with most
 * conversions switched off, so the two expected strings describe the same input. Other tests cover
 * joining files under a master document, and naming, copying and scaling figures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CaldaRa;
using CaldaRa.Setting;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using M = DocumentFormat.OpenXml.Math;
using R = B2WordIn.Tests.WordDocx;

namespace B2WordIn.Tests
{
    public class WordConverterTests
    {
        /// <summary>
        /// Each document holds a heading whose text needs escaping, a paragraph with bold, italic
        /// and a note, and a BodyText paragraph carrying the given name so joined output can be
        /// told apart. It ends with a two-by-two table; the returned path is name.docx in dir.
        /// </summary>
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

        /// <summary>
        /// Tests that need other options change this object after it is built; with ConvertMode 1
        /// the converter writes the .txt and .sty files these tests read.
        /// </summary>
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

        /// <summary>
        /// A field as three runs, begin marker, code and end marker, with no separator or result
        /// run; Preserve keeps the code's outer spaces in the saved XML.
        /// </summary>
        static Run[] Field(string code)
        {
            return new[] { new Run(new FieldChar { FieldCharType = FieldCharValues.Begin }),
                new Run(new FieldCode(code) { Space = SpaceProcessingModeValues.Preserve }),
                new Run(new FieldChar { FieldCharType = FieldCharValues.End }) };
        }

        /// <summary>Converts two paragraphs carrying Word's run formats, breaks, fields, a picture and an equation.</summary>
        static string ConvertFormats(Action<ConvertSetting> change)
        {
            string dir = TestUtil.NewDir(), path = Path.Combine(dir, "書式.docx"), png = Path.Combine(dir, "犬.png");
            // A blank 20×10 PNG is enough to give the document a picture and the output an
            // image001.png.
            using (var bitmap = new System.Drawing.Bitmap(20, 10)) bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            var docx = new WordDocx();
            var runs = new List<Run> { R.Text("上付き"), R.Styled("2", new VerticalTextAlignment { Val = VerticalPositionValues.Superscript }),
                R.Text("下付き"), R.Styled("i", new VerticalTextAlignment { Val = VerticalPositionValues.Subscript }),
                R.Styled("取消", new Strike()), R.Text("ルビ："),
                new Run(new Ruby(new RubyProperties(), new RubyContent(R.Styled("かんじ", new FontSize { Val = "10" })), new RubyBase(R.Text("漢字")))),
                R.Text("割注："), R.Styled("上の行下の行", new EastAsianLayout { Id = 1, Combine = true }),
                R.Text("一行目"), new Run(new Break()), R.Text("二行目"), new Run(new Break { Type = BreakValues.Page }), R.Text("改ページ後") };
            // The XE field writes nothing under the defaults, and an N_索引 comment tag only once
            // IndexField is on.
            runs.AddRange(Field(" XE \"索引語\" "));
            runs.Add(R.Text("おわり"));
            docx.Para("Normal", runs.ToArray());
            runs = new List<Run> { R.Styled("傍点", new Emphasis { Val = EmphasisMarkValues.Dot }), R.Styled("影", new Shadow()),
                R.Styled("中抜き", new Outline()), R.Styled("浮き出し", new Emboss()), R.Styled("浮き彫り", new Imprint()),
                R.Styled("Small", new SmallCaps()), R.Styled("caps", new Caps()), R.Styled("隠し", new Vanish()),
                R.Styled("蛍光", new Highlight { Val = HighlightColorValues.Yellow }), R.Styled("囲み", new Border { Val = BorderValues.Single, Size = 4 }),
                R.Styled("網", new Shading { Val = ShadingPatternValues.Clear, Fill = "FFC000" }) };
            runs.AddRange(Field(@" eq \o\ac(○,秘) "));
            runs.AddRange(Field(@" eq \o(\s\up 5(株式),\s\do 2(会社)) "));
            runs.Add(docx.Picture(png, "犬"));
            docx.Para("Normal", runs.ToArray()).Save(path);
            // The equation is appended by reopening the saved package, and disposal writes it
            // back, so it ends the last paragraph after the picture.
            using (WordprocessingDocument doc = WordprocessingDocument.Open(path, true))
                doc.MainDocumentPart.Document.Body.Elements<Paragraph>().Last().Append(new M.OfficeMath(new M.Run(new M.Text("x+1"))));

            var converter = new WordConverter(new List<string> { path });
            converter.Setting = TextSetting(dir);
            // change runs after TextSetting, so a test's options override it; the output is read
            // as 書式.txt in dir, named after the docx.
            change(converter.Setting);
            converter.Convert();
            return Read(Path.Combine(dir, "書式.txt"));
        }

        [Fact]
        public void DefaultsKeepEveryFormat()
        {
            // Under the defaults, superscript, subscript, strike, ruby, warichu and line and page
            // breaks become B2 tags, and the picture becomes a FIG tag into the 書式_図表 folder as
            // image001.png.
            Assert.Equal("<\"標準\">上付き<SUP>2</SUP>下付き<SUB>i</SUB><DL>取消</DL>ルビ：<RUB r=\"かんじ\">漢字</RUB>"
                + "割注：<WARI>上の行下の行</WARI>一行目<BR>二行目<PB>改ページ後おわり\r\n"
                // no B2 command for these decorations: their comment tags, on by default; the equation builder's math is off by default
                + "<\"標準\"><C F_傍点 点種=dot>傍点<C /F_傍点><C N_影付き>影<C /N_影付き><C N_中抜き>中抜き<C /N_中抜き>"
                + "<C N_浮き出し>浮き出し<C /N_浮き出し><C N_浮き彫り>浮き彫り<C /N_浮き彫り><C N_小型英大文字>Small<C /N_小型英大文字>"
                + "<C N_すべて大文字>caps<C /N_すべて大文字><C N_隠し文字>隠し<C /N_隠し文字><C N_蛍光ペン 色=yellow>蛍光<C /N_蛍光ペン>"
                + "<C N_囲み線>囲み<C /N_囲み線><C N_網掛け 色=#FFC000>網<C /N_網掛け><C N_囲い文字>秘<C /N_囲い文字>"
                + "<C N_組み文字>株式会社<C /N_組み文字><FIG f=\"書式_図表\\image001.png\"><C N_数式>x+1<C /N_数式>\r\n", ConvertFormats(s => { }));
        }

        [Fact]
        public void CommentTagsWrapFormatsNotConverted()
        {
            string text = ConvertFormats(s =>
            {
                var f = s.OptionSetting.FunctionSetting;
                // Turning these off with IsOutComment on makes each of them an F_ comment tag
                // holding its detail, such as the strike's line kind or the ruby text. Breaks are
                // unchanged, the picture becomes N_図 around its alt text 犬, and the equation stays
                // N_数式.
                f.Sup = f.Sub = f.DenialLine = f.Ruby = f.CrackNote = f.Figure = f.Math = f.WordMath = false;
                f.IndexField = true;
                s.OptionSetting.GeneralSetting.IsOutComment = true;
            });
            Assert.Equal("<\"標準\">上付き<C F_上付き>2<C /F_上付き>下付き<C F_下付き>i<C /F_下付き><C F_取り消し線 線種=single>取消<C /F_取り消し線>"
                + "ルビ：<C F_ルビ ルビ文字=かんじ>漢字<C /F_ルビ>割注：<C F_割注>上の行下の行<C /F_割注>一行目<BR>二行目<PB>改ページ後"
                + "<C N_索引>索引語<C /N_索引>おわり\r\n"
                + "<\"標準\"><C F_傍点 点種=dot>傍点<C /F_傍点><C N_影付き>影<C /N_影付き><C N_中抜き>中抜き<C /N_中抜き>"
                + "<C N_浮き出し>浮き出し<C /N_浮き出し><C N_浮き彫り>浮き彫り<C /N_浮き彫り><C N_小型英大文字>Small<C /N_小型英大文字>"
                + "<C N_すべて大文字>caps<C /N_すべて大文字><C N_隠し文字>隠し<C /N_隠し文字><C N_蛍光ペン 色=yellow>蛍光<C /N_蛍光ペン>"
                + "<C N_囲み線>囲み<C /N_囲み線><C N_網掛け 色=#FFC000>網<C /N_網掛け><C N_囲い文字>秘<C /N_囲い文字>"
                + "<C N_組み文字>株式会社<C /N_組み文字><C N_図>犬<C /N_図><C N_数式>x+1<C /N_数式>\r\n", text);
        }

        [Fact]
        public void WordDocumentBecomesB2TextAndStyles()
        {
            string dir = TestUtil.NewDir(), outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);
            // Messages are collected so the last asserts can see that the XML and style stages
            // finished.
            var converter = new WordConverter(new List<string> { MakeDocument(dir, "文書") });
            converter.Setting = TextSetting(outDir);
            converter.OutListFilePath = Path.Combine(dir, "out.lst");
            var messages = new List<string>();
            converter.Proceeding += (s, e) => messages.Add(e.Message);

            converter.Convert();

            // The heading's angle brackets come out backslash-escaped and sit between M markers
            // named after the style with _s and _e. The note text is inlined as N_脚注. The table
            // becomes start, row and numbered cell paragraphs under the 表AA prefix.
            Assert.Equal("<\"見出し＿1\"><M 見出し＿1_s>見出し\\<1\\><M 見出し＿1_e>\r\n"
                + "<\"標準\">本文<C F_太字>太字<C /F_太字>と<C F_斜体>斜体<C /F_斜体><C N_脚注>注の文<C /N_脚注>\r\n"
                + "<\"本文\">文書の本文\r\n"
                + "<\"表AA_開始\">\r\n<\"表AA_行\">\r\n<\"表AA_こま01\">A1\r\n<\"表AA_こま02\">B1\r\n"
                // the second row's cells have no top border of their own, so they get styles of their own
                + "<\"表AA_行\">\r\n<\"表AA_こま03\">A2\r\n<\"表AA_こま04\">B2\r\n",
                Read(Path.Combine(outDir, "文書.txt")));
            string styles = Read(Path.Combine(outDir, "文書.sty"));
            // Prefixing CR LF to the file lets each head match as a whole line, the first style
            // included.
            foreach (string head in new[] { "H0 見出し＿1 {", "P 標準 {", "P 本文 {", "TS 表AA_開始 {", "TL 表AA_行 {", "TK 表AA_こま01 {" })
                Assert.Contains("\r\n" + head + "\r\n", "\r\n" + styles);
            // a cell style: the paragraph's font and size, the cell's width, vertical alignment and border
            Assert.Contains("TK 表AA_こま01 {\r\nREF=標準\r\nNEXT=標準\r\nCHAR = {\r\nf=\"ＭＳ 明朝\"\r\ns=10.5pt\r\n}\r\ncspan=1\r\nrspan=1\r\nwid=100pt\r\nvalign=top\r\nline=\"実線\",0.5pt,\"ブラック\"\r\n", styles);
            // The list file names the outputs one per line, text before styles.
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
            // Documents.Add2 builds the master, which SaveAs writes to master.mcd for RootB2Doc to
            // name below.
            new MCB2.Application().Documents.Add2("A4", 2100000, 2970000, false, false, true, false, "ＭＳ 明朝",
                36897, 36897, true, 36897, 36897, 200000, 200000, 200000, 200000, 1, 0).SaveAs(master);

            var converter = new WordConverter(files);
            converter.Setting = TextSetting(outDir);
            converter.Setting.RootB2Doc = master;
            converter.OutListFilePath = Path.Combine(dir, "out.lst");
            // Files are joined here, since only the second run turns IsCombineFiles off. Both land
            // in 一.txt and 一.sty, named after the first file, and the second file's table goes on
            // to 表AB.
            converter.Convert();

            string text = Read(Path.Combine(outDir, "一.txt")), styles = Read(Path.Combine(outDir, "一.sty"));
            // Inputs are joined in list order, so the first file's body comes first.
            Assert.True(text.IndexOf("<\"本文\">一の本文") < text.IndexOf("<\"本文\">二の本文"));
            Assert.Contains("<\"表AB_開始\">", text);
            // No 二.txt is written, and the list file names only the joined pair.
            Assert.False(File.Exists(Path.Combine(outDir, "二.txt")));
            Assert.Equal(new[] { Path.Combine(outDir, "一.txt"), Path.Combine(outDir, "一.sty") },
                File.ReadAllLines(Path.Combine(dir, "out.lst"), Encoding.Unicode));
            // the master's own 標準 is kept; tables take the master's text width
            Assert.DoesNotContain("P 標準 {", styles);
            Assert.Contains("P 本文 {", styles);
            Assert.Contains("TS 表AA_開始 {\r\nREF=標準\r\nNEXT=標準\r\nwid=478.1pt\r\n", styles);

            converter = new WordConverter(files);
            converter.Setting = TextSetting(outDir);
            // Kept apart and without a master, each file gets its own text and styles, and 二.sty
            // writes 標準 again.
            converter.IsCombineFiles = false;
            converter.Convert();
            Assert.Contains("<\"本文\">二の本文", Read(Path.Combine(outDir, "二.txt")));
            // This run writes 一.txt again, so it no longer holds the second file's body.
            Assert.DoesNotContain("二の本文", Read(Path.Combine(outDir, "一.txt")));
            Assert.Contains("P 標準 {", Read(Path.Combine(outDir, "二.sty")));
        }

        [Fact]
        public void FigureOptionsNameCopyAndSizeFigures()
        {
            string dir = TestUtil.NewDir(), outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);
            string picture = Path.Combine(dir, "図.png"), other = Path.Combine(dir, "差し替え.png");
            // 200×100 pixels for the embedded picture, 30×20 for the file its alt text names.
            using (var bitmap = new System.Drawing.Bitmap(200, 100)) bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            using (var bitmap = new System.Drawing.Bitmap(30, 20)) bitmap.Save(other, System.Drawing.Imaging.ImageFormat.Png);
            var docx = new WordDocx();
            // The alt text is 差し替え.png, the name of the second file.
            docx.Para("Normal", R.Text("図"), docx.Picture(picture, "差し替え.png")).Save(Path.Combine(dir, "文書.docx"));

            // a figure larger than the size gets it, in proportion; the folder name counts only with the alt-text option
            var converter = new WordConverter(new List<string> { Path.Combine(dir, "文書.docx") });
            converter.Setting = TextSetting(outDir);
            converter.Setting.OptionSetting.FunctionSetting.FigureDir = "画像";
            converter.Setting.OptionSetting.FunctionSetting.ReduceFigure = true;
            // A value with a unit and a space is accepted: wid=75pt, and hei=37.5pt keeps the
            // picture's 2:1 ratio.
            converter.Setting.OptionSetting.FunctionSetting.ReduceFigureSize = "75 pt";
            converter.Convert();
            // The embedded image is copied byte for byte into 文書_図表 as image001.png.
            Assert.Contains("図<FIG f=\"文書_図表\\image001.png\" wid=75pt hei=37.5pt>", Read(Path.Combine(outDir, "文書.txt")));
            Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Path.Combine(outDir, "文書_図表", "image001.png")));

            // the file named in the alt text is the figure, copied into the named folder; smaller than the size, it keeps its own
            converter = new WordConverter(new List<string> { Path.Combine(dir, "文書.docx") });
            converter.Setting = TextSetting(outDir);
            converter.Setting.OptionSetting.FunctionSetting.AltTextFigure = true;
            converter.Setting.OptionSetting.FunctionSetting.FigureDir = "画像";
            converter.Setting.OptionSetting.FunctionSetting.ReduceFigure = true;
            // ReduceFigureSize is not set in this run, and the 30×20 file comes out with no wid or
            // hei.
            converter.Convert();
            Assert.Contains("図<FIG f=\"画像\\差し替え.png\">", Read(Path.Combine(outDir, "文書.txt")));
            Assert.Equal(File.ReadAllBytes(other), File.ReadAllBytes(Path.Combine(outDir, "画像", "差し替え.png")));
            // The embedded image001.png is not copied into 画像 when the alt text names a file.
            Assert.False(File.Exists(Path.Combine(outDir, "画像", "image001.png")));
        }
    }
}
