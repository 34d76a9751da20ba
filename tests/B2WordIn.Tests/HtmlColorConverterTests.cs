/*
 * Checks how HtmlColorConverter.GetB2ColorName turns an HTML colour into a B2 colour name. It
 * reuses a colour in ExistingColorList when the value matches, and otherwise adds a numbered
 * Wordカラー entry to NewColorList.
 */
using System;
using System.Collections.Generic;
using OleAutoB2;
using TaldaFen;
using Xunit;

namespace B2WordIn.Tests
{
    public class HtmlColorConverterTests
    {
        static HtmlColorConverter NewConverter()
        {
            var conv = new HtmlColorConverter();
            conv.ExistingColorList = new List<B2Color>
            {
                new B2Color { ColorName = "レッド", ColorType = 1, RGB_r = 255, RGB_g = 0, RGB_b = 0 },
                new B2Color { ColorName = "スミ", ColorType = 2, CMYK_k = 1000 },
            };
            return conv;
        }

        [Fact]
        public void NamedAndCodedColoursMatchTheDocumentList()
        {
            var conv = NewConverter();
            Assert.Equal("レッド", conv.GetB2ColorName("red"));
            // #FF0000 is 255,0,0, which matches レッド by RGB; the color: prefix is accepted.
            Assert.Equal("レッド", conv.GetB2ColorName("color:#FF0000"));
            Assert.Equal("スミ", conv.GetB2ColorName("windowtext"));
            Assert.Equal("なし", conv.GetB2ColorName("none"));
        }

        [Fact]
        public void UnmatchedColourIsCreatedOnceAndReused()
        {
            var conv = NewConverter();
            // An unmatched code takes the next free number, and the same code then gets the same
            // new colour again.
            Assert.Equal("Wordカラー 1", conv.GetB2ColorName("#123456"));
            Assert.Equal("Wordカラー 1", conv.GetB2ColorName("#123456"));
            // A named colour with no match gets a name of its own instead of a number. The count
            // of 2 shows that the repeated #123456 was added only once.
            Assert.Equal("Wordカラー 青緑", conv.GetB2ColorName("teal"));
            Assert.Equal(2, conv.NewColorList.Count);
        }

        [Fact]
        public void NewColourNumberIsFreeWhateverTheListOrder()
        {
            var conv = NewConverter();
            conv.ExistingColorList.Add(new B2Color { ColorName = "Wordカラー 2", ColorType = 1, RGB_r = 1 });
            conv.ExistingColorList.Add(new B2Color { ColorName = "Wordカラー 1", ColorType = 1, RGB_r = 2 });
            // Numbers 1 and 2 are both taken even though listed as 2 then 1, so the new colour
            // gets 3.
            Assert.Equal("Wordカラー 3", conv.GetB2ColorName("#123456"));
        }

        [Fact]
        public void EmptyNameThrows()
        {
            Assert.Throws<ArgumentException>(() => NewConverter().GetB2ColorName(""));
        }
    }
}
