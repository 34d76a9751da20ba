// Stand-in for an MC-B2 document (MC-B2 itself is not on these machines). The document is a plain XML file of
// this stand-in's own: page size, environment, master pages, colours, style blocks and the body text of each section.
// Styles (.sty) and texts (.txt) are read and written in the B2 syntax that CaldaRa writes (one block per style,
// one paragraph a line opened by <"StyleName">).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;

namespace MCB2
{
    /// <summary>
    /// MC-B2 文書
    /// </summary>
    public class Document
    {
        // スタイルブロックの見出し行: "P 本文 {", "STYLE 強調 {", "MACRO 名前(a="1") {"
        private static readonly Regex StyleHeader =
            new Regex(@"^(?<kind>MACRO) (?<name>[^(]+)\(.*\)\s*\{$|^(?<kind>[A-Z][A-Z0-9]*) (?<name>[^=\s].*?)\s*\{$");

        // テキストの 1 文字 (XML に置けない制御文字は除く) と \ に続くエスケープされた 1 文字
        private const string Plain = @"[^\\<>\x00-\x08\x0B\x0C\x0E-\x1F\uFFFE\uFFFF]";
        private const string Escaped = @"\\[^\x00-\x08\x0B\x0C\x0E-\x1F\uFFFE\uFFFF]";

        // 段落の先頭の段落スタイルタグ <"名前">
        private static readonly Regex ParaTag = new Regex(@"^<""(?<name>(?:\\.|[^\\""<>])+)"">");

        // 段落タグの後: テキストと閉じたコマンド <…> の並び
        private static readonly Regex Body =
            new Regex("^(?:" + Escaped + "|" + Plain + "|<(?:" + Escaped + "|" + Plain + ")*>)*$");

        private readonly Application _app;
        private readonly XElement _root;
        private readonly PageStructure _pageStructure;
        private string _fullName;

        internal Document(Application app, XElement root, string fullName)
        {
            if (root.Name != "MCB2Document")
            {
                throw new InvalidDataException("MC-B2 文書ではありません。");
            }
            _app = app;
            _root = root;
            _fullName = fullName;
            _pageStructure = new PageStructure(root);
        }

        internal string FullName
        {
            get { return _fullName; }
        }

        public PageStructure PageStructure
        {
            get { return _pageStructure; }
        }

        public MasterPages MasterPages
        {
            get { return new MasterPages(_root); }
        }

        /// <summary>
        /// アクティブなセクションのマスター
        /// </summary>
        public MasterPage ActiveMaster
        {
            get { return MasterPages.Item((string)_pageStructure.Active.Attribute("Master")); }
        }

        public NameManage NameManage
        {
            get { return new NameManage(_root); }
        }

        public Environment Environment
        {
            get { return new Environment(_root.Element("Environment")); }
        }

        // 画面を持たないので、アクティブにする操作はない
        public void Activate()
        {
        }

        /// <summary>
        /// ページ高さ (Star: 1mm = 10000)
        /// </summary>
        public long PageH()
        {
            return (long)_root.Attribute("SizeH");
        }

        /// <summary>
        /// ページ幅 (Star: 1mm = 10000)
        /// </summary>
        public long PageW()
        {
            return (long)_root.Attribute("SizeW");
        }

        public bool Save()
        {
            return _fullName != null && Write(_root, _fullName);
        }

        public bool SaveAs(string fileName)
        {
            if (!Write(_root, fileName))
            {
                return false;
            }
            _fullName = Path.GetFullPath(fileName);
            return true;
        }

        /// <summary>
        /// テンプレート: 本文テキストを除いた文書
        /// </summary>
        public bool SaveTemplate(string fileName)
        {
            XElement template = new XElement(_root);
            template.Elements("Section").ToList().ForEach(s => s.RemoveNodes());
            return Write(template, fileName);
        }

        public bool RemoveBodyText(string section)
        {
            XElement s = _pageStructure.Find(section);
            if (s == null)
            {
                return false;
            }
            s.RemoveNodes();
            return true;
        }

        /// <summary>
        /// スタイルファイルの取り込み。同じ種類・名前のスタイルは置き換える。
        /// ブロックの外の読めない行と閉じていないブロックは組版エラーに数える
        /// </summary>
        public bool ImportStyle(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            int errors = 0;
            int depth = 0;
            Match header = null;
            List<string> block = new List<string>();
            foreach (string line in ReadLines(fileName))
            {
                string s = line.Trim();
                if (header == null)
                {
                    if (s.Length == 0)
                    {
                        continue;
                    }
                    header = StyleHeader.Match(s);
                    if (!header.Success)
                    {
                        header = null;
                        errors++;
                        continue;
                    }
                }
                block.Add(line);
                if (s.EndsWith("{"))
                {
                    depth++;
                }
                else if (s == "}")
                {
                    depth--;
                }
                if (depth == 0)
                {
                    PutStyle(header.Groups["kind"].Value, header.Groups["name"].Value.Trim(), block);
                    header = null;
                    block.Clear();
                }
            }
            if (header != null)
            {
                errors++;
            }
            _app.CompError.Add(errors);
            return true;
        }

        /// <summary>
        /// テキストファイルをアクティブなセクションの末尾に取り込む
        /// </summary>
        public bool ImportText(string fileName)
        {
            return File.Exists(fileName) && AddParagraphs(ReadLines(fileName));
        }

