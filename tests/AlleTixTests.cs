/*
 * Runs the built AlleTix.exe as a child process with command-line arguments, then checks its exit
 * code, the registry values under Keys and the files it leaves behind. It also calls SCSHelper
 * methods directly through Reach. Each test makes its own folders with Built.NewFolder and sets
 * the registry values it needs before the run. After each run of the exe, Keys.Reload comes before
 * any registry value is read back. The class is in the Registry collection, so xUnit never runs it
 * in parallel with the other classes marked with that collection.
 */
using System;
using System.IO;
using System.Linq;
using DataUtil.DataUtils;
using Microsoft.Win32;
using SageCSSDK.Kernal.DataFunc;
using SageCSSDK.Kernal.NotifierFunc;
using SageCSSDK.Kernal.Suverys;
using Xunit;

namespace Tests
{
    /// <summary>AlleTix run as its users run it (the built exe under mono), and the helpers its jobs rest on.</summary>
    [Collection("Registry")]
    public class AlleTixTests
    {
        /// <summary>
        /// The exe in the build output folder. The install test copies that whole folder elsewhere
        /// and runs the copy instead, so the installers it adds sit next to the exe.
        /// </summary>
        static readonly string Exe = Path.Combine(Built.Output("003_AlleTix"), "AlleTix.exe");
        /// <summary>
        /// SCSHelper is reached in the AlleTix assembly and its methods are called by name. Static
        /// ones take this type as the target; instance ones take an object made by Activator.
        /// </summary>
        static readonly Type Helper = Reach.AlleTixType("AlleTix.SCSHelper");

        /// <summary>
        /// A missing key or name gives null. So does a value that is not a string, such as the
        /// integer Count, because of the as cast.
        /// </summary>
        static string HkcuValue(string key, string name) { return Registry.GetValue(key, name, null) as string; }

        /// <summary>AlleTix ends with the low 8 bits of its exit code here, as every Linux process.</summary>
        static int Code(int exitCode) { return exitCode & 0xFF; }

        /// <summary>
        /// Both data path values start at oldData, which holds ESSSync.vdb6. After the run, both
        /// point at newData and the copied file still reads "db". newData is a subfolder that does
        /// not exist before the run, so the run has to create it.
        /// </summary>
        [Fact]
        public void EssDataAloneMovesTheDataFolderAndCopiesTheDatabase()
        {
            string oldData = Built.NewFolder(), newData = Path.Combine(Built.NewFolder(), "moved");
            File.WriteAllText(Path.Combine(oldData, "ESSSync.vdb6"), "db");
            Registry.SetValue(Keys.ConnectedServices, "EssDataPath", oldData);
            Registry.SetValue(Keys.Evs, "DataPath", oldData);

            Assert.Equal(0, Built.Run(Exe, "ESSDATA=" + newData));
            Keys.Reload();

            Assert.Equal(newData, HkcuValue(Keys.ConnectedServices, "EssDataPath"));
            Assert.Equal("db", File.ReadAllText(Path.Combine(newData, "ESSSync.vdb6")));
            Assert.Equal(newData, HkcuValue(Keys.Evs, "DataPath"));
        }

        [Fact]
        public void EssDataWithAnyOtherArgumentTakesTheInstallPath()
        {
            // FILE_VERSION (like SCS_VERSION) leaves the ESSDATA-only branch: with no installer there it ends with 1000.
            string data = Built.NewFolder();
            // Code(1000) is 1000 & 0xFF = 232, the value Built.Run gets back.
            Assert.Equal(Code(1000), Built.Run(Exe, "ESSDATA=" + data, "FILE_VERSION=1.0"));
        }

