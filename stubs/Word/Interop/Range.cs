// Stand-in for Microsoft Word's interop assembly: Range, a span of character positions of one story.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public class Range
    {
        internal Story Story;
        internal int Start;
        internal int End;
        /// <summary>A field's code: its text is the hidden instruction text.</summary>
        internal bool IsCode;

        internal Range(Story story, int start, int end)
        {
            Story = story;
            Start = start;
            End = end;
        }

        private IEnumerable<Atom> Atoms
        {
            get
            {
                List<Atom> atoms = Story.Atoms;
                for (int i = Math.Max(0, Start); i < Math.Min(End, atoms.Count); i++) yield return atoms[i];
            }
        }

        public string Text
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (Atom a in Atoms)
                {
                    if (!a.Hidden || (IsCode && a.Node is W.FieldCode)) sb.Append(a.Text);
                }
                return sb.ToString();
            }
            set
            {
                if (IsCode)
                {
                    SetCode(value);
                    return;
                }
                Story.Delete(Start, End);
                End = Start + (string.IsNullOrEmpty(value) ? 0 : Story.Insert(Start, value));
            }
        }

        /// <summary>A field code is rewritten in its first instruction element; the others are emptied.</summary>
        private void SetCode(string value)
        {
            List<W.FieldCode> codes = Atoms.Select(a => a.Node).OfType<W.FieldCode>().Distinct().ToList();
            codes[0].Text = value;
            codes[0].Space = SpaceProcessingModeValues.Preserve;
            foreach (W.FieldCode c in codes.Skip(1)) Story.RemoveFromRun(c);
            Story.Doc.Changed();
        }

        public WdStoryType StoryType
        {
            get { return Story.Type; }
        }

        /// <summary>The unit after this range (only characters are counted); null past the story's end.</summary>
        public Range Next(ref object Unit, ref object Count)
        {
            // Unit is ignored here, so each step always moves one visible character, unlike Word,
            // whose Range.Next steps by the unit it is given (a word, a sentence, a paragraph and
            // so on).
            int count = Count == null || Count is System.Reflection.Missing ? 1 : Convert.ToInt32(Count);
            List<Atom> atoms = Story.Atoms;
            int pos = End;
            Range r = null;
            for (int n = 0; n < count; n++)
            {
                while (pos < atoms.Count && atoms[pos].Hidden) pos++;
                if (pos >= atoms.Count) return null;
                r = new Range(Story, pos, pos + 1);
                pos++;
            }
            return r;
        }

        public Footnotes Footnotes
        {
            get { return new Footnotes(Story.Doc, this, Atoms.Where(a => a.Node is W.FootnoteReference).Select(a => new Footnote(Story.Doc, (W.FootnoteReference)a.Node))); }
        }

        public Words Words
        {
            get { return new Words(this); }
        }

        public Characters Characters
        {
            get { return new Characters(this); }
        }

        public Fields Fields
        {
            get
            {
                List<Field> fields = new List<Field>();
                foreach (Atom a in Atoms)
                {
                    W.FieldChar fc = a.Node as W.FieldChar;
                    if (fc != null && fc.FieldCharType.Value == W.FieldCharValues.Begin) fields.Add(new Field(Story, fc));
                }
                return new Fields(fields);
            }
        }

        public InlineShapes InlineShapes
        {
            get { return new InlineShapes(Atoms.Where(a => !a.Hidden && ShapeElement.IsShape(a.Node)).Select(a => new InlineShape(Story.Doc, a.Node))); }
        }

        public Paragraphs Paragraphs
        {
            get
            {
                List<Paragraph> list = new List<Paragraph>();
                List<Atom> atoms = Story.Atoms;
                int from = 0;
                for (int i = 0; i < atoms.Count; i++)
                {
                    if (!(atoms[i].Node is W.Paragraph)) continue;
                    // The paragraph holds positions [from, i]; it belongs when it overlaps the range.
                    if (from < Math.Max(End, Start + 1) && i >= Start) list.Add(new Paragraph(Story, (W.Paragraph)atoms[i].Node));
                    from = i + 1;
                }
                return new Paragraphs(list);
            }
        }

        public void Select()
        {
            Story.Doc.Application.Selection.Set(this, null);
        }

        /// <summary>
        /// Replaces the range with what Selection.Copy put on Word's clipboard; a paragraph mark that ends the
        /// range stays. Floating shapes replace nothing: they are anchored at the range's start.
        /// </summary>
        public void Paste()
        {
            List<OpenXmlElement> clip = Story.Doc.Application.Clipboard;
            // With nothing on the clipboard this stub returns and leaves the range unchanged,
            // unlike Word, which raises an error that the clipboard is empty or not valid.
            if (clip == null) return;
            bool floating = clip.All(e => e.ChildElements.Any(ShapeElement.IsShape) && e.ChildElements.Where(ShapeElement.IsShape).All(ShapeElement.IsFloating));
            int end = End;
            if (end > Start && Story.Atoms[end - 1].Node is W.Paragraph) end--;
            if (!floating) Story.Delete(Start, end);
            int before = Story.Atoms.Count;
            Story.InsertElements(Start, clip.Select(e => e.CloneNode(true)));
            End = floating ? End + Story.Atoms.Count - before : Start + Story.Atoms.Count - before;
        }

        public void InsertBefore(string Text)
        {
            End += Story.Insert(Start, Text);
        }
    }

    public class Words
    {
        private Range _range;

        internal Words(Range range)
        {
            _range = range;
        }

        /// <summary>The word holding the range's first position, with the spaces that follow it.</summary>
        public Range First
        {
            get
            {
                List<Atom> atoms = _range.Story.Atoms;
                int s = _range.Start;
                while (s < atoms.Count && atoms[s].Hidden) s++;
                if (s >= atoms.Count) return new Range(_range.Story, s, s);
                int cls = Class(atoms[s].Text, s);
                int b = s, e = s + 1;
                while (b > 0 && !atoms[b - 1].Hidden && Class(atoms[b - 1].Text, b - 1) == cls) b--;
                while (e < atoms.Count && !atoms[e].Hidden && Class(atoms[e].Text, e) == cls) e++;
                if (cls != 0)
                {
                    while (e < atoms.Count && !atoms[e].Hidden && Class(atoms[e].Text, e) == 0) e++;
                }
                return new Range(_range.Story, b, e);
            }
        }

        /// <summary>Word breaks words where the kind of character changes; marks and signs stand alone.</summary>
        private static int Class(string text, int pos)
        {
            char c = text[0];
            if (c == ' ' || c == '\u3000' || c == '\u00A0') return 0;
            if (char.IsLetterOrDigit(c) && c < 0x3000) return 1;
            if (c >= 0x3040 && c <= 0x309F) return 2;
            if ((c >= 0x30A0 && c <= 0x30FF) || (c >= 0xFF66 && c <= 0xFF9F)) return 3;
            if ((c >= 0x4E00 && c <= 0x9FFF) || (c >= 0x3400 && c <= 0x4DBF)) return 4;
            if (char.IsLetterOrDigit(c)) return 5;
            return -1 - pos;
        }
    }

    public class Characters
    {
        private Range _range;

        internal Characters(Range range)
        {
            _range = range;
        }

        private List<int> Positions
        {
            get
            {
                List<Atom> atoms = _range.Story.Atoms;
                List<int> list = new List<int>();
                for (int i = Math.Max(0, _range.Start); i < Math.Min(_range.End, atoms.Count); i++)
                {
                    if (!atoms[i].Hidden) list.Add(i);
                }
                return list;
            }
        }

        public int Count
        {
            get { return Positions.Count; }
        }

        public Range First
        {
            get
            {
                List<int> p = Positions;
                int s = p.Count > 0 ? p[0] : _range.Start;
                return new Range(_range.Story, s, p.Count > 0 ? s + 1 : s);
            }
        }
    }
}
