/*
 * Declares the native license library's entry points and result codes. License combines the checks
 * for three feature names into one decision. Check optionally turns on the library's logging from
 * a registry binary value. It then runs CheckLicense three times, feeding each result into the
 * next call so the chain keeps the better license. The final result sets the return value, an
 * optional expiry alert and ExpirationString. The code -100 is used locally to mean no usable
 * license path or an exception, separate from the library's own codes.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace B2WordInConsole
{
    class MoRms
    {
        /// <summary>
        /// An ExpirationDate equal to this value means the license never expires; CheckLicense and
        /// Check both compare against it.
        /// </summary>
        public const int LIC_EXPIRATION_NOLIMIT = -1;                // 無期限

        /////////////////////////////////////////////////////////////////////////
        // ライセンスチェック結果（エラーコード）
        /////////////////////////////////////////////////////////////////////////
        public const int LICERR_OK                  =  0;       // 使用許諾あり
        public const int LICERR_FINGERPRINT_MISMATCH= -1;
        public const int LICERR_LICENSE_EXPIRED     = -2;       // 使用許諾切れ
        public const int LICERR_TRIAL_EXPIRED       = -3;       // トライアル切れ
        public const int LICERR_TAMP_FOUND          = -4;       // 改ざん発見
        public const int LICERR_BAD_APPVER          = -5;       // 使用製品のバージョンが不正
        public const int LICERR_NOT_FOUND_FEATURE   = -6;       // 指定のFEATURE が未登録
        public const int LICERR_BAD_ARGUMENT        = -7;       // 渡した引数に不正
        public const int LICERR_INTERNAL            = -8;       // 内部エラー
        public const int LICERR_OTHER               = -9;       // 不明

        [DllImport("MoRmsLib.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int MRL_SetLicensePath(string lpFilePath);

        [DllImport("MoRmsLib.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern string MRL_GetLicensePath();

        /// <summary>
        /// Returns one of the LICERR codes. nDays receives the remaining days, or
        /// LIC_EXPIRATION_NOLIMIT, and bIsTrail receives the trial flag.
        /// </summary>
        [DllImport("MoRmsLib.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int MRL_CheckLicense(string ccFeatureName,
                                                    string ccFeatureVersion,
                                                    string ccaAppVersion,
                                                    out int nDays,
                                                    out bool bIsTrail);

        [DllImport("MoRmsLib.dll", CharSet = CharSet.Auto)]
        public static extern void MRL_SetLogEnable(bool bEnable);
        /// <summary>
        /// nLogNameFlag takes a LOG_NAMES value; Check passes a value from 0 to 3.
        /// </summary>
        [DllImport("MoRmsLib.dll", CharSet = CharSet.Auto)]
        public static extern void MRL_SetLogFilePath(string lpFilePath, string lpFileExt, uint nLogNameFlag);

        // ログファイルのファイル名
        private enum LOG_NAMES
        {
            LN_NULL,            // ファイル名にパス、ファイル拡張子のみを結合した名前とする
            LN_YEAR,            // yyyy.extの形式とする
            LN_MONTH,           // yyyyMM.extの形式とする
            LN_DATE             // yyyyMMdd.extの形式とする
        };
    }

    class License
    {
        // 製品ライセンス名
        private const string featureB2WordIn    = "B2-WordIn";
        private const string featureMDSB2       = "MDS-B2";
        private const string featureMDSB2Server = "MDS-B2-Server";

        public static string ExpirationString
        {
            get { return _expirationString; }
        }
        private static string _expirationString = "";

        /// <summary>
        /// Reads under HKEY_LOCAL_MACHINE. If the subkey is missing, OpenSubKey returns null and
        /// the GetValue call throws NullReferenceException, which becomes a null result. Close in
        /// the finally block ignores the null case the same way.
        /// </summary>
        private static object getRegistryKey(string sKey, string rGetValueName)
        {
            Microsoft.Win32.RegistryKey regKey = null;
            try
            {
                regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sKey);
                object result = regKey.GetValue(rGetValueName);
                return result;
            }
            catch (NullReferenceException)
            {
                return null;
            }
            finally
            {
                try { regKey.Close(); }
                catch { }
            }
        }

        /**
         * <summary>
         * <para>ライセンス証書のパスをMRLに設定する</para>
         * </summary>
         * 
         * <param name="sFeatureName">製品ライセンス名</param>
         * 
         * <returns>戻り値には設定に成功すれば0、失敗すれば-100を返す</returns> */
        private static int SetLicensePath(string sFeatureName)
        {
            // The value named after the feature must hold the path of an existing license file;
            // otherwise -100 is returned before the library is called.
            string regKey = (string)getRegistryKey(@"SOFTWARE\SOLDETRO\License", sFeatureName);
            if (string.IsNullOrEmpty(regKey))
                return -100;
            if (System.IO.File.Exists(regKey) == false)
                return -100;

            // The library signals failure by returning 0, and this is mapped to -100.
            if (MoRms.MRL_SetLicensePath(regKey) == 0)
                return -100;
            else
                return 0;
        }

        /**
         * <summary>
         * <para>ライセンスチェックを行う</para>
         * <para>MRLを使用したCheckLicenseを実行し、最終残存日数と最終Trial状態を返す</para>
         * </summary>
         * 
         * <param name="comp">一つ前のライセンスチェック結果。一つ前がない場合は null。</param>
         * <param name="FeatureName">製品ライセンス名</param>
         * <param name="FeatureVersion">製品検証バージョン</param>
         * <param name="AppVersion">製品バージョン</param>
         * <param name="ignoreVersionError">製品バージョンエラーを無視するか</param>
         * 
         * <returns>戻り値にはライセンスチェック結果を返す</returns> */
        public static LicenseCheckResult CheckLicense(LicenseCheckResult comp,
                                                        string FeatureName,
                                                        string FeatureVersion,
                                                        string AppVersion,
                                                        bool ignoreVersionError)
        {
            // Starts at -100 with 0 days and not trial, so a failed SetLicensePath returns those
            // values unchanged.
            LicenseCheckResult license = new LicenseCheckResult(FeatureName, -100, 0, false);
            try
            {
                // ライセンスチェック
                if ((license.Result = SetLicensePath(FeatureName)) == 0)
                {
                    int nDays = 0;
                    bool bIsTrial = false;
                    license.Result = MoRms.MRL_CheckLicense(FeatureName, FeatureVersion, AppVersion, out nDays, out bIsTrial);

                    // 製品バージョンエラーを無視するかどうか
                    if (ignoreVersionError == true && license.Result == MoRms.LICERR_BAD_APPVER)
                        license.Result = MoRms.LICERR_OK;

                    license.ExpirationDate = nDays;
                    license.IsTrial = bIsTrial;
                }
            }
            catch (Exception)
            {
                license.Result = -100;
            }

            // 一つ前のライセンスチェック結果と最終ライセンスを比較し、問題のない方のライセンスを返す
            if (comp != null)
            {
                // When both results are OK, a non-trial new result gives way only to a non-trial
                // comp, and only if the new one is finite and comp is unlimited or longer. For
                // example, new 30 and comp 90 gives comp, while a new unlimited result stays. A
                // trial new result gives way to any non-trial comp, or to a trial comp with more
                // days.
                if (license.Result == MoRms.LICERR_OK)
                {
                    if (comp.Result == MoRms.LICERR_OK)
                    {
                        // 製品検証バージョンが重複した場合、最終的に問題のない方を返す（優劣順位未定）
                        if (license.IsTrial == false)
                        {
                            if (comp.IsTrial == false && license.ExpirationDate != MoRms.LIC_EXPIRATION_NOLIMIT)
                            {
                                if (comp.ExpirationDate != MoRms.LIC_EXPIRATION_NOLIMIT)
                                {
                                    if (license.ExpirationDate < comp.ExpirationDate)
                                        license = new LicenseCheckResult(comp.FeatureName, comp.Result, comp.ExpirationDate, comp.IsTrial);
                                }
                                else
                                    license = new LicenseCheckResult(comp.FeatureName, comp.Result, comp.ExpirationDate, comp.IsTrial);
                            }
                        }
                        else
                        {
                            if (comp.IsTrial == false)
                                license = new LicenseCheckResult(comp.FeatureName, comp.Result, comp.ExpirationDate, comp.IsTrial);
                            else if (license.ExpirationDate < comp.ExpirationDate)
                                license = new LicenseCheckResult(comp.FeatureName, comp.Result, comp.ExpirationDate, comp.IsTrial);
                        }
                    }
                }
                else
                {
                    // When the new check failed, an OK comp wins. Otherwise a library error held
                    // in comp replaces a local -100. For example, new -100 with comp -2 gives -2,
                    // so the real library code is reported.
                    if (comp.Result == MoRms.LICERR_OK)
                        license = new LicenseCheckResult(comp.FeatureName, comp.Result, comp.ExpirationDate, comp.IsTrial);
                    else if (comp.Result != -100 && license.Result == -100)
                        license = new LicenseCheckResult(comp.FeatureName, comp.Result, comp.ExpirationDate, comp.IsTrial);
                }
            }

            return license;
        }

        /**
         * <summary>
         * <para>ライセンスチェック呼び出し関数</para>
         * <para>制限版とフル版の２バージョンのチェック後、無制限を最優先、後に続くのは残存日時の大きい方を優先して返す</para>
         * </summary>
         * 
         * <param name="handle">フォームのハンドル</param>
         * <param name="isDispMessage">エラーメッセージを表示するか</param>
         * <param name="result">エラーコード。ライセンスエラーの場合は該当のエラーコード</param>
         * 
         * <returns>戻り値には有効なライセンスがあればtrue、無ければfalseを返す</returns> */
        public static bool Check(IntPtr handle, bool isDispMessage, out int result)
        {
            // ライセンスログ
            try
            {
                object rsltLogKey = getRegistryKey(@"SOFTWARE\SOLDETRO\B2-WordIn", "LicenseLog");
                if (rsltLogKey != null)
                {
                    // If the value is not binary, the cast throws and the empty catch skips
                    // logging. A low nibble of 1 enables logging, and the high nibble selects the
                    // log name flag. For example, 0x21 enables logging with flag 2; values above 3
                    // become 3.
                    byte[] dat = (byte[])rsltLogKey;
                    if ((dat[0] & 0x0F) == 0x01)
                    {
                        MoRms.MRL_SetLogEnable(true);
                        UInt32 fileLogType = (UInt32)((dat[0] & 0xF0) >> 4);
                        if (fileLogType < 0 || fileLogType > 3)
                            fileLogType = 0x03;
                        MoRms.MRL_SetLogFilePath(
                        Path.Combine(Path.GetTempPath(), "B2WordInMoRMS"),
                        ".log",
                        fileLogType);
                    }
                }
            }
            catch { }

            // ライセンスチェック検証

            LicenseCheckResult license = CheckLicense(null, featureB2WordIn, @"1.0", @"2.0", false);
            // The first feature is checked strictly on version, and its result is carried through
            // the next two calls.
            license  = CheckLicense(license, featureMDSB2, @"1.0", @"5.0", true);
            license  = CheckLicense(license, featureMDSB2Server, @"1.0", @"5.0", true);

            if (license.Result != MoRms.LICERR_OK)
            {
                result = license.Result;
                // No alert is shown for -100, since that means no license path and no library
                // verdict.
                if (result != -100)
                {
                    if (isDispMessage == true)
                        MoExp.alert(handle, featureB2WordIn, license.FeatureName, license.ExpirationDate, license.IsTrial);
                }
                return false;
            }

            result = MoRms.LICERR_OK;
            // On success, the alert appears only for a positive day count, so an unlimited (-1) or
            // zero count shows nothing.
            if (isDispMessage && license.ExpirationDate > 0)
            {
                MoExp.alert(handle, featureB2WordIn, license.FeatureName, license.ExpirationDate, license.IsTrial);
            }

            // A non-trial count above the 7-day grace period shows usage days minus 7, so 37
            // becomes 30. A count of 7 or less is shown as remaining grace days, so 5 stays 5.
            if (license.IsTrial == true)
                _expirationString = string.Format("仮使用期間 残り{0}日", license.ExpirationDate);
            else if (license.ExpirationDate == MoRms.LIC_EXPIRATION_NOLIMIT)
                _expirationString = "使用期間 無期限";
            else if (license.ExpirationDate > MoExp.NORMAL_GRACE_PERIOD_DAYS)
                _expirationString = string.Format("使用期間 残り{0}日", license.ExpirationDate - MoExp.NORMAL_GRACE_PERIOD_DAYS);
            else
                _expirationString = string.Format("猶予期間 残り{0}日", license.ExpirationDate);


            return true;
        }
    }

    /// <summary>
    /// A plain mutable holder. CheckLicense copies comp into a new instance when it adopts comp.
    /// </summary>
    class LicenseCheckResult
    {
        int _Result;
        string _FeatureName;
        int _ExpirationDate;
        bool _IsTrial;

        public LicenseCheckResult(string _featureName, int _result, int _expirationDate, bool _isTrial)
        {
            _FeatureName = _featureName;
            _Result = _result;
            _ExpirationDate = _expirationDate;
            _IsTrial = _isTrial;
        }

        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        public string FeatureName
        {
            get { return _FeatureName; }
            set { _FeatureName = value; }
        }
        public int ExpirationDate
        {
            get { return _ExpirationDate; }
            set { _ExpirationDate = value; }
        }
        public bool IsTrial
        {
            get { return _IsTrial; }
            set { _IsTrial = value; }
        }
    }
}
