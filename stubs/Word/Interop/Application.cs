// Stand-in for Microsoft Word's interop assembly: the application, its document list, the selection
// and Word's own clipboard (what Selection.Copy holds for Range.Paste).
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public class ApplicationClass
    {
        private Documents _documents;
        private Selection _selection;
        internal List<OpenXmlElement> Clipboard;

        public ApplicationClass()
        {
            _documents = new Documents(this);
            _selection = new Selection(this);
        }

        public bool Visible { get; set; }

        /// <summary>The Word version this stand-in follows (2016): equations and XML saves are available.</summary>
        public string Version
        {
            get { return "16.0"; }
        }

        public Documents Documents
        {
            get { return _documents; }
        }

        public Selection Selection
        {
            get { return _selection; }
        }

        /// <summary>Closes every open document without saving.</summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            object missing = System.Reflection.Missing.Value;
            foreach (Document doc in _documents.Open_.ToList())
            {
                doc.Close(ref missing, ref missing, ref missing);
            }
        }
    }

    public class Documents
    {
        private ApplicationClass _app;
        internal List<Document> Open_ = new List<Document>();

        internal Documents(ApplicationClass app)
        {
            _app = app;
        }

        /// <summary>Opens a .docx (or an .htm as it is); only FileName is read of the arguments.</summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            Document doc = new Document(_app, FileName.ToString());
            Open_.Add(doc);
            return doc;
        }
    }

    public class Selection
    {
        private ApplicationClass _app;
        private Range _range;
        private object _shape;

        internal Selection(ApplicationClass app)
        {
            _app = app;
        }

        internal void Set(Range range, object shape)
        {
            _range = range;
            _shape = shape;
        }

        /// <summary>Puts the selected text or shape on Word's clipboard.</summary>
        public void Copy()
        {
            Shape shape = _shape as Shape;
            if (shape != null)
            {
                _app.Clipboard = new List<OpenXmlElement> { shape.Doc.StandaloneRun(shape) };
                return;
            }
            if (_shape is OpenXmlElement)
            {
                OpenXmlElement run = ((OpenXmlElement)_shape).Parent;
                _app.Clipboard = new List<OpenXmlElement> { run.CloneNode(true) };
                return;
            }
            _app.Clipboard = _range.Story.Doc.CopyRuns(_range);
        }

        /// <summary>Deletes the selection, or Count characters after an empty one.</summary>
        public void Delete(ref object Unit, ref object Count)
        {
            Shape shape = _shape as Shape;
            if (shape != null)
            {
                shape.Delete();
                return;
            }
            int end = _range.End;
            if (_range.Start == end)
            {
                int count = Count == null || Count is System.Reflection.Missing ? 1 : Convert.ToInt32(Count);
                List<Atom> atoms = _range.Story.Atoms;
                while (count > 0 && end < atoms.Count)
                {
                    if (!atoms[end].Hidden) count--;
                    end++;
                }
            }
            _range.Story.Delete(_range.Start, end);
            _range.End = _range.Start;
        }

        /// <summary>
        /// Page and line of the selection's start, counted from the breaks the file holds (explicit page
        /// breaks and the page breaks Word last laid out, paragraphs and line breaks); no layout is made.
        /// </summary>
        public object get_Information(WdInformation Type)
        {
            Range range = _range ?? ((Shape)_shape).Anchor;
            List<Atom> atoms = range.Story.Atoms;
            int page = 1, line = 1;
            for (int i = 0; i < Math.Min(range.Start, atoms.Count); i++)
            {
                Atom a = atoms[i];
                bool pageBreak = a.Text == "\f" || (a.Index == 0 && a.Node.Parent != null && a.Node.Parent.ElementsBefore().OfType<W.LastRenderedPageBreak>().Any());
                if (pageBreak)
                {
                    page++;
                    line = 1;
                }
                else if (a.Text == "\v" || a.Node is W.Paragraph)
                {
                    line++;
                }
            }
            return Type == WdInformation.wdActiveEndPageNumber ? page : line;
        }
    }

    public class WebOptions
    {
        public WebOptions()
        {
            Encoding = Microsoft.Office.Core.MsoEncoding.msoEncodingJapaneseShiftJIS;
            PixelsPerInch = 96;
        }

        public Microsoft.Office.Core.MsoEncoding Encoding { get; set; }
        public bool RelyOnCSS { get; set; }
        public bool RelyOnVML { get; set; }
        public int PixelsPerInch { get; set; }
        public bool OptimizeForBrowser { get; set; }
    }

    public class PageSetup
    {
        private _Document _doc;

        internal PageSetup(_Document doc)
        {
            _doc = doc;
        }

        /// <summary>Characters a line holds: the text width over the grid's character pitch.</summary>
        public float CharsLine
        {
            get
            {
                W.SectionProperties s = _doc.LastSection;
                W.DocGrid grid = s != null ? s.GetFirstChild<W.DocGrid>() : null;
                double pitch = _doc.DefaultFontSize * 20;
                if (grid != null && grid.CharacterSpace != null && grid.Type != null && grid.Type.Value != W.DocGridValues.Lines && grid.Type.Value != W.DocGridValues.Default)
                {
                    pitch += grid.CharacterSpace.Value / 4096.0 * 20;
                }
                return (float)Math.Floor(_doc.TextWidth / pitch);
            }
        }

        /// <summary>Lines a page holds: the text height over the grid's line pitch.</summary>
        public float LinesPage
        {
            get
            {
                W.SectionProperties s = _doc.LastSection;
                W.DocGrid grid = s != null ? s.GetFirstChild<W.DocGrid>() : null;
                double pitch = grid != null && grid.LinePitch != null ? grid.LinePitch.Value : _doc.DefaultFontSize * 20 * 1.2;
                return (float)Math.Floor(_doc.TextHeight / pitch);
            }
        }
    }
}
