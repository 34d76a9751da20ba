/*
 * Wraps the native CheckExpire function so the license code can show an expiry notice for a
 * window, feature, day count and trial flag. The font flag is always false, and the grace-period
 * constants are kept here.
 */
using System;
using B2WordInApp.Forms;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace B2WordInApp
{
	internal class  MoExp
	{
		public const int TRIAL_GRACE_PERIOD_DAYS = 0;
		public const int NORMAL_GRACE_PERIOD_DAYS = 7;

		[DllImport("ChkExpDt.dll", CharSet = CharSet.Auto)]
 		private static extern void CheckExpire(
            IntPtr hWnd,
			string pszTitle,
			string pszFeatureName,
			int nDays,
			bool bisTrial,
			bool bandleFont);


        public static void alert(IntPtr handle,string title,string FeatureName, int nDays, bool isTrial)
		{
            CheckExpire(handle, title, FeatureName, nDays, isTrial, false);
		}


	}
}
