using System.Text;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using System.IO;
using CaldaRa.Win32;
using System.Windows.Forms;
using System.Reflection;
using CaldaRa;

namespace B2WordInApp {
    /// <summary>
    /// Licnese Check Result
    /// </summary>
    internal class LicenseCheckResult {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="_featureName">Product Information</param>
        /// <param name="_result">Verification Result</param>
        /// <param name="_expirationDate">Expiration Date</param>
        public LicenseCheckResult(string _featureName, int _result, int _expirationDate, bool _isTrial) {
            // Every field is set from the constructor; the properties stay writable so a result
            // can be adjusted after the check.
            _FeatureName = _featureName;
            _Result = _result;
            _ExpirationDate = _expirationDate;
            _IsTrial = _isTrial;
        }
        /// <summary>
        /// Verification Result
        /// </summary>
        private int _Result;
        /// <summary>
        /// Verification Result
        /// </summary>
        public int Result {
            get { return _Result; }
            set { _Result = value; }
        }
        /// <summary>
        /// Product Information
        /// </summary>
        private string _FeatureName;
        /// <summary>
        /// Product Information
        /// </summary>
        public string FeatureName {
            get { return _FeatureName; }
            set { _FeatureName = value; }
        }
        /// <summary>
        /// Expiration Date
        /// </summary>
        private int _ExpirationDate;
        /// <summary>
        /// Expiration Date
        /// </summary>
        public int ExpirationDate {
            get { return _ExpirationDate; }
            set { _ExpirationDate = value; }
        }

        /// <summary>
        /// Trial ライセンスかどうか
        /// </summary>
        private bool _IsTrial;
        /// <summary>
        /// Trial ライセンスかどうか
        /// </summary>
        public bool IsTrial {
            get { return _IsTrial; }
            set { _IsTrial = value; }
        }
    }

    /// <summary>
    /// application utilities
    /// </summary>
    public sealed class AppUtil {
        /// <summary>
        /// determine whether visual style is effect or not
        /// </summary>
        /// <returns>is visual style effect</returns>
        public static bool IsVisualStyle() {
            // OSが対応しているかどうか
            if (!VisualStyleInformation.IsSupportedByOS) {
                return false;
            }

            // ユーザーが有効にしているかどうか
            if (!VisualStyleInformation.IsEnabledByUser) {
                return false;
            }

            // VisualStyleStateを確認
            if (Application.VisualStyleState != VisualStyleState.ClientAndNonClientAreasEnabled 
                && Application.VisualStyleState != VisualStyleState.ClientAreaEnabled) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// return application execute apth
        /// </summary>
        public static string GetAppPath() {
            // The directory of the executing assembly, not the current working directory, so the
            // result does not change when the process changes directory.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// return assocated application is
        /// </summary>
        /// <param name="fileName">Source File</param>
        /// <param name="programName">Assosicated Application file name</param>
        /// <returns>associaed application exist or not</returns>
        public static bool GetProgramName(string fileName, ref string programName) {
            int result;
            bool flg = false;
            StringBuilder buffer;

            try {
                // programName is cleared first so every failure path, including a missing file or
                // an exception, leaves it empty.
                programName = "";
                if (File.Exists(fileName) == false) {
                    return false;
                }
                // The 255-character buffer receives the executable path; the shell call writes
                // into it.
                buffer = new StringBuilder(255);
                // FindExecutable returns a value above 32 on success; 32 or less is an error code,
                // in which case programName stays empty and false is returned.
                result = SHELL32.FindExecutable(fileName, null, buffer);
                if (result > 32) {
                    programName = buffer.ToString();
                    flg = true;
                }
            }
            catch {
                flg = false;
            }
            return flg;
        }
    }
}
