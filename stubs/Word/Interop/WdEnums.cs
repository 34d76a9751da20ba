// Stand-in for Microsoft Word's interop assembly: enum values (Word's own numbers).
namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Declares only some of Word's members, with Word's numbers. Word's WdSaveFormat also names
    /// other formats, such as PDF, which have no name here.
    /// </summary>
    public enum WdSaveFormat
    {
        wdFormatDocument = 0,
        wdFormatHTML = 8,
        wdFormatXMLDocument = 12,
        wdFormatFlatXML = 19,
    }

    public enum WdSaveOptions
    {
        wdDoNotSaveChanges = 0,
    }

    public enum WdUnits
    {
        wdCharacter = 1,
    }

    public enum WdStoryType
    {
        wdMainTextStory = 1,
        wdFootnotesStory = 2,
        wdEndnotesStory = 3,
        wdTextFrameStory = 5,
    }

    public enum WdFootnoteLocation
    {
        wdBottomOfPage = 0,
        wdBeneathText = 1,
    }

    public enum WdNoteNumberStyle
    {
        wdNoteNumberStyleArabic = 0,
        wdNoteNumberStyleUppercaseRoman = 1,
        wdNoteNumberStyleLowercaseRoman = 2,
        wdNoteNumberStyleUppercaseLetter = 3,
        wdNoteNumberStyleLowercaseLetter = 4,
    }

    public enum WdFieldType
    {
        wdFieldEmpty = -1,
        wdFieldExpression = 34,
        wdFieldFormula = 49,
    }

    public enum WdInlineShapeType
    {
        wdInlineShapeEmbeddedOLEObject = 1,
        wdInlineShapeLinkedOLEObject = 2,
        wdInlineShapePicture = 3,
        wdInlineShapeChart = 12,
        wdInlineShapeLockedCanvas = 14,
    }

    public enum WdInformation
    {
        wdActiveEndPageNumber = 3,
        wdFirstCharacterLineNumber = 10,
    }
}
