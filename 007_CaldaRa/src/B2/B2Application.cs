/*
 * Drives an MC-B2 application through OperateB2 calls, keeping one application handle in _appMCB2
 * that every open, import, save, close and quit call passes by reference. ImportWordDocs walks
 * WordDocs and, for each entry, runs Import on the body files. It also imports the list and
 * footnote files when the option settings ask for them and the files exist. Each Import opens the
 * output document, loads new colors, styles and text into it, saves it, and raises Proceeding with
 * progress on the way. Nearly every public method turns any exception into a B2Exception that
 * carries the original message.
 */
using System;
using System.Collections.Generic;
using System.IO;

using File = System.IO.File;

using TaldaFen;

using OleAutoB2;

using CaldaRa.Configuration;
using CaldaRa.Events;
using CaldaRa.Setting;
using CaldaRa.Setting.Option;
using CaldaRa.Word.Data;

namespace CaldaRa.B2 {

    public class B2Application {

		/// <summary>
		/// Null until StartB2 succeeds, and null again after a successful QuitB2. Import checks it
		/// to start MC-B2 on demand. Open, CreateDocument, Close and CloseAll pass it on as it is,
		/// so StartB2 must run before them.
		/// </summary>
		private object _appMCB2				= null;

		private List<WordDocInfo> _wordDocs	= null;
		private ConvertSetting _setting 	= null;

		/// <summary>
		/// _length is the progress total and _value the running count. ImportWordDocs sets _length
		/// to 10 per document and resets _value, and each Import call adds 3, then 3, then 4 to
		/// _value.
		/// </summary>
		private int _length					= 0;
		private int _value					= 0;

		public List<WordDocInfo> WordDocs {
			get { return _wordDocs; }
			set { _wordDocs = value; }
		}

		public ConvertSetting Setting { 
			get { return _setting; }
			set { _setting = value; }
		}
		
		public B2Application() {
			_appMCB2			= null;
		} 

		//MC-B2形式ファイルのインポートと完全保存まで行う
		public void ImportWordDocs() {

			ListSetting lsetting 			= _setting.OptionSetting.ListSetting;
			FunctionSetting fsetting 	= _setting.OptionSetting.FunctionSetting;

			short interval	= 10;
			// Example: three documents give _length = 10 × 3 = 30; the interval of 10 matches the
			// 3 + 3 + 4 that one Import call adds.
			_length = interval * _wordDocs.Count;
			_value = 0;

			string sectionName;   

			foreach (WordDocInfo wordInfo in _wordDocs) { 
				
				// Reset for every document, so the section from Setting is used only when
				// SpecifySection is on; an empty name makes Import skip section activation.
				sectionName = "";

				if (_setting.SpecifySection) {
					sectionName = _setting.SectionName;
				}
				
				//本文
				Import(wordInfo.FileNameManager.WorkB2TextFileName, 
					  wordInfo.FileNameManager.WorkB2StyleFileName, 
					  wordInfo.FileNameManager.OutB2DocFileName, 
					  wordInfo.ColorConverter, sectionName); 
				
				//リスト内容
				if (lsetting.ImpListAnother) {
					// The list import runs only when both the work text file and an already
					// existing list output document are present. The list and footnote calls pass
					// no section name, so no section is activated for them.
					if (File.Exists(wordInfo.FileNameManager.WorkB2ListTextFileName)
							&& File.Exists(wordInfo.FileNameManager.OutB2ListDocFileName)) {
							
						Import(wordInfo.FileNameManager.WorkB2ListTextFileName, 
							   wordInfo.FileNameManager.WorkB2ListStyleFileName,  
							   wordInfo.FileNameManager.OutB2ListDocFileName, 
							   wordInfo.ColorConverter 
							   );
					}
				}

				//注記内容
				if (fsetting.ImpFootNoteAnother) {
					// Same rule as the list import, using the footnote work text file and the
					// footnote output document.
					if (File.Exists(wordInfo.FileNameManager.WorkB2FootNoteTextFileName) 
							&& File.Exists(wordInfo.FileNameManager.OutB2FootNoteDocFileName)) {
							
						Import(wordInfo.FileNameManager.WorkB2FootNoteTextFileName, 
							   wordInfo.FileNameManager.WorkB2FootNoteStyleFileName,  
							   wordInfo.FileNameManager.OutB2FootNoteDocFileName, 
							   wordInfo.ColorConverter 
							   ); 
					}
				}
			}

		}

