using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Tests
{
    /// <summary>Paths of the built programs and stand-ins, and the programs run as their users run them.</summary>
    public static class Built
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            string dir = Path.GetDirectoryName(typeof(Built).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, "All.slnx"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static string Output(string project) { return Path.Combine(Root, project, "bin", "Debug", "net48"); }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs a .exe under mono; message boxes it opens are answered with Enter (xdotool) until it ends.</summary>
        public static int Run(string exe, params string[] args) { return Run(true, exe, args); }

        /// <summary>Runs a .exe under mono that answers its own message boxes.</summary>
        public static int RunAlone(string exe, params string[] args) { return Run(false, exe, args); }

        static int Run(bool pressEnter, string exe, string[] args)
        {
            Keys.Flush();
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false };
            using (Process p = Process.Start(start))
            {
                DateTime end = DateTime.Now.AddSeconds(90);
                while (!p.WaitForExit(700))
                {
                    if (DateTime.Now > end) { p.Kill(); throw new TimeoutException(exe + " did not end"); }
                    if (pressEnter)
                        using (Process key = Process.Start(new ProcessStartInfo("xdotool", "key Return") { UseShellExecute = false, RedirectStandardError = true })) key.WaitForExit();
                }
                return p.ExitCode;
            }
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }

    /// <summary>The vendor's web service stand-in, started on a free port over a data folder; HKCU ServerUrl points at it.</summary>
    public sealed class ServerStub : IDisposable
    {
        public readonly string Data = Built.NewFolder();
        public readonly string Url;
        readonly Process process;

        public ServerStub()
        {
            int port = Built.FreePort();
            Url = string.Format("http://127.0.0.1:{0}/", port);
            process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(Built.Output("stubs/Server"), "Server.exe"), port, Data))
                { UseShellExecute = false, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();
            Registry.SetValue(Keys.ConnectedServices, "ServerUrl", Url);
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    public static class Keys
    {
        public const string ConnectedServices = @"HKEY_CURRENT_USER\SOFTWARE\Connected Services";
        public const string Evs = @"HKEY_CURRENT_USER\SOFTWARE\EVS";
        public const string Run = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// Writes out every registry write this process still holds (Mono keeps them for a few seconds), so a program
        /// started next sees them and no late write lands over it.
        /// </summary>
        public static void Flush()
        {
            Type handler = typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler");
            foreach (object key in ((System.Collections.IDictionary)handler.GetField("dir_to_handler", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Values.Cast<object>().ToList())
                handler.GetMethod("Flush", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(key, null);
        }

        /// <summary>Drops Mono's in-process copy of the registry, so what another process wrote is read.</summary>
        public static void Reload()
        {
            Type handler = typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler");
            foreach (string field in new[] { "key_to_handler", "dir_to_handler" })
                ((System.Collections.IDictionary)handler.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        }

        static RegistryKey Open(string key)
        {
            RegistryKey root = key.StartsWith("HKEY_LOCAL_MACHINE") ? Registry.LocalMachine : Registry.CurrentUser;
            return root.OpenSubKey(key.Substring(key.IndexOf('\\') + 1), true);
        }

        /// <summary>Removes a value, so a test starts from a known registry.</summary>
        public static void Clear(string key, string name)
        {
            using (RegistryKey k = Open(key))
                if (k != null) k.DeleteValue(name, false);
        }
    }

    /// <summary>Reaches the programs' non-public members as the programs themselves join them.</summary>
    public static class Reach
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo m = type.GetMethods(All).First(x => x.Name == method && x.GetParameters().Length == args.Length &&
                x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i]) || p.ParameterType.IsByRef).All(ok => ok));
            try { return m.Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static T Get<T>(object target, string field)
        {
            Type type = target as Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                FieldInfo f = type.GetField(field, All);
                if (f != null) return (T)f.GetValue(target is Type ? null : target);
                PropertyInfo p = type.GetProperty(field, All);
                if (p != null) return (T)p.GetValue(target is Type ? null : target, null);
            }
            throw new MissingMemberException(field);
        }

        public static void Set(object target, string field, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo f = type.GetField(field, All);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new MissingMemberException(field);
        }

        public static Type NotifierType(string name) { return typeof(Notifier.frmReminderAdd).Assembly.GetType(name, true); }
        public static Type AlleTixType(string name) { return Assembly.Load("AlleTix").GetType(name, true); }
    }

    /// <summary>
    /// Windows under test run on one UI thread of their own, as in the program: Mono's Windows Forms
    /// synchronization context posts to the thread that first created it. Open dialogs are answered as a
    /// user would.
    /// </summary>
    public static class Ui
    {
        static readonly BlockingCollection<Action> work = StartUiThread();

        static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> queue = new BlockingCollection<Action>();
            Thread thread = new Thread(() => { foreach (Action next in queue.GetConsumingEnumerable()) next(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        public static void Run(Action body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            if (!done.Wait(TimeSpan.FromSeconds(120))) throw new TimeoutException("the window test did not end");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static bool PumpUntil(Func<bool> done, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>The text of a message box (Mono's own message box form).</summary>
        public static string MessageText(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? (string)text.GetValue(box) : box.Text;
        }

        /// <summary>
        /// While body runs, each modal window that opens is handed to answer, which acts on it (clicks, sets a
        /// DialogResult); the text of each message box is returned in order.
        /// </summary>
        public static List<string> Answering(Func<Form, bool> answer, Action body)
        {
            List<string> seen = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || handled.Contains(f) || !f.Visible) continue;
                    if (f.GetType().Name == "MessageBoxForm") seen.Add(MessageText(f));
                    handled.Add(f);
                    // The answer runs outside this tick, so a window it opens in turn is answered too.
                    f.BeginInvoke((MethodInvoker)(() => { if (!answer(f)) handled.Remove(f); }));
                }
            };
            timer.Start();
            try { body(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>Answers every message box with OK (or Yes) and leaves other windows alone.</summary>
        public static bool MessageBoxOk(Form f)
        {
            if (f.GetType().Name != "MessageBoxForm") return false;
            f.DialogResult = DialogResult.OK;
            return true;
        }
    }
}

namespace Tests
{
    /// <summary>
    /// The tests share one registry, data folder and display, so they run one at a time. Mono aborts the web
    /// connections' idle timers when the tests' domain unloads and can hang there: they are kept short and
    /// left to end first.
    /// </summary>
    [Xunit.CollectionDefinition("Registry")]
    public class RegistryCollection : Xunit.ICollectionFixture<QuietConnections> { }

    public sealed class QuietConnections : IDisposable
    {
        public QuietConnections() { ServicePointManager.MaxServicePointIdleTime = 200; }
        public void Dispose() { Thread.Sleep(1500); }
    }
}
