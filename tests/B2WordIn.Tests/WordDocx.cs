using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace B2WordIn.Tests
{
    /// <summary>
    /// Small .docx files for the conversion tests: paragraphs in the styles Normal, Heading1 and BodyText,
    /// runs in bold or italic, a grid table and footnotes.
    /// </summary>
    class WordDocx
    {
        readonly Body _body = new Body();
        readonly List<Footnote> _notes = new List<Footnote>();

        public WordDocx Para(string styleId, params Run[] runs)
        {
            var p = new Paragraph(new ParagraphProperties(new ParagraphStyleId { Val = styleId }));
            p.Append(runs);
            _body.Append(p);
            return this;
        }

        public WordDocx Table(params string[][] rows)
        {
            var table = new Table(new TableProperties(new TableStyle { Val = "TableGrid" },
                new TableWidth { Width = "0", Type = TableWidthUnitValues.Auto }));
            foreach (string[] row in rows)
            {
                var tr = new TableRow();
                foreach (string cell in row)
                    tr.Append(new TableCell(new TableCellProperties(new TableCellWidth { Width = "2000", Type = TableWidthUnitValues.Dxa }),
                        new Paragraph(Text(cell))));
                table.Append(tr);
            }
            _body.Append(table);
            return this;
        }

        public static Run Text(string text, bool bold = false, bool italic = false)
        {
            var props = new RunProperties();
            if (bold) props.Append(new Bold());
            if (italic) props.Append(new Italic());
            return new Run(props, new Text(text) { Space = SpaceProcessingModeValues.Preserve });
        }

        /// <summary>A run of text with the given run properties.</summary>
        public static Run Styled(string text, params OpenXmlElement[] props)
        {
            return new Run(new RunProperties(props), new Text(text) { Space = SpaceProcessingModeValues.Preserve });
        }

        /// <summary>A footnote reference; the note holds one paragraph of text.</summary>
        public Run Note(string text)
        {
            long id = _notes.Count + 1;
            _notes.Add(new Footnote(new Paragraph(new ParagraphProperties(new ParagraphStyleId { Val = "FootnoteText" }),
                new Run(new RunProperties(new RunStyle { Val = "FootnoteReference" }), new FootnoteReferenceMark()),
                Text(text))) { Id = id });
            return new Run(new RunProperties(new RunStyle { Val = "FootnoteReference" }), new FootnoteReference { Id = id });
        }

        public void Save(string path)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                main.Document = new Document(_body);
                main.AddNewPart<StyleDefinitionsPart>().Styles = new Styles(
                    ParaStyle("Normal", "Normal", null, new RunFonts { EastAsia = "ＭＳ 明朝" }, new FontSize { Val = "21" }),
                    ParaStyle("Heading1", "heading 1", "Normal", new RunFonts { EastAsia = "ＭＳ ゴシック" }, new FontSize { Val = "24" }),
                    ParaStyle("BodyText", "Body Text", "Normal", new FontSize { Val = "20" }),
                    ParaStyle("FootnoteText", "footnote text", "Normal", new FontSize { Val = "18" }),
                    new Style(new StyleName { Val = "footnote reference" },
                        new StyleRunProperties(new VerticalTextAlignment { Val = VerticalPositionValues.Superscript }))
                    { Type = StyleValues.Character, StyleId = "FootnoteReference" },
                    new Style(new StyleName { Val = "Table Grid" }, new StyleTableProperties(new TableBorders(
                        new TopBorder { Val = BorderValues.Single, Size = 4 }, new LeftBorder { Val = BorderValues.Single, Size = 4 },
                        new BottomBorder { Val = BorderValues.Single, Size = 4 }, new RightBorder { Val = BorderValues.Single, Size = 4 },
                        new InsideHorizontalBorder { Val = BorderValues.Single, Size = 4 }, new InsideVerticalBorder { Val = BorderValues.Single, Size = 4 })))
                    { Type = StyleValues.Table, StyleId = "TableGrid" });
                if (_notes.Count > 0)
                {
                    var notes = new Footnotes(
                        new Footnote(new Paragraph(new Run(new SeparatorMark()))) { Type = FootnoteEndnoteValues.Separator, Id = -1 },
                        new Footnote(new Paragraph(new Run(new ContinuationSeparatorMark()))) { Type = FootnoteEndnoteValues.ContinuationSeparator, Id = 0 });
                    notes.Append(_notes);
                    main.AddNewPart<FootnotesPart>().Footnotes = notes;
                }
            }
        }

        static Style ParaStyle(string id, string name, string basedOn, params OpenXmlElement[] runProps)
        {
            var style = new Style(new StyleName { Val = name }) { Type = StyleValues.Paragraph, StyleId = id, Default = basedOn == null };
            if (basedOn != null) style.Append(new BasedOn { Val = basedOn });
            style.Append(new StyleRunProperties(runProps));
            return style;
        }
    }
}
