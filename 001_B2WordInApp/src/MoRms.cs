using System.Runtime.InteropServices;


namespace B2WordInApp
{
	/// <summary>
	/// MoRmsLib の宣言のクラスです。
	/// </summary>
	internal class MoRms
	{
		// MRL_CheckLicense()のnDaysの返値のマクロ
		public const int LIC_EXPIRATION_NOLIMIT = -1;

		// MRL_CheckLicense()の返値のマクロ
		public const int LICERR_OK = 0;
		/// <summary>
		/// Every library error code is negative, from -1 to -9. License uses -100 for its own "no
		/// usable licence file" state, so that value can never clash with these.
		/// </summary>
		public const int LICERR_FINGERPRINT_MISMATCH = -1;
		public const int LICERR_LICENSE_EXPIRED = -2;
		public const int LICERR_TRIAL_EXPIRED = -3;
		public const int LICERR_TAMP_FOUND = -4;
		public const int LICERR_BAD_APPVER = -5;
		public const int LICERR_NOT_FOUND_FEATURE = -6;
		public const int LICERR_BAD_ARGUMENT = -7;
		public const int LICERR_INTERNAL = -8;
		public const int LICERR_OTHER = -9;

		/// <summary>
		/// ライセンスファイルのパスを設定します。
		/// </summary>
		/// <param name="lpFilePath">
		///	<para ID="Explanation">
		///ライセンスファイルのファイルパス</para>
		/// </param>
		/// <returns>
		///	<para ID="Explanation">
		///実行結果を格納する変数。0 以外の値が返った場合は、JLIS RMS for C が仕様する各リソースを解放します。
		///</para>
		/// </returns>
		[DllImport("MoRmsLib.dll", CharSet=CharSet.Auto)]
		public static extern int MRL_SetLicensePath(
			string lpFilePath);


		/// <summary>
		/// 設定されている＜ライセンスファイルのパス＞を返します。
		///  
		/// </summary>
		/// <returns>
		///	<para ID="Explanation">
		///設定されているライセンスファイルのパス
		///設定されていない場合は、ヌル文字を返します。
		///</para>
		/// </returns>
		/// <remarks>
		/// <para ID="Purpose">
		///<para> 
		/// MRL_SetLicensePath()で設定されている
		/// ＜ライセンスファイルのパス＞を返します。</para></para>
		///<para> 
		/// MRL_SetLicensePath()が<b>JLIS_RMS_OK</b>を
		/// 返さなかった場合、MRL_GetLicensePath()は
		/// ＜ライセンスファイルのパス＞に、
		/// ヌル文字を返します。</para>
		/// </remarks>
		[DllImport("MoRmsLib.dll", CharSet=CharSet.Auto)]
		public static extern string MRL_GetLicensePath();



		/// <summary>
		/// The values 0 to 3 are the only ones accepted as nLogNameFlag in License.Check. Any other
		/// value there is replaced with 3 (LN_DATE).
		/// </summary>
		private enum LOG_NAMES
		{
			LN_NULL = 0,	//ログファイルの名前に年月日情報を付加しない。
			LN_YEAR = 1,	//ログファイルの名前に西暦年情報のみを付加する。(LogYyyy.log)
			LN_MONTH = 2,	//ログファイルの名前に西暦年と月を付加する。(LogYyyyMM.log)
			LN_DATE = 3,	//ログファイルの名前に西暦年と月、日を付加する。(LogYyyyMMdd.log)
		}

