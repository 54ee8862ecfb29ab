using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Mastercam.AddIn;
using Xunit;

namespace CD_Compare.Tests
{
    /// <summary>
    /// Drives the add-in's windows as a user would: answers the modal windows it opens, and
    /// reaches the form's handlers and fields that the user reaches through its controls.
    /// </summary>
    static class Ui
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static readonly string Machines = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(Ui).Assembly.Location), "..", "stubs", "Shared", "CNC_MACHINES"));

        static Ui()
        {
            // The configuration file goes to a folder of the tests' own.
            string home = Path.Combine(Path.GetTempPath(), "CD_Compare.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        }

        /// <summary>
        /// Runs action; each modal window it opens is handed to answer (by default closed), and
        /// its title and message are returned as "title|message".
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer = null)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !handled.Add(f))
                        continue;
                    seen.Add(f.Text + "|" + Field<object>(f, "msgbox_text"));
                    try
                    {
                        if (answer == null)
                            f.Close();
                        else
                            answer(f);
                    }
                    catch (Exception ex)
                    {
                        seen.Add("exception|" + ex);
                        f.Close();
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        /// <summary>
        /// The main window as the host opens it: startup checks passed and the window shown.
        /// </summary>
        public static frmCD_Compare OpenMainWindow()
        {
            var frm = new frmCD_Compare();
            Assert.True(frm.InitializeStartup());
            frm.Show();
            return frm;
        }

        /// <summary>
        /// Loads a sample file into a pane, where the file dialog would hand its path over.
        /// </summary>
        public static bool Load(frmCD_Compare frm, string file, string pane)
        {
            return (bool)Call(frm, "LoadFile", Path.Combine(Machines, file), pane);
        }

        [DllImport("libc")]
        private static extern int dup(int fd);
        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);
        [DllImport("libc")]
        private static extern int close(int fd);

        /// <summary>
        /// What the native stand-ins write to standard error while action runs.
        /// </summary>
        public static string StdErr(Action action)
        {
            string file = Path.GetTempFileName();
            using (var stream = new FileStream(file, FileMode.Create))
            {
                int saved = dup(2);
                dup2((int)stream.SafeFileHandle.DangerousGetHandle(), 2);
                try { action(); }
                finally { dup2(saved, 2); close(saved); }
            }
            string text = File.ReadAllText(file);
            File.Delete(file);
            return text;
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Members).Invoke(target, args);
        }

        /// <summary>
        /// Clicks a control or menu item of frm, as the user does.
        /// </summary>
        public static void Click(Form frm, string control)
        {
            Call(Field<object>(frm, control), "OnClick", EventArgs.Empty);
        }

        public static T Field<T>(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members);
                if (f != null)
                    return (T)f.GetValue(target);
            }
            return default(T);
        }
    }
}
