// Stand-in for Microsoft Word's interop assembly: one story of a document (the main text, a footnote, an
// endnote or a text box) laid out as Word counts its character positions, over the OpenXml elements of
// the loaded package, and the edits that Range, Footnotes and Shape make at those positions.
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;
using M = DocumentFormat.OpenXml.Math;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>One character position: a character of a text element (Index), or a whole element.</summary>
    internal class Atom
    {
        public OpenXmlElement Node;
        public int Index = -1;
        public string Text;
        /// <summary>Field codes, field marks and floating-shape anchors: they hold a position but no text.</summary>
        public bool Hidden;
    }

    internal class Story
    {
        public readonly _Document Doc;
        public readonly OpenXmlElement Root;
        public readonly WdStoryType Type;
        private List<Atom> _atoms;
        private int _version = -1;

        public Story(_Document doc, OpenXmlElement root, WdStoryType type)
        {
            Doc = doc;
            Root = root;
            Type = type;
        }

        public List<Atom> Atoms
        {
            get
            {
                if (_atoms == null || _version != Doc.Version)
                {
                    _atoms = new List<Atom>();
                    Walk(Root);
                    _version = Doc.Version;
                }
                return _atoms;
            }
        }

        private void Add(OpenXmlElement node, string text, bool hidden)
        {
            _atoms.Add(new Atom { Node = node, Text = text, Hidden = hidden });
        }

        private void Walk(OpenXmlElement element)
        {
            foreach (OpenXmlElement child in element.ChildElements)
            {
                if (child is W.Paragraph)
                {
                    Walk(child);
                    Add(child, IsLastInCell(child) ? "\r\a" : "\r", false);
                }
                else if (child is W.TableRow)
                {
                    Walk(child);
                    Add(child, "\r\a", false);
                }
                else if (child is W.Text || child is M.Text || child is W.FieldCode)
                {
                    string text = child.InnerText;
                    for (int i = 0; i < text.Length; i++)
                    {
                        _atoms.Add(new Atom { Node = child, Index = i, Text = text[i].ToString(), Hidden = child is W.FieldCode });
                    }
                }
                else if (child is W.FieldChar)
                {
                    var type = ((W.FieldChar)child).FieldCharType.Value;
                    Add(child, type == W.FieldCharValues.Begin ? "\x13" : type == W.FieldCharValues.Separate ? "\x14" : "\x15", true);
                }
                else if (child is W.TabChar || child is W.PositionalTab)
                {
                    Add(child, "\t", false);
                }
                else if (child is W.Break)
                {
                    var br = (W.Break)child;
                    // Only a page break gives "\f" here. A column break, or any other typed break,
                    // gives "\v", whereas Word reports a column break as character 14.
                    Add(child, br.Type != null && br.Type.Value == W.BreakValues.Page ? "\f" : "\v", false);
                }
                else if (child is W.CarriageReturn)
                {
                    Add(child, "\v", false);
                }
                else if (child is W.NoBreakHyphen)
                {
                    Add(child, "\x1e", false);
                }
                else if (child is W.SoftHyphen)
                {
                    Add(child, "\x1f", false);
                }
                else if (child is W.SymbolChar)
                {
                    Add(child, ((char)Convert.ToInt32(((W.SymbolChar)child).Char.Value, 16)).ToString(), false);
                }
                else if (child is W.FootnoteReference || child is W.EndnoteReference
                         || child is W.FootnoteReferenceMark || child is W.EndnoteReferenceMark)
                {
                    Add(child, "\x02", false);
                }
                else if (ShapeElement.IsShape(child))
                {
                    bool floating = ShapeElement.IsFloating(child);
                    Add(child, floating ? "" : "\x01", floating);
                }
                else if (child is W.DeletedText || child is W.DeletedFieldCode || IsProperties(child))
                {
                }
                else
                {
                    Walk(child);
                }
            }
        }

        internal static bool IsProperties(OpenXmlElement e)
        {
            return e.LocalName.EndsWith("Pr") || e is W.TableGrid;
        }

        internal static bool IsLastInCell(OpenXmlElement p)
        {
            return p.Parent is W.TableCell && p.ElementsAfter().OfType<W.Paragraph>().FirstOrDefault() == null
                   && !p.ElementsAfter().OfType<W.Table>().Any();
        }

        internal static bool Contains(OpenXmlElement outer, OpenXmlElement inner)
        {
            for (OpenXmlElement e = inner; e != null; e = e.Parent)
            {
                if (e == outer) return true;
            }
            return false;
        }

        /// <summary>The positions an element covers: [start, end).</summary>
        public Range RangeOf(OpenXmlElement element)
        {
            List<Atom> atoms = Atoms;
            int start = -1, end = -1;
            for (int i = 0; i < atoms.Count; i++)
            {
                if (Contains(element, atoms[i].Node))
                {
                    if (start < 0) start = i;
                    end = i + 1;
                }
            }
            if (start < 0)
            {
                // An element with no position of its own (an empty run) sits before the next atom.
                start = end = IndexAfter(element);
            }
            return new Range(this, start, end);
        }

        /// <summary>The first position after an element in document order.</summary>
        private int IndexAfter(OpenXmlElement element)
        {
            List<Atom> atoms = Atoms;
            List<OpenXmlElement> order = Root.Descendants().ToList();
            int at = order.IndexOf(element);
            for (int i = 0; i < atoms.Count; i++)
            {
                if (order.IndexOf(atoms[i].Node) > at) return i;
            }
            return atoms.Count;
        }

        /// <summary>Paragraphs of this story in order, text boxes' own paragraphs left out.</summary>
        public List<W.Paragraph> Paragraphs()
        {
            return Atoms.Where(a => a.Node is W.Paragraph).Select(a => (W.Paragraph)a.Node).ToList();
        }

        // ---------------------------------------------------------------- edits

        /// <summary>Deletes the positions [start, end): characters, marks and elements.</summary>
        public void Delete(int start, int end)
        {
            List<Atom> atoms = Atoms.ToList();
            for (int i = Math.Min(end, atoms.Count) - 1; i >= start; i--)
            {
                Atom a = atoms[i];
                if (a.Index >= 0)
                {
                    OpenXmlLeafTextElement t = (OpenXmlLeafTextElement)a.Node;
                    t.Text = t.Text.Remove(a.Index, 1);
                    Preserve(t);
                }
                else if (a.Node is W.Paragraph)
                {
                    MergeWithNext((W.Paragraph)a.Node);
                }
                else if (a.Node is W.TableRow)
                {
                }
                else
                {
                    if (a.Node is W.FootnoteReference || a.Node is W.EndnoteReference)
                    {
                        Doc.RemoveNote(a.Node);
                    }
                    RemoveFromRun(a.Node);
                }
            }
            Doc.Changed();
        }

        /// <summary>
        /// Deleting a paragraph mark joins the paragraph to the next one, which keeps its own mark.
        /// A story's or a cell's last mark stays.
        /// </summary>
        private void MergeWithNext(W.Paragraph p)
        {
            W.Paragraph next = p.NextSibling() as W.Paragraph;
            if (next == null) return;
            OpenXmlElement first = next.ChildElements.FirstOrDefault(c => !(c is W.ParagraphProperties));
            foreach (OpenXmlElement c in p.ChildElements.Where(c => !(c is W.ParagraphProperties)).ToList())
            {
                c.Remove();
                if (first != null) first.InsertBeforeSelf(c);
                else next.AppendChild(c);
            }
            p.Remove();
        }

        internal static void RemoveFromRun(OpenXmlElement node)
        {
            OpenXmlElement run = node.Parent;
            node.Remove();
            if (run is W.Run && !run.ChildElements.Any(c => !(c is W.RunProperties)))
            {
                run.Remove();
            }
        }

        internal static void Preserve(OpenXmlLeafTextElement t)
        {
            if (t.Text.Length > 0 && (char.IsWhiteSpace(t.Text[0]) || char.IsWhiteSpace(t.Text[t.Text.Length - 1])))
            {
                t.SetAttribute(new OpenXmlAttribute("xml", "space", "http://www.w3.org/XML/1998/namespace", "preserve"));
            }
        }

        /// <summary>
        /// Inserts text before position pos: "\r" (or "\r\n", "\n") starts a new paragraph, "\t" a tab, "\v" a
        /// line break. New runs take the formatting of the run at the position. Returns the positions added.
        /// </summary>
        public int Insert(int pos, string text)
        {
            int before = Atoms.Count;
            OpenXmlElement parent, next;
            SplitAt(pos, out parent, out next);
            W.RunProperties rPr = FormatAt(parent, next);
            string[] lines = text.Replace("\r\n", "\r").Replace("\n", "\r").Split('\r');
            for (int l = 0; l < lines.Length; l++)
            {
                if (l > 0)
                {
                    SplitParagraph(parent, next);
                }
                foreach (string piece in SplitSpecial(lines[l]))
                {
                    W.Run run = new W.Run();
                    if (rPr != null) run.AppendChild((W.RunProperties)rPr.CloneNode(true));
                    if (piece == "\t") run.AppendChild(new W.TabChar());
                    else if (piece == "\v") run.AppendChild(new W.Break());
                    else run.AppendChild(new W.Text(piece) { Space = SpaceProcessingModeValues.Preserve });
                    if (next != null) parent.InsertBefore(run, next);
                    else parent.AppendChild(run);
                }
            }
            Doc.Changed();
            return Atoms.Count - before;
        }

        private static IEnumerable<string> SplitSpecial(string line)
        {
            int from = 0;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '\t' || line[i] == '\v')
                {
                    if (i > from) yield return line.Substring(from, i - from);
                    yield return line[i].ToString();
                    from = i + 1;
                }
            }
            if (line.Length > from) yield return line.Substring(from);
        }

        /// <summary>
        /// Finds the element boundary at pos, splitting a run or a text element where pos falls inside one:
        /// new content goes into parent before next (null = at the end of parent).
        /// </summary>
        internal void SplitAt(int pos, out OpenXmlElement parent, out OpenXmlElement next)
        {
            List<Atom> atoms = Atoms;
            if (pos >= atoms.Count) throw new ArgumentOutOfRangeException("pos");
            Atom a = atoms[pos];
            if (a.Node is W.Paragraph)
            {
                parent = a.Node;
                next = null;
                return;
            }
            if (a.Node is W.TableRow) throw new InvalidOperationException("No text can be inserted at the end of a table row.");
            OpenXmlElement node = a.Node;
            if (a.Index > 0)
            {
                OpenXmlLeafTextElement t = (OpenXmlLeafTextElement)a.Node;
                OpenXmlLeafTextElement rest = (OpenXmlLeafTextElement)t.CloneNode(true);
                rest.Text = t.Text.Substring(a.Index);
                t.Text = t.Text.Substring(0, a.Index);
                Preserve(t);
                Preserve(rest);
                t.InsertAfterSelf(rest);
                node = rest;
            }
            OpenXmlElement run = node.Parent;
            if (run is W.Run || run is M.Run)
            {
                if (node.ElementsBefore().Any(c => !IsProperties(c)))
                {
                    OpenXmlElement tail = run.CloneNode(false);
                    foreach (OpenXmlElement p in run.ChildElements.Where(IsProperties)) tail.AppendChild(p.CloneNode(true));
                    foreach (OpenXmlElement c in new[] { node }.Concat(node.ElementsAfter()).ToList())
                    {
                        c.Remove();
                        tail.AppendChild(c);
                    }
                    run.InsertAfterSelf(tail);
                    run = tail;
                }
                parent = run.Parent;
                next = run;
            }
            else
            {
                parent = run;
                next = node;
            }
            Doc.Changed();
        }

        private static W.RunProperties FormatAt(OpenXmlElement parent, OpenXmlElement next)
        {
            W.Run run = next as W.Run;
            if (run == null && next != null) run = next.Descendants<W.Run>().FirstOrDefault();
            if (run == null)
            {
                OpenXmlElement last = next != null ? next.PreviousSibling() : parent.LastChild;
                run = last as W.Run ?? (last != null ? last.Descendants<W.Run>().LastOrDefault() : null);
            }
            return run != null ? run.RunProperties : null;
        }

        /// <summary>
        /// Splits the paragraph holding the boundary (parent, next): what comes before it moves into a new
        /// paragraph placed before, with the same paragraph properties (less a section break).
        /// </summary>
        internal void SplitParagraph(OpenXmlElement parent, OpenXmlElement next)
        {
            OpenXmlElement cur = parent, boundary = next;
            OpenXmlElement carry = null;
            while (true)
            {
                List<OpenXmlElement> before = (boundary == null ? cur.ChildElements.ToList() : boundary.ElementsBefore().ToList())
                    .Where(c => !IsProperties(c)).ToList();
                if (cur is W.Paragraph)
                {
                    W.Paragraph np = new W.Paragraph();
                    W.ParagraphProperties pPr = ((W.Paragraph)cur).ParagraphProperties;
                    if (pPr != null)
                    {
                        W.ParagraphProperties copy = (W.ParagraphProperties)pPr.CloneNode(true);
                        if (copy.SectionProperties != null) copy.SectionProperties.Remove();
                        np.AppendChild(copy);
                    }
                    foreach (OpenXmlElement c in before)
                    {
                        c.Remove();
                        np.AppendChild(c);
                    }
                    if (carry != null) np.AppendChild(carry);
                    cur.InsertBeforeSelf(np);
                    break;
                }
                OpenXmlElement shell = cur.CloneNode(false);
                foreach (OpenXmlElement p in cur.ChildElements.Where(IsProperties)) shell.AppendChild(p.CloneNode(true));
                foreach (OpenXmlElement c in before)
                {
                    c.Remove();
                    shell.AppendChild(c);
                }
                if (carry != null) shell.AppendChild(carry);
                carry = shell;
                boundary = cur;
                cur = cur.Parent;
            }
            Doc.Changed();
        }

        /// <summary>Inserts whole elements (runs) at pos.</summary>
        public void InsertElements(int pos, IEnumerable<OpenXmlElement> elements)
        {
            OpenXmlElement parent, next;
            SplitAt(pos, out parent, out next);
            foreach (OpenXmlElement e in elements)
            {
                if (next != null) parent.InsertBefore(e, next);
                else parent.AppendChild(e);
            }
            Doc.Changed();
        }
    }
}
