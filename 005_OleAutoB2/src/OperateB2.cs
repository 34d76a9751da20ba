/*
 * Drives a COM typesetting application through late binding. StartB2 creates the application
 * object, and the caller keeps it in a variable passed by ref to every later call. Add or Open
 * fill a second ref variable with a document object; the import, export, save, colour, section and
 * master-page methods work on that document, and CloseAll and Quit end the session. Each COM
 * result goes through the VB Conversions helpers, and most methods replace any failure with a new
 * Exception carrying only a Japanese message. Activate and ActivateSection have no handler, so
 * their binder or COM errors reach the caller unchanged.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;

namespace OleAutoB2
{
    /// <summary>
    /// MC-B2操作クラス
    /// </summary>
    public class OperateB2
    {
        /// <summary>
        /// B2起動
        /// </summary>
        /// <param name="objMCB2App">
        /// B2アプリケーションインスタンス</param>
        /// <param name="visible">
        /// True : 表示
        /// False: 非表示</param>
        /// <param name="displayAlerts">
        /// True : 警告メッセージを表示する
        /// False: 警告メッセージを表示しない</param>
        public static bool StartB2(ref object objMCB2App ,
                                   bool visible , bool displayAlerts)
        {
            // Creates the application from its ProgID and then sets two properties on it. An empty
            // server name makes CreateObject start the server on the local machine.
            try
            {
                // The caller's reference is assigned here, before Visible and DisplayAlerts are
                // set, so if either setter fails the method throws while the caller already holds
                // the new instance.
                objMCB2App = Interaction.CreateObject( "MCB2.Application" , "" );
                ((dynamic)objMCB2App).Visible = visible;
                ((dynamic)objMCB2App).DisplayAlerts = displayAlerts;
            }
            catch (Exception ex)
            {
                // The original exception is dropped: its type, HRESULT and stack do not reach the
                // caller, only this fixed message.
                throw new Exception( "MC-B2 の起動に失敗しました。" );
            }
            // This is the only value the method returns. Failure is reported only by the
            // exception, so callers never see false.
            return( true );
        }

        /// <summary>
        /// B2終了
        /// </summary>
        /// <param name="objMCB2App">
        /// B2アプリケーションインスタンス</param>
        public static void Quit( ref object objMCB2App )
        {
            // Calling through a null dynamic reference raises a binder exception, which the catch
            // below turns into the same quit-failure message as a COM error. The caller's
            // reference is not cleared after quitting.
            try
            {
                ((dynamic)objMCB2App).Quit();
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 の終了に失敗しました。" );
            }
        }

        /// <summary>
        /// ドキュメントのクローズ
        /// </summary>
        /// <param name="objMCB2App">
        /// B2アプリケーションインスタンス</param>
        /// <param name="FileName">
        /// ファイル名</param>
        public static bool Close( ref object objMCB2App , string FileName )
        {
            // The false default is never returned, because every failure leaves through the catch
            // and throws.
            bool bOK = false;

            try
            {
                // Closes the document by file name through the Documents collection. ToBoolean
                // also turns a numeric COM result into a Boolean, with 0 giving false and any
                // other number giving true.
                bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2App).Documents.Close( FileName ) );
            }
            catch (Exception ex)
            {
                // Unlike most messages in this class, this one includes the file name, so the
                // caller can tell which document failed to close.
                throw new Exception( "MC-B2 ドキュメントのクローズに失敗しました。" + "\r\n" +
                    "ファイル名=[" + FileName + "]" );
            }
            return( bOK );
        }

        /// <summary>
        /// ドキュメントを全てクローズ
        /// </summary>
        /// <param name="objMCB2App">
        /// B2アプリケーションインスタンス</param>
        public static bool CloseAll( ref object objMCB2App )
        {
            // The count is read before CloseAll, so CloseAll is only called when at least one
            // document is open. With zero documents nothing is called and the method still returns
            // true.
            try
            {
                if (0 < ((dynamic)objMCB2App).Documents.Count)
                {
                    ((dynamic)objMCB2App).Documents.CloseAll();
                }
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 ドキュメントのクローズに失敗しました。" );
            }
            return( true );
        }

        /// <summary>
        /// 新規ドキュメント作成
        /// </summary>
        /// <param name="objMCB2App">
        /// B2アプリケーションインスタンス</param>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="docInfo">
        /// ドキュメント情報</param>
        public static bool Add(ref object objMCB2App ,
                               ref object objMCB2Doc ,
                               B2DocInfo docInfo)
        {
            // Receives the document returned by Add2. The caller's ref is updated only from this
            // value.
            object objNew;

            try
            {
                // Add2 is bound late, so its 19 arguments are matched only by position. This order
                // must stay the same as the server's parameter list, because the compiler cannot
                // check it.
                objNew = ((dynamic)objMCB2App).Documents.Add2( docInfo.PageType ,
                                                    docInfo.SizeW ,
                                                    docInfo.SizeH ,
                                                    docInfo.PaperDir ,
                                                    docInfo.Mihiraki ,
                                                    docInfo.CompDir ,
                                                    docInfo.Toji ,
                                                    docInfo.FontName ,
                                                    docInfo.CharW ,
                                                    docInfo.CharH ,
                                                    docInfo.CharTume ,
                                                    docInfo.TumeVal ,
                                                    docInfo.LineVal ,
                                                    docInfo.Left ,
                                                    docInfo.Top ,
                                                    docInfo.Right ,
                                                    docInfo.Bottom ,
                                                    docInfo.DanNum ,
                                                    docInfo.DanVal );

                // The caller's ref is set before the null check. When Add2 gives null, the caller
                // ends up holding null and gets false.
                objMCB2Doc = objNew;
                if (null == objMCB2Doc) return( false );

                // The new document is saved straight away under docInfo.DocName. If SaveAs returns
                // false, the method returns false while the caller still holds the unsaved
                // document, which stays open in the application.
                if (false == Conversions.ToBoolean( ((dynamic)objMCB2Doc).SaveAs( docInfo.DocName ) )) return( false );

                return( true );
            }
            catch (Exception ex)
            {
                // Failures from Add2 and from SaveAs both end here with the same message. None of
                // the docInfo values are included.
                throw new Exception( "MC-B2 ドキュメントの作成に失敗しました。" );
            }
        }

        /// <summary>
        /// 既存ドキュメントのオープン
        /// </summary>
        /// <param name="objMCB2App">
        /// B2アプリケーションインスタンス</param>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="FileName">
        /// ドキュメント名</param>
        public static bool Open(ref object objMCB2App ,
                                ref object objMCB2Doc ,
                                string FileName)
        {
            try
            {
                // If Open throws, the caller's document reference keeps whatever it held before
                // the call.
                objMCB2Doc = ((dynamic)objMCB2App).Documents.Open( FileName );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 ドキュメントのオープンに失敗しました。" + "\r\n" +
                    "ファイル名=[" + FileName + "]" );
            }

            // Returns true unconditionally, because any failure has already left through the
            // catch.
            return( true );
        }

        /// <summary>
        /// テキストデータのインポート
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="TextFileName">
        /// テキストファイル名(フルパス)</param>
        public static bool ImportText(ref object objMCB2Doc ,
                                      string TextFileName)
        {
            try
            {
                // Only the Boolean result decides success. As the inline notes say, warnings
                // during import still give true.
                bool bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).ImportText( TextFileName ) );
                // true: インポートOK(ワーニングがあってもtrueが返ってくる)
                // false: 処理失敗(ファイルが無い等、2行以上の入力が無い等)

                if (bOK) return( true ); // 処理OK
                                         // 処理失敗
                throw new Exception( "MC-B2 テキストのインポートに失敗しました。" + "\r\n" +
                    "テキストファイル名=[" + TextFileName + "]" );
            }
            catch (Exception ex)
            {
                // A false result is thrown inside the try and caught again here, so a false result
                // and a COM exception both reach the caller as this same message.
                throw new Exception( "MC-B2 テキストのインポートに失敗しました。" + "\r\n" +
                    "テキストファイル名=[" + TextFileName + "]" );
            }
        }

        /// <summary>
        /// スタイルデータのインポート
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="StyleFileName">
        /// テキストファイル名(フルパス)</param>
        public static bool ImportStyle(ref object objMCB2Doc ,
                                       string StyleFileName)
        {
            try
            {
                // Works the same way as ImportText: a true result returns, and anything else ends
                // as one exception naming the style file.
                bool bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).ImportStyle( StyleFileName ) );
                if (bOK) return( true ); // スタイルデータインポートOK
                                         // 処理失敗
                throw new Exception( "MC-B2 スタイルのインポートに失敗しました。" + "\r\n" +
                    "スタイルファイル名=[" + StyleFileName + "]" );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 スタイルのインポートに失敗しました。" + "\r\n" +
                    "スタイルファイル名=[" + StyleFileName + "]" );
            }
        }

        /// <summary>
        /// XMLテキストのインポート
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="XMLFileName">
        /// XMLファイル名(フルパス)</param>
        /// <param name="TableName">
        /// 元データを取り出すテーブル名</param>
        /// <param name="FilterName">
        /// 元データを取り出す条件</param>
        public static bool ImportTextXML(ref object objMCB2Doc ,
                                         string XMLFileName ,
                                         string TableName ,
                                         string FilterName)
        {
            try
            {
                // TableName and FilterName are passed to the server unchanged. Only the XML file
                // name appears in the failure message, so it does not show which table or filter
                // was used.
                bool bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).ImportTextXML(
                    XMLFileName , TableName , FilterName) );
                if (bOK) return( true ); // XMLテキストインポートOK
                                         // 処理失敗
                throw new Exception( "MC-B2 XMLテキストのインポートに失敗しました。" + "\r\n" +
                    "XML ファイル名=[" + XMLFileName + "]" );
            }
            catch (Exception ex)
            {
                // Both the false result and any thrown error end here with the same message.
                throw new Exception( "MC-B2 XMLテキストのインポートに失敗しました。" + "\r\n" +
                    "XML ファイル名=[" + XMLFileName + "]" );
            }
        }
        /// <summary>
        /// 文字列貼り付け処理
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="insString">
        /// 入力文字列</param>
        /// <param name="isCommand">
        /// insStringがコマンドならTrue、テキストならFalse 
        /// MC-B2のコマンド文字列はい文字[<]で始まる文字列</param>
        public static bool ImportString(ref object objMCB2Doc ,
                                        string insString , bool isCommand)
        {
            bool bOK = false;

            try
            {
                // Unlike the file imports above, a false result here is returned to the caller and
                // not thrown. isCommand tells the server whether insString is a command or plain
                // text.
                bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).ImportString(
                        insString , isCommand ) );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 XMLテキストのインポートに失敗しました。" );
            }
            return( bOK );
        }

        /// <summary>
        /// ドキュメントのアクティブ(現在選択されている)マスターページ情報の取得
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        public static MasterPage GetActiveMasterPage( ref object objMCB2Doc )
        {
            // The three master-page getters share one pattern. They fetch a master object, reject
            // null, and copy its properties through GetMasterPageInfo.
            object objMCB2Mast;
            MasterPage masterPage;

            objMCB2Mast = null;
            try
            {
                // Reads the master page the document currently has active. Which one that is
                // depends on the application's state at the time of the call.
                objMCB2Mast = ((dynamic)objMCB2Doc).ActiveMaster;
                if (null == objMCB2Mast)
                {
                    // This throw happens inside the try, so the catch below replaces it. Callers
                    // therefore only ever see the "exception occurred" message, even when the real
                    // cause is a null master.
                    throw new Exception( "MC-B2 マスターページ情報の取得に失敗しました。" );
                }
                // Any property read failure inside the helper is rethrown from there and replaced
                // by the catch below.
                masterPage = GetMasterPageInfo( ref objMCB2Mast );
                return( masterPage );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 マスターページ情報の取得で例外が発生しました。" );
            }
        }

        /// <summary>
        /// ドキュメントのマスターページ情報を添え字から取得
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="index">
        /// 取得したいマスターページ情報の添え字</param>
        public static MasterPage GetMasterPageFromIndex(ref object objMCB2Doc , int index)
        {
            object objMCB2Mast;
            MasterPage masterPage;

            objMCB2Mast = null;
            try
            {
                // The int is passed straight to the collection's Item. Whether it counts from 0 or
                // 1 is decided by the server, not by this code.
                objMCB2Mast = ((dynamic)objMCB2Doc).MasterPages.Item( index );
                if (null == objMCB2Mast)
                {
                    throw new Exception( "MC-B2 マスターページ情報の取得に失敗しました。" );
                }
                masterPage = GetMasterPageInfo( ref objMCB2Mast );
                return( masterPage );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 マスターページ情報の取得で例外が発生しました。" );
            }
        }

        /// <summary>
        /// ドキュメントのマスターページ情報を名前から取得
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="masterName">
        /// 取得したいマスターページ情報の名前</param>
        public static MasterPage GetMasterPageFromName( ref object objMCB2Doc , object masterName )
        {
            object objMCB2Mast;
            MasterPage masterPage;

            objMCB2Mast = null;
            try
            {
                // masterName is declared as object, so whatever value the caller gives, such as a
                // name string, goes to Item unchanged and is bound at run time.
                objMCB2Mast = ((dynamic)objMCB2Doc).MasterPages.Item( masterName );
                if (null == objMCB2Mast)
                {
                    throw new Exception( "MC-B2 マスターページ情報の取得に失敗しました。" );
                }
                masterPage = GetMasterPageInfo( ref objMCB2Mast );
                return( masterPage );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 マスターページ情報の取得で例外が発生しました。" );
            }
        }

        /// <summary>
        /// ドキュメントのマスターページ追加
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="masterPage">
        /// 追加したいマスターページ情報</param>
        /// <param name="isMihiraki">
        /// 見開きならTrue、単一ページならFalse</param>
        /// <param name="compDir">
        /// 綴じの方向 (左綴じor上綴じ)が左綴じならTrue、上綴じならFalse</param>
        public static bool AddMasterPage( ref object objMCB2Doc , 
            MasterPage masterPage , bool isMihiraki , bool compDir)
        {
            bool bOK = false;
            object obj;

            obj = null;
            try
            {
                // The MasterPages collection is read once and reused for Add. A null collection
                // throws inside the try and ends at the catch below.
                obj = ((dynamic)objMCB2Doc).MasterPages;
                if (null == obj)
                {
                    throw new Exception( "MC-B2 マスターページ情報の取得に失敗しました。" );
                }
                ((dynamic)obj).Add(
                    isMihiraki                ,
                    compDir                   ,
                    masterPage.FontName       ,
                    masterPage.SizeW          ,
                    masterPage.SizeH          ,
                    masterPage.CharTume       ,
                    masterPage.TumeVal        ,
                    masterPage.LineVal        ,
                    masterPage.Left           ,
                    masterPage.Top            ,
                    masterPage.Right          ,
                    masterPage.Bottom         ,
                    masterPage.DanNum         ,
                    masterPage.DanVal         ,
                    masterPage.Name
                    );
                bOK = true;
            }
            catch (Exception ex)
            {
                // A null collection and an Add failure both end here with the same message.
                throw new Exception( "MC-B2 マスターページ情報の取得に失敗しました。" );
            }
            // bOK is set to true once Add has returned without an exception; failures are
            // reported by the exception.
            return( bOK );
        }

        /// <summary>
        /// 環境設定情報の取得
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        public static Environment GetEnvironmentInfo( ref object objMCB2Doc )
        {
            // This is not System.Environment, which is a static class and cannot be constructed.
            // It is a type with settable fields, filled from the document's Environment object.
            Environment environment = new Environment();
            object objMCB2Env = null;
            
            try
            {
                // The settings are read through the document object. Each field below is one
                // separate late-bound property read.
                objMCB2Env = ((dynamic)objMCB2Doc).Environment;

                if (null == objMCB2Env)
                {
                    throw new Exception( "MC-B2 環境設定情報の取得に失敗しました。" );
                }
                // The three unit values are converted to short. A value outside the range -32768
                // to 32767 raises an OverflowException, which the catch turns into the general
                // message.
                environment.LineUnit = Conversions.ToShort( ((dynamic)objMCB2Env).LineUnit );
                environment.MojiUnit = Conversions.ToShort( ((dynamic)objMCB2Env).MojiUnit );
                environment.DanUnit = Conversions.ToShort( ((dynamic)objMCB2Env).DanUnit );
                // The six flags go through ToBoolean. A numeric COM value gives false for 0 and
                // true for anything else.
                environment.PointType = Conversions.ToBoolean( ((dynamic)objMCB2Env).PointType );
                environment.ImageLevel = Conversions.ToBoolean( ((dynamic)objMCB2Env).ImageLevel );
                environment.ImagePreview = Conversions.ToBoolean( ((dynamic)objMCB2Env).ImagePreview );
                environment.ImportNumber = Conversions.ToBoolean( ((dynamic)objMCB2Env).ImportNumber );
                environment.ImportParen = Conversions.ToBoolean( ((dynamic)objMCB2Env).ImportParen );
                environment.ImportKatakana = Conversions.ToBoolean( ((dynamic)objMCB2Env).ImportKatakana );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 環境設定情報の取得に失敗しました。" );
            }
            return( environment);
        }

        /// <summary>
        /// ドキュメント内のセクション名全取得
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        public static string[] GetAllSectionName( ref object objMCB2Doc )
        {
            // Builds the section-name array by starting at the head section and following
            // NextSection links. The sections are walked one link at a time rather than read by
            // index.
            string sectionName;
            string[] sectionNameAll;
            int iCount;
            int ii;
            string jump;
            int scount;

            try
            {
                // カウント取得(セクション数)
                iCount = Conversions.ToInteger( ((dynamic)objMCB2Doc).PageStructure.Count );

                // A count below 1 throws inside the try. Like every failure here, it reaches the
                // caller only as the final generic message.
                if (iCount < 1)
                {
                    throw new Exception( "MC-B2 のセクション数の取得に失敗しました。" );
                }

                // Sizes the array to exactly the section count: ((iCount - 1) - 0) + 1 equals
                // iCount, so a count of 3 gives indexes 0 to 2.
                sectionNameAll = new string[((iCount - 1) - 0) + 1];

                sectionName = Conversions.ToString( ((dynamic)objMCB2Doc).PageStructure.HeadSection );
                // A null head-section name is rejected. An empty string passes this check and is
                // stored.
                if (null == sectionName)
                {
                    throw new Exception( "MC-B2 先頭のセクション名の取得に失敗しました。" );
                }
                sectionNameAll[0] = sectionName;

                // scount is the next free slot and jump is the name the next link is read from.
                // Each successful lookup replaces jump, so the walk moves forward one section per
                // call.
                scount = 1;
                jump = sectionName;
                int loopEnd = (iCount - 1);
                // The loop makes iCount calls. With Count 3 and sections A, B, C: [0]=A, Next(A)=B
                // goes to [1], Next(B)=C goes to [2], and the third call, Next(C), fills nothing
                // when it returns null or empty. Any slot that is never filled stays null.
                for (ii = 0; ii <= loopEnd; ii++)
                {
                    // セクションを表すオブジェクトを取得する
                    jump = Conversions.ToString( ((dynamic)objMCB2Doc).PageStructure.NextSection( jump ) );
                    if (!string.IsNullOrEmpty( jump ))
                    {
                        sectionNameAll[scount] = jump;
                        scount++;
                    }
                }
            }
            catch (Exception ex)
            {
                // A write past the end of the array, a COM error and the count check all end with
                // this one message.
                throw new Exception( "MC-B2 セクション名の取得に失敗しました。" );
            }
            return( sectionNameAll );
        }

        /// <summary>
        /// ドキュメントのカラー全部取ってくる
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        public static List<B2Color> GetAllColorInfo( ref object objMCB2Doc )
        {
            int iCount;
            List<B2Color> b2ColorList = new List<B2Color>();
            object objColors;
            B2Color b2Color;
            object objColor;
            int ii;

            try
            {
                // The count is read first. A document with no colours is treated as a failure, not
                // as an empty list.
                iCount = Conversions.ToInteger( ((dynamic)objMCB2Doc).NameManage.Colors.Count );
                if (iCount < 1)
                {
                    throw new Exception( "MC-B2 のカラー数の取得に失敗しました。" );
                }

                objColors = ((dynamic)objMCB2Doc).NameManage.Colors;

                int loopEnd = iCount;
                // The loop runs from 1 to Count inclusive, so colours are fetched 1-based. A count
                // of 3 gives Item(1), Item(2) and Item(3). The collection is read again from the
                // document on each pass.
                for (ii = 1; ii <= loopEnd; ii++)
                {
                    // カラーを表すオブジェクトを取得する
                    objColor = ((dynamic)objMCB2Doc).NameManage.Colors.Item( ii + 0 );
                    // Null items are skipped, so the list can hold fewer entries than Count.
                    if (null != objColor)
                    {
                        b2Color = GetB2ColorInfo( ref objColor );
                        b2ColorList.Add( b2Color );
                    }
                }
            }
            catch (Exception ex)
            {
                // If any colour fails to convert, the list built so far is discarded and only this
                // message is thrown.
                throw new Exception( "MC-B2 カラー情報の取得に失敗しました。" );
            }
            return( b2ColorList );
        }

        /// <summary>
        /// 組版エラー数を取得
        /// </summary>
        /// <param name="objMCB2App">
        /// B2アプリケーションインスタンス</param>
        public static int GetCompErrNum( ref object objMCB2App )
        {
            try
            {
                // The error count is read from the application object, not from a document, so it
                // needs the instance returned by StartB2.
                return( Conversions.ToInteger( ((dynamic)objMCB2App).CompError.Count ) );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 組版エラー数の取得に失敗しました。" );
            }
        }

        /// <summary>
        /// ドキュメントをアクティブにする
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        public static void Activate( ref object objMCB2Doc )
        {
            ((dynamic)objMCB2Doc).Activate();
        }

        /// <summary>
        /// ドキュメント内のセクションをアクティブにする
        /// </summary>
        /// <param name="sectionName">
        /// アクティブにするセクション名</param>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        public static void ActivateSection( ref object objMCB2Doc , string sectionName )
        {
            ((dynamic)objMCB2Doc).PageStructure.Activate( sectionName );
        }

        /// <summary>
        /// テキスト形式でエクスポート
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="format">
        /// 形式 1:ユニコード(設定ファイルを出力しない)
        /// 2:ユニコード(設定ファイルを出力する)
        /// 3:S-JIS(設定ファイルを出力しない)
        /// 4:S-JIS(設定ファイルを出力する)
        /// 5:Big5(設定ファイルを出力しない)
        /// 6:Big5(設定ファイルを出力する)
        /// 7:Unicode(Java用エスケープ記法に変換)(設定ファイル出力なし)
        /// </param>
        /// <param name="FileName">
        /// エクスポートファイル名[拡張子付フルパス]</param>
        public static bool ExportText( ref object objMCB2Doc , short format , string FileName)
        {
            bool bOK = false;

            try
            {
                // The format code is passed through without any check. Per the parameter notes, 1
                // to 7 choose the encoding and whether a settings file is written.
                bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).ExportText2( format , FileName ) );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 ドキュメントのテキストエクスポートに失敗しました。" );
            }
            return( bOK );
        }

        /// <summary>
        /// スタイル形式でエクスポート
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="format">
        /// 形式 1(ユニコード) ,2(S-JIS) ,3(Big5 繁体字中国)</param>
        /// <param name="FileName">
        /// エクスポートファイル名[拡張子付フルパス]</param>
        public static bool ExportStyle(ref object objMCB2Doc , short format , string FileName)
        {
            bool bOK = false;

            try
            {
                // Same pattern as ExportText. The format code goes to ExportStyle2 unchanged, and
                // the server's Boolean result is returned.
                bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).ExportStyle2( format , FileName ) );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 ドキュメントのスタイルエクスポートに失敗しました。" );
            }
            return( bOK );
        }

        /// <summary>
        /// テキストをB2-ex+形式でエクスポート
        /// 2021/10/21 追加
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="format">
        /// 形式 1(ユニコード) ,2(S-JIS) ,3(Big5 繁体字中国)</param>
        /// <param name="FileName">
        /// エクスポートファイル名[拡張子付フルパス]</param>
        /// <param name="isAll">
        /// true = ドキュメントすべて、false = 現在アクティブ選択されたセクションのみ</param>
        /// <param name="paramStructFileName">
        /// B2-ex+ストラクチャファイル名</param>
        public static bool ExportTextExPlus( ref object objMCB2Doc , 
            short format , string FileName , bool isAll , string paramStructFileName )
        {
            bool bOK = false;

            try
            {
                // When isAll is false, only the currently active section is exported. Calling
                // ActivateSection beforehand chooses which section that is.
                bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).ExportTextExPlus(
                    format , FileName , isAll , paramStructFileName ) );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 ドキュメントのテキストB2-ex+形式出力に失敗しました。" );
            }
            return( bOK );
        }


        /// <summary>
        /// ドキュメントの上書き保存
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        public static bool Save(ref object objMCB2Doc)
        {
            bool bOK = false;

            try
            {
                // Overwrites the document's existing file. A false result is returned, not thrown.
                bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).Save() );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 ドキュメントの上書き保存に失敗しました。" );
            }
            return( bOK );
        }

        /// <summary>
        /// ドキュメント作成
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="FileName">
        /// 保存ファイル名[拡張子付フルパス]</param>
        public static bool SaveAs(ref object objMCB2Doc , string FileName)
        {
            bool bOK = false;

            try
            {
                // Saves under the given full path. A false result is returned to the caller, and
                // only a thrown error becomes an exception.
                bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).SaveAs( FileName ) );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2ドキュメントの保存に失敗しました。" );
            }
            return( bOK );
        }

        /// <summary>
        /// テンプレートの上書き保存
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="FileName">
        /// 保存ファイル名[拡張子付フルパス]</param>
        public static bool SaveTemplate(ref object objMCB2Doc , string FileName)
        {
            bool bOK = false;

            try
            {
                // Saves the document as a template to FileName. Only a thrown error is turned into
                // an exception.
                bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).SaveTemplate( FileName ) );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 テンプレートの保存に失敗しました。" );
            }
            return( bOK );
        }

        /// <summary>
        /// ページ高さを長さで取得
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <return>
        /// ページ高さ(mm)</return>
        public static long GetPageH( ref object objMCB2Doc )
        {
            // The -1 default is never returned, because a failure throws instead.
            long retVal = -1;

            try
            {
                // PageH is called as a method. ToLong rounds a fractional value to the nearest
                // whole number, with halves going to the even neighbour: 210.5 becomes 210 and
                // 211.5 becomes 212.
                retVal = Conversions.ToLong( ((dynamic)objMCB2Doc).PageH() );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2ドキュメントのページ高さ取得に失敗しました。" );
            }
            return( retVal );
        }

        /// <summary>
        /// ページ幅を長さで取得
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <return>
        /// ページ幅(mm)</return>
        public static long GetPageW( ref object objMCB2Doc )
        {
            long retVal = -1;

            try
            {
                // Same conversion as GetPageH. For example, 148.5 becomes 148.
                retVal = Conversions.ToLong( ((dynamic)objMCB2Doc).PageW() );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2ドキュメントのページ幅取得に失敗しました。" );
            }
            return( retVal );
        }

        /// <summary>
        /// 本文テキストの削除
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="SectionName">
        /// テキストを削除するセクション名</param>
        public static bool RemoveBodyText(ref object objMCB2Doc , string SectionName)
        {
            try
            {
                // Removes the body text of the named section and returns the server's result
                // unchanged. Only a thrown error becomes an exception.
                bool bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).RemoveBodyText( SectionName ) );
                return( bOK );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 本文テキストの削除に失敗しました。" );
            }
        }

        /// <summary>
        /// カラー登録
        /// </summary>
        /// <param name="objMCB2Doc">
        /// B2ドキュメントインスタンス</param>
        /// <param name="name">
        /// カラー名称</param>
        /// 以下の等4つの何れかのパラメータを必ず入力
        /// <param name="colorType">
        /// カラー種別 (１：ＲＧＢ , ２：ＣＭＹＫ , ３：スポット)</param>
        /// <param name="c1">
        /// 第1番目の値 (ＲＧＢ：Ｒ, ＣＭＹＫ：Ｃ, スポット：選ばない)</param>
        /// <param name="c2">
        /// 第2番目の値 (ＲＧＢ：Ｇ, ＣＭＹＫ：Ｍ, スポット：選ばない)</param>
        /// <param name="c3">
        /// 第3番目の値 (ＲＧＢ：Ｂ, ＣＭＹＫ：Ｙ, スポット：選ばない)</param>
        /// <param name="c4">
        /// 第4番目の値 (ＲＧＢ：選ばない, ＣＭＹＫ：Ｋ, スポット：掛け合わせパーセンテージ (0から100))</param>
        public static bool AddColor( ref object objMCB2Doc , string name , short colorType , 
            short c1 , short c2, short c3 , short c4 )
        {
            bool bOK = false;

            try
            {
                // The values are passed as short with no range or type check. For a spot colour,
                // c4 carries the 0 to 100 percentage and c1 to c3 are ignored by the server, as
                // the parameter notes state.
                bOK = Conversions.ToBoolean(
                    ((dynamic)objMCB2Doc).NameManage.AddColor(
                    name , colorType , c1 , c2 , c3 , c4 ) );
            }
            catch (Exception ex)
            {
                throw new Exception( "MC-B2 ドキュメントのカラー登録に失敗しました。" );
            }
            return bOK;
        }

        /// <summary>
        /// カラー情報を取得
        /// </summary>
        /// <param name="objMCB2Color">
        /// カラーオブジェクト</param>
        /// <return>
        /// カラー情報</return>
        private static B2Color GetB2ColorInfo( ref object objMCB2Color )
        {
            // Every field is read whatever the ColorType is, so the RGB, CMYK and spot values are
            // all copied even when only one set applies.
            B2Color b2Color = new B2Color();

            try
            {
                b2Color.ColorName = Conversions.ToString( ((dynamic)objMCB2Color).ColorName );
                b2Color.ColorType = Conversions.ToShort( ((dynamic)objMCB2Color).ColorType );
                b2Color.RGB_r = Conversions.ToShort( ((dynamic)objMCB2Color).RGB_r );
                b2Color.RGB_g = Conversions.ToShort( ((dynamic)objMCB2Color).RGB_g );
                b2Color.RGB_b = Conversions.ToShort( ((dynamic)objMCB2Color).RGB_b );
                b2Color.CMYK_c = Conversions.ToShort( ((dynamic)objMCB2Color).CMYK_c );
                b2Color.CMYK_m = Conversions.ToShort( ((dynamic)objMCB2Color).CMYK_m );
                b2Color.CMYK_y = Conversions.ToShort( ((dynamic)objMCB2Color).CMYK_y );
                b2Color.CMYK_k = Conversions.ToShort( ((dynamic)objMCB2Color).CMYK_k );
                b2Color.IsSpot = Conversions.ToBoolean( ((dynamic)objMCB2Color).IsSpot );
                b2Color.SpotName = Conversions.ToString( ((dynamic)objMCB2Color).SpotName );
            }
            catch (Exception ex)
            {
                // Rethrows the original exception with its stack trace intact. GetAllColorInfo
                // then replaces it with its own message.
                throw;
            }
            return( b2Color );
        }

        /// <summary>
        /// マスターページ情報を取得
        /// </summary>
        /// <param name="objMCB2Mast">
        /// マスターオブジェクト</param>
        /// <return>
        /// マスターページ情報</return>
        private static MasterPage GetMasterPageInfo( ref object objMCB2Mast )
        {
            // The Name property is read first. Only CompDir has a fallback; a failure reading any
            // other property ends the whole read.
            MasterPage masterPage = new MasterPage();

            try
            {
                masterPage.Name = Conversions.ToString( ((dynamic)objMCB2Mast).Name );
                // CompDir has its own handler, so a master whose CompDir cannot be read or
                // converted still gives a result.
                try
                {
                    masterPage.CompDir = Conversions.ToBoolean( ((dynamic)objMCB2Mast).CompDir );
                }
                catch (Exception ex)
                {
                    // The fallback is true, which the AddMasterPage notes define as left binding.
                    masterPage.CompDir = true;
                }
                masterPage.FontName = Conversions.ToString( ((dynamic)objMCB2Mast).FontName );
                masterPage.SizeH = Conversions.ToLong( ((dynamic)objMCB2Mast).SizeH );
                masterPage.SizeW = Conversions.ToLong( ((dynamic)objMCB2Mast).SizeW );
                masterPage.CharTume = Conversions.ToBoolean( ((dynamic)objMCB2Mast).CharTume );
                masterPage.TumeVal = Conversions.ToLong( ((dynamic)objMCB2Mast).TumeVal );
                masterPage.LineVal = Conversions.ToLong( ((dynamic)objMCB2Mast).LineVal );
                masterPage.Left = Conversions.ToLong( ((dynamic)objMCB2Mast).Left );
                masterPage.Top = Conversions.ToLong( ((dynamic)objMCB2Mast).Top );
                masterPage.Right = Conversions.ToLong( ((dynamic)objMCB2Mast).Right );
                masterPage.Bottom = Conversions.ToLong( ((dynamic)objMCB2Mast).Bottom );
                masterPage.DanNum = Conversions.ToShort( ((dynamic)objMCB2Mast).DanNum );
                masterPage.DanVal = Conversions.ToLong( ((dynamic)objMCB2Mast).DanVal );
                masterPage.KumiModeName = Conversions.ToString( ((dynamic)objMCB2Mast).KumiModeName );
                masterPage.DanKei = Conversions.ToBoolean( ((dynamic)objMCB2Mast).DanKei );
                masterPage.ForeSpace = Conversions.ToLong( ((dynamic)objMCB2Mast).ForeSpace );
                masterPage.BackSpace = Conversions.ToLong( ((dynamic)objMCB2Mast).BackSpace );
                masterPage.LineName = Conversions.ToString( ((dynamic)objMCB2Mast).LineName );
                masterPage.LineColor = Conversions.ToString( ((dynamic)objMCB2Mast).LineColor );
                masterPage.LineColorShade = Conversions.ToString( ((dynamic)objMCB2Mast).LineColorShade );
                masterPage.LineThick = Conversions.ToLong( ((dynamic)objMCB2Mast).LineThick );
                
            }
            catch (Exception ex)
            {
                // Rethrows unchanged. Each of the three master-page getters then replaces this
                // with its own message.
                throw;
            }
            return masterPage;
        }
    }
}
