// Stand-in for Microsoft Word's interop assembly: floating shapes (text boxes, pictures, groups,
// drawing canvases, OLE objects) over the DrawingML / VML elements of the loaded package.
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public class Shapes : ItemList<Shape>
    {
        internal Shapes(IEnumerable<Shape> items) : base(items) { }

        public Shape this[object Index]
        {
            get { return Items[Convert.ToInt32(Index) - 1]; }
        }
    }

    public class CanvasShapes : ItemList<Shape>
    {
        internal CanvasShapes(IEnumerable<Shape> items) : base(items) { }
    }

    public class ShapeRange : ItemList<Shape>
    {
        internal ShapeRange(IEnumerable<Shape> items) : base(items) { }
    }

    public class Shape
    {
        internal _Document Doc;
        /// <summary>The run's w:drawing / w:pict / w:object / mc:AlternateContent, or a canvas member.</summary>
        internal OpenXmlElement Element;
        /// <summary>The canvas that holds a member; null for a shape of the text.</summary>
        internal Shape Canvas;

        internal Shape(_Document doc, OpenXmlElement element, Shape canvas)
        {
            Doc = doc;
            Element = element;
            Canvas = canvas;
        }

        public MsoShapeType Type
        {
            get { return ShapeElement.Type(Element); }
        }

        public string AlternativeText
        {
            set
            {
                ShapeElement.SetAlternativeText(Element, value);
                Doc.Changed();
            }
        }

        public OLEFormat OLEFormat
        {
            get { return OLEFormat.Of(Element); }
        }

        public void Select(ref object Replace)
        {
            Doc.Application.Selection.Set(null, this);
        }

        /// <summary>The paragraph the shape is anchored to.</summary>
        public Range Anchor
        {
            get
            {
                OpenXmlElement e = Canvas != null ? Canvas.Element : Element;
                W.Paragraph p = e.Ancestors<W.Paragraph>().First();
                return Doc.StoryOf(p).RangeOf(p);
            }
        }

        public void Delete()
        {
            if (Canvas != null) Element.Remove();
            else Story.RemoveFromRun(Element);
            Doc.Changed();
        }

        /// <summary>The members of a drawing canvas.</summary>
        public CanvasShapes CanvasItems
        {
            get
            {
                OpenXmlElement canvas = Type == MsoShapeType.msoCanvas ? ShapeElement.Graphic(Element) : null;
                IEnumerable<OpenXmlElement> members = canvas == null ? Enumerable.Empty<OpenXmlElement>()
                    : canvas.ChildElements.Where(c => c.LocalName == "wsp" || c.LocalName == "pic" || c.LocalName == "wgp" || c.LocalName == "graphicFrame");
                return new CanvasShapes(members.Select(m => new Shape(Doc, m, this)));
            }
        }

        public TextFrame TextFrame
        {
            get { return new TextFrame(this); }
        }

        /// <summary>Makes the shape inline where it is anchored.</summary>
        public InlineShape ConvertToInlineShape()
        {
            Element = Doc.ToInline(Element);
            return new InlineShape(Doc, Element);
        }

        /// <summary>Takes a group apart into the shapes it held.</summary>
        public ShapeRange Ungroup()
        {
            return new ShapeRange(Doc.Ungroup(Element).Select(e => new Shape(Doc, e, null)));
        }
    }

    public class TextFrame
    {
        private Shape _shape;

        internal TextFrame(Shape shape)
        {
            _shape = shape;
        }

        /// <summary>-1 (true) when the shape holds text, 0 otherwise, as Word answers.</summary>
        public int HasText
        {
            get
            {
                W.TextBoxContent box = ShapeElement.TextBox(_shape.Element);
                return box != null && box.InnerText.Length > 0 ? -1 : 0;
            }
        }

        /// <summary>The text box's whole text, its last paragraph mark included.</summary>
        public Range TextRange
        {
            get
            {
                W.TextBoxContent box = ShapeElement.TextBox(_shape.Element);
                if (box == null) throw new System.Runtime.InteropServices.COMException("This shape has no text frame.");
                Story story = _shape.Doc.StoryOf(box.Descendants<W.Paragraph>().First());
                return new Range(story, 0, story.Atoms.Count);
            }
        }
    }
}
