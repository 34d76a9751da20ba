using System;
using System.IO;
using System.Text;
using B2WordInConsole;
using CaldaRa;
using CaldaRa.B2;
using CaldaRa.Setting;
using Xunit;

namespace B2WordIn.Tests
{
    [Collection("EnvironmentSetting")]
    public class ConsoleTests
    {
        readonly string _dir = TestUtil.NewDir();

        public ConsoleTests()
        {
            // 環境設定ファイルはテストのフォルダに置く
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
            EnvironmentSetting.LoadFromXmlFile();
        }

        string SettingFile(int mode)
        {
            var setting = new ConvertSetting();
            setting.InitAll();
            setting.ConvertMode = mode;
            string b2w = Path.Combine(_dir, "setting.b2w");
            new ObjectSerializer(setting).Serialize(b2w);
            return b2w;
        }

        string Docx(string name, string text)
        {
            return TestUtil.MakeDocx(Path.Combine(_dir, name),
                "<w:p><w:r><w:t>" + text + "</w:t></w:r></w:p><w:p><w:r><w:rPr><w:b/></w:rPr><w:t>太字</w:t></w:r></w:p>");
        }

        static void Run(params string[] args)
        {
            new CommandExecuter(args).Execute();
        }

        [Fact]
        public void ConvertsWordDocumentsIntoB2TextAndStyles()
        {
            string outDir = Directory.CreateDirectory(Path.Combine(_dir, "out")).FullName;
            string list = Path.Combine(_dir, "list.txt");
            Run("/s:" + SettingFile(0), "/w:" + Docx("a.docx", "一つ目"), "/w:" + Docx("b.docx", "二つ目"),
                "/m:t", "/-c", "/d:" + outDir, "/l:" + list);

            Assert.Contains("一つ目", File.ReadAllText(Path.Combine(outDir, "a.txt"), Encoding.Unicode));
            Assert.Contains("二つ目", File.ReadAllText(Path.Combine(outDir, "b.txt"), Encoding.Unicode));
            string listed = File.ReadAllText(list, Encoding.Unicode);
            foreach (string name in new[] { "a.txt", "a.sty", "b.txt", "b.sty" })
            {
                Assert.True(File.Exists(Path.Combine(outDir, name)), name);
                Assert.Contains(name, listed);
            }
        }

        [Fact]
        public void ImportsIntoACopyOfTheMasterDocument()
        {
            string outDir = Directory.CreateDirectory(Path.Combine(_dir, "out")).FullName;
            string master = Path.Combine(_dir, "master.mcd");
            var b2 = new B2Application();
            b2.StartB2(false, false);
            b2.CreateDocument(master, "A4", 2100000, 2970000, false, false, false, false, 150000, 150000, 150000, 150000, 1, 0);
            b2.CloseAll();
            b2.QuitB2();

            Run("/s:" + SettingFile(1), "/w:" + Docx("c.docx", "本文の段落"), "/m:m", "/t:" + master, "/d:" + outDir);

            string saved = File.ReadAllText(Path.Combine(outDir, "c.mcd"));
            Assert.Contains("本文の段落", saved);
            Assert.DoesNotContain("本文の段落", File.ReadAllText(master));
        }

        [Fact]
        public void RejectsWhatTheOptionsLeaveWrong()
        {
            string b2w = SettingFile(1), docx = Docx("d.docx", "本文");
            var e = Assert.Throws<Exception>(() => Run("/s:" + b2w, "/w:" + Path.Combine(_dir, "none.docx"), "/d:" + _dir));
            Assert.Equal("変換する Word文書が指定されていません。", e.Message);
            e = Assert.Throws<Exception>(() => Run("/s:" + b2w, "/w:" + docx, "/m:t"));
            Assert.Equal("出力フォルダが指定されていません。", e.Message);

            // 環境設定の ID は英字なので、数字の開始 ID は状態ファイルに書かれて失敗する
            string status = Path.Combine(_dir, "status.txt");
            Assert.Throws<ArgumentException>(() => Run("/s:" + b2w, "/w:" + docx, "/d:" + _dir, "/p:" + status, "/k:12"));
            Assert.Equal("表開始IDが環境設定のIDの種類と適合しません。", File.ReadAllText(status, Encoding.Unicode));
        }

        [Fact]
        public void WritesTheProcessLogWhenTheEnvironmentAsks()
        {
            string logDir = Directory.CreateDirectory(Path.Combine(_dir, "log")).FullName;
            EnvironmentSetting.Instance.IsOutputLog = true;
            EnvironmentSetting.Instance.LogOutDir = logDir;
            EnvironmentSetting.SaveToXmlFile();
            try
            {
                Run("/s:" + SettingFile(1), "/w:" + Docx("e.docx", "本文"), "/d:" + _dir);
            }
            finally
            {
                ProcessLog.Instance.FileName = null;
            }
            string log = Assert.Single(Directory.GetFiles(logDir, "*_B2-WordIn.log"));
            Assert.Contains("変換処理終了", File.ReadAllText(log));
        }
    }
}
