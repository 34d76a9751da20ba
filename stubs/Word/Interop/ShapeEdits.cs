// Stand-in for Microsoft Word's interop assembly: the shape edits (a canvas member copied out, a shape
// made inline, a group taken apart) made on the DrawingML / VML elements of the loaded package.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public partial class _Document
    {
        private const string VmlNs = "urn:schemas-microsoft-com:vml";

        /// <summary>A run holding a copy of the shape as it is pasted: a member leaves its canvas.</summary>
        internal OpenXmlElement StandaloneRun(Shape shape)
        {
            if (shape.Canvas == null) return shape.Element.Parent.CloneNode(true);
            return MemberRun(shape.Canvas.Element, shape.Element, 0, 0, 1, 1);
        }

        /// <summary>
        /// A drawing of its own for a member of a canvas or group: placed like the container, moved by the
        /// member's offset (less dx, dy) and scaled by sx, sy.
        /// </summary>
        private W.Run MemberRun(OpenXmlElement container, OpenXmlElement member, long dx, long dy, double sx, double sy)
        {
            W.Drawing drawing = (W.Drawing)ShapeElement.Content(container).CloneNode(true);
            // A group's own transform (grpSpPr/a:xfrm, before its members), not one of its members'.
            A.Transform2D xfrm = member.LocalName == "grpSp" ? null : member.Descendants<A.Transform2D>().FirstOrDefault();
            A.TransformGroup gxfrm = xfrm == null ? member.Descendants<A.TransformGroup>().FirstOrDefault() : null;
            long x = xfrm?.Offset?.X ?? gxfrm?.Offset?.X ?? 0, y = xfrm?.Offset?.Y ?? gxfrm?.Offset?.Y ?? 0;
            long cx = xfrm?.Extents?.Cx ?? gxfrm?.Extents?.Cx ?? 0, cy = xfrm?.Extents?.Cy ?? gxfrm?.Extents?.Cy ?? 0;
            // Only the offset and extents are carried over, so a group's rotation or flips are not
            // applied to the members it places, whereas Word's Ungroup leaves each member where it
            // appeared.
            long px = (long)((x - dx) * sx), py = (long)((y - dy) * sy);
            cx = (long)(cx * sx);
            cy = (long)(cy * sy);

            DW.Anchor anchor = drawing.GetFirstChild<DW.Anchor>();
            if (anchor != null)
            {
                DW.PositionOffset h = anchor.HorizontalPosition?.GetFirstChild<DW.PositionOffset>();
                DW.PositionOffset v = anchor.VerticalPosition?.GetFirstChild<DW.PositionOffset>();
                if (h != null) h.Text = (long.Parse(h.Text) + px).ToString(CultureInfo.InvariantCulture);
                if (v != null) v.Text = (long.Parse(v.Text) + py).ToString(CultureInfo.InvariantCulture);
            }
            DW.Extent extent = drawing.Descendants<DW.Extent>().First();
            extent.Cx = cx;
            extent.Cy = cy;
            DW.DocProperties docPr = drawing.Descendants<DW.DocProperties>().First();
            docPr.Id = (uint)(Body.Descendants<DW.DocProperties>().Select(d => (long)d.Id.Value).DefaultIfEmpty(0).Max() + 1);
            OpenXmlElement cNvPr = member.Descendants().FirstOrDefault(d => d.LocalName == "cNvPr");
            docPr.Name = cNvPr != null ? ShapeElement.Attr(cNvPr, "name") ?? "Shape " + docPr.Id : "Shape " + docPr.Id;
            docPr.Description = cNvPr != null ? ShapeElement.Attr(cNvPr, "descr") : null;

            A.GraphicData data = drawing.Descendants<A.GraphicData>().First();
            data.RemoveAllChildren();
            OpenXmlElement copy = member.CloneNode(true);
            if (member.LocalName == "grpSp")
            {
                // A nested group stands as a group of its own.
                OpenXmlElement group = new DocumentFormat.OpenXml.Office2010.Word.DrawingGroup.WordprocessingGroup();
                foreach (OpenXmlElement c in copy.ChildElements.ToList())
                {
                    c.Remove();
                    group.AppendChild(c);
                }
                copy = group;
            }
            data.Uri = copy.LocalName == "pic" ? "http://schemas.openxmlformats.org/drawingml/2006/picture"
                : copy.LocalName == "wgp" ? "http://schemas.microsoft.com/office/word/2010/wordprocessingGroup"
                : "http://schemas.microsoft.com/office/word/2010/wordprocessingShape";
            A.Transform2D cxfrm = copy.LocalName == "wgp" ? null : copy.Descendants<A.Transform2D>().FirstOrDefault();
            if (cxfrm?.Offset != null) { cxfrm.Offset.X = 0; cxfrm.Offset.Y = 0; }
            if (cxfrm?.Extents != null) { cxfrm.Extents.Cx = cx; cxfrm.Extents.Cy = cy; }
            A.TransformGroup cg = cxfrm == null ? copy.Descendants<A.TransformGroup>().FirstOrDefault() : null;
            if (cg?.Offset != null) { cg.Offset.X = 0; cg.Offset.Y = 0; }
            if (cg?.Extents != null) { cg.Extents.Cx = cx; cg.Extents.Cy = cy; }
            data.AppendChild(copy);

            W.Run run = new W.Run();
            W.RunProperties rPr = container.Parent is W.Run ? ((W.Run)container.Parent).RunProperties : null;
            if (rPr != null) run.AppendChild(rPr.CloneNode(true));
            run.AppendChild(drawing);
            return run;
        }

        /// <summary>Makes a floating shape inline at its anchor: wp:anchor becomes wp:inline, VML loses its position.</summary>
        internal OpenXmlElement ToInline(OpenXmlElement e)
        {
            OpenXmlElement content = ShapeElement.Content(e);
            if (content is W.Drawing)
            {
                W.Drawing drawing = (W.Drawing)content;
                if (e != content)
                {
                    content.Remove();
                    e.InsertBeforeSelf(content);
                    e.Remove();
                }
                DW.Anchor anchor = drawing.GetFirstChild<DW.Anchor>();
                if (anchor != null)
                {
                    DW.Inline inline = new DW.Inline { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U };
                    foreach (OpenXmlElement c in anchor.ChildElements.Where(c => c is DW.Extent || c is DW.EffectExtent || c is DW.DocProperties
                                                                                || c is DW.NonVisualGraphicFrameDrawingProperties || c is A.Graphic).ToList())
                    {
                        c.Remove();
                        inline.AppendChild(c);
                    }
                    anchor.InsertBeforeSelf(inline);
                    anchor.Remove();
                }
                Changed();
                return drawing;
            }
            OpenXmlElement v = ShapeElement.Vml(e);
            if (v != null)
            {
                string[] positional = { "position", "margin-left", "margin-top", "left", "top", "z-index", "mso-position-horizontal", "mso-position-vertical",
                                        "mso-position-horizontal-relative", "mso-position-vertical-relative", "mso-wrap-style", "mso-wrap-distance-left",
                                        "mso-wrap-distance-right", "mso-wrap-distance-top", "mso-wrap-distance-bottom" };
                string style = string.Join(";", ShapeElement.Style(v).Split(';').Where(p => p.Contains(":") && !positional.Contains(p.Substring(0, p.IndexOf(':')).Trim())));
                v.SetAttribute(new OpenXmlAttribute("style", "", style));
                foreach (OpenXmlElement wrap in v.ChildElements.Where(c => c.LocalName == "wrap" || c.LocalName == "anchorlock").ToList()) wrap.Remove();
            }
            Changed();
            return e;
        }

        /// <summary>Takes a group apart: each member becomes a shape of its own, where it stood.</summary>
        internal List<OpenXmlElement> Ungroup(OpenXmlElement e)
        {
            List<OpenXmlElement> parts = new List<OpenXmlElement>();
            OpenXmlElement run = e.Parent;
            OpenXmlElement group = ShapeElement.Graphic(e);
            if (group != null)
            {
                A.TransformGroup xfrm = group.Descendants<A.TransformGroup>().First();
                double sx = xfrm.ChildExtents.Cx.Value == 0 ? 1 : (double)xfrm.Extents.Cx.Value / xfrm.ChildExtents.Cx.Value;
                double sy = xfrm.ChildExtents.Cy.Value == 0 ? 1 : (double)xfrm.Extents.Cy.Value / xfrm.ChildExtents.Cy.Value;
                foreach (OpenXmlElement member in group.ChildElements.Where(c => c.LocalName == "wsp" || c.LocalName == "pic" || c.LocalName == "grpSp" || c.LocalName == "graphicFrame"))
                {
                    W.Run r = MemberRun(e, member, xfrm.ChildOffset.X.Value, xfrm.ChildOffset.Y.Value, sx, sy);
                    parts.Add(r.GetFirstChild<W.Drawing>());
                    run.InsertBeforeSelf(r);
                }
            }
            else
            {
                OpenXmlElement v = ShapeElement.Vml(e);
                Dictionary<string, string> gs = Styles(ShapeElement.Style(v));
                double[] origin = Pair(ShapeElement.Attr(v, "coordorigin"), 0);
                double[] size = Pair(ShapeElement.Attr(v, "coordsize"), 1000);
                double left = HtmlExport.PtOf(gs, "margin-left"), top = HtmlExport.PtOf(gs, "margin-top");
                double sx = HtmlExport.PtOf(gs, "width") / size[0], sy = HtmlExport.PtOf(gs, "height") / size[1];
                List<OpenXmlElement> types = v.Elements().Where(c => c.LocalName == "shapetype").ToList();
                foreach (OpenXmlElement member in v.Elements().Where(c => c.NamespaceUri == VmlNs && c.LocalName != "shapetype" && c.LocalName != "wrap").ToList())
                {
                    Dictionary<string, string> ms = Styles(ShapeElement.Style(member));
                    Func<string, double> num = k => ms.ContainsKey(k) ? double.Parse(new string(ms[k].TakeWhile(ch => char.IsDigit(ch) || ch == '.' || ch == '-').ToArray()), CultureInfo.InvariantCulture) : 0;
                    foreach (string k in new[] { "left", "top", "width", "height", "position" }) ms.Remove(k);
                    string style = "position:absolute;margin-left:" + Pt(left + (num("left") - origin[0]) * sx) + ";margin-top:" + Pt(top + (num("top") - origin[1]) * sy)
                                   + ";width:" + Pt(num("width") * sx) + ";height:" + Pt(num("height") * sy);
                    foreach (string k in gs.Keys.Where(k => k.StartsWith("mso-position") || k == "z-index")) style += ";" + k + ":" + gs[k];
                    foreach (KeyValuePair<string, string> p in ms) style += ";" + p.Key + ":" + p.Value;
                    OpenXmlElement copy = member.CloneNode(true);
                    copy.SetAttribute(new OpenXmlAttribute("style", "", style));
                    W.Picture pict = new W.Picture();
                    foreach (OpenXmlElement t in types) pict.AppendChild(t.CloneNode(true));
                    pict.AppendChild(copy);
                    W.Run r = new W.Run();
                    if (((W.Run)run).RunProperties != null) r.AppendChild(((W.Run)run).RunProperties.CloneNode(true));
                    r.AppendChild(pict);
                    parts.Add(pict);
                    run.InsertBeforeSelf(r);
                }
            }
            Story.RemoveFromRun(e);
            Changed();
            return parts;
        }

        private static Dictionary<string, string> Styles(string style)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach (string item in style.Split(';'))
            {
                int i = item.IndexOf(':');
                if (i > 0) map[item.Substring(0, i).Trim()] = item.Substring(i + 1).Trim();
            }
            return map;
        }

        private static double[] Pair(string value, double byDefault)
        {
            if (string.IsNullOrEmpty(value)) return new[] { byDefault, byDefault };
            string[] p = value.Split(',');
            return new[] { double.Parse(p[0], CultureInfo.InvariantCulture), double.Parse(p.Length > 1 ? p[1] : p[0], CultureInfo.InvariantCulture) };
        }

        private static string Pt(double v)
        {
            return v.ToString("0.##", CultureInfo.InvariantCulture) + "pt";
        }
    }
}
