// Stand-in for the connected-services library: its utilities, settings of the server address,
// local HTTP service and server communication (only the members the project calls).
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SageCSSDK.Kernal.DataFunc;
using SageCSSDK.Kernal.DataLayer.Netcash;
using SageCSSDK.Kernal.NotifierFunc;

[assembly: AssemblyVersion("1.0.0.0")]

namespace SageCSSDK
{
    public static class Globals
    {
        /// <summary>The vendor's web service: HKCU SOFTWARE\Connected Services ServerUrl, else this machine's port 8765.</summary>
        public static string ServerUrl
        {
            get { return (Registry.GetValue(EssDb.RegKey, "ServerUrl", null) as string) ?? "http://127.0.0.1:8765/"; }
        }

        public static readonly string EssFlexFQN = "EssFlex, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
        public static readonly string IntegratorFQN = "EssIntegrator, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
    }

    public static class LibUtility
    {
        const string Source = "Connected Services";

        public static string CurrentLibVersion
        {
            get { return typeof(LibUtility).Assembly.GetName().Version.ToString(); }
        }

        public static void LogException(Exception ex, string ExtraDetail, EventLogEntryType EntryType)
        {
            if (!EventLog.SourceExists(Source))
                EventLog.CreateEventSource(Source, "Application");
            string text = string.IsNullOrEmpty(ExtraDetail) ? ex.Message : ex.Message + Environment.NewLine + ExtraDetail;
            EventLog.WriteEntry(Source, text + Environment.NewLine + ex.StackTrace, EntryType);
        }

        public static bool isAdminRunning()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// No elevation prompt is to be had here (Mono ignores the runas verb and would start the program unelevated):
        /// nothing is started, and it fails as a declined prompt does.
        /// </summary>
        public static void RunElevated(string FileName, string Arguments)
        {
            throw new System.ComponentModel.Win32Exception(1223, "The operation was canceled by the user");
        }

        public static bool CanLoadAssembly(string FullName)
        {
            try
            {
                Assembly.Load(FullName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

namespace SageCSSDK.Kernal.UtilityCls
{
    public static class CertCheck
    {
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }

    public class APIEx
    {
        public static string MainProcWindowTitle
        {
            get { return "Payroll Notification Service"; }
        }

        /// <summary>Windows repaints its tray to drop icons of ended programs; there is no such tray here.</summary>
        public static void RefreshTrayArea()
        {
        }

        /// <summary>The main window of a running process whose title holds Title and whose name holds one of the words.</summary>
        public IntPtr GetWindowHWND(string Title, string[] ProcessNameWords)
        {
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    foreach (string word in ProcessNameWords)
                        if (p.ProcessName.ToLower().Contains(word) && p.MainWindowTitle.Contains(Title))
                            return p.MainWindowHandle;
                }
                catch (Exception) { }
            }
            return IntPtr.Zero;
        }

        public class WindowWrapper : IWin32Window
        {
            public WindowWrapper(IntPtr handle) { Handle = handle; }
            public IntPtr Handle { get; private set; }
        }
    }
}

namespace SageCSSDK.Kernal.Http
{
    /// <summary>The local HTTP service on 127.0.0.1 through which other programs ask the tray program for actions.</summary>
    public static class HttpService
    {
        public delegate string ProcessPathRequestDel(HttpListenerContext context, string LastSegment);
        public static event ProcessPathRequestDel ProcessPathRequest;

        static HttpListener listener;

        /// <summary>A free port on 127.0.0.1, recorded under HKCU SOFTWARE\Connected Services HttpPort.</summary>
        public static int CreateNewLogonUserFreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Registry.SetValue(EssDb.RegKey, "HttpPort", port.ToString());
            return port;
        }

        public static void StartHttpService(int Port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", Port));
            listener.Start();
            Thread serve = new Thread(() =>
            {
                while (listener != null && listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(state => Answer(context));
                }
            });
            serve.IsBackground = true;
            serve.Start();
        }

        static void Answer(HttpListenerContext context)
        {
            string answer = string.Empty;
            try
            {
                string last = context.Request.Url.Segments[context.Request.Url.Segments.Length - 1].Trim('/');
                ProcessPathRequestDel handler = ProcessPathRequest;
                if (handler != null)
                    answer = handler(context, last) ?? string.Empty;
            }
            catch (Exception ex) { Console.Error.WriteLine(ex); }
            byte[] body = Encoding.UTF8.GetBytes(answer);
            try
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception) { }
        }

        public static void StopHttpService()
        {
            HttpListener l = listener;
            listener = null;
            if (l != null) l.Close();
        }
    }
}

namespace SageCSSDK.Kernal
{
    /// <summary>Talks to the vendor's web service at Globals.ServerUrl: each request is a POST whose reqtype header names it.</summary>
    public class Communication
    {
        public static IWebProxy GetDefaultProxy()
        {
            Settings settings = Settings.CurrentSettings;
            if (string.IsNullOrEmpty(settings.ProxyAddress))
                return null;
            WebProxy proxy = new WebProxy(settings.ProxyAddress);
            if (!string.IsNullOrEmpty(settings.ProxyUser))
                proxy.Credentials = new NetworkCredential(settings.ProxyUser, settings.ProxyPassword);
            return proxy;
        }

