/*
 * Checks for a licensed hardware key through a native library that must sit in the running
 * assembly's folder. CheckSecurity confirms the library exists, selects key number 1, passes a
 * registry path and then a fixed application number to the library, and returns true only when the
 * serial check succeeds.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;
namespace B2WordInApp
{
    /// <summary>
    /// DongleProtect。
    /// </summary>
    public sealed class DongleProtect
    {
        /// <summary>
        /// ハードウェアキーシリアルチェック。
        /// </summary>
        /// <param name="aplNo">アプリケーション番号</param>
        [DllImport("haspapi32.dll", CharSet = CharSet.Ansi)]
        public static extern Boolean ChkKeySerialHaspVB([MarshalAs(UnmanagedType.LPStr)] string aplNo);
        /// <summary>
        /// ライセンス情報のレジストリーキーの設定。
        /// </summary>
        /// <param name="aplNo">アプリケーション番号(レジストリーにセットされる番号)</param>
        [DllImport("haspapi32.dll", CharSet = CharSet.Ansi)]
        public static extern void SetRegistoryKeyM2([MarshalAs(UnmanagedType.LPStr)] string aplNo);
        /// <summary>
        /// チェックするハードウェアキーの番号。
        /// </summary>
        /// <param name="dongleNo">ハードウェアキー番号</param>
        [DllImport("haspapi32.dll", CharSet = CharSet.Ansi)]
        public static extern bool SetHaspNo([MarshalAs(UnmanagedType.I4)]Int32 dongleNo);
        /// <summary>
        /// 物理アプリケーション名の設定。
        /// </summary>
        [DllImport("haspapi32.dll", CharSet = CharSet.Ansi)]
        public static extern void ChangeApplication();
        /// <summary>
        /// チェック。
        /// </summary>
        /// <returns>正しいならTrueが返る。</returns>
        static public bool CheckSecurity()
        {
            bool ret = false;
            try
            {
                // Only the executing assembly's folder is searched; if the library is absent
                // there, false is returned before any native call.
                string ownerFolder = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string checkFile = System.IO.Path.Combine(ownerFolder,"haspapi32.dll");
                if(System.IO.File.Exists(checkFile) == false)
                {
                    return ret;
                }
                Int32 hasp_no = 1;
                /* 使用するハードウェアキー番号を設定します */
                SetHaspNo(hasp_no);


                string aplno;
                aplno = "HKEY_LOCAL_MACHINE\\Software\\SOLDETRO\\License";

                SetRegistoryKeyM2(aplno);

                /* 物理アプリケーション名を設定します */
                ChangeApplication();

                aplno = "LS70-B10009";

                // False here, or any exception from the native calls (such as a failed library
                // load, caught below), makes the method return false.
                bool sec = ChkKeySerialHaspVB(aplno);

                if (sec == false)
                {
                    return ret;
                }
            }
            catch
            {
                return ret;
            }
            return true;

        }

    }
}
