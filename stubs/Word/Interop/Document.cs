// Stand-in for Microsoft Word's interop assembly: a document, read from a .docx with DocumentFormat.OpenXml
// into an editable in-memory package (an .htm is kept as it is), changed in place by the calls below
// and saved as HTML (HtmlExport.cs), as flat XML (pkg:package) or as the package itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using M = DocumentFormat.OpenXml.Math;

namespace Microsoft.Office.Interop.Word
{
    public partial class _Document
    {
        internal readonly ApplicationClass Application;
        private string _fullName;
        private byte[] _html;
        private MemoryStream _stream;
        internal WordprocessingDocument Package;
        private WebOptions _webOptions = new WebOptions();
        private Dictionary<OpenXmlElement, Story> _stories = new Dictionary<OpenXmlElement, Story>();
        /// <summary>Raised by every change, so that stories lay out their positions again.</summary>
        internal int Version;

        internal _Document(ApplicationClass app, string fileName)
        {
            Application = app;
            _fullName = Path.GetFullPath(fileName);
            byte[] bytes = File.ReadAllBytes(fileName);
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            // An .htm or .html file is only kept as its bytes, and Package stays null, whereas
            // Word converts it into an editable document. Members that go through Package or Body
            // then throw, AcceptAllRevisions does nothing, and SaveAs writes these bytes back
            // whatever format is asked.
            if (ext == ".htm" || ext == ".html")
            {
                _html = bytes;
                return;
            }
            _stream = new MemoryStream();
            _stream.Write(bytes, 0, bytes.Length);
            try
            {
                Package = WordprocessingDocument.Open(_stream, true);
                NormaliseSimpleFields();
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException("Word cannot open this file: " + Path.GetFileName(fileName) + " (" + ex.Message + ")");
            }
        }

        internal void Changed()
        {
            Version++;
        }

        internal W.Body Body
        {
            get { return Package.MainDocumentPart.Document.Body; }
        }

        internal Story Main
        {
            get { return StoryFor(Body, WdStoryType.wdMainTextStory); }
        }

        private Story StoryFor(OpenXmlElement root, WdStoryType type)
        {
            Story s;
            if (!_stories.TryGetValue(root, out s))
            {
                s = new Story(this, root, type);
                _stories[root] = s;
            }
            return s;
        }

        /// <summary>The story an element belongs to.</summary>
        internal Story StoryOf(OpenXmlElement e)
        {
            for (OpenXmlElement a = e.Parent; a != null; a = a.Parent)
            {
                if (a is W.TextBoxContent) return StoryFor(a, WdStoryType.wdTextFrameStory);
                if (a is W.Footnote) return StoryFor(a, WdStoryType.wdFootnotesStory);
                if (a is W.Endnote) return StoryFor(a, WdStoryType.wdEndnotesStory);
                if (a is W.Body) return Main;
            }
            return Main;
        }

        private Range All
        {
            get { return new Range(Main, 0, Main.Atoms.Count); }
        }

        /// <summary>w:fldSimple is laid out as the begin / code / separate / result / end runs Word edits.</summary>
        private void NormaliseSimpleFields()
        {
            foreach (OpenXmlPart part in TextParts())
            {
                foreach (W.SimpleField f in part.RootElement.Descendants<W.SimpleField>().ToList())
                {
                    W.RunProperties rPr = f.Descendants<W.RunProperties>().FirstOrDefault();
                    Func<OpenXmlElement, W.Run> run = c =>
                    {
                        W.Run r = new W.Run();
                        if (rPr != null) r.AppendChild(rPr.CloneNode(true));
                        r.AppendChild(c);
                        return r;
                    };
                    f.InsertBeforeSelf(run(new W.FieldChar { FieldCharType = W.FieldCharValues.Begin }));
                    f.InsertBeforeSelf(run(new W.FieldCode(f.Instruction.Value) { Space = SpaceProcessingModeValues.Preserve }));
                    f.InsertBeforeSelf(run(new W.FieldChar { FieldCharType = W.FieldCharValues.Separate }));
                    foreach (OpenXmlElement c in f.ChildElements.Where(c => !(c is W.FieldData)).ToList())
                    {
                        c.Remove();
                        f.InsertBeforeSelf(c);
                    }
                    f.InsertBeforeSelf(run(new W.FieldChar { FieldCharType = W.FieldCharValues.End }));
                    f.Remove();
                }
            }
        }