        public static WebClient CreateNewWebClient()
        {
            WebClient client = new WebClient();
            client.Proxy = GetDefaultProxy();
            return client;
        }

        internal static string Request(string RequestType, string Body, params string[] Headers)
        {
            using (WebClient client = CreateNewWebClient())
            {
                client.Headers.Add("reqtype", RequestType);
                for (int i = 0; i + 1 < Headers.Length; i += 2)
                    client.Headers.Add(Headers[i], Headers[i + 1]);
                return Encoding.UTF8.GetString(client.UploadData(Globals.ServerUrl, "POST", Encoding.UTF8.GetBytes(Body ?? "")));
            }
        }

        /// <summary>Asks the server the status of each stored account and credit-check row and stores its answers (tab-separated: kind, id, status, verified).</summary>
        public void ProcessStatusForAccountsCreditData()
        {
            NetCashLogs logs = new NetCashLogs();
            StringBuilder ask = new StringBuilder();
            foreach (NetCashAccountLog row in logs.GetAllAccountsLogs()) ask.AppendLine("ACC\t" + row.AccountID);
            foreach (NetCashCCheckLog row in logs.GetAllCreditDataLogs()) ask.AppendLine("CC\t" + row.CreditCheckID);
            if (ask.Length == 0)
                return;
            foreach (string line in Request("netcashstatus", ask.ToString()).Split('\n'))
            {
                string[] f = line.TrimEnd('\r').Split('\t');
                if (f.Length < 4) continue;
                string table = f[0] == "ACC" ? "NetCashAccountLog SET Description = @p0, Verified = @p1, LastChecked = @p2 WHERE AccountID = @p3"
                                             : "NetCashCCheckLog SET Description = @p0, Verified = @p1, LastChecked = @p2 WHERE CreditCheckID = @p3";
                EssDb.Execute("UPDATE " + table, f[2], f[3] == "1", DateTime.Now, int.Parse(f[1]));
            }
        }

        /// <summary>Stores the server's reminders for one product (tab-separated: id, subject, description, due date, link).</summary>
        public static void SyncLiveReminders(int ProductID, string SerialNo, string AppVersion)
        {
            string answer = Request("livereminders", "", "productid", ProductID.ToString(), "serialno", SerialNo ?? "", "appversion", AppVersion ?? "");
            foreach (string line in answer.Split('\n'))
            {
                string[] f = line.TrimEnd('\r').Split('\t');
                if (f.Length < 5) continue;
                EssDb.Execute("INSERT OR IGNORE INTO Reminder (" + Reminders.ReminderColumns + ") VALUES (@p0, '2', '1', @p1, @p2, @p3, @p4, @p4, @p4, @p5, 0, 0, 0, 0, 0, @p6)",
                    f[0], f[1], f[2], f[4], DateTime.Parse(f[3]), DateTime.MinValue, ProductID);
            }
        }

        /// <summary>Flex is another product: its assembly is loaded, and the load fails when it is not installed.</summary>
        public void SyncFlex()
        {
            Assembly.Load(Globals.EssFlexFQN);
        }
    }
}
