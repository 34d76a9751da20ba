/*
 * Exposes a native routine that shows the expiry notice for a license feature, plus two day
 * constants. alert forwards its arguments and always passes false for the final flag.
 */
using System;
using System.Runtime.InteropServices;

namespace B2WordInConsole
{
    class MoExp
    {
        public const int TRIAL_GRACE_PERIOD_DAYS = 0;           // 試用期間:0日
        public const int NORMAL_GRACE_PERIOD_DAYS = 7;          // 通常期間:7日

        [DllImport("ChkExpDt.dll", EntryPoint = "CheckExpireW")]
        private static extern void CheckExpire(IntPtr hWnd, string pszTitle, string pszFeatureName,
            int nDays, bool bisTrial, bool bandleFont);

        public static void alert(IntPtr handle, string title, string FeatureName, int nDays, bool isTrial)
        {
            CheckExpire(handle, title, FeatureName, nDays, isTrial, false);
        }
    }

}
