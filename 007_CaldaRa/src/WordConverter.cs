/*
 * Drives the conversion of Word documents into MC-B2 text and style output, and can also import
 * the result into MC-B2 documents. Convert runs the phases in a fixed order: Word to HTML (skipped
 * when WordDocInfo objects were passed in), HTML to XML per document, reading the MC-B2 master,
 * footnote and list documents, XML processing with equation conversion, style generation, footnote
 * and list extraction, template copying, XSLT to text, optional WordReplacer runs, and finally
 * either import through B2Application or merging of the text and style files. Each WordDocInfo
 * carries its own XML documents and file paths from phase to phase. The B2 application, the three
 * B2Document fields and the two math lists are shared across all documents. Progress is reported
 * through Proceeding using _targetCount, _currentValue and _oneLength, which each phase resets to
 * its own scale.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Xsl;
using QuareNex;
using QuareNex.Enum;
using TaldaFen;
using CaldaRa.Configuration;
using CaldaRa.Events;
using CaldaRa.Filter;
using CaldaRa.Filter.Data;
using CaldaRa.Setting.Option;
using CaldaRa.Setting.Option.Comment;
using CaldaRa.Word;
using CaldaRa.Word.Data;
using OleAutoB2;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using CaldaRa.WordRep;
using CaldaRa.Font;
using CaldaRa.B2.Data;
using CaldaRa.Xml;
using CaldaRa.Setting;
using CaldaRa.B2;
using CaldaRa.Utils;


namespace CaldaRa
{
	//========================================================================================
	// クラス：WordConverter
	//========================================================================================

	/// <summary>
	/// Wordファイルを、MC-B2用に変換するクラス。
	/// </summary>
	public class WordConverter
	{
		/// <summary>
		/// テキストボックス、コメントのスタイル名。
		/// </summary>
		private static string _textBoxStyleName = "Wordテキストボックス";
		/// <summary>
		/// Both style names are passed to B2StyleConverter in CreateAllB2Style as the names used
		/// for text boxes and comments. They are static, so every converter instance shares them.
		/// </summary>
		private static string _commentStyleName = "Wordコメント";

		/// <summary>変換後のテキストファイルの文字コード</summary>
		private Encoding _xmlEncoding = Encoding.Unicode;

		/// <summary>XML加工用クラス</summary>
		private WordXmlProcessor _wordXmlProcessor = new WordXmlProcessor();
		/// <summary>スタイルXML変換用クラス</summary>
		private StyleXmlCreator _styleXmlCreator = new StyleXmlCreator();

		/// <summary>全体の環境設定</summary>
		private ConvertSetting _setting = new ConvertSetting();

		/// <summary>全般オプションの設定</summary>
		private GeneralSetting _generalSetting = new GeneralSetting();

		/// <summary>スタイルオプションの設定</summary>
		private StyleSetting _styleSetting = new StyleSetting();

		/// <summary>文字オプションの設定</summary>
		private CharacterSetting _characterSetting = new CharacterSetting();

		/// <summary>機能オプションの設定</summary>
		private FunctionSetting _functionSetting = new FunctionSetting();

		/// <summary>リストオプションの設定</summary>
		private ListSetting _listSetting = new ListSetting();

		/// <summary>コメントオプションの設定</summary>
		private CommentSetting _commentSetting = new CommentSetting();

		/// <summary>Wordファイル名</summary>
		private List<string> _fileNames;

		/// <summary>Word文書の情報</summary>
		private List<WordDocInfo> _wordDocs;

		/// <summary>フォントの情報</summary>
		private FontInfoMan _fontInfo = new FontInfoMan();
		
		/// <summary>複数ファイルを一つにするかどうか</summary>
		private bool _isCombineFiles = true;

		/// <summary>描画状況出力用テキストファイルのパス</summary>
		private string _statusFilePath;

		/// <summary>出力ファイルリストテキストファイルのパス</summary>
		private string _outListFilePath;

		/// <summary>XML変換時の単位</summary>
		private int _oneLength = 1000;

		/// <summary>全処理を通した合算値</summary>
		private int _targetCount;
		/// <summary>全処理を通した現在値</summary>
		private int _currentValue;

		/// <summary>MC-B2のドキュメントを制御するインスタンス</summary>
		private B2Application _B2App;

		/// <summary>マスター文書の情報</summary>
		private B2Document _masterB2Doc;

		/// <summary>リストノード取出し文書の情報</summary>
		private B2Document _listB2Doc;

		/// <summary>脚注リスト文書</summary>
		private B2Document _footNoteB2Doc;

		/// <summary>B2置換式文字列変換クラス</summary>
		private B2MathTextProcessor _mathTextProcessor = new B2MathTextProcessor();

		/// <summary>数式ビルダで作成された数式のMathMLリスト</summary>
		private List<MathMLInfo> _mathMLList;

		/// <summary>数式ビルダで作成された数式のMathML→MC-B2変換後リスト</summary>
		private List<string> _oMathList;

		/// <summary>処理の進捗状況のイベント</summary>
		public event ProceedingEventHandler Proceeding;

		/// <summary>変換後のテキストファイルの文字コードの取得または設定を表します。</summary>
		public Encoding XmlEncoding
		{
			get { return _xmlEncoding; }
			set { _xmlEncoding = value; }
		}

		/// <summary>全体の環境設定を表します。</summary>
		public ConvertSetting Setting
		{
			get { return _setting; }
			set
			{
				// Assigning Setting also repoints the cached sub-setting fields into the new
				// object. Later code reads both _setting.OptionSetting values and these cached
				// fields, so the two agree only when settings come in through this setter.
				_setting = value;
				_generalSetting = _setting.OptionSetting.GeneralSetting;
				_styleSetting = _setting.OptionSetting.StyleSetting;
				_characterSetting = _setting.OptionSetting.CharacterSetting;
				_functionSetting = _setting.OptionSetting.FunctionSetting;
				_listSetting = _setting.OptionSetting.ListSetting;
				_commentSetting = _setting.OptionSetting.GeneralSetting.CommentSetting;
			}
		}

		/// <summary>複数ファイルを一つにするかどうかを取得または設定します。</summary>
		public bool IsCombineFiles
		{
			get { return _isCombineFiles; }
			set { _isCombineFiles = value; }
		}

		/// <summary>描画状況出力用テキストファイルのパスを取得または設定します。</summary>
		public string StatusFilePath
		{
			get { return _statusFilePath; }
			set { _statusFilePath = value; }
		}

		/// <summary>出力ファイルリストテキストファイルのパスを取得または設定します。</summary>
		public string OutListFilePath
		{
			get { return _outListFilePath; }
			set { _outListFilePath = value; }
		}

		/// <summary>数式ビルダで作成された数式のMathMLリストを取得または設定します。</summary>
		public List<MathMLInfo> MathMLList
		{
			// ConvertWordToHtml normally fills this from WordToHTML.MathMLList. ProcessXml then
			// hands the list to the XML processor for each document.
			get { return _mathMLList; }
			set { _mathMLList = value; }
		}

		//--------------------------------------------------------------------------------
		// 関数：WordConverter
		//--------------------------------------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="wordDocs">WordDocInfo情報リストを表します。</param>
		public WordConverter(List<WordDocInfo> wordDocs)
		{
			// Because _wordDocs is already set, Convert skips ConvertWordToHtml and goes straight
			// to reading each document's work HTML file.
			this._wordDocs = wordDocs;
			// Only the two list-taking constructors build the font list. CreateAllB2Style later
			// passes _fontInfo to the style converter.
			_fontInfo.CreateFontList();
		}

		//--------------------------------------------------------------------------------
		// 関数：WordConverter
		//--------------------------------------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="aFileNames">Wordファイルリスト</param>
		public WordConverter(List<string> aFileNames)
		{
			// _wordDocs stays null here, and that null is what makes Convert run the Word-to-HTML
			// step on these file names first.
			this._fileNames = aFileNames;
			_fontInfo.CreateFontList();
		}

		//--------------------------------------------------------------------------------
		// 関数：WordConverter
		//--------------------------------------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WordConverter()
		{			
		}

		//--------------------------------------------------------------------------------
		// 関数：Convert
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Word文書をMC-B2用のテキスト・スタイルに変換します。
		/// </summary>
		public void Convert()
		{			
			// If any phase fails, the catch at the end closes and quits MC-B2 when it was started
			// and then rethrows. A partial run therefore does not leave the B2 instance from
			// SetB2DocInfo running.
			try
			{
				if (this._wordDocs == null)
				{
				    // Control codes are removed from each work HTML file, read as Shift_JIS,
				    // before ConvertHtmlToXmlAll parses it.
				    _wordDocs = this.ConvertWordToHtml();
					foreach (WordDocInfo wordDoc in _wordDocs)
						StringUtil.DeleteControlCode(wordDoc.FileNameManager.WorkWordHtmlFileName, EncodingType.ShiftJis);
				}
				
				// The order matters. ConvertHtmlToXmlAll fills ConvXmlDoc for every document.
				// SetB2DocInfo then reads the master documents and attaches colour converters.
				// ProcessXml and CreateB2Style both depend on these results.
				this.ConvertHtmlToXmlAll();
				this.SetB2DocInfo();

				if (EnvironmentSetting.Instance.IsOutputLog)
					ProcessLog.Out("XML 加工処理 開始");

				// In this phase each document is worth 10 units, or 12 when mathematical character
				// conversion is on. That matches what the loop spends: 4 after the style XML, 5
				// inside ProcessXml (1 + 2 + 2) plus 2 more for CreateConvMathAttr, and 1 at the
				// end. With 3 documents and math conversion on, _targetCount is 36.
				this._oneLength = 10;
				if (this._setting.OptionSetting.FunctionSetting.ConvertMathChar)
					this._oneLength += 2;
				
				this._targetCount = this._oneLength * this._wordDocs.Count;
				this._currentValue = 0;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, 0, "XML 加工処理中..."));
				
				// The XML processor receives the full setting. InitMathTextProcessor must build
				// its letterform table before the loop converts any equations.
				this._wordXmlProcessor.Setting = this._setting;

				this.InitMathTextProcessor();
				this._wordXmlProcessor.MathTextProcessor = this._mathTextProcessor;

				// _oMathList is created only when WordMath is on. ConvertOMathToB2MathStr returns
				// early otherwise, so it never touches a null list.
				if (this._setting.OptionSetting.FunctionSetting.WordMath)
					this._oMathList = new List<string>();

				foreach (WordDocInfo wordDocument in this._wordDocs)
				{
					// B2 数式文字列への変換
					this.ConvertOMathToB2MathStr(wordDocument);

					// The style XML is built from ConvXmlDoc and stored on the document.
					// ProcessXml uses it right away for style flags and ID replacement, and
					// CreateAllB2Style reads it after the loop.
					wordDocument.StyleXmlDoc = _styleXmlCreator.CreateStyleDocument(wordDocument.ConvXmlDoc, Encoding.Unicode, wordDocument.WordFileName);

					this._currentValue += 4;
					this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "XML 加工処理中..."));

					// 代替テキストの画像を使う設定で画像フォルダ名の指定があれば、図版はそのフォルダ（相対パスは出力フォルダから）へ
					if (this._setting.OptionSetting.FunctionSetting.AltTextFigure && this._setting.OptionSetting.FunctionSetting.FigureDir.Length > 0)
						wordDocument.FileNameManager.OutFigureDirectory = Path.Combine(wordDocument.FileNameManager.OutDirectoryName,
							this._setting.OptionSetting.FunctionSetting.FigureDir);
					// The figure directory is created before ProcessXml so images can be written
					// into it. With AltTextFigure on and FigureDir set to, for example, "img", the
					// directory is the output directory combined with "img".
					if (!Directory.Exists(wordDocument.FileNameManager.OutFigureDirectory))
						Directory.CreateDirectory(wordDocument.FileNameManager.OutFigureDirectory);

					if (this._setting.OptionSetting.FunctionSetting.ExtMaterial)
					{
						if (!Directory.Exists(wordDocument.FileNameManager.OutMaterialDirectory))
							Directory.CreateDirectory(wordDocument.FileNameManager.OutMaterialDirectory);
					}

					this.ProcessXml(wordDocument);
					
					// Figure and material directories that end up with no files are deleted, so a
					// document without images leaves no empty folders behind.
					if (Directory.GetFiles(wordDocument.FileNameManager.OutFigureDirectory).Length <= 0)
						Directory.Delete(wordDocument.FileNameManager.OutFigureDirectory);

					if (this._setting.OptionSetting.FunctionSetting.ExtMaterial)
					{
						if (Directory.GetFiles(wordDocument.FileNameManager.OutMaterialDirectory).Length <= 0)
							Directory.Delete(wordDocument.FileNameManager.OutMaterialDirectory);
					}

					this._currentValue++;
					this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "XML 加工処理中..."));
				}

				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._targetCount, "XML 加工処理終了"));
				if (EnvironmentSetting.Instance.IsOutputLog)
					ProcessLog.Out("XML 加工処理 終了");
				
				//縦書き回転文字を図転換していたときのために方向属性名を追加
				if (this._masterB2Doc != null)
				{
					// This runs only when a master document was read and its active master reports
					// CompDir as false. The XPath //u then marks every u element in every
					// document.
					if (!this._masterB2Doc.ActiveMaster.CompDir)
					{
						foreach (WordDocInfo wordDocument in this._wordDocs)
						{
							this._wordXmlProcessor.AddDirectionAttrNode(wordDocument.ConvXmlDoc, "//u");
						}
					}
				}

				// Styles are generated after XML processing, so CreateB2Style sees each ConvXmlDoc
				// exactly as ProcessXml left it.
				this.CreateAllB2Style();

				// Footnotes are turned into commands before the separate footnote and list
				// documents are split off. CopyB2Document relies on the ExistsFootNote and
				// ExistsList flags that CreateAnotherXmlDocument sets.
				this.ConvertFootNoteCommand();
				this.CreateAnotherXmlDocument();
				this.CopyB2Document();

				WordRepExecutor wrExecutor=null;
				// WordReplacer is used only when it is installed at version 5.1 or later.
				// Otherwise a log line gives the reason, text replacement is skipped, and the
				// conversion still continues.
				if (_generalSetting.WordRep)
				{
					wrExecutor = new WordRepExecutor();

					if (wrExecutor.Installed && wrExecutor.Version >= 5.1f)
					{
						wrExecutor.WorkDirectory = _wordDocs[0].FileNameManager.WorkDirectory;
						wrExecutor.MultiLine = this._generalSetting.WordRepMultiLine;
						wrExecutor.WordRepTableList = _generalSetting.WordRepTableList;
					}
					else if (!wrExecutor.Installed)
						ProcessLog.Out("WordReplacer がインストールされていない為、テキスト置換が実行できません。");
					else
						ProcessLog.Out("WordReplacer のバージョンが 5.10 未満の為、テキスト置換が実行できません。");
				}

				foreach (WordDocInfo wordDocument in this._wordDocs)
				{
					// Each document's main text is written first, followed by the optional
					// footnote and list texts. WordReplacer rewrites each file in place, because
					// its config names the same path as both input and output.
					this.SaveB2Text(wordDocument, wordDocument.ConvXmlDoc, wordDocument.FileNameManager.WorkB2TextFileName);

					// wrExecutor is non-null whenever WordRep is true, and && stops evaluation
					// before wrExecutor is touched when WordRep is false.
					if (_generalSetting.WordRep && wrExecutor.Installed && wrExecutor.Version >= 5.1f)
					{
						wrExecutor.WorkDirectory = wordDocument.FileNameManager.WorkDirectory;
						wrExecutor.CreateConfigFile(wordDocument.FileNameManager.WorkB2TextFileName, wordDocument.FileNameManager.WorkB2TextFileName);
						wrExecutor.Execute();
					}

					//脚注マスター文書の脚注XMLドキュメント
					if (!this._functionSetting.FootNoteCommand)
					{
						// Footnote text is produced only when footnotes are not commands, separate
						// footnote import is on, and CreateAnotherXmlDocument actually built a
						// footnote document.
						if (this._functionSetting.ImpFootNoteAnother && wordDocument.FootNoteXmlDoc != null)
						{
							this.SaveB2Text(wordDocument, wordDocument.FootNoteXmlDoc, wordDocument.FileNameManager.WorkB2FootNoteTextFileName);

							if (_generalSetting.WordRep && wrExecutor.Installed && wrExecutor.Version >= 5.1f)
							{
								wrExecutor.CreateConfigFile(wordDocument.FileNameManager.WorkB2FootNoteTextFileName, wordDocument.FileNameManager.WorkB2FootNoteTextFileName);
								wrExecutor.Execute();
							}
						}
					}
					
					//取出し文書のリストXMLドキュメント
					if (this._listSetting.ImpListAnother)
					{
						if (wordDocument.ListXmlDoc != null)
						{
							this.SaveB2Text(wordDocument, wordDocument.ListXmlDoc, wordDocument.FileNameManager.WorkB2ListTextFileName);
							
							if (_generalSetting.WordRep && wrExecutor.Installed && wrExecutor.Version >= 5.1f)
							{
								wrExecutor.CreateConfigFile(wordDocument.FileNameManager.WorkB2ListTextFileName, wordDocument.FileNameManager.WorkB2ListTextFileName);
								wrExecutor.Execute();
							}
						}
					}
				}

                // Mode 0 imports into MC-B2 documents through the instance SetB2DocInfo started;
                // in this mode that instance always exists. Mode 1 only copies or merges the text
                // and style files. Any other mode value does neither.
                if (this._setting.ConvertMode == 0)
                {
                    if (EnvironmentSetting.Instance.IsOutputLog)
                        ProcessLog.Out("MC-B2インポート 開始");

                    this._B2App.Proceeding += this.RecieveProceedingEvent; // 処理の進捗状況のイベントハンドラを登録する。
                    this._B2App.Setting = this._setting;
                    this._B2App.WordDocs = this._wordDocs;
                    this._B2App.ImportWordDocs(); // MC-B2テキスト・スタイルをMC-B2文書にインポートする。

                    if (EnvironmentSetting.Instance.IsOutputLog)
                        ProcessLog.Out("MC-B2インポート 終了");
                }
                else if (this._setting.ConvertMode == 1)
                {
                    this.CopyB2TextAndStyle(); // MC-B2テキストとスタイルを1つにまとめる。
                }

				// The working B2 instance is shut down here. OpenConvertedB2Doc may then start a
				// fresh visible one to show the results.
				if (this._B2App != null)
				{
					this._B2App.CloseAll();
					this._B2App.QuitB2();
				}

                // The output list is written after CopyB2TextAndStyle, because merging redirects
                // each document's output file names.
                if (!String.IsNullOrEmpty(this._outListFilePath))
                    this.WriteOutListFile(); // 出力したファイルのリストを出力リストファイルに出力する。

				this.OpenConvertedB2Doc();
			}
			catch
			{
				// _B2App can still be null here if the failure happened before SetB2DocInfo
				// started MC-B2, or in a mode other than 0 when no root document was given.
				if (this._B2App != null)
				{
					this._B2App.CloseAll();
					this._B2App.QuitB2();
				}

				throw;
			}
		}

		#region "数式 MathML(OMML)→B2"
		//--------------------------------------------------------------------------------
		// 関数：ConvertOMathToB2MathStr
		//--------------------------------------------------------------------------------
		/// <summary>
		/// WordプロセッシングMLファイルに含まれる数式ビルダの数式をB2数式文字列に変換し_oMathListに追加します。
		/// </summary>
		/// <param name="wordDoc">Word文書情報</param>
		private void ConvertOMathToB2MathStr(WordDocInfo wordDoc)
		{
			if (!this._setting.OptionSetting.FunctionSetting.WordMath)
				return;

			// The list is cleared for each document. After this call _oMathList holds only this
			// document's equations, in document order, and ProcessXml passes that list on.
			this._oMathList.Clear();

			XmlDocument omlDoc = new XmlDocument();
			// With a null resolver, loading the WordprocessingML file does not fetch external DTDs
			// or entities.
			omlDoc.XmlResolver = null;
			omlDoc.Load(wordDoc.FileNameManager.WorkWordMLFileName);
			XmlNamespaceManager nsManager = new XmlNamespaceManager(omlDoc.NameTable);
			nsManager.AddNamespace("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			nsManager.AddNamespace("m", "http://schemas.openxmlformats.org/officeDocument/2006/math");
			nsManager.AddNamespace("mml", "http://www.w3.org/1998/Math/MathML");

			//OMMLをMathMLに変換
			XmlNodeList oMathNodeList = omlDoc.SelectNodes("//m:*[not(ancestor::m:*)]", nsManager);
			XslCompiledTransform mmlTransformer = null;
			int mathKind = 0;
			// The embedded stylesheet is loaded only when at least one equation exists. mathKind
			// becomes 1 for the two regular OpenType kinds and stays 0 for every other kind.
			if (oMathNodeList.Count > 0)
			{
				mmlTransformer = new XslCompiledTransform();
				Assembly myAsm = Assembly.GetExecutingAssembly();
				StreamReader xslSr = new StreamReader(myAsm.GetManifestResourceStream("CaldaRa.Resources.OMML2MML.XSL"), Encoding.Unicode);
				XmlTextReader xslXr = new XmlTextReader(xslSr.BaseStream);

				mmlTransformer.Load(xslXr);
				xslSr.Close();
				switch (this._setting.OptionSetting.FunctionSetting.MathKind)
				{
					case B2MathKind.OpenTypeRegular:
					case B2MathKind.OpenTypeGRegular:
						mathKind = 1;
						break;
				}
			}

			foreach (XmlNode node in oMathNodeList)
			{
				XmlDocument mmlDoc = new XmlDocument();
				XmlDeclaration xmlDecl = mmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
				mmlDoc.AppendChild(xmlDecl);

				// Each equation is wrapped in its own w:document root that declares the w and m
				// namespaces, so the stylesheet receives a complete standalone document.
				XmlElement rootNode = mmlDoc.CreateElement("w:document");
				XmlAttribute attr = mmlDoc.CreateAttribute("xmlns:w");
				attr.Value = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
				rootNode.Attributes.Append(attr);
				attr = mmlDoc.CreateAttribute("xmlns:m");
				attr.Value = "http://schemas.openxmlformats.org/officeDocument/2006/math";
				rootNode.Attributes.Append(attr);
				rootNode.AppendChild(mmlDoc.ImportNode(node, true));
				mmlDoc.AppendChild(rootNode);

				MemoryStream ms = new MemoryStream();
				mmlDoc.Save(ms);
				ms.Seek(0, SeekOrigin.Begin);
				XmlTextReader xr = new XmlTextReader(ms);

				MemoryStream mmlMs = new MemoryStream();
				StreamWriter sw = new StreamWriter(mmlMs, Encoding.Unicode);
				mmlTransformer.Transform(xr, null, sw);
				xr.Close();

				byte[] bMathMLs = mmlMs.ToArray();
				// A StreamWriter using Encoding.Unicode writes a byte order mark first.
				// Substring(1) drops that U+FEFF character so that LoadXml accepts the string.
				string mathStr = Encoding.Unicode.GetString(bMathMLs).Substring(1);
				
				XmlDocument doc = new XmlDocument();
                doc.LoadXml(mathStr);

				try
				{
					XmlElement rootElement = doc.DocumentElement;
					// If the transformed root has no child elements, the equation is empty and is
					// skipped, and nothing is added to _oMathList.
					if (rootElement.SelectNodes("./*").Count == 0)
						continue; //数式がない場合はスキップ
					
					// If restructuring changed the document, the reshaped MathML replaces mathStr.
					// Any exception during restructuring is swallowed, and the untouched
					// transformer output is used instead.
					bool changeStruc = this.ChangeMathMLIndexStructure(doc, nsManager);
					if (changeStruc)
						mathStr = doc.OuterXml;
				}
				catch { }

                Int32 lnTextOnlyCharNum = 0;
				String argB2MathStr = null;
				String argB2MathText = null;
                // GetB2MathStr returns both a B2 math string and B2 math text. Only the text is
                // kept: it goes through letterform conversion and, for OpenTypeGRegular, the
                // group-enclosure conversion as well.
                OMathMathMLConv.GetB2MathStr(mathStr, null, mathKind, out lnTextOnlyCharNum, out argB2MathStr, out argB2MathText);

				argB2MathText = ConvertB2MathLetterform(argB2MathText);

				if (this._setting.OptionSetting.FunctionSetting.MathKind == B2MathKind.OpenTypeGRegular)
					argB2MathText = ConvertB2GMath(argB2MathText);
					
				_oMathList.Add(argB2MathText);
			}
		}

		//--------------------------------------------------------------------------------
		// 関数：ConvertB2GMath
		//--------------------------------------------------------------------------------
		/// <summary>
		/// B2の数式文字列を、Gam（グループ囲み数式）用に変換して返します。
		/// </summary>
		/// <param name="B2MathStr">B2の数式文字列</param>
		private string ConvertB2GMath(string B2MathStr)
		{
			// Delegates to the shared XML processor, so the group conversion follows the same
			// rules used elsewhere in XML processing.
			return this._wordXmlProcessor.ConvertB2GMath(B2MathStr);
		}

		//--------------------------------------------------------------------------------
		// 関数：ChangeMathMLIndexStructure
		//--------------------------------------------------------------------------------
		private bool ChangeMathMLIndexStructure(XmlDocument pDoc, XmlNamespaceManager nsManager)
		{
			// Returns true when at least one msup or msub chain was reshaped, and the caller then
			// re-serialises the document. Matching uses node.Name, which includes the mml prefix,
			// so the XPath expressions here depend on nsManager binding mml to the MathML
			// namespace.
			bool retVal = false;
			// The node list is taken before any changes are made. Nodes that an earlier pass has
			// already detached are skipped by the null-parent test.
			XmlNodeList lstNodeSupSub = pDoc.SelectNodes("//*[self::mml:msup or self::mml:msub]", nsManager);

			foreach (XmlNode node in lstNodeSupSub)
			{
				//場合分け
				//html>body>math>mml:msubsup or msup [or mml:msub] 

				//親が数式以外の時はスルー
				if (node.ParentNode == null)
					continue;

				String strMatch = node.Name;

				// Only elements whose first child, or first grandchild, has the same name are
				// reshaped, meaning a script nested inside the base. All other elements keep their
				// structure.
				if (node.FirstChild.Name == strMatch || node.FirstChild.Name == "mml::mrow" || node.FirstChild.FirstChild.Name == strMatch)
				{
					//最適配置
					//最左のmsupsubを定める

					//最適配置後の格納位置
					XmlNode afterOptimizeParentNode = null;
					//最適配置後の添字Node
					XmlNode treatedIndexNode = null;
					//最適配置後の格納位置
					XmlNode afterOptimizeIndexNode = null;
					//最適配置後の格納位置
					XmlNode existMrow = null;
			
					// This finds the innermost same-named descendant, the one that has no
					// same-named descendant of its own. The loop below walks outward one level per
					// pass, starting from it.
					XmlNode parentMostLeftNode = node.SelectSingleNode(".//" + strMatch + "[not(descendant::" + strMatch + ")]", nsManager);

					//最適配置されていないときのみ以下の処理
					if (parentMostLeftNode != null)
						retVal = true;
	
					bool isFirst = true;
					//最左のmsupsubまで繰り上げて、添字処理終了まで繰り下げを繰り返す
					while (parentMostLeftNode != null)
					{
						// On the first pass, a clone of the innermost element is inserted before
						// node and becomes the rebuilt structure. Every later pass works on that
						// clone instead of the original.
						if (isFirst)
						{
							//最初の処理
							afterOptimizeParentNode = node.ParentNode.InsertBefore(parentMostLeftNode.CloneNode(true), node);
							isFirst = false;
						}
						else
						{
							//左側に入る内容です
							treatedIndexNode = afterOptimizeParentNode.SelectSingleNode("./mml:mrow[last()]", nsManager);

							// On later passes, the last mrow of the rebuilt element is moved to
							// the front of the next match. When that match has more than one
							// child, the nearest same-named ancestor is used instead. A wrapped
							// copy is then appended to the rebuilt element, and processing
							// continues from the innermost match inside that copy.
							XmlNode mmlMrow  = pDoc.CreateNode(XmlNodeType.Element, "mml:mrow", "http://www.w3.org/1998/Math/MathML");
							//移動するノードのマスター
							if (parentMostLeftNode.ChildNodes.Count > 1)
							{
								//同階層のsupsubをまとめている場合
								parentMostLeftNode = parentMostLeftNode.SelectSingleNode("ancestor::" + strMatch + "[1]", nsManager);
								
								parentMostLeftNode.InsertBefore(treatedIndexNode.CloneNode(true), parentMostLeftNode.FirstChild);
								
							}
							else
							{
								parentMostLeftNode.InsertBefore(treatedIndexNode.CloneNode(true), parentMostLeftNode.FirstChild);
							}
							//親要素のmrowは削除
							treatedIndexNode.ParentNode.RemoveChild(treatedIndexNode);
							//コピーされた内容を含めたmrowを作る
							//MathMLのmrowはmmlをネームスペースにしたときのもの！
							mmlMrow.AppendChild(parentMostLeftNode.CloneNode(true));
							//さらに親ノードに挿入する
							existMrow = afterOptimizeParentNode.AppendChild(mmlMrow);
							afterOptimizeParentNode = existMrow.SelectSingleNode(".//" + strMatch + "[not(descendant::" + strMatch + ")]", nsManager);
						}

						// The processed element is removed from node, together with any mrow
						// wrapping it. The next search then finds the next element outward, and
						// the loop ends once node holds no more matches.
						if (parentMostLeftNode.ParentNode.Name == "mml:mrow")
						{
							//親と一緒に消す
							parentMostLeftNode.ParentNode.ParentNode.RemoveChild(parentMostLeftNode.ParentNode);
							
						}
						else
						{
							//指定ノードを消す
							parentMostLeftNode.ParentNode.RemoveChild(parentMostLeftNode);
						}

						//次の最左を定める
						parentMostLeftNode = node.SelectSingleNode(".//" + strMatch + "[not(descendant::" + strMatch + ")]", nsManager);
					}

					//出力：親要素をinsertBefore
					//右側に入る内容です
					afterOptimizeIndexNode = afterOptimizeParentNode.SelectSingleNode("./mml:mrow[last()]", nsManager);
					
					node.InsertBefore(afterOptimizeIndexNode.CloneNode(true), node.FirstChild);
					//親要素のmrowは削除
					afterOptimizeIndexNode.ParentNode.RemoveChild(afterOptimizeIndexNode);
					XmlNode existMmlMrow2  = pDoc.CreateNode(XmlNodeType.Element, "mml:mrow", "http://www.w3.org/1998/Math/MathML");
					existMmlMrow2.AppendChild(node.CloneNode(true));

					afterOptimizeParentNode.AppendChild(existMmlMrow2);

					//元ネタを削除	
					node.ParentNode.RemoveChild(node);
				}
			}
			return retVal;
		}

		//--------------------------------------------------------------------------------
		// 関数：ConvertB2MathLetterform
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 文字定義して変換します。
		/// </summary>
		/// <param name="B2MathStr">B2式として記述した数式マクロの内容</param>
		private string ConvertB2MathLetterform(string B2MathStr)
		{
			// The italic pass runs when any of the K, P, X or Y letterforms is not Latin, or the
			// integral is not Bold. It applies a light or regular italic table chosen by math
			// kind, which other kinds skip, and then applies the bold italic table in every case.
			if ((this._mathTextProcessor.LetterformK != B2MathAlphabetType.Latin)
				|| (this._mathTextProcessor.LetterformP != B2MathAlphabetType.Latin)
				|| (this._mathTextProcessor.LetterformX != B2MathAlphabetType.Latin)
				|| (this._mathTextProcessor.LetterformY != B2MathAlphabetType.Latin)
				|| (this._mathTextProcessor.LetterformIntegral != B2MathIntegralType.Bold))
			{
				if (this._setting.OptionSetting.FunctionSetting.MathKind == B2MathKind.OpenTypeLight)
				{
					B2MathStr = this._mathTextProcessor.Convert(B2MathStr, B2MathCodeType.LightItalic);
				}
				else if ((this._setting.OptionSetting.FunctionSetting.MathKind == B2MathKind.OpenTypeRegular)
					|| (this._setting.OptionSetting.FunctionSetting.MathKind == B2MathKind.OpenTypeGRegular))
				{
					B2MathStr = this._mathTextProcessor.Convert(B2MathStr, B2MathCodeType.RegularItalic);
				}
				B2MathStr = this._mathTextProcessor.Convert(B2MathStr, B2MathCodeType.BoldItalic);
			}
			// A sigma letterform other than Normal adds a roman pass of matching weight. Math
			// kinds other than the light and regular OpenType ones get no roman pass.
			if (this._mathTextProcessor.LetterformSigma != B2MathSigmaType.Normal)
			{
				if (this._setting.OptionSetting.FunctionSetting.MathKind == B2MathKind.OpenTypeLight)
				{
					B2MathStr = this._mathTextProcessor.Convert(B2MathStr, B2MathCodeType.LightRoman);
				}
				else if ((this._setting.OptionSetting.FunctionSetting.MathKind == B2MathKind.OpenTypeRegular)
					|| (this._setting.OptionSetting.FunctionSetting.MathKind == B2MathKind.OpenTypeGRegular))
				{
					B2MathStr = this._mathTextProcessor.Convert(B2MathStr, B2MathCodeType.RegularRoman);
				}
			}
			return B2MathStr;
		}
		#endregion

		//--------------------------------------------------------------------------------
		// 関数：WriteOutListFile
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 出力したファイルのリストを出力リストファイルに書き込みます。
		/// </summary>
		private void WriteOutListFile()
		{
			StreamWriter sw = null;

			try
			{
				// The list file is overwritten in UTF-16 on each run. Paths are de-duplicated
				// because combined output points several documents at the same file. For example,
				// two combined documents in mode 0 produce one document path, not two.
				sw = new StreamWriter(this._outListFilePath, false, Encoding.Unicode);

				// 重複チェック用
				List<string> fileNames = new List<string>();

				// リストにファイル名を追加
				foreach (WordDocInfo wordDoc in this._wordDocs)
				{
					// Mode 0 lists MC-B2 document files, plus the footnote and list documents when
					// those options are on. Mode 1 lists the text and style files. Any other mode
					// adds nothing to the list.
					if (this._setting.ConvertMode == 0)
					{
						if (!fileNames.Contains(wordDoc.FileNameManager.OutB2DocFileName))
						{
							fileNames.Add(wordDoc.FileNameManager.OutB2DocFileName);
						}

						if (!this._functionSetting.FootNoteCommand)
						{
							if (this._functionSetting.ImpFootNoteAnother)
							{
								if (!fileNames.Contains(wordDoc.FileNameManager.OutB2FootNoteDocFileName))
								{
									fileNames.Add(wordDoc.FileNameManager.OutB2FootNoteDocFileName);
								}
							}
						}

						if (this._listSetting.ImpListAnother)
						{
							if (!fileNames.Contains(wordDoc.FileNameManager.OutB2ListDocFileName))
							{
								fileNames.Add(wordDoc.FileNameManager.OutB2ListDocFileName);
							}
						}
					}
					else if (this._setting.ConvertMode == 1)
					{
						if (!fileNames.Contains(wordDoc.FileNameManager.OutB2TextFileName))
						{
							fileNames.Add(wordDoc.FileNameManager.OutB2TextFileName);
						}

						if (!fileNames.Contains(wordDoc.FileNameManager.OutB2StyleFileName))
						{
							fileNames.Add(wordDoc.FileNameManager.OutB2StyleFileName);
						}
					}
				}

				// リストに記録されたファイル名を出力リストファイルに出力
				fileNames.ForEach(fileName => sw.WriteLine(fileName));
			}
			catch (System.Exception ex)
			{
				// A failure is logged but not rethrown, so a problem with the list file does not
				// fail a conversion whose output is already written.
				ProcessLog.Out("出力リストファイルの出力に失敗しました。[" + ex.Message + "]");
			}
			finally
			{
				if (sw != null)
				{
					sw.Flush();
					sw.Close();
				}
			}
		}
	
		//--------------------------------------------------------------------------------
		// 関数：ConvertHtmlToXmlAll
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 全てのWord文書のHTMLファイルをXMLドキュメントに変換します。
		/// </summary>
		private void ConvertHtmlToXmlAll()
		{
			try
			{
				if (EnvironmentSetting.Instance.IsOutputLog)
					ProcessLog.Out("XML 変換処理 開始");

				// On the first run, _oneLength still holds its initial 1000, so each document
				// spans 1000 units. The WordToXMLConverter progress handler interpolates within
				// that span.
				this._targetCount = this._oneLength * this._wordDocs.Count;
				this._currentValue = 0;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, 0, "XML 変換中..."));
				
				foreach (WordDocInfo wordDoc in this._wordDocs)
				{
					wordDoc.ConvXmlDoc = this.ConvertHtmlToXml(wordDoc);
				}

				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._targetCount, "XML 変換終了"));
				if (EnvironmentSetting.Instance.IsOutputLog)
					ProcessLog.Out("XML 変換処理 終了");
			}
			catch
			{
				throw;
			}
		}

		//--------------------------------------------------------------------------------
		// 関数：ConvertHtmlToXml
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Word文書のHTMLファイルをXMLドキュメントに変換して返します。
		/// </summary>
		/// <param name="wordDoc">Word文書の情報</param>
		private XmlDocument ConvertHtmlToXml(WordDocInfo wordDoc)
		{
			try
			{
				string documentPath = Path.GetDirectoryName(wordDoc.FileNameManager.WorkWordHtmlFileName);
				// Before GetXmlDocument runs, the converter is set up to forward its progress and
				// to keep its result in memory.
				WordToXMLConverter wordConverter = new WordToXMLConverter(wordDoc.FileNameManager.WorkWordHtmlFileName);

				this.SetConvertToXmlProperty(wordConverter);

				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "XML 変換中... [" + Path.GetFileName(wordDoc.WordFileName) + "]"));

				XmlDocument retDoc = wordConverter.GetXmlDocument();

				// A null result counts as a failure. It and any other exception are logged with
				// the underlying message, then replaced by an exception that names only the file.
				if (retDoc == null)
				{
					string strMessage = "Word文書 [" + wordDoc.WordFileName + "] の XML変換に失敗しました。戻り値がありません。";
					throw new Exception(strMessage);
				}

				// The per-document span is added only after a successful conversion, so the next
				// document's sub-progress starts from the right base.
				this._currentValue += this._oneLength;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "XML 変換終了 [" + Path.GetFileName(wordDoc.WordFileName) + "]"));

				return retDoc;
			}
			catch (Exception ex)
			{
				ProcessLog.Out("Word文書 [" + Path.GetFileName(wordDoc.WordFileName)
					+ "] の XML変換に失敗しました。[" + ex.Message + "]");

				throw new Exception("Word文書 [" + Path.GetFileName(wordDoc.WordFileName)
					+ "] の XML変換に失敗しました。\r\n"
					+ "Word文書に変換できない内容が含まれているか、破損している可能性があります。");
			}
		}

		//--------------------------------------------------------------------------------
		// 関数：OpenConvertedB2Doc
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 変換したMC-B2文書を開きます。
		/// </summary>
		private void OpenConvertedB2Doc()
		{
			if (this._setting.ConvertMode != 0 || !this._setting.OpenB2After)
				return; // MC-B2テキストに変換していない、または、MC-B2文書を開く設定になっていない場合は終了する。

			// B2起動
			this._B2App = new B2Application();
			// Starts a new MC-B2 instance with both flags true, unlike the start in SetB2DocInfo,
			// which passes false for both. Each distinct output document is opened once, since
			// combined documents share one path.
			this._B2App.StartB2(true, true);

			// ファイル名を重複なくリストに収納
			List<string> nonDouble = new List<string>();

			foreach (WordDocInfo wordDoc in this._wordDocs)
			{
				if (!nonDouble.Contains(wordDoc.FileNameManager.OutB2DocFileName))
				{
					nonDouble.Add(wordDoc.FileNameManager.OutB2DocFileName);
				}
			}
			// MC-B2ファイルを開く
			nonDouble.ForEach(fileName => { this._B2App.Open(fileName); });
		}

		//--------------------------------------------------------------------------------
		// 関数：CopyB2TextAndStyle
		//--------------------------------------------------------------------------------
		/// <summary>
		/// MC-B2テキストとスタイルを1つにまとめます。
		/// </summary>
		private void CopyB2TextAndStyle()
		{
			try
			{
				if (this._setting.ConvertMode != 1)
					return;

				string outText = "";
				string outStyleFileName = "";
				string resultText = "";
				string resultStyle = "";

				// 関係するファイルから取り出し
				foreach (WordDocInfo wordDoc in this._wordDocs)
				{
					// テキスト
					if (File.Exists(wordDoc.FileNameManager.WorkB2TextFileName))
					{
						// Existing output is deleted first, because File.Copy without the
						// overwrite flag throws when the target already exists.
						if (File.Exists(wordDoc.FileNameManager.OutB2TextFileName))
						{
							File.Delete(wordDoc.FileNameManager.OutB2TextFileName);
						}

						if (!this._isCombineFiles)
						{
							File.Copy(wordDoc.FileNameManager.WorkB2TextFileName, wordDoc.FileNameManager.OutB2TextFileName);
							outText = wordDoc.FileNameManager.OutB2TextFileName;
						}
						else
						{
							// In combined mode, the first work text found fixes the output path
							// and starts the buffer. Each later text is appended, with a CRLF
							// inserted only when the buffer does not already end in one. For texts
							// "a" and "b" the result is "a\r\nb".
							using (StreamReader sr = new StreamReader(wordDoc.FileNameManager.WorkB2TextFileName, Encoding.Unicode))
							{
								if (String.IsNullOrEmpty(outText))
								{
									resultText = sr.ReadToEnd();
									outText = wordDoc.FileNameManager.OutB2TextFileName;
								}
								else
								{
									string temp = sr.ReadToEnd();
									if (!resultText.EndsWith("\r\n"))
										resultText += "\r\n";
									resultText += temp;
								}
							}
						}
					}

					// スタイル
					if (File.Exists(wordDoc.FileNameManager.WorkB2StyleFileName))
					{
						if (File.Exists(wordDoc.FileNameManager.OutB2StyleFileName))
						{
							File.Delete(wordDoc.FileNameManager.OutB2StyleFileName);
						}

						if (!this._isCombineFiles)
						{
							File.Copy(wordDoc.FileNameManager.WorkB2StyleFileName, wordDoc.FileNameManager.OutB2StyleFileName);
							outStyleFileName = wordDoc.FileNameManager.OutB2StyleFileName;
						}
						else
						{
							// Style files are gathered the same way as texts, so the merged style
							// ends up at the first document's style output path.
							using (StreamReader sr = new StreamReader(wordDoc.FileNameManager.WorkB2StyleFileName, Encoding.Unicode))
							{
								if (String.IsNullOrEmpty(outStyleFileName))
								{
									resultStyle = sr.ReadToEnd();
									outStyleFileName = wordDoc.FileNameManager.OutB2StyleFileName;
								}
								else
								{
									string temp = sr.ReadToEnd();
									if (!resultStyle.EndsWith("\r\n"))
										resultStyle += "\r\n";
									resultStyle += temp;
								}
							}
						}
					}
				}

				// 出力
				if (this._isCombineFiles)
				{
					// テキスト
					if (string.IsNullOrEmpty(outText))
						outText = this._wordDocs[0].FileNameManager.OutB2TextFileName;
					// If no work text existed at all, the first document's output name is used, so
					// an empty file is still written there.
					using (StreamWriter sw = new StreamWriter(outText, false, Encoding.Unicode))
					{
						sw.Write(resultText);
					}

					// スタイル
					if (string.IsNullOrEmpty(outStyleFileName))
						outStyleFileName = this._wordDocs[0].FileNameManager.OutB2StyleFileName;
					// Definitions are sorted only when several documents were merged; a single
					// style file keeps its original order.
					if (this._wordDocs.Count > 1)
					{
						resultStyle = SortStyleDefinition(resultStyle);
					}
					using (StreamWriter sw = new StreamWriter(outStyleFileName, false, Encoding.Unicode))
					{
						sw.Write(resultStyle);
					}

					// 出力リストに載せるファイル名を、まとめた出力先にそろえる
					foreach (WordDocInfo wordDoc in this._wordDocs)
					{
						// Every document now names the merged files, and WriteOutListFile
						// therefore lists each merged file once.
						wordDoc.FileNameManager.OutB2TextFileName = outText;
						wordDoc.FileNameManager.OutB2StyleFileName = outStyleFileName;
					}
				}
			}
			catch (Exception ex)
			{
				// Any I/O failure while copying or merging is rethrown as a B2Exception that keeps
				// the original message at the end.
				throw new B2.B2Exception("MC-B2テキストとスタイルの出力に失敗しました。\r\n"
					+ "フォルダまたは、ファイルにアクセス権がない可能性があります。\r\n"
					+ "ファイルが既に存在し、「読み取り専用」属性になっている場合は解除してください。"
					+ "\r\n\r\n[" + ex.Message + "]");
			}
		}

		//--------------------------------------------------------------------------------
		// 関数：SortStyleDefinition
		//--------------------------------------------------------------------------------
		/// <summary>
		///	マクロ定義、スタイル定義の配置順を並び替える。
		/// </summary>
		/// <param name="styleText">スタイルテキスト</param>
		/// <returns>並び替え後スタイルテキスト</returns>
		private string SortStyleDefinition(string styleText)
		{
			if (String.IsNullOrEmpty(styleText))
			{
				return styleText;
			}

			string retStyleText = "";
			// Definitions are expected to end with "}" followed by CRLF. For "A{1}\r\nMACRO
			// m(){2}\r\nSTYLE s{3}\r\n" the pieces are "A{1", "MACRO m(){2", "STYLE s{3" and a
			// final empty piece. The output puts A first, then STYLE s, then MACRO m, each with
			// its delimiter restored.
			string[] sps = Regex.Split(styleText, "}\r\n");
			List<string> steList = new List<string>();
			List<string> mcrList = new List<string>();

			// The final piece is not copied. It is empty when the text ends with the delimiter.
			for (int i = 0; i < sps.Length - 1; i++)
			{
				if (sps[i].StartsWith("STYLE "))
					steList.Add(sps[i]);
				else if (sps[i].StartsWith("MACRO "))
					mcrList.Add(sps[i]);
				else
					retStyleText += sps[i] + "}\r\n";
			}

			foreach (string ste in steList)
				retStyleText += ste + "}\r\n";

			foreach (string mcr in mcrList)
				retStyleText += mcr + "}\r\n";

			return retStyleText;
		}

		//--------------------------------------------------------------------------------
		// 関数：ConvertFootNoteCommand
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 脚注をコマンド生成する設定になっている場合は脚注をコマンドに変換する処理を行います。
		/// </summary>
		private void ConvertFootNoteCommand()
		{
			if (!this._setting.OptionSetting.FunctionSetting.FootNoteCommand)
				return;

			foreach (WordDocInfo wordDoc in this._wordDocs)
			{
				// Works in place on each ConvXmlDoc, before CreateAnotherXmlDocument reads those
				// documents.
				this._wordXmlProcessor.ConvertFootNoteCommand(wordDoc.ConvXmlDoc);
            }
        }

		//--------------------------------------------------------------------------------
		// 関数：CreateAnotherXmlDocument
		//--------------------------------------------------------------------------------
		/// <summary>
		///  脚注マスター文書のXMLドキュメント、取出し文書のリストXMLドキュメントを作成します。
		/// </summary>
		private void CreateAnotherXmlDocument()
		{
			// Separate footnote and list documents are built only in mode 0. A null result means
			// the document has none, so its Exists flag is not set and CopyB2Document does not
			// copy a template for it.
			if (this._setting.ConvertMode != 0)
				return;

			foreach (WordDocInfo wordDoc in this._wordDocs)
			{
				if (!this._functionSetting.FootNoteCommand)
				{
					if (this._functionSetting.ImpFootNoteAnother)
					{
						wordDoc.FootNoteXmlDoc = this._wordXmlProcessor.CreateFootNoteXmlDocument(wordDoc.ConvXmlDoc, wordDoc.WordFileName);
						if (wordDoc.FootNoteXmlDoc != null)
							wordDoc.ExistsFootNote = true;
					}
				}

				if (this._listSetting.ImpListAnother)
				{
					wordDoc.ListXmlDoc = this._wordXmlProcessor.CreateListXmlDocument(wordDoc.ConvXmlDoc, wordDoc.WordFileName);
					if (wordDoc.ListXmlDoc != null)
						wordDoc.ExistsList = true;
				}
			}
		}

		//--------------------------------------------------------------------------------
		// 関数：SetB2DocInfo
		//--------------------------------------------------------------------------------
		/// <summary>
		/// MC-B2マスター文書の情報を取得し、各WordDocInfoに設定します。
		/// </summary>
		private void SetB2DocInfo()
		{
			if (EnvironmentSetting.Instance.IsOutputLog)
				ProcessLog.Out("MC-B2マスター文書の情報取得 開始");

			// Progress here is 10 units, plus 2 each for the list and footnote document reads. The
			// steps are 8 after closing open documents, 2 after the master, and 2 for each
			// optional read. With both options on, the bar runs to 14.
			this._targetCount = 10;

			if (this._listSetting.ImpListAnother)
				this._targetCount += 2; // ファイルオープン時間よりB2ドキュメント取出し時間を調整
			if (!this._functionSetting.FootNoteCommand)
			{
				if (this._functionSetting.ImpFootNoteAnother)
					this._targetCount += 2; // ファイルオープン時間より脚注B2文書取出し時間を調整
			}

			this._currentValue = 0;
			this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "MC-B2 マスター文書の情報取得中..."));

			if (this._setting.ConvertMode != 0 && String.IsNullOrEmpty(_setting.RootB2Doc))
				// MC-B2テキストにコマンドを変換せず、かつ、MC-B2ルート文書が指定されていない場合は終了する。
				return;

			try
			{
				this._B2App = new B2Application(); // 新しいアプリケーションを作る
				// StartB2(false, false) is the start used for reading documents. Any failure here
				// is reported as an installation problem, whatever the underlying cause.
				this._B2App.StartB2(false, false);
			}
			catch
			{
				throw new Exception("MC-B2の起動に失敗しました。\r\n"
					+ "MC-B2が正しくインストールされているか確認してください。");
			}

			try
			{
				this._B2App.CloseAll(); // 開いたままの状態のドキュメントを閉じる

				this._currentValue += 8;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "MC-B2 マスター文書の情報取得中..."));

				// Any exception in this block is replaced by a single message about version
				// mismatch or file damage, and the original exception is not kept.
				this._masterB2Doc = this.GetB2DocInfo(this._setting.RootB2Doc);

				if (this._masterB2Doc.ColorNames != null)
				{
					// In combined mode a single HtmlColorConverter is shared, so colour names
					// created for one document are visible to the next. Otherwise each document
					// gets its own converter. In both cases the converter starts from the master's
					// existing colour names.
					if (this._isCombineFiles)
					{
						// マスター文書に登録された色名を新規につくられる色名と重複しないように収集する
						HtmlColorConverter htmlColorConverter;
						htmlColorConverter = new HtmlColorConverter();
						htmlColorConverter.ExistingColorList = this._masterB2Doc.ColorNames;
						foreach (WordDocInfo wordDoc in this._wordDocs)
							wordDoc.ColorConverter = htmlColorConverter;
					}
					else
					{
						HtmlColorConverter htmlColorConverter;
						foreach (WordDocInfo wordDoc in this._wordDocs)
						{
							htmlColorConverter = new HtmlColorConverter();
							htmlColorConverter.ExistingColorList = this._masterB2Doc.ColorNames;
							wordDoc.ColorConverter = htmlColorConverter;
						}
					}
				}
				
				this._currentValue += 2;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "MC-B2 マスター文書の情報取得中..."));
				
				if (this._listSetting.ImpListAnother)
				{
					// The list and footnote documents are read only when their files exist.
					// Otherwise _listB2Doc or _footNoteB2Doc stays null, while the progress step
					// is still counted.
					if (File.Exists(this._listSetting.ListB2Doc))
						this._listB2Doc = this.GetB2DocInfo(this._listSetting.ListB2Doc);
					
					this._currentValue += 2;
					this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "MC-B2 マスター文書の情報取得中..."));
				}

				if (!this._functionSetting.FootNoteCommand)
				{
					if (this._functionSetting.ImpFootNoteAnother)
					{
						if (File.Exists(this._functionSetting.FootNoteB2Doc))
							this._footNoteB2Doc = this.GetB2DocInfo(this._functionSetting.FootNoteB2Doc);
						
						this._currentValue += 2;
						this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "MC-B2 マスター文書の情報取得中..."));
					}
				}

				this.OnProceeding(new ProceedingEventArgs(this._targetCount, 0, "MC-B2 マスター文書の情報取得 終了"));

				if (EnvironmentSetting.Instance.IsOutputLog)
					ProcessLog.Out("MC-B2 マスター文書の情報取得 終了");
			}
			catch
			{
				throw new Exception("MC-B2 マスター文書の情報取得に失敗しました。\r\n"
					+ "MC-B2 マスター文書が作成されたバージョンと B2-auto の実行バージョンが"
					+ "異なるか、\r\nファイルが破損している可能性があります。");
			}
		}

		//--------------------------------------------------------------------------------
		// 関数：GetB2DocInfo
		//--------------------------------------------------------------------------------
		/// <summary>
		/// MC-B2文書の情報を取得し返します。
		/// </summary>
		/// <param name="path">MC-B2文書のパス</param>
		private B2Document GetB2DocInfo(string path)
		{
			B2Document aB2Doc = new B2Document(path);

			try
			{
				// The document is not closed here. CloseAll in Convert closes it later.
				object doc = this._B2App.Open(path);

				aB2Doc.Height = this._B2App.GetPageHeight(doc);
				aB2Doc.Width = this._B2App.GetPageWidth(doc);

				// The named section is activated before the master pages are read.
				if (this._setting.SpecifySection && !String.IsNullOrEmpty(this._setting.SectionName))
				{
					this._B2App.ActivateSection(doc, this._setting.SectionName);
				}

				aB2Doc.ActiveMaster = this._B2App.GetActiveMasterPage(doc);
				aB2Doc.StdMaster = this._B2App.GetStandardMasterPage(doc);

				aB2Doc.ColorNames = this._B2App.GetAllColorInfo(doc);

				Int64 tmpWidth = 0;
				Int64 tmpHeight = 0;
				// Usable width and height are the page size minus the margins. When CompDir is
				// false the axes are swapped, so the page height feeds the width. The width is
				// then split into columns: with 1,000,000 of width, DanVal 50,000 and DanNum 2,
				// (1,000,000 - 50,000) / 2 = 475,000, which becomes 455,000 after the 20000
				// adjustment.
				if (aB2Doc.ActiveMaster.CompDir)
				{
					tmpWidth = aB2Doc.Width.Star - aB2Doc.ActiveMaster.Left - aB2Doc.ActiveMaster.Right;
					tmpHeight = aB2Doc.Height.Star - aB2Doc.ActiveMaster.Top - aB2Doc.ActiveMaster.Bottom;
				}
				else
				{
					tmpWidth = aB2Doc.Height.Star - aB2Doc.ActiveMaster.Top - aB2Doc.ActiveMaster.Bottom;
					tmpHeight = aB2Doc.Width.Star - aB2Doc.ActiveMaster.Left - aB2Doc.ActiveMaster.Right;
				}

				tmpWidth = (tmpWidth - aB2Doc.ActiveMaster.DanVal * (aB2Doc.ActiveMaster.DanNum - 1)) / aB2Doc.ActiveMaster.DanNum;
				tmpWidth -= 20000; // 段組みでの段跨り状態を判定するために段間隙間の半分を幅に足しこんでいる分を削る

				aB2Doc.PrintWidth = new LenSize(tmpWidth, SizeUnit.pt);
				aB2Doc.PrintHeight = new LenSize(tmpHeight, SizeUnit.pt);

				// スタイル名取得
				string styleFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
				this._B2App.ExportStyle(doc, styleFileName);
				this.SetStyleNames(aB2Doc, styleFileName);
				File.Delete(styleFileName);
			}
			catch
			{
				throw;
			}

			return aB2Doc;
		}

		//--------------------------------------------------------------------------------
		// 関数：SetStyleName
		//--------------------------------------------------------------------------------
		/// <summary>
		/// B2スタイル名をMC-B2文書情報に設定します。
		/// </summary>
		/// <param name="docInfo">MC-B2文書の情報</param>
		/// <param name="styleFileName">一時保存先スタイルテキストファイル名</param>
		private void SetStyleNames(B2Document docInfo, string styleFileName)
		{
			StreamReader sr = null;
			List<string> paraStyleNames = new List<string>();
			List<string> charStyleNames = new List<string>();
			List<string> macroNames = new List<string>();

			try
			{
				sr = new StreamReader(styleFileName, Encoding.Unicode);

				string str;
				while ((str = sr.ReadLine()) != null)
				{
					if (0 == str.Length)
						continue;

					// A paragraph-style line starts with one of the listed prefixes and a space.
					// The name is the trimmed text between the first space and the first "{", so
					// "P Body {" yields "Body". STYLE lines go to the character list instead, and
					// MACRO names end at the first "(".
					if (str.StartsWith("P ") || str.StartsWith("CN ") || str.StartsWith("H0 ")
						|| str.StartsWith("H1 ")|| str.StartsWith("H2 ")|| str.StartsWith("H3 ")|| str.StartsWith("TS ")
						|| str.StartsWith("TL ")|| str.StartsWith("TK ")|| str.StartsWith("CM ")|| str.StartsWith("KM ")
						|| str.StartsWith("KE "))
					{
						int spaceIndex = str.IndexOf(' ');
						int braceIndex = str.IndexOf('{');
						String name = str.Substring(spaceIndex + 1, braceIndex - spaceIndex - 1);
						name = name.Trim();
						paraStyleNames.Add(name);
					}

					if (str.StartsWith("STYLE "))
					{
						int spaceIndex = str.IndexOf(' ');
						int braceIndex = str.IndexOf('{');
						String name = str.Substring(spaceIndex + 1, braceIndex - spaceIndex - 1);
						name = name.Trim();
						charStyleNames.Add(name);
					}
					if (str.StartsWith("MACRO "))
					{
						int spaceIndex = str.IndexOf(' ');
						int polarIndex = str.IndexOf('(');
						String name = str.Substring(spaceIndex + 1, polarIndex - spaceIndex - 1);
						name = name.Trim();
						macroNames.Add(name);
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
				}

				// Whatever was collected before a read or parse error is still assigned, because
				// the empty catch swallows the error and finally always runs. A line missing its
				// "{" or "(" throws from Substring, and parsing stops at that line.
				docInfo.ParaStyleNames = paraStyleNames;
				docInfo.CharStyleNames = charStyleNames;
				docInfo.MacroNames = macroNames;
			}
		}

		//--------------------------------------------------------------------------------
		// 関数：CopyB2Document
		//--------------------------------------------------------------------------------
		/// <summary>
		/// MC-B2文書、脚注マスター文書、取り出し文書をコピーします。
		/// </summary>
		private void CopyB2Document()
		{
			if (this._setting.ConvertMode != 0)
				return;

			string newRecentMaster = "";
			string newRecentList = "";
			string newRecentFoot = "";
			bool resultBoolList = false; bool listExist = false;
			bool resultBoolFoot = false; bool footExist = false;

			//各WordDocImfo情報にMC-B2文書情報追加
			foreach (WordDocInfo wordDoc in this._wordDocs)
			{

				//MC-B2文書ファイルのコピー 
				if (this._isCombineFiles)
				{
					// In combined mode, the first document for which RootB2Doc exists receives the
					// copy, and every later document is pointed at that same path. If the root
					// document is missing, newRecentMaster stays empty and each document only has
					// its old output removed.
					if (string.IsNullOrEmpty(newRecentMaster))
					{
						//コピーする文書
						if (File.Exists(wordDoc.FileNameManager.OutB2DocFileName))
							File.Delete(wordDoc.FileNameManager.OutB2DocFileName);

						if (File.Exists(this._setting.RootB2Doc))
						{
							//出力文書
							File.Copy(this._setting.RootB2Doc, wordDoc.FileNameManager.OutB2DocFileName);
							newRecentMaster = wordDoc.FileNameManager.OutB2DocFileName;
						}
					}
					else
					{
						wordDoc.FileNameManager.OutB2DocFileName = newRecentMaster;
					}
				}
				else
				{
					//個別出力 
					if (File.Exists(wordDoc.FileNameManager.OutB2DocFileName))
						File.Delete(wordDoc.FileNameManager.OutB2DocFileName);

					if (File.Exists(this._setting.RootB2Doc))
					{
						File.Copy(this._setting.RootB2Doc, wordDoc.FileNameManager.OutB2DocFileName);
						newRecentMaster = wordDoc.FileNameManager.OutB2DocFileName;
					}
				}


				//リストオプションＳｔａｒｔ
				if (this._listSetting.ImpListAnother)
				{
					//取出し文書ファイルのコピー
					if (this._isCombineFiles)
					{
						// resultBoolList records, in combined mode only, that some document has
						// lists. listExist records that a list template was actually copied.
						// Footnotes use the same pair of flags.
						if (wordDoc.ExistsList && !resultBoolList) 
							resultBoolList = true;

						if (string.IsNullOrEmpty(newRecentList))
						{
							if (File.Exists(wordDoc.FileNameManager.OutB2ListDocFileName))
								File.Delete(wordDoc.FileNameManager.OutB2ListDocFileName);

							// A document without lists gets no copy and leaves newRecentList
							// empty, so the next document that has lists copies to its own output
							// name.
							if (wordDoc.ExistsList && File.Exists(this._listSetting.ListB2Doc))
							{
								File.Copy(this._listSetting.ListB2Doc, wordDoc.FileNameManager.OutB2ListDocFileName);

								if (string.IsNullOrEmpty(newRecentList))
									listExist = true;

								newRecentList = wordDoc.FileNameManager.OutB2ListDocFileName;
							}
						}
						else
						{
							wordDoc.FileNameManager.OutB2ListDocFileName = newRecentList;
						}
					}
					else
					{
						if (File.Exists(wordDoc.FileNameManager.OutB2ListDocFileName))
							File.Delete(wordDoc.FileNameManager.OutB2ListDocFileName);

						if (wordDoc.ExistsList && File.Exists(this._listSetting.ListB2Doc))
						{
							File.Copy(this._listSetting.ListB2Doc, wordDoc.FileNameManager.OutB2ListDocFileName);
							if (string.IsNullOrEmpty(newRecentList))
								listExist = true;
							newRecentList = wordDoc.FileNameManager.OutB2ListDocFileName;
						}
					}
					//リストオプションＥｎｄ
				}
				
				//脚注オプションＳｔａｒｔ
				if (!this._functionSetting.FootNoteCommand)
				{
					if (this._functionSetting.ImpFootNoteAnother)
					{
						//脚注マスター文書のコピー
						if (this._isCombineFiles)
						{
							if (wordDoc.ExistsFootNote && !resultBoolFoot) 
								resultBoolFoot = true;

							if (string.IsNullOrEmpty(newRecentFoot))
							{
								if (File.Exists(wordDoc.FileNameManager.OutB2FootNoteDocFileName))
									File.Delete(wordDoc.FileNameManager.OutB2FootNoteDocFileName);

								if (wordDoc.ExistsFootNote && File.Exists(this._functionSetting.FootNoteB2Doc))
								{
									File.Copy(this._functionSetting.FootNoteB2Doc, wordDoc.FileNameManager.OutB2FootNoteDocFileName);
									if (string.IsNullOrEmpty(newRecentFoot))
										footExist = true;
									newRecentFoot = wordDoc.FileNameManager.OutB2FootNoteDocFileName;
								}
							}
							else
							{
								wordDoc.FileNameManager.OutB2FootNoteDocFileName = newRecentFoot;
							}

						}
						else
						{
							// In separate mode, every document with footnotes gets its own copy of
							// the footnote master, and documents without footnotes only lose their
							// old output.
							if (File.Exists(wordDoc.FileNameManager.OutB2FootNoteDocFileName))
								File.Delete(wordDoc.FileNameManager.OutB2FootNoteDocFileName);

							if (wordDoc.ExistsFootNote && File.Exists(this._functionSetting.FootNoteB2Doc))
							{
								File.Copy(this._functionSetting.FootNoteB2Doc, wordDoc.FileNameManager.OutB2FootNoteDocFileName);
								if (string.IsNullOrEmpty(newRecentFoot))
									footExist = true;
								newRecentFoot = wordDoc.FileNameManager.OutB2FootNoteDocFileName;
							}
						}
					}
				}
				//脚注オプションＥｎｄ
			}

			//リスト
			if (resultBoolList && !listExist)
			{
				// This fallback applies when some combined document has lists but no template was
				// copied in the loop. The first document's list output is reset, and the template
				// is copied again if that document has lists and the template exists.
				WordDocInfo wordDoc = this._wordDocs[0];
				if (File.Exists(wordDoc.FileNameManager.OutB2ListDocFileName))
				{
					File.Delete(wordDoc.FileNameManager.OutB2ListDocFileName);
				}
				if (wordDoc.ExistsList && File.Exists(this._listSetting.ListB2Doc))
				{
					File.Copy(this._listSetting.ListB2Doc, wordDoc.FileNameManager.OutB2ListDocFileName);

					if (String.IsNullOrEmpty(newRecentList))
						listExist = true;
					newRecentList = wordDoc.FileNameManager.OutB2ListDocFileName;
				}
			}

			//脚注
			if (resultBoolFoot && !footExist)
			{
				// Footnotes use the same fallback, again only for combined mode and always
				// targeting the first document's output name.
				WordDocInfo wordDoc = this._wordDocs[0];
				if (File.Exists(wordDoc.FileNameManager.OutB2FootNoteDocFileName))
				{
					File.Delete(wordDoc.FileNameManager.OutB2FootNoteDocFileName);
				}
				if (wordDoc.ExistsFootNote && File.Exists(this._functionSetting.FootNoteB2Doc))
				{
					File.Copy(this._functionSetting.FootNoteB2Doc, wordDoc.FileNameManager.OutB2FootNoteDocFileName);
					if (string.IsNullOrEmpty(newRecentFoot))
						footExist = true;
					newRecentFoot = wordDoc.FileNameManager.OutB2FootNoteDocFileName;
				}
			}
		}
		
		#region "Wordファイル読み込み・HTML変換"

		//--------------------------------------------------------------------------------
		// 関数：ConvertWordToHtml
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Wordファイルを読み込み、HTML形式のファイルに変換します。
		/// </summary>
		public List<WordDocInfo> ConvertWordToHtml()
		{
			WordToHTML wordConv = null;

			try
			{
				// 変換オブジェクトの作成
				wordConv = new WordToHTML();

				// Versions below 11 are rejected. Version 11 works but cannot convert
				// equation-builder equations, so WordMath is switched off in the shared setting
				// itself, and every later phase sees it as off.
				if (wordConv.Version < 11)
					throw new Exception("ご使用のWordのバージョンには対応しておりません。\r\n"
						+ "Microsoft Word2003、Microsoft Word2007をインストールしてください。\r\n"
						+ "複数バージョンのWordがインストールされている場合は、対応バージョンの\r\n"
						+ "Wordをアクティブにしてください。\r\n"
						+ "（最後に起動されたバージョンがアクティブなバージョンとなります）");

				bool wordMathFlag = this._setting.OptionSetting.FunctionSetting.WordMath;
				if (wordConv.Version < 12)
				{
					if (wordMathFlag)
					{
						ProcessLog.Out("Word のバージョンが2007よりも古いため、数式ビルダで作成された数式は変換できません。");
						wordMathFlag = false;
						this._setting.OptionSetting.FunctionSetting.WordMath = false;
					}
				}

				// HTMLの作成
				wordConv.Proceeding += this.RecieveProceedingEvent;
				wordConv.RootDir = _setting.OutDirectory;
				wordConv.IsConvertMath = _functionSetting.Math;
				wordConv.MathTypeDir = EnvironmentSetting.Instance.MathTypeDir;
				wordConv.IsSaveIdenticalWord = _setting.SaveIdenticalWord;
				wordConv.IsConvertWordMath = wordMathFlag;

				// SaveHTML returns a WordDocInfo for each converted file, and a null list counts
				// as failure. The MathML list is kept so ProcessXml can use it.
				List<WordDocInfo> wordDocs = wordConv.SaveHTML(this._fileNames);

				if (wordDocs == null)
				{
					throw new Exception("Word文書のフォーマット変換に失敗しました。");
				}

				_mathMLList = wordConv.MathMLList;
				
				return wordDocs;
			}
			catch
			{
				throw;
			}
			finally
			{
				if (wordConv != null)
				{
					// Clean runs in finally, so the Word converter is cleaned up whether
					// conversion succeeded or threw.
					wordConv.Clean();
					wordConv = null;
				}
			}
		}
		#endregion

		#region "B2スタイル変換"

		//--------------------------------------------------------------------------------
		// 関数：CreateAllB2Style
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 各ドキュメントにMC-B2スタイルを作成します。
		/// </summary>
		private void CreateAllB2Style()
		{
			if (EnvironmentSetting.Instance.IsOutputLog)
				ProcessLog.Out("MC-B2スタイル変換 開始");
			// Each document gets 10 units, spent as five steps of 2 in CreateB2Style.
			this._oneLength = 10;
			this._targetCount = this._oneLength * this._wordDocs.Count;
			this._currentValue = 0;
			this.OnProceeding(new ProceedingEventArgs(this._targetCount, 0, "スタイル変換中..."));

			// One converter is shared by all documents, so list style IDs continue from one
			// document to the next. Only separate output resets them before each document.
			B2StyleConverter b2StyleConv = new B2StyleConverter(); // MC-B2スタイル作成クラス
			b2StyleConv.FontInfo = this._fontInfo;
			b2StyleConv.NsManager = this._wordXmlProcessor.NsManager;
			b2StyleConv.Setting = this._setting;
			b2StyleConv.TextBoxStyleName = _textBoxStyleName;
			b2StyleConv.CommentStyleName = _commentStyleName;
			b2StyleConv.ListStyleNameManager.ListStyleIDType = EnvironmentSetting.Instance.ListStyleIDType;
			b2StyleConv.ListStyleNameManager.ListStyleIDDigitNum = EnvironmentSetting.Instance.ListStyleIDDigitNum;
			b2StyleConv.ListStyleNameManager.ListStartID = this._listSetting.ListStartID;

			foreach (WordDocInfo wordDoc in this._wordDocs)
			{
                // マスター文書を作る毎にリストスタイルIDをリセット
                if (!this._isCombineFiles)
					b2StyleConv.ListStyleNameManager.Reset();
				
				this.CreateB2Style(b2StyleConv, wordDoc);
			}

			this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._targetCount, "スタイル変換終了"));
			if (EnvironmentSetting.Instance.IsOutputLog)
				ProcessLog.Out("MC-B2スタイル変換 終了");
		}
		//--------------------------------------------------------------------------------
		// 関数：CreateB2Style
		//--------------------------------------------------------------------------------
		/// <summary>
		/// MC-B2スタイルを作成します。
		/// </summary>
		/// <param name="styleConv">B2スタイル作成クラス</param>
		/// <param name="wordDoc">Word文書の情報</param>
		private void CreateB2Style(B2StyleConverter styleConv, WordDocInfo wordDoc)
		{
			try
			{
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, 0, "スタイル変換中... [" + Path.GetFileName(wordDoc.WordFileName) + "]"));
				// 文書のスタイルチェック
				styleConv.StyleDoc = wordDoc.StyleXmlDoc;
				// 色変換クラスの取得
				styleConv.ColorConverter = wordDoc.ColorConverter;
				// スタイルリストとスタイルマップの作成
				styleConv.CreateStyleManage();
				// 出力可否スタイルから外れる段落属性の制御
				styleConv.AddDisOutputParaStyleAttrNode(wordDoc.ConvXmlDoc);

				this._currentValue += 2;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "スタイル変換中... [" + Path.GetFileName(wordDoc.WordFileName) + "]"));

				// The master, list and footnote documents are assigned after the style map is
				// built. Any of them may be null if its file was not read.
				styleConv.MasterB2Doc = this._masterB2Doc;
				styleConv.ListB2Doc = this._listB2Doc;
				styleConv.FootNoteB2Doc = this._footNoteB2Doc;

				// テキストボックスの属性制御
				styleConv.CreateTextBoxNode(wordDoc.ConvXmlDoc);
				// コメントの属性制御
				int commentCount = 0;
				// commentCount decides whether a comment style is defined, so a document without
				// comments, or with comment conversion off, gets none.
				if (this._functionSetting.Comment)
					commentCount = styleConv.CreateCommentNode(wordDoc.ConvXmlDoc);
				// 段落のネストの削除
				styleConv.RemoveNestedParaNode(wordDoc.ConvXmlDoc);

				// ユーザー文字スタイルの定義
				styleConv.CreateUserCharStyle(wordDoc.ConvXmlDoc);

				this._currentValue += 2;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "スタイル変換中... [" + Path.GetFileName(wordDoc.WordFileName) + "]"));

				// ユーザーリストスタイルの定義
				styleConv.CreateUserListStyle(wordDoc.ConvXmlDoc);

				this._currentValue += 2;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "スタイル変換中... [" + Path.GetFileName(wordDoc.WordFileName) + "]"));

				// 行属性命令の定義
				styleConv.CreateLineAttrCommand(wordDoc.ConvXmlDoc);
				// 罫線要素のマクロ定義
				styleConv.CreateItemMacro(wordDoc.ConvXmlDoc);
				// 塗りつぶし要素のマクロ定義
				styleConv.CreateFillMacro(wordDoc.ConvXmlDoc);
				
				// HTML見出しレベル設定マクロ定義
				if (this._styleSetting.IsOutHeadingMacro)
				{
					styleConv.CreateHeadingMacro(wordDoc.ConvXmlDoc);
				}
				// テキストボックススタイルの定義
				styleConv.CreateTextBoxStyle(wordDoc.ConvXmlDoc);

				if (commentCount > 0)
					styleConv.CreateCommentStyle(wordDoc.ConvXmlDoc); // コメントスタイルの定義

				this._currentValue += 2;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "スタイル変換中... [" + Path.GetFileName(wordDoc.WordFileName) + "]"));

				// 段落スタイル、段落書式を出力可否スタイルに変換
				styleConv.SetNonOutputStyle(this._masterB2Doc);
				// 文字スタイルの中に段落・段落書式のWF要素を移動
				styleConv.AllResetWordFont();
				// 文字スタイルに付属していたULでの単位をmmに変換
				styleConv.ConvertUnitAllStyle();
				// XMLから指定のスタイル定義要素から指定属性・属性値を削除
				styleConv.DeleteStyleAttrNodeValue(wordDoc.ConvXmlDoc);
				// 出力可否スタイルから外した内容を別置きしたスタイルリストの出力（マスター文書）
				styleConv.OutputAllStyle(wordDoc.FileNameManager.WorkB2StyleFileName);

				// 脚注マスター文書のスタイル出力
				if (!this._functionSetting.FootNoteCommand)
				{
					if (this._functionSetting.ImpFootNoteAnother)
					{
						// The converter's style state is filtered once for each target document
						// and written to that target's work file. Only the master pass is followed
						// by the reset, unit conversion and attribute-deletion steps; the footnote
						// and list passes reuse that converted state.
						styleConv.SetNonOutputStyle(this._footNoteB2Doc);
						styleConv.OutputAllStyle(wordDoc.FileNameManager.WorkB2FootNoteStyleFileName);
					}
				}

				// 取出し文書のリストスタイル出力
				if (this._listSetting.ImpListAnother)
				{
					styleConv.SetNonOutputStyle(this._listB2Doc);
					styleConv.OutputAllStyle(wordDoc.FileNameManager.WorkB2ListStyleFileName);
				}

				this._currentValue += 2;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "スタイル変換中... [" + Path.GetFileName(wordDoc.WordFileName) + "]"));
			}
			catch (System.Exception ex)
			{
				// The error is logged, then rethrown as a new exception that carries the original
				// message.
				ProcessLog.Out("Word文書 [" + Path.GetFileName(wordDoc.WordFileName)
					+ "] のスタイル変換でエラーが発生しました。[" + ex.Message + "]");

				throw new Exception("Word文書 [" + Path.GetFileName(wordDoc.WordFileName)
					+ "] のスタイル変換でエラーが発生しました。\r\n[" + ex.Message + "]");
			}
		}
		#endregion

		//--------------------------------------------------------------------------------
		// 関数：SaveB2Text
		//--------------------------------------------------------------------------------
		/// <summary>
		/// MC-B2テキストとして出力します。
		/// </summary>
		/// <param name="wordDoc">Word文書の情報</param>
		/// <param name="convXmlDoc">変換元のXMLドキュメント</param>
		/// <param name="textFileName">出力先ファイル名</param>
		private void SaveB2Text(WordDocInfo wordDoc, XmlDocument convXmlDoc, string textFileName)
		{
			//B2テキストに変換処理
			try
			{
				// Escaping and removal of empty class attributes change convXmlDoc in place before
				// it is written.
				this._wordXmlProcessor.EscapeAllNodeText(convXmlDoc);

			    //空の段落クラス属性を削除
                this._wordXmlProcessor.RemoveEmptyParaClassAttr(convXmlDoc);

			    // 変換後のXMLを保存
                XmlTextWriter xmlWriter = new XmlTextWriter(wordDoc.FileNameManager.WorkWordXmlFileName,
				    Encoding.Unicode);
				// No indentation is written, so no extra whitespace appears in text content before
				// the XSLT turns it into MC-B2 text. The same work XML path is overwritten for the
				// main, footnote and list output, and each is transformed immediately after it is
				// written.
				xmlWriter.Formatting = Formatting.None;

				convXmlDoc.WriteContentTo(xmlWriter);
				xmlWriter.Flush();
				xmlWriter.Close();

				// XSLTを行い、出力用MC-B2テキストファイルを作成
				TransformXml(textFileName, wordDoc.FileNameManager.WorkWordXmlFileName);
			}
			catch (System.Exception ex)
			{
				ProcessLog.Out("Word文書 [" + Path.GetFileName(wordDoc.WordFileName)
					+ "] の MC-B2テキスト変換でエラーが発生しました。[" + ex.Message + "]");
				throw new Exception("Word文書 [" + Path.GetFileName(wordDoc.WordFileName)
					+ "] の MC-B2テキスト変換でエラーが発生しました。\r\n[" + ex.Message + "]");
			}
		}

		#region "XML加工"

		//--------------------------------------------------------------------------------
		// 関数：ProcessXml
		//--------------------------------------------------------------------------------
		/// <summary>
		/// XML加工処理を行います。
		/// </summary>
		/// <param name="wordDocInfo">Word文書情報</param>
		private void ProcessXml(WordDocInfo wordDocInfo)
		{
			try
			{
				// Both math lists are passed for each document. At this point _oMathList holds
				// only this document's equations.
				this._wordXmlProcessor.MathMLList = this._mathMLList;
				this._wordXmlProcessor.OMathList = this._oMathList;

				if (this._masterB2Doc != null)
				{
					// Print sizes are passed only when a master document was read; otherwise the
					// processor keeps whatever values it already had.
					this._wordXmlProcessor.PrintWidth = this._masterB2Doc.PrintWidth;
					this._wordXmlProcessor.PrintHeight = this._masterB2Doc.PrintHeight;
				}

				this._wordXmlProcessor.AddStyleUseFlg(wordDocInfo.ConvXmlDoc, wordDocInfo.StyleXmlDoc);

				// Style ID replacement is skipped when no style XML was produced for the document.
				if (wordDocInfo.StyleXmlDoc != null)
					this._wordXmlProcessor.ReplaceStyleID(wordDocInfo.ConvXmlDoc, wordDocInfo.StyleXmlDoc);

				this._currentValue++;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "XML 加工処理中..."));

				if (this._setting.OptionSetting.FunctionSetting.ConvertMathChar)
				{
					this._wordXmlProcessor.CreateConvMathAttr(wordDocInfo.ConvXmlDoc); // 数式テキスト変換情報を作成
					this._currentValue += 2;
					this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "XML 加工処理中..."));
				}

				// The processor receives the HTML, figure and material paths, so images and
				// external material from this document are written into this document's folders.
				this._wordXmlProcessor.ProcessXmlBySetting(wordDocInfo.ConvXmlDoc,
					wordDocInfo.FileNameManager.WorkWordHtmlFileName, wordDocInfo.FileNameManager.OutFigureDirectory,
					wordDocInfo.FileNameManager.OutMaterialDirectory, wordDocInfo.FileNameManager.WordFileName);
				this._currentValue += 2;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "XML 加工処理中..."));

				this._wordXmlProcessor.CleanXml(wordDocInfo.ConvXmlDoc);
				this._currentValue += 2;
				this.OnProceeding(new ProceedingEventArgs(this._targetCount, this._currentValue, "XML 加工処理中..."));
			}
			catch (System.Exception ex)
			{
				ProcessLog.Out("Word文書 [" + Path.GetFileName(wordDocInfo.WordFileName)
					+ "] の XML 加工処理でエラーが発生しました。[" + ex.Message + "]");

				throw new Exception("Word文書 [" + Path.GetFileName(wordDocInfo.WordFileName)
					+ "] の XML 加工処理でエラーが発生しました。[" + ex.Message + "]");
			}
		}
		#endregion

		#region "MC-B2テキスト出力"

		//--------------------------------------------------------------------------------
		// 関数：TransformXml
		//--------------------------------------------------------------------------------
		/// <summary>
		/// XSLTを行い、変換後のファイルを保存します。
		/// </summary>
		/// <param name="filename">出力先ファイル名</param>
		/// <param name="xmlFileName">XMLファイル名</param>
		private void TransformXml(string filename, string xmlFileName)
		{
			try
			{
				Assembly myAsm = Assembly.GetExecutingAssembly();
				// The stylesheet is read from an embedded resource and compiled again on every
				// call.
				StreamReader sr = new StreamReader(myAsm.GetManifestResourceStream("CaldaRa.Resources.WordXmlToB2Text.xsl"), Encoding.Unicode);
				XmlTextReader xr = new XmlTextReader(xmlFileName);

				XslCompiledTransform xslt = new XslCompiledTransform();
				XmlTextReader xsltXr = new XmlTextReader(sr.BaseStream);
				xslt.Load(xsltXr);
				MemoryStream ms = new MemoryStream();
				StreamWriter sw = new StreamWriter(ms, Encoding.Unicode);
				// 段落の区切りは CRLF に固定する（既定の改行は環境の改行コードに置き換えられる）
				XmlWriterSettings writerSettings = xslt.OutputSettings.Clone();
				writerSettings.NewLineChars = "\r\n";
				XmlWriter xw = XmlWriter.Create(sw, writerSettings);
				xslt.Transform(xr, xw);
				xw.Flush();
				xr.Close();

				// 変換したファイルの取出し
				byte[] newB2TextBytes = ms.ToArray();
				// The bytes are decoded as UTF-16. A leading byte order mark, if written, is
				// removed later in GetFinalB2Text.
				string newB2TextStr = Encoding.Unicode.GetString(newB2TextBytes);

				// 実際のMC-B2テキスト形式に整形する
				newB2TextStr = this.GetFinalB2Text(newB2TextStr);

				// The target file is overwritten, in UTF-16.
				StreamWriter newFile = new StreamWriter(filename, false, Encoding.Unicode);
				newFile.Write(newB2TextStr);
				newFile.Flush();
				newFile.Close();
			}
			catch
			{
				throw;
			}
		}

		//--------------------------------------------------------------------------------
		// 関数：GetFinalB2Text
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 変換したB2テキストを、実際のMC-B2テキスト形式に再整形します。
		/// </summary>
		/// <param name="textStr">XSLTを行った変換後のファイルの文字列</param>
		private string GetFinalB2Text(string textStr)
		{
			string ret = textStr;

			// Non-breaking spaces become normal spaces, and every text-box marker prefix is
			// deleted before line processing.
			ret = ret.Replace('\u00A0', ' ');
			ret = ret.Replace("$$B2WordInTextBox:", "");

			// Only one of the two line-reordering routines runs, chosen by the clean-up tag
			// option.
			if (this._generalSetting.IsCleanUpTag)
			{
				// クリーンアップ出力
				ret = this.GetCleanUpTagText(ret);
			}
			else
			{
				// 通常出力
				ret = this.ChangeLineAttrOrder(ret);
			}

			// 先頭のBOMを削除する
			if (ret[0] == System.Convert.ToChar(65279))
			{
				ret = ret.Substring(1);
			}

			return ret;
		}

		//--------------------------------------------------------------------------------
		// 関数：ChangeLineAttrOrder
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 単一段落に複数個行属性がある場合、行属性を合体する。
		/// クリーンアップタグによる出力でない場合必要。
		/// </summary>
		/// <param name="text">処理対象テキスト</param>
		private string ChangeLineAttrOrder(string text)
		{
			try
			{
				string retText = "";
				// Works line by line on CRLF-split text and adds a CRLF after each piece. A
				// leading U+FEFF and a leading <"..."> prefix are copied through unchanged. If the
				// line then starts with a <G ...> tag immediately followed by a <J ...> tag, the
				// two are swapped, so <G a><J b>text becomes <J b><G a>text.
				string[] lines = Regex.Split(text, "\r\n");

				if (lines.Length <= 0)
					return text;

				foreach (string l in lines)
				{
					string line = l;
					if (line.Length <= 0)
					{
						retText += "\r\n";
						continue;
					}

					if (line[0] == System.Convert.ToChar(65279))
					{
						retText += line[0];
						if (line.Length <= 1)
						{
							retText += "\r\n";
							continue;
						}
						line = line.Substring(1);
					}

					if (line.Length <= 0)
					{
						retText += "\r\n";
						continue;
					}

					if (line.StartsWith("<\""))
					{
						int endIndex = line.IndexOf("\">");
						// If any tag lacks its closing part, the method returns the whole input
						// unchanged. Any exception does the same.
						if (endIndex < 0)
							return text;

						string escapeChar = line.Substring(0, endIndex + 2);  //文字置換の検知

						retText += escapeChar;

						if (line.Length <= endIndex + 1)
						{
							retText += "\r\n";
							continue;
						}
						line = line.Substring(endIndex + 2);      //置換文字を削除する

					}

					if (line.Length <= 0)
					{
						retText += "\r\n";
						continue;
					}

					if (line.StartsWith("<G "))
					{
						int gaijiEndIndex = line.IndexOf(">");
						if (gaijiEndIndex < 0)
							return text;

						string gaiji = line.Substring(0, gaijiEndIndex + 1);

						// When the line ends right after the <G ...> tag, that tag is written
						// alone and no swap is attempted.
						if (line.Length <= gaijiEndIndex + 1)
						{
							retText += gaiji + "\r\n";
							continue;
						}

						line = line.Substring(gaijiEndIndex + 1);

						if (line.StartsWith("<J "))
						{
							int justEndIndex = line.IndexOf(">");
							if (justEndIndex < 0)
								return text;

							string just = line.Substring(0, justEndIndex + 1);

							retText += just + gaiji;

							if (line.Length <= justEndIndex + 1)
							{
								retText += "\r\n";
								continue;
							}

							line = line.Substring(justEndIndex + 1);
						}
						else
						{
							retText += gaiji;
						}
					}

					retText += line + "\r\n";
				}

				return retText;
			}
			catch
			{
				return text;
			}
		}
		//--------------------------------------------------------------------------------
		// 関数：GetCleanUpTagText
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 内忘段落属性のクリーンアップタグによる出力方式のための加工を行います。
		/// </summary>
		/// <param name="str">処理対象テキスト</param>
		private string GetCleanUpTagText(string str)
		{
			string retText = "";
			string[] lines = Regex.Split(str, "\r\n");
			// Each line is parsed into a TextParagraph, cleaned, has its line attributes
			// reordered, and is written back as B2 text. If any line fails to parse, the whole
			// input is returned unchanged and the lines already converted are discarded.
			foreach (string line in lines)
			{
				//フィルタークラスを呼び出す
				TextParser tParser = new TextParser();
				tParser.ParaText = line;

				TextParagraph paragraph = new TextParagraph();
				//解析に失敗した場合は、引数で来たテキストのまま出力する。
				if (!tParser.Parse(paragraph))
					return str;

				paragraph.Clean();
				paragraph.ChangeLineAttrOrder();

				retText += paragraph.ToB2String() + "\r\n";
			}
			return retText;
		}

		//--------------------------------------------------------------------------------
		// 関数：TransformXml
		//--------------------------------------------------------------------------------
		/// <summary>
		/// XSLTを行い、変換後のファイルを保存します。
		/// </summary>
		/// <param name="filename">出力先ファイル名</param>
		/// <param name="xmlDoc">変換対象XMLドキュメント</param>
		private void TransformXml(string filename, XmlDocument xmlDoc)
		{
			try
			{
				// Unlike the file-based overload, this one serialises the document to memory, uses
				// the default output settings, and writes the transform result directly without
				// GetFinalB2Text.
				MemoryStream ms = new MemoryStream();
				xmlDoc.Save(ms);
				ms.Seek(0, SeekOrigin.Begin);
				XmlTextReader xr = new XmlTextReader(ms);

				XslCompiledTransform xslt = new XslCompiledTransform();

				Assembly myAsm = Assembly.GetExecutingAssembly();
				StreamReader sr = new StreamReader(myAsm.GetManifestResourceStream("CaldaRa.Resources.WordXmlToB2Text.xsl"), Encoding.Unicode);
				XmlTextReader xsltXr = new XmlTextReader(sr.BaseStream);

				xslt.Load(xsltXr);

				MemoryStream ms2 = new MemoryStream();
				StreamWriter sw = new StreamWriter(ms2, Encoding.Unicode);
				xslt.Transform(xr, null, sw);

				xr.Close();

				// 変換したファイルの取出し
				byte[] newB2TextBytes = ms2.ToArray();
				string newB2TextStr = Encoding.Unicode.GetString(newB2TextBytes);

				StreamWriter newFile = new StreamWriter(filename, false, Encoding.Unicode);
				newFile.Write(newB2TextStr);
				newFile.Flush();
				newFile.Close();
			}
			catch
			{
				throw;
			}
		}
		#endregion

		//--------------------------------------------------------------------------------
		// 関数：InitMathTextProcessor
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 数式の字体・種類情報をB2MathTextProcessorに渡して文字定義表を作らせておきます
		/// </summary>
		private void InitMathTextProcessor()
		{
			// 数式→B2変換時に使われる文字定義の初期化
			this._mathTextProcessor.LetterformK = this._setting.OptionSetting.FunctionSetting.LetterformK;
			// Copies the six letterform options and then builds the conversion table.
			// ConvertB2MathLetterform reads these same values, so this has to run before any
			// equation is converted.
			this._mathTextProcessor.LetterformP = this._setting.OptionSetting.FunctionSetting.LetterformP;
			this._mathTextProcessor.LetterformX = this._setting.OptionSetting.FunctionSetting.LetterformX;
			this._mathTextProcessor.LetterformY = this._setting.OptionSetting.FunctionSetting.LetterformY;
			this._mathTextProcessor.LetterformSigma = this._setting.OptionSetting.FunctionSetting.LetterformSigma;
			this._mathTextProcessor.LetterformIntegral = this._setting.OptionSetting.FunctionSetting.LetterformIntegral;

			// 文字定義表の作成
			this._mathTextProcessor.MakeCharConvertTable();
		}
		#region "進捗状況のイベント"

		//--------------------------------------------------------------------------------
		// 関数：OnProceeding
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Proceedingイベントを発生させます。
		/// </summary>
		/// <param name="aProceedingEventArgs">Proceedingイベントの属性</param>
		private void OnProceeding(ProceedingEventArgs aProceedingEventArgs)
		{
			// Listeners are raised with this converter as the sender.
			if (this.Proceeding != null)
				this.Proceeding(this, aProceedingEventArgs); // Proceedingイベントを発生させる。
		}

		//--------------------------------------------------------------------------------
		// 関数：RecieveProceedingEvent
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 処理の進捗状況のイベントを受けて上位に渡す(MC-B2編集用)
		/// </summary>
		/// <param name="anObject">イベントの発生元</param>
		/// <param name="anArgument">処理の進捗状況</param>
		private void RecieveProceedingEvent(object anObject, ProceedingEventArgs anArgument)
		{
			// Forwards B2Application and WordToHTML progress unchanged, replacing only the sender
			// with this converter.
			if (this.Proceeding != null)
				this.Proceeding(this, anArgument);
		}
		#endregion

		#region "Word→XML変換関連"

		//--------------------------------------------------------------------------------
		// 関数：SetConvertToXmlProperty
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Word文書をXML化をする時のプロパティ設定を行います。
		/// </summary>
		/// <param name="converter">Word文書変換クラス</param>
		private void SetConvertToXmlProperty(WordToXMLConverter converter)
		{
			// The delegate binds to the overload that takes ProgressInfoEventArgs, which rescales
			// sub-converter progress into this phase's units.
			converter.ProgressEvent += new QuareNex.Event.ProgressEventHandler(RecieveProceedingEvent);

			converter.OutFileName = ""; //空文字をセットすると、一時ファイルを作ってメモリに落とす処理になる
			converter.OfficeCommentMode = OutCommentMode.TOLI; // コメントの変換設定
		}

		//--------------------------------------------------------------------------------
		// 関数：RecieveProceedingEvent
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 処理の進捗状況のイベントを受けて上位に渡す(HTML→XML用)
		/// </summary>
		/// <param name="anObject">イベントの発生元</param>
		/// <param name="anArgument">処理の進捗状況</param>
		private void RecieveProceedingEvent(object anObject, QuareNex.Event.ProgressInfoEventArgs anArgument)
		{
			// 長さの合計を計算
			double progCount = this._currentValue + this._oneLength * ((double)anArgument.CurrentValue / (double)anArgument.TargetCount);
			// The sub-converter's fraction is scaled into the current document's span. For
			// example, with _currentValue 1000, _oneLength 1000 and 30 of 60 done, the reported
			// progress is 1500 out of _targetCount.
			ProceedingEventArgs progEvent = new ProceedingEventArgs(this._targetCount, (int)progCount);

			if (this.Proceeding != null)
				this.Proceeding(this, progEvent); // Proceedingイベントを発生させる。
		}
		#endregion
	}
}