        /// <summary>The parts that hold text: the body, notes, headers and footers.</summary>
        internal IEnumerable<OpenXmlPart> TextParts()
        {
            MainDocumentPart main = Package.MainDocumentPart;
            yield return main;
            if (main.FootnotesPart != null) yield return main.FootnotesPart;
            if (main.EndnotesPart != null) yield return main.EndnotesPart;
            foreach (HeaderPart h in main.HeaderParts) yield return h;
            foreach (FooterPart f in main.FooterParts) yield return f;
        }

        // ---------------------------------------------------------------- properties

        public string FullName
        {
            get { return _fullName; }
        }

        public string Name
        {
            get { return Path.GetFileName(_fullName); }
        }

        public WebOptions WebOptions
        {
            get { return _webOptions; }
        }

        public PageSetup PageSetup
        {
            get { return new PageSetup(this); }
        }

        /// <summary>Author, Last Author, Creation Date and Last Save Time from the core properties.</summary>
        public object BuiltInDocumentProperties
        {
            get
            {
                // Only these four entries exist, whereas Word's collection holds many more
                // built-in properties, such as Title and Subject; a date the package lacks gives
                // null here.
                Dictionary<string, object> values = new Dictionary<string, object>();
                var p = Package != null ? Package.PackageProperties : null;
                values["Author"] = p != null && p.Creator != null ? p.Creator : "";
                values["Last Author"] = p != null && p.LastModifiedBy != null ? p.LastModifiedBy : "";
                values["Creation Date"] = p != null && p.Created.HasValue ? (object)p.Created.Value.ToLocalTime() : null;
                values["Last Save Time"] = p != null && p.Modified.HasValue ? (object)p.Modified.Value.ToLocalTime() : null;
                return new Microsoft.Office.Core.DocumentProperties(values);
            }
        }

        internal W.SectionProperties LastSection
        {
            get { return Body.Elements<W.SectionProperties>().LastOrDefault() ?? Body.Descendants<W.SectionProperties>().LastOrDefault(); }
        }

        /// <summary>The document's default font size in points (w:docDefaults, else 10.5pt).</summary>
        internal double DefaultFontSize
        {
            get
            {
                W.Styles styles = Package.MainDocumentPart.StyleDefinitionsPart?.Styles;
                W.FontSize sz = styles?.DocDefaults?.RunPropertiesDefault?.Descendants<W.FontSize>().FirstOrDefault();
                W.Style normal = styles?.Elements<W.Style>().FirstOrDefault(s => s.Default != null && s.Default.Value && s.Type.Value == W.StyleValues.Paragraph);
                W.FontSize nsz = normal?.StyleRunProperties?.FontSize;
                if (nsz != null) sz = nsz;
                return sz != null ? double.Parse(sz.Val.Value) / 2 : 10.5;
            }
        }

        internal double TextWidth
        {
            get
            {
                W.SectionProperties s = LastSection;
                W.PageSize size = s?.GetFirstChild<W.PageSize>();
                W.PageMargin mar = s?.GetFirstChild<W.PageMargin>();
                double w = size?.Width != null ? size.Width.Value : 11906;
                return w - (mar?.Left != null ? mar.Left.Value : 1701) - (mar?.Right != null ? mar.Right.Value : 1701);
            }
        }

