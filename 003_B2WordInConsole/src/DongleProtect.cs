/*
 * Wraps four functions of a native dongle library, loaded from beside the executable, and combines
 * them in CheckSecurity. That method returns true only if the library file exists and the
 * key-serial check succeeds. The setup calls run in a fixed order before the check, and any
 * exception returns false.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace B2WordInConsole
{
    public sealed class DongleProtect
    {
        [DllImport(@"haspapi32.dll",CharSet = CharSet.Ansi)]
        public static extern bool ChkKeySerialHaspVB([MarshalAs(UnmanagedType.LPStr)]string aplNo);
        [DllImport(@"haspapi32.dll",CharSet = CharSet.Ansi)]
        public static extern void SetRegistoryKeyM2([MarshalAs(UnmanagedType.LPStr)]string aplNo);
        [DllImport(@"haspapi32.dll",CharSet = CharSet.Ansi)]
        public static extern bool SetHaspNo([MarshalAs(UnmanagedType.I4)]int dongleNo);
        [DllImport(@"haspapi32.dll",CharSet = CharSet.Ansi)]
        public static extern void ChangeApplication();

        public static bool CheckSecurity()
        {
            try
            {
                string dllPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "haspapi32.dll");
                // The file is looked up beside the executing assembly. If it is missing, none of
                // the native calls are attempted.
                if (File.Exists(dllPath) == false)
                    return false;

                string strVerifyNo;
                int HaspNo = 1;
                // The return values of the setup calls are not checked; only ChkKeySerialHaspVB
                // decides the outcome.
                SetHaspNo(HaspNo);
                strVerifyNo = @"HKEY_LOCAL_MACHINE\Software\SOLDETRO\License";
                SetRegistoryKeyM2(strVerifyNo);
                ChangeApplication();
                strVerifyNo = "LS70-B10009";
                if (ChkKeySerialHaspVB(strVerifyNo) == false)
                    return false;
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
