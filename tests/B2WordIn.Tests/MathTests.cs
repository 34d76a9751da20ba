/*
 * Tests how formulas become B2 MATH commands, along two routes. A whole docx holding three
 * equations goes through WordConverter with the equation option on, and MathML strings go straight
 * to OMathMathMLConv.GetB2MathStr. ConvertWithMath builds the docx from raw body XML, lets each
 * test adjust the setting, converts, and reads back the UTF-16 text output. B2Math wraps a body in
 * a namespaced math root and checks that the full text is the command string inside MATH tags. In
 * the expected strings each character is its four-digit hex code after a command such as \_mli or
 * \_mls, so x gives 0078.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using CaldaRa;
using CaldaRa.Configuration;
using CaldaRa.Setting;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace B2WordIn.Tests
{
    public class MathTests
    {
        // 本文の中の数式3つ：x²/2y、√(a+b)、v̇
        const string Body =
            "<w:document xmlns:w='http://schemas.openxmlformats.org/wordprocessingml/2006/main' xmlns:m='http://schemas.openxmlformats.org/officeDocument/2006/math'><w:body><w:p>" +
            "<w:r><w:t xml:space='preserve'>式 </w:t></w:r><m:oMath><m:f><m:num><m:sSup><m:e><m:r><m:t>x</m:t></m:r></m:e><m:sup><m:r><m:t>2</m:t></m:r></m:sup></m:sSup></m:num>" +
            "<m:den><m:r><m:t>2y</m:t></m:r></m:den></m:f></m:oMath><w:r><w:t xml:space='preserve'> と </w:t></w:r>" +
            "<m:oMath><m:rad><m:radPr><m:degHide m:val='1'/></m:radPr><m:deg/><m:e><m:r><m:t>a+b</m:t></m:r></m:e></m:rad></m:oMath><w:r><w:t xml:space='preserve'> と </w:t></w:r>" +
            "<m:oMath><m:acc><m:accPr><m:chr m:val='\u0307'/></m:accPr><m:e><m:r><m:t>v</m:t></m:r></m:e></m:acc></m:oMath><w:r><w:t>。</w:t></w:r></w:p></w:body></w:document>";

        /// <summary>
        /// The option callback runs after WordMath is set and before conversion, so a test can
        /// override any value; the output is read from math.txt, named after the docx, in the out
        /// folder.
        /// </summary>
        static string ConvertWithMath(Action<ConvertSetting> option)
        {
            string dir = TestUtil.NewDir();
            string docx = Path.Combine(dir, "math.docx");
            // Disposing the package writes the file before the converter opens it; Document(Body)
            // parses the raw XML, so Body declares both prefixes on its root.
            using (WordprocessingDocument pkg = WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                pkg.AddMainDocumentPart().Document = new Document(Body);

            var setting = new ConvertSetting();
            setting.InitAll();
            setting.ConvertMode = 1;
            setting.OutDirectory = Path.Combine(dir, "out");
            setting.OptionSetting.FunctionSetting.WordMath = true;
            option(setting);
            var converter = new WordConverter(new List<string> { docx });
            converter.Setting = setting;
            converter.Convert();
            return File.ReadAllText(Path.Combine(setting.OutDirectory, "math.txt"), Encoding.Unicode);
        }

        [Fact]
        public void WordEquationsBecomeB2MathInPlace()
        {
            string text = ConvertWithMath(s => s.OptionSetting.FunctionSetting.MathKind = B2MathKind.OpenTypeLight);
            // The equations stay where they stood among the text runs. The fraction becomes \_fr
            // with the superscript as \_sp, and the radical with its degree hidden becomes \_sq
            // with no degree group. The accent becomes \_ac with the combining dot as its second
            // group.
            Assert.Contains(@"式 <MATH>\_fr{\_sp{\_mli0078}{\_mls0032}}{\_mls0032\_mli0079}</MATH> と <MATH>\_sq{\_mli0061\_mls002b\_mli0062}</MATH> と "
                + @"<MATH>\_ac(0,0){\_mli0076}{\_mls0307}</MATH>。", text);

            // 斜体 x を数学用の字形にすると、B2MathTextProcessor の表どおり e378 になる
            text = ConvertWithMath(s =>
            {
                s.OptionSetting.FunctionSetting.MathKind = B2MathKind.OpenTypeLight;
                s.OptionSetting.FunctionSetting.LetterformX = B2MathAlphabetType.Mathematical;
            });
            // Only the numerator's x changes; the y in the denominator still writes 0079.
            Assert.Contains(@"<MATH>\_fr{\_sp{\_mlie378}{\_mls0032}}{\_mls0032\_mli0079}</MATH>", text);
        }

        /// <summary>
        /// mathKind is passed through unchanged; the textOnly count is discarded, so tests that
        /// need it call GetB2MathStr directly.
        /// </summary>
        static string B2Math(string body, int mathKind = 0)
        {
            int textOnly;
            string str, text;
            // The root binds the mml prefix to the MathML namespace, so bodies must use mml; an
            // unprefixed element inside it is rejected, as UnreadableMathMLFails shows.
            OMathMathMLConv.GetB2MathStr("<mml:math xmlns:mml=\"http://www.w3.org/1998/Math/MathML\">" + body + "</mml:math>",
                null, mathKind, out textOnly, out str, out text);
            Assert.Equal("<MATH>" + str + "</MATH>", text);
            return str;
        }

        [Fact]
        public void MathMLLayoutBecomesB2Commands()
        {
            // mi letters write \_mli and mn digits \_mls; a change of command starts a new one, so
            // 2y becomes \_mls0032\_mli0079.
            Assert.Equal(@"\_fr{\_sp{\_mli0078}{\_mls0032}}{\_mls0032\_mli0079}",
                B2Math("<mml:mfrac><mml:mrow><mml:msup><mml:mi>x</mml:mi><mml:mn>2</mml:mn></mml:msup></mml:mrow>" +
                    "<mml:mrow><mml:mn>2</mml:mn><mml:mi>y</mml:mi></mml:mrow></mml:mfrac>"));
            // msub, msubsup, msqrt and mroot map to \_sb, \_sbp, \_sq and \_rt, each child
            // becoming one brace group; mroot's groups come out index first, 3 before c, the
            // reverse of its MathML child order.
            Assert.Equal(@"\_sb{\_mli0061}{\_mls0031}\_sbp{\_mli0062}{\_mls0031}{\_mls0032}\_sq{\_mli0061\_mls002b\_mli0062}\_rt{\_mls0033}{\_mli0063}",
                B2Math("<mml:msub><mml:mi>a</mml:mi><mml:mn>1</mml:mn></mml:msub><mml:msubsup><mml:mi>b</mml:mi><mml:mn>1</mml:mn><mml:mn>2</mml:mn></mml:msubsup>" +
                    "<mml:msqrt><mml:mi>a</mml:mi><mml:mo>+</mml:mo><mml:mi>b</mml:mi></mml:msqrt><mml:mroot><mml:mi>c</mml:mi><mml:mn>3</mml:mn></mml:mroot>"));
            // アクセントは上下とも (0,0)。accent の無い mover は \_ov
            Assert.Equal(@"\_ac(0,0){\_mli0076}{\_mls0302}\_acu(0,0){\_mli007a}{\_mls005f}\_ov{\_mli0078}{\_mls2192}",
                B2Math("<mml:mover accent=\"true\"><mml:mi>v</mml:mi><mml:mo>\u0302</mml:mo></mml:mover>" +
                    "<mml:munder accentunder=\"true\"><mml:mi>z</mml:mi><mml:mo>_</mml:mo></mml:munder>" +
                    "<mml:mover><mml:mi>x</mml:mi><mml:mo>\u2192</mml:mo></mml:mover>"));
            // 括弧の既定値と区切り文字、括弧なし
            Assert.Equal(@"\_fe{\_mls0028}{\_mli0061\_mls002c\_mli0062\_mls003b\_mli0063}{\_mls0029}\_fe{}{\_mli0061}{\_mls007c}",
                B2Math("<mml:mfenced separators=\",;\"><mml:mi>a</mml:mi><mml:mi>b</mml:mi><mml:mi>c</mml:mi></mml:mfenced>" +
                    "<mml:mfenced open=\"\" close=\"|\"><mml:mi>a</mml:mi></mml:mfenced>"));
            // 大型演算子：上下の限度、右肩の限度、片方だけの限度。∫ は斜体の e460
            Assert.Equal(@"\_op{\_mls2211}{\_mli006b}{\_mli006e}\_mli006b\_ops{\_mlie460}{\_mls0030}{}\_op{\_mls22c3}{}{\_mli0069}",
                B2Math("<mml:munderover><mml:mo>\u2211</mml:mo><mml:mi>k</mml:mi><mml:mi>n</mml:mi></mml:munderover><mml:mi>k</mml:mi>" +
                    "<mml:msub><mml:mo>\u222b</mml:mo><mml:mn>0</mml:mn></mml:msub><mml:mover><mml:mrow><mml:mo>\u22c3</mml:mo></mml:mrow><mml:mi>i</mml:mi></mml:mover>"));
            // 行列は行の順、足りない要素は {}
            Assert.Equal(@"\_tb(2,2){\_mli0061}{\_mli0062}{\_mli0063}{}",
                B2Math("<mml:mtable><mml:mtr><mml:mtd><mml:mi>a</mml:mi></mml:mtd><mml:mtd><mml:mi>b</mml:mi></mml:mtd></mml:mtr>" +
                    "<mml:mtr><mml:mtd><mml:mi>c</mml:mi></mml:mtd></mml:mtr></mml:mtable>"));
        }

        [Fact]
        public void LettersFollowVariantAndMathKind()
        {
            // 1文字の mi は斜体、複数文字の mi・mn・mo・mtext は立体、続く同じコマンドの文字はまとめる
            Assert.Equal(@"\_mls00730069006e\_mli0078\_mls002b00310032",
                B2Math("<mml:mi>sin</mml:mi><mml:mo>\u2061</mml:mo><mml:mi>x</mml:mi><mml:mo>+</mml:mo><mml:mn>12</mml:mn>"));
            // With mathKind 1 letters write \_mr or \_mb instead of \_ml. A single mi stays italic
            // unless mathvariant says normal, bold gives \_mbs and bold-italic gives \_mbi, and
            // italic mtext writes \_mri. The ∫ that follows joins that open \_mri run as e460.
            Assert.Equal(@"\_mri0078\_mrs0079\_mbs0041\_mbi0042\_mri0043e460",
                B2Math("<mml:mi>x</mml:mi><mml:mi mathvariant=\"normal\">y</mml:mi><mml:mi mathvariant=\"bold\">A</mml:mi>" +
                    "<mml:mi mathvariant=\"bold-italic\">B</mml:mi><mml:mtext mathvariant=\"italic\">C</mml:mtext><mml:mo>\u222b</mml:mo>", 1));

            // 名前空間の無い MathType の MathML（注釈は書き出さない）。文字だけの数式はその文字数、構造を含む数式は 0
            int textOnly;
            string str, text;
            // The count 4 is one per character, a, =, 1 and 0, not one per element.
            OMathMathMLConv.GetB2MathStr("<math><semantics><mrow><mi>a</mi><mo>=</mo><mn>10</mn></mrow><annotation>MTEF</annotation></semantics></math>",
                null, 0, out textOnly, out str, out text);
            Assert.Equal(@"\_mli0061\_mls003d00310030", str);
            Assert.Equal(4, textOnly);
            // merror adds no command of its own; its msqrt is converted as if it stood alone.
            OMathMathMLConv.GetB2MathStr("<math><merror><msqrt><mi>a</mi></msqrt></merror></math>", "", 0, out textOnly, out str, out text);
            Assert.Equal(@"\_sq{\_mli0061}", str);
            Assert.Equal(0, textOnly);
        }

        [Fact]
        public void UnreadableMathMLFails()
        {
            int textOnly;
            string str, text;
            // 対応していない要素、子の数の違う要素、違う接頭辞の要素は例外、XML でないものは XmlException
            foreach (string body in new[] { "<mml:mmultiscripts><mml:mi>a</mml:mi></mml:mmultiscripts>",
                "<mml:mfrac><mml:mi>a</mml:mi></mml:mfrac>", "<mi>a</mi>" })
            {
                // Assert.Throws needs the exact type Exception, so a more specific exception type
                // would fail the test; the message must carry the fixed Japanese text.
                Exception e = Assert.Throws<Exception>(() => B2Math(body));
                Assert.Contains("数式（MathML）を変換できません", e.Message);
            }
            // An unclosed root with an undeclared prefix is not well-formed XML, so parsing fails
            // before any conversion.
            Assert.Throws<XmlException>(() => OMathMathMLConv.GetB2MathStr("<mml:math>", null, 0, out textOnly, out str, out text));
        }
    }
}
