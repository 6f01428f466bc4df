// Test helper: runs Notifier.Program.Main in this process as Notifier.exe would, waits until the tray
// program is up, then clicks the tray menu item named on the command line (miDisable, miExit),
// answering its question with Yes. The process ends as the tray program ends it.
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace NotifierHost
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Assembly notifier = typeof(Notifier.frmReminderAdd).Assembly;
            Type program = notifier.GetType("Notifier.Program");
            Thread click = new Thread(() =>
            {
                Form main = null;
                while (main == null || !main.IsHandleCreated)
                {
                    Thread.Sleep(200);
                    main = (Form)program.GetField("currentMain", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                }
                Thread.Sleep(1000);
                main.BeginInvoke((MethodInvoker)(() =>
                {
                    System.Windows.Forms.Timer yes = new System.Windows.Forms.Timer { Interval = 200 };
                    yes.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms)
                            if (f.GetType().Name == "MessageBoxForm") { f.DialogResult = DialogResult.Yes; return; }
                    };
                    yes.Start();
                    main.GetType().GetMethod(args[0] + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, EventArgs.Empty });
                }));
            });
            click.IsBackground = true;
            click.Start();
            program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
        }
    }
}
