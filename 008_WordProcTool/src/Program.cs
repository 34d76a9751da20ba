/*
 * Starts the application as a single instance. If another process with the same name has a main
 * window, the first argument is passed to it through WM_COPYDATA and this process exits. Otherwise
 * the argument must be a .doc or .docx path before FormMain runs. Startup exceptions are shown in
 * a warning box rather than ending the process unhandled. IsUsedByAnotherUser uses WMI to compare
 * a process's owner with the current user.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using WordProcTool.Win32;
using System.Runtime.InteropServices;
using WordProcTool.Forms;
using System.Management;
using COPYDATASTRUCT = CaldaRa.Win32.COPYDATASTRUCT;

namespace WordProcTool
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

                if (!ShowPrevProcess(args))
                {
                    // Only the first argument is checked, by extension and case-insensitively, so
                    // "A.DOCX" passes and "a.txt" is rejected. With no arguments, an empty main
                    // form opens.
                    if (args.Length > 0 && (!args[0].ToLower().EndsWith(".doc") && !args[0].ToLower().EndsWith(".docx")))
                    {
                        MessageBox.Show("パラメータが不正のため起動できません。", "起動エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    Application.Run(new FormMain(args));
                }
			}
			catch (Win32Exception ex)
			{
				MessageBox.Show(ex.Message, "WordProcTool", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "WordProcTool", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Returns true only after a message has been sent to another instance's main window.
		/// Instances without a window are skipped.
		/// </summary>
		private static bool ShowPrevProcess(string[] args)
		{
			Process currentProcess = Process.GetCurrentProcess();
			// Matching is by process name alone, so any process with the same executable name
			// counts as a previous instance.
			Process[] procs1 = Process.GetProcessesByName(currentProcess.ProcessName);
			int currentID = currentProcess.Id;

			if (procs1.Length > 1)
			{
				foreach (Process p in procs1)
				{
					if (p.Id != currentID)
					{
						COPYDATASTRUCT winCds = new COPYDATASTRUCT();

						if (args.Length > 0 && args[0] != null)
						{
							winCds.lpData = Marshal.StringToHGlobalAuto(args[0]);
							// The byte count covers UTF-16 characters plus the terminator, so
							// "a.doc" (5 characters) gives (5+1)*2 = 12 bytes.
							winCds.cbData = (uint)(args[0].Length + 1) * 2;
						}
						else
						{
							winCds.lpData = Marshal.StringToHGlobalUni("");
							// With no argument, the receiver gets a zero-length payload.
							winCds.cbData = 0;
						}

						if (p.MainWindowHandle != IntPtr.Zero)
						{
							USER32.ShowWindow(p.MainWindowHandle, (int)USER32.SW.SW_SHOWNORMAL);
							USER32.SetForegroundWindow(p.MainWindowHandle);
							USER32.SendMessage(p.MainWindowHandle, (uint)USER32.WM.WM_COPYDATA, new IntPtr(0), ref winCds);
							// SendMessage blocks until the target window has handled WM_COPYDATA,
							// so the buffer can be freed here.
							Marshal.FreeHGlobal(winCds.lpData);
							return true;
						}
					}
				}
			}

			return false;
        }

        /// <summary>
        /// Enumerates every process through WMI and finds the one whose ProcessId string equals id.
        /// GetOwner fills param[0] with the owner's user name. Returns true when that name differs
        /// from Environment.UserName, and false on a match or when no process has the id.
        /// </summary>
        private static bool IsUsedByAnotherUser(int id)
        {
            ManagementScope scope = new ManagementScope(@"\\.\ROOT\CIMV2");
            scope.Connect();

            ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_Process");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
            ManagementObjectCollection processes = searcher.Get();

            foreach (ManagementObject obj in processes)
            {
                string pid = obj["ProcessId"].ToString();
                string pname = obj["Name"].ToString();
                if (id.ToString() == pid)
                {
                    object[] param = new object[2];
                    obj.InvokeMethod("GetOwner", param);

                    string user = (string)param[0];

                    if (user != Environment.UserName)
                    {
                        return true;
                    }

                    return false;
                }
            }

            return false;
        }
    }
}
