// Stand-in for the parts of an MC-B2 document that OleAutoB2.OperateB2 reads (MC-B2 itself is not on these
// machines): sections, master pages, colours and the environment settings, each kept in the document's XML.
// Lengths are Star values (1mm = 10000), as MC-B2 gives them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MCB2
{
    /// <summary>
    /// セクション構成
    /// </summary>
    public class PageStructure
    {
        private readonly XElement _root;
        private XElement _active;

        internal PageStructure(XElement root)
        {
            _root = root;
            _active = root.Element("Section");
        }

        internal XElement Active
        {
            get { return _active; }
        }

        internal XElement Find(string name)
        {
            return _root.Elements("Section").FirstOrDefault(s => (string)s.Attribute("Name") == name);
        }

        public int Count
        {
            get { return _root.Elements("Section").Count(); }
        }

        public string HeadSection
        {
            get { return (string)_root.Element("Section")?.Attribute("Name"); }
        }

        /// <summary>
        /// 次のセクション名。最後のセクション・ないセクションの次は ""
        /// </summary>
        public string NextSection(string name)
        {
            XElement next = Find(name)?.ElementsAfterSelf("Section").FirstOrDefault();
            return next == null ? "" : (string)next.Attribute("Name");
        }

        /// <summary>
        /// テキストの取り込み先とマスターを決めるセクションを選ぶ
        /// </summary>
        public void Activate(string name)
        {
            _active = Find(name) ?? throw new ArgumentException("セクションがありません。[" + name + "]");
        }
    }

    /// <summary>
    /// マスターページの一覧
    /// </summary>
    public class MasterPages
    {
        private readonly XElement _root;

        internal MasterPages(XElement root)
        {
            _root = root;
        }

        /// <summary>
        /// 名前または 1 から数えた番号でマスターを返す。ないときは null
        /// </summary>
        public MasterPage Item(object index)
        {
            IEnumerable<XElement> masters = _root.Elements("MasterPage");
            XElement master = index is string
                ? masters.FirstOrDefault(m => (string)m.Attribute("Name") == (string)index)
                : masters.ElementAtOrDefault(Convert.ToInt32(index) - 1);
            return master == null ? null : new MasterPage(master);
        }

        public MasterPage Add(bool mihiraki, bool compDir, string FontName, long SizeW, long SizeH, bool CharTume,
            long TumeVal, long LineVal, long Left, long Top, long Right, long Bottom, short DanNum, long DanVal,
            string Name)
        {
            if (Item(Name) != null)
            {
                throw new ArgumentException("同じ名前のマスターページがあります。[" + Name + "]");
            }
            XElement master = NewMaster(mihiraki, compDir, FontName, SizeW, SizeH, CharTume, TumeVal, LineVal,
                Left, Top, Right, Bottom, DanNum, DanVal, Name);
            _root.Add(master);
            return new MasterPage(master);
        }

        internal static XElement NewMaster(bool mihiraki, bool compDir, string fontName, long sizeW, long sizeH,
            bool charTume, long tumeVal, long lineVal, long left, long top, long right, long bottom, short danNum,
            long danVal, string name)
        {
            return new XElement("MasterPage",
                new XAttribute("Name", name), new XAttribute("Mihiraki", mihiraki),
                new XAttribute("CompDir", compDir), new XAttribute("FontName", fontName),
                new XAttribute("SizeW", sizeW), new XAttribute("SizeH", sizeH),
                new XAttribute("CharTume", charTume), new XAttribute("TumeVal", tumeVal),
                new XAttribute("LineVal", lineVal), new XAttribute("Left", left), new XAttribute("Top", top),
                new XAttribute("Right", right), new XAttribute("Bottom", bottom),
                new XAttribute("DanNum", danNum), new XAttribute("DanVal", danVal),
                new XAttribute("DanKei", false), new XAttribute("KumiModeName", ""),
                new XAttribute("ForeSpace", 0), new XAttribute("BackSpace", 0),
                new XAttribute("LineName", ""), new XAttribute("LineColor", ""),
                new XAttribute("LineColorShade", ""), new XAttribute("LineThick", 0));
        }
    }

    /// <summary>
    /// マスターページ
    /// </summary>
    public class MasterPage
    {
        private readonly XElement _e;

        internal MasterPage(XElement e)
        {
            _e = e;
        }

        public string Name { get { return (string)_e.Attribute("Name"); } }
        public bool CompDir { get { return (bool)_e.Attribute("CompDir"); } }
        public string FontName { get { return (string)_e.Attribute("FontName"); } }
        public long SizeH { get { return (long)_e.Attribute("SizeH"); } }
        public long SizeW { get { return (long)_e.Attribute("SizeW"); } }
        public bool CharTume { get { return (bool)_e.Attribute("CharTume"); } }
        public long TumeVal { get { return (long)_e.Attribute("TumeVal"); } }
        public long LineVal { get { return (long)_e.Attribute("LineVal"); } }
        public long Left { get { return (long)_e.Attribute("Left"); } }
        public long Top { get { return (long)_e.Attribute("Top"); } }
        public long Right { get { return (long)_e.Attribute("Right"); } }
        public long Bottom { get { return (long)_e.Attribute("Bottom"); } }
        public short DanNum { get { return (short)(int)_e.Attribute("DanNum"); } }
        public long DanVal { get { return (long)_e.Attribute("DanVal"); } }
        public string KumiModeName { get { return (string)_e.Attribute("KumiModeName"); } }
        public bool DanKei { get { return (bool)_e.Attribute("DanKei"); } }
        public long ForeSpace { get { return (long)_e.Attribute("ForeSpace"); } }
        public long BackSpace { get { return (long)_e.Attribute("BackSpace"); } }
        public string LineName { get { return (string)_e.Attribute("LineName"); } }
        public string LineColor { get { return (string)_e.Attribute("LineColor"); } }
        public string LineColorShade { get { return (string)_e.Attribute("LineColorShade"); } }
        public long LineThick { get { return (long)_e.Attribute("LineThick"); } }
    }

    /// <summary>
    /// 名前管理 (色)
    /// </summary>
    public class NameManage
    {
        private readonly XElement _root;

        internal NameManage(XElement root)
        {
            _root = root;
        }

        public Colors Colors
        {
            get { return new Colors(_root); }
        }

        /// <summary>
        /// 色の登録。同じ名前の色は置き換える。
        /// colorType 1:RGB (c1-c3) 2:CMYK (c1-c4, 0-1000) 3:スポット。呼出し側 (B2Application,
        /// HtmlColorConverter) は RGB を 0 で渡すので、0 も RGB とする
        /// </summary>
        public bool AddColor(string name, short colorType, short c1, short c2, short c3, short c4)
        {
            if (string.IsNullOrEmpty(name) || colorType < 0 || colorType > 3)
            {
                return false;
            }
            XElement color = colorType <= 1 ? NewColor(name, 1, c1, c2, c3, 0, 0, 0, 0)
                : colorType == 2 ? NewColor(name, 2, 0, 0, 0, c1, c2, c3, c4)
                : NewColor(name, 3, 0, 0, 0, 0, 0, 0, 0);
            XElement old = _root.Elements("Color").FirstOrDefault(c => (string)c.Attribute("ColorName") == name);
            if (old != null)
            {
                old.ReplaceWith(color);
            }
            else
            {
                _root.Add(color);
            }
            return true;
        }

        internal static XElement NewColor(string name, short type, short r, short g, short b,
            short c, short m, short y, short k)
        {
            return new XElement("Color",
                new XAttribute("ColorName", name), new XAttribute("ColorType", type),
                new XAttribute("RGB_r", r), new XAttribute("RGB_g", g), new XAttribute("RGB_b", b),
                new XAttribute("CMYK_c", c), new XAttribute("CMYK_m", m),
                new XAttribute("CMYK_y", y), new XAttribute("CMYK_k", k),
                new XAttribute("IsSpot", type == 3), new XAttribute("SpotName", type == 3 ? name : ""));
        }
    }

    /// <summary>
    /// 色の一覧
    /// </summary>
    public class Colors
    {
        private readonly XElement _root;

        internal Colors(XElement root)
        {
            _root = root;
        }

        public int Count
        {
            get { return _root.Elements("Color").Count(); }
        }

        /// <summary>
        /// 1 から数えた番号の色。範囲外は null
        /// </summary>
        public Color Item(int index)
        {
            XElement color = _root.Elements("Color").ElementAtOrDefault(index - 1);
            return color == null ? null : new Color(color);
        }
    }

    /// <summary>
    /// 色
    /// </summary>
    public class Color
    {
        private readonly XElement _e;

        internal Color(XElement e)
        {
            _e = e;
        }

        public string ColorName { get { return (string)_e.Attribute("ColorName"); } }
        public short ColorType { get { return (short)(int)_e.Attribute("ColorType"); } }
        public short RGB_r { get { return (short)(int)_e.Attribute("RGB_r"); } }
        public short RGB_g { get { return (short)(int)_e.Attribute("RGB_g"); } }
        public short RGB_b { get { return (short)(int)_e.Attribute("RGB_b"); } }
        public short CMYK_c { get { return (short)(int)_e.Attribute("CMYK_c"); } }
        public short CMYK_m { get { return (short)(int)_e.Attribute("CMYK_m"); } }
        public short CMYK_y { get { return (short)(int)_e.Attribute("CMYK_y"); } }
        public short CMYK_k { get { return (short)(int)_e.Attribute("CMYK_k"); } }
        public bool IsSpot { get { return (bool)_e.Attribute("IsSpot"); } }
        public string SpotName { get { return (string)_e.Attribute("SpotName"); } }
    }

    /// <summary>
    /// 環境設定
    /// </summary>
    public class Environment
    {
        private static readonly string[] Units = { "LineUnit", "MojiUnit", "DanUnit" };
        private static readonly string[] Flags =
            { "PointType", "ImageLevel", "ImagePreview", "ImportNumber", "ImportParen", "ImportKatakana" };

        private readonly XElement _e;

        internal Environment(XElement e)
        {
            _e = e;
        }

        internal static XElement NewEnvironment()
        {
            return new XElement("Environment", Units.Select(u => new XAttribute(u, 0)),
                Flags.Select(f => new XAttribute(f, false)));
        }

        public short LineUnit { get { return (short)(int)_e.Attribute("LineUnit"); } }
        public short MojiUnit { get { return (short)(int)_e.Attribute("MojiUnit"); } }
        public short DanUnit { get { return (short)(int)_e.Attribute("DanUnit"); } }
        public bool PointType { get { return (bool)_e.Attribute("PointType"); } }
        public bool ImageLevel { get { return (bool)_e.Attribute("ImageLevel"); } }
        public bool ImagePreview { get { return (bool)_e.Attribute("ImagePreview"); } }
        public bool ImportNumber { get { return (bool)_e.Attribute("ImportNumber"); } }
        public bool ImportParen { get { return (bool)_e.Attribute("ImportParen"); } }
        public bool ImportKatakana { get { return (bool)_e.Attribute("ImportKatakana"); } }
    }
}
