// Stand-in for MC-B2's version helper B2autoExecVersion.exe (MC-B2 is not on these machines), which 001's
// FormEnvironment starts from its own folder. It keeps the MC-B2 version (702 = 7.02) and answers it as the exit code:
//   -V        the stored version (0 when none is stored)
//   -T        stores the latest installed version, that of the MC-B2 stand-in MCB2.dll beside it (0 when absent)
//   <digits>  stores that version
//   (none)    the version dialog; there is no dialog here, so it answers the stored version
// The version is kept in MCB2/B2autoExecVersion.txt under the user's application data.
// On Linux an exit code carries 8 bits only, so the caller receives the version modulo 256.
using System;
using System.IO;
using System.Reflection;

namespace B2autoExecVersion
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "MCB2", "B2autoExecVersion.txt");
            short version = 0;

            if (args.Length == 0 || args[0] == "-V")
            {
                if (File.Exists(store))
                {
                    short.TryParse(File.ReadAllText(store).Trim(), out version);
                }
                return version;
            }

            if (args[0] == "-T")
            {
                string mcb2 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MCB2.dll");
                if (!File.Exists(mcb2))
                {
                    return 0;
                }
                Version v = AssemblyName.GetAssemblyName(mcb2).Version;
                version = (short)(v.Major * 100 + v.Minor);
            }
            else if (!short.TryParse(args[0], out version) || version < 1)
            {
                return 0;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(store));
            File.WriteAllText(store, version.ToString());
            return version;
        }
    }
}
