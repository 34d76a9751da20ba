// Stand-in for MC-B2's automation server "MCB2.Application" (MC-B2 itself is not on these machines).
// OleAutoB2.OperateB2 creates it with Interaction.CreateObject("MCB2.Application", "") and calls it late-bound;
// Mono's CreateObject finds this class by its ProgId in the assemblies beside the program.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace MCB2
{
    /// <summary>
    /// MC-B2 アプリケーション
    /// </summary>
    [ProgId("MCB2.Application")]
    public class Application
    {
        private readonly Documents _documents;
        private readonly CompError _compError = new CompError();

        public Application()
        {
            _documents = new Documents(this);
        }

        // 画面を持たないので、表示と警告の指定は保持するだけ
        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public Documents Documents
        {
            get { return _documents; }
        }

        public CompError CompError
        {
            get { return _compError; }
        }

        /// <summary>
        /// 終了: 開いている文書は保存せずに閉じる
        /// </summary>
        public void Quit()
        {
            _documents.CloseAll();
        }
    }

    /// <summary>
    /// 開いている文書の一覧
    /// </summary>
    public class Documents
    {
        private readonly Application _app;
        private readonly List<Document> _list = new List<Document>();

        internal Documents(Application app)
        {
            _app = app;
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public void CloseAll()
        {
            _list.Clear();
        }

        /// <summary>
        /// 文書ファイルを開く。既に開いている文書はそのまま返す
        /// </summary>
        public Document Open(string fileName)
        {
            string path = Path.GetFullPath(fileName);
            Document doc = _list.Find(d => d.FullName == path);
            if (doc == null)
            {
                doc = new Document(_app, XElement.Load(path), path);
                _list.Add(doc);
            }
            _app.CompError.Clear();
            return doc;
        }

        public bool Close(string fileName)
        {
            string path = Path.GetFullPath(fileName);
            return _list.RemoveAll(d => d.FullName == path) > 0;
        }

        /// <summary>
        /// 新規文書 (未保存): マスター「標準マスター」、色「ブラック」、段落スタイル「標準」、セクション1つ
        /// </summary>
        public Document Add2(object PageType, long SizeW, long SizeH, bool PaperDir, bool Mihiraki, bool CompDir,
            bool Toji, string FontName, long CharW, long CharH, bool CharTume, long TumeVal, long LineVal,
            long Left, long Top, long Right, long Bottom, short DanNum, long DanVal)
        {
            XElement root = new XElement("MCB2Document",
                new XAttribute("PageType", System.Convert.ToString(PageType)),
                new XAttribute("SizeW", SizeW), new XAttribute("SizeH", SizeH),
                new XAttribute("PaperDir", PaperDir), new XAttribute("Toji", Toji),
                new XAttribute("CharW", CharW), new XAttribute("CharH", CharH),
                Environment.NewEnvironment(),
                MasterPages.NewMaster(Mihiraki, CompDir, FontName, SizeW, SizeH, CharTume, TumeVal, LineVal,
                    Left, Top, Right, Bottom, DanNum, DanVal, "標準マスター"),
                NameManage.NewColor("ブラック", 2, 0, 0, 0, 0, 0, 0, 1000),
                new XElement("Style", new XAttribute("Kind", "P"), new XAttribute("Name", "標準"),
                    "P 標準 {\nREF=標準\nNEXT=標準\n}"),
                new XElement("Section", new XAttribute("Name", "セクション1"), new XAttribute("Master", "標準マスター")));

            Document doc = new Document(_app, root, null);
            _list.Add(doc);
            _app.CompError.Clear();
            return doc;
        }
    }

    /// <summary>
    /// 組版エラー: 文書を開いてから読めなかったスタイル・テキストの行数
    /// </summary>
    public class CompError
    {
        private int _count;

        public int Count
        {
            get { return _count; }
        }

        internal void Add(int count)
        {
            _count += count;
        }

        internal void Clear()
        {
            _count = 0;
        }
    }
}