		/// <summary>
		/// 利用者資格の検証を行います。
		/// </summary>
		/// <param name="ccFeatureName">
		///	<para ID="Explanation">
		///	機能名を格納した文字列。ライセンスファイルの FEATURE名 と一致している必要があります。
		///</para>
		///	<para ID="Argument">
		///	引数が null、空文字列、JLIS_RMS_FEATURE_MAXSTRLENを超える文字列の場合は、
		///	エラーを返します。
		///	このとき、引数はUTF-8で渡す必要があります。
		///</para>
		//・FEATURE名
		/// </param>
		/// <param name="ccFeatureVersion">
		///	<para ID="Explanation">
		///	機能のバージョンを格納する文字列。ライセンスファイルの FEATURE 行の各フィールドのうち 6 番目のフィールドの VERSION と一致している必要があります。
		///</para>
		///	<para ID="Argument">
		///	引数が null の場合はエラーを返します。
		///	このとき、引数はUTF-8で渡す必要があります。
		///</para>
		//・FEATURE名の設定値
		/// </param>
		/// <param name="ccaAppVersion">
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
		/// <param name="nDays">
		///	<para ID="Explanation">エラーの場合、nDays がマイナス値であり、ライセンスの不正確さを基準として分類した場合は、以下のいずれかの値を出力します。
		///・LICERR_FINGERPRINT_MISMATCH 
		///・LICERR_LICENSE_EXPIRED 
		///・LICERR_TRIAL_EXPIRED 
		///・LICERR_BAD_APPVER 
		///Appの原因を基準として分類した場合は、以下のいずれかの値を出力します。
		///・LICERR_NOT_FOUND_FEATURE 
		///・LICERR_BAD_ARGUMENT 
		///・LICERR_INTERNAL 
		///
		///正常の場合は、nDaysにライセンスファイルのEXPIRE値を算出した日数もしくは、無期限を意味する値（(int)-1）を出力し、
		///エラーの場合はnDaysにマイナス値を出力します。
		///この値が-1の場合は、満了日の設定が無期限となっている（FEATURE行の始めから6番目の属性がzero）ものです。
		///</para></param>
		/// <param name="bIsTrail">
		/// <para ID="Explanation">ライセンスファイルの最終行が"## TRIAL"である場合は真(TRUE)、その他の場合はfalse
		///を返します。bIsTrailはnDaysが0以上の場合のみ有効です。</para>
		///</param>
		/// <returns>
		///	<para ID="Explanation">実行結果を格納した変数です。以下のいずれかの値を返します。
		///これらのマクロは header ファイルで宣言しています。
		///・LICERR_OK
		///・LICERR_FINGERPRINT_MISMATCH /*ライセンスの不正確さの原因*/
		///・LICERR_LICENSE_EXPIRED /*ライセンスの不正確さの原因*/
		///・LICERR_TRIAL_EXPIRED /*ライセンスの不正確さの原因*/
		///・LICERR_TAMP_FOUND /*ライセンスの不正確さの原因*/
		///・LICERR_BAD_APPVER /*Appの原因かライセンスの不正確さの原因*/
		///・LICERR_NOT_FOUND_FEATURE /*Appの原因*/
		///・LICERR_BAD_ARGUMENT /*Appの原因*/
		///・LICERR_INTERNAL /*Appの原因*/
		///・LICERR_OTHER
		///
		///</para>
		/// </returns>
		/// <overloads>
		///	<para ID="Explanation">
		///	このメソッドには、引数の多い版を使った方がライセンスファイルに追加パスワードを使用した場合にセットする必要がある引数を与える事が出来ます。
		///	また、パスワード認証が必要ない場合は、引数の少ない版を使用して下さい。
		/// </para>
		/// </overloads>
		[DllImport("MoRmsLib.dll", CharSet=CharSet.Auto)]
		public static extern int MRL_CheckLicense(
			string ccFeatureName,
			string ccFeatureVersion,
			string ccaAppVersion,
			out int nDays,
			out bool bIsTrail);


		/// <summary>
		/// 内部のログの取得の切り替えを行います。
		/// </summary>
		/// <param name="bEnable">
		/// <para ID="Explanation">内部のログがファイルに出力するように設定する場合はTRUEを、ファイルに出力しない場合はFALSEを指定してください。</para>
		/// </param>
		[DllImport("MoRmsLib.dll", CharSet=CharSet.Auto)]
		public static extern void MRL_SetLogEnable(
			bool bEnable);




		/// <summary>
		/// 内部ログのファイルパスの設定を行います。
		/// </summary>
		/// <param name="lpFilePath"><para ID="Explanation">ログのファイルパス</para>
		///	<para ID="Arguments">引数がぬるの場合デフォルトファイルの設定になります。</para>
		///	<para ID="Arguments">Windowsの場合、lpFilePathが絶対パスとなっているものの拡張子が引数に二つ以上指定されている場合、JLIS_RMS_BAD_ARGUMENTを返します。ただし、Windowsで指定ログファイルのフォルダパスが存在しない場合はJLIS_RMS_INTERNALを返します。</para></param>
		/// <param name="lpFileExt"><para ID="Explanation">ログファイルの拡張子(最初のピリオドは含めないと、そのままファイル名に繋げて保存されます。)</para>
		///	<para ID="Arguments">ぬるまたは長さが０の場合ロの拡張子は設定されない。</para></param>
		/// <param name="nLogNameFlag"><para ID="Explanation">JLIS_RMS_LN_YearMonthDate</para>
		///	<para ID="Arguments">ログファイルの名前に年月日情報を付加するかどうかを以下のフラグの組み合わせで指定する。</para>
		///	<para ID="Arguments">
		///	そのままファイルの文字列の一部に繋げて付けられます。
		///	</para></param>
		[DllImport("MoRmsLib.dll", CharSet=CharSet.Auto)]
		public static extern void MRL_SetLogFilePath(
			string lpFilePath,
			string lpFileExt,
			uint nLogNameFlag);
	}
}