		//ページ幅の取得
		public LenSize GetPageWidth(object MCB2Doc) {
			// The size returned by OperateB2 is wrapped as a LenSize in points.
			long ret = OperateB2.GetPageW(ref MCB2Doc);
			LenSize ls = new LenSize(ret, SizeUnit.pt);
			return ls;

		}

		//ページ高の取得
		public LenSize GetPageHeight(object MCB2Doc) {
			long ret = OperateB2.GetPageH(ref MCB2Doc);
			LenSize ls = new LenSize(ret, SizeUnit.pt);
			return ls;
		}

		//アクティブに設定されたマスターの取得
		public MasterPage GetActiveMasterPage(object MCB2Doc) {

			// Unlike the GetMasterPage overloads, this also rejects a page with an empty name, and
			// the exception is thrown directly rather than rewrapped.
			MasterPage ret = OperateB2.GetActiveMasterPage(ref MCB2Doc);
			if(ret == null || ret.Name.Length == 0) {
				throw new B2Exception("MC-B2 マスターページ情報の取得に失敗しました");
			}
			
			return ret;
		}
		
		//「標準マスター」を取得
		public MasterPage GetStandardMasterPage(object MCB2Doc) {

			// Looks the master up by this fixed name, so the document must contain a master page
			// with exactly that name or a B2Exception follows.
			object masterName = "標準マスター";
			MasterPage ret = OperateB2.GetMasterPageFromName(ref MCB2Doc, masterName);
			if(ret == null || ret.Name.Length == 0) {
				throw new B2Exception("MC-B2 マスターページ情報の取得に失敗しました");
			}
			
			return ret;
		}

		//起動
		//visibleは、MC-B2を起動して何もしないとき、displayAlertsはテキストのインポートをしたとき
		public void StartB2(bool visible, bool displayAlerts) {

			// Counts failed attempts. The loop tries up to 11 times with no pause: the 11th
			// failure makes i 11, which is above 10, and throws a B2Exception with that attempt's
			// message.
			short i = 0;

			while (i <= 10) {
				try {
					OperateB2.StartB2(ref _appMCB2, visible, displayAlerts);
				} catch (Exception ex) {
					i++;
					if(i > 10) {				 
						throw new B2Exception(ex.Message); 	  
					}
					continue;
				}
				// Reached only after a start that did not throw.
				break;
			}
		}

		//文書ファイルのオープン
		public object Open(string fileName) {
			object mcb2doc = null;  
			// Returns the document handle that OperateB2.Open fills through mcb2doc; _appMCB2 must
			// already be set by StartB2.
			OperateB2.Open(ref _appMCB2, ref mcb2doc, fileName); 
			return mcb2doc;
		}