        internal double TextHeight
        {
            get
            {
                W.SectionProperties s = LastSection;
                W.PageSize size = s?.GetFirstChild<W.PageSize>();
                W.PageMargin mar = s?.GetFirstChild<W.PageMargin>();
                double h = size?.Height != null ? size.Height.Value : 16838;
                return h - Math.Abs(mar?.Top != null ? mar.Top.Value : 1985) - Math.Abs(mar?.Bottom != null ? mar.Bottom.Value : 1701);
            }
        }

        // ---------------------------------------------------------------- collections

        public Paragraphs Paragraphs
        {
            get { return new Paragraphs(Main.Paragraphs().Select(p => new Paragraph(Main, p))); }
        }

        public Footnotes Footnotes
        {
            get { return All.Footnotes; }
        }

        public Endnotes Endnotes
        {
            get { return new Endnotes(Main.Atoms.Select(a => a.Node).OfType<W.EndnoteReference>().Select(r => new Endnote(this, r))); }
        }

        /// <summary>The tables of the main text (not those nested in another table).</summary>
        public Tables Tables
        {
            get { return new Tables(Body.Descendants<W.Table>().Where(t => !t.Ancestors<W.Table>().Any() && StoryOf(t) == Main).Select(t => new Table(Main, t))); }
        }

        public InlineShapes InlineShapes
        {
            get { return All.InlineShapes; }
        }

        /// <summary>The floating shapes anchored in the main text.</summary>
        public Shapes Shapes
        {
            get { return new Shapes(Main.Atoms.Where(a => a.Hidden && ShapeElement.IsShape(a.Node)).Select(a => new Shape(this, a.Node, null))); }
        }

        public OMaths OMaths
        {
            get { return new OMaths(Body.Descendants<M.OfficeMath>().Where(m => StoryOf(m) == Main && !m.Ancestors<M.OfficeMath>().Any()).Select(m => new OMath(Main, m))); }
        }

        public SmartTags SmartTags
        {
            get { return new SmartTags(Body.Descendants().Where(t => t.LocalName == "smartTag" && t.NamespaceUri == "http://schemas.openxmlformats.org/wordprocessingml/2006/main").Select(t => new SmartTag(this, t))); }
        }

        // ---------------------------------------------------------------- notes

        internal OpenXmlElement NoteOf(OpenXmlElement reference)
        {
            if (reference is W.FootnoteReference)
            {
                long id = ((W.FootnoteReference)reference).Id.Value;
                return Package.MainDocumentPart.FootnotesPart.Footnotes.Elements<W.Footnote>().First(f => f.Id.Value == id);
            }
            long eid = ((W.EndnoteReference)reference).Id.Value;
            return Package.MainDocumentPart.EndnotesPart.Endnotes.Elements<W.Endnote>().First(f => f.Id.Value == eid);
        }

        /// <summary>A note's text: after its own mark, without its last paragraph mark.</summary>
        internal Range NoteRange(OpenXmlElement note)
        {
            Story story = StoryFor(note, note is W.Footnote ? WdStoryType.wdFootnotesStory : WdStoryType.wdEndnotesStory);
            List<Atom> atoms = story.Atoms;
            int start = atoms.FindIndex(a => a.Node is W.FootnoteReferenceMark || a.Node is W.EndnoteReferenceMark) + 1;
            return new Range(story, start, Math.Max(start, atoms.Count - 1));
        }

        internal void RemoveNote(OpenXmlElement reference)
        {
            OpenXmlElement note = NoteOf(reference);
            _stories.Remove(note);
            note.Remove();
        }