        /// <summary>
        /// USERREG copies the machine Connected Services key, with its Options subkey, into the
        /// current user's key. It rewrites the AppData\Local paths to this user's local folder and
        /// adds a Run entry for the client exe.
        /// </summary>
        [Fact]
        public void UserRegCopiesTheMachineKeyWithAppDataRewrites()
        {
            string app = Built.NewFolder();
            // The source values go under HKEY_LOCAL_MACHINE. All checks below read the
            // current-user keys named in Keys.
            string machine = @"HKEY_LOCAL_MACHINE\SOFTWARE\Connected Services";
            Registry.SetValue(machine, "Path", app);
            Registry.SetValue(machine, "EssDataPath", @"C:\Users\old\AppData\Local\Ess Tools\Sync\Data");
            Registry.SetValue(machine, "Roaming", @"C:\Users\old\AppData\Roaming\Other");
            Registry.SetValue(machine + @"\Options", "Data", @"C:\Users\old\AppData\Local\Sage Connected Services\Old");
            Registry.SetValue(machine + @"\Options", "Count", 5);

            Assert.Equal(0, Built.Run(Exe, "USERREG"));
            Keys.Reload();

            // Only the values under AppData\Local change. EssDataPath keeps its tail Ess
            // Tools\Sync\Data under this user's local folder. The Options Data value becomes the
            // Data subfolder of its first folder, although it named Old. The Roaming value is
            // copied unchanged.
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Assert.Equal(Path.Combine(local, "Ess Tools", "Sync", "Data"), HkcuValue(Keys.ConnectedServices, "EssDataPath"));
            Assert.Equal(@"C:\Users\old\AppData\Roaming\Other", HkcuValue(Keys.ConnectedServices, "Roaming"));
            Assert.Equal(Path.Combine(local, "Sage Connected Services", "Data"), HkcuValue(Keys.ConnectedServices + @"\Options", "Data"));
            // Count is compared as the integer 5, so the copy keeps it as a number and not as
            // text.
            Assert.Equal(5, Registry.GetValue(Keys.ConnectedServices + @"\Options", "Count", null));
            Assert.Equal(app, HkcuValue(Keys.ConnectedServices, "Path"));
            // The Run value is SageCSClient.exe under the copied Path, wrapped in double quotes.
            Assert.Equal("\"" + Path.Combine(app, "SageCSClient.exe") + "\"", HkcuValue(Keys.Run, "Payroll Notification Service"));
        }

        /// <summary>
        /// One survey is stored and the send error count is reset. With ServerStub running, the
        /// survey is posted and the local store ends empty. When the server URL goes nowhere, the
        /// run still exits 0, the error count rises to 1 and the survey stays stored.
        /// </summary>
        [Fact]
        public void SendSurveysPostsTheStoredSurveysOrCountsTheFailure()
        {
            Registry.SetValue(Keys.ConnectedServices, "EssDataPath", Built.NewFolder());
            Survey survey = new Survey();
            survey.ApplicationSurvey.AddApplicationSurveyRow("SER1", 10, 2, "Ann", "1.0", "c1", "c2");
            new SurveyComm().AddApplicationSurvey("KEY", survey);
            // The count starts from zero, so a single failed send shows as 1.
            SettingsConf.UpdateSendErrCount(0);

            using (ServerStub server = new ServerStub())
            {
                Assert.Equal(0, Built.Run(Exe, "SENDSURVEYS=1"));
                // Single() fails the test unless exactly one file reached the server's surveys
                // folder.
                string posted = File.ReadAllText(Directory.GetFiles(Path.Combine(server.Data, "surveys")).Single());
                Assert.Contains("<SerialNo>SER1</SerialNo>", posted);
                Assert.Equal(0, new SurveyComm().GetSurveys().ApplicationSurvey.Rows.Count);
            }

            new SurveyComm().AddApplicationSurvey("KEY", survey);
            // This runs after the using block has disposed the server, and no ServerStub is
            // started on this port.
            Registry.SetValue(Keys.ConnectedServices, "ServerUrl", string.Format("http://127.0.0.1:{0}/", Built.FreePort()));
            Assert.Equal(0, Built.Run(Exe, "SENDSURVEYS=1"));
            Assert.Equal(1, SettingsConf.SendErrCount);
            Assert.Equal(1, new SurveyComm().GetSurveys().ApplicationSurvey.Rows.Count);
        }

