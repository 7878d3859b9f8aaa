namespace ELLEDEX.Monitor.Installer.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;
    using ELLEDEX.Monitor.Installer.Forms;
    using ELLEDEX.Monitor.Installer.Types;

    /// <summary>
    /// One UI thread for every test, a fresh emulated host per test, and the message boxes that
    /// the installer shows, closed and recorded as they open.
    /// </summary>
    internal static class TestHost
    {
        private static readonly List<string> messages = new List<string>();
        private static Control dispatcher;

        public static readonly string RepositoryRoot = FindRepositoryRoot();

        /// <summary>Called on the UI thread with each other dialog that opens, then the dialog is closed.</summary>
        public static Action<Form> OnDialog;

        /// <summary>The answer given to the message boxes.</summary>
        public static DialogResult Answer;

        static TestHost()
        {
            // Web requests other than to loopback go to a closed loopback proxy, so nothing leaves this machine.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
            Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
            // The stand-ins of stubs/bin come first on PATH; without them a fix could reach the real shutdown.
            var stubs = Path.Combine(RepositoryRoot, "stubs", "bin");
            if (!File.Exists(Path.Combine(stubs, "shutdown"))) throw new InvalidOperationException("stubs/bin/shutdown is missing.");
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // The thread touches no static member of this class until the constructor is done.
            var ready = new ManualResetEvent(false);
            Control control = null;
            var thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (sender, e) => CloseMessageBoxes();
                timer.Start();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            dispatcher = control;
        }

        private static string FindRepositoryRoot()
        {
            var folder = new DirectoryInfo(Path.GetDirectoryName(typeof(TestHost).Assembly.Location));
            while (!Directory.Exists(Path.Combine(folder.FullName, "stubs", "host"))) folder = folder.Parent;
            return folder.FullName;
        }

        /// <summary>
        /// Gives the test a new copy of the emulated host and a new InstallerData; the licence
        /// service points at a closed loopback port unless a test starts the stand-in.
        /// </summary>
        public static string NewHost()
        {
            var folder = Path.Combine(Path.GetTempPath(), "installer-host-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(Path.Combine(RepositoryRoot, "stubs", "host")))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            Environment.SetEnvironmentVariable("HOST_STANDIN_DIR", folder);
            Environment.CurrentDirectory = folder;
            Environment.SetEnvironmentVariable("LICENSE_SERVICE_URL", "http://127.0.0.1:9/LicenseRequests.asmx");
            typeof(InstallerData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Run(Logger.Initialize);
            lock (messages) messages.Clear();
            OnDialog = null;
            Answer = DialogResult.OK;
            return folder;
        }

        public static void SetOperatingSystem(string version, int productType)
        {
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("HOST_STANDIN_DIR"), "os.conf"),
                "Version=" + version + "\nProductType=" + productType + "\n");
        }

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        public static void Run(Action action)
        {
            Exception failure = null;
            dispatcher.Invoke(new MethodInvoker(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
            }));
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public static T Run<T>(Func<T> function)
        {
            var result = default(T);
            Run(() => { result = function(); });
            return result;
        }

        /// <summary>Opens a new wizard on the intro page.</summary>
        public static MainForm OpenWizard()
        {
            return Run(() =>
            {
                var form = new MainForm();
                form.Show();
                return form;
            });
        }

        /// <summary>Closes the wizard without the confirmation question.</summary>
        public static void CloseWizard(MainForm form)
        {
            Run(() => { form.Dispose(); });
        }

        /// <summary>Waits, pumping the UI thread, until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int seconds = 30, Func<string> explain = null)
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!Run(condition))
            {
                if (DateTime.UtcNow > deadline) throw new TimeoutException("The condition was not met in time. " + (explain == null ? "" : Run(explain)));
                Thread.Sleep(50);
            }
        }

        /// <summary>The texts of the message boxes shown since the host was made.</summary>
        public static List<string> Messages
        {
            get { lock (messages) return messages.ToList(); }
        }

        private static void CloseMessageBoxes()
        {
            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == "SolutionExplorerDialog").ToList())
            {
                if (OnDialog != null) OnDialog(dialog);
                dialog.Close();
            }
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                lock (messages) messages.Add(text == null ? box.Text : (string) text.GetValue(box));
                // A box shown by a worker thread is closed on that thread.
                MethodInvoker close = () =>
                {
                    box.DialogResult = Answer;
                    box.Close();
                };
                if (box.InvokeRequired) box.BeginInvoke(close);
                else close();
            }
        }

        public static T Field<T>(this object target, string name)
        {
            return (T) target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(target);
        }

        public static object Call(this object target, string name, params object[] arguments)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Invoke(target, arguments);
        }
    }
}