        internal W.FootnoteReference AddFootnote(Range range, string text)
        {
            MainDocumentPart main = Package.MainDocumentPart;
            FootnotesPart part = main.FootnotesPart;
            if (part == null)
            {
                part = main.AddNewPart<FootnotesPart>();
                part.Footnotes = new W.Footnotes(
                    new W.Footnote(new W.Paragraph(new W.Run(new W.SeparatorMark()))) { Type = W.FootnoteEndnoteValues.Separator, Id = -1 },
                    new W.Footnote(new W.Paragraph(new W.Run(new W.ContinuationSeparatorMark()))) { Type = W.FootnoteEndnoteValues.ContinuationSeparator, Id = 0 });
            }
            long id = part.Footnotes.Elements<W.Footnote>().Max(f => f.Id.Value) + 1;
            string textStyle = StyleIdByName("footnote text");
            string refStyle = StyleIdByName("footnote reference");
            Func<W.RunProperties> refProps = () => refStyle != null
                ? new W.RunProperties(new W.RunStyle { Val = refStyle })
                : new W.RunProperties(new W.VerticalTextAlignment { Val = W.VerticalPositionValues.Superscript });
            W.Footnote note = new W.Footnote { Id = id };
            string[] lines = text.Replace("\r\n", "\r").Split('\r');
            for (int i = 0; i < lines.Length; i++)
            {
                W.Paragraph p = new W.Paragraph();
                if (textStyle != null) p.AppendChild(new W.ParagraphProperties(new W.ParagraphStyleId { Val = textStyle }));
                if (i == 0) p.AppendChild(new W.Run(refProps(), new W.FootnoteReferenceMark()));
                if (lines[i].Length > 0) p.AppendChild(new W.Run(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve }));
                note.AppendChild(p);
            }
            part.Footnotes.AppendChild(note);
            W.FootnoteReference reference = new W.FootnoteReference { Id = id };
            range.Story.InsertElements(range.End, new[] { new W.Run(refProps(), reference) });
            Changed();
            return reference;
        }

        internal string StyleIdByName(string name)
        {
            W.Styles styles = Package.MainDocumentPart.StyleDefinitionsPart?.Styles;
            W.Style s = styles?.Elements<W.Style>().FirstOrDefault(x => x.StyleName != null && string.Equals(x.StyleName.Val.Value, name, StringComparison.OrdinalIgnoreCase));
            return s?.StyleId?.Value;
        }

        /// <summary>The footnote properties of the section holding the range (made when it has none).</summary>
        internal W.FootnoteProperties FootnotePr(Range range)
        {
            W.SectionProperties sect = null;
            if (range != null && range.Story == Main && range.Start < Main.Atoms.Count)
            {
                OpenXmlElement node = Main.Atoms[range.Start].Node;
                W.Paragraph p = node as W.Paragraph ?? node.Ancestors<W.Paragraph>().LastOrDefault();
                foreach (W.Paragraph q in new[] { p }.Concat(p.ElementsAfter().OfType<W.Paragraph>()))
                {
                    sect = q.ParagraphProperties?.SectionProperties;
                    if (sect != null) break;
                }
            }
            if (sect == null) sect = Body.Elements<W.SectionProperties>().LastOrDefault();
            if (sect == null) sect = Body.AppendChild(new W.SectionProperties());
            W.FootnoteProperties pr = sect.GetFirstChild<W.FootnoteProperties>();
            if (pr == null)
            {
                pr = new W.FootnoteProperties();
                OpenXmlElement last = sect.ChildElements.LastOrDefault(c => c is W.HeaderReference || c is W.FooterReference);
                if (last != null) last.InsertAfterSelf(pr);
                else sect.PrependChild(pr);
            }
            return pr;
        }

        internal static W.NumberFormatValues NumberFormatOf(WdNoteNumberStyle style)
        {
            switch (style)
            {
                case WdNoteNumberStyle.wdNoteNumberStyleLowercaseRoman: return W.NumberFormatValues.LowerRoman;
                case WdNoteNumberStyle.wdNoteNumberStyleUppercaseRoman: return W.NumberFormatValues.UpperRoman;
                case WdNoteNumberStyle.wdNoteNumberStyleLowercaseLetter: return W.NumberFormatValues.LowerLetter;
                case WdNoteNumberStyle.wdNoteNumberStyleUppercaseLetter: return W.NumberFormatValues.UpperLetter;
            }
            return W.NumberFormatValues.Decimal;
        }

