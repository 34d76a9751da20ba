/*
 * Checks how B2CharAttr and B2LineAttr merge with the style they inherit from, compare by value
 * and print as B2 commands. Marge removes what equals the parent's value and returns whether
 * anything is left to write. ToB2CmdString prints only what is left.
 */
using CaldaRa.B2.Data;
using Xunit;
using LenSize = CaldaRa.LenSize;
using RefSize = CaldaRa.RefSize;

namespace B2WordIn.Tests
{
    public class B2StyleTests
    {
        [Fact]
        public void CharAttrMargeKeepsOnlyWhatDiffersAndEqualsByValue()
        {
            var para = new B2CharAttr { FontName = "ＭＳ ゴシック", FontSize = new LenSize("10.5pt") };
            var span = new B2CharAttr { FontName = "ＭＳ ゴシック", FontSize = new LenSize("10.5pt"), FontWeight = "bold" };
            // Font name and size equal the paragraph's, so only the bold weight survives the
            // merge.
            Assert.True(span.Marge(para));
            Assert.Equal("<J b=bold>", span.ToB2CmdString());

            // The clone is deep: changing its FontSize leaves para's size at 10.5pt.
            var same = (B2CharAttr)para.Clone();
            Assert.True(same == para);
            same.FontSize.SetSizeValue("12pt");
            Assert.Equal(new LenSize("10.5pt"), para.FontSize);
            Assert.False(same.Marge(new B2CharAttr { FontSize = new LenSize("12pt"), FontName = "ＭＳ ゴシック" }));
            Assert.Equal("", same.ToB2CmdString());

            // null and "" and a size of 0 are all "not set"; sizes compare by length, not by unit
            Assert.True(new B2CharAttr { FontName = null, FontSize = new LenSize("10pt") }
                     == new B2CharAttr { FontName = "", FontSize = new LenSize("3.514mm"), CharInterval = new LenSize() });
            // With a null parent nothing is removed, so an attribute that is set keeps Marge true.
            Assert.True(new B2CharAttr { FontColor = "ブラック" }.Marge(null));
        }

        [Fact]
        public void LineAttrMargeKeepsIndentResets()
        {
            // The gd indents here are measured against this 10pt reference size.
            var refSize = new RefSize(new LenSize("10pt"));
            var style = new B2LineAttr { TextAlign = "left", CharIndent = new LenSize("-2gd", refSize) };
            var para = new B2LineAttr { TextAlign = "left", CharIndent = new LenSize("1gd", refSize), ResetMinusCharIndent = true };
            Assert.True(para.Marge(style));
            // ResetMinusCharIndent writes hang=0, which cancels the style's hanging indent even
            // though the paragraph sets its own positive indent.
            Assert.Equal("<L ind=1moji hang=0>", para.ToB2CmdString());

            var onlyReset = new B2LineAttr { TextAlign = "left", ResetPlusCharIndent = true };
            // ResetPlusCharIndent alone still yields ind=0 when the parent has no indent at all.
            Assert.True(onlyReset.Marge(new B2LineAttr { TextAlign = "left" }));
            Assert.Equal("<L ind=0>", onlyReset.ToB2CmdString());

            var nothing = new B2LineAttr { MarginLeft = new LenSize("10pt") };
            Assert.False(nothing.Marge(new B2LineAttr { MarginLeft = new LenSize("10pt") }));
            Assert.Equal("", nothing.ToB2String());
            // A negative character indent of -2gd is written as a hanging indent, hang=2moji.
            Assert.Equal("LINE = {\r\nal=left\r\nhang=2moji\r\n}\r\n", style.ToB2String());
        }
    }
}
