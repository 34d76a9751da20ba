// Stand-in for Microsoft Word's interop assembly: "Save as Web Page" (wdFormatHTML) in the shape Word
// writes it and the project's readers parse it (006 QuareNex, 007 StyleXmlCreator and the B2 converters):
// - <html> with Word's namespaces and xmlns="http://www.w3.org/TR/REC-html40", in WebOptions.Encoding;
//   characters the encoding lacks become &#N; references;
// - <style><!-- /* Style Definitions */ … /* Page Definitions */ … --></style>: one rule per style used
//   (and the styles they are based on), properties resolved as Word does; table styles in the
//   <!--[if gte mso 10]><style> … </style><![endif]--> comment under <head>; mso-style-name and
//   mso-style-parent are written unquoted, built-in styles under Word's Japanese names;
// - one line per paragraph: <p class=…> (<h1>…<h6> for headings) with its direct formatting in style=…,
//   <b> <i> <u> <s> <sup> <sub> and <span class=… style=…> for runs, mso-tab-count spans for tabs,
//   <ruby>…<rt>…</rt></ruby> for ruby, mso-text-combine-id for two lines in one,
//   run effects as Word's CSS: text-emphasis, text-shadow:auto, text-effect:outline|emboss|engrave, font-variant,
//   text-transform, display:none, background with mso-highlight, border;
// - <table> with cell widths, borders and padding; footnote and endnote anchors and the note lists
//   (<a href="#_ftn1" name="_ftnref1">, <div style='mso-element:footnote' id=ftn1>); pictures as
//   <img alt=…> files in "<name>.files"; equations as Word's msEquation comment with a blank picture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using M = DocumentFormat.OpenXml.Math;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Renders an Open XML Word package as one HTML page and writes it to disk in the encoding from
    /// the document's web options. The constructor indexes every style by id and gives each a class
    /// name before anything is written. Write renders the sections' bodies and then the footnote,
    /// endnote and comment lists, and only after that builds the head. That order matters because
    /// rendering the body is what records the styles used, the notes referenced and the pictures
    /// copied into the side folder. The style block then writes rules only for those recorded
    /// styles and the styles they are based on.
    /// </summary>
    internal class HtmlExport
    {
        private static readonly Dictionary<string, string> JapaneseNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Normal", "標準" }, { "Title", "表題" }, { "Subtitle", "副題" }, { "Body Text", "本文" },
            { "footnote text", "脚注文字列" }, { "footnote reference", "脚注参照" }, { "endnote text", "文末脚注文字列" },
            { "endnote reference", "文末脚注参照" }, { "caption", "図表番号" }, { "header", "ヘッダー" }, { "footer", "フッター" },
            { "List Paragraph", "リスト段落" }, { "Normal Table", "標準の表" }, { "Table Grid", "表 (格子)" },
            { "Default Paragraph Font", "既定の段落フォント" }, { "Strong", "強調太字" }, { "Emphasis", "強調斜体" },
            { "Hyperlink", "ハイパーリンク" }, { "Quote", "引用文" },
        };

        private static readonly byte[] BlankGif = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");

        private _Document _doc;
        private MainDocumentPart _main;
        private Encoding _enc;
        private int _ppi;
        private string _filesDir;
        private string _filesRel;
        private Dictionary<string, W.Style> _styles = new Dictionary<string, W.Style>();
        private Dictionary<string, string> _classes = new Dictionary<string, string>();
        private List<string> _used = new List<string>();
        private List<W.Footnote> _footnotes = new List<W.Footnote>();
        private List<W.Endnote> _endnotes = new List<W.Endnote>();
        private List<W.Comment> _comments = new List<W.Comment>();
        private Dictionary<string, string> _images = new Dictionary<string, string>();
        private int _imageCount;
        private int _shapeCount;
        /// <summary>Fields open at this point; true while a field is still in its code.</summary>
        private Stack<bool> _fields = new Stack<bool>();
        /// <summary>The note being written: "ftn1", "edn2"…, so its own mark links back.</summary>
        private string _note;
        private Dictionary<string, int> _listCounters = new Dictionary<string, int>();
        private Dictionary<string, int> _lists = new Dictionary<string, int>();
        /// <summary>The last character written was a space (or the paragraph has just begun).</summary>
        private bool _prevSpace;

        public HtmlExport(_Document doc)
        {
            _doc = doc;
            _main = doc.Package.MainDocumentPart;
            _enc = Encoding.GetEncoding((int)doc.WebOptions.Encoding);
            _ppi = doc.WebOptions.PixelsPerInch;
            W.Styles styles = _main.StyleDefinitionsPart?.Styles;
            if (styles != null)
            {
                foreach (W.Style s in styles.Elements<W.Style>()) _styles[s.StyleId.Value] = s;
            }
            NameClasses();
        }

        public void Write(string path)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            _filesRel = name + ".files";
            _filesDir = Path.Combine(Path.GetDirectoryName(path), _filesRel);

            StringBuilder body = new StringBuilder();
            List<List<OpenXmlElement>> sections = Sections();
            for (int i = 0; i < sections.Count; i++)
            {
                if (i > 0)
                {
                    body.Append("<span style='font-size:" + Pt(_doc.DefaultFontSize) + "'><br clear=all style='page-break-before:always;mso-break-type:section-break'></span>\r\n\r\n");
                }
                body.Append("<div class=WordSection" + (i + 1) + GridStyle(SectionOf(sections[i])) + ">\r\n\r\n");
                Block(sections[i], body);
                body.Append("</div>\r\n\r\n");
            }
            Notes(body);

            StringBuilder html = new StringBuilder();
            html.Append("<html xmlns:v=\"urn:schemas-microsoft-com:vml\" xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:w=\"urn:schemas-microsoft-com:office:word\" xmlns:m=\"http://schemas.microsoft.com/office/2004/12/omml\" xmlns=\"http://www.w3.org/TR/REC-html40\">\r\n\r\n");
            html.Append("<head>\r\n");
            html.Append("<meta http-equiv=Content-Type content=\"text/html; charset=" + _enc.WebName + "\">\r\n");
            html.Append("<meta name=ProgId content=Word.Document>\r\n");
            // This stub always writes a fixed generator and originator version, whereas Word
            // writes the version of the Word that saved the page.
            html.Append("<meta name=Generator content=\"Microsoft Word 15\">\r\n");
            html.Append("<meta name=Originator content=\"Microsoft Word 15\">\r\n");
            html.Append(StyleBlock(sections));
            html.Append("</head>\r\n\r\n");
            // The body language is always JA in this stub, whereas Word writes the language of the
            // document's text here, such as EN-US for an English document.
            html.Append("<body lang=JA style='tab-interval:" + Pt(DefaultTab()) + "'>\r\n\r\n");
            html.Append(body);
            html.Append("</body>\r\n\r\n</html>\r\n");
            File.WriteAllBytes(path, _enc.GetBytes(html.ToString()));
        }

        // ---------------------------------------------------------------- styles

        private W.Style Style(string id)
        {
            W.Style s;
            return id != null && _styles.TryGetValue(id, out s) ? s : null;
        }

        private W.Style Default(W.StyleValues type)
        {
            return _styles.Values.FirstOrDefault(s => s.Type != null && s.Type.Value == type && s.Default != null && s.Default.Value);
        }

        private static bool IsBuiltIn(W.Style s)
        {
            return s.CustomStyle == null || !s.CustomStyle.Value;
        }

        private static string StyleName(W.Style s)
        {
            return s.StyleName != null ? s.StyleName.Val.Value : s.StyleId.Value;
        }

        /// <summary>The name Word shows: Japanese for the built-in styles it translates.</summary>
        private static string DisplayName(W.Style s)
        {
            string name = StyleName(s);
            string ja;
            if (IsBuiltIn(s))
            {
                if (name.StartsWith("heading ", StringComparison.OrdinalIgnoreCase)) return "見出し " + name.Substring(8);
                if (JapaneseNames.TryGetValue(name, out ja)) return ja;
            }
            return name;
        }

        private static int HeadingLevel(W.Style s)
        {
            string name = StyleName(s);
            int n;
            if (IsBuiltIn(s) && s.Type.Value == W.StyleValues.Paragraph && name.StartsWith("heading ", StringComparison.OrdinalIgnoreCase)
                && int.TryParse(name.Substring(8), out n) && n >= 1 && n <= 6) return n;
            return 0;
        }

        /// <summary>
        /// Word's class names: "Mso" and the English name for built-in styles, the name's letters and
        /// digits for others, and "a", "a0", "a1"… where those give nothing usable.
        /// </summary>
        private void NameClasses()
        {
            HashSet<string> taken = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            int next = -1;
            foreach (W.Style s in _styles.Values)
            {
                string name = StyleName(s);
                string cls;
                if (IsBuiltIn(s))
                {
                    cls = "Mso" + new string(string.Concat(name.Split(' ').Where(p => p.Length > 0).Select(p => char.ToUpperInvariant(p[0]) + p.Substring(1)))
                                                  .Where(c => c < 128 && char.IsLetterOrDigit(c)).ToArray()).Replace("Annotation", "Comment");
                }
                else
                {
                    cls = new string(name.Where(c => c < 128 && char.IsLetterOrDigit(c)).ToArray());
                }
                if (cls.Length == 0 || char.IsDigit(cls[0]) || taken.Contains(cls))
                {
                    do
                    {
                        cls = next < 0 ? "a" : "a" + (next < 10 ? next.ToString() : ((char)('a' + next - 10)).ToString());
                        next++;
                    } while (taken.Contains(cls));
                }
                taken.Add(cls);
                _classes[s.StyleId.Value] = cls;
            }
        }

        private string Use(W.Style s)
        {
            if (s == null) return null;
            if (!_used.Contains(s.StyleId.Value)) _used.Add(s.StyleId.Value);
            return _classes[s.StyleId.Value];
        }

        private List<W.Style> Chain(W.Style s)
        {
            List<W.Style> chain = new List<W.Style>();
            for (W.Style c = s; c != null && !chain.Contains(c); c = Style(c.BasedOn?.Val?.Value)) chain.Insert(0, c);
            return chain;
        }

        private string StyleBlock(List<List<OpenXmlElement>> sections)
        {
            // Styles based on a used style's parents are written too, so every mso-style-parent names a rule.
            for (int i = 0; i < _used.Count; i++)
            {
                foreach (W.Style s in Chain(Style(_used[i]))) Use(s);
            }
            StringBuilder sb = new StringBuilder();
            StringBuilder tables = new StringBuilder();
            sb.Append("<style>\r\n<!--\r\n /* Style Definitions */\r\n");
            foreach (string id in _used)
            {
                W.Style s = Style(id);
                string cls = _classes[id];
                Css css = new Css();
                W.StyleValues type = s.Type.Value;
                if (type == W.StyleValues.Table || !IsBuiltIn(s)) css.Set("mso-style-name", Escape(type == W.StyleValues.Table ? DisplayName(s) : StyleName(s)));
                if (type == W.StyleValues.Paragraph)
                {
                    W.Style parent = Style(s.BasedOn?.Val?.Value);
                    css.Set("mso-style-parent", parent != null ? Escape(DisplayName(parent)) : "\"\"");
                    css.Set("margin-top", "0pt");
                    css.Set("margin-right", "0pt");
                    css.Set("margin-bottom", "0pt");
                    css.Set("margin-left", "0pt");
                    ParagraphCss(_main.StyleDefinitionsPart.Styles.DocDefaults?.ParagraphPropertiesDefault?.ParagraphPropertiesBaseStyle, css);
                    RunCss(_main.StyleDefinitionsPart.Styles.DocDefaults?.RunPropertiesDefault?.RunPropertiesBaseStyle, css, false);
                    foreach (W.Style c in Chain(s))
                    {
                        ParagraphCss(c.StyleParagraphProperties, css);
                        RunCss(c.StyleRunProperties, css, false);
                    }
                    int level = HeadingLevel(s);
                    sb.Append(" " + (level > 0 ? "h" + level : "p." + cls + ", li." + cls + ", div." + cls));
                }
                else if (type == W.StyleValues.Character)
                {
                    foreach (W.Style c in Chain(s)) RunCss(c.StyleRunProperties, css, false);
                    sb.Append(" span." + cls);
                }
                else if (type == W.StyleValues.Table)
                {
                    RunCss(_main.StyleDefinitionsPart.Styles.DocDefaults?.RunPropertiesDefault?.RunPropertiesBaseStyle, css, false);
                    foreach (W.Style c in Chain(s)) RunCss(c.StyleRunProperties, css, false);
                    W.TableBorders borders = TableBorders(null, s);
                    if (borders != null && borders.TopBorder != null) css.Set("border", Border(borders.TopBorder));
                    css.Set("mso-padding-alt", Padding(CellMargins(null, s)));
                    tables.Append(" table." + cls + "\r\n\t{" + css + "}\r\n");
                    continue;
                }
                else
                {
                    continue;
                }
                sb.Append("\r\n\t{" + css + "}\r\n");
            }
            sb.Append(" /* Page Definitions */\r\n");
            for (int i = 0; i < sections.Count; i++)
            {
                W.SectionProperties sect = SectionOf(sections[i]);
                W.PageSize size = sect?.GetFirstChild<W.PageSize>();
                W.PageMargin mar = sect?.GetFirstChild<W.PageMargin>();
                Css page = new Css();
                page.Set("size", Pt((size?.Width != null ? size.Width.Value : 11906) / 20.0) + " " + Pt((size?.Height != null ? size.Height.Value : 16838) / 20.0));
                if (mar != null)
                {
                    page.Set("margin", Pt(mar.Top.Value / 20.0) + " " + Pt(mar.Right.Value / 20.0) + " " + Pt(mar.Bottom.Value / 20.0) + " " + Pt(mar.Left.Value / 20.0));
                    page.Set("mso-header-margin", Pt(mar.Header.Value / 20.0));
                    page.Set("mso-footer-margin", Pt(mar.Footer.Value / 20.0));
                }
                W.DocGrid grid = sect?.GetFirstChild<W.DocGrid>();
                if (grid?.LinePitch != null) page.Set("layout-grid", Pt(grid.LinePitch.Value / 20.0));
                sb.Append(" @page WordSection" + (i + 1) + "\r\n\t{" + page + "}\r\n");
                sb.Append("div.WordSection" + (i + 1) + "\r\n\t{page:WordSection" + (i + 1) + ";}\r\n");
            }
            sb.Append("-->\r\n</style>\r\n");
            if (tables.Length > 0)
            {
                sb.Append("<!--[if gte mso 10]>\r\n<style>\r\n /* Style Definitions */\r\n" + tables + "</style>\r\n<![endif]-->\r\n");
            }
            return sb.ToString();
        }

        private class Css
        {
            private List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();

            public void Set(string key, string value)
            {
                int i = _items.FindIndex(p => p.Key == key);
                if (i >= 0) _items[i] = new KeyValuePair<string, string>(key, value);
                else _items.Add(new KeyValuePair<string, string>(key, value));
            }

            public bool IsEmpty
            {
                get { return _items.Count == 0; }
            }

            public override string ToString()
            {
                return string.Join(";\r\n\t", _items.Select(p => p.Key + ":" + p.Value)) + ";";
            }

            public string Inline()
            {
                return string.Join(";", _items.Select(p => p.Key + ":" + p.Value));
            }
        }

        // ---------------------------------------------------------------- properties to CSS

        private static string Pt(double v)
        {
            return v.ToString("0.0##", CultureInfo.InvariantCulture) + "pt";
        }

        private static double Twips(StringValue v)
        {
            return v != null && v.HasValue ? double.Parse(v.Value, CultureInfo.InvariantCulture) : 0;
        }

        private void ParagraphCss(OpenXmlElement pPr, Css css)
        {
            if (pPr == null) return;
            W.Justification jc = pPr.GetFirstChild<W.Justification>();
            if (jc != null)
            {
                string v = jc.Val.InnerText;
                if (v == "center") css.Set("text-align", "center");
                else if (v == "right" || v == "end") css.Set("text-align", "right");
                else if (v == "both") { css.Set("text-align", "justify"); css.Set("text-justify", "inter-ideograph"); }
                else if (v == "distribute") { css.Set("text-align", "justify"); css.Set("text-justify", "distribute-all-lines"); }
                else css.Set("text-align", "left");
            }
            W.SpacingBetweenLines sp = pPr.GetFirstChild<W.SpacingBetweenLines>();
            if (sp != null)
            {
                if (sp.Before != null) css.Set("margin-top", Pt(Twips(sp.Before) / 20));
                if (sp.After != null) css.Set("margin-bottom", Pt(Twips(sp.After) / 20));
                if (sp.Line != null)
                {
                    double line = Twips(sp.Line);
                    string rule = sp.LineRule != null ? sp.LineRule.InnerText : "auto";
                    if (rule == "auto") css.Set("line-height", (line / 240 * 100).ToString("0.##", CultureInfo.InvariantCulture) + "%");
                    else css.Set("line-height", Pt(line / 20));
                    if (rule == "exact") css.Set("mso-line-height-rule", "exactly");
                }
            }
            W.Indentation ind = pPr.GetFirstChild<W.Indentation>();
            if (ind != null)
            {
                if (ind.Left != null || ind.Start != null) css.Set("margin-left", Pt(Twips(ind.Left ?? ind.Start) / 20));
                if (ind.Right != null || ind.End != null) css.Set("margin-right", Pt(Twips(ind.Right ?? ind.End) / 20));
                if (ind.FirstLine != null) css.Set("text-indent", Pt(Twips(ind.FirstLine) / 20));
                if (ind.Hanging != null) css.Set("text-indent", Pt(-Twips(ind.Hanging) / 20));
                if (ind.LeftChars != null || ind.StartCharacters != null) css.Set("mso-para-margin-left", ((ind.LeftChars ?? ind.StartCharacters).Value / 100.0).ToString("0.0#", CultureInfo.InvariantCulture) + "gd");
                if (ind.RightChars != null || ind.EndCharacters != null) css.Set("mso-para-margin-right", ((ind.RightChars ?? ind.EndCharacters).Value / 100.0).ToString("0.0#", CultureInfo.InvariantCulture) + "gd");
                if (ind.FirstLineChars != null) css.Set("mso-char-indent-count", (ind.FirstLineChars.Value / 100.0).ToString("0.0#", CultureInfo.InvariantCulture));
                if (ind.HangingChars != null) css.Set("mso-char-indent-count", (-ind.HangingChars.Value / 100.0).ToString("0.0#", CultureInfo.InvariantCulture));
            }
            if (pPr.GetFirstChild<W.PageBreakBefore>() != null) css.Set("page-break-before", "always");
        }

        /// <summary>Run properties as CSS; for a run itself (direct) bold, italic, lines and scripts are tags.</summary>
        private void RunCss(OpenXmlElement rPr, Css css, bool direct)
        {
            if (rPr == null) return;
            W.RunFonts fonts = rPr.GetFirstChild<W.RunFonts>();
            if (fonts != null)
            {
                string ascii = fonts.Ascii?.Value ?? ThemeFont(fonts.AsciiTheme?.InnerText);
                string ea = fonts.EastAsia?.Value ?? ThemeFont(fonts.EastAsiaTheme?.InnerText);
                string hansi = fonts.HighAnsi?.Value ?? ThemeFont(fonts.HighAnsiTheme?.InnerText);
                if (ascii != null) css.Set("font-family", FontFamily(ascii));
                else if (ea != null && direct) css.Set("font-family", FontFamily(ea));
                if (ea != null) css.Set("mso-fareast-font-family", FontFamily(ea));
                if (hansi != null) css.Set("mso-hansi-font-family", FontFamily(hansi));
            }
            W.FontSize sz = rPr.GetFirstChild<W.FontSize>();
            if (sz != null) css.Set("font-size", Pt(Twips(sz.Val) / 2));
            W.FontSizeComplexScript szCs = rPr.GetFirstChild<W.FontSizeComplexScript>();
            if (szCs != null) css.Set("mso-bidi-font-size", Pt(Twips(szCs.Val) / 2));
            W.Bold b = rPr.GetFirstChild<W.Bold>();
            if (b != null && (!direct || !On(b))) css.Set("font-weight", On(b) ? "bold" : "normal");
            W.Italic i = rPr.GetFirstChild<W.Italic>();
            if (i != null && (!direct || !On(i))) css.Set("font-style", On(i) ? "italic" : "normal");
            W.Color color = rPr.GetFirstChild<W.Color>();
            if (color?.Val != null && color.Val.Value != "auto") css.Set("color", "#" + color.Val.Value.ToUpperInvariant());
            W.Spacing spacing = rPr.GetFirstChild<W.Spacing>();
            if (spacing?.Val != null) css.Set("letter-spacing", Pt(spacing.Val.Value / 20.0));
            W.CharacterScale scale = rPr.GetFirstChild<W.CharacterScale>();
            if (scale?.Val != null) css.Set("mso-font-width", scale.Val.Value + "%");
            W.EastAsianLayout layout = rPr.GetFirstChild<W.EastAsianLayout>();
            if (layout?.Combine != null && layout.Combine.Value)
            {
                // two lines in one
                css.Set("mso-text-combine-id", (layout.Id?.Value ?? 1).ToString());
                css.Set("mso-text-combine-brackets", layout.CombineBrackets?.InnerText ?? "none");
            }
            W.Highlight hl = rPr.GetFirstChild<W.Highlight>();
            if (hl?.Val != null && hl.Val.InnerText != "none") { css.Set("background", hl.Val.InnerText.ToLowerInvariant()); css.Set("mso-highlight", hl.Val.InnerText.ToLowerInvariant()); }
            W.Shading shd = rPr.GetFirstChild<W.Shading>();
            if (shd?.Fill != null && shd.Fill.Value != "auto") css.Set("background", "#" + shd.Fill.Value.ToUpperInvariant());
            if (rPr.GetFirstChild<W.Vanish>() != null && On(rPr.GetFirstChild<W.Vanish>())) css.Set("display", "none");
            W.Emphasis em = rPr.GetFirstChild<W.Emphasis>();
            if (em?.Val != null && em.Val.InnerText != "none") css.Set("text-emphasis", em.Val.InnerText);
            if (rPr.GetFirstChild<W.Shadow>() != null && On(rPr.GetFirstChild<W.Shadow>())) css.Set("text-shadow", "auto");
            foreach (W.OnOffType effect in rPr.ChildElements.Where(c => c is W.Outline || c is W.Emboss || c is W.Imprint).Cast<W.OnOffType>().Where(On))
                css.Set("text-effect", effect is W.Imprint ? "engrave" : effect.LocalName);
            if (rPr.GetFirstChild<W.SmallCaps>() != null && On(rPr.GetFirstChild<W.SmallCaps>())) css.Set("font-variant", "small-caps");
            if (rPr.GetFirstChild<W.Caps>() != null && On(rPr.GetFirstChild<W.Caps>())) css.Set("text-transform", "uppercase");
            W.Border bdr = rPr.GetFirstChild<W.Border>();
            if (bdr?.Val != null && bdr.Val.InnerText != "none" && bdr.Val.InnerText != "nil")
                css.Set("border", "solid " + (bdr.Color == null || bdr.Color.Value == "auto" ? "windowtext" : "#" + bdr.Color.Value.ToUpperInvariant()) + " " + Pt((bdr.Size?.Value ?? 4) / 8.0));
            if (!direct)
            {
                W.Underline u = rPr.GetFirstChild<W.Underline>();
                if (u?.Val != null && u.Val.InnerText != "none") { css.Set("text-decoration", "underline"); css.Set("text-underline", u.Val.InnerText); }
                W.Strike st = rPr.GetFirstChild<W.Strike>();
                if (st != null && On(st)) { css.Set("text-decoration", "line-through"); css.Set("text-line-through", "single"); }
                W.DoubleStrike dst = rPr.GetFirstChild<W.DoubleStrike>();
                if (dst != null && On(dst)) { css.Set("text-decoration", "line-through"); css.Set("text-line-through", "double"); }
                W.VerticalTextAlignment va = rPr.GetFirstChild<W.VerticalTextAlignment>();
                if (va?.Val != null && va.Val.InnerText != "baseline") css.Set("vertical-align", va.Val.InnerText == "superscript" ? "super" : "sub");
            }
        }

        private static bool On(W.OnOffType t)
        {
            return t.Val == null || t.Val.Value;
        }

        private string ThemeFont(string theme)
        {
            if (theme == null) return null;
            var scheme = _main.ThemePart?.Theme?.ThemeElements?.FontScheme;
            if (scheme == null) return null;
            OpenXmlCompositeElement font = theme.StartsWith("major") ? (OpenXmlCompositeElement)scheme.MajorFont : scheme.MinorFont;
            if (font == null) return null;
            if (theme.EndsWith("EastAsia"))
            {
                string ea = font.GetFirstChild<A.EastAsianFont>()?.Typeface?.Value;
                if (!string.IsNullOrEmpty(ea)) return ea;
                return font.Elements<A.SupplementalFont>().FirstOrDefault(f => f.Script == "Jpan")?.Typeface?.Value;
            }
            return font.GetFirstChild<A.LatinFont>()?.Typeface?.Value;
        }

        /// <summary>"Name","serif": the quoted face and its generic family from the font table.</summary>
        private string FontFamily(string face)
        {
            W.Font font = _main.FontTablePart?.Fonts?.Elements<W.Font>().FirstOrDefault(f => f.Name == face);
            string family = font?.FontFamily?.Val?.InnerText;
            string generic = family == "roman" ? "serif" : family == "swiss" ? "sans-serif" : family == "modern" ? "monospace" : family == "script" ? "cursive" : family == "decorative" ? "fantasy" : null;
            return "\"" + Escape(face) + "\"" + (generic != null ? ",\"" + generic + "\"" : "");
        }

        // ---------------------------------------------------------------- body

        private List<List<OpenXmlElement>> Sections()
        {
            List<List<OpenXmlElement>> sections = new List<List<OpenXmlElement>> { new List<OpenXmlElement>() };
            foreach (OpenXmlElement e in _doc.Body.ChildElements)
            {
                if (e is W.SectionProperties) continue;
                sections.Last().Add(e);
                if ((e as W.Paragraph)?.ParagraphProperties?.SectionProperties != null) sections.Add(new List<OpenXmlElement>());
            }
            if (sections.Count > 1 && sections.Last().Count == 0) sections.RemoveAt(sections.Count - 1);
            return sections;
        }

        private W.SectionProperties SectionOf(List<OpenXmlElement> section)
        {
            W.Paragraph last = section.LastOrDefault() as W.Paragraph;
            return last?.ParagraphProperties?.SectionProperties ?? _doc.Body.Elements<W.SectionProperties>().LastOrDefault();
        }

        private string GridStyle(W.SectionProperties sect)
        {
            W.DocGrid grid = sect?.GetFirstChild<W.DocGrid>();
            return grid?.LinePitch != null ? " style='layout-grid:" + Pt(grid.LinePitch.Value / 20.0) + "'" : "";
        }

        private double DefaultTab()
        {
            W.DefaultTabStop tab = _main.DocumentSettingsPart?.Settings?.GetFirstChild<W.DefaultTabStop>();
            return tab?.Val != null ? tab.Val.Value / 20.0 : 42;
        }

        private void Block(IEnumerable<OpenXmlElement> elements, StringBuilder sb)
        {
            foreach (OpenXmlElement e in elements)
            {
                if (e is W.Paragraph) Paragraph((W.Paragraph)e, sb);
                else if (e is W.Table) Table((W.Table)e, sb);
                else if (e is W.SdtBlock) Block(((W.SdtBlock)e).SdtContentBlock?.ChildElements ?? Enumerable.Empty<OpenXmlElement>(), sb);
                else if (e is W.CustomXmlBlock) Block(e.ChildElements, sb);
            }
        }

        private void Paragraph(W.Paragraph p, StringBuilder sb)
        {
            W.ParagraphProperties pPr = p.ParagraphProperties;
            W.Style style = Style(pPr?.ParagraphStyleId?.Val?.Value) ?? Default(W.StyleValues.Paragraph);
            string cls = Use(style);
            int level = style != null ? HeadingLevel(style) : 0;
            string tag = level > 0 ? "h" + level : "p";
            Css css = new Css();
            if (pPr != null)
            {
                W.ParagraphProperties direct = (W.ParagraphProperties)pPr.CloneNode(true);
                ParagraphCss(direct, css);
            }
            string label = ListLabel(p, style, css);
            StringBuilder content = new StringBuilder();
            if (label != null) content.Append(label);
            _prevSpace = true;
            Inline(p.ChildElements, content);
            sb.Append("<" + tag + (level == 0 && cls != null ? " class=" + cls : "") + (css.IsEmpty ? "" : " style='" + css.Inline() + "'") + ">");
            if (!HasVisible(p) && label == null) sb.Append("<o:p>&nbsp;</o:p>");
            sb.Append(content);
            sb.Append("</" + tag + ">\r\n\r\n");
        }

        private static bool HasVisible(W.Paragraph p)
        {
            return p.Descendants().Any(d => (d is W.Text && ((W.Text)d).Text.Length > 0) || d is M.OfficeMath || d is W.TabChar || d is W.Break
                                             || d is W.FootnoteReference || d is W.EndnoteReference || d is W.FootnoteReferenceMark || d is W.EndnoteReferenceMark
                                             || ShapeElement.IsShape(d) || d is W.SymbolChar);
        }

        private void Inline(IEnumerable<OpenXmlElement> elements, StringBuilder sb)
        {
            foreach (OpenXmlElement e in elements)
            {
                if (e is W.Run) Run((W.Run)e, sb);
                else if (e is W.Hyperlink)
                {
                    W.Hyperlink h = (W.Hyperlink)e;
                    string href = h.Anchor != null ? "#" + h.Anchor.Value : null;
                    if (h.Id != null)
                    {
                        HyperlinkRelationship rel = _main.HyperlinkRelationships.FirstOrDefault(r => r.Id == h.Id.Value);
                        if (rel != null) href = rel.Uri.ToString();
                    }
                    sb.Append(href != null ? "<a href=\"" + Escape(href) + "\">" : "<a>");
                    Inline(e.ChildElements, sb);
                    sb.Append("</a>");
                }
                else if (e is M.Paragraph || e is M.OfficeMath) Math(e, sb);
                else if (e is W.SdtRun) Inline(((W.SdtRun)e).SdtContentRun?.ChildElements ?? Enumerable.Empty<OpenXmlElement>(), sb);
                else if (e.LocalName == "smartTag" || e is W.CustomXmlRun || e is W.InsertedRun || e is W.MoveToRun) Inline(e.ChildElements, sb);
            }
        }

        private bool InCode
        {
            get { return _fields.Any(f => f); }
        }

        private void Run(W.Run r, StringBuilder sb)
        {
            W.RunProperties rPr = r.RunProperties;
            StringBuilder text = new StringBuilder();
            foreach (OpenXmlElement c in r.ChildElements)
            {
                if (c is W.FieldChar)
                {
                    Flush(r, text, sb);
                    FieldChar((W.FieldChar)c, sb);
                }
                else if (InCode)
                {
                    if (c is W.FieldCode) sb.Append(Escape(((W.FieldCode)c).Text));
                }
                else if (c is W.Text) text.Append(Escape(((W.Text)c).Text));
                else if (c is W.TabChar || c is W.PositionalTab) text.Append("<span style='mso-tab-count:1'>&nbsp;&nbsp;&nbsp; </span>");
                else if (c is W.Break) text.Append(((W.Break)c).Type?.Value == W.BreakValues.Page ? "<br clear=all style='page-break-before:always'>" : "<br>");
                else if (c is W.CarriageReturn) text.Append("<br>");
                else if (c is W.NoBreakHyphen) text.Append("-");
                else if (c is W.SymbolChar) text.Append(Escape(((char)Convert.ToInt32(((W.SymbolChar)c).Char.Value, 16)).ToString()));
                else if (c is W.FootnoteReference || c is W.EndnoteReference || c is W.FootnoteReferenceMark || c is W.EndnoteReferenceMark)
                {
                    // The anchor carries the note style itself, outside the run's tags.
                    Flush(r, text, sb);
                    if (c is W.FootnoteReference) sb.Append(NoteAnchor("ftn", NoteNumber(c), false));
                    else if (c is W.EndnoteReference) sb.Append(NoteAnchor("edn", NoteNumber(c), false));
                    else sb.Append(NoteAnchor(_note.Substring(0, 3), int.Parse(_note.Substring(3)), true));
                    _prevSpace = false;
                }
                else if (ShapeElement.IsShape(c)) text.Append(Shape(c));
                else if (c is W.Ruby)
                {
                    // Word's form: the base text, then the ruby text in <rt>.
                    Flush(r, text, sb);
                    W.Ruby ruby = (W.Ruby)c;
                    sb.Append("<ruby>");
                    Inline(ruby.RubyBase?.ChildElements ?? Enumerable.Empty<OpenXmlElement>(), sb);
                    sb.Append("<rt>");
                    Inline(ruby.RubyContent?.ChildElements ?? Enumerable.Empty<OpenXmlElement>(), sb);
                    sb.Append("</rt></ruby>");
                }
                else if (c is W.CommentReference || c is W.AnnotationReferenceMark)
                {
                    Flush(r, text, sb);
                    sb.Append(CommentAnchor(c));
                    _prevSpace = false;
                }
            }
            Flush(r, text, sb);
        }

        /// <summary>Writes the run's pending text inside its formatting tags.</summary>
        private void Flush(W.Run r, StringBuilder text, StringBuilder sb)
        {
            if (text.Length == 0) return;
            W.RunProperties rPr = r.RunProperties;
            List<string> tags = new List<string>();
            if (rPr != null)
            {
                if (rPr.Bold != null && On(rPr.Bold)) tags.Add("b");
                if (rPr.Italic != null && On(rPr.Italic)) tags.Add("i");
                if (rPr.Underline?.Val != null && rPr.Underline.Val.InnerText != "none") tags.Add("u");
                if ((rPr.Strike != null && On(rPr.Strike)) || (rPr.DoubleStrike != null && On(rPr.DoubleStrike))) tags.Add("s");
                string va = rPr.VerticalTextAlignment?.Val?.InnerText;
                if (va == "superscript") tags.Add("sup");
                if (va == "subscript") tags.Add("sub");
            }
            Css css = new Css();
            RunCss(rPr, css, true);
            string cls = rPr?.RunStyle != null ? Use(Style(rPr.RunStyle.Val.Value)) : null;
            foreach (string t in tags) sb.Append("<" + t + ">");
            bool span = cls != null || !css.IsEmpty;
            if (span) sb.Append("<span" + (cls != null ? " class=" + cls : "") + (css.IsEmpty ? "" : " style='" + css.Inline() + "'") + ">");
            sb.Append(Spaces(text.ToString()));
            if (span) sb.Append("</span>");
            for (int i = tags.Count - 1; i >= 0; i--) sb.Append("</" + tags[i] + ">");
            text.Clear();
        }

        /// <summary>Word keeps spaces with &amp;nbsp;: those opening a paragraph or following another space.</summary>
        private string Spaces(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == ' ' && _prevSpace) sb.Append("&nbsp;");
                else sb.Append(s[i]);
                _prevSpace = s[i] == ' ';
            }
            return sb.ToString();
        }

        /// <summary>Field codes go into Word's supportFields comments; results are written as text.</summary>
        private void FieldChar(W.FieldChar fc, StringBuilder sb)
        {
            W.FieldCharValues type = fc.FieldCharType.Value;
            if (type == W.FieldCharValues.Begin)
            {
                if (!InCode) sb.Append("<!--[if supportFields]>");
                sb.Append("<span style='mso-element:field-begin'></span>");
                _fields.Push(true);
            }
            else if (type == W.FieldCharValues.Separate && _fields.Count > 0)
            {
                sb.Append("<span style='mso-element:field-separator'></span>");
                _fields.Pop();
                _fields.Push(false);
                if (!InCode) sb.Append("<![endif]-->");
            }
            else if (type == W.FieldCharValues.End && _fields.Count > 0)
            {
                bool wasCode = InCode;
                if (!wasCode) sb.Append("<!--[if supportFields]>");
                sb.Append("<span style='mso-element:field-end'></span>");
                _fields.Pop();
                if (!InCode) sb.Append("<![endif]-->");
            }
        }

        // ---------------------------------------------------------------- notes

        private int NoteNumber(OpenXmlElement reference)
        {
            if (reference is W.FootnoteReference)
            {
                W.Footnote note = (W.Footnote)_doc.NoteOf(reference);
                if (!_footnotes.Contains(note)) _footnotes.Add(note);
                return _footnotes.IndexOf(note) + 1;
            }
            W.Endnote en = (W.Endnote)_doc.NoteOf(reference);
            if (!_endnotes.Contains(en)) _endnotes.Add(en);
            return _endnotes.IndexOf(en) + 1;
        }

        private string NoteLabel(string kind, int n)
        {
            OpenXmlElement pr = kind == "ftn"
                ? (OpenXmlElement)_doc.Body.Descendants<W.FootnoteProperties>().FirstOrDefault() ?? _main.DocumentSettingsPart?.Settings?.GetFirstChild<W.FootnoteDocumentWideProperties>()
                : (OpenXmlElement)_doc.Body.Descendants<W.EndnoteProperties>().FirstOrDefault() ?? _main.DocumentSettingsPart?.Settings?.GetFirstChild<W.EndnoteDocumentWideProperties>();
            W.NumberingFormat fmt = pr?.GetFirstChild<W.NumberingFormat>();
            string f = fmt?.Val != null ? fmt.Val.InnerText : (kind == "ftn" ? "decimal" : "lowerRoman");
            return "[" + Number(n, f, null) + "]";
        }

        private string NoteAnchor(string kind, int n, bool back)
        {
            string id = kind + n;
            string idAttr = kind == "ftn" ? "mso-footnote-id" : "mso-endnote-id";
            string href = back ? "#_" + kind + "ref" + n : "#_" + id;
            string name = back ? "_" + id : "_" + kind + "ref" + n;
            string cls = Use(Style(_doc.StyleIdByName(kind == "ftn" ? "footnote reference" : "endnote reference")));
            string clsAttr = cls != null ? " class=" + cls : "";
            string support = kind == "ftn" ? "supportFootnotes" : "supportEndnotes";
            return "<a style='" + idAttr + ":" + id + "' href=\"" + href + "\" name=\"" + name + "\" title=\"\"><span" + clsAttr
                   + "><span style='mso-special-character:footnote'><![if !" + support + "]><span" + clsAttr + ">" + NoteLabel(kind, n)
                   + "</span><![endif]></span></span></a>";
        }

        private void Notes(StringBuilder sb)
        {
            NoteList(sb, "ftn", "footnote", _footnotes.Cast<OpenXmlElement>().ToList());
            NoteList(sb, "edn", "endnote", _endnotes.Cast<OpenXmlElement>().ToList());
            CommentList(sb);
        }

        /// <summary>A comment mark: in the text it links to the comment, in the comment back to the text.</summary>
        private string CommentAnchor(OpenXmlElement c)
        {
            W.Comment comment = c is W.CommentReference
                ? _main.WordprocessingCommentsPart?.Comments?.Elements<W.Comment>().FirstOrDefault(x => x.Id.Value == ((W.CommentReference)c).Id.Value)
                : c.Ancestors<W.Comment>().FirstOrDefault();
            if (comment == null) return "";
            if (!_comments.Contains(comment)) _comments.Add(comment);
            int n = _comments.IndexOf(comment) + 1;
            string label = "[" + Escape(comment.Initials?.Value ?? "") + n + "]";
            string cls = Use(Style(_doc.StyleIdByName("annotation reference")));
            string link = c is W.CommentReference
                ? "<a class=msocomanchor id=\"_anchor_" + n + "\" href=\"#_msocom_" + n + "\" name=\"_msoanchor_" + n + "\">" + label + "</a>"
                : "<a href=\"#_msoanchor_" + n + "\" class=msocomanchor id=\"_msocom_" + n + "\" name=\"_msocom_" + n + "\">" + label + "</a>";
            return "<span" + (cls != null ? " class=" + cls : "") + "><span style='mso-special-character:comment'>&nbsp;<![if !supportAnnotations]>" + link + "<![endif]></span></span>";
        }

        /// <summary>The comments, as Word lists them after the text.</summary>
        private void CommentList(StringBuilder sb)
        {
            if (_comments.Count == 0) return;
            sb.Append("<div style='mso-element:comment-list'><![if !supportAnnotations]>\r\n\r\n<hr class=msocomoff align=left size=1 width=\"33%\">\r\n\r\n<![endif]>\r\n\r\n");
            for (int i = 0; i < _comments.Count; i++)
            {
                W.Comment comment = _comments[i];
                sb.Append("<div style='mso-element:comment'><![if !supportAnnotations]>\r\n\r\n<div id=\"_com_" + (i + 1) + "\" class=msocomtxt><![endif]><span style='mso-comment-author:\""
                          + Escape(comment.Author?.Value ?? "") + "\"'><![if !supportAnnotations]><a name=\"_msocom_" + (i + 1) + "\"></a><![endif]></span>\r\n\r\n");
                Block(comment.ChildElements, sb);
                sb.Append("<![if !supportAnnotations]></div>\r\n\r\n<![endif]></div>\r\n\r\n");
            }
            sb.Append("</div>\r\n\r\n");
        }

        private void NoteList(StringBuilder sb, string kind, string element, List<OpenXmlElement> notes)
        {
            if (notes.Count == 0) return;
            string support = kind == "ftn" ? "supportFootnotes" : "supportEndnotes";
            sb.Append("<div style='mso-element:" + element + "-list'><![if !" + support + "]><br clear=all>\r\n\r\n<hr align=left size=1 width=\"33%\">\r\n\r\n<![endif]>\r\n\r\n");
            // A note may hold further notes' marks, so the list can grow while it is written.
            for (int i = 0; i < notes.Count; i++)
            {
                _note = kind + (i + 1);
                sb.Append("<div style='mso-element:" + element + "' id=" + _note + ">\r\n\r\n");
                Block(notes[i].ChildElements, sb);
                sb.Append("</div>\r\n\r\n");
                if (kind == "ftn" && _footnotes.Count > notes.Count) notes.AddRange(_footnotes.Skip(notes.Count));
            }
            _note = null;
            sb.Append("</div>\r\n\r\n");
        }

        // ---------------------------------------------------------------- tables

        private W.TableBorders TableBorders(W.Table t, W.Style style)
        {
            W.TableBorders direct = t?.GetFirstChild<W.TableProperties>()?.TableBorders;
            if (direct != null) return direct;
            foreach (W.Style s in Enumerable.Reverse(Chain(style)))
            {
                W.TableBorders b = s.StyleTableProperties?.TableBorders;
                if (b != null) return b;
            }
            return null;
        }

        private OpenXmlElement CellMargins(W.Table t, W.Style style)
        {
            OpenXmlElement direct = t?.GetFirstChild<W.TableProperties>()?.TableCellMarginDefault;
            if (direct != null) return direct;
            foreach (W.Style s in Enumerable.Reverse(Chain(style)))
            {
                OpenXmlElement m = s.StyleTableProperties?.TableCellMarginDefault;
                if (m != null) return m;
            }
            return null;
        }

        private static double MarginOf(OpenXmlElement margins, string side, double byDefault)
        {
            OpenXmlElement m = margins?.ChildElements.FirstOrDefault(c => c.LocalName == side || (side == "left" && c.LocalName == "start") || (side == "right" && c.LocalName == "end"));
            if (m == null) return byDefault;
            string w = ShapeElement.Attr(m, "w");
            return w != null ? double.Parse(w, CultureInfo.InvariantCulture) / 20 : byDefault;
        }

        private static string Padding(OpenXmlElement margins)
        {
            return Pt(MarginOf(margins, "top", 0)) + " " + Pt(MarginOf(margins, "right", 5.4)) + " " + Pt(MarginOf(margins, "bottom", 0)) + " " + Pt(MarginOf(margins, "left", 5.4));
        }

        /// <summary>A border as Word writes it in CSS: style colour width, or none.</summary>
        private static string Border(OpenXmlElement b)
        {
            if (b == null) return "none";
            string val = ShapeElement.Attr(b, "val");
            if (val == null || val == "nil" || val == "none") return "none";
            string style = val == "double" ? "double" : val == "dotted" ? "dotted" : val.StartsWith("dash") ? "dashed" : "solid";
            string color = ShapeElement.Attr(b, "color");
            string sz = ShapeElement.Attr(b, "sz");
            return style + " " + (color == null || color == "auto" ? "windowtext" : "#" + color.ToUpperInvariant()) + " " + Pt(sz != null ? int.Parse(sz) / 8.0 : 0.5);
        }

        private void Table(W.Table t, StringBuilder sb)
        {
            W.TableProperties tPr = t.GetFirstChild<W.TableProperties>();
            W.Style style = Style(tPr?.TableStyle?.Val?.Value) ?? Default(W.StyleValues.Table);
            string cls = Use(style) ?? "MsoNormalTable";
            W.TableBorders borders = TableBorders(t, style);
            OpenXmlElement margins = CellMargins(t, style);
            List<double> grid = t.GetFirstChild<W.TableGrid>()?.Elements<W.GridColumn>().Select(g => Twips(g.Width) / 20).ToList() ?? new List<double>();
            bool hasBorders = borders != null && borders.ChildElements.Any(b => Border(b) != "none");

            Css css = new Css();
            W.TableWidth tw = tPr?.TableWidth;
            string widthAttr = "";
            if (tw?.Width != null && tw.Type?.Value == W.TableWidthUnitValues.Dxa)
            {
                css.Set("width", Pt(Twips(tw.Width) / 20));
                widthAttr = " width=" + Px(Twips(tw.Width) / 20);
            }
            else if (tw?.Width != null && tw.Type?.Value == W.TableWidthUnitValues.Pct)
            {
                css.Set("width", (Twips(tw.Width) / 50).ToString("0.#", CultureInfo.InvariantCulture) + "%");
            }
            css.Set("border-collapse", "collapse");
            css.Set("border", "none");
            if (borders?.TopBorder != null) css.Set("mso-border-alt", Border(borders.TopBorder));
            css.Set("mso-padding-alt", Padding(margins));
            sb.Append("<table class=" + cls + " border=" + (hasBorders ? 1 : 0) + " cellspacing=0 cellpadding=0" + widthAttr + " style='" + css.Inline() + "'>\r\n");

            List<W.TableRow> rows = t.Elements<W.TableRow>().ToList();
            for (int ri = 0; ri < rows.Count; ri++)
            {
                W.TableRow row = rows[ri];
                Css rowCss = new Css();
                W.TableRowHeight h = row.TableRowProperties?.GetFirstChild<W.TableRowHeight>();
                if (h?.Val != null) rowCss.Set("height", Pt(h.Val.Value / 20.0));
                sb.Append(" <tr" + (rowCss.IsEmpty ? "" : " style='" + rowCss.Inline() + "'") + ">\r\n");
                int col = GridBefore(row);
                List<W.TableCell> cells = row.Elements<W.TableCell>().ToList();
                for (int ci = 0; ci < cells.Count; ci++)
                {
                    W.TableCell cell = cells[ci];
                    W.TableCellProperties tcPr = cell.TableCellProperties;
                    int span = tcPr?.GridSpan?.Val != null ? tcPr.GridSpan.Val.Value : 1;
                    W.VerticalMerge vm = tcPr?.VerticalMerge;
                    bool continues = vm != null && (vm.Val == null || vm.Val.Value == W.MergedCellValues.Continue);
                    if (continues)
                    {
                        col += span;
                        continue;
                    }
                    int rowspan = 1;
                    if (vm != null)
                    {
                        for (int below = ri + 1; below < rows.Count; below++)
                        {
                            W.TableCell c = CellAt(rows[below], col);
                            W.VerticalMerge m = c?.TableCellProperties?.VerticalMerge;
                            if (m == null || (m.Val != null && m.Val.Value == W.MergedCellValues.Restart)) break;
                            rowspan++;
                        }
                    }
                    double width = tcPr?.TableCellWidth?.Width != null && tcPr.TableCellWidth.Type?.Value == W.TableWidthUnitValues.Dxa
                        ? Twips(tcPr.TableCellWidth.Width) / 20
                        : grid.Skip(col).Take(span).Sum();
                    bool lastCol = ci == cells.Count - 1;
                    bool lastRow = ri + rowspan >= rows.Count;
                    W.TableCellBorders own = tcPr?.TableCellBorders;
                    OpenXmlElement top = own?.TopBorder ?? (ri == 0 ? (OpenXmlElement)borders?.TopBorder : borders?.InsideHorizontalBorder);
                    OpenXmlElement left = own?.LeftBorder ?? (OpenXmlElement)own?.StartBorder ?? (col == 0 ? (OpenXmlElement)borders?.LeftBorder ?? borders?.StartBorder : borders?.InsideVerticalBorder);
                    OpenXmlElement bottom = own?.BottomBorder ?? (lastRow ? (OpenXmlElement)borders?.BottomBorder : borders?.InsideHorizontalBorder);
                    OpenXmlElement right = own?.RightBorder ?? (OpenXmlElement)own?.EndBorder ?? (lastCol ? (OpenXmlElement)borders?.RightBorder ?? borders?.EndBorder : borders?.InsideVerticalBorder);

                    Css cc = new Css();
                    cc.Set("width", Pt(width));
                    // Collapsed borders as Word writes them: a side the neighbour draws is none here.
                    cc.Set("border-top", ri == 0 || own?.TopBorder != null ? Border(top) : "none");
                    cc.Set("border-left", col == 0 || own?.LeftBorder != null || own?.StartBorder != null ? Border(left) : "none");
                    cc.Set("border-bottom", Border(bottom));
                    cc.Set("border-right", Border(right));
                    if (ri > 0 && own?.TopBorder == null && Border(top) != "none") cc.Set("mso-border-top-alt", Border(top));
                    if (col > 0 && own?.LeftBorder == null && own?.StartBorder == null && Border(left) != "none") cc.Set("mso-border-left-alt", Border(left));
                    cc.Set("padding", Padding(tcPr?.TableCellMargin ?? margins));
                    W.Shading shd = tcPr?.Shading;
                    if (shd?.Fill != null && shd.Fill.Value != "auto") cc.Set("background", "#" + shd.Fill.Value.ToUpperInvariant());
                    if (tcPr?.TextDirection?.Val != null && tcPr.TextDirection.Val.InnerText.StartsWith("tbRl")) cc.Set("layout-flow", "vertical-ideographic");
                    string valign = tcPr?.TableCellVerticalAlignment?.Val?.InnerText;
                    valign = valign == "center" ? "middle" : valign == "bottom" ? "bottom" : "top";
                    sb.Append("  <td width=" + Px(width) + (span > 1 ? " colspan=" + span : "") + (rowspan > 1 ? " rowspan=" + rowspan : "")
                              + " valign=" + valign + " style='" + cc.Inline() + "'>\r\n  ");
                    Block(cell.ChildElements, sb);
                    sb.Append("  </td>\r\n");
                    col += span;
                }
                sb.Append(" </tr>\r\n");
            }
            sb.Append("</table>\r\n\r\n");
        }

        private static int GridBefore(W.TableRow row)
        {
            W.GridBefore gb = row.TableRowProperties?.GetFirstChild<W.GridBefore>();
            return gb?.Val != null ? gb.Val.Value : 0;
        }

        private static W.TableCell CellAt(W.TableRow row, int col)
        {
            int c = GridBefore(row);
            foreach (W.TableCell cell in row.Elements<W.TableCell>())
            {
                if (c == col) return cell;
                c += cell.TableCellProperties?.GridSpan?.Val != null ? cell.TableCellProperties.GridSpan.Val.Value : 1;
                if (c > col) return null;
            }
            return null;
        }

        private int Px(double pt)
        {
            return (int)System.Math.Round(pt * _ppi / 72);
        }

        // ---------------------------------------------------------------- lists

        /// <summary>The list number Word writes before a numbered paragraph, and its mso-list style.</summary>
        private string ListLabel(W.Paragraph p, W.Style style, Css css)
        {
            W.NumberingProperties numPr = p.ParagraphProperties?.NumberingProperties;
            foreach (W.Style s in Enumerable.Reverse(Chain(style)))
            {
                if (numPr?.NumberingId != null) break;
                numPr = s.StyleParagraphProperties?.NumberingProperties;
            }
            W.Numbering numbering = _main.NumberingDefinitionsPart?.Numbering;
            if (numPr?.NumberingId?.Val == null || numbering == null || numPr.NumberingId.Val.Value == 0) return null;
            int numId = numPr.NumberingId.Val.Value;
            int ilvl = numPr.NumberingLevelReference?.Val != null ? numPr.NumberingLevelReference.Val.Value : 0;
            W.NumberingInstance num = numbering.Elements<W.NumberingInstance>().FirstOrDefault(n => n.NumberID.Value == numId);
            W.AbstractNum abs = num == null ? null : numbering.Elements<W.AbstractNum>().FirstOrDefault(a => a.AbstractNumberId.Value == num.AbstractNumId.Val.Value);
            if (abs == null) return null;
            Func<int, W.Level> level = l => abs.Elements<W.Level>().FirstOrDefault(x => x.LevelIndex.Value == l);
            W.Level lvl = level(ilvl);
            if (lvl == null) return null;
            string key = abs.AbstractNumberId.Value + ":";
            for (int l = ilvl + 1; l < 9; l++) _listCounters.Remove(key + l);
            int start = lvl.StartNumberingValue?.Val != null ? lvl.StartNumberingValue.Val.Value : 1;
            int n;
            _listCounters[key + ilvl] = n = _listCounters.ContainsKey(key + ilvl) ? _listCounters[key + ilvl] + 1 : start;
            string text = lvl.LevelText?.Val?.Value ?? "";
            for (int l = 0; l <= ilvl; l++)
            {
                W.Level ll = level(l);
                int value = _listCounters.ContainsKey(key + l) ? _listCounters[key + l] : (ll?.StartNumberingValue?.Val != null ? ll.StartNumberingValue.Val.Value : 1);
                text = text.Replace("%" + (l + 1), Number(value, ll?.NumberingFormat?.Val?.InnerText ?? "decimal", ll?.LevelText?.Val?.Value));
            }
            if (!_lists.ContainsKey(key)) _lists[key] = _lists.Count;
            ParagraphCss(lvl.PreviousParagraphProperties, css);
            ParagraphCss(p.ParagraphProperties, css);
            css.Set("mso-list", "l" + _lists[key] + " level" + (ilvl + 1) + " lfo" + numId);
            // The filler after the list number is a fixed two-space run in this stub, whereas Word
            // varies the number of non-breaking spaces to match the gap up to the text's indent.
            return "<![if !supportLists]><span style='mso-list:Ignore'>" + Escape(text) + "<span style='font:7.0pt \"Times New Roman\"'>&nbsp;&nbsp; </span></span><![endif]>";
        }

        private static string Number(int n, string format, string bullet)
        {
            switch (format)
            {
                case "bullet": return bullet ?? "";
                case "lowerRoman": return Roman(n).ToLowerInvariant();
                case "upperRoman": return Roman(n);
                case "lowerLetter": return new string((char)('a' + (n - 1) % 26), (n - 1) / 26 + 1);
                case "upperLetter": return new string((char)('A' + (n - 1) % 26), (n - 1) / 26 + 1);
                case "decimalFullWidth":
                case "decimalFullWidth2": return new string(n.ToString().Select(c => (char)(c - '0' + '０')).ToArray());
                case "decimalEnclosedCircle": return n >= 1 && n <= 20 ? ((char)(0x2460 + n - 1)).ToString() : n.ToString();
                case "none": return "";
            }
            return n.ToString();
        }

        private static string Roman(int n)
        {
            string[] r = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            int[] v = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < v.Length; i++)
            {
                while (n >= v[i]) { sb.Append(r[i]); n -= v[i]; }
            }
            return sb.ToString();
        }

        // ---------------------------------------------------------------- pictures, shapes, equations

        private string ImageFile(OpenXmlElement e)
        {
            string rid = e.Descendants().Select(d => d is A.Blip ? ((A.Blip)d).Embed?.Value : (d.LocalName == "imagedata" ? d.GetAttributes().FirstOrDefault(a => a.LocalName == "id").Value : null)).FirstOrDefault(x => x != null);
            OpenXmlPart owner = e.Ancestors<W.Footnotes>().Any() ? (OpenXmlPart)_main.FootnotesPart : e.Ancestors<W.Endnotes>().Any() ? (OpenXmlPart)_main.EndnotesPart : _main;
            ImagePart part = null;
            if (rid != null)
            {
                IdPartPair pair = owner.Parts.FirstOrDefault(p => p.RelationshipId == rid);
                part = pair.OpenXmlPart as ImagePart;
            }
            string key = part != null ? part.Uri.ToString() : "blank" + _imageCount;
            string file;
            if (_images.TryGetValue(key, out file)) return file;
            Directory.CreateDirectory(_filesDir);
            _imageCount++;
            string ext = part != null ? Path.GetExtension(part.Uri.ToString()) : ".gif";
            file = "image" + _imageCount.ToString("000") + ext;
            if (part != null)
            {
                using (Stream s = part.GetStream())
                using (FileStream f = File.Create(Path.Combine(_filesDir, file))) s.CopyTo(f);
            }
            else
            {
                File.WriteAllBytes(Path.Combine(_filesDir, file), BlankGif);
            }
            _images[key] = file;
            return file;
        }

        /// <summary>Width and height in pixels from the drawing's extent or the VML style.</summary>
        private int[] Size(OpenXmlElement e)
        {
            DW.Extent ext = ShapeElement.Content(e).Descendants<DW.Extent>().FirstOrDefault();
            if (ext != null) return new[] { (int)(ext.Cx.Value * _ppi / 914400), (int)(ext.Cy.Value * _ppi / 914400) };
            OpenXmlElement v = ShapeElement.Vml(e);
            Dictionary<string, string> style = StyleMap(v != null ? ShapeElement.Style(v) : "");
            return new[] { Px(PtOf(style, "width")), Px(PtOf(style, "height")) };
        }

        private static Dictionary<string, string> StyleMap(string style)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach (string item in style.Split(';'))
            {
                int i = item.IndexOf(':');
                if (i > 0) map[item.Substring(0, i).Trim()] = item.Substring(i + 1).Trim();
            }
            return map;
        }

        internal static double PtOf(Dictionary<string, string> style, string key)
        {
            string v;
            if (!style.TryGetValue(key, out v)) return 0;
            double factor = v.EndsWith("in") ? 72 : v.EndsWith("cm") ? 72 / 2.54 : v.EndsWith("mm") ? 72 / 25.4 : v.EndsWith("px") ? 0.75 : 1;
            string num = new string(v.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            double d;
            return double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d * factor : 0;
        }

        private string Shape(OpenXmlElement e)
        {
            MsoShapeType type = ShapeElement.Type(e);
            string alt = ShapeElement.GetAlternativeText(e);
            int[] size = Size(e);
            string img = null;
            if (type == MsoShapeType.msoPicture || type == MsoShapeType.msoEmbeddedOLEObject || type == MsoShapeType.msoLinkedOLEObject)
            {
                // This stub writes only a plain img tag, whereas Word writes the picture as a VML
                // shape inside a conditional comment, followed by this img for readers without
                // VML.
                img = "<img width=" + size[0] + " height=" + size[1] + " src=\"" + Escape(_filesRel + "/" + ImageFile(e)) + "\"" + (alt.Length > 0 ? " alt=\"" + Escape(alt) + "\"" : "") + ">";
            }
            if (!ShapeElement.IsFloating(e)) return img ?? "";
            _shapeCount++;
            string position = "<span style='mso-ignore:vglayout;position:absolute;z-index:" + _shapeCount + ";width:" + size[0] + "px;height:" + size[1] + "px'>";
            if (img != null) return position + img + "</span>";
            W.TextBoxContent box = ShapeElement.TextBox(e);
            if (box == null) return "";
            StringBuilder sb = new StringBuilder();
            sb.Append(position + "<table cellpadding=0 cellspacing=0><tr><td width=" + size[0] + " height=" + size[1] + " style='vertical-align:top'><div class=shape style='padding:3.6pt 7.2pt 3.6pt 7.2pt'>");
            StringBuilder inner = new StringBuilder();
            Block(box.ChildElements, inner);
            sb.Append(inner.ToString().Replace("\r\n", ""));
            sb.Append("</div></td></tr></table></span>");
            return sb.ToString();
        }

        /// <summary>Word's form: the OMML in an msEquation comment, then a picture for other readers.</summary>
        private void Math(OpenXmlElement e, StringBuilder sb)
        {
            string omml = e.OuterXml;
            foreach (string decl in new[] { " xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"", " xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"" })
            {
                omml = omml.Replace(decl, "");
            }
            sb.Append("<!--[if gte msEquation 12]>" + Escape(omml, false) + "<![endif]-->");
            string text = e.Descendants<M.Text>().Aggregate("", (s, t) => s + t.Text);
            int height = Px(_doc.DefaultFontSize * 1.6);
            // The picture's size here is only an estimate and its file holds no drawing, whereas
            // Word writes an image of the rendered equation. For example, "x+1" at a 10.5pt
            // default size and 96 pixels per inch is 3 × 10.5 = 31.5pt, which gives a width of
            // 42px, and 10.5 × 1.6 = 16.8pt gives a height of 22px.
            sb.Append("<![if !msEquation]><img width=" + Px(System.Math.Max(1, text.Length) * _doc.DefaultFontSize) + " height=" + height
                      + " src=\"" + Escape(_filesRel + "/" + ImageFile(e)) + "\"><![endif]>");
            _prevSpace = false;
        }

        // ---------------------------------------------------------------- text

        private string Escape(string s)
        {
            return Escape(s, true);
        }

        /// <summary>HTML escapes; characters the encoding lacks become decimal references.</summary>
        private string Escape(string s, bool markup)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (markup && c == '&') sb.Append("&amp;");
                else if (markup && c == '<') sb.Append("&lt;");
                else if (markup && c == '>') sb.Append("&gt;");
                else if (markup && c == '"') sb.Append("&quot;");
                else if (c == '\u00A0') sb.Append("&nbsp;");
                else if (char.IsHighSurrogate(c) && i + 1 < s.Length)
                {
                    sb.Append("&#" + char.ConvertToUtf32(c, s[i + 1]) + ";");
                    i++;
                }
                else if (c < 128 || Encodable(c)) sb.Append(c);
                else sb.Append("&#" + (int)c + ";");
            }
            return sb.ToString();
        }

        private Dictionary<char, bool> _encodable = new Dictionary<char, bool>();

        private bool Encodable(char c)
        {
            bool ok;
            if (!_encodable.TryGetValue(c, out ok))
            {
                string back = _enc.GetString(_enc.GetBytes(c.ToString()));
                _encodable[c] = ok = back.Length == 1 && back[0] == c;
            }
            return ok;
        }
    }
}
