/*
 * Runs one Word optimization pass. ConvertWordDocument creates a WordDocumentProcessor, rejects
 * unsupported Word versions, asks before saving .docx files as .doc, copies every ConvertSetting
 * option to the processor and processes the file list. Convert keeps the resulting WordDocInfo
 * list, optionally opens the outputs on a separate thread, and then cleans each document's files
 * in a finally block. Progress events from the processor are re-raised through Proceeding with the
 * converter as the sender.
 */
using System;
using System.Collections.Generic;
using WordProcTool.Word;
using WordProcTool.Word.Data;
using WordProcTool.Events;
using System.Windows.Forms;
using WordProcTool.Setting;
using CaldaRa.Word;

namespace WordProcTool
{
    /// <summary>
    /// Wordファイルを最適化するクラス
    /// </summary>
    public class WordConverter
    {
        /// <summary>
        /// ConvertWordDocument enumerates this list, so a converter built with the parameterless
        /// constructor has nothing to enumerate.
        /// </summary>
        private List<string> _fileNames;            // Wordファイル名
        private ConvertSetting _setting = new ConvertSetting();      // 処理設定
        /// <summary>
        /// Stays null when the user declines the .doc conversion or when conversion throws, and
        /// CleanFiles then has nothing to clean.
        /// </summary>
        private List<WordDocInfo> _wordDocs;        // 作成後のWord文書情報
        
        // 進行中イベント
        private ProceedingEventHandler _proceeding; //イベントデリゲートの宣言
        /// <summary>
        /// The explicit accessors keep subscribers on the private delegate, which only this class
        /// invokes.
        /// </summary>
        public event ProceedingEventHandler Proceeding
        {
            add { _proceeding += value; }
            remove { _proceeding -= value; }
        }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="aFileNames">ファイル名リスト</param>
        public WordConverter(List<string> aFileNames)
        {
            _fileNames = aFileNames;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WordConverter()
        {
        }
        
        /// <summary>
        /// 変換実行
        /// </summary>
        public void Convert()
        {
            try
            {
                _wordDocs = ConvertWordDocument();
                // Null here means the user declined saving .docx as .doc. That is treated as a
                // quiet stop, not an error.
                if (_wordDocs == null)
                {
                    return;
                }

                if (_setting.IsOpenWordDoc)
                {
                    OpenWordFile();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs whether conversion or opening succeeds or throws, so every document's
                // FileNameManager.Clean is called once Convert finishes.
                CleanFiles();
            }
        }

        /// <summary>
        /// Word文書加工処理
        /// </summary>
        /// <returns></returns>
        public List<WordDocInfo> ConvertWordDocument()
        {
            WordDocumentProcessor processor = null;

            try
            {
                processor = new WordDocumentProcessor();

                // Versions below 11 are refused outright. Version 11 passes here but is handled
                // separately for .docx files below.
                if (processor.Version < 11)
                {
                    // OfficeのVersionが未対応のもの
                    throw new Exception("ご使用のWordのバージョンには対応しておりません。" + Environment.NewLine +
                        "Microsoft Word2003、Microsoft Word2007をインストールしてください。" + Environment.NewLine +
                        "複数バージョンのWordがインストールされている場合は、対応バージョンの" + Environment.NewLine +
                        "Wordをアクティブにしてください。" + Environment.NewLine + "（最後に起動されたバージョンがアクティブなバージョンとなります）");
                }

                bool isDocx = false;
                
                foreach( string fname in _fileNames )
                {
                    // A single .docx entry is enough to trigger the prompt, for example with
                    // ["a.doc", "b.DOCX"].
                    if( fname.ToLower().EndsWith(".docx") )
                    {
                        isDocx = true;
                        break;
                    }
                }
                
                // Because of the earlier check, only version 11 itself reaches this prompt.
                if( isDocx && processor.Version <= 11 )
                {
                    if (MessageBox.Show("ご使用のWordのバージョンでは、Word文書を.docx形式で保存することができません。" + Environment.NewLine +
                        ".docx形式で保存するには、Microsoft Word2007がインストールされていて、アクティブ" + Environment.NewLine +
                        "な状態でなくてはなりません。" + Environment.NewLine + ".docx形式を.doc形式に変更して保存しますか？" + Environment.NewLine +
                        "（互換性のない機能が使用されている場合、機能は失われるか、正常に実行されなく" + Environment.NewLine +
                        "なる可能性があります）",
                        "Word文書加工ツール", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes )
                    {
                        // Returning null still runs the finally block, so the processor is
                        // cleaned.
                        return null;
                    }
                    
                    // Tells the processor to save the .docx inputs in .doc format.
                    processor.ConvertDocxToDoc = true;
                }

                // 進行中イベント登録
                processor.Proceeding += new ProceedingEventHandler(RecieveProceedingEvent);

                // 設定
                processor.RootDir = _setting.OutDirectory;
                processor.IsSaveIdenticalWord = _setting.SaveIdenticalWord;
                processor.IsMoveTextBox = _setting.IsMoveTextBox;
                processor.IsConvertToInlineShape = _setting.IsConvertToInlineShape;
                processor.IsDeleteEmptyParagraph = _setting.IsDeleteEmptyParagraph;
                processor.IsReleaseGroup = _setting.IsReleaseGroup;
                processor.IsDeleteDrawCanvas = _setting.IsDeleteDrawCanvas;
                processor.IsCorrectRubyFieldCode = _setting.IsCorrectRubyFieldCode;
                
                // Process reports a failure by throwing, so null is not expected here.
                List<WordDocInfo> wordDocs = processor.Process(_fileNames);
                if (wordDocs == null)
                {
                    throw new Exception("Word文書のフォーマット変換に失敗しました。");
                }

                return wordDocs;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clean runs after success, after the user declines, and after an exception alike.
                if (processor != null)
                {
                    processor.Clean();
                    processor = null;
                }
            }
        }

        /// <summary>
        /// 一時ファイル削除
        /// </summary>
        private void CleanFiles()
        {
            if (_wordDocs == null)
            {
                return;
            }

            foreach (WordDocInfo info in _wordDocs)
            {
                info.FileNameManager.Clean();
            }
        }
        
        /// <summary>
        /// Wordファイルを開く
        /// </summary>
        private void OpenWordFile()
        {
            // Output names are collected in the same order as _wordDocs.
            List<string> fileNames = new List<string>();
            
            foreach( WordDocInfo info in _wordDocs )
            {
                string fileName = info.FileNameManager.OutFileName;
                fileNames.Add(fileName);
            }

            WordOperation wordOper = new WordOperation(fileNames);
            // Opening runs on its own thread, so Convert goes on to CleanFiles without waiting. A
            // new Thread is a foreground thread by default, so the process stays alive until Open
            // returns.
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(wordOper.Open));
            thread.Start();
        }
        
        /// <summary>
        /// 処理設定
        /// </summary>
        public ConvertSetting Setting
        {
            get { return _setting; }
            set { _setting = value; }
        }

        private void OnProceeding(ProceedingEventArgs aProceedingEventArgs)
        {
            // Skips raising the event when there are no subscribers.
            if (_proceeding != null) _proceeding(this,aProceedingEventArgs);           
        }

        private void RecieveProceedingEvent(object anObject, ProceedingEventArgs anArgument)
        {
            // Replaces the processor as sender with this converter, so subscribers only ever see
            // the WordConverter.
            if (_proceeding != null) _proceeding(this, anArgument);
        }
    }
}
