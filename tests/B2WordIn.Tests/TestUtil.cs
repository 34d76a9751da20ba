using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace B2WordIn.Tests
{
    static class TestUtil
    {
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "b2wordin-test-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Pumps window messages, as a program's UI thread does, until done() or the time runs out.</summary>
        public static void PumpUntil(Func<bool> done, int seconds)
        {
            DateTime limit = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < limit)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs a program's conversion thread as its FormMain does: wire hooks the progress form's end and error
        /// events to the two callbacks, and the form is pumped until one of them comes. Returns the error or null.
        /// </summary>
        public static string Run(Form form, Action<Action, Action<string>> wire, ThreadStart execute)
        {
            using (form)
            {
                bool ended = false;
                string error = null;
                wire(() => ended = true, message => error = message);
                new Thread(execute) { IsBackground = true }.Start();
                PumpUntil(() => ended || error != null, 60);
                Assert.True(ended || error != null, "the thread did not report");
                return error;
            }
        }
    }
}
