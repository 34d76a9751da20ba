/*
 * Declares the entry points of MT5.DLL as static P/Invoke methods, each returning the library's
 * int status code. Only the file name is given, so each function is bound by name on first use.
 * MTAPI loads MT5.dll from the MathType System folder beforehand, and Windows reuses a module
 * already loaded under the same name. MTAPI calls MTClearClipboard, MTEquationOnClipboard,
 * MTGetPrefsFromClipboard, MTXFormSetTranslator and MTXFormEqn from this class, and the rest are
 * declared but not called there.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CaldaRa.MathType
{
    public class MTAPI5
    {
        [DllImport("MT5.DLL")]
        public static extern int
           MTAPIVersion(Int16 api);

        /// <summary>
        /// Version 5 has this and MTTermAPI where MTAPI6 has MTAPIConnect and MTAPIDisconnect.
        /// MTAPI calls neither for version 5.
        /// </summary>
        [DllImport("MT5.DLL")]
        public static extern int
           MTInitAPI(Int16 options, Int16 timeout);

        [DllImport("MT5.DLL")]
        public static extern int
           MTTermAPI();

        [DllImport("MT5.DLL")]
        public static extern int
          MTEquationOnClipboard();

        [DllImport("MT5.DLL")]
        public static extern int
          MTClearClipboard();

        [DllImport("MT5.DLL")]
        public static extern int
          MTGetLastDimension(Int16 dimIndex);

        [DllImport("MT5.DLL")]
        public static extern int
          MTOpenFileDialog(Int16 fileType,
                           string title,
                           string dir,
                           string file,
                           Int16 fileLen);

        [DllImport("MT5.DLL")]
        public static extern int
          MTGetPrefsFromClipboard(StringBuilder prefs,
                                  Int16 prefsLen);

        [DllImport("MT5.DLL")]
        public static extern int
          MTGetPrefsFromFile(string prefFile,
                             string prefs,
                             Int16 prefsLen);

        [DllImport("MT5.DLL")]
        public static extern int
          MTConvertPrefsToUIForm(string inPrefs,
                                 string outPrefs,
                                 Int16 outPrefsLen);

        [DllImport("MT5.DLL")]
        public static extern int
          MTGetPrefsMTDefault(string prefs,
                              Int16 prefsLen);

        [DllImport("MT5.DLL")]
        public static extern int
          MTSetMTPrefs(Int16 mode,
                       string prefs,
                       Int16 timeout);
        [DllImport("MT5.DLL")]
        public static extern int
          MTGetTranslatorsInfo(Int16 infoIndex);

        [DllImport("MT5.DLL")]
        public static extern int
          MTEnumTranslators(Int16 index,
                            string transName,
                            Int16 transNameLen,
                            string transDesc,
                            Int16 transDescLen,
                            string transFile,
                            Int16 transFileLen);

        [DllImport("MT5.DLL")]
        public static extern int
          MTXFormReset();

        [DllImport("MT5.DLL")]
        public static extern int
          MTXFormAddVarSub(Int16 options,
                           Int16 findType,
                           string find,
                           int findLen,
                           Int16 replaceType,
                           string replace,
                           int replaceLen,
                           Int16 replaceStyle);

        [DllImport("MT5.DLL")]
        public static extern int
          MTXFormSetTranslator(Int16 options,
                               string transName);

        [DllImport("MT5.DLL")]
        public static extern int
          MTXFormSetPrefs(Int16 prefType,
                          string prefStr);

        /// <summary>
        /// No CharSet is set on the import, so string arguments are marshalled as ANSI text. The
        /// dims struct is shared with MTAPI6 through MTAPI.MTAPI_DIMS.
        /// </summary>
        [DllImport("MT5.DLL")]
        public static extern int
          MTXFormEqn(Int16 src,
                     Int16 srcFmt,
                     string srcData,
                     int srcDataLen,
                     Int16 dst,
                     Int16 dstFmt,
                     string dstData,
                     int dstDataLen,
                     string dstPath,
                     ref MTAPI.MTAPI_DIMS dims);

        [DllImport("MT5.DLL")]
        public static extern int
          MTXFormGetStatus(Int16 index);
    }
}