        /// <summary>
        /// The built output and both installer exes are copied into one folder. The test reads each
        /// installer's arguments from the .args file beside it and sets the services installer's
        /// result through scssetup.exitcode.
        /// </summary>
        [Fact]
        public void InstallRunsBothInstallersAndPointsEverythingAtTheDataFolder()
        {
            string inst = Built.NewFolder(), data = Built.NewFolder(), oldData = Built.NewFolder();
            foreach (string file in Directory.GetFiles(Built.Output("003_AlleTix")))
                File.Copy(file, Path.Combine(inst, Path.GetFileName(file)));
            foreach (string name in new[] { "scssetup.exe", "SageVIPRuntime.exe" })
                File.Copy(Path.Combine(Built.Output("stubs/Installers"), name), Path.Combine(inst, name));
            // After the run, CBLCONFI must hold only the two prefixes, the EVS flag and the kept
            // PRINT_DELAY 7. OLD LINE is dropped.
            File.WriteAllLines(Path.Combine(inst, "CBLCONFI"), new[] { "PRINT_DELAY 7", "OLD LINE" });
            Registry.SetValue(Keys.ConnectedServices, "EssDataPath", oldData);
            // The EVS DataPath is removed first, yet after the run it equals the data folder.
            Keys.Clear(Keys.Evs, "DataPath");

            Assert.Equal(0, Built.Run(Path.Combine(inst, "AlleTix.exe"), "SCS_VERSION=4.2.0", "ESSDATA=" + data, "RSS=Payroll"));
            Keys.Reload();

            string scsArgs = File.ReadAllText(Path.Combine(inst, "scssetup.args"));
            // StartsWith checks the silent switches and the quoted data folder. The log path after
            // /Lv* is left unchecked.
            Assert.StartsWith("/s /v/qn ESSDATA=\"" + data + "\" /Lv* \"", scsArgs);
            Assert.Contains("ALLUSERS=1", File.ReadAllText(Path.Combine(inst, "SageVIPRuntime.args")));
            Assert.Equal(new[] { "CODE_PREFIX " + inst, "FILE_PREFIX " + inst, "WS-EVS-ACTIVE  Y", "PRINT_DELAY 7" }, File.ReadAllLines(Path.Combine(inst, "CBLCONFI")));
            Assert.Equal(data, HkcuValue(Keys.ConnectedServices, "EssDataPath"));
            Assert.Equal(data, HkcuValue(Keys.Evs, "DataPath"));
            // No database file was placed in the data folder, so the run must have put
            // ESSSync.vdb6 there.
            Assert.True(File.Exists(Path.Combine(data, "ESSSync.vdb6")));

            // RefreshCurrentSettings reloads the stored settings, so the changes the RSS=Payroll
            // run made can be read.
            Settings.RefreshCurrentSettings();
            Assert.True(Settings.CurrentSettings.EnableRss && Settings.CurrentSettings.EnableApplicationsComm);
            Assert.Equal("VIP Payroll", Settings.CurrentSettings.RssRowFilter);

            // A services installer that fails ends the run before the runtime install.
            File.WriteAllText(Path.Combine(inst, "scssetup.exitcode"), "5");
            // Code(1005) is 1005 & 0xFF = 237.
            Assert.Equal(Code(1005), Built.Run(Path.Combine(inst, "AlleTix.exe"), "SCS_VERSION=4.2.0", "ESSDATA=" + Built.NewFolder()));
            // The runtime args file still holds a single line, so the runtime installer did not
            // run a second time.
            Assert.Single(File.ReadAllLines(Path.Combine(inst, "SageVIPRuntime.args")));

            // With scssetup.exe gone, the run ends with Code(1000), that is 232.
            File.Delete(Path.Combine(inst, "scssetup.exe"));
            Assert.Equal(Code(1000), Built.Run(Path.Combine(inst, "AlleTix.exe"), "SCS_VERSION=4.2.0", "ESSDATA=" + Built.NewFolder()));
        }

        /// <summary>
        /// CheckResult returns the last line in the log that starts with Error, even with other
        /// lines after it. A missing log throws FileNotFoundException rather than giving a value.
        /// </summary>
        [Fact]
        public void CheckResultTakesTheLastErrorLine()
        {
            string log = Path.Combine(Built.NewFolder(), "setup.log");
            File.WriteAllLines(log, new[] { "Error 1730. first", "Action ended", " Error 9 indented", "Error 1925. last", "done" });
            // The true argument lets Activator use a non-public parameterless constructor.
            object helper = Activator.CreateInstance(Helper, true);
            Assert.Equal("Error 1925. last", Reach.Call(helper, "CheckResult", log));
            Assert.Throws<FileNotFoundException>(() => Reach.Call(helper, "CheckResult", log + ".missing"));
        }

