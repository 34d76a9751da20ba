using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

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
    }
}