		//B2ドキュメントの新規作成、保存
		//docName:				新規文書名
		//pageType:				ページタイプ
		//sizeW:				用紙サイズW
		//sizeH:				用紙サイズH
		//paperDir:				用紙の向きL(yoko)V(tate)	true,falseのどちらか
		//mihiraki:				見開き指定	true,falseのどちらか
		//compDir:				とじ方		true：右とじ	false：左とじ
		//toji:				製本時のとじしろ幅	
		//					true:上下、左右のとじしろをとる	
		//					false:左右のとじしろをとる	
		//left						
		//top						
		//right						
		//bottom		
		//danNum				段数
		//danVal				段の間隔
		public void CreateDocument(string docName, string pageType, long sizeW, long sizeH, bool paperDir, 
									bool mihiraki, bool compDir, bool toji,  
									long left, long top, long right, long bottom, short danNum,  
									long danVal) {

			try {

				// The font and pitch values below are the same for every new document; only paper,
				// binding, margin and column values come from the parameters.
				B2DocInfo docInfo			= new B2DocInfo(); 

				docInfo.DocName		= docName;
				docInfo.PageType	= pageType;

				// 用紙関連設定
				docInfo.SizeW				= sizeW;			//用紙サイズW
				docInfo.SizeH				= sizeH;			//用紙サイズH
				docInfo.PaperDir			= paperDir;			//用紙の向きL(yoko)V(tate)
				docInfo.Mihiraki			= mihiraki;			//見開き指定

				//とじの設定
				docInfo.CompDir				= compDir;			//とじ方		true：右とじ	false：左とじ
				docInfo.Toji				= toji;				//製本時のとじしろ幅	
																//true:上下、左右のとじしろをとる	
																//false:左右のとじしろをとる	

				// 用字用語関連設定
				docInfo.FontName			= "ＭＳ 明朝";		//デフォルト書体
				docInfo.CharW				= 36897;			//文字ピッチ
				docInfo.CharH				= 36897;			//行ピッチ
				docInfo.CharTume			= true;				//文字詰め効果
				docInfo.TumeVal				= 36897;			//文字間詰め量
				docInfo.LineVal				= 36897;			//行間量

				//余白
				docInfo.Left				= left;
				docInfo.Top					= top;
				docInfo.Right				= right;
				docInfo.Bottom				= bottom;

				//段組設定
				docInfo.DanNum				= danNum;			//段数
				docInfo.DanVal				= danVal;			//段の間隔

				object mcb2doc = null; 
				// The new document handle comes back through mcb2doc and is used only to save the
				// document once under docName; it is not returned to the caller.
				bool ret1 = OperateB2.Add(ref _appMCB2, ref mcb2doc, docInfo);
				if(ret1 != true) {
					throw new B2Exception("新規ドキュメントの追加に失敗しました。");
				}

				//一度、保存しておく
				bool ret2 = OperateB2.SaveAs(ref mcb2doc, docInfo.DocName);
				if(ret2 != true) {
					throw new B2Exception("新規ドキュメントの保存に失敗しました。");
				}

			} catch(Exception ex) {
				// Every exception from the block, including the B2Exceptions thrown above, is
				// rewrapped as a new B2Exception with the same message.
				throw new B2Exception(ex.Message);
			}

		}
 
		//文書の保存
		public void Save(object MCB2Doc, string fileName) {
			try {
				bool ret;
				// A non-empty name saves under that name, and an empty name saves to the
				// document's current file. A null name throws NullReferenceException on Length,
				// which the catch wraps as a B2Exception.
				if (fileName.Length > 0) {
					ret = OperateB2.SaveAs(ref MCB2Doc, fileName);
				} else {
					ret = OperateB2.Save(ref MCB2Doc);
				}
				if(!ret) {
					throw new B2Exception("MC-B2文書の保存に失敗しました。");
				}
			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}
		}
		
		
		//MC-B2の終了
		public void QuitB2() {
			try {
				OperateB2.Quit(ref _appMCB2);		
				// Cleared only when Quit returns without throwing, so the next Import starts a
				// fresh hidden instance.
				_appMCB2 = null;
			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}
		}

		//マスターページ情報を取得
		public MasterPage GetMasterPage(object MCB2Doc) {
			
			MasterPage ret = null;

			try {
				 
				// Only a null result counts as failure here; a page with an empty name is
				// returned.
				ret = OperateB2.GetActiveMasterPage(ref MCB2Doc);

				if(ret == null) {
					throw new B2Exception("MC-B2 マスターページ情報の取得に失敗しました");
				}
			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}

			return ret;
		}

		//マスターページ情報を取得
		public MasterPage GetMasterPage(object MCB2Doc, int index) {
			
			MasterPage ret = null;

			try {
				 
				ret = OperateB2.GetMasterPageFromIndex(ref MCB2Doc, index);

				if(ret == null) {
					throw new B2Exception("MC-B2 マスターページ情報の取得に失敗しました");
				}
			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}

			return ret;
		}
		
