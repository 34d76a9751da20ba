/*
 * Checks ListStyleIDManager's ID sequences: NextID counts on from ListStartID, carrying into the
 * next place like a numeral, in half-width and full-width letters and digits, and number IDs are
 * zero-padded to ListStyleIDDigitNum places.
 */
using CaldaRa;
using CaldaRa.B2.Data;
using Xunit;

namespace B2WordIn.Tests
{
    public class ListStyleIDManagerTests
    {
        [Fact]
        public void IdsCountOnInEachType()
        {
            var letters = new ListStyleIDManager { ListStyleIDType = ListStyleIDType.Alphabet };
            // A fresh alphabet manager's first NextID is AB.
            Assert.Equal("AB", letters.NextID());
            letters.ListStartID = "AZ";
            Assert.Equal("BA", letters.NextID());
            letters.ListStartID = "ZZ";
            // ZZ carries out of both places and grows to three letters.
            Assert.Equal("AAA", letters.NextID());

            var wide = new ListStyleIDManager { ListStyleIDType = ListStyleIDType.FullSizeAlphabet };
            wide.ListStartID = "ＡＺ";
            Assert.Equal("ＢＡ", wide.NextID());

            var num = new ListStyleIDManager { ListStyleIDType = ListStyleIDType.Number, ListStyleIDDigitNum = 2 };
            Assert.Equal("01", num.ListID);
            num.ListStartID = "09";
            Assert.Equal("10", num.NextID());
            // GetIDString pads to the digit count: 7 with three digits gives 007.
            Assert.Equal("007", new ListStyleIDManager { ListStyleIDType = ListStyleIDType.Number, ListStyleIDDigitNum = 3 }.GetIDString(7));

            var wideNum = new ListStyleIDManager { ListStyleIDType = ListStyleIDType.FullSizeNumber, ListStyleIDDigitNum = 2 };
            Assert.Equal("０１", wideNum.ListID);
            Assert.Equal("０２", wideNum.NextID());
            wideNum.ListStartID = "０９";
            Assert.Equal("１０", wideNum.NextID());
        }
    }
}
