/*
 * Loads one version of the MathType library from the MathType folder and routes each wrapper call
 * to MTAPI5 or MTAPI6, chosen by the version recorded at load time. The constructor tries a
 * configured version, then MT5, then MT6, and stores the version and the DLL's product minor
 * number; if none loads, it throws. Callers use the wrappers between construction and Clean, which
 * frees the loaded module. For version 6, MTAPIConnect and MTAPIDisconnect are passed through,
 * while version 5 treats both as no-ops returning 0. Any version other than 5 or 6 makes every
 * wrapper return 0 without a native call.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Text;

namespace CaldaRa.MathType
{
    public class MTAPI
    {
        #region MathTypeAPIのDLLから関数のマッピング

        public const short MTAPI_VERSION = 5;

        public const short mtversMajVerHi = 1535;
        public const short mtversMajVerLo = 1280;
        public const short mtversMinVer   = 1280;

        /// <summary>
        /// Equal to the Windows MAX_PATH length of 260 characters.
        /// </summary>
        public const int MTAPI_MAX_PATH = 260;

        // mtReturnCodes
        public const int mtOK                   =  0;
        /// <summary>
        /// Zero and the positive codes report success, and the positive ones are distinct bits (1,
        /// 2, 4, 8) named by kind of equation. Negative codes below are errors.
        /// </summary>
        public const int mtOLE_EQUATION         =  1;
        public const int mtWMF_EQUATION         =  2;
        public const int mtMAC_PICT_EQUATION    =  4;  // included for backward compatibility
        public const int mtOLE2_EQUATION        =  8;

        // mtErrorCodes
        public const int mtMT_NOT_FOUND         = -1;
        /// <summary>
        /// Errors run from -1 to -18, with -9999 as the catch-all mtERROR. MTAPIConnect hands any
        /// value other than mtOK straight back to its caller.
        /// </summary>
        public const int mtMT_CANT_RUN          = -2;
        public const int mtMT_BAD_VERSION       = -3;
        public const int mtMT_IN_USE            = -4;
        public const int mtMT_NOT_RUNNING       = -5;
        public const int mtRUN_TIMEOUT          = -6;
        public const int mtNOT_EQUATION         = -7;
        public const int mtFILE_NOT_FOUND       = -8;
        public const int mtMEMORY               = -9;
        public const int mtBAD_FILE             = -10;
        public const int mtDATA_NOT_FOUND       = -11;
        public const int mtTOO_MANY_SESSIONS    = -12;
        public const int mtSUBSTITUTION_ERROR   = -13;
        public const int mtTRANSLATOR_ERROR     = -14;
        public const int mtPREFERENCE_ERROR     = -15;
        public const int mtBAD_PATH             = -16;
        public const int mtFILE_ACCESS          = -17;
        public const int mtFILE_WRITE_ERROR     = -18;
        public const int mtERROR                = -9999;


        // mtInitFlags
        public const short mtinitLAUNCH_AS_NEEDED = 0;  // launch Mathtype if required by a conversion
        /// <summary>
        /// MTAPIConnect in this class always passes mtinitLAUNCH_AS_NEEDED, which is 0.
        /// </summary>
        public const short mtinitLAUNCH_NOW       = 1;  // immediately launch MathType if not already running

        // mtGetDimFields
        public const short mtdimFIRST             = 1;  // dimWidth is equal to first field value
        /// <summary>
        /// FIRST and LAST bound the field indexes to 1 through 5, and FIRST shares its value with
        /// WIDTH.
        /// </summary>
        public const short mtdimWIDTH             = 1;
        public const short mtdimHEIGHT            = 2;
        public const short mtdimBASELINE          = 3;
        public const short mtdimHORIZ_POS_TYPE    = 4;  // indicates whether formula position is
                                                        //  mtHORIZ_MARGIN_RELATIVE (0) or page-relative (1)
        public const short mtdimHORIZ_POS         = 5;
        public const short mtdimLAST              = 5;  // dimXPos is equal to last field value

        // mtGetTransInfo
        public const short mttrnCOUNT             = 1;  // return the number of translators
        public const short mttrnMAX_NAME          = 2;  // get max size of the xlat names
        public const short mttrnMAX_DESC          = 3;  // get max size of the xlat descs
        public const short mttrnMAX_FILE          = 4;  // get max size of the xlat files
        public const short mttrnOPTIONS           = 5;  // get the options used by iTranslator

        // mtXFormPrefTypes values
        public const short mtxfmPREF_EXISTING     = 1;  // mtXFormEqn will use the existing xlat pref setting
        public const short mtxfmPREF_MTDEFAULT    = 2;  // mtXFormEqn will use the mtDefault
        public const short mtxfmPREF_USER         = 3;
        public const short mtxfmPREF_LAST         = 3;  // mtPREF_USER is equal to the last value

        // mtxfmTRANSL_options values
        public const short mtxfmTRANSL_INC_NONE             = 0;
        /// <summary>
        /// These are distinct bits, so they can be OR-ed together. Example: INC_NAME | INC_DATA =
        /// 0x0003.
        /// </summary>
        public const short mtxfmTRANSL_INC_NAME             = 0x0001;
        public const short mtxfmTRANSL_INC_DATA             = 0x0002;
        public const short mtxfmTRANSL_INC_MTDEFAULT        = 0x0004;
        public const short mtxfmTRANSL_INC_CLIPBOARD_EXTRA  = 0x0008;

        // mtxfmFORMAT values
        public const int mtxfmSTAT_PREF            =  -3;
        /// <summary>
        /// The STAT codes reuse -3 to -1, the same numbers as LOCAL, CLIPBOARD and PREVIOUS below.
        /// A bare -1 cannot tell the two sets apart, so use the named constant that fits the
        /// argument.
        /// </summary>
        public const int mtxfmSTAT_TRANSL          =  -2;
        public const int mtxfmSTAT_ACTUAL_LEN      =  -1;
        public const short mtxfmPREVIOUS           =  -1;  // data in previous conversion
        public const short mtxfmCLIPBOARD          =  -2;  // data on Windows clipboard
        public const short mtxfmLOCAL              =  -3;  // use stored data
        public const short mtxfmFILE               =  -4;  // file
        public const short mtxfmMTEF               =   4;
        public const short mtxfmHMTEF              =   5;
        public const short mtxfmPICT               =   6;  // PICT for Macintosh
        public const short mtxfmTEXT               =   7;  // text string for linearization
        public const short mtxfmHTEXT              =   8;  // formatted text string
        public const short mtxfmGIF                =   9;  // GIF89a for Web
        public const short mtxfmEPS_NONE           =  10;
        public const short mtxfmEPS_WMF            =  11;
        public const short mtxfmEPS_TIFF           =  12;

        // mtxfmSetPrefs constants
        public const short mtprfMODE_NEXT_EQN      = 1;
        public const short mtprfMODE_MTDEFAULT     = 2;
        public const short mtprfMODE_INLINE        = 4;

        // mtxfmVARSUB constants
        public const short mtxfmSUBST_ALL          = 0;
        public const short mtxfmSUBST_ONE          = 1;
        public const short mtxfmVAR_SUB_BAD        = -1;
        public const short mtxfmVAR_SUB_PLAIN_TEXT = 0;
        public const short mtxfmVAR_SUB_MTEF_TEXT  = 1;
        public const short mtxfmVAR_SUB_MTEF_BINARY= 2;
        public const short mtxfmVAR_SUB_DELETE     = 3;
        public const short mtxfmVAR_SUB_MAX        = 4;

        // mtSELSTYLE constants
        public const short mtxfmSTYLE_FIRST        = 1;
        public const short mtxfmSTYLE_TEXT         = 1;
        public const short mtxfmSTYLE_FUNCTION     = 2;
        public const short mtxfmSTYLE_VARIABLE     = 3;
        public const short mtxfmSTYLE_LCGREEK      = 4;
        public const short mtxfmSTYLE_UCGREEK      = 5;
        public const short mtxfmSTYLE_SYMBOL       = 6;
        public const short mtxfmSTYLE_VECTOR       = 7;
        public const short mtxfmSTYLE_NUMBER       = 8;
        public const short mtxfmSTYLE_LAST         = 8; // mtxfmSTYLE_NUMBER is equal to the last value




        // 構造体
        // MTAPI_DIMS
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	    public struct MTAPI_DIMS 
        {
            /// <summary>
            /// Sequential layout keeps the fields in this order in memory. MTXFormEqn takes this
            /// struct by ref, so the native call writes the baseline and bounding rectangle back
            /// into the caller's copy.
            /// </summary>
            public Int16 baseline;
            public RECT bounds;
        }

        // RECT
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct RECT 
        {
		    /// <summary>
		    /// Four 32-bit edges in left, top, right, bottom order, laid out like a native RECT.
		    /// </summary>
		    public Int32 left;
		    public Int32 top;
		    public Int32 right;
		    public Int32 bottom;
	    }

        // mtxfmData.MTAPI_PICT
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	    public struct MTAPI_PICT 
	    {
		    /// <summary>
		    /// Four 32-bit fields in sequential order. No wrapper in this class takes this struct.
		    /// </summary>
		    public Int32 mm;
		    public Int32 xExt;
		    public Int32 yExt;
		    public Int32 hMF;
	    }	
        #endregion

        #region メンバ変数

        /// <summary>
        /// 利用できるMathTypeのバージョン
        /// </summary>
        private Int16 _version = 0;
        /// <summary>
        /// 利用できるMathTypeの内部バージョン
        /// </summary>
        private Int32 _minor = 0;
        // MathTypeライブラリのハンドル
        private Int32 _hmod = 0;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MTAPI(string mathTypeDir)
        {
            // Tries the configured version first, then MT5, then MT6, and keeps the first DLL that
            // loads. Any failure, including the exception thrown below, is logged and passed on to
            // the caller, which turns math conversion off.
            try
            {
                // A configured version of 0 skips straight to the fixed MT5 and then MT6 attempts.
                // Example: a setting of 6 with folder X loads X\System\MT6.dll, sets the version
                // to 6 and reads that file's minor number.
                if(EnvironmentSetting.Instance.MathTypeVersion != 0)
                {
                    _hmod = Win32.KERNEL32.LoadLibrary(
                                            Path.Combine(mathTypeDir, @"System\MT" + EnvironmentSetting.Instance.MathTypeVersion.ToString() + ".dll"));
                    // If the configured DLL fails to load, the handle stays 0 and control falls
                    // through to MT5 and MT6, so the version used can differ from the configured
                    // one.
                    if(_hmod != 0)
                    {
                        // The configured number is stored as is. A value other than 5 or 6 makes
                        // every wrapper below skip the native call and return 0.
                        _version = EnvironmentSetting.Instance.MathTypeVersion;
                        FileVersionInfo info = FileVersionInfo.GetVersionInfo(
                                 Path.Combine(mathTypeDir, @"System\MT" + EnvironmentSetting.Instance.MathTypeVersion.ToString() + ".dll"));
                        // Reads ProductMinorPart from the version resource of the same file that
                        // was loaded. The value is only stored for the Minor property.
                        _minor = info.ProductMinorPart;
                        return;
                    }
                }

                // MT5 is tried before MT6, so when both files are present and no version is
                // configured, version 5 is used.
                _hmod = Win32.KERNEL32.LoadLibrary(Path.Combine(mathTypeDir, @"System\MT5.dll"));

                if(_hmod != 0)
                {
                    _version = 5;
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(
                            Path.Combine(mathTypeDir, @"System\MT5.dll"));
                    _minor = info.ProductMinorPart;
                    return;
                }

                _hmod = Win32.KERNEL32.LoadLibrary(Path.Combine(mathTypeDir, @"System\MT6.dll"));

                if(_hmod != 0)
                {
                    _version = 6;
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(
                            Path.Combine(mathTypeDir, @"System\MT6.dll"));
                    _minor = info.ProductMinorPart;
                    return;
                }
                
                // Reached only when every attempt returned a zero handle. The catch below logs it
                // and rethrows it.
                throw new ApplicationException("MathType ライブラリのロードに失敗しました。");
            }
            catch
            {
                ProcessLog.Out("MathType の初期化処理に失敗しました。");
                // A throw without an operand keeps the original exception and stack trace, so the
                // caller sees the load failure or any exception from the version lookup.
                throw;
            }
        }

        #endregion

        #region 関数

        // MathTypeのAPIの解放処理を行う
        public void Clean()
        {
            try
            {
                // A zero handle means nothing was loaded, so FreeLibrary is skipped.
                if(_hmod != 0)
                {
                    Win32.KERNEL32.FreeLibrary(_hmod);
                }
            }
            catch
            {
                // Failures are logged and swallowed, so Clean does not throw to its caller.
                ProcessLog.Out("MathTypeの解放処理でエラーが発生しました。");
            }
        }

        public int MTClearClipboard()
        {
            int ret = 0;

            // Dispatches on the loaded version. P/Invoke resolves a DLL on the first call to one
            // of its functions, so the class for the version that was not loaded is never bound.
            switch(_version)
            {
                case 5:
                    {
                        ret = MTAPI5.MTClearClipboard();
                        break;
                    }
                case 6:
                    {
                        ret = MTAPI6.MTClearClipboard();
                        break;
                    }
            }

            return ret;
        }

        public int MTAPIConnect()
        {
            int ret = 0;

            // Only version 6 has a connect call. MTAPI5 declares no MTAPIConnect.
            switch(_version)
            {
                case 6:
                    // The timeout is 1000. Version 5 skips this call and returns 0 without
                    // connecting.
                    ret = MTAPI6.MTAPIConnect(mtinitLAUNCH_AS_NEEDED, 1000);
                    // Returning early and breaking both return ret, so a failure code reaches the
                    // caller the same way mtOK does.
                    if(ret != mtOK)
                    {
                        return ret;
                    }
                    break;
            }

            return ret;
        }

        public int MTAPIDisconnect()
        {
            int ret = 0;

            // An exception from the native call is logged and swallowed. The result then stays 0,
            // the same value as mtOK.
            try
            {
                switch(_version)
                {
                    case 6:
                        ret = MTAPI6.MTAPIDisconnect();
                        break;
                }
            }
            catch
            {
                ProcessLog.Out("MathTypeの解放処理でエラーが発生しました。");
            }

            return ret;
        }

        public int MTXFormEqn(Int16 src,
                                     Int16 srcFmt,
                                     string srcData,
                                     int srcDataLen,
                                     Int16 dst,
                                     Int16 dstFmt,
                                     string dstData,
                                     int dstDataLen,
                                     string dstPath,
                                     ref MTAPI_DIMS dims)
        {
            // Passes every argument through unchanged. Because dims is passed by ref, the native
            // side fills the caller's struct with the baseline and bounds of the result.
            int ret = 0;

            switch(_version)
            {
                case 5:
                    ret = MTAPI5.MTXFormEqn(src, srcFmt, srcData, srcDataLen, dst, dstFmt, dstData, dstDataLen, dstPath, ref dims);
                    break;
                case 6:
                    ret = MTAPI6.MTXFormEqn(src, srcFmt, srcData, srcDataLen, dst, dstFmt, dstData, dstDataLen, dstPath, ref dims);
                    break;
            }

            return ret;
        }

        public int MTXFormSetTranslator(Int16 options, string transName)
        {
            int ret = 0;

            switch(_version)
            {
                case 5:
                    ret = MTAPI5.MTXFormSetTranslator(options, transName);
                    break;
                case 6:
                    ret = MTAPI6.MTXFormSetTranslator(options, transName);
                    break;
            }

            return ret;
        }


        public int MTEquationOnClipboard()
        {
            int ret = 0;

            switch(_version)
            {
                case 5:
                    ret = MTAPI5.MTEquationOnClipboard();
                    break;
                case 6:
                    ret = MTAPI6.MTEquationOnClipboard();
                    break;
            }

            return ret;
        }

        public int MTGetPrefsFromClipboard()
        {
            int ret = 0;

            switch(_version)
            {
                case 5:
                    // An empty StringBuilder with length 0 gives the API no room for preference
                    // text, so only the return code comes back.
                    ret = MTAPI5.MTGetPrefsFromClipboard(new StringBuilder(), 0);
                    break;
                case 6:
                    ret = MTAPI6.MTGetPrefsFromClipboard(new StringBuilder(), 0);
                    break;
            }

            return ret;
        }
        
        #endregion

        #region プロパティ
        
        /// <summary>
        /// MathTypeのバージョン
        /// </summary>
        public Int16 Version
        {
            get { return _version; }
            // Setting Version changes which DLL class later wrappers call, without loading any
            // library.
            set { _version = value; }
        }

        /// <summary>
        /// MathType内部のバージョン
        /// </summary>
        public int Minor
        {
            get { return _minor; }
            // Set by the constructor from the loaded DLL's file version. Nothing in this class
            // reads it.
            set { _minor = value; }
        }

        #endregion
    }
}
