// Stand-in for Microsoft Word's interop assembly: the collections and objects that callers walk
// (paragraphs, footnotes, endnotes, tables, shapes, inline shapes, equations, fields, smart tags),
// each over the OpenXml elements of the loaded package.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;
using M = DocumentFormat.OpenXml.Math;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>A 1-based list, as Word's collections are.</summary>
    public abstract class ItemList<T> : IEnumerable
    {
        /// <summary>
        /// Items is filled once from the sequence it is given, so a collection keeps its members
        /// after later edits, whereas Word's collections follow the document. Endnotes, Tables,
        /// Fields, SmartTags and InlineShapes add no indexer here, so they cannot be indexed by
        /// number as Word's can.
        /// </summary>
        internal List<T> Items;

        internal ItemList(IEnumerable<T> items)
        {
            Items = items.ToList();
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class Paragraphs : ItemList<Paragraph>
    {
        internal Paragraphs(IEnumerable<Paragraph> items) : base(items) { }

        public Paragraph this[int Index]
        {
            // An Index outside 1..Count throws ArgumentOutOfRangeException from the list here,
            // where Word raises a COMException.
            get { return Items[Index - 1]; }
        }
    }

    public class Paragraph
    {
        private Story _story;
        private W.Paragraph _p;

        internal Paragraph(Story story, W.Paragraph p)
        {
            _story = story;
            _p = p;
        }

        public Range Range
        {
            get { return _story.RangeOf(_p); }
        }

        /// <summary>The paragraph Count places before this one in the same story; null before the first.</summary>
        public Paragraph Previous(ref object Count)
        {
            int count = Count == null || Count is System.Reflection.Missing ? 1 : Convert.ToInt32(Count);
            List<W.Paragraph> list = _story.Paragraphs();
            int i = list.IndexOf(_p) - count;
            return i >= 0 ? new Paragraph(_story, list[i]) : null;
        }
    }

    public class Footnotes : ItemList<Footnote>
    {
        private _Document _doc;
        private Range _range;

        internal Footnotes(_Document doc, Range range, IEnumerable<Footnote> items) : base(items)
        {
            _doc = doc;
            _range = range;
        }

        public Footnote this[int Index]
        {
            get { return Items[Index - 1]; }
        }

        /// <summary>Set on the section that holds the range (w:footnotePr/w:pos).</summary>
        public WdFootnoteLocation Location
        {
            // Only a setter exists here, so the location cannot be read back, unlike Word, where
            // Location is read/write.
            set
            {
                W.FootnoteProperties pr = _doc.FootnotePr(_range);
                W.FootnotePosition pos = pr.GetFirstChild<W.FootnotePosition>();
                if (pos == null) pos = pr.PrependChild(new W.FootnotePosition());
                pos.Val = value == WdFootnoteLocation.wdBeneathText ? W.FootnotePositionValues.BeneathText : W.FootnotePositionValues.PageBottom;
                _doc.Changed();
            }
        }

        /// <summary>Set on the section that holds the range (w:footnotePr/w:numFmt).</summary>
        public WdNoteNumberStyle NumberStyle
        {
            // Setter only here; in Word NumberStyle can also be read.
            set
            {
                W.FootnoteProperties pr = _doc.FootnotePr(_range);
                W.NumberingFormat fmt = pr.GetFirstChild<W.NumberingFormat>();
                if (fmt == null)
                {
                    fmt = new W.NumberingFormat();
                    W.FootnotePosition pos = pr.GetFirstChild<W.FootnotePosition>();
                    if (pos != null) pos.InsertAfterSelf(fmt);
                    else pr.PrependChild(fmt);
                }
                fmt.Val = _Document.NumberFormatOf(value);
                _doc.Changed();
            }
        }

        /// <summary>Adds a footnote whose mark follows the range and whose text is Text.</summary>
        public Footnote Add(Range Range, ref object Reference, ref object Text)
        {
            // The Reference argument is ignored, so the note always gets an automatic number,
            // whereas Word uses a custom mark when one is given.
            string text = Text == null || Text is System.Reflection.Missing ? "" : Text.ToString();
            return new Footnote(_doc, _doc.AddFootnote(Range, text));
        }
    }

    public class Footnote
    {
        private _Document _doc;
        private W.FootnoteReference _ref;

        internal Footnote(_Document doc, W.FootnoteReference reference)
        {
            _doc = doc;
            _ref = reference;
        }

        /// <summary>The note's text, without its own mark and its last paragraph mark.</summary>
        public Range Range
        {
            get { return _doc.NoteRange(_doc.NoteOf(_ref)); }
        }

        /// <summary>Removes the mark from the text and the note from the document.</summary>
        public void Delete()
        {
            _doc.RemoveNote(_ref);
            Story.RemoveFromRun(_ref);
            _doc.Changed();
        }
    }

    public class Endnotes : ItemList<Endnote>
    {
        internal Endnotes(IEnumerable<Endnote> items) : base(items) { }
    }

    public class Endnote
    {
        private _Document _doc;
        private W.EndnoteReference _ref;

        internal Endnote(_Document doc, W.EndnoteReference reference)
        {
            _doc = doc;
            _ref = reference;
        }

        public Range Range
        {
            get { return _doc.NoteRange(_doc.NoteOf(_ref)); }
        }
    }

    public class Tables : ItemList<Table>
    {
        internal Tables(IEnumerable<Table> items) : base(items) { }
    }

    public class Table
    {
        private Story _story;
        private W.Table _table;

        internal Table(Story story, W.Table table)
        {
            _story = story;
            _table = table;
        }

        public Range Range
        {
            get { return _story.RangeOf(_table); }
        }
    }

    public class OMaths : ItemList<OMath>
    {
        internal OMaths(IEnumerable<OMath> items) : base(items) { }

        public OMath this[int Index]
        {
            get { return Items[Index - 1]; }
        }
    }

    public class OMath
    {
        private Story _story;
        private M.OfficeMath _math;

        internal OMath(Story story, M.OfficeMath math)
        {
            _story = story;
            _math = math;
        }

        public Range Range
        {
            get { return _story.RangeOf(_math); }
        }
    }

    public class Fields : ItemList<Field>
    {
        internal Fields(IEnumerable<Field> items) : base(items) { }
    }

    public class Field
    {
        private Story _story;
        private W.FieldChar _begin;

        internal Field(Story story, W.FieldChar begin)
        {
            _story = story;
            _begin = begin;
        }

        /// <summary>The instruction text between the field's begin mark and its separator (or end).</summary>
        public Range Code
        {
            get
            {
                List<Atom> atoms = _story.Atoms;
                int b = atoms.FindIndex(a => a.Node == _begin);
                int depth = 0, e = b + 1;
                for (; e < atoms.Count; e++)
                {
                    W.FieldChar fc = atoms[e].Node as W.FieldChar;
                    if (fc == null) continue;
                    if (fc.FieldCharType.Value == W.FieldCharValues.Begin) depth++;
                    else if (depth == 0) break;
                    else if (fc.FieldCharType.Value == W.FieldCharValues.End) depth--;
                }
                return new Range(_story, b + 1, e) { IsCode = true };
            }
        }

        /// <summary>From the field's keyword: EQ is wdFieldFormula, = is wdFieldExpression.</summary>
        public WdFieldType Type
        {
            get
            {
                // Only EQ and = are told apart. Any other keyword gives wdFieldEmpty here, while
                // Word reports the field's own type, such as wdFieldPage for PAGE.
                string code = Code.Text.Trim();
                if (code.StartsWith("=")) return WdFieldType.wdFieldExpression;
                string keyword = code.Split(' ', '\\')[0].ToUpperInvariant();
                return keyword == "EQ" ? WdFieldType.wdFieldFormula : WdFieldType.wdFieldEmpty;
            }
        }
    }

    public class SmartTags : ItemList<SmartTag>
    {
        internal SmartTags(IEnumerable<SmartTag> items) : base(items) { }
    }

    public class SmartTag
    {
        private _Document _doc;
        private OpenXmlElement _tag;

        internal SmartTag(_Document doc, OpenXmlElement tag)
        {
            _doc = doc;
            _tag = tag;
        }

        /// <summary>Removes the tag and keeps its text.</summary>
        public void Delete()
        {
            foreach (OpenXmlElement c in _tag.ChildElements.Where(c => c.LocalName != "smartTagPr").ToList())
            {
                c.Remove();
                _tag.InsertBeforeSelf(c);
            }
            _tag.Remove();
            _doc.Changed();
        }
    }

    public class InlineShapes : ItemList<InlineShape>
    {
        internal InlineShapes(IEnumerable<InlineShape> items) : base(items) { }
    }

    public class InlineShape
    {
        private _Document _doc;
        internal OpenXmlElement Element;

        internal InlineShape(_Document doc, OpenXmlElement element)
        {
            _doc = doc;
            Element = element;
        }

        public WdInlineShapeType Type
        {
            get
            {
                switch (ShapeElement.Type(Element))
                {
                    case MsoShapeType.msoEmbeddedOLEObject: return WdInlineShapeType.wdInlineShapeEmbeddedOLEObject;
                    case MsoShapeType.msoLinkedOLEObject: return WdInlineShapeType.wdInlineShapeLinkedOLEObject;
                    case MsoShapeType.msoChart: return WdInlineShapeType.wdInlineShapeChart;
                    case MsoShapeType.msoCanvas: return WdInlineShapeType.wdInlineShapeLockedCanvas;
                }
                // Any type not matched above is reported as a picture, whereas Word has further
                // inline shape types, such as horizontal lines.
                return WdInlineShapeType.wdInlineShapePicture;
            }
        }

        public string AlternativeText
        {
            // Setter only here; in Word AlternativeText can also be read.
            set
            {
                ShapeElement.SetAlternativeText(Element, value);
                _doc.Changed();
            }
        }

        public OLEFormat OLEFormat
        {
            get { return OLEFormat.Of(Element); }
        }

        public void Select()
        {
            _doc.Application.Selection.Set(_doc.StoryOf(Element).RangeOf(Element), Element);
        }
    }

    public class OLEFormat
    {
        private string _progID;

        internal static OLEFormat Of(OpenXmlElement element)
        {
            string progID = ShapeElement.ProgID(element);
            if (progID == null)
            {
                throw new System.Runtime.InteropServices.COMException("This is not an OLE object.");
            }
            return new OLEFormat { _progID = progID };
        }

        public string ProgID
        {
            get { return _progID; }
        }
    }
}
