/*
 * Decides whether the application may run by checking three feature licenses through the native
 * MoRms functions and keeping the best result. For each feature, CheckLicense reads the license
 * file path from a registry value, hands it to the native side, runs the native check, and then
 * compares the outcome with the result passed in. The calls in Check therefore form a chain in
 * which each step sees the best result so far. Check first may turn on native logging from a
 * registry byte. It then returns the winning code through its out parameter, may show an expiry
 * notice through MoExp.alert, and on success fills ExpirationString.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;


namespace B2WordInApp
{
	/// <summary>
	/// License の概要の説明です。
	/// </summary>
	internal class License
	{
		/// <summary>
		/// 追加機能の名称
		/// </summary>
		private const string featureB2WordIn = "B2-WordIn";
		private const string featureMDSB2 = "MDS-B2";
		private const string featureMDSB2Server = "MDS-B2-Server";

        /// <summary>
        /// ライセンス期限文字列(Check実行後に参照可能)
        /// </summary>
        private static string _expirationString = "";

        public static string ExpirationString { get { return _expirationString; } }



		/// <summary>
		/// レジストリが存在するかどうかをチェックする
		/// </summary>
		/// <param name="sKey">
		/// <para ID="Explanation">調査するキー</para>
		/// </param>
		/// <param name="rGetValueName">
		/// <para ID="Explanation">値の取得項目名を取得</para>
		/// </param>
		/// <returns>
		/// <para ID="Explanation">レジストリの値</para>
		/// </returns>
		private static object getRegistryKey(string sKey, string rGetValueName)
		{
			// OpenSubKey returns null for a missing key, so GetValue throws
			// NullReferenceException, which is caught to return null. The catch inside finally
			// absorbs the failed Close on a null key.
			RegistryKey rKey = null;
			try
			{
				// [HKEY_LOCAL_MACHINE]以下のレジストリキーを取得
				rKey = Registry.LocalMachine.OpenSubKey(sKey);
			
				return rKey.GetValue(rGetValueName);
			}
			catch(NullReferenceException)
			{
				return null;
			}
			finally
			{
				try
				{
					rKey.Close();
				}
				catch{}
			}
		}

		private static int SetLicensePath(string sFeatureName)
		{
			// The registry value named after the feature holds the license file path. A value that
			// is not a string makes the cast throw, and CheckLicense turns that into -100.
			string lpFilePath = (String) License.getRegistryKey("SOFTWARE\\SOLDETRO\\License", sFeatureName);
			// -100 is this class's general failure code, apart from the native LICERR values. It
			// covers a missing path, a missing file and a native result of 0.
			if (string.IsNullOrEmpty(lpFilePath)) return -100;
			if (!System.IO.File.Exists(lpFilePath)) return -100;

			if (0 == MoRms.MRL_SetLicensePath(lpFilePath))
				return -100;

			return 0;
		}

		/// <summary>
		/// ライセンスチェック
		/// </summary>
		/// <param name="comp">他の製品で得られたライセンスチェック結果</param>
		/// <param name="FeatureName">機能名を格納した文字列</param>
		/// <param name="FeatureVersion">
		///	<para ID="Explanation">
		///	機能のバージョンを格納する文字列。ライセンスファイルの FEATURE 行の各フィールドのうち 6 番目のフィールドの VERSION と一致している必要があります。
		///</para>
		///	<para ID="Argument">
		///	引数が null の場合はエラーを返します。
		///	このとき、引数はUTF-8で渡す必要があります。
		///</para>
		//・FEATURE名の設定値
		/// </param>
		/// <param name="AppVersion">
		///	<para ID="Explanation">
		///	適用可能バージョンリストを格納した文字列ポインタ配列。ライセンスファイルのSUBJECTで指定された（または、対応するものがない場合はISSUEで指定された）バージョンリストのいずれかと一致している必要があります。
		///</para>
		///	<para ID="Argument">
		///	引数が null の場合はエラーを返します。
		///	引数が ""（空文字列）の場合はLICERR_BAD_APPVERを返します。
		///	このとき、引数はUTF-8で渡す必要があります。
		///	</para>
		//・SUBJECTで指定されたもの。
		/// </param>
		/// <param name="ignoreVersionError">
		/// <para>
		/// LICERR_BAD_APPVERのエラーを無視して判断する場合は、trueとする。
		/// </para>
		/// </param>
		/// <returns>
		/// <para>
		/// ライセンスチェック結果。引数compと比較して出力結果を判定する
		/// </para>
		/// </returns>
		public static LicenseCheckResult CheckLicense(LicenseCheckResult comp,
			string FeatureName, string FeatureVersion, string AppVersion, bool ignoreVersionError)
		{
			// The result starts as failed (-100, 0 days, not trial), so any early exit reports
			// failure.
			LicenseCheckResult LicResult = new LicenseCheckResult(
				FeatureName,-100,0,false);
			
			try
			{
				// 検証
				if((LicResult.Result = SetLicensePath(FeatureName)) == 0)
				{
					int nDays = 0;
					bool bIsTrail = false;
					
					LicResult.Result = MoRms.MRL_CheckLicense(
						FeatureName,FeatureVersion,AppVersion,out nDays,out bIsTrail);
					// With ignoreVersionError, an app-version mismatch counts as OK, while the day
					// count and trial flag from the call are still kept.
					if (ignoreVersionError && LicResult.Result == MoRms.LICERR_BAD_APPVER)
					{
						LicResult.Result = MoRms.LICERR_OK;
					}
					LicResult.ExpirationDate = nDays;
					LicResult.IsTrial = bIsTrail;
				}
			}
			catch(System.Exception)
			{
				// Any exception, whether from the registry, the cast or the native call, becomes
				// -100.
				LicResult.Result = -100;
			}

			// comp is the best result so far. The winner of the two is returned, and a copy of
			// comp carries comp's FeatureName, so the caller learns which feature was chosen.
			if(comp != null)
			{
				if(LicResult.Result == MoRms.LICERR_OK)
				{
					if(comp.Result == MoRms.LICERR_OK)
					{
					// When both are OK, a non-trial result beats a trial one. Between two
					// non-trials, no limit (-1) beats a limit; otherwise more days win. Between
					// two trials, more days win. For example, own 30 days against comp's 100
					// returns comp.
					if(LicResult.IsTrial == false)
					{
						if(comp.IsTrial == false)
						{
							if(LicResult.ExpirationDate != MoRms.LIC_EXPIRATION_NOLIMIT)
							{
								if(comp.ExpirationDate != MoRms.LIC_EXPIRATION_NOLIMIT)
								{	
									if(LicResult.ExpirationDate < comp.ExpirationDate)
									{
										LicResult = new LicenseCheckResult(comp.FeatureName,comp.Result,comp.ExpirationDate,comp.IsTrial);
									}
								}
								else
								{
									LicResult = new LicenseCheckResult(comp.FeatureName,comp.Result,comp.ExpirationDate,comp.IsTrial);
								}
							}
							else
							{
								// LicResult.ExpirationDateは無期限―そのまま
							}
						}
						else
						{
							// LicResult をそのまま使用
						}
					}
					else
					{
						if(comp.IsTrial == false)
						{
							LicResult = new LicenseCheckResult(comp.FeatureName,comp.Result,comp.ExpirationDate,comp.IsTrial);
						}
						else
						{
							if(LicResult.ExpirationDate < comp.ExpirationDate)
							{
								LicResult = new LicenseCheckResult(comp.FeatureName,comp.Result,comp.ExpirationDate,comp.IsTrial);
							}
						}
					}
					}
				}
				else
				{
					// When this check failed, a good comp wins. Otherwise a specific comp error,
					// one that is not -100, replaces this check's generic -100, while this check's
					// own specific error is kept.
					if(comp.Result == MoRms.LICERR_OK)
					{
						LicResult = new LicenseCheckResult(comp.FeatureName,comp.Result,comp.ExpirationDate,comp.IsTrial);
					}
					else if(comp.Result != -100)
					{
						if(LicResult.Result == -100)
						{
							LicResult = new LicenseCheckResult(comp.FeatureName,comp.Result,comp.ExpirationDate,comp.IsTrial);
						}
					}
				}
			}
			

			return LicResult;
		}



		/// <summary>
		/// ライセンスチェック
		/// </summary>
		/// <param name="handle">メッセージの親ウィンドウのハンドル</param>
		/// <param name="isDispMessage">期限切れが近づいたときにメッセージを表示するとき true</param>
		/// <param name="result">出力結果</param>
		/// <returns>ライセンスが有効なとき true</returns>
		public static bool Check(IntPtr handle, bool isDispMessage, out int result)
		{
			#region JLIS RMS ログ出力設定

			// Any failure in the log setup is swallowed, which leaves logging off without
			// affecting the license check.
			try
			{
				// ログ出力の有無
				object log = License.getRegistryKey("SOFTWARE\\SOLDETRO\\B2-WordIn",
					"LicenseLog");
				if (log!=null)
				{
					byte[] value = (byte[])log;

					// 設定を確認する：下位4ビットがイネーブル
					if ((value[0] & 0x0F) == 0x01)
					{
						MoRms.MRL_SetLogEnable(true);

						// 上位4ビットが「年月日」
						var nLogNameFlag = (uint)((value[0] & 0xF0) >> 4);
						if (!(0 <= nLogNameFlag && nLogNameFlag <= 3))
						{
							// 設定された値が範囲外である場合には、YearMonthDateを指定する
							nLogNameFlag = 3;
						}

						// ログディレクトリを指定する
						var strLogDir = System.IO.Path.Combine(
							System.IO.Path.GetTempPath(), "B2WordInMoRMS");

						MoRms.MRL_SetLogFilePath(strLogDir, ".log", nLogNameFlag);
					}
				}
			}
			catch
			{
				// 何かエラーがあったら何もしない
			}

			#endregion

			// B2_C の ライセンスチェック
			LicenseCheckResult B2_C = License.CheckLicense(null,
				featureB2WordIn, "1.0", "2.0", false);

			// 1. MDS-B2 の ライセンスをチェック
			LicenseCheckResult MDSB2License = License.CheckLicense(B2_C,
				featureMDSB2,"1.0","5.0", true);

			// 2. MDS-B2-Server の ライセンスをチェック
			LicenseCheckResult MDSB2ServerLicense = License.CheckLicense(MDSB2License,
				featureMDSB2Server,"1.0","5.0", true);

			// Each of the three checks received the previous best, so MDSB2ServerLicense holds the
			// best of all three. Its FeatureName names the feature whose license was chosen.
			String code = MDSB2ServerLicense.FeatureName;

			if (MDSB2ServerLicense.Result != MoRms.LICERR_OK)
			{
				result = MDSB2ServerLicense.Result;
				// On failure the notice appears only for a specific error, not -100, and only when
				// isDispMessage asks for it. ExpirationString keeps its previous value.
				if (result != -100)
				{
					if (isDispMessage == true)
					{
						MoExp.alert(handle,featureB2WordIn,code,
							MDSB2ServerLicense.ExpirationDate,
							MDSB2ServerLicense.IsTrial);
					}
				}
				return false;
			}
			else
			{
				result = MoRms.LICERR_OK;

				// 残り日数があるときに期限を表示
				if (isDispMessage == true&&((MDSB2ServerLicense.ExpirationDate>0)))
				{
					
						MoExp.alert(handle,featureB2WordIn,code,
							MDSB2ServerLicense.ExpirationDate,
							MDSB2ServerLicense.IsTrial);
					
				}

                // ライセンス期限文字列作成
                if (MDSB2ServerLicense.IsTrial == true) {
                    _expirationString = String.Format("仮使用期間 残り{0}日",
                        MDSB2ServerLicense.ExpirationDate);
                }
                else {
                    if (MDSB2ServerLicense.ExpirationDate == MoRms.LIC_EXPIRATION_NOLIMIT) {
                        _expirationString = "使用期間 無期限";
                    }
                    else {
                        // For a limited non-trial license, the last NORMAL_GRACE_PERIOD_DAYS (7)
                        // days count as grace. With 37 days the text reports 30 days of use left;
                        // with 5 days it reports 5 days of grace.
                        if (MDSB2ServerLicense.ExpirationDate >= MoExp.NORMAL_GRACE_PERIOD_DAYS + 1) {
                            _expirationString = String.Format("使用期間 残り{0}日",
                                MDSB2ServerLicense.ExpirationDate - MoExp.NORMAL_GRACE_PERIOD_DAYS);
                        }
                        else {
                            _expirationString = String.Format("猶予期間 残り{0}日",
                                MDSB2ServerLicense.ExpirationDate);
                        }
                    }
                }

				return true;
			}
		}
	}
}