        // ---------------------------------------------------------------- clipboard

        /// <summary>The runs of a range, as Selection.Copy takes them (paragraph marks left out).</summary>
        internal List<OpenXmlElement> CopyRuns(Range range)
        {
            List<OpenXmlElement> runs = new List<OpenXmlElement>();
            List<Atom> atoms = range.Story.Atoms;
            W.Run cur = null;
            OpenXmlElement curText = null;
            for (int i = Math.Max(0, range.Start); i < Math.Min(range.End, atoms.Count); i++)
            {
                Atom a = atoms[i];
                if (a.Node is W.Paragraph || a.Node is W.TableRow) continue;
                W.Run src = a.Node.Ancestors<W.Run>().FirstOrDefault();
                if (a.Index >= 0 && curText == a.Node)
                {
                    ((W.Text)cur.LastChild).Text += a.Text;
                    continue;
                }
                cur = new W.Run();
                if (src?.RunProperties != null) cur.AppendChild(src.RunProperties.CloneNode(true));
                if (a.Index >= 0) cur.AppendChild(new W.Text(a.Text) { Space = SpaceProcessingModeValues.Preserve });
                else cur.AppendChild(a.Node.CloneNode(true));
                curText = a.Index >= 0 ? a.Node : null;
                runs.Add(cur);
            }
            return runs;
        }

        // ---------------------------------------------------------------- revisions

        /// <summary>Accepts every tracked change of the body, notes, headers and footers.</summary>
        public void AcceptAllRevisions()
        {
            if (Package == null) return;
            const string ns = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            foreach (OpenXmlPart part in TextParts())
            {
                OpenXmlElement root = part.RootElement;
                foreach (OpenXmlElement e in root.Descendants().Where(d => d.NamespaceUri == ns).ToList())
                {
                    switch (e.LocalName)
                    {
                        case "rPrChange":
                        case "pPrChange":
                        case "sectPrChange":
                        case "tblPrChange":
                        case "trPrChange":
                        case "tcPrChange":
                        case "tblGridChange":
                        case "tblPrExChange":
                        case "numberingChange":
                        case "cellIns":
                        case "moveFromRangeStart":
                        case "moveFromRangeEnd":
                        case "moveToRangeStart":
                        case "moveToRangeEnd":
                            e.Remove();
                            break;
                        case "ins":
                        case "moveTo":
                            if (e.Parent is W.RunProperties || e.Parent is W.ParagraphMarkRunProperties || e.Parent is W.TableRowProperties) e.Remove();
                            else Unwrap(e);
                            break;
                        case "del":
                        case "moveFrom":
                            if (e.Parent is W.ParagraphMarkRunProperties)
                            {
                                W.Paragraph p = e.Ancestors<W.Paragraph>().First();
                                e.Remove();
                                JoinNext(p);
                            }
                            else if (e.Parent is W.TableRowProperties) e.Ancestors<W.TableRow>().First().Remove();
                            else if (e.Parent != null) e.Remove();
                            break;
                        case "cellDel":
                            e.Ancestors<W.TableCell>().First().Remove();
                            break;
                    }
                }
            }
            Changed();
        }

        private static void Unwrap(OpenXmlElement e)
        {
            foreach (OpenXmlElement c in e.ChildElements.ToList())
            {
                c.Remove();
                e.InsertBeforeSelf(c);
            }
            e.Remove();
        }

        /// <summary>A deleted paragraph mark: the paragraph's content joins the next paragraph.</summary>
        private static void JoinNext(W.Paragraph p)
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