        /// <summary>
        /// An existing CBLCONFI gets CODE_PREFIX and FILE_PREFIX lines put first, and its own lines
        /// are kept. A new file gets WS-EVS-ACTIVE N and PRINT_DELAY 1 when the EVS DataPath names
        /// another folder. It gets Y when the DataPath equals the VIP folder.
        /// </summary>
        [Fact]
        public void CblConfiKeepsExistingLinesAndChoosesEvsByTheDataPath()
        {
            string vip = Built.NewFolder(), confi = Path.Combine(vip, "CBLCONFI");
            File.WriteAllLines(confi, new[] { "WS-EVS-ACTIVE  N", "PRINT_DELAY 3" });
            Assert.True((bool)Reach.Call(Helper, "createCBLCONFI", vip));
            // Take(4) checks only the first four lines; any lines after them are not checked.
            Assert.Equal(new[] { "CODE_PREFIX " + vip, "FILE_PREFIX " + vip, "WS-EVS-ACTIVE  N", "PRINT_DELAY 3" }, File.ReadAllLines(confi).Take(4));

            File.Delete(confi);
            Registry.SetValue(Keys.Evs, "DataPath", Built.NewFolder());
            Reach.Call(Helper, "createCBLCONFI", vip);
            Assert.Equal(new[] { "WS-EVS-ACTIVE  N", "PRINT_DELAY 1" }, File.ReadAllLines(confi).Skip(2).Take(2));

            File.Delete(confi);
            Registry.SetValue(Keys.Evs, "DataPath", vip);
            Reach.Call(Helper, "createCBLCONFI", vip);
            Assert.Equal("WS-EVS-ACTIVE  Y", File.ReadAllLines(confi)[2]);
        }

        /// <summary>
        /// Without update.vip the result is an empty string. A file starting CL gives Classic, and
        /// any other two letters give Premier. A file shorter than two characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [Fact]
        public void GetProductReadsTheFirstTwoLettersOfUpdateVip()
        {
            string folder = Built.NewFolder(), update = Path.Combine(folder, "update.vip");
            Assert.Equal(string.Empty, Reach.Call(Helper, "GetProduct", folder));
            // Only the start of the file counts: the PR on the second line does not turn this into
            // Premier.
            File.WriteAllText(update, "CL 5.1\nPR");
            Assert.Equal("Classic", Reach.Call(Helper, "GetProduct", folder));
            File.WriteAllText(update, "PR 5.1");
            Assert.Equal("Premier", Reach.Call(Helper, "GetProduct", folder));
            File.WriteAllText(update, "XX");
            Assert.Equal("Premier", Reach.Call(Helper, "GetProduct", folder));
            File.WriteAllText(update, "C");
            Assert.Throws<ArgumentOutOfRangeException>(() => Reach.Call(Helper, "GetProduct", folder));
        }

        /// <summary>
        /// UpdateEvsDataPath does nothing while no EVS DataPath exists and replaces the value once
        /// one does. WriteUserPath writes both keys, but an empty path leaves the EVS value as it
        /// was.
        /// </summary>
        [Fact]
        public void WriteUserPathWritesBothKeysAndEvsUpdateNeedsAnExistingValue()
        {
            Keys.Clear(Keys.Evs, "DataPath");
            Reach.Call(Helper, "UpdateEvsDataPath", "/nowhere");
            Assert.Null(HkcuValue(Keys.Evs, "DataPath"));

            Reach.Call(Helper, "WriteUserPath", "/vip");
            Assert.Equal("/vip", HkcuValue(Keys.ConnectedServices, "EssDataPath"));
            Assert.Equal("/vip", HkcuValue(Keys.Evs, "DataPath"));
            Reach.Call(Helper, "WriteUserPath", "");
            Assert.Equal("/vip", HkcuValue(Keys.Evs, "DataPath"));

            Reach.Call(Helper, "UpdateEvsDataPath", "/elsewhere");
            Assert.Equal("/elsewhere", HkcuValue(Keys.Evs, "DataPath"));
        }
    }
}
