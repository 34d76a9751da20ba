/*
 * Runs a Word-document conversion on a worker thread and reports back to a progress form by
 * posting delegates through the control's BeginInvoke. The caller fills WordDocs, Setting,
 * IsCombineFiles and MathMLList before calling Execute. Execute then builds a WordConverter, hands
 * it that state and the Proceeding handler through SetConvertProperty, and converts. Afterwards it
 * posts the final progress and an end notice, or the error message if anything throws. The finally
 * block cleans each document's intermediate files, and every report casts the control to
 * Forms.FormProgress, so no other control type works here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using CaldaRa;
using CaldaRa.Word.Data;
using CaldaRa.Setting;

namespace B2WordInApp {
    
    public abstract class AbstractExecutor {
        /// <summary>
        /// The UI control that subclasses marshal their results to; it is set once in the
        /// constructor.
        /// </summary>
        protected Control control;
        public abstract void Execute();
        public AbstractExecutor(Control control) {
            this.control = control;
        }
    }

    public class WordConvThread : AbstractExecutor {

        private List<WordDocInfo> _wordDocs;
        private ConvertSetting _setting;
        private WordConverter _converter;
        /// <summary>
        /// Defaults to true, so files are combined unless the caller clears IsCombineFiles before
        /// Execute.
        /// </summary>
        private bool _isCombineFiles = true;
        private List<MathMLInfo> _mathMLList;
        public WordConvThread(Control form)
            : base(form) {
        }

        public override void Execute() {

            try {
                // A null list and an empty list both raise ArgumentException, which the general
                // catch below forwards to ProcThreadError; CleanFiles then returns early for the
                // null case.
                if (_wordDocs == null) {
                    throw new ArgumentException("処理するWord文書が存在しません。");
                }
                if (_wordDocs.Count == 0) {
                    throw new ArgumentException("処理するWord文書が存在しません。");
                }


                int cnt;
                ReportDelegate dlg1 = new ReportDelegate(((Forms.FormProgress)this.control).SetProgress);
                object[] param1 = new object[] { 0, 0, "" };
                // The first post resets progress to 0 of 0 and is retried every 100 ms because
                // BeginInvoke throws until the form's window handle exists. cnt counts failures,
                // and the 101st failure makes cnt 101 > 100, rethrowing the last message as
                // InvalidOperationException after about ten seconds of waiting.
                for (cnt = 0; cnt <= 100; ) {
                    try {
                        this.control.BeginInvoke(dlg1, param1);
                        break;
                    }
                    catch (Exception exp) {
                        System.Threading.Thread.Sleep(100);
                        cnt++;
                        if (cnt > 100) {
                            throw new InvalidOperationException(exp.Message);
                        }
                    }
                }


                _converter = new CaldaRa.WordConverter(_wordDocs);

                // Must run before Convert so the converter has its settings and its Proceeding
                // events reach the form.
                SetConvertProperty();

                _converter.Convert();

                ReportDelegate dlg2 = new ReportDelegate(((Forms.FormProgress)this.control).SetProgress);
                // Reporting 1 of 1 fills the progress bar regardless of how many steps the
                // converter reported.
                object[] param2 = new object[] { 1, 1, "処理終了" };
                this.control.BeginInvoke(dlg2, param2);

                EndDelegate dlg3 = new EndDelegate(((Forms.FormProgress)this.control).RecieveEndNotification);
                // Posted after the final progress message, so the form receives the end notice
                // behind it in the same message queue.
                this.control.BeginInvoke(dlg3);
            }
            catch (System.Threading.ThreadAbortException) {
                // 何もしない
                return;
            }
            catch (Exception exp) {
                // Only the exception message crosses to the form. A failure while posting, such as
                // a form already closed, is swallowed so the method still reaches the finally
                // block.
                ErrorReportDelegate dlg = new ErrorReportDelegate(((Forms.FormProgress)this.control).ProcThreadError);
                object[] param = new object[] { exp.Message };
                try {
                    this.control.BeginInvoke(dlg, param);
                }
                catch { }

                return;
            }
            finally {
                // Runs on success, error and thread abort alike, so intermediate files never
                // outlive the run.
                this.CleanFiles();
            }
        }

       /// <summary>
        /// 中間ファイルの退避
        /// </summary>
        private void IntermediateFileCopy() {
            // Copies each document's work Word, list and footnote XML files into
            // Setting.OutDirectory, deleting a same-named file first because File.Copy without
            // overwrite throws on an existing target. Any failure ends the whole copy silently.
            try {

                foreach (WordDocInfo doc in _wordDocs) {

                    // 一時ファイルのコピー
                    if (File.Exists(doc.FileNameManager.WorkWordXmlFileName)) {
                        string path1 = Path.Combine(_setting.OutDirectory, Path.GetFileName(doc.FileNameManager.WorkWordXmlFileName));
                        if (File.Exists(path1)) {
                            File.Delete(path1);
                        }
                        File.Copy(doc.FileNameManager.WorkWordXmlFileName, path1);
                    }

                    if (File.Exists(doc.FileNameManager.WorkListXmlFileName)) {
                        string path2 = Path.Combine(_setting.OutDirectory, Path.GetFileName(doc.FileNameManager.WorkListXmlFileName));
                        if (File.Exists(path2)) {
                            File.Delete(path2);
                        }
                        File.Copy(doc.FileNameManager.WorkListXmlFileName, path2);
                    }
                                        
                    if (File.Exists(doc.FileNameManager.WorkFootNoteXmlFileName)) {
                        string path3 = Path.Combine(_setting.OutDirectory, Path.GetFileName(doc.FileNameManager.WorkFootNoteXmlFileName));
                        if (File.Exists(path3)) {
                            File.Delete(path3);
                        }
                        File.Copy(doc.FileNameManager.WorkFootNoteXmlFileName, path3);
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Maps the configured encoding kind to a .NET Encoding. ShiftJIS and any unlisted kind
        /// both fall back to Encoding.Default, the system default encoding.
        /// </summary>
        private Encoding GetSettingEncoding(CaldaRa.Configuration.EncodingKind ekind) {
            Encoding encoding = Encoding.Default;
            switch (ekind) {
                case CaldaRa.Configuration.EncodingKind.UTF16:
                    encoding = Encoding.Unicode;
                    break;
                case CaldaRa.Configuration.EncodingKind.ShiftJIS:
                    encoding = Encoding.Default;
                    break;
                case CaldaRa.Configuration.EncodingKind.UTF7:
                    encoding = Encoding.UTF7;
                    break;
                case CaldaRa.Configuration.EncodingKind.UTF8:
                    encoding = Encoding.UTF8;
                    break;
                case CaldaRa.Configuration.EncodingKind.UTF32:
                    encoding = Encoding.UTF32;
                    break;
                case CaldaRa.Configuration.EncodingKind.BigEndianUnicode:
                    encoding = Encoding.BigEndianUnicode;
                    break;
                case CaldaRa.Configuration.EncodingKind.ASCII:
                    encoding = Encoding.ASCII;
                    break;
                default:
                    encoding = Encoding.Default;
                    break;
            }

            return encoding;
        }

        /// <summary>
        /// コンバータに指定の文字列をセットする
        /// </summary>
        private void SetConvertProperty() {
            // The converter is created fresh for each Execute, so this handler is attached once
            // per run.
            _converter.Proceeding += new CaldaRa.Events.ProceedingEventHandler(HandleProceeding);
            _converter.Setting = _setting;
            _converter.IsCombineFiles = _isCombineFiles;
            _converter.MathMLList = _mathMLList;
        }

        /// <summary>
        /// 中間ファイル等全削除
        /// </summary>
        private void CleanFiles() {
            if (_wordDocs == null) {
                return;
            }
            // Clean is called on each document's file manager, so one shared list of documents
            // covers every intermediate file the run made.
            foreach (WordDocInfo doc in _wordDocs) {
                doc.FileNameManager.Clean();
            }
        }


        /// <summary>
        /// 処理中のイベント
        /// </summary>
        private void HandleProceeding(object sender, CaldaRa.Events.ProceedingEventArgs e) {
            // Waits on the posted call and then calls EndInvoke, so the worker blocks until the
            // form has applied each update. This paces the conversion to the UI instead of queuing
            // unbounded progress messages.
            ReportDelegate dlg = new ReportDelegate(((Forms.FormProgress)this.control).SetProgress);
            object[] param = new object[] { e.TargetCount, e.CurrentValue, e.Message };
            IAsyncResult ias = this.control.BeginInvoke(dlg, param);
            ias.AsyncWaitHandle.WaitOne();
            if (ias.IsCompleted) {
                this.control.EndInvoke(ias);
            }
        }

        #region properties
        /// <summary>
        /// Word文書
        /// </summary>
        public List<WordDocInfo> WordDocs {
            get { return this._wordDocs; }
            set { this._wordDocs = value; }
        }
        /// <summary>
        /// 実行時情報
        /// </summary>
        public ConvertSetting Setting {
            get { return this._setting; }
            set { this._setting = value; }
        }
        /// <summary>
        /// 結合する
        /// </summary>
        public bool IsCombineFiles {
            get { return this._isCombineFiles; }
            set { this._isCombineFiles = value; }
        }
        /// <summary>
        /// Passed unchanged to the converter in SetConvertProperty, and may be null if the caller
        /// never sets it.
        /// </summary>
        public List<MathMLInfo> MathMLList {
            get { return this._mathMLList; }
            set { this._mathMLList = value; }
        }
        #endregion


        #region delegate declaration
        /// <summary>
        /// メインフォームへの途中経過報告
        /// </summary>
        public delegate string ReportDelegate(int Count, int Value, string msg);
        /// <summary>
        /// メインフォームへの途中経過報告
        /// </summary>
        public delegate void UpdateMessageDelegate(string msg);
        /// <summary>
        /// コンバートスレッドの動作終了報告
        /// </summary>
        public delegate void EndDelegate();
        /// <summary>
        /// メインフォームのボタンの有効化
        /// </summary>
        public delegate void EnabledDelegate(bool Enabled);
        /// <summary>
        /// エラー処理をメインフォームに送信
        /// </summary>
        public delegate void ErrorReportDelegate(string msg);

        #endregion
    }

}
