// Stand-in for Microsoft Office's shared type library: only the enum values the suite uses.
namespace Microsoft.Office.Core
{
    public enum MsoEncoding
    {
        msoEncodingJapaneseShiftJIS = 932,
    }
}
