// Stand-in for Microsoft Word's interop assembly: how a drawing object of the package (DrawingML in
// w:drawing, VML in w:pict / w:object, either wrapped in mc:AlternateContent) reads as a Word shape.
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    internal static class ShapeElement
    {
        private static readonly string[] VmlShapes = { "shape", "group", "rect", "roundrect", "oval", "line", "polyline", "arc", "curve", "image" };

        public static bool IsShape(OpenXmlElement e)
        {
            if (e is W.Drawing || e is W.Picture || e is W.EmbeddedObject) return true;
            return e is AlternateContent && e.Descendants().Any(d => d is W.Drawing || d is W.Picture);
        }

        /// <summary>The element that holds the object: the first choice of an mc:AlternateContent.</summary>
        public static OpenXmlElement Content(OpenXmlElement e)
        {
            if (e is AlternateContent)
            {
                AlternateContentChoice choice = e.Elements<AlternateContentChoice>().FirstOrDefault();
                return choice != null ? choice.ChildElements.First() : e.ChildElements.First().ChildElements.First();
            }
            return e;
        }

        public static OpenXmlElement Vml(OpenXmlElement e)
        {
            return Content(e).ChildElements.FirstOrDefault(c => VmlShapes.Contains(c.LocalName) && c.NamespaceUri == "urn:schemas-microsoft-com:vml");
        }

        /// <summary>The DrawingML object inside a:graphicData, or a canvas/group member itself.</summary>
        public static OpenXmlElement Graphic(OpenXmlElement e)
        {
            OpenXmlElement c = Content(e);
            if (!(c is W.Drawing)) return null;
            DocumentFormat.OpenXml.Drawing.GraphicData data = c.Descendants<DocumentFormat.OpenXml.Drawing.GraphicData>().FirstOrDefault();
            return data != null ? data.ChildElements.FirstOrDefault() : null;
        }

        public static bool IsFloating(OpenXmlElement e)
        {
            OpenXmlElement c = Content(e);
            if (c is W.Drawing) return c.GetFirstChild<DW.Anchor>() != null;
            OpenXmlElement v = Vml(e);
            return v != null && Style(v).Replace(" ", "").Contains("position:absolute");
        }

        public static string Style(OpenXmlElement v)
        {
            OpenXmlAttribute a = v.GetAttributes().FirstOrDefault(x => x.LocalName == "style");
            return a.Value ?? "";
        }

        /// <summary>Shape type of a drawing (or of a member of a canvas or group).</summary>
        public static MsoShapeType Type(OpenXmlElement e)
        {
            OpenXmlElement g = IsMember(e) ? e : Graphic(e);
            if (g != null)
            {
                switch (g.LocalName)
                {
                    case "wgp":
                    case "grpSp": return MsoShapeType.msoGroup;
                    case "wpc": return MsoShapeType.msoCanvas;
                    case "pic": return MsoShapeType.msoPicture;
                    case "chart": return MsoShapeType.msoChart;
                    case "wsp": return g.Descendants().Any(d => d.LocalName == "txbx") ? MsoShapeType.msoTextBox : MsoShapeType.msoAutoShape;
                }
                return MsoShapeType.msoAutoShape;
            }
            OpenXmlElement content = Content(e);
            if (content is W.EmbeddedObject)
            {
                OpenXmlElement ole = content.Descendants().FirstOrDefault(d => d.LocalName == "OLEObject");
                if (ole != null && Attr(ole, "Type") == "Link") return MsoShapeType.msoLinkedOLEObject;
                return MsoShapeType.msoEmbeddedOLEObject;
            }
            OpenXmlElement v = Vml(e);
            if (v == null) return MsoShapeType.msoAutoShape;
            if (v.LocalName == "group") return MsoShapeType.msoGroup;
            if (v.Elements().Any(d => d.LocalName == "textbox")) return MsoShapeType.msoTextBox;
            if (v.Elements().Any(d => d.LocalName == "imagedata")) return MsoShapeType.msoPicture;
            return MsoShapeType.msoAutoShape;
        }

        /// <summary>A member of a canvas or group (not itself a w:drawing).</summary>
        public static bool IsMember(OpenXmlElement e)
        {
            return !IsShape(e);
        }

        public static string Attr(OpenXmlElement e, string localName)
        {
            OpenXmlAttribute a = e.GetAttributes().FirstOrDefault(x => x.LocalName == localName);
            return a.Value;
        }

        /// <summary>The element that carries the alternative text (descr / alt).</summary>
        private static OpenXmlElement AltHolder(OpenXmlElement e)
        {
            if (IsMember(e)) return e.Descendants().FirstOrDefault(d => d.LocalName == "cNvPr");
            OpenXmlElement c = Content(e);
            if (c is W.Drawing) return c.Descendants<DW.DocProperties>().FirstOrDefault();
            return Vml(e);
        }

        public static string GetAlternativeText(OpenXmlElement e)
        {
            OpenXmlElement h = AltHolder(e);
            if (h == null) return "";
            return Attr(h, h.NamespaceUri == "urn:schemas-microsoft-com:vml" ? "alt" : "descr") ?? "";
        }

        public static void SetAlternativeText(OpenXmlElement e, string value)
        {
            OpenXmlElement h = AltHolder(e);
            if (h == null) return;
            if (h.NamespaceUri == "urn:schemas-microsoft-com:vml") h.SetAttribute(new OpenXmlAttribute("alt", "", value));
            else h.SetAttribute(new OpenXmlAttribute("descr", "", value));
            // Both forms of an mc:AlternateContent carry the text.
            if (e is AlternateContent)
            {
                foreach (OpenXmlElement v in e.Descendants().Where(d => d.NamespaceUri == "urn:schemas-microsoft-com:vml" && VmlShapes.Contains(d.LocalName)))
                {
                    v.SetAttribute(new OpenXmlAttribute("alt", "", value));
                }
            }
        }

        /// <summary>The ProgID of an OLE object; null when the object is not one.</summary>
        public static string ProgID(OpenXmlElement e)
        {
            OpenXmlElement ole = Content(e).Descendants().FirstOrDefault(d => d.LocalName == "OLEObject");
            return ole != null ? Attr(ole, "ProgID") : null;
        }

        public static W.TextBoxContent TextBox(OpenXmlElement e)
        {
            return (IsMember(e) ? e : Content(e)).Descendants<W.TextBoxContent>().FirstOrDefault();
        }
    }
}
