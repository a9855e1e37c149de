using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TxLicenseManager.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does, on a thread of its own, and drives its forms with a
    /// script that runs inside the program's message loop. Buttons are pressed through a posted
    /// click, so a window that the click opens modally can be answered by the script.
    /// </summary>
    internal static class Wizard
    {
        // Mono's WinForms keeps windows of its own on the thread that first used it, so every run of
        // the program takes place on this one thread.
        private static readonly BlockingCollection<Action> programs = new BlockingCollection<Action>();
        private static readonly Thread programThread = StartProgramThread();

        private static Thread StartProgramThread()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action program in programs.GetConsumingEnumerable())
                    program();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Runs the program with the script and returns whether the program ended by itself
        /// within 3 seconds of the script; a program that does not is stopped.
        /// </summary>
        public static bool Run(Func<TxLicenseMain, Task> script)
        {
            bool returned = false, stopped = false;
            ExceptionDispatchInfo failure = null;
            EventHandler start = null;
            start = async (sender, e) =>
            {
                if (Thread.CurrentThread != programThread)
                    return;
                Application.Idle -= start;
                try
                {
                    await script(Application.OpenForms.OfType<TxLicenseMain>().Last());
                }
                catch (Exception ex)
                {
                    failure = ExceptionDispatchInfo.Capture(ex);
                }
                DateTime deadline = DateTime.Now.AddSeconds(3);
                while (!returned && DateTime.Now < deadline)
                    await Task.Delay(20);
                stopped = true;
                using (Control target = new Control())
                {
                    while (!returned)
                    {
                        Quit(target);
                        await Task.Delay(100);
                    }
                }
            };
            ManualResetEventSlim done = new ManualResetEventSlim();
            Application.Idle += start;
            programs.Add(() =>
            {
                try
                {
                    typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                }
                catch (TargetInvocationException ex)
                {
                    failure = ExceptionDispatchInfo.Capture(ex.InnerException);
                }
                returned = true;
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Dispose();
                done.Set();
            });
            bool ended = done.Wait(TimeSpan.FromSeconds(60));
            Application.Idle -= start;
            if (!ended)
                throw new TimeoutException("The program could not be stopped.");
            if (failure != null)
                failure.Throw();
            return !stopped;
        }

        /// <summary>
        /// Ends the innermost message loop of the control's thread. Application.Exit cannot do it
        /// under Mono once the main form is gone, as it posts its WM_QUIT to that form.
        /// </summary>
        private static void Quit(Control target)
        {
            Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo postMessage = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            postMessage.Invoke(null, new object[] { target.Handle, Enum.ToObject(msg, 0x12), IntPtr.Zero, IntPtr.Zero });
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static async Task Click(Form form, string button)
        {
            form.BeginInvoke((Action)Find<Button>(form, button).PerformClick);
            await Task.Delay(50);
        }

        public static async Task Until(Func<bool> condition, int seconds = 10)
        {
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > deadline)
                    throw new TimeoutException("The program did not reach the state the test waits for.");
                await Task.Delay(20);
            }
        }

        /// <summary>
        /// Chooses the license type on the main window, presses Next and returns the page it opens.
        /// </summary>
        public static async Task<T> Next<T>(TxLicenseMain main) where T : Form
        {
            return (T)await Next(main, typeof(T));
        }

        public static async Task<Form> Next(TxLicenseMain main, Type page)
        {
            Find<RadioButton>(main, page == typeof(LicenseServer) ? "radio_btn_LicServer" : "radio_btn_LicFile").Checked = true;
            await Click(main, "Form1_next");
            return await Opened(form => form.GetType() == page && form.Visible);
        }

        /// <summary>
        /// Waits for a window that the last click opened and returns it.
        /// </summary>
        public static async Task<Form> Opened(Func<Form, bool> which)
        {
            await Until(() => Application.OpenForms.Cast<Form>().Any(which));
            return Application.OpenForms.Cast<Form>().Last(which);
        }

        public static Task<Form> MessageBoxOpened()
        {
            return Opened(form => form.GetType().Name == "MessageBoxForm");
        }

        public static string MessageText(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(messageBox);
        }

        /// <summary>
        /// Presses the button with this text on a message box or common dialog.
        /// </summary>
        public static async Task Answer(Form dialog, string button)
        {
            Button pressed = dialog.Controls.OfType<Button>().Single(b => b.Text == button);
            dialog.BeginInvoke((Action)pressed.PerformClick);
            await Until(() => !dialog.Visible);
        }
    }

    /// <summary>
    /// The registry as the tests see it. tests.runsettings points Mono's registry (HKLM through
    /// MONO_REGISTRY_PATH, HKCU through HOME) at a folder of the tests' own.
    /// </summary>
    internal static class TestRegistry
    {
        public const string Flexlm = @"SOFTWARE\FLEXlm License Manager";
        public const string FlexlmWow = @"SOFTWARE\Wow6432Node\FLEXlm License Manager";
        public const string Value = "TECNO_LICENSE_FILE";

        // The keys of DefaultPortNumber, named as LicenseServer names them: Mono keeps a key in
        // memory under the name it was opened by, so a value the tests write under another
        // spelling of the name would stay unseen by the program.
        public static readonly RegistryKey[] DefaultPortHives = { Registry.CurrentUser, Registry.LocalMachine, Registry.LocalMachine };
        public static readonly string[] DefaultPortKeys = { @"SOFTWARE\Galtenex\License\", @"SOFTWARE\Galtenex\License\", @"SOFTWARE\Wow6432Node\Galtenex\License\" };

        /// <summary>
        /// Removes what earlier tests wrote.
        /// </summary>
        public static void Reset()
        {
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
                throw new InvalidOperationException("Run the tests with tests.runsettings, so they keep out of the machine's registry.");
            foreach (RegistryKey hive in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                hive.DeleteSubKeyTree(Flexlm, false);
                hive.DeleteSubKeyTree(FlexlmWow, false);
            }
            for (int i = 0; i < DefaultPortKeys.Length; i++)
                Set(DefaultPortHives[i], DefaultPortKeys[i], "DefaultPortNumber", null);
        }

        /// <summary>
        /// Writes the value, or removes it when it is null.
        /// </summary>
        public static void Set(RegistryKey hive, string key, string name, string value)
        {
            RegistryKey opened = hive.CreateSubKey(key);
            if (value == null)
                opened.DeleteValue(name, false);
            else
                opened.SetValue(name, value);
        }

        public static string Get(RegistryKey hive, string key)
        {
            RegistryKey opened = hive.OpenSubKey(key);
            return opened == null ? null : (string)opened.GetValue(Value);
        }

        /// <summary>
        /// Checks that Finish wrote the value under each key the code names, where its conditions
        /// (Utilities.IsAdmin, IsVista, Is64bit) let it write, and left HKLM's old value otherwise.
        /// </summary>
        public static void AssertWritten(string written, string before)
        {
            Utilities utilities = new Utilities();
            Assert.Equal(utilities.IsAdmin() ? written : before, Get(Registry.LocalMachine, Flexlm));
            Assert.Equal(utilities.IsVista() ? written : null, Get(Registry.CurrentUser, Flexlm));
            Assert.Equal(utilities.Is64bit() && utilities.IsAdmin() ? written : null, Get(Registry.LocalMachine, FlexlmWow));
        }
    }
}
