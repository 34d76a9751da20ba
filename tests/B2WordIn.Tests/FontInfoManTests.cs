using CaldaRa.Font;
using Xunit;

namespace B2WordIn.Tests
{
    public class FontInfoManTests
    {
        // Needs the fonts .ci/run installs: IPAGothic covers Japanese, DejaVu Sans is Latin only.
        [Fact]
        public void FacesWithoutJapaneseAreTheNotSjisList()
        {
            var fonts = new FontInfoMan();
            fonts.CreateFontList();
            Assert.Contains("DejaVu Sans", fonts.NotSjisFontList);
            Assert.DoesNotContain("IPAGothic", fonts.NotSjisFontList);
            Assert.DoesNotContain("IPAゴシック", fonts.NotSjisFontList);
        }
    }
}
