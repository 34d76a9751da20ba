using System.Collections.Generic;
using System.IO;
using System.Text;
using CaldaRa;
using CaldaRa.Setting;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using M = DocumentFormat.OpenXml.Math;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using R = B2WordIn.Tests.WordDocx;

namespace B2WordIn.Tests
{
    public class WordConverterCommentTests
    {
        static Run[] Field(string code)
        {
            return new[] { new Run(new FieldChar { FieldCharType = FieldCharValues.Begin }),
                new Run(new FieldCode(code) { Space = SpaceProcessingModeValues.Preserve }),
                new Run(new FieldChar { FieldCharType = FieldCharValues.End }) };
        }

        [Fact]
        public void UnconvertedFormatsAreWrappedInTheirCommentTags()
        {
            string dir = TestUtil.NewDir(), outDir = Path.Combine(dir, "out"), path = Path.Combine(dir, "書式.docx");
            Directory.CreateDirectory(outDir);
            var runs = new List<Run> { R.Styled("傍点", new Emphasis { Val = EmphasisMarkValues.Dot }), R.Styled("影", new Shadow()),
                R.Styled("中抜き", new Outline()), R.Styled("浮き出し", new Emboss()), R.Styled("浮き彫り", new Imprint()),
                R.Styled("Small", new SmallCaps()), R.Styled("caps", new Caps()), R.Styled("隠し", new Vanish()),
                R.Styled("蛍光", new Highlight { Val = HighlightColorValues.Yellow }), R.Styled("囲み", new Border { Val = BorderValues.Single, Size = 4 }),
                R.Styled("網", new Shading { Val = ShadingPatternValues.Clear, Fill = "FFC000" }) };
            runs.AddRange(Field(@" eq \o\ac(○,秘) "));
            runs.AddRange(Field(@" eq \o(\s\up 5(株式),\s\do 2(会社)) "));
            runs.Add(new Run(new Drawing(new DW.Inline(new DW.Extent { Cx = 952500, Cy = 952500 }, new DW.DocProperties { Id = 1, Name = "図 1", Description = "犬" },
                new A.Graphic(new A.GraphicData(new PIC.Picture(new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = 1, Name = "図 1" },
                    new PIC.NonVisualPictureDrawingProperties()), new PIC.BlipFill(), new PIC.ShapeProperties())) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })))));
            new WordDocx().Para("Normal", runs.ToArray()).Save(path);
            using (WordprocessingDocument doc = WordprocessingDocument.Open(path, true))
                doc.MainDocumentPart.Document.Body.GetFirstChild<Paragraph>().Append(new M.OfficeMath(new M.Run(new M.Text("x+1"))));

            var setting = new ConvertSetting();
            setting.InitAll();
            setting.ConvertMode = 1;
            setting.OutDirectory = outDir;
            setting.OptionSetting.FunctionSetting.Figure = setting.OptionSetting.FunctionSetting.Math = setting.OptionSetting.FunctionSetting.WordMath = false;
            var converter = new WordConverter(new List<string> { path });
            converter.Setting = setting;
            converter.OutListFilePath = Path.Combine(dir, "out.lst");
            converter.Convert();

            Assert.Equal("<\"標準\"><C F_傍点 点種=dot>傍点<C /F_傍点><C N_影付き>影<C /N_影付き><C N_中抜き>中抜き<C /N_中抜き>"
                + "<C N_浮き出し>浮き出し<C /N_浮き出し><C N_浮き彫り>浮き彫り<C /N_浮き彫り><C N_小型英大文字>Small<C /N_小型英大文字>"
                + "<C N_すべて大文字>caps<C /N_すべて大文字><C N_隠し文字>隠し<C /N_隠し文字><C N_蛍光ペン 色=yellow>蛍光<C /N_蛍光ペン>"
                + "<C N_囲み線>囲み<C /N_囲み線><C N_網掛け 色=#FFC000>網<C /N_網掛け><C N_囲い文字>秘<C /N_囲い文字>"
                + "<C N_組み文字>株式会社<C /N_組み文字><C N_図>犬<C /N_図><C N_数式>x+1<C /N_数式>\r\n",
                File.ReadAllText(Path.Combine(outDir, "書式.txt"), Encoding.Unicode));
        }
    }
}
