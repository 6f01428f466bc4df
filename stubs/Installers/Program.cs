// Stand-in for the installers scssetup.exe and SageVIPRuntime.exe (not to be had here). It appends
// its command line to <name>.args beside itself, writes the log that "/Lv* <file>" names, and exits
// with the code in <name>.exitcode beside itself (0 when there is none).
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("4.2.0.0")]

namespace Installers
{
    class Program
    {
        static int Main(string[] args)
        {
            string self = Environment.GetCommandLineArgs()[0];
            string name = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(self)), Path.GetFileNameWithoutExtension(self));
            string line = string.Join(" ", args);
            File.AppendAllText(name + ".args", line + Environment.NewLine);
            int code = File.Exists(name + ".exitcode") ? int.Parse(File.ReadAllText(name + ".exitcode").Trim()) : 0;
            Match log = Regex.Match(line, "/Lv\\*\\s+\\\\?\"([^\"\\\\]+)");
            if (log.Success)
                File.WriteAllText(log.Groups[1].Value, "=== Verbose logging started ===" + Environment.NewLine +
                    (code == 0 ? "Installation completed successfully." : string.Format("Error {0}. Installation failed.", code)) + Environment.NewLine);
            return code;
        }
    }
}
