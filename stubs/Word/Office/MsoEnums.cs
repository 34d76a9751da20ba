// Stand-in for Microsoft Office's shared type library (office.dll): only the enum values the suite uses,
// with Office's own numbers.
namespace Microsoft.Office.Core
{
    public enum MsoEncoding
    {
        msoEncodingJapaneseShiftJIS = 932,
    }

    public enum MsoShapeType
    {
        msoAutoShape = 1,
        msoChart = 3,
        msoGroup = 6,
        msoEmbeddedOLEObject = 7,
        msoLinkedOLEObject = 10,
        msoPicture = 13,
        msoTextBox = 17,
        msoCanvas = 20,
    }
}
