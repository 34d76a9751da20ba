/*
 * Checks LenSize parsing, unit conversion, printing and addition, with lengths held in Star. A
 * bare number is read as points. cm lengths are kept as mm, and moji, ji and gyo lengths depend on
 * a RefSize.
 */
using CaldaRa;
using CaldaRa.Configuration;
using Xunit;

namespace B2WordIn.Tests
{
    public class LenSizeTests
    {
        [Fact]
        public void UnitsParseToStar()
        {
            Assert.Equal(35140, new LenSize("10pt").Star);     // JIS point 0.3514mm, STAR = 1/10000mm
            Assert.Equal(35140, new LenSize("10").Star);       // no unit: pt
            // A Q is 0.25mm, so 10Q is 2.5mm, which is 25000 Star.
            Assert.Equal(25000, new LenSize("10Q").Star);
            Assert.Equal(254000, new LenSize("1in").Star);
            var cm = new LenSize("3.5cm");
            Assert.Equal(SizeUnit.mm, cm.Unit);
            // 3.5cm is 35mm, which is 350000 Star.
            Assert.Equal(350000, cm.Star);
            var moji = new LenSize("2ji", new RefSize(new LenSize("10pt")));
            Assert.Equal(SizeUnit.moji, moji.Unit);
            // Two characters at a 10pt reference: 2 × 35140 = 70280.
            Assert.Equal(70280, moji.Star);
        }

        [Fact]
        public void ConvertUnitKeepsTheLength()
        {
            var q = new LenSize("10Q");
            q.ConvertUnit(SizeUnit.mm);
            Assert.Equal("2.5mm", q.ToString());
            Assert.Equal(25000, q.Star);

            var pt = new LenSize("10pt");
            pt.ConvertUnit(SizeUnit.Q, 3);
            // 10pt is 35140 Star, or 3.514mm; 3.514 / 0.25 = 14.056Q.
            Assert.Equal("14.056Q", pt.ToString());

            var cm = new LenSize("1in");
            cm.ConvertUnit(SizeUnit.cm);
            // A cm target also gives mm, as parsing does.
            Assert.Equal("25.4mm", cm.ToString());

            var moji = new LenSize("21pt", new RefSize(new LenSize("10.5pt")));
            moji.ConvertUnit(SizeUnit.moji);
            Assert.Equal(SizeUnit.moji, moji.Unit);
            // 21pt / 10.5pt = 2 moji.
            Assert.Equal(2, moji.Size);

            Assert.Equal("10Q", new LenSize(25000, SizeUnit.Q).ToString());
            // A length with SizeUnit.None prints in points.
            Assert.Equal("10pt", new LenSize(35140, SizeUnit.None).ToString());
            Assert.Equal("15pt", (new LenSize("10pt") + new LenSize("5pt")).ToString());
            Assert.Equal("3in", (new LenSize("1in") + new LenSize("2in")).ToString());
            // 2gyo at a 10pt reference counts as 20pt, so the sum is 25pt.
            Assert.Equal("25pt", (new LenSize("2gyo", new RefSize(new LenSize("10pt"))) + new LenSize("5pt")).ToString());
        }
    }
}
