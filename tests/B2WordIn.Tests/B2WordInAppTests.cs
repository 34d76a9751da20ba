/*
 * Runs B2WordInApp's conversion from Word files and checks its text, style and master-document
 * output. Each run uses its own STA thread, so the forms and Word conversion get a UI thread. The
 * test pumps messages until a FormProgress event ends the run, then reads the progress bar and
 * status label. Other tests save and load a .b2w settings file, and drive a FormMain through
 * private methods reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using B2WordInApp;
using B2WordInApp.Forms;
using CaldaRa;
using CaldaRa.B2;
using CaldaRa.B2.Data;
using CaldaRa.Setting;
using CaldaRa.Word.Data;
using Xunit;

namespace B2WordIn.Tests
{
    // 001 B2WordInApp behind its licence check: the conversion as FormMain.Execute runs it
    // (Word → HTML on the UI thread, then WordConvThread reporting to a FormProgress) and the
    // .b2w settings file as FormMain writes and reads it.
    [Collection("EnvironmentSetting")]
    public class B2WordInAppTests
    {
        [Fact]
        public void TwoWordFilesBecomeB2TextAndStyle()
        {
            string dir = TestUtil.NewDir();
            ConvertSetting setting = NewSetting(1, dir);
            // ConvertMode 1 merges every document into the first document's output names, so no
            // second.txt appears. Files are read back as UTF-16.
            Run run = Convert(setting, WordFiles(dir));

            Assert.Null(run.Error);
            Assert.Equal("処理終了", run.Message);
            // Value equal to Maximum shows that the last progress report reached the bar.
            Assert.Equal(run.Maximum, run.Value);
            // combined: both documents in the first one's text and style files
            string text = File.ReadAllText(Path.Combine(dir, "first.txt"), Encoding.Unicode);
            Assert.StartsWith("<\"見出し＿1\">", text);
            Assert.True(text.IndexOf("<\"標準\">一つ目の本文") < text.IndexOf("<\"標準\">二つ目の本文"));
            Assert.False(File.Exists(Path.Combine(dir, "second.txt")));
            Assert.Contains("H0 見出し＿1 {", File.ReadAllText(Path.Combine(dir, "first.sty"), Encoding.Unicode));
        }

        [Fact]
        public void TwoWordFilesGoIntoACopyOfTheMasterDocument()
        {
            string dir = TestUtil.NewDir();
            ConvertSetting setting = NewSetting(0, dir);
            // ConvertMode 0 imports into a copy of this master document, named after the first
            // Word file (first.mcd).
            setting.RootB2Doc = Master(dir);
            Run run = Convert(setting, WordFiles(dir));

            Assert.Null(run.Error);
            Assert.Equal(run.Maximum, run.Value);
            string doc = File.ReadAllText(Path.Combine(dir, "first.mcd"));
            Assert.Contains("一つ目の本文", doc);
            Assert.Contains("二つ目の本文", doc);
        }

        [Fact]
        public void NoWordDocumentIsReportedAsAnError()
        {
            ConvertSetting setting = NewSetting(1, TestUtil.NewDir());
            // The Word → HTML step is skipped, so an empty document list and no MathML list go
            // straight to the worker. The error arrives through ReportingError.
            Run run = OnUiThread(() => Watch(new List<WordDocInfo>(), null, setting));
            Assert.Equal("処理するWord文書が存在しません。", run.Error);
        }

        [Fact]
        public void SettingsFileKeepsTheSettings()
        {
            string dir = TestUtil.NewDir();
            ConvertSetting setting = NewSetting(0, dir);
            setting.RootB2Doc = Path.Combine(dir, "master.mcd");
            setting.SpecifySection = true;
            setting.SectionName = "第2章";
            setting.SaveIdenticalWord = true;
            setting.OpenB2After = false;
            setting.OptionSetting.FunctionSetting.Math = false;
            setting.OptionSetting.FunctionSetting.WordMath = true;

            string file = Path.Combine(dir, "setting.b2w");
            FormMain.SaveSettingFile(setting, file);
            ConvertSetting loaded = FormMain.LoadSettingFile(file);

            // The test relies on ConvertSetting's == operator to compare every kept setting after
            // the round trip.
            Assert.True(loaded == setting);
            // LoadSettingFile records the path it read in SettingFileName.
            Assert.Equal(file, loaded.SettingFileName);
            // not kept in the file: the window sets it from the environment before every run
            Assert.Null(loaded.OptionSetting.ListSetting.ListStartID);
        }

        // A .b2w with a section name and セクション指定 off, loaded and stored by the window, converts
        // into the master document.
        [Fact]
        public void SectionNameCountsOnlyWhenSpecified()
        {
            string dir = TestUtil.NewDir();
            ConvertSetting setting = NewSetting(0, dir);
            setting.RootB2Doc = Master(dir);
            setting.SectionName = "第2章";
            string file = Path.Combine(dir, "setting.b2w");
            FormMain.SaveSettingFile(setting, file);

            FormMain form = TestUtil.BehindLicenceCheck<FormMain>();
            // The cast makes the string array a single argument. Without it, a params object[]
            // parameter would take the array's elements as the argument list.
            TestUtil.Call(form, "ReadParameter", (object)new[] { file });
            TestUtil.Call(form, "StoreSetting");
            // _setting is private, so reflection reads what StoreSetting left in it.
            ConvertSetting stored = (ConvertSetting)typeof(FormMain).GetField("_setting", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            form.Dispose();
            // The start ID is not kept in the .b2w file, so it is copied from the original setting
            // before converting.
            stored.OptionSetting.ListSetting.ListStartID = setting.OptionSetting.ListSetting.ListStartID;
            Run run = Convert(stored, WordFiles(dir));

            Assert.Null(run.Error);
            Assert.Contains("一つ目の本文", File.ReadAllText(Path.Combine(dir, "first.mcd")));
        }

        // 上へ移動 and 下へ移動 in the list's menu keep every file, in the new order.
        [Fact]
        public void ListMenuMovesTheSelectedRows()
        {
            TestUtil.MovesRows(TestUtil.BehindLicenceCheck<FormMain>(), "ToolStripMenuItem_Up_Click", "ToolStripMenuItem_Down_Click");
        }

        /// <summary>
        /// Holds what Watch read off FormProgress: the reported error, the status label text, and
        /// the bar's value and maximum.
        /// </summary>
        class Run
        {
            public string Error;
            public string Message;
            public int Value;
            public int Maximum;
        }

        /// <summary>
        /// Mode 0 imports into a master document and mode 1 writes text and style files, as the
        /// tests use them. InitAll comes first so the later assignments are not reset. The list
        /// start ID comes from a ListStyleIDManager set to the environment's ID type and digit
        /// count.
        /// </summary>
        static ConvertSetting NewSetting(int mode, string outDir)
        {
            ConvertSetting setting = new ConvertSetting();
            setting.InitAll();
            setting.ConvertMode = mode;
            setting.OutDirectory = outDir;
            setting.OpenB2After = false;
            ListStyleIDManager ids = new ListStyleIDManager();
            ids.ListStyleIDType = EnvironmentSetting.Instance.ListStyleIDType;
            ids.ListStyleIDDigitNum = EnvironmentSetting.Instance.ListStyleIDDigitNum;
            setting.OptionSetting.ListSetting.ListStartID = ids.ListID;
            return setting;
        }

        // as FormMain's MC-B2 button makes a new master document
        static string Master(string dir)
        {
            string master = Path.Combine(dir, "master.mcd");
            B2Application b2 = new B2Application();
            b2.StartB2(false, false);
            b2.CreateDocument(master, "A4", 2100000, 2970000, false, false, true, true, 200000, 200000, 200000, 200000, 1, 0);
            return master;
        }

        static List<string> WordFiles(string dir)
        {
            // first.docx holds a Heading1 and a Normal paragraph; second.docx holds one Normal
            // paragraph. The order of the returned list sets their order in combined output.
            string words = Directory.CreateDirectory(Path.Combine(dir, "word")).FullName;
            new WordDocx().Para("Heading1", WordDocx.Text("見出し")).Para("Normal", WordDocx.Text("一つ目の本文"))
                .Save(Path.Combine(words, "first.docx"));
            new WordDocx().Para("Normal", WordDocx.Text("二つ目の本文")).Save(Path.Combine(words, "second.docx"));
            return new List<string> { Path.Combine(words, "first.docx"), Path.Combine(words, "second.docx") };
        }

        // FormMain.Execute: Word → HTML on the UI thread, then the worker with a progress form
        static Run Convert(ConvertSetting setting, List<string> files)
        {
            // Word → HTML runs on the STA thread, and its MathML list is handed on to the worker
            // with the documents.
            return OnUiThread(() => {
                WordConverter html = new WordConverter(files);
                html.Setting = setting;
                List<WordDocInfo> docs = html.ConvertWordToHtml();
                return Watch(docs, html.MathMLList, setting);
            });
        }

        static Run Watch(List<WordDocInfo> docs, List<MathMLInfo> mathML, ConvertSetting setting)
        {
            Run run = new Run();
            bool ended = false;
            FormProgress prog = new FormProgress();
            ProgressBar bar = (ProgressBar)prog.Controls["progressBar_Process"];
            // Each of the three ending events sets ended. Only ReportingError also records a
            // message.
            prog.ProcessingEnd += (s, e) => ended = true;
            prog.ReportingError += (s, e) => { run.Error = e.Message; ended = true; };
            prog.Interrupting += (s, e) => ended = true;
            // The form is shown before the worker starts, so it exists when the first report
            // arrives.
            prog.Show();

            WordConvThread conv = new WordConvThread(prog);
            conv.WordDocs = docs;
            conv.MathMLList = mathML;
            conv.Setting = setting;
            Thread th = new Thread(conv.Execute);
            // A background thread does not keep the test process alive if the conversion hangs
            // past the wait.
            th.IsBackground = true;
            th.Start();
            // Messages are pumped while waiting, so the worker's reports to the form can be
            // handled; 180 is the limit passed to TestUtil.PumpUntil.
            TestUtil.PumpUntil(() => ended, 180);
            // SetProgress pumps messages before it writes, so the end notice can overtake the
            // last report: the form is read once both are done
            run.Value = bar.Value;
            run.Maximum = bar.Maximum;
            run.Message = prog.Controls["label_CurProcess"].Text;
            prog.BeFinished = true;
            prog.Close();
            // The assertion comes after Close, so a run that timed out still closes its form.
            Assert.True(ended, "the conversion did not end");
            return run;
        }

        /// <summary>
        /// Runs work on a new STA thread and waits for it. An exception from work is thrown again
        /// on the test thread, wrapping the original as its inner exception.
        /// </summary>
        static T OnUiThread<T>(Func<T> work)
        {
            T result = default(T);
            Exception error = null;
            Thread th = new Thread(() => {
                try { result = work(); }
                catch (Exception e) { error = e; }
            });
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
            th.Join();
            if (error != null)
                throw new Exception(error.Message, error);
            return result;
        }
    }
}
