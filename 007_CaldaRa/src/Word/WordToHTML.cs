/*
 * Converts Word documents to HTML through Word automation and can attach MathML to MathType
 * equations. A SaveHTML overload checks its input and loads the MathType API when math conversion
 * is enabled. It then hands each document to ProcSave, which copies the file, opens the copy in
 * hidden Word, normalizes it (revisions, smart tags, footnotes inside math zones, text boxes),
 * tags equations, and saves HTML and optionally flat XML. Equation MathML goes into one list
 * shared by every document this instance converts, and each equation's alternative text carries
 * its index in that list. Progress is reported through the Proceeding event, and Clean must be
 * called at the end to quit Word and release COM and MathType resources.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.IO;
using System.Text.RegularExpressions;
using Office = Microsoft.Office.Core;
using CaldaRa.MathType;
using CaldaRa.Utils;
using CaldaRa.Word.Data;
using CaldaRa.Events;

namespace CaldaRa.Word
{
	using Word = Microsoft.Office.Interop.Word;

	/// <summary>
	/// Word文書をHTMLファイルに変換する機能を提供します。
	/// </summary>
	public class WordToHTML
	{
		/// <summary>
		/// The hidden Word instance started in the constructor and used for every conversion until
		/// Clean quits and releases it.
		/// </summary>
		private Word.ApplicationClass _wordApp;
		private string _rootDir;
		private string _mathTypeDir;
		private bool _isConvertMath;
		/// <summary>
		/// Created again by each SaveHTML call when math conversion is on and the MathType folder
		/// is set; it stays null if loading fails, and InsertMathML then does nothing.
		/// </summary>
		private CaldaRa.MathType.MTAPI _mathTypeCls;
		private bool _isSaveIdenticalWord;
		/// <summary>
		/// Word's version parsed from Application.Version. It is 0 when parsing fails; the quit
		/// check below is then skipped, while the checks for version 12 and above treat it as too
		/// old.
		/// </summary>
		private double _version;
		/// <summary>
		/// Set by AddAlternativeText when the MathType call throws; this class never clears it.
		/// </summary>
		private bool _occurError;
		/// <summary>
		/// Holds only the first MathType failure message, because it is written only while empty.
		/// </summary>
		private string _errorMessage;
		private bool _isConvertWordMath;
		/// <summary>
		/// MathML for every converted equation across all documents of this instance; an equation's
		/// alternative text stores its index here.
		/// </summary>
		private List<MathMLInfo> _mathMLList = new List<MathMLInfo>();
		
		/// <summary>
		/// プログレスバーの状態を変更するイベントのデリゲートです。
		/// </summary>
		public event ProceedingEventHandler Proceeding;
		
		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public WordToHTML()
		{
			try
			{
				this._wordApp = new Word.ApplicationClass();
				// Word stays hidden for the whole automation session.
				this._wordApp.Visible = false;

				if(double.TryParse(this._wordApp.Version, out _version))
				{
					// When the parsed version is below 11, Word is told to quit without saving,
					// but the constructor still returns normally and raises no error.
					if(_version < 11)
					{
						object saveOption = Word.WdSaveOptions.wdDoNotSaveChanges;
						object originalFormat = System.Type.Missing;
						object routeDocument = System.Type.Missing;
						this._wordApp.Quit(ref saveOption, ref originalFormat, ref routeDocument);
					}
				}

				// The root folder stays empty until RootDir is assigned.
				this._rootDir = @"";
			}
			catch(System.InvalidCastException)
			{
				ProcessLog.Out("Microsoft Word の起動に失敗しました。");
				throw new Exception("Microsoft Word の起動に失敗しました。\r\nWindows Vista で Microsoft Word 2003 を使用されている場合、\r\n右クリックメニューの「管理者として実行」で起動してください。");
			}
			catch(Exception ex)
			{
				ProcessLog.Out("Microsoft Word の起動に失敗しました。[" + ex.Message + "]");
				throw new Exception("Microsoft Word の起動に失敗しました。\r\nMicrosoft Word が正しくインストールされているか確認してください。");
			}
		}

		/// <summary>
		/// Word文書をHTMLに変換して保存します。
		/// </summary>
		/// <param name="wordDocInfoList">Word文書情報のリスト</param>
		public void SaveHTML(List<WordDocInfo> wordDocInfoList)
		{
			if(EnvironmentSetting.Instance.IsOutputLog)
			{
				ProcessLog.Out("Word文書のフォーマット変換 開始");
			}
			Word.Documents documents = null;
			
			try
			{
				// Null and empty lists are rejected with ArgumentException; the outer catch
				// rethrows it unchanged, and finally runs with documents still null.
				if(wordDocInfoList == null)
				{
					throw new ArgumentException("入力パラメータが null です。");
				}
				if(wordDocInfoList.Count == 0)
				{
					throw new ArgumentException("Word文書名が入力されていません。");
				}

				// Each document weighs 10 progress units, or 12 once the MathType API has loaded.
				// ProcSave adds 9 per document (11 with math), so the gauge stays short of
				// maxLength. For example, 2 documents without math give maxLength 20 and
				// currentValue 18 after the loop; the final (1, 1) event then marks completion.
				short procValue = 10;
				if(this._isConvertMath && !string.IsNullOrEmpty(this._mathTypeDir))
				{
					try
					{
						this._mathTypeCls = new CaldaRa.MathType.MTAPI(this._mathTypeDir);
						EnvironmentSetting.Instance.MathTypeVersion = this._mathTypeCls.Version;
						EnvironmentSetting.Instance.MathTypeMinor = this._mathTypeCls.Minor;
						procValue += 2; // 数式
					}
					catch
					{
						// Any failure while loading the API turns math conversion off for this
						// call without a message, and the weight stays at 10.
						this._isConvertMath = false;
					}
				}
				// 進捗ゲージ用
				int maxLength = procValue * wordDocInfoList.Count;
				int currentValue = 0;

				// The Documents collection is fetched once and passed into ProcSave. It is
				// released in finally even when a document fails.
				documents = this._wordApp.Documents;
				// A failing document throws out of ProcSave and stops the loop; documents already
				// converted keep their saved output.
				foreach(WordDocInfo wordDocInfo in wordDocInfoList)
				{
					this.ProcSave(wordDocInfo, documents, maxLength, ref currentValue);
				}
				// The closing event reports 1 of 1, so listeners see completion whatever
				// currentValue reached.
				this.OnProceeding(new ProceedingEventArgs(1, 1, "Word文書のフォーマット変換終了"));
				if(EnvironmentSetting.Instance.IsOutputLog)
				{
					ProcessLog.Out("Word文書のフォーマット変換 終了");
				}
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				if(documents != null)
				{
					if(System.Runtime.InteropServices.Marshal.IsComObject(documents)) System.Runtime.InteropServices.Marshal.ReleaseComObject(documents);
					documents = null;
				}
			}
		}

		/// <summary>
		/// Word文書をHTMLに変換して保存します。
		/// </summary>
		/// <param name="filenames">Word文書のリスト</param>
		public List<WordDocInfo> SaveHTML(List<string> filenames)
		{
			if(EnvironmentSetting.Instance.IsOutputLog)
			{
				ProcessLog.Out("Word文書のフォーマット変換 開始");
			}
			Word.Documents documents = null;
			
			try
			{
				if(filenames == null)
				{
					throw new ArgumentException("入力パラメータが null です。");
				}
				if(filenames.Count == 0)
				{
					throw new ArgumentException("Word文書名が入力されていません。");
				}

				// Uses the same per-document weighting as the list-of-WordDocInfo overload.
				short procValue = 10;
				if(this._isConvertMath && !string.IsNullOrEmpty(this._mathTypeDir))
				{
					try
					{
						this._mathTypeCls = new CaldaRa.MathType.MTAPI(this._mathTypeDir);
						EnvironmentSetting.Instance.MathTypeVersion = this._mathTypeCls.Version;
						EnvironmentSetting.Instance.MathTypeMinor = this._mathTypeCls.Minor;
						procValue += 2; // 数式
					}
					catch
					{
						this._isConvertMath = false;
					}
				}
				// 進捗ゲージ用
				int maxLength = procValue * filenames.Count;
				int currentValue = 0;

				List<WordDocInfo> wordDocInfoList = new List<WordDocInfo>();
				documents = this._wordApp.Documents;
				foreach(string filename in filenames)
				{
					WordDocInfo wordDocInfo = null;
					// When IsSaveIdenticalWord is false, output is placed under RootDir; when it
					// is true, output goes in the source file's own folder.
					if(!this._isSaveIdenticalWord)
					{
						wordDocInfo = new WordDocInfo(filename, this._rootDir);
					}
					else
					{
						wordDocInfo = new WordDocInfo(filename, Path.GetDirectoryName(filename));
					}
					this.ProcSave(wordDocInfo, documents, maxLength, ref currentValue);
					// A document is added only after ProcSave succeeds, so any failure throws
					// before a list is returned.
					wordDocInfoList.Add(wordDocInfo);
				}
				this.OnProceeding(new ProceedingEventArgs(1, 1, "Word文書のフォーマット変換終了"));
				if(EnvironmentSetting.Instance.IsOutputLog)
				{
					ProcessLog.Out("Word文書のフォーマット変換 終了");
				}
				return wordDocInfoList;
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				if(documents != null)
				{
					if(System.Runtime.InteropServices.Marshal.IsComObject(documents)) System.Runtime.InteropServices.Marshal.ReleaseComObject(documents);
					documents = null;
				}
			}
		}

		/// <summary>
		/// 数式に含まれている脚注を数式の外に出します。
		/// </summary>
		/// <param name="doc">Word文書</param>
		/// <remarks>
		/// 数式に脚注が含まれていると
		/// html保存後に正しく表示されなくなるため
		/// 呼出前に脚注を外に出しておく
		/// </remarks>
		private void TakeOutFootNoteFromOMath(Word._Document doc)
		{
			// Versions below 12, including an unparsed version of 0, skip the footnote move
			// entirely.
			if(_version < 12)
			{
				return;
			}

			// Math zones are visited from last to first, so edits made at a later zone do not
			// shift the indices of zones still to be visited.
			for(int i = doc.OMaths.Count; 0 < i; i--)
			{
				Word.OMath oMath = doc.OMaths[i];
				Word.Range range;
			
				// 脚注挿入先の範囲を探す
				object u = Word.WdUnits.wdCharacter;
				object c = 1;
				range = oMath.Range;

				// Walks forward one character at a time from the math range to the first character
				// in the main text story that holds no footnote. If the end of the document is
				// reached first, range ends up null.
				while((range = range.Next(ref u, ref c)) != null)
				{
					if(range.StoryType == Word.WdStoryType.wdMainTextStory && range.Footnotes.Count == 0)
					{
						break;
					}
				}
				// 脚注挿入先範囲が見つからない場合は削除
				for(int j = oMath.Range.Footnotes.Count; 0 < j; j--)
				{
					// Footnotes are taken from last to first. Each is recreated with its text at
					// the first character of the found range, numbered in lowercase Roman and
					// placed beneath the text. The original is deleted whether or not a new one
					// was added.
					Word.Footnote footNote = oMath.Range.Footnotes[j];
					object ft = footNote.Range.Text;
					object om = System.Reflection.Missing.Value;

					if(range != null)
					{
						range.Footnotes.Location = Word.WdFootnoteLocation.wdBeneathText;
						range.Footnotes.NumberStyle = Word.WdNoteNumberStyle.wdNoteNumberStyleLowercaseRoman;
						range.Footnotes.Add(range.Words.First.Characters.First, ref om, ref ft);
					}
					footNote.Delete();
				}
			}
		}

		private void ReplaceSpaceChar(Word._Document doc)
		{
			// Replaces every ASCII space in each paragraph with a no-break space (U+00A0),
			// starting from the last paragraph. Regex.Replace receives a single space as its
			// pattern, which matches literally.
			for(int i = doc.Paragraphs.Count; 0<i; i--)
			{
				Word.Paragraph p = doc.Paragraphs[i];
				p.Range.Text = Regex.Replace(p.Range.Text,' '.ToString(),'\u00A0'.ToString());
			}
		}

		/// <summary>
		/// ルビが含まれる数式の判断式に処理を追加
		/// </summary>
		/// <param name="doc">_Documentインスタンス</param>
		/// <remarks>
		/// Word2007、Word2010の仕様変更に対応
		/// </remarks>
		private void ModifyRuby(Word._Document doc)
		{
			for(int i = doc.Paragraphs.Count; 0<i; i--)
			{
				Word.Paragraph p = doc.Paragraphs[i];
				if (p.Range.Fields.Count > 0)
				{
					foreach (Word.Field f in p.Range.Fields)
					{
						if (f.Type == Word.WdFieldType.wdFieldFormula)
						{
							// The lower-cased copy is used only for matching; the insertion below
							// edits the field's original code text.
							string fieldCode = f.Code.Text.ToLower();
							int indexOfSubSuc = StringUtil.GetEscStringIndex(fieldCode, @"\\s");
							if (indexOfSubSuc >= 0)
							{
								if (fieldCode.Substring(indexOfSubSuc + 2).Trim().StartsWith("\\up") || fieldCode.Substring(indexOfSubSuc + 2).Trim().StartsWith("\\do"))
								{
									int indexOfEsOpen = StringUtil.GetEscStringIndex(fieldCode, @"\\o");
									if (indexOfEsOpen >= 0)
									{
										// 複数オプションチェック
										bool isVerticalCenter = false;
										// Scans every "\*" in the code. One followed by "jc" means
										// the field already has an alignment setting, and the
										// field is left alone.
										int j = 0;
										while (j <= fieldCode.Length)
										{
											int indexOfEsSetFsw = fieldCode.IndexOf("\\*", j);
											if (indexOfEsSetFsw < 0) { break; }
											if (fieldCode.Substring(indexOfEsSetFsw + 2).Trim().StartsWith("jc"))
											{
												isVerticalCenter = true;
												break;
											}
											j = indexOfEsSetFsw + 2;
										}

										if (!isVerticalCenter)
										{
											int indexOfEq = f.Code.Text.ToLower().IndexOf("eq");
											if (indexOfEq >= 0)
											{
												f.Code.Text = f.Code.Text.Insert(indexOfEq + 3, @"\* jc0 ");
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
		/// Word文書をHTMLに変換して保存します。
		/// </summary>
		/// <param name="wordDocInfo">Word文書情報</param>
		/// <param name="docs">Documentsインスタンス</param>
		/// <param name="length">進捗ゲージ用</param>
		/// <param name="value">進捗ゲージ用</param>
		/// <returns>
		/// Word文書の変換に成功したかどうか。成功した場合は true</returns>
		private bool ProcSave(WordDocInfo wordDocInfo, Word.Documents docs, int length, ref int value)
		{
			// Runs the whole pipeline for one document. The order matters: the copy is opened,
			// cleaned, its properties are read, text boxes are flattened, equations are tagged,
			// and only then is it saved.
			Word._Document doc = null;
			object missing = System.Reflection.Missing.Value;

			// 数式変換の初期化
			if(this._isConvertMath && this._mathTypeCls != null)
			{
				try
				{
					// Connects for this document only, and finally disconnects again. A failed
					// connect, or an exception here, clears _isConvertMath, so this and every
					// later document skip equation tagging.
					int sts = this._mathTypeCls.MTAPIConnect();
					if(sts != MTAPI.mtOK)
					{
						ProcessLog.Out("MathType API の初期化処理に失敗しました。");
						this._isConvertMath = false;
					}
					else
					{
						// The translator option and the name padded with a NUL and spaces are passed
						// as is to MTXFormSetTranslator; a non-zero status turns math conversion
						// off for this and all later documents.
						sts = this._mathTypeCls.MTXFormSetTranslator(MTAPI.mtxfmTRANSL_INC_CLIPBOARD_EXTRA,
							"MathML2 (no namespace).tdl" + Convert.ToChar(0) + "            ");
						if(sts != MTAPI.mtOK)
						{
							ProcessLog.Out("MathType のトランスレータのセットに失敗しました。");
							this._isConvertMath = false;
						}
					}
				}
				catch
				{
					ProcessLog.Out("MathType API の初期化処理でエラーが発生しました。");
					this._isConvertMath = false;
				}
			}


			object isNotReadOnly = false;
			
			try
			{
				// コピー先に保存
				System.IO.File.Copy(wordDocInfo.FileNameManager.WordFileName, wordDocInfo.FileNameManager.CopyWordFileName);
				// Only the copy is opened and edited. File.Copy without overwrite throws when the
				// copy already exists, and that surfaces as the generic conversion failure below.
				object openFileName = wordDocInfo.FileNameManager.CopyWordFileName;
				docs = this._wordApp.Documents;
				doc = docs.Open(ref openFileName, ref missing, ref isNotReadOnly, ref missing, ref missing,
					ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
				// Opening the document counts for 2 progress units.
				value += 2;
				
				// Sets the HTML output options: Shift-JIS encoding, CSS formatting, no VML, and 96
				// pixels per inch. They must be set before SaveAs to take effect.
				doc.WebOptions.Encoding = Office.MsoEncoding.msoEncodingJapaneseShiftJIS;
				doc.WebOptions.RelyOnCSS = true;
				doc.WebOptions.RelyOnVML = false;
				doc.WebOptions.PixelsPerInch = 96;
				doc.WebOptions.OptimizeForBrowser = false;
				//記録中の変更履歴はすべて反映します。
				doc.AcceptAllRevisions();
				this.OnProceeding(new ProceedingEventArgs(length, value, "Word文書のフォーマット変換中... [" + Path.GetFileName(wordDocInfo.FileNameManager.WordFileName) + "]"));

				// Smart tags are removed and footnotes are moved out of math zones before the
				// document information is read.
				this.DeleteSmartTag(doc);
				// 数式挿入前に脚注を外に出す
				this.TakeOutFootNoteFromOMath(doc);
				// Fills wordDocInfo from the opened document, so FullName and WordFileName
				// afterwards refer to the copy.
				this.SetWordDocInfo(wordDocInfo, doc);
				value ++;

				// テキストボックスにあるテキストを段落に変換する
				this.ConvertTextBoxToParagraph(doc);

				// MathType の数式オブジェクトに、
				// 系列番号を付けた代替テキスト (B2-WordIn MathML:（番号）) を設定
				if (this._isConvertMath == true)
				{
					this.InsertMathML(doc);
					value += 2;
					this.OnProceeding(new ProceedingEventArgs(length, value, "Word文書のフォーマット変換中... [" + Path.GetFileName(wordDocInfo.FileNameManager.WordFileName) + "]"));
				}

				// HTML形式で保存
				object fileFormat = Word.WdSaveFormat.wdFormatHTML;
				object saveFileName = wordDocInfo.FileNameManager.WorkWordHtmlFileName;
				// An existing HTML file at the work path, and its ".files" folder if present, are
				// removed before SaveAs writes the new output.
				if (System.IO.File.Exists(wordDocInfo.FileNameManager.WorkWordHtmlFileName))
				{
					System.IO.File.Delete(wordDocInfo.FileNameManager.WorkWordHtmlFileName);

					// ディレクトリもある場合は削除する
					string workFilesDir = Path.GetFileNameWithoutExtension(wordDocInfo.FileNameManager.WorkWordHtmlFileName) + ".files";
					if (Directory.Exists(workFilesDir))
					{
						Directory.Delete(workFilesDir, true);
					}
				}

				value += 2;
				this.OnProceeding(new ProceedingEventArgs(length, value, "Word文書のフォーマット変換中... [" + System.IO.Path.GetFileName(wordDocInfo.FileNameManager.WordFileName) + "]"));
				doc.SaveAs(
					ref saveFileName,
					ref fileFormat,
					ref missing, ref missing, ref missing, ref missing, ref missing,
					ref missing, ref missing, ref missing, ref missing, ref missing,
					ref missing, ref missing, ref missing, ref missing);

				// Word の数式を変換する場合は XML 形式でも保存
				if(this._isConvertWordMath && this._version >= 12)
				{
					fileFormat = Word.WdSaveFormat.wdFormatFlatXML;
					saveFileName = wordDocInfo.FileNameManager.WorkWordMLFileName;
					doc.SaveAs(
						ref saveFileName,
						ref fileFormat,
						ref missing, ref missing, ref missing, ref missing, ref missing,
						ref missing, ref missing, ref missing, ref missing, ref missing,
						ref missing, ref missing, ref missing, ref missing);
				}

				value += 4;
				this.OnProceeding(new ProceedingEventArgs(length, value, "Word文書のフォーマット変換中... [" + System.IO.Path.GetFileName(wordDocInfo.FileNameManager.WordFileName) + "]"));
				return true;
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				ProcessLog.Out("Microsoft Word のオートメーション処理でエラーが発生しました。エラーコード=[" + ex.ErrorCode.ToString() + "]");
				throw new Exception("Microsoft Word のオートメーション処理でエラーが発生しました。");
			}
			catch(System.Exception ex)
			{
				ProcessLog.Out("Word文書 [" + Path.GetFileName(wordDocInfo.WordFileName) + "] の フォーマット変換に失敗しました。[" + ex.Message + "]");
				throw new Exception("Word文書 [" + Path.GetFileName(wordDocInfo.WordFileName) + "] の フォーマット変換に失敗しました。\r\nWord文書に変換できない内容が含まれているか、破損している可能性があります。");
			}
			finally
			{
				// The copy is always closed without saving and its COM wrapper released, even
				// after a failure. MathType is disconnected whenever conversion is still enabled.
				if(doc != null)
				{
					object saveOption = Word.WdSaveOptions.wdDoNotSaveChanges;
					doc.Close(ref saveOption, ref missing, ref missing);
					if(System.Runtime.InteropServices.Marshal.IsComObject(doc)) System.Runtime.InteropServices.Marshal.ReleaseComObject(doc);
					doc = null;
				}

				if(this._isConvertMath && this._mathTypeCls != null)
				{
					this._mathTypeCls.MTAPIDisconnect();
				}
			}
		}

		/// <summary>
		/// Word文書のスマートタグをすべて削除します。（テキストは残ります）
		/// </summary>
		/// <param name="doc">Word文書</param>
		private void DeleteSmartTag(Word._Document doc)
		{
			// Smart tags are first gathered into a list, because deleting them while enumerating
			// the live collection would change it under the loop.
			List<Word.SmartTag> smartTags = new List<Word.SmartTag>();
			foreach(Word.SmartTag smartTag in doc.SmartTags)
			{
				smartTags.Add(smartTag);
			}
			foreach(Word.SmartTag smartTag in smartTags)
			{
				smartTag.Delete();
			}
		}

		/// <summary>
		/// テキストボックスのテキストを、アンカーの段落の前に通常の段落として移動し、テキストボックスを削除します。
		/// </summary>
		/// <param name="doc">Word文書</param>
		private void ConvertTextBoxToParagraph(Word._Document doc)
		{
			List<Word.Shape> textBoxes = new List<Word.Shape>();
			// Only msoTextBox shapes are collected; every other shape stays in the document.
			foreach(Word.Shape shape in doc.Shapes)
			{
				if(shape.Type == Office.MsoShapeType.msoTextBox)
				{
					textBoxes.Add(shape);
				}
			}
			// 同じ段落にアンカーがあるテキストボックスの順序を保つため、後ろから処理する
			for(int i = textBoxes.Count - 1; 0 <= i; i--)
			{
				Word.Shape textBox = textBoxes[i];
				// HasText is a tri-state integer, and any non-zero value means the box holds text.
				// Empty boxes are deleted without inserting anything.
				if(textBox.TextFrame.HasText != 0)
				{
					textBox.Anchor.InsertBefore(this.GetModifiedTextBoxText(textBox.TextFrame.TextRange.Text));
				}
				textBox.Delete();
			}
		}

		/// <summary>
		/// テキストボックスのテキストを、先頭と終わりにテキストボックスのテキストであることを表す文字列を付けて
		/// 返します。
		/// </summary>
		/// <param name="sourceText">元のテキストボックスのテキスト</param>
		/// <returns>テキストボックスのテキストに先頭と終わりに合図となる文字列を追加したテキスト</returns>
		/// <remarks>末尾は完全な改行とするため、前後に改行コードをダブらせないように調整する</remarks>
		private string GetModifiedTextBoxText(string sourceText)
		{
			// Makes each line of the box its own paragraph that begins with the marker, so later
			// stages can tell text-box lines from body text.
			string marker = "$$B2WordInTextBox:";
			string modified = sourceText;
			// 末尾の改行を除去
			if (modified.EndsWith("\r"))
			{
				modified = modified.Substring(0, modified.Length - 1);
			}
			// ベル文字は除去
			modified = modified.Replace("\x0007", "");		// ベル（表組み罫線に使用されているよう）
			
			// 含まれる改行にも合図テキスト付与
			modified = modified.Replace("\r", "\r\n" + marker);
			// Example, with M standing for the marker: "A\rB\r" loses its final "\r", becomes
			// "A\r\nMB" after the replace, then "MA\r\nMB", and finally "MA\r\nMB\r\n". An empty
			// input yields M followed by "\r\n".
			if (!modified.StartsWith(marker))
			{
				modified = marker + modified;
			}
			// 末尾を改行で終える
			if (!modified.EndsWith("\r\n"))
			{
				modified += "\r\n";
			}
			return modified;
		}

		/// <summary>
		/// Word文書のフォルダを作成して、そのパスを返します。
		/// </summary>
		/// <param name="fileName">Word文書名</param>
		/// <returns>Word文書のフォルダのフルパス</returns>
		private string CreateOutputDirectory(string fileName)
		{
			// The folder is RootDir combined with the file name without its extension, and an
			// existing folder is reused. The catch only rethrows.
			string outDir = "";
			try
			{
				outDir = Path.Combine(this._rootDir, Path.GetFileNameWithoutExtension(fileName));
				if(!Directory.Exists(outDir))
				{
					Directory.CreateDirectory(outDir);
				}
			}
			catch
			{
				throw;
			}
			return outDir;
		}

		/// <summary>
		/// HTMLファイル用のファイル名を生成して、そのフルパスを返します。
		/// ファイル名は「Word文書名+yyyyMMddhhmmssfff」形式になります。
		/// </summary>
		/// <param name="fileName">Word文書名</param>
		/// <param name="fileOutDir">Word文書名フォルダ</param>
		/// <returns>HTMLファイルのフルパス</returns>
		private string CreateSaveHtmFileName(string fileName, string fileOutDir)
		{
			DateTime dt = System.DateTime.Now;
			// The 17-digit local-time stamp is appended directly after the base name, with no
			// separator; "hh" gives the hour on a 12-hour clock.
			string now = dt.ToString("yyyyMMddhhmmssfff");
			return Path.Combine(fileOutDir ,Path.GetFileNameWithoutExtension(fileName)) + now + ".html";
		}

		/// <summary>
		/// リソースを解放します。
		/// なお、MathType API の資源も解放します。
		/// </summary>
		public void Clean()
		{
			try
			{
				// Quits without saving. A COMException from Quit is ignored, so the wrapper
				// release and the MathType cleanup still run. After this call the instance can no
				// longer convert.
				object saveOption = Word.WdSaveOptions.wdDoNotSaveChanges;
				object originalFormat = System.Type.Missing;
				object routeDocument = System.Type.Missing;
				this._wordApp.Quit(ref saveOption, ref originalFormat, ref routeDocument);
			}
			catch(System.Runtime.InteropServices.COMException)
			{}

			if(System.Runtime.InteropServices.Marshal.IsComObject(this._wordApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this._wordApp);
			
			if(this._mathTypeCls != null)
			{
				this._mathTypeCls.Clean();
			}
		}

		/// <summary>
		/// Word文書情報をセットします。
		/// </summary>
		/// <param name="wordDocInfo">Word文書情報</param>
		/// <param name="doc">_Documentインスタンス</param>
		private void SetWordDocInfo(WordDocInfo wordDocInfo, Word._Document doc)
		{
			// BuiltInDocumentProperties comes back as a plain object, so each property is read
			// late-bound: first Item(name), then Value, through reflection. Each of the four reads
			// has its own try, so a missing or null value blanks only that one field.
			object docProperties = doc.BuiltInDocumentProperties;
			object[] paramObj = new object[1];
			object item = null;
			object itemValue = null;

			paramObj[0] = "Author";
			try
			{
				item = docProperties.GetType().InvokeMember(
					"Item",
					System.Reflection.BindingFlags.GetProperty,
					null,
					docProperties,
					paramObj);
				
				itemValue = item.GetType().InvokeMember(
					"Value",
					System.Reflection.BindingFlags.GetProperty,
					null,
					item,
					null);

				wordDocInfo.Author = itemValue.ToString();
			}
			catch(Exception)
			{
				wordDocInfo.Author = "";
			}

			paramObj[0] = "Last Author";
			try
			{
				item = docProperties.GetType().InvokeMember(
					"Item",
					System.Reflection.BindingFlags.GetProperty,
					null,
					docProperties,
					paramObj);
		
				itemValue = item.GetType().InvokeMember(
					"Value",
					System.Reflection.BindingFlags.GetProperty,
					null,
					item,
					null);
		
				wordDocInfo.LastAuthor = itemValue.ToString();
			}
			catch(Exception)
			{
				wordDocInfo.LastAuthor = "";
			}
			
			paramObj[0] = "Creation Date";
			try
			{
				item = docProperties.GetType().InvokeMember(
					"Item",
					System.Reflection.BindingFlags.GetProperty,
					null,
					docProperties,
					paramObj);
		
				itemValue = item.GetType().InvokeMember(
					"Value",
					System.Reflection.BindingFlags.GetProperty,
					null,
					item,
					null);
		
				wordDocInfo.CreationDate = itemValue.ToString();
			}
			catch(Exception)
			{
				wordDocInfo.CreationDate = "";
			}
			paramObj[0] = "Last Save Time";
			try
			{
				item = docProperties.GetType().InvokeMember(
					"Item",
					System.Reflection.BindingFlags.GetProperty,
					null,
					docProperties,
					paramObj);
		
				itemValue = item.GetType().InvokeMember(
					"Value",
					System.Reflection.BindingFlags.GetProperty,
					null,
					item,
					null);
		
				wordDocInfo.LastSaveTime = itemValue.ToString();
			}
			catch(Exception)
			{
				wordDocInfo.LastSaveTime = "";
			}
			
			wordDocInfo.FullName	= doc.FullName;
			wordDocInfo.WordFileName= doc.Name;
			// Takes characters per line and lines per page from the document's page setup.
			wordDocInfo.Chars		= doc.PageSetup.CharsLine;
			wordDocInfo.Lines		= doc.PageSetup.LinesPage;
		}

		/// <summary>
		/// Proceeding イベントを発生させます。
		/// </summary>
		/// <param name="aProceedingEventArgs">発生させるイベント引数</param>
		private void OnProceeding(ProceedingEventArgs aProceedingEventArgs)
		{
			// Does nothing when no handler is attached.
			if(this.Proceeding != null) this.Proceeding(this, aProceedingEventArgs);
		}

		/// <summary>
		/// Word文書に含まれている数式に代替UnicodeテキストMathMLを添付します。
		/// </summary>
		/// <param name="doc">Word文書情報</param>
		private void InsertMathML(Word._Document doc)
		{
			// MathType API がセットされていない場合は処理しない
			if(this._mathTypeCls == null)
			{
				return;
			}

			// 各対象オブジェクトに対して処理
			foreach(Word.InlineShape shape in doc.InlineShapes)
			{
				// Equations are searched for in this order: the document's inline shapes, each
				// table's inline shapes, footnotes, endnotes, and then floating shapes. Each
				// embedded OLE object is handed to AddAlternativeText.
				try
				{
					if(shape.Type == Word.WdInlineShapeType.wdInlineShapeEmbeddedOLEObject)
					{
						AddAlternativeText(ref doc, shape);
					}
				}
				catch(Exception)
				{
					if(shape != null)
					{
						shape.AlternativeText = @"<math display='block'><semantics><mrow><merror><mtext>数式変換時にエラーが発生しました。</mtext></merror></mrow></semantics></math>";
					}
				}
			}

			foreach (Word.Table table in doc.Tables)
			{
				foreach (Word.InlineShape shape in table.Range.InlineShapes)
				{
					try
					{
						if (shape.Type == Word.WdInlineShapeType.wdInlineShapeEmbeddedOLEObject)
						{
							AddAlternativeText(ref doc, shape);
						}
					}
					catch (Exception)
					{
						if (shape != null)
						{
							shape.AlternativeText = @"<math display='block'><semantics><mrow><merror><mtext>数式変換時にエラーが発生しました。</mtext></merror></mrow></semantics></math>";
						}
					}
				}
			}

			foreach(Word.Footnote footnote in doc.Footnotes)
			{
				foreach (Word.InlineShape shape in footnote.Range.InlineShapes)
				{
					try
					{
						if (shape.Type == Word.WdInlineShapeType.wdInlineShapeEmbeddedOLEObject)
						{
							AddAlternativeText(ref doc, shape);
						}
					}
					catch (Exception)
					{
						if (shape != null)
						{
							shape.AlternativeText = @"<math display='block'><semantics><mrow><merror><mtext>数式変換時にエラーが発生しました。</mtext></merror></mrow></semantics></math>";
						}
					}
				}
			}

			foreach(Word.Endnote endnote in doc.Endnotes)
			{
				foreach (Word.InlineShape shape in endnote.Range.InlineShapes)
				{
					try
					{
						if (shape.Type == Word.WdInlineShapeType.wdInlineShapeEmbeddedOLEObject)
						{
							AddAlternativeText(ref doc, shape);
						}
					}
					catch (Exception)
					{
						if (shape != null)
						{
							shape.AlternativeText = @"<math display='block'><semantics><mrow><merror><mtext>数式変換時にエラーが発生しました。</mtext></merror></mrow></semantics></math>";
						}
					}
				}
			}

			foreach (Word.Shape shape in doc.Shapes)
			{
				try
				{
					if (shape.Type == Office.MsoShapeType.msoEmbeddedOLEObject)
					{
						// Floating OLE objects first receive "shape" as alternative text. It stays
						// when AddAlternativeText returns early and is replaced by the index tag
						// when conversion succeeds.
						shape.AlternativeText = "shape";
						AddAlternativeText(ref doc, shape);
					}
				}
				catch (Exception)
				{
					if (shape != null)
					{
						shape.AlternativeText = @"<math display='block'><semantics><mrow><merror><mtext>数式変換時にエラーが発生しました。</mtext></merror></mrow></semantics></math>";
					}
				}
			}
		}

		/// <summary>
		/// 数式に対して代替Unicodeテキストを挿入します。
		/// </summary>
		/// <param name="doc">Wordドキュメント</param>
		/// <param name="shape">shape</param>
		private void AddAlternativeText(ref Word._Document doc, Word.InlineShape shape)
		{
			// Converts one equation by going through the clipboard, stores its MathML in
			// _mathMLList, and points the shape's alternative text at that entry.
			string mathml = "";
			string startStyle = " ";
			string endStyle   = " ";
			CaldaRa.MathType.MTAPI.MTAPI_DIMS dims
				= new CaldaRa.MathType.MTAPI.MTAPI_DIMS();

			try
			{
				// テキストボックスや図は対象外のため、早めに return
				// （実際には例外で出力対象外となるが、画像出力を伴う、数式以外の図が含まれる場合
				// 図を保護する目的で明示的に return）
				string objectProgID = null;
				// A shape whose OLE format can't be read is skipped, and so is any ProgID that
				// does not start with "Equation".
				try
				{
					objectProgID = shape.OLEFormat.ProgID;
				}
				catch
				{
					return;
				}
				if (objectProgID == null)
				{
					return;
				}

				if (!objectProgID.StartsWith("Equation"))
				{
					return;
				}

				// The equation is selected and copied so that MathType can read it from the
				// clipboard; this replaces whatever the clipboard held before.
				shape.Select();
				this._wordApp.Selection.Copy(); //選択、クリップボードにコピー
				
				//数式変換ツールがぶっ壊れてしまった場合
				if (EnvironmentSetting.Instance.MathTypeVersion == 6 && EnvironmentSetting.Instance.MathTypeMinor >= 70 && this._mathTypeCls != null)
				{
					this._mathTypeCls.MTAPIDisconnect();
					try
					{
						int sts = this._mathTypeCls.MTAPIConnect();
						if (sts != MTAPI.mtOK)
						{
							ProcessLog.Out("MathType API の初期化処理に失敗しました。");
							return;
						}
						sts = this._mathTypeCls.MTXFormSetTranslator(MTAPI.mtxfmTRANSL_INC_CLIPBOARD_EXTRA,
							"MathML2 (no namespace).tdl" + Convert.ToChar(0) + "            ");
						if (sts != MTAPI.mtOK)
						{
							ProcessLog.Out("MathType のトランスレータのセットに失敗しました。");
							return;
						}
					}
					catch
					{
						ProcessLog.Out("MathType API の初期化処理でエラーが発生しました。");
						return;
					}
				}

				int status = 0;
				// Repeated attempts may crash MathType on some machines,
				// so exceptions are caught here to prevent a crash
				try
				{
					// MathType translates the equation on the clipboard with the translator set
					// earlier and writes the result back to the clipboard as text. mtNOT_EQUATION
					// returns without tagging.
					status = this._mathTypeCls.MTXFormEqn(
					MTAPI.mtxfmCLIPBOARD, MTAPI.mtxfmTEXT,
					startStyle, 1,
					MTAPI.mtxfmCLIPBOARD, MTAPI.mtxfmTEXT,
					endStyle, 1,
					"", ref dims);

					if (status == MTAPI.mtNOT_EQUATION)
					{
						return;
					}
				}
				catch
				{
					// On an exception, the selection's page and line go into the log and into
					// _errorMessage, and _occurError tells the caller that a restart prompt is
					// due.
					int page = (int)this._wordApp.Selection.get_Information(Word.WdInformation.wdActiveEndPageNumber);
					int row = (int)this._wordApp.Selection.get_Information(Word.WdInformation.wdFirstCharacterLineNumber);

					this._occurError = true;
					if (string.IsNullOrEmpty(this._errorMessage))
					{
						this._errorMessage
							= "数式の変換でエラーが発生しました。"
							+ "\r\n　ファイル名=[" + doc.Name + "] "
							+ "\r\n　ページ番号=[" + page + "] 行番号=[" + row + "]"
							+ "\r\n" + "MathType が強制終了した可能性があります。"
							+ "\r\n" + "該当箇所の数式を削除または再作成して、再度変換を行ってください。"
							+ "\r\n" + "また、数式を変換するには、B2-WordInの再起動が必要です。"
							+ "\r\n" + "今すぐ再起動を行いますか？"
							;
					}
					ProcessLog.Out("数式の変換でエラーが発生しました（ファイル名=[" + doc.Name + "] ページ番号=[" + page + "] 行番号=[" + row + "]）。MathType が強制終了した可能性があります。");
					return;
				}

				MathMLInfo mathMLInfo = new MathMLInfo();

				//クリップボードのデータを読み込む
				IDataObject obj = Clipboard.GetDataObject();
				// System.Windows.Forms.Clipboard requires the calling thread to run in a
				// single-threaded apartment.
				if (obj.GetDataPresent(System.Windows.Forms.DataFormats.Text))
				{
					mathml = obj.GetData(DataFormats.Text) as string;
				}
				//数式以降にゴミのデータがひっつくことがあるので末尾の"</math>"で切る
				int math_close_idx = mathml.LastIndexOf("</math>");
				// 7 is the length of "</math>", so the cut keeps the closing tag; if the tag
				// starts at index 120, characters 0 to 126 are kept.
				if (math_close_idx >= 0 && mathml.Length >= math_close_idx + 7)
				{
					mathml = mathml.Substring(0, math_close_idx + 7);
				}

				//クリップボードの￥0x0000 を消しておく
				Clipboard.SetDataObject(new DataObject());

				// A non-zero status still keeps the MathML. It records the status and its message
				// and wraps the content in an merror element.
				if (status != 0)
				{
					mathMLInfo.Status = status;
					mathMLInfo.ErrorMessage=GetMathTypeErrorMsg(status);//エラーメッセージを取得
					int merror_open_idx = mathml.IndexOf(">");
					if (merror_open_idx >= 0)
					{
						mathml = mathml.Insert(merror_open_idx + 1, "\r\n<merror>");
					}
					merror_open_idx = mathml.LastIndexOf("</math>");
					if (merror_open_idx >= 0)
					{
						mathml = mathml.Insert(merror_open_idx - 1, "</merror>");
					}
				}

				mathMLInfo.MathML = mathml;
				this._mathMLList.Add(mathMLInfo);

				// The index is the entry's position in MathMLList. That list grows across the
				// documents of this instance, so the numbering continues from document to document
				// unless the caller replaces the list.
				shape.AlternativeText = "B2-WordIn MathML:" + (this._mathMLList.Count - 1);
			}
			catch
			{
				// Rethrows to InsertMathML, which then writes the error MathML into the shape's
				// alternative text.
				throw;
			}
		}

		/// <summary>
		/// 数式に対して代替Unicodeテキストを挿入します。
		/// </summary>
		/// <param name="doc">Wordドキュメント</param>
		/// <param name="shape">shape</param>
		private void AddAlternativeText(ref Word._Document doc, Word.Shape shape)
		{
			// Follows the same steps as the inline-shape overload; only the selection differs,
			// because Shape.Select takes a Replace argument.
			string mathml = "";
			string startStyle = " ";
			string endStyle   = " ";
			CaldaRa.MathType.MTAPI.MTAPI_DIMS dims
				= new CaldaRa.MathType.MTAPI.MTAPI_DIMS();

			try
			{
				// テキストボックスや図は対象外のため、早めに return
				// （実際には例外で出力対象外となるが、画像出力を伴う、数式以外の図が含まれる場合
				// 図を保護する目的で明示的に return）
				string objectProgID = null;
				try
				{
					objectProgID = shape.OLEFormat.ProgID;
				}
				catch
				{
					return;
				}
				if (objectProgID == null)
				{
					return;
				}

				if (!objectProgID.StartsWith("Equation"))
				{
					return;
				}

				// Passing true makes the new selection replace the current one rather than extend
				// it.
				object replace = true;
				shape.Select(ref replace); // 選択
				this._wordApp.Selection.Copy(); //選択、クリップボードにコピー

				//数式変換ツールがぶっ壊れてしまった場合
				if (EnvironmentSetting.Instance.MathTypeVersion == 6 && EnvironmentSetting.Instance.MathTypeMinor >= 70 && this._mathTypeCls != null)
				{
					this._mathTypeCls.MTAPIDisconnect();
					try
					{
						int sts = this._mathTypeCls.MTAPIConnect();
						if (sts != MTAPI.mtOK)
						{
							ProcessLog.Out("MathType API の初期化処理に失敗しました。");
							return;
						}
						sts = this._mathTypeCls.MTXFormSetTranslator(MTAPI.mtxfmTRANSL_INC_CLIPBOARD_EXTRA,
							"MathML2 (no namespace).tdl" + Convert.ToChar(0) + "            ");
						if (sts != MTAPI.mtOK)
						{
							ProcessLog.Out("MathType のトランスレータのセットに失敗しました。");
							return;
						}
					}
					catch
					{
						ProcessLog.Out("MathType API の初期化処理でエラーが発生しました。");
						return;
					}
				}

				int status = 0;
				// Repeated attempts may crash MathType on some machines,
				// so exceptions are caught here to prevent a crash
				try
				{
					status = this._mathTypeCls.MTXFormEqn(
					MTAPI.mtxfmCLIPBOARD, MTAPI.mtxfmTEXT,
					startStyle, 1,
					MTAPI.mtxfmCLIPBOARD, MTAPI.mtxfmTEXT,
					endStyle, 1,
					"", ref dims);

					if (status == MTAPI.mtNOT_EQUATION)
					{
						return;
					}
				}
				catch
				{
					int page = (int)this._wordApp.Selection.get_Information(Word.WdInformation.wdActiveEndPageNumber);
					int row = (int)this._wordApp.Selection.get_Information(Word.WdInformation.wdFirstCharacterLineNumber);

					this._occurError = true;
					if (string.IsNullOrEmpty(this._errorMessage))
					{
						this._errorMessage
							= "数式の変換でエラーが発生しました。"
							+ "\r\n　ファイル名=[" + doc.Name + "] "
							+ "\r\n　ページ番号=[" + page + "] 行番号=[" + row + "]"
							+ "\r\n" + "MathType が強制終了した可能性があります。"
							+ "\r\n" + "該当箇所の数式を削除または再作成して、再度変換を行ってください。"
							+ "\r\n" + "また、数式を変換するには、B2-WordInの再起動が必要です。"
							+ "\r\n" + "今すぐ再起動を行いますか？"
							;
					}
					ProcessLog.Out("数式の変換でエラーが発生しました（ファイル名=[" + doc.Name + "] ページ番号=[" + page + "] 行番号=[" + row + "]）。MathType が強制終了した可能性があります。");
					return;
				}

				MathMLInfo mathMLInfo = new MathMLInfo();

				//クリップボードのデータを読み込む
				IDataObject obj = Clipboard.GetDataObject();
				if (obj.GetDataPresent(System.Windows.Forms.DataFormats.Text))
				{
					mathml = obj.GetData(DataFormats.Text) as string;
				}
				//数式以降にゴミのデータがひっつくことがあるので末尾の"</math>"で切る
				int math_close_idx = mathml.LastIndexOf("</math>");
				if (math_close_idx >=0 && mathml.Length >= math_close_idx + 7)
				{
					mathml =mathml.Substring(0,math_close_idx+7);
				}

				//クリップボードの￥0x0000 を消しておく
				Clipboard.SetDataObject(new DataObject());

				if (status != 0)
				{
					mathMLInfo.Status = status;
					mathMLInfo.ErrorMessage=GetMathTypeErrorMsg(status);//エラーメッセージを取得
					int merror_open_idx = mathml.IndexOf(">");
					if (merror_open_idx >= 0)
					{
						mathml = mathml.Insert(merror_open_idx + 1, "\r\n<merror>");
					}
					merror_open_idx = mathml.LastIndexOf("</math>");
					if (merror_open_idx >= 0)
					{
						mathml = mathml.Insert(merror_open_idx - 1, "</merror>");
					}
				}

				mathMLInfo.MathML = mathml;
				this._mathMLList.Add(mathMLInfo);

				shape.AlternativeText = "B2-WordIn MathML:" + (this._mathMLList.Count - 1);
			}
			catch
			{
				throw;
			}
		}

		private string GetMathTypeErrorMsg(int sts)
		{
			// Maps a MathType status to the English message stored with the MathML. Any unlisted
			// code gives "uncertain error."; callers pass only non-zero statuses.
			string ret_msg = "";
			switch(sts)
			{
				case MTAPI.mtNOT_EQUATION:
				{
					ret_msg="not equation on clipboard.";
					break;
				}
				case MTAPI.mtSUBSTITUTION_ERROR:
				{
					ret_msg="could not perform one or more subs.";
					break;
				}
				case MTAPI.mtTRANSLATOR_ERROR:
				{
					ret_msg="could not perform translation.";
					break;
				}
				case MTAPI.mtPREFERENCE_ERROR:
				{
					ret_msg="could not set preferences, or invalid preference string.";
					break;
				}
				case MTAPI.mtMEMORY:
				{
					ret_msg="insufficient memory.";
					break;
				}
				case MTAPI.mtERROR:
				{
					ret_msg="other error.";
					break;
				}
				default:
				{
					ret_msg="uncertain error.";
					break;
				}
			}
			return ret_msg;
		}

		/// <summary>
		/// HTMLを作成するときのルートになるフォルダを取得・設定します。
		/// </summary>
		public string RootDir
		{
			// Used to build each WordDocInfo when IsSaveIdenticalWord is false, and by
			// CreateOutputDirectory.
			get{ return this._rootDir; }
			set{ this._rootDir = value; }
		}
		/// <summary>
		/// 数式を変換するかどうかを取得・設定します。
		/// 変換する場合は true、変換しない場合は false。
		/// </summary>
		public bool IsConvertMath
		{
			// Must be true, together with a non-empty MathTypeDir, before SaveHTML for equations
			// to be converted. SaveHTML and ProcSave may set it back to false when MathType fails.
			get{ return this._isConvertMath; }
			set{ this._isConvertMath = value; }
		}
		/// <summary>
		/// 数式を変換するツールのフォルダを取得・設定します。
		/// </summary>
		public string MathTypeDir
		{
			// The folder passed to the MTAPI constructor on each SaveHTML call.
			get{ return this._mathTypeDir; }
			set{ this._mathTypeDir = value; }
		}

		/// <summary>
		/// 同じフォルダにword文書をコピーして保存するかどうか。
		/// コピーして保存する場合は true、そうでない場合は false。
		/// </summary>
		public bool IsSaveIdenticalWord
		{
			// In the file-name overload, true places output beside each source document instead of
			// under RootDir.
			get{ return this._isSaveIdenticalWord; }
			set{ this._isSaveIdenticalWord = value; }
		}

		/// <summary>
		/// 数式のMathMLのリストを取得・設定します。
		/// </summary>
		public List<MathMLInfo> MathMLList
		{
			// The setter lets the caller replace or reset the accumulated list. Alternative-text
			// indices refer to positions in whichever list was current when they were written.
			get{ return this._mathMLList; }
			set{ this._mathMLList = value; }
		}

		/// <summary>
		///  MicroSoft Wordのバージョンを取得します。
		/// </summary>
		public double Version
		{
			// Returns 0 when Word's version string did not parse.
			get{ return this._version;}
		}
		/// <summary>
		/// 数式の変換でエラーが発生したかどうかを取得・設定します。
		/// 発生していれば true、していなければ false。
		/// </summary>
		public bool OccurError
		{
			get{ return this._occurError; }
			// Only AddAlternativeText sets this; callers reset it between runs.
			set{this._occurError = value;}
		}
		
		/// <summary>
		/// 発生したエラーのエラーメッセージを取得・設定します。
		/// </summary>
		public string ErrorMessage
		{
			get{ return this._errorMessage; }
			// While this is non-empty, later MathType failures are logged but do not overwrite it.
			set{ this._errorMessage = value; }
		}

		/// <summary>
		/// Word の数式を変換するかどうかを取得・設定します。
		/// 変換する場合は true、変換しない場合は false。
		/// </summary>
		public bool IsConvertWordMath
		{
			// Takes effect only on Word 12 or later, where it adds the flat XML save.
			get{ return this._isConvertWordMath; }
			set{ this._isConvertWordMath = value; }
		}
	}
}
