/*
 * Enums that choose the alphabet, the weight and slant of code, and the integral style for math
 * content.
 */
namespace CaldaRa
{
    /// <summary>
    /// Math°ß≥≤°…Ω–§Œ•‰•æ∞›
    /// </summary>
    public enum B2MathAlphabetType
    {
        Latin = 0,
        Mathematical = 1
    }

    /// <summary>
    /// Math°ß≥≤°…≤Ûº∆Ω–§Œ•‰•æ∞›
    /// </summary>
    public enum B2MathCodeType
    {
        LightRoman = 0,
        LightItalic = 1,

        RegularRoman = 2,
        RegularItalic = 3,

        Bold = 4,
        BoldItalic = 5,
        /// <summary>
        /// BoldRoman is an alias with the same value as Bold (4), so the two names cannot be told
        /// apart at run time.
        /// </summary>
        BoldRoman = Bold
    }

    /// <summary>
    /// Math°ß≥≤°…ª˝Klæ ≥≤Ω–§Œ•‰•æ∞›
    /// </summary>
    public enum B2MathIntegralType
    {
        Normal,
        Bold,
        NormalUpright,
        BoldUpright
    }
}
