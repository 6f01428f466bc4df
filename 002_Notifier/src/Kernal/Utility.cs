using System;
using System.IO;
using System.Net;
using Microsoft.Win32;
using SageCSSDK;
using SageCSSDK.Kernal;

namespace Notifier.Kernal
{
    internal static class Utility
    {
        const string EvsKey = @"HKEY_CURRENT_USER\SOFTWARE\EVS";

        /// <summary>EVS sync runs when HKCU SOFTWARE\EVS holds a DataPath whose folder exists.</summary>
        internal static bool IsEVSSyncActive()
        {
            string path = Registry.GetValue(EvsKey, "DataPath", null) as string;
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>Prepares the EVS data folder for the EVS library.</summary>
        internal static void InitializeEVS()
        {
            Directory.CreateDirectory((string)Registry.GetValue(EvsKey, "DataPath", null));
        }

        /// <summary>
        /// Asks the server for the control commands it holds for this machine and sends each to the
        /// local HTTP service as an /action request, the way other programs ask for them.
        /// </summary>
        internal static void ExecuteControlCommands()
        {
            string commands;
            using (WebClient server = Communication.CreateNewWebClient())
            {
                server.Headers.Add("reqtype", "controlcommands");
                server.Headers.Add("machine", Environment.MachineName);
                commands = server.UploadString(Globals.ServerUrl, "POST", string.Empty);
            }
            string port = Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Connected Services", "HttpPort", null) as string;
            foreach (string line in commands.Split('\n'))
            {
                string command = line.Trim();
                if (command.Length == 0 || port == null) continue;
                using (WebClient local = new WebClient())
                    local.DownloadString(string.Format("http://127.0.0.1:{0}/action?value={1}", port, Uri.EscapeDataString(command)));
            }
        }
    }
}