        // ---------------------------------------------------------------- save / close

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            // Of the arguments, only FileName and FileFormat are read; Word also applies Password,
            // Encoding, LineEnding and the rest. Any format other than wdFormatHTML and
            // wdFormatFlatXML, plain text, .doc and PDF among them, gets the .docx package bytes,
            // whereas Word writes the format asked for.
            string path = Path.GetFullPath(FileName.ToString());
            WdSaveFormat format = FileFormat == null || FileFormat is System.Reflection.Missing
                ? WdSaveFormat.wdFormatXMLDocument : (WdSaveFormat)Convert.ToInt32(FileFormat);
            if (_html != null)
            {
                File.WriteAllBytes(path, _html);
            }
            else if (format == WdSaveFormat.wdFormatHTML)
            {
                new HtmlExport(this).Write(path);
            }
            else if (format == WdSaveFormat.wdFormatFlatXML)
            {
                WriteFlatXml(path);
            }
            else
            {
                File.WriteAllBytes(path, PackageBytes());
            }
            _fullName = path;
        }

        private byte[] PackageBytes()
        {
            Package.Save();
            return _stream.ToArray();
        }

        /// <summary>Word's single-file XML: every part of the package as a pkg:part.</summary>
        private void WriteFlatXml(string path)
        {
            const string pkg = "http://schemas.microsoft.com/office/2006/xmlPackage";
            using (ZipArchive zip = new ZipArchive(new MemoryStream(PackageBytes()), ZipArchiveMode.Read))
            {
                XmlDocument types = new XmlDocument();
                using (Stream s = zip.GetEntry("[Content_Types].xml").Open()) types.Load(s);
                Dictionary<string, string> defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                Dictionary<string, string> overrides = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (XmlElement e in types.DocumentElement.ChildNodes.OfType<XmlElement>())
                {
                    if (e.LocalName == "Default") defaults[e.GetAttribute("Extension")] = e.GetAttribute("ContentType");
                    else overrides[e.GetAttribute("PartName")] = e.GetAttribute("ContentType");
                }
                XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false) };
                using (XmlWriter w = XmlWriter.Create(path, settings))
                {
                    w.WriteStartDocument(true);
                    w.WriteProcessingInstruction("mso-application", "progid=\"Word.Document\"");
                    w.WriteStartElement("pkg", "package", pkg);
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (entry.FullName == "[Content_Types].xml" || entry.FullName.EndsWith("/")) continue;
                        string name = "/" + entry.FullName;
                        string type;
                        if (!overrides.TryGetValue(name, out type)) defaults.TryGetValue(Path.GetExtension(name).TrimStart('.'), out type);
                        w.WriteStartElement("pkg", "part", pkg);
                        w.WriteAttributeString("pkg", "name", pkg, name);
                        w.WriteAttributeString("pkg", "contentType", pkg, type ?? "application/octet-stream");
                        using (Stream s = entry.Open())
                        {
                            if (type != null && type.EndsWith("xml"))
                            {
                                XmlDocument part = new XmlDocument();
                                part.Load(s);
                                w.WriteStartElement("pkg", "xmlData", pkg);
                                part.DocumentElement.WriteTo(w);
                                w.WriteEndElement();
                            }
                            else
                            {
                                MemoryStream ms = new MemoryStream();
                                s.CopyTo(ms);
                                w.WriteAttributeString("pkg", "compression", pkg, "store");
                                w.WriteElementString("pkg", "binaryData", pkg, Convert.ToBase64String(ms.ToArray(), Base64FormattingOptions.InsertLineBreaks));
                            }
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
            }
        }

        /// <summary>Closes without saving.</summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            // SaveChanges is ignored and nothing is written, whereas Word saves first when it is
            // wdSaveChanges and asks when it is wdPromptToSaveChanges.
            if (Package != null)
            {
                Package.Dispose();
                Package = null;
            }
            Application.Documents.Open_.Remove((Document)this);
        }
    }

    public class Document : _Document
    {
        internal Document(ApplicationClass app, string fileName) : base(app, fileName) { }
    }
}
