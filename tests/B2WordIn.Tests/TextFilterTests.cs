/*
 * Runs one B2 line through TextParser, TextParagraph.Clean and ToB2String, checking that two
 * adjacent runs tagged J b still merge into one after a MATH element.
 */
using CaldaRa.Filter;
using CaldaRa.Filter.Data;
using Xunit;

namespace B2WordIn.Tests
{
    public class TextFilterTests
    {
        static string Clean(string line)
        {
            var parser = new TextParser();
            parser.ParaText = line;
            var para = new TextParagraph();
            Assert.True(parser.Parse(para));
            para.Clean();
            return para.ToB2String();
        }

        [Fact]
        public void CommandsAfterAFormulaAreStillJoined()
        {
            Assert.Equal("<\"標準\"><MATH>x</MATH><J b>ab</J>", Clean("<\"標準\"><MATH>x</MATH><J b>a</J><J b>b</J>"));
        }
    }
}
