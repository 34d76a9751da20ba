/*
 * Runs a Word conversion off the UI thread and reports back to a FormProgress. Execute builds a
 * WordConverter over the file list, subscribes HandleProceeding and calls Convert. Each progress
 * event is marshalled to FormProgress.SetProgress through BeginInvoke, and the worker blocks until
 * the form has handled it. On success it posts a final 1 of 1 update and then the end
 * notification, in that order; other exceptions are posted as text to ProcThreadError. The control
 * given to the base must be a FormProgress, since every callback casts it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WordProcTool.Events;
using WordProcTool.Forms;
using WordProcTool.Setting;

namespace WordProcTool {

    public abstract class AbstractExecutor {
        protected Control control;
        public abstract void Execute();
        /// <summary>
        /// The control is kept so subclasses can marshal calls onto the thread that owns its
        /// window.
        /// </summary>
        public AbstractExecutor(Control control) {
            this.control = control;
        }
    }

    /// <summary>
    /// Word文書の加工をワーカースレッドで実行し、プログレスフォームに報告する
    /// </summary>
    public class WordConvThread : AbstractExecutor {

        private List<string> _fileNames;
        private ConvertSetting _setting;
        private WordConverter _converter;

        public WordConvThread(FormProgress form, List<string> fileNames, ConvertSetting setting)
            : base(form) {
            _fileNames = fileNames;
            _setting = setting;
        }

        public override void Execute() {
            try {
                _converter = new WordConverter(_fileNames);
                _converter.Setting = _setting;
                _converter.Proceeding += new ProceedingEventHandler(HandleProceeding);

                _converter.Convert();

                ReportDelegate dlg2 = new ReportDelegate(((FormProgress)this.control).SetProgress);
                object[] param2 = new object[] { 1, 1, "処理終了" };
                // Both posts are queued to the UI thread in order, so the bar shows 1 of 1 before
                // the end handler runs.
                this.control.BeginInvoke(dlg2, param2);

                EndDelegate dlg3 = new EndDelegate(((FormProgress)this.control).RecieveEndNotification);
                this.control.BeginInvoke(dlg3);
            }
            catch (System.Threading.ThreadAbortException) {
                // 何もしない
                return;
            }
            catch (Exception exp) {
                ErrorReportDelegate dlg = new ErrorReportDelegate(((FormProgress)this.control).ProcThreadError);
                object[] param = new object[] { exp.Message };
                // BeginInvoke can itself throw, for example once the form's handle is gone; that
                // failure is swallowed and the worker simply ends.
                try {
                    this.control.BeginInvoke(dlg, param);
                }
                catch { }
            }
        }

        /// <summary>
        /// 処理中のイベント
        /// </summary>
        private void HandleProceeding(object sender, ProceedingEventArgs e) {
            ReportDelegate dlg = new ReportDelegate(((FormProgress)this.control).SetProgress);
            object[] param = new object[] { e.TargetCount, e.CurrentValue, e.Message };
            // フォームが描画し終えるまで待つ
            IAsyncResult ias = this.control.BeginInvoke(dlg, param);
            // Waiting here throttles the converter, so it cannot run ahead of the form while
            // updates are still queued.
            ias.AsyncWaitHandle.WaitOne();
            if (ias.IsCompleted) {
                // EndInvoke returns SetProgress's string, which is discarded here.
                this.control.EndInvoke(ias);
            }
        }

        #region delegate declaration
        /// <summary>
        /// メインフォームへの途中経過報告
        /// </summary>
        public delegate string ReportDelegate(int Count, int Value, string msg);
        /// <summary>
        /// 加工スレッドの動作終了報告
        /// </summary>
        public delegate void EndDelegate();
        /// <summary>
        /// エラー処理をメインフォームに送信
        /// </summary>
        public delegate void ErrorReportDelegate(string msg);
        #endregion
    }

}
