/*
 * Runs the converter as a single instance. At startup it looks for another process with the same
 * name, and if that process has a main window it restores it, brings it forward, sends it the
 * first command-line argument through WM_COPYDATA, and exits. Otherwise a first argument that does
 * not end in ".txt" is rejected, and the main form runs with all the arguments. Any exception is
 * shown in a message box instead of ending the process.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using B2MathTextConverter.Win32;
using System.Management;
using System.ComponentModel;
using B2MathTextConverter.Forms;

namespace B2MathTextConverter
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //すでに起動している場合、処理を中止する
                if (ShowPrevProcess(args))
                    return;

                //パラメータがテキストファイルでない場合はエラー
                if (args.Length > 0  && !args[0].ToLower().EndsWith(".txt"))
                {
                    MessageBox.Show("パラメータが不正のため起動できません。", "起動エラー"
                        , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //メイン画面起動
                Application.Run(new FormMain(args));
            }
            catch (Win32Exception w32Err)//Windows API呼び出しによるエラー
            {
                MessageBox.Show(w32Err.Message, "B2MathTextConverter"
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception err)//その他のエラー(最終防衛線：基本的にはエラーが発生しないように作る)
            {
                MessageBox.Show(err.Message, "B2MathTextConverter", MessageBoxButtons.OK
                    , MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns true only when the argument was handed to another same-named process that has a
        /// main window; false lets Main start a new form.
        /// </summary>
        private static bool ShowPrevProcess(string[] args)
        {
            Process currentProcess = Process.GetCurrentProcess();
            Process[] sameProcess = Process.GetProcessesByName(currentProcess.ProcessName);
            int crtPid = currentProcess.Id;

            // The list includes the current process itself, so a count of one means no other
            // instance is running.
            if (sameProcess.Length > 1)
            {
                foreach (Process process in sameProcess)
                {
                    if (process.Id != crtPid)
                    {
                        //パラメータ設定
                        COPYDATASTRUCT cds = new COPYDATASTRUCT();
                        if (args.Length > 0 && args[0] != null)
                        {
                            cds.lpData = Marshal.StringToHGlobalAuto(args[0]);
                            // The byte count assumes two bytes per character plus the terminator:
                            // "a.txt" gives (5 + 1) * 2 = 12 bytes.
                            cds.cbData = (UInt32)((args[0].Length + 1) * 2);
                        }
                        else
                        {
                            cds.lpData = Marshal.StringToHGlobalUni("");
                            // A zero cbData tells the receiver there is no text, while lpData
                            // still points to a valid allocation.
                            cds.cbData = 0;
                        }
                        if (process.MainWindowHandle != IntPtr.Zero)
                        {
                            USER32.ShowWindow(process.MainWindowHandle, (int)WindowShowStatus.SW_SHOWNORMAL);
                            USER32.SetForegroundWindow(process.MainWindowHandle);
                            // SendMessage waits until the target window has handled WM_COPYDATA,
                            // so freeing the buffer on the next line comes after the receiver has
                            // read it.
                            USER32.SendMessage(process.MainWindowHandle, (uint)WindowMessage.WM_COPYDATA, new IntPtr(0), ref cds);
                            Marshal.FreeHGlobal(cds.lpData);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        //プロセスオーナーチェック
        private static bool IsUsedByAnotherUser(int id)
        {
            ManagementScope scope = new ManagementScope(@"\\.\ROOT\CIMV2");
            scope.Connect();
            ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_Process");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
            ManagementObjectCollection procs = searcher.Get();
            foreach (System.Management.ManagementObject mo in procs)
            {
                string strPid = mo["ProcessId"].ToString();
                string processName = mo["Name"].ToString();

                if (id.ToString() == strPid)
                {
                    object[] argList = new object[2];
                    // GetOwner fills argList as out parameters, with the user name at index 0 and
                    // the domain at index 1.
                    mo.InvokeMethod("GetOwner", argList);
                    string strUser = (string)argList[0];
                    if (strUser != Environment.UserName)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return false;
        }
    }
}