		//マスターページ情報を取得
		public MasterPage GetMasterPage(object MCB2Doc, string masterName) {
			
			MasterPage ret = null;

			try {
				 
				ret = OperateB2.GetMasterPageFromName(ref MCB2Doc, masterName);

				if(ret == null) {
					throw new B2Exception("MC-B2 マスターページ情報の取得に失敗しました");
				}
			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}

			return ret;
		}

		//環境設定情報を取得
		public OleAutoB2.Environment GetEnvironmentInfo(object MCB2Doc) {
			
			OleAutoB2.Environment ret = null;

			try {
				ret = OperateB2.GetEnvironmentInfo(ref MCB2Doc); 
				if(ret == null) {
					throw new B2Exception("MC-B2 環境設定情報の取得に失敗しました");
				}
			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}

			return ret;
		} 

		//文書内の全セクションのセクション名の取得
		public string[] GetAllSectionName(object MCB2Doc) {
			string[] ret = null;

			try {
				ret = OperateB2.GetAllSectionName(ref MCB2Doc); 
				if(ret == null) {
					throw new B2Exception("MC-B2 セクション情報の取得に失敗しました");
				}
			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}

			return ret;
		}

		//カラー情報を取得
		public List<B2Color> GetAllColorInfo(object MCB2Doc) {

			List<B2Color> ret = null;

			try {
				ret = OperateB2.GetAllColorInfo(ref MCB2Doc); 
				if(ret == null) {
					throw new B2Exception("MC-B2 カラー情報の取得に失敗しました");
				}
			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}

			return ret;

		}

		//カラーの追加・登録
		public void AddColor(object MCB2Doc, B2Color color) {
			try {
				bool ret =  OperateB2.AddColor(ref MCB2Doc, color.ColorName, 
												0,			//カラーモデル：ＲＧＢ
												color.RGB_r, color.RGB_g, color.RGB_b, 
												0	//オプション値
												);
				if(ret != true) {
					throw new B2Exception("MC-B2 カラーの登録に失敗しました");
				}

			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}
		}
		
		//ここからはインポートに関する部分
		public void Close(string fileName) {
			OperateB2.Close(ref _appMCB2, fileName);
		}

		public void CloseAll() {
			OperateB2.CloseAll(ref _appMCB2);
		}
		
		/// <summary>
		/// The shorter overloads pass null for the color converter and the section, which makes
		/// Import skip color registration and section activation.
		/// </summary>
		public void Import(string B2TextFileName, string B2StyleFileName, string B2DocFileName) { 
			Import(B2TextFileName, B2StyleFileName, B2DocFileName, null, null); 
		}

		public void Import(string B2TextFileName, string B2StyleFileName, string B2DocFileName, HtmlColorConverter colorConv) { 
			Import(B2TextFileName, B2StyleFileName, B2DocFileName, colorConv, null); 
		}
   
