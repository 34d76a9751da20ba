using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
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

        /// <summary>A main window behind its licence check: the base form and the designer's controls, without the
        /// window's own constructor (which holds the check) or its field initializers.</summary>
        public static T BehindLicenceCheck<T>() where T : Form
        {
            var form = (T)FormatterServices.GetUninitializedObject(typeof(T));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            Call(form, "InitializeComponent");
            return form;
        }

        /// <summary>Calls a form's private method or event handler.</summary>
        public static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null,
                Array.ConvertAll(args, a => a.GetType()), null).Invoke(form, args);
        }

        /// <summary>A main window's move up and move down handlers on a list of three files: every file stays, in the
        /// new order, and the moved rows stay selected.</summary>
        public static void MovesRows(Form form, string up, string down)
        {
            using (form)
            {
                form.Show();
                Call(form, "ReadParameter", (object)new[] { "alpha.docx", "beta.docx", "gamma.docx" });
                ListView list = (ListView)form.Controls.Find("listView_CnvWord", true)[0];
                Func<string> names = () => string.Join(" ", list.Items.Cast<ListViewItem>().Select(i => i.Text));

                list.Items[1].Selected = true;
                Call(form, up, form, EventArgs.Empty);
                Assert.Equal("beta.docx alpha.docx gamma.docx", names());
                list.Items[1].Selected = true;
                Call(form, down, form, EventArgs.Empty);
                Assert.Equal("gamma.docx beta.docx alpha.docx", names());
                Assert.Equal(new[] { 1, 2 }, list.SelectedIndices.Cast<int>());
            }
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
