// Stand-in for Microsoft Word's interop assembly: the shape edits (copy of a canvas member, conversion
// to an inline shape, ungrouping) made on the DrawingML / VML elements of the loaded package.
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public partial class _Document
    {
        /// <summary>A run holding a copy of the shape, as it is pasted.</summary>
        internal OpenXmlElement StandaloneRun(Shape shape)
        {
            return shape.Element.Parent.CloneNode(true);
        }
    }
}