		//テキスト、スタイルのファイル名を指定してインポートを行う
		public void Import(string B2TextFileName, string B2StyleFileName, string B2DocFileName, HtmlColorConverter colorConv, string sectionName) {

			bool ret;

			object MCB2Doc	= null;

			try {
 
				// Starts a hidden instance with alerts off when none is running, so callers may
				// use Import without calling StartB2 first.
				if (_appMCB2 == null) { StartB2(false, false); }

				// The output document must already exist; a failed open throws before any progress
				// is reported or _value changes.
				ret = OperateB2.Open(ref _appMCB2, ref MCB2Doc, B2DocFileName);
				if(!ret) {
					throw new B2Exception("MC-B2文書のオープンに失敗しました。");
				}

				_value += 3;
				ProceedingEventArgs e
					= new ProceedingEventArgs(_length, _value, "MC-B2 インポート中... [" + Path.GetFileName(B2DocFileName) + "]");
				OnProceeding( e );
 
				OperateB2.Activate(ref MCB2Doc);

				//投入予定の新規色情報を事前登録しておく
				if (colorConv != null && colorConv.NewColorList.Count > 0) {
					// New colors are registered in the document before the style and text imports.
					// A null converter, or one with an empty NewColorList, skips this step.
					colorConv.RegisterB2Doc(ref MCB2Doc, false, false);
				}

				// スタイルのインポート
				if(File.Exists(B2StyleFileName)) {
					// Runs only when the style file exists; a missing style file skips this step
					// without error.
					ret = OperateB2.ImportStyle(ref MCB2Doc, B2StyleFileName);
				}

				_value += 3;
				e = new ProceedingEventArgs(_length, _value, "MC-B2 インポート中... [" + Path.GetFileName(B2DocFileName) + "]");
				OnProceeding( e );
 
				// テキストのインポート
				if(File.Exists(B2TextFileName)) {

					// A null or whitespace-only name leaves the current section active. Any
					// failure to activate the named section is swallowed, and the text is then
					// imported into whatever section is active.
					if (sectionName != null && sectionName.Trim().Length != 0) {
						//対象とするセクションを選択しておく
						try {
							OperateB2.ActivateSection(ref MCB2Doc, sectionName);
						}catch{
								
						}
					}

					// If the text file does not exist, no text is imported, but the document is
					// still saved and progress still advances.
					ret = OperateB2.ImportText(ref MCB2Doc, B2TextFileName);
					if(!ret) {
						throw new B2Exception("MC-B2文書のテキストインポートに失敗しました。"); 
					}
				}

				// Saves in place; the message points to access rights or a read-only file
				// attribute as possible causes.
				ret = OperateB2.Save(ref MCB2Doc);
				if(!ret) {
					throw new B2Exception("MC-B2文書の保存に失敗しました。\r\n" + 
						"フォルダまたは、ファイルにアクセス権がない可能性があります。\r\n" + 
						"ファイルが既に存在し、「読み取り専用」属性になっている場合は解除してください。"
						); 
				}

				OperateB2.GetCompErrNum(ref _appMCB2);

				_value += 4;
				e = new ProceedingEventArgs(_length, _value, "MC-B2 インポート中... [" + Path.GetFileName(B2DocFileName) + "]");
				OnProceeding( e );
 
			} catch(Exception ex) {
				// Any failure, including the B2Exceptions above, leaves the document open and
				// _value at its last step, and is rethrown as a new B2Exception.
				throw new B2Exception(ex.Message);
			}

		}
 
		//文書オブジェクトとセクション名を指定し、そのセクションを有効化する
		public void ActivateSection(object MCB2Doc, string sectionName) {
			try {
 
				// The document is activated before its section is.
				OperateB2.Activate(ref MCB2Doc);   

				OperateB2.ActivateSection(ref MCB2Doc, sectionName);
			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}
		}


		//文書オブジェクトを指定し、スタイル情報をエクスポートする
		public void ExportStyle(object MCB2Doc, string outFileName) {
			try {
 
				OperateB2.ExportStyle(ref MCB2Doc, 1, outFileName);

			} catch(Exception ex) {
				throw new B2Exception(ex.Message);
			}
		}

		//渡されたオブジェクトを生成し返す
		public static object CreateObject(string progId, string serverName) { 
			Type type;
			// A null or empty serverName resolves the ProgID locally. Otherwise it is resolved on
			// the named server with throwOnError set, so an unknown ProgID there throws instead of
			// returning null.
			if (string.IsNullOrEmpty(serverName)) {
				type = Type.GetTypeFromProgID(progId); 
			} else {
				type = Type.GetTypeFromProgID(progId, serverName, true);
			}
			// A local ProgID that is not registered gives a null type, and CreateInstance then
			// throws ArgumentNullException.
			return Activator.CreateInstance(type); 
		}

		//渡されたオブジェクトを生成し返す
		public static object CreateObject(string progId) {
			return CreateObject(progId, null);
		}
		  
		//==============================================================
		// MC-B2インポート中・・・用のイベント
		//==============================================================

		public event ProceedingEventHandler Proceeding;

		private void OnProceeding(ProceedingEventArgs aProceedingEventArgs) {
			// Raised only when a handler is attached; with none, progress updates are dropped.
			if(Proceeding != null) {
				Proceeding(this, aProceedingEventArgs);
			}
		}

	}

}
