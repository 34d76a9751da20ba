/*
 * Exposes one shared settings object with no setting entries: a MySettings instance wrapped once
 * by ApplicationSettingsBase.Synchronized when the type is initialised, and returned by Default.
 */
namespace TaldaFen.My
{
    /// <summary>
    /// TaldaFen の設定クラス（設定項目なし）
    /// </summary>
    internal sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static MySettings defaultInstance = (MySettings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings());

        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