        /// <summary>
        /// XML の TableName 要素 (FilterName は XPath の条件) の値をテキストとして取り込む
        /// </summary>
        public bool ImportTextXML(string XMLFileName, string TableName, string FilterName)
        {
            if (!File.Exists(XMLFileName))
            {
                return false;
            }
            string xpath = "//" + TableName + (string.IsNullOrEmpty(FilterName) ? "" : "[" + FilterName + "]");
            return AddParagraphs(XDocument.Load(XMLFileName).XPathSelectElements(xpath)
                .SelectMany(e => e.Value.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)));
        }

        /// <summary>
        /// 文字列の貼り付け: 段落タグで始まるものは新しい段落、ほかは最後の段落の末尾に付ける。
        /// テキストは記号をエスケープする
        /// </summary>
        public bool ImportString(string insString, bool isCommand)
        {
            if (isCommand && !insString.StartsWith("<"))
            {
                return false;
            }
            string s = isCommand ? insString : Regex.Replace(insString, @"[\\<>]", @"\$0");
            if (s.StartsWith("<\""))
            {
                return AddParagraphs(new[] { s });
            }
            XElement last = _pageStructure.Active.Elements("P").LastOrDefault();
            if (last == null || !Body.IsMatch(s))
            {
                _app.CompError.Add(1);
                return false;
            }
            last.Value += s;
            return true;
        }

        /// <summary>
        /// スタイルの書き出し。形式 1:ユニコード 2:S-JIS 3:Big5
        /// </summary>
        public bool ExportStyle2(short format, string fileName)
        {
            // ExportText2 の 1 (ユニコード), 3 (S-JIS), 5 (Big5) と同じ文字コード
            Encoding enc = GetEncoding(format == 1 ? 1 : format == 2 ? 3 : format == 3 ? 5 : 0);
            if (enc == null)
            {
                return false;
            }
            File.WriteAllText(fileName, StyleText(), enc);
            return true;
        }

        /// <summary>
        /// 全セクションの本文テキストの書き出し。形式 1,2:ユニコード 3,4:S-JIS 5,6:Big5
        /// (偶数は設定ファイルとしてスタイルを拡張子 .sty で並べて出力) 7:ユニコード (Java のエスケープ記法)
        /// </summary>
        public bool ExportText2(short format, string fileName)
        {
            Encoding enc = GetEncoding(format);
            if (enc == null)
            {
                return false;
            }
            StringBuilder text = new StringBuilder();
            foreach (XElement p in _root.Elements("Section").Elements("P"))
            {
                text.Append(p.Value).Append("\r\n");
            }
            string str = text.ToString();
            if (format == 7)
            {
                str = Regex.Replace(str, @"[^\x00-\x7F]", m => "\\u" + ((int)m.Value[0]).ToString("x4"));
            }
            File.WriteAllText(fileName, str, enc);
            if (format % 2 == 0)
            {
                File.WriteAllText(Path.ChangeExtension(fileName, ".sty"), StyleText(), enc);
            }
            return true;
        }

        // ExportText2 の形式番号の文字コード
        private static Encoding GetEncoding(int format)
        {
            switch (format)
            {
                case 1: case 2: case 7: return Encoding.Unicode;
                case 3: case 4: return Encoding.GetEncoding(932);
                case 5: case 6: return Encoding.GetEncoding(950);
                default: return null;
            }
        }

        private string StyleText()
        {
            return string.Concat(_root.Elements("Style").Select(s => s.Value.Replace("\n", "\r\n") + "\r\n"));
        }

        private void PutStyle(string kind, string name, List<string> block)
        {
            XElement style = new XElement("Style", new XAttribute("Kind", kind), new XAttribute("Name", name),
                string.Join("\n", block));
            XElement old = _root.Elements("Style")
                .FirstOrDefault(s => (string)s.Attribute("Kind") == kind && (string)s.Attribute("Name") == name);
            if (old != null)
            {
                old.ReplaceWith(style);
            }
            else
            {
                _root.Add(style);
            }
        }

        /// <summary>
        /// 段落をアクティブなセクションに加える。段落タグがない行・閉じていないコマンドの行は読まずに、
        /// 文書にない段落スタイルの行は取り込んだうえで組版エラーに数える。読めた行がなければ false
        /// </summary>
        private bool AddParagraphs(IEnumerable<string> lines)
        {
            HashSet<string> paraStyles = new HashSet<string>(_root.Elements("Style")
                .Where(s => (string)s.Attribute("Kind") != "STYLE" && (string)s.Attribute("Kind") != "MACRO")
                .Select(s => (string)s.Attribute("Name")));
            XElement section = _pageStructure.Active;
            int read = 0;
            int errors = 0;
            foreach (string line in lines)
            {
                if (line.Length == 0)
                {
                    continue;
                }
                Match tag = ParaTag.Match(line);
                if (!tag.Success || !Body.IsMatch(line.Substring(tag.Length)))
                {
                    errors++;
                    continue;
                }
                if (!paraStyles.Contains(tag.Groups["name"].Value))
                {
                    errors++;
                }
                section.Add(new XElement("P", line));
                read++;
            }
            _app.CompError.Add(errors);
            return read > 0;
        }

        // CaldaRa はスタイルとテキストを UTF-16 で書く。BOM があればそれに従う
        private static string[] ReadLines(string fileName)
        {
            using (StreamReader sr = new StreamReader(fileName, Encoding.Unicode, true))
            {
                return sr.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            }
        }

        private static bool Write(XElement root, string fileName)
        {
            try
            {
                root.Save(fileName);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
