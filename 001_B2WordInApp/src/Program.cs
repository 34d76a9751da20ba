/*
 * Hands a file argument to a running copy of this program, or starts a new main form when no
 * running copy has a window. Main first calls ShowPrevProcess, which looks for another process
 * with the same name and a main window, restores and raises that window, and sends it the first
 * argument by WM_COPYDATA. Only if none qualifies does Main check the argument's extension and run
 * FormMain with all arguments. Errors at any step end up in a warning message box.
 * IsUsedByAnotherUser uses a WMI query to compare a process's owner with the current user name.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using B2WordInApp.Forms;
using CaldaRa;
using System.Diagnostics;
using CaldaRa.Win32;

namespace B2WordInApp
{
    static class Program
    {
        /// <summary>
        /// SW_SHOWNORMAL restores a minimized or maximized window, and WM_COPYDATA is the Windows
        /// message that carries a data block between processes.
        /// </summary>
        private const int SW_SHOWNORMAL = 1;
        private const uint WM_COPYDATA = 0x004A;

        [STAThread]
        static void Main(string[] args)
        {
            // A Win32Exception gets its own handler, and any other exception is also reported
            // instead of ending the program unhandled.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // 二重起動チェック(前回起動のプロセスへパラメータを渡す）
                if (!ShowPrevProcess(args))
                {
                    // コマンドラインパラメータが正しい？
                    if (args.Length > 0 && !args[0].ToLower().EndsWith(".b2w") && !args[0].ToLower().EndsWith(".doc")
                                        && !args[0].ToLower().EndsWith(".docx") && !args[0].ToLower().EndsWith(".htm"))
                    {
                        // This is reached only when a first argument exists and ends in none of
                        // the four extensions. The check lowercases first, so "Report.DOCX"
                        // passes, and a start with no argument skips it.
                        MessageBox.Show("パラメータが不正のため起動できません。", "起動エラー",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Application.Run(new FormMain(args));
                }
            }
            catch (System.ComponentModel.Win32Exception fe)
            {
                MessageBox.Show(fe.Message, "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception e)
            {
                // Exceptions with an empty message close the program silently.
                if(!string.IsNullOrEmpty(e.Message))
                    MessageBox.Show(e.Message, "B2-WordIn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 多重起動の確認
        /// </summary>
        /// <param name="args">コマンドライン引数</param>
        /// <returns>多重起動している場合はtrueを返す</returns>
        static bool ShowPrevProcess(string[] args)
        {
            //現在のプロセスを取得
            Process curProcess = Process.GetCurrentProcess();
            //同じ名前のプロセスをすべて取得
            Process[] ps = Process.GetProcessesByName(curProcess.ProcessName);

            int curId = curProcess.Id;
            // The list includes this process, so one entry means no other copy is running.
            if (ps.Length > 1)
            {
                foreach (Process p in ps)
                {
                    if (p.Id != curId)
                    {
                        COPYDATASTRUCT cds = new COPYDATASTRUCT();
                        if (args.Length > 0 && args[0] != null)
                        {
                            cds.lpData = Marshal.StringToHGlobalAuto(args[0]);
                            // The size is two bytes per character plus a terminator, so "a.b2w" (5
                            // characters) gives 12 bytes.
                            cds.cbData = (uint)((args[0].Length + 1) * 2);
                        }
                        else
                        {
                            cds.lpData = Marshal.StringToHGlobalUni("");
                            // With no argument, an empty block of size zero is sent, which still
                            // brings the other window forward.
                            cds.cbData = 0;
                        }
                        // A copy without a main window is skipped. If no copy has one, the method
                        // returns false and this process starts its own form.
                        if (p.MainWindowHandle != IntPtr.Zero)
                        {
                            //ウィンドウを元に戻し、最前面に表示する
                            USER32.ShowWindow(p.MainWindowHandle, SW_SHOWNORMAL);
                            USER32.SetForegroundWindow(p.MainWindowHandle);
                            // このアプリケーションの場合はプロセス起動時のパラメータを渡す
                            USER32.SendMessage(p.MainWindowHandle, WM_COPYDATA, new IntPtr(0), ref cds);
                            // SendMessage waits until the receiver has handled the message, so the
                            // buffer can be freed right after.
                            Marshal.FreeHGlobal(cds.lpData);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when a process with this id is found and its owner differs from the
        /// current user name.
        /// </summary>
        static bool IsUsedByAnotherUser(int id)
        {
            System.Management.ManagementScope ms;
            ms = new System.Management.ManagementScope(@"\\.\ROOT\CIMV2");
            ms.Connect();
            System.Management.ObjectQuery oq;
            oq = new System.Management.ObjectQuery("SELECT * FROM Win32_Process");
            System.Management.ManagementObjectSearcher mos;
            mos = new System.Management.ManagementObjectSearcher(ms, oq);
            System.Management.ManagementObjectCollection moc;
            moc = mos.Get();
            // 同じ起動プロセスの中で、自分以外のユーザが使用しているかチェック
            foreach (System.Management.ManagementObject mo in moc)
            {
                string pid = mo["ProcessId"].ToString();
                string processName = mo["Name"].ToString();
                if (id.ToString() == pid)
                {
                    // オーナーを取得
                    object[] owner = new object[2];
                    // GetOwner fills slot 0 with the user name and slot 1 with the domain, and
                    // only the user name is compared.
                    mo.InvokeMethod("GetOwner", owner);
                    string user = (string)owner[0]; //userプロセス所有ユーザー
                    if (user != System.Environment.UserName)
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            // No process matched the id, so it counts as not used by another user.
            return false;
        }   // IsUsedByAnotherUser

    }
}
