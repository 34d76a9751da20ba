/*
 * Entry point. It checks licenses with no window handle and no messages, then either prints the
 * embedded help for "/?" or builds and runs a CommandExecuter. Any exception prints its message
 * and returns -1; success prints a completion line and returns 0. The license check comes first,
 * so even the help output requires a valid license.
 */
using System;
using System.Text;
using System.Reflection;
using System.IO;
using CaldaRa;

namespace B2WordInConsole
{
    class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                int hasp_status = 0;
                // hasp_status receives the result code from License.Check and is included in the
                // error message.
                if (License.Check((IntPtr)0, false, out hasp_status) == false)
                    throw new DongleSecurityException(string.Format("セキュリティに問題があります({0})。\r\nB2-WordIn が正しくインストールされているか確認してください。", hasp_status));

                if (args.Length > 0 && args[0] == "/?")
                {
                    Assembly asm = Assembly.GetExecutingAssembly();
                    StreamReader s = null;
                    // The help resource is read as UTF-16, and only when "/?" is the first
                    // argument.
                    s = new StreamReader(asm.GetManifestResourceStream("B2WordInConsole.Resources.Help.txt"), Encoding.Unicode);
                    Console.WriteLine(s.ReadToEnd());
                    return 0;
                }

                CommandExecuter exec = new CommandExecuter(args);
                exec.Execute();
            }
            catch (Exception e)
            {
                Console.WriteLine("エラー終了: " + e.Message);
                return -1;
            }

            Console.WriteLine("正常終了");

            return 0;
        }
    }
}
