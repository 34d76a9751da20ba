// Stand-in for Microsoft Word's interop assembly: enum values (Word's own numbers).
namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat
    {
        wdFormatDocument = 0,
        wdFormatHTML = 8,
        wdFormatXMLDocument = 12,
        wdFormatFlatXML = 19,
    }
}
