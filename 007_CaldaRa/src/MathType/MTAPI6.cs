/*
 * Declares the entry points of MT6.DLL as static P/Invoke methods, each returning the library's
 * int status code, and bound by DLL name on first use. The set matches MTAPI5 except that
 * MTAPIConnect and MTAPIDisconnect take the place of MTInitAPI and MTTermAPI. Every shared
 * function has the same parameter list as in MTAPI5, so MTAPI can forward identical arguments to
 * either class.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CaldaRa.MathType
{
    public class MTAPI6
    {
        /// <summary>
        /// MTAPI calls this with mtinitLAUNCH_AS_NEEDED and 1000. The timeout is an Int16, so
        /// values above 32767 cannot be passed.
        /// </summary>
        [DllImport("MT6.DLL")]
        public static extern int
            MTAPIConnect(Int16 options, Int16 timeout);

        /// <summary>
        /// MTAPI calls this from its MTAPIDisconnect wrapper, which logs any exception instead of
        /// rethrowing it.
        /// </summary>
        [DllImport("MT6.DLL")]
        public static extern int
           MTAPIDisconnect();

        [DllImport("MT6.DLL")]
        public static extern int
           MTAPIVersion(Int16 api);

        [DllImport("MT6.DLL")]
        public static extern int
          MTClearClipboard();

        [DllImport("MT6.DLL")]
        public static extern int
          MTConvertPrefsToUIForm(string inPrefs,
                                 string outPrefs,
                                 Int16 outPrefsLen);

        [DllImport("MT6.DLL")]
        public static extern int
          MTEnumTranslators(Int16 index,
                            string transName,
                            Int16 transNameLen,
                            string transDesc,
                            Int16 transDescLen,
                            string transFile,
                            Int16 transFileLen);

        [DllImport("MT6.DLL")]
        public static extern int
          MTEquationOnClipboard();

        [DllImport("MT6.DLL")]
        public static extern int
          MTGetLastDimension(Int16 dimIndex);

        /// <summary>
        /// prefsLen must not exceed the StringBuilder's capacity. MTAPI passes an empty one with 0.
        /// </summary>
        [DllImport("MT6.DLL")]
        public static extern int
          MTGetPrefsFromClipboard(StringBuilder prefs,
                                  Int16 prefsLen);

        [DllImport("MT6.DLL")]
        public static extern int
          MTGetPrefsFromFile(string prefFile,
                             string prefs,
                             Int16 prefsLen);

        [DllImport("MT6.DLL")]
        public static extern int
          MTGetPrefsMTDefault(string prefs,
                              Int16 prefsLen);

        [DllImport("MT6.DLL")]
        public static extern int
          MTGetTranslatorsInfo(Int16 infoIndex);

        [DllImport("MT6.DLL")]
        public static extern int
          MTOpenFileDialog(Int16 fileType,
                           string title,
                           string dir,
                           string file,
                           Int16 fileLen);

        [DllImport("MT6.DLL")]
        public static extern int
          MTSetMTPrefs(Int16 mode,
                       string prefs,
                       Int16 timeout);

        [DllImport("MT6.DLL")]
        public static extern int
          MTXFormAddVarSub(Int16 options,
                           Int16 findType,
                           string find,
                           int findLen,
                           Int16 replaceType,
                           string replace,
                           int replaceLen,
                           Int16 replaceStyle);

        /// <summary>
        /// Same parameter list as MTAPI5.MTXFormEqn, with the dims struct filled through the ref
        /// parameter.
        /// </summary>
        [DllImport("MT6.DLL")]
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

        [DllImport("MT6.DLL")]
        public static extern int
          MTXFormGetStatus(Int16 index);

        [DllImport("MT6.DLL")]
        public static extern int
          MTXFormReset();

        [DllImport("MT6.DLL")]
        public static extern int
          MTXFormSetPrefs(Int16 prefType,
                          string prefStr);

        [DllImport("MT6.DLL")]
        public static extern int
          MTXFormSetTranslator(Int16 options,
                               string transName);
    }
    
}
