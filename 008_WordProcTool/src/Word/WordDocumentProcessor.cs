/*
 * Drives a hidden Microsoft Word instance through COM to edit a list of documents and save edited
 * copies. The constructor starts Word. Process then, for each file, builds a WordDocInfo (which
 * creates a work folder), copies the source there, opens the copy and runs the edits chosen by the
 * flag properties. It then reads the document's metadata and saves under the derived output name,
 * raising Proceeding as it goes. The flags and RootDir must be set before Process runs, and Clean
 * must be called at the end to quit Word and release the COM object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Office = Microsoft.Office;
using WordProcTool.Word.Data;
using System.Runtime.InteropServices;
using System.Management;

namespace WordProcTool.Word
{
	public partial class WordDocumentProcessor
	{
		// ************** イベント *************
		#region "イベント"
		/// <summary>Wordの処理中に発生するイベント。</summary>
		public event Events.ProceedingEventHandler Proceeding;
		#endregion

		// ************** 公開メンバ変数 *************
		#region "公開変数"
		#endregion

		// ************** 非公開メンバ変数 *************
		#region "非公開変数"
		private Microsoft.Office.Interop.Word.ApplicationClass _wordApp;
		/// <summary>
		/// Word's version number; it stays 0 when the version string does not parse as a double.
		/// </summary>
		private double _version;
		/// <summary>
		/// Output folder used when IsSaveIdenticalWord is false; it is empty by default.
		/// </summary>
		private string _rootDir;
		private bool _isSaveIdenticalWord;
		private bool _isMoveTextBox;
		private bool _isConvertToInlineShape;
		private bool _isDeleteEmptyParagraph;
		private bool _isReleaseGroup;
		private bool _isDeleteDrawCanvas;
		private bool _isCorrectRubyFieldCode; // ルビ修正
		private bool _convertDocxToDoc;
		#endregion

		// ************** コンストラクタ *************
		#region "コンストラクタ"
		/// <summary>
		/// WordDocumentProcessorを初期化します。
		/// </summary>
		public WordDocumentProcessor()
		{
			// An InvalidCastException while starting Word is reported with the
			// run-as-administrator hint, and any other failure with the installation hint.
			try
			{
				this._wordApp = new Office.Interop.Word.ApplicationClass();
				this._wordApp.Visible = false;
				this._rootDir = "";
				// バージョンが 11 未満なら終了
				if (double.TryParse(this._wordApp.Version, out this._version))
				{
					// When the version is below 11, Word is quit without saving, but the
					// constructor still returns normally; Version then tells callers which version
					// was found.
					if (this._version < 11)
					{
						object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
						Object missing = System.Type.Missing;
						object originalFormat = missing;
						this._wordApp.Quit(ref saveChanges, ref originalFormat, ref missing);
					}
				}
			}
			catch (System.InvalidCastException ex)
			{
				throw new Exception("Microsoft Word の起動に失敗しました。\r\nWindows Vista で Microsoft Word 2003 を使用されている場合、\r\n右クリックメニューの「管理者として実行」で起動してください。");
			}
			catch (Exception ex)
			{
				throw new Exception("Microsoft Word の起動に失敗しました。\r\nMicrosoft Word が正しくインストールされているか確認してください。");
			}
		}

		#endregion

		// ************** メソッド *****************
		#region "パブリックメソッド"
		/// <summary>
		/// Word文書を編集します。
		/// </summary>
		/// <param name="filenames">編集するWord文書ファイルのパス。</param>
		/// <returns>処理結果を返します。</returns>
		public List<WordDocInfo> Process(List<string> filenames)
		{
			Office.Interop.Word.Documents documents = null;
			Office.Interop.Word._Document doc = null;
			object missing = System.Reflection.Missing.Value;
			object format = missing;
			object readOnly = false;
			// Null and empty lists are rejected before any Word work or temp folder is created.
			if (filenames == null)
			{
				throw new ArgumentException("入力パラメータが null です。");
			}
			if (filenames.Count == 0)
			{
				throw new ArgumentException("Word ファイル名が入力されていません。");
			}

			// Each document advances the progress counter by exactly 10 (2 after opening, 1 after
			// metadata, 2 before saving, 4 after saving, 1 at the end). With 3 files, total is 30
			// and the last per-file event reports 30 of 30.
			const short NUM_OF_EVENT_PER_DOCUMENT = 10;
			int total = NUM_OF_EVENT_PER_DOCUMENT * filenames.Count;
			int current = 0;
			List<WordDocInfo> returnValue = new List<WordDocInfo>();
			try
			{
				foreach (string filename in filenames)
				{
					WordDocInfo wordDocInfo = null;

					// Output goes to RootDir normally, or next to the source file when saving in
					// place; in both cases FileNameManager appends "_k", so the output name
					// differs from the source name.
					if (!this._isSaveIdenticalWord)
					{
						wordDocInfo = new WordDocInfo(filename, this._rootDir, this._convertDocxToDoc);
					}
					else
					{
						wordDocInfo = new WordDocInfo(filename, System.IO.Path.GetDirectoryName(filename), this._convertDocxToDoc);
					}

					// ファイルをCopyする
					System.IO.File.Copy(wordDocInfo.FileNameManager.WordFileName, wordDocInfo.FileNameManager.CopyWordFileName);
					// Word opens the copy in the work folder and never the source file, so edits
					// and saves never touch the source.
					object copyFileName = wordDocInfo.FileNameManager.CopyWordFileName;
					// Closes the document left open by the previous iteration before the next one
					// is opened, so only one document is open at a time.
					CloseDocument(ref doc, ref documents);
					documents = this._wordApp.Documents;
					doc = documents.Open(ref copyFileName, ref missing, ref readOnly, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref format, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
					current += 2;
					doc.WebOptions.Encoding = Microsoft.Office.Core.MsoEncoding.msoEncodingJapaneseShiftJIS;
					doc.WebOptions.RelyOnCSS = true;
					doc.WebOptions.RelyOnVML = false;
					doc.WebOptions.PixelsPerInch = 96;
					doc.WebOptions.OptimizeForBrowser = false;
					// Accepting revisions first means the later edits and the saved file work on
					// the text with all tracked changes applied.
					doc.AcceptAllRevisions();

					this.OnProceeding(new Events.ProceedingEventArgs(total, current, "Word ファイルの加工中... [" + System.IO.Path.GetFileName(filename) + "]"));

					// ModifyRuby runs before SetWordDocInfo reads metadata; that metadata comes
					// from the copy, not the source.
					if (this._isCorrectRubyFieldCode)
					{
						ModifyRuby(doc);
					}

					SetWordDocInfo(wordDocInfo, doc);

					current++;

					// Edits run in a fixed order: canvas removal, ungrouping, text boxes, then
					// inline conversion. Empty paragraphs are removed only when inline conversion
					// is also on.
					if (_isDeleteDrawCanvas)
					{
						DeleteDrawCanvas(doc);
					}
					if (_isReleaseGroup)
					{
						ReleaseObjectGroup(doc);
					}
					if (_isMoveTextBox)
					{
						ConvertTextBoxToParagraph(doc);
					}
					if (_isConvertToInlineShape)
					{
						ConvertToInlineShape(doc);
						if (_isDeleteEmptyParagraph)
						{
							DeleteEmptyParagraph(doc);
						}
					}

					object saveformat = null;

					// Only files ending in lowercase "docx" with conversion off try the XML
					// format; every other case, including .doc sources, saves as wdFormatDocument.
					if (this._convertDocxToDoc == false && filename.EndsWith("docx"))
					{
						try
						{
							// The format is parsed by name so the code can run against interop
							// assemblies without that member; when the name is absent, Parse
							// throws and the catch below offers the .doc fallback.
							object saveformat2 = System.Enum.Parse(typeof(Microsoft.Office.Interop.Word.WdSaveFormat), "wdFormatXMLDocument");
							if (saveformat2 == null)
							{
								if (System.Windows.Forms.MessageBox.Show("Word文書を.docx形式で保存することができません。\r\n.docx形式を.doc形式に変更して保存します。", "Word文書加工ツール", System.Windows.Forms.MessageBoxButtons.YesNo,
									System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
								{
									// Answering No stops the whole run and returns only the
									// documents finished so far; the finally block still closes
									// the open document.
									return returnValue;
								}
								else
								{
									saveformat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
									wordDocInfo.FileNameManager.OutFileName = wordDocInfo.FileNameManager.OutFileName.TrimEnd("x".ToCharArray());
								}
							}
							else
							{
								saveformat = saveformat2;
							}
						}
						catch
						{
							if (System.Windows.Forms.MessageBox.Show("Word文書を.docx形式で保存することができません。\r\n.docx形式を.doc形式に変更して保存します。", "Word文書加工ツール", System.Windows.Forms.MessageBoxButtons.YesNo,
								System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
							{
								return returnValue;
							}
							else
							{
								saveformat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
								// TrimEnd removes trailing 'x' characters, so "report_k.docx"
								// becomes "report_k.doc".
								wordDocInfo.FileNameManager.OutFileName = wordDocInfo.FileNameManager.OutFileName.TrimEnd("x".ToCharArray());
							}
						}
					}
					else
					{
						saveformat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
					}

					object outputfilename = wordDocInfo.FileNameManager.OutFileName;
					// An existing output file is deleted first; if that fails, this document's
					// work folder is cleaned and the run stops with a file-in-use message.
					if (System.IO.File.Exists(outputfilename.ToString()))
					{
						try
						{
							System.IO.File.Delete(outputfilename.ToString());
						}
						catch
						{
							wordDocInfo.FileNameManager.Clean();
							throw new Exception("ファイルが使用中のため、上書きできません。\r\nファイルを閉じてから再度変換を実行してください。");
						}
					}
					current += 2;
					this.OnProceeding(new Events.ProceedingEventArgs(total, current, "Word ファイルの加工中... [" + System.IO.Path.GetFileName(filename) + "]"));

					doc.SaveAs(ref outputfilename, ref saveformat, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);

					current += 4;
					this.OnProceeding(new WordProcTool.Events.ProceedingEventArgs(total, current, "Word ファイルの加工中... [" + System.IO.Path.GetFileName(filename) + "]"));
					returnValue.Add(wordDocInfo);
					current++;
					this.OnProceeding(new Events.ProceedingEventArgs(total, current, "Word ファイルの加工終了 [" + System.IO.Path.GetFileName(filename) + "]"));
				}
				// A final 1-of-1 event marks the whole batch as done, independent of the per-file
				// total.
				this.OnProceeding(new Events.ProceedingEventArgs(1, 1, "Word ファイルの加工終了"));
			}
			catch (Exception ex)
			{
				// Every error, a COM error included, is passed on with its own message.
				throw;
			}
			finally
			{
				// Only the last opened document is closed and released here; earlier documents are
				// closed in the loop before the next one is opened.
				CloseDocument(ref doc, ref documents);
			}
			return returnValue;
		}

		/// <summary>
		/// Closes the document without saving and releases it and its Documents collection.
		/// </summary>
		private void CloseDocument(ref Office.Interop.Word._Document doc, ref Office.Interop.Word.Documents documents)
		{
			object missing = System.Reflection.Missing.Value;
			// The null checks let this run both before the first document is opened and after the
			// last one has been closed.
			if (doc != null)
			{
				object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
				doc.Close(ref saveChanges, ref missing, ref missing);
				if (Marshal.IsComObject(doc)) Marshal.ReleaseComObject(doc);
				// Nulling through ref clears the caller's variables, so a second call with the
				// same variables does nothing.
				doc = null;
			}
			if (documents != null)
			{
				if (Marshal.IsComObject(documents)) Marshal.ReleaseComObject(documents);
				documents = null;
			}
		}

		// if:\eq\o(\up0(\s\do2(．),\s\up10(,)),←)
		//  ->\eq\o(\up0(\s\do2(．),\s\up10(,)),←\* jc0)
		private void ModifyRuby(Office.Interop.Word._Document doc)
		{
			// Walks the paragraphs from last to first, reading each paragraph's fields.
			for (int i = doc.Paragraphs.Count; i > 0; i--)
			{
				Office.Interop.Word.Paragraph paragraph = doc.Paragraphs[i];

				if (paragraph.Range.Fields.Count > 0)
				{
					foreach (Office.Interop.Word.Field field in paragraph.Range.Fields)
					{
						// Only formula fields are examined. The code text is lowered so matching
						// ignores case, while the insertion below edits the original text.
						if (field.Type == Office.Interop.Word.WdFieldType.wdFieldFormula)
						{
							// eq +(~) 拡張
							string fieldText = field.Code.Text.ToLower();
							int sStartIdx = GetEscStringIndex(fieldText, @"\\s");
							if (sStartIdx >= 0)
							{
								if (fieldText.Substring(sStartIdx + 2).Trim().StartsWith(@"\up") ||
									fieldText.Substring(sStartIdx + 2).Trim().StartsWith(@"\do"))
								{
									// The field must also contain an \o switch somewhere before it
									// is changed.
									int oStartIdx = GetEscStringIndex(fieldText, @"\\o");

									if (oStartIdx >= 0)
									{
										bool isAlreadyExistJC = false;
										// Scans every \* switch in turn; if any is followed, after
										// spaces, by "jc", the field already carries that switch
										// and is left alone.
										for (int j = 0; j <= fieldText.Length; )
										{
											int foundIdx = fieldText.IndexOf(@"\*", j);
											if (foundIdx < 0)
											{
												break;
											}

											if (fieldText.Substring(foundIdx + 2).Trim().StartsWith(@"jc"))
											{
												isAlreadyExistJC = true;
												break;
											}

											j = foundIdx + 2;
										}

										if (isAlreadyExistJC == false)
										{
											// Inserts three characters after the first "eq" in the
											// code, meaning after "eq" and one following
											// character. For example, " eq \o(...)" has eqIdx 1
											// and becomes " eq \* jc0 \o(...)".
											int eqIdx = field.Code.Text.ToLower().IndexOf("eq");
											if (eqIdx >= 0)
											{
												field.Code.Text = field.Code.Text.Insert(eqIdx + 3, @"\* jc0 ");
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// エスケープ文字の検索
		/// </summary>
		/// <param name="str">探索する文字列</param>
		/// <param name="value">検索する文字列</param>
		/// <returns>indexOf値</returns>
		private int GetEscStringIndex(string str, string value)
		{
			return GetEscStringIndex(str, value, @"\\");
		}

		/// <summary>
		/// エスケープをスキップした文字の検索
		/// </summary>
		/// <param name="str">探索する文字列</param>
		/// <param name="value">検索する文字列</param>
		/// <returns>indexOf値</returns>
		private int GetEscStringIndex(string str, string value, string escapeStr)
		{
			// The pattern is the escape string as a negative lookbehind in front of the value,
			// both taken as regex text. With the defaults it is (?<!\\)\\s: a backslash-s not
			// preceded by another backslash. The method returns -1 when nothing matches.
			System.Text.RegularExpressions.Regex regexWsIndex = new System.Text.RegularExpressions.Regex(@"(?<!" + escapeStr + ")" + value);
			System.Text.RegularExpressions.Match match = regexWsIndex.Match(str);
			if (match.Success)
			{
				return match.Index;
			}
			return -1;
		}


		private void DeleteEmptyParagraph(Office.Interop.Word._Document doc)
		{
			// Going backwards keeps the indexes of paragraphs not yet visited valid after
			// deletions.
			for (int i = doc.Paragraphs.Count; i > 0; i--)
			{
				Office.Interop.Word.Paragraph para = doc.Paragraphs[i];
				object missedCount = 1;
				// A one-character range is a paragraph holding only its mark, and it is deleted
				// only when the previous paragraph is empty too. Runs of empty paragraphs
				// therefore shrink to one: with three in a row, the third and then the second are
				// deleted and the first stays.
				if (para.Range.Characters.Count == 1)
				{
					Office.Interop.Word.Paragraph prePara = para.Previous(ref missedCount);
					if (prePara != null)
					{
						if (prePara.Range.Characters.Count == 1)
						{
							// Deletion goes through the application Selection, so Word's current
							// selection moves to this paragraph.
							para.Range.Select();
							object objUnit = Office.Interop.Word.WdUnits.wdCharacter;
							_wordApp.Selection.Delete(ref objUnit, ref missedCount);
						}
					}
				}
			}
		}


		/// <summary>
		/// DrawCanvasの削除
		/// </summary>
		/// <param name="shape"></param>
		private void DeleteDrawCanvas(Office.Interop.Word.Shape shape)
		{
			// A shape with no canvas items returns without being deleted.
			if (shape.CanvasItems.Count <= 0)
			{
				return;
			}

			foreach (Office.Interop.Word.Shape childshape in shape.CanvasItems)
			{
				// Each item is selected on its own, copied through the clipboard and pasted into
				// the first paragraph of the canvas's anchor, which overwrites the clipboard. The
				// canvas is deleted only after all items are pasted.
				object child = true;
				childshape.Select(ref child);
				this._wordApp.Selection.Copy();

				Office.Interop.Word.Paragraph paragraph = shape.Anchor.Paragraphs[1];

				paragraph.Range.Paste();
			}
			shape.Delete();
		}


		/// <summary>
		/// WordDocumentProcessorのオブジェクトを解放します。
		/// </summary>
		public void Clean()
		{
			try
			{
				object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
				Object missing = System.Type.Missing;
				object originalFormat = missing;
				// COM errors from Quit are ignored, so the object is still released even when Word
				// has already exited.
				this._wordApp.Quit(ref saveChanges, ref originalFormat, ref missing);
			}
			catch (COMException e)
			{
			}
			if (Marshal.IsComObject(this._wordApp)) Marshal.ReleaseComObject(this._wordApp);
		}
		#endregion

		#region "非公開メソッド"

		/// <summary>
		/// WordDocInfoに値をセットする。
		/// </summary>
		/// <param name="wordDocInfo">セットするWordDocInfo。</param>
		/// <param name="doc">ドキュメント。</param>
		private void SetWordDocInfo(WordDocInfo wordDocInfo, Office.Interop.Word._Document doc)
		{
			// Properties are read late-bound: Item(name) and then Value, fetched by reflection on
			// the COM object.
			object builtInProp = doc.BuiltInDocumentProperties;
			object[] args;
			object objTemp;
			object objValue;

			// 作成者。
			args = new object[1] { "Author" };
			objTemp = builtInProp.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, builtInProp, args);
			objValue = objTemp.GetType().InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objTemp, null);
			// Author has no fallback, so a missing property or a null value throws out of Process;
			// the three properties below fall back to an empty string instead.
			wordDocInfo.Author = objValue.ToString();

			// 最終編集者。
			args[0] = "Last Author";
			try
			{
				objTemp = builtInProp.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, builtInProp, args);
				objValue = objTemp.GetType().InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objTemp, null);
				wordDocInfo.LastAuthor = objValue.ToString();
			}
			catch (Exception e)
			{
				wordDocInfo.LastAuthor = "";
			}

			// 作成日時。
			args[0] = "Creation Date";
			try
			{
				objTemp = builtInProp.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, builtInProp, args);
				objValue = objTemp.GetType().InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objTemp, null);
				wordDocInfo.CreationDate = objValue.ToString();
			}
			catch (Exception e)
			{
				wordDocInfo.CreationDate = "";
			}

			// 最終編集日時。
			args[0] = "Last Save Time";
			try
			{
				objTemp = builtInProp.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, builtInProp, args);
				objValue = objTemp.GetType().InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objTemp, null);
				wordDocInfo.LastSaveTime = objValue.ToString();
			}
			catch (Exception e)
			{
				wordDocInfo.LastSaveTime = "";
			}

			// ファイル名。
			wordDocInfo.FullName = doc.FullName;

			// Name of the opened copy, which matches the source file name because the copy keeps
			// it.
			wordDocInfo.WordFileName = doc.Name;

			wordDocInfo.Chars = doc.PageSetup.CharsLine;

			wordDocInfo.Lines = doc.PageSetup.LinesPage;
		}


		/// <summary>
		/// WordProcessingイベントを発生させます。
		/// </summary>
		/// <param name="aProceedingEventArgs">ProceedingEventArgsパラメータ</param>
		private void OnProceeding(Events.ProceedingEventArgs aProceedingEventArgs)
		{
			// With no subscribers, no event is raised.
			if (this.Proceeding != null)
			{
				this.Proceeding(this, aProceedingEventArgs);
			}
		}


		/// <summary>
		/// Eq図形プロパティの属性をInlineShapeに変換します。
		/// </summary>
		/// <param name="doc">対象Wordドキュメント</param>
		/// <param name="shape">Shape図形</param>
		private void ConvertMathShapeToInlineShape(ref Office.Interop.Word._Document doc, Office.Interop.Word.Shape shape)
		{
			try
			{
				// Converts only shapes whose OLE ProgID starts with "Eq"; other shapes stay as
				// they are. Any error is written to the console and rethrown to the caller.
				if (shape.OLEFormat.ProgID.ToString().StartsWith("Eq"))
				{
					shape.ConvertToInlineShape();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				throw;
			}
		}
		#endregion

		#region "プロパティ"
		/// <summary>
		/// Wordのバージョンを取得します。
		/// </summary>
		public double Version
		{
			get
			{
				return _version;
			}
		}

		public string RootDir
		{
			get
			{
				return _rootDir;
			}
			set
			{
				_rootDir = value;
			}
		}

		public bool IsSaveIdenticalWord
		{
			get
			{
				return _isSaveIdenticalWord;
			}
			set
			{
				_isSaveIdenticalWord = value;
			}
		}

		public bool IsMoveTextBox
		{
			get
			{
				return _isMoveTextBox;
			}
			set
			{
				_isMoveTextBox = value;
			}
		}

		public bool IsConvertToInlineShape
		{
			get
			{
				return _isConvertToInlineShape;
			}
			set
			{
				_isConvertToInlineShape = value;
			}
		}

		public bool IsDeleteEmptyParagraph
		{
			get
			{
				return _isDeleteEmptyParagraph;
			}
			set
			{
				_isDeleteEmptyParagraph = value;
			}
		}

		public bool IsReleaseGroup
		{
			get
			{
				return _isReleaseGroup;
			}
			set
			{
				_isReleaseGroup = value;
			}
		}

		public bool IsDeleteDrawCanvas
		{
			get
			{
				return _isDeleteDrawCanvas;
			}
			set
			{
				_isDeleteDrawCanvas = value;
			}
		}

		public bool IsCorrectRubyFieldCode
		{
			get
			{
				return _isCorrectRubyFieldCode;
			}
			set
			{
				_isCorrectRubyFieldCode = value;
			}
		}

		public bool ConvertDocxToDoc
		{
			get
			{
				return _convertDocxToDoc;
			}
			set
			{
				_convertDocxToDoc = value;
			}
		}

		#endregion
	}
}
