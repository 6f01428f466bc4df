// Stand-in for the EVS library's sync engine (that product is not here): it records each run in
// the EVS data folder (HKCU SOFTWARE\EVS DataPath) so a run can be seen.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace EVS.SDK.Kernel.Repo
{
    public class Sync
    {
        readonly string dataPath;

        public Sync(string DataPath)
        {
            dataPath = DataPath ?? Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\EVS", "DataPath", null) as string;
        }

        public Task SyncChanges(CancellationToken token)
        {
            return Task.Run(() => File.AppendAllText(Path.Combine(dataPath, "evs-sync.log"), DateTime.Now.ToString("s") + " sync" + Environment.NewLine), token);
        }
    }
}
