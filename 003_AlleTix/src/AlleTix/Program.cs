/*
 * Runs a silent setup of two packages from the command line and records the data path they use.
 * Main first reads KEY=value arguments; SENDSURVEYS and USERREG end the process at once, and an
 * ESSDATA value given alone only rewrites the stored data paths. Otherwise it resolves the data
 * path to UNC form and runs the SCS setup, then the runtime setup, each when SCSHelper says it is
 * needed. Windows Installer exit codes are mapped to this process's exit code, with an offer to
 * rerun elevated, and the data path is stored at the end. Every outcome leaves through
 * Environment.Exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Security.Principal;
using Microsoft.Win32;
using System.Management;
using System.ServiceModel;

namespace AlleTix
{
    static class Program
    {     

        ///takes command line argument, SCS_VERSION-> The version of SCS that we must install, PRODUCTID-> The SCS ProductID
        /// takes esspath, will update the system scsregistry with this value.
        /// ESSDATA->The path to the ESSDATA folder, written to the registry.

        /// installs the client services and runtime packages, EXIT CODES(0=success,1000=File not found,1001=Admin Rights not available)
        [STAThread]        
        static void Main()
        {
            // Exit codes set in this method: 0 success, 1000 setup file missing, 1001 rights
            // refused, 1002 policy refusal declined, 1004 elevated rerun failed, 1005 any other
            // installer failure or any unhandled exception.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            string smeQueryURI = string.Empty;
            string ssdCode = string.Empty, siteCode = string.Empty, essDataPath = string.Empty, fileVersion = string.Empty, productId = string.Empty, removeFirst = string.Empty;
            bool vipInstalled = false, alleTixed = false, skip = false;
            SCSHelper.GetRuntimePath();

            // Index 0 is the program path, and the loop starts at 0, so that path is tested
            // against the keys too.
            string[] allArgs = System.Environment.GetCommandLineArgs();


            ///get the command line version of SCS code
            if (allArgs.Length > 1)
            {
                // Keys are matched without regard to case and with Contains, so a key may sit
                // anywhere inside an argument, and a later argument with the same key overwrites
                // an earlier value.
                for (int i = 0; i < allArgs.Length; i++)
                {
                    if (allArgs[i].ToUpper().Contains("SCS_VERSION="))
                    {
                        // Index 1 always exists because the match guarantees an '='. Only the text
                        // between the first and second '=' is kept: ESSDATA="\\srv\a=b" yields
                        // \\srv\a once the quote becomes a space and is trimmed.
                        string[] arrScsCode = allArgs[i].Split('=');

                        if (arrScsCode[1].Length > 0)
                        {
                            ssdCode = arrScsCode[1].Replace('"', ' ').Trim();
                            // fileVersion ends up with whichever of SCS_VERSION and FILE_VERSION
                            // is read last.
                            fileVersion = ssdCode;
                        }
                    }
                    if (allArgs[i].ToUpper().Contains("SCS_PRODUCTID="))
                    {
                        string[] arrPID = allArgs[i].Split('=');

                        if (arrPID[1].Length > 0)
                        {
                            productId = arrPID[1].Replace('"', ' ').Trim();
                        }
                    }
                    if (allArgs[i].ToUpper().Contains("SCS_SITECODE="))
                    {
                        string[] arrSiteCode = allArgs[i].Split('=');

                        if (arrSiteCode[1].Length > 0)
                        {
                            siteCode = arrSiteCode[1].Replace('"', ' ').Trim();
                        }
                    }
                    if (allArgs[i].ToUpper().Contains("ESSDATA="))
                    {
                        string[] arrEssDataPath = allArgs[i].Split('=');

                        if (arrEssDataPath[1].Length > 0)
                        {
                            essDataPath = arrEssDataPath[1].Replace('"', ' ').Trim();
                        }
                    }
                    if (allArgs[i].ToUpper().Contains("FILE_VERSION="))
                    {
                        string[] arrPID = allArgs[i].Split('=');

                        if (arrPID[1].Length > 0)
                        {
                            fileVersion = arrPID[1].Replace('"', ' ').Trim();
                        }
                    }
                    if (allArgs[i].ToUpper().Contains("REMOVEFIRST="))
                    {
                        string[] arrPID = allArgs[i].Split('=');

                        if (arrPID[1].Length > 0)
                        {
                            // Any non-empty value turns the removal on; REMOVEFIRST=0 does too.
                            removeFirst = "removeFirst";
                        }
                    }
                    if (allArgs[i].ToUpper().Contains("SENDSURVEYS="))
                    {
                        string[] arrPID = allArgs[i].Split('=');

                        if (arrPID[1].Length > 0)
                        {
                            // Runs on its own and exits with 0 as soon as this argument is
                            // reached, so later arguments are never read; SENDSURVEYS= with
                            // nothing after it is ignored.
                            SCSHelper.SendSurveys();

                            System.Environment.Exit(0);
                        }

                    }

                    if (allArgs[i].ToUpper().Contains("RSS="))
                    {
                        string[] arrPID = allArgs[i].Split('=');

                        if (arrPID[1].Length > 0)
                        {
                            smeQueryURI = arrPID[1].Replace('"', ' ').Trim();
                        }
                    }

                    // Needs no '=' or value; any argument containing USERREG writes the user
                    // values and exits with 0.
                    if (allArgs[i].ToUpper().Contains("USERREG"))
                    {
                        SCSHelper.WriteUserSCSRegValues(false);
                        System.Environment.Exit(0);
                    }
                }
            }
            
            ///update the essdata path on the registry
            if (ssdCode == string.Empty && siteCode == string.Empty && essDataPath != string.Empty && fileVersion == string.Empty && productId == string.Empty)
            {
                SCSHelper setupTasks = new SCSHelper();
                essDataPath = setupTasks.ResolveToUNC(essDataPath);
                SCSHelper.UpdateEssDataPath(essDataPath);
                SCSHelper.UpdateEvsDataPath(essDataPath);

                System.Environment.Exit(0);
            }

            if (essDataPath.Length == 0)
            {
                // Path.Combine with one argument returns it unchanged, so this is the program's
                // own folder.
                essDataPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath);
            }
            try
            {
                if (removeFirst == "removeFirst")
                {
                    // Not wrapped locally, so a failure here ends the run through the outer catch
                    // with 1005.
                    SCSHelper.RemoveSCS();                    
                }

                SCSHelper tasks = new SCSHelper();                
                essDataPath = tasks.ResolveToUNC(essDataPath);

                string scsExePath = string.Empty;
                string runtimeExePath = string.Empty;
                              

                // The setup file is looked for beside this program first, then in the data folder;
                // if neither has it, the path stays empty.
                if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "scssetup.exe")))
                {
                    scsExePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "scssetup.exe");
                }
                else if (File.Exists(Path.Combine(essDataPath, "scssetup.exe")))
                {
                    scsExePath = Path.Combine(essDataPath, "scssetup.exe");
                }


                if (!skip)
                {
                    // InstallScs decides from the setup path whether the SCS package runs; when it
                    // returns false the whole block below is skipped and the run goes on to the
                    // runtime package.
                    alleTixed = tasks.InstallScs(scsExePath);
                }
                if (alleTixed)
                {
                    /// check if scs registered, if true remove then install scs
                    try
                    {
                        // An empty catch, so a removal that throws does not stop the new install.
                        SCSHelper.RemoveSCS();
                    }
                    catch (System.Exception ex) { }
                    /// check if the ESSDATA path is already set
                    bool sameESSPath = false;
                    // Read before the installer runs, so it can serve as the copy source at the
                    // end of this block. sameESSPath only records that such a path exists; it is
                    // not compared with essDataPath.
                    string essDataPathOld = SCSHelper.GetEssDataPath();
                    if (!string.IsNullOrEmpty(essDataPathOld))
                    {
                        sameESSPath = true;
                    }

                    // This check comes after the removal above, so a missing setup file exits with
                    // 1000 after the earlier package has already been removed.
                    if (!File.Exists(scsExePath))
                    {
                        System.Environment.Exit(1000);
                    }
                    string scsCOM = "VIP Payroll";
                    // GetTempPath ends with a separator, so the name is appended directly, for
                    // example C:\Temp\VIPSCS.log.
                    string ScsLogFile = string.Format("{0}VIPSCS.log", Path.GetTempPath());
                    // The whole /v value is in quotes, so its inner quotes are written as \". With
                    // essDataPath \\srv\ess and the log above, this gives /s /v"/qn
                    // ESSDATA=\"\\srv\ess\" /Lv* \"C:\Temp\VIPSCS.log\" ALLUSERS=1". /Lv* asks for
                    // the verbose log that CheckResult searches.
                    string argumentsSCS = "/s /v\"/qn " + "ESSDATA=" + "\\" + "\"" + essDataPath + "\\" + "\"" + " /Lv* " + "\\" + "\"" + ScsLogFile + "\\" + "\" " + "ALLUSERS=1\"";

                    Process proc = new Process();
                    proc.StartInfo.FileName = scsExePath;
                    proc.StartInfo.Arguments = argumentsSCS;
                    proc.Start();
                    // The wait is needed before ExitCode is read and before the log is searched.
                    proc.WaitForExit();
                    // For 1603, the log is searched for 1925 or 1730; only those errors lead to
                    // the elevation prompt. Any other failure ends with 1005 (3010, installed with a
                    // restart needed, is no failure).
                    if (proc.ExitCode == 1603)
                    {
                        if (tasks.CheckResult(ScsLogFile).Contains("1925") || tasks.CheckResult(ScsLogFile).Contains("1730"))
                        {
                            if (MessageBox.Show("You do not have sufficient privileges to complete this installation on this computer. The system might not function properly if not installed. Contact your system administrator for assistance to execute the alletix.exe. " + Environment.NewLine + Environment.NewLine + "Click <Yes> to run the install now as administrator or <No> to run the install later.", "Sage VIP", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                // The runas verb asks for elevation, and Environment.CommandLine
                                // is passed so the elevated copy repeats the whole run with the
                                // same arguments.
                                Process process = new Process()
                                {
                                    StartInfo =
                                    {
                                        Verb = "runas",
                                        FileName = Application.ExecutablePath,
                                        Arguments = Environment.CommandLine
                                    }

                                };
                                process.Start();
                                process.WaitForExit();
                                // The elevated rerun has done every step, so this process ends with
                                // its result.
                                System.Environment.Exit(process.ExitCode != 0 ? 1004 : 0);
                            }
                            else
                            {
                                System.Environment.Exit(1001);
                            }
                        }
                        else System.Environment.Exit(1005);
                    }
                    else if (proc.ExitCode == 1625)
                    {
                        // Same prompt and rerun as for 1603, but with no log check; declining
                        // gives a different exit code.
                        if (MessageBox.Show("This installation is forbidden by system policy. The system might not function properly if not installed. Contact your system administrator for assistance to execute the alletix.exe. " + Environment.NewLine + Environment.NewLine + "Click <Yes> to run the install now as administrator or <No> to run the install later.", "Sage VIP", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            Process process = new Process()
                            {
                                StartInfo =
                                {
                                    Verb = "runas",
                                    FileName = Application.ExecutablePath,
                                    Arguments = Environment.CommandLine
                                }

                            };
                            process.Start();
                            process.WaitForExit();
                            System.Environment.Exit(process.ExitCode != 0 ? 1004 : 0);
                        }
                        else
                        {
                            System.Environment.Exit(1002);
                        }
                    }
                    else if (proc.ExitCode != 0 && proc.ExitCode != 3010) System.Environment.Exit(1005);
                    // Reached only after exit code 0 or 3010, since every other result has exited
                    // above. Both database files are copied from the path read before the install
                    // into the new data folder.
                    if (sameESSPath && essDataPathOld != null)
                    {
                        SCSHelper.CopyEssDB(essDataPathOld, Path.Combine(essDataPath, "ESSSync.vdb4"));
                        SCSHelper.CopyEssDB(essDataPathOld, Path.Combine(essDataPath, "ESSSync.vdb6"));
                    }
                    SCSHelper.EnableSCSOptions(scsCOM);
                }
                // The runtime setup is looked for in the same two places, in the same order, as
                // the SCS setup.
                if (File.Exists(Path.Combine(Application.StartupPath, "SageVIPRuntime.exe")))
                {
                    runtimeExePath = Path.Combine(Application.StartupPath, "SageVIPRuntime.exe");
                }
                else if (File.Exists(Path.Combine(essDataPath, "SageVIPRuntime.exe")))
                {
                    runtimeExePath = Path.Combine(essDataPath, "SageVIPRuntime.exe");
                }
                if (!skip)
                {
                    // InstallRuntime decides whether the runtime package runs; when it returns
                    // false, the block below is skipped.
                    vipInstalled = tasks.InstallRuntime(runtimeExePath);
                }
                if (vipInstalled)
                {
                    if (!File.Exists(runtimeExePath))
                    {
                        System.Environment.Exit(1000);
                    }
                    // Unlike the SCS removal, this one has no catch of its own, so a failure ends
                    // the run with 1005.
                    SCSHelper.RemoveVIPRuntime();
                    // A separate log, VIPRuntime.log, so this run's search does not read the SCS
                    // log.
                    string ScsLogFile = string.Format("{0}VIPRuntime.log", Path.GetTempPath());

                    // Same quoting as the SCS arguments but without ESSDATA.
                    string argumentsRuntime = "/s /v\"/qn " + "/Lv* " + "\\" + "\"" + ScsLogFile + "\\" + "\" " + "ALLUSERS=1\"";


                    Process proc = new Process();
                    proc.StartInfo.FileName = runtimeExePath;
                    proc.StartInfo.Arguments = argumentsRuntime;
                    proc.Start();
                    proc.WaitForExit();
                    // Exit codes are handled exactly as for the SCS setup.
                    if (proc.ExitCode == 1603)
                    {
                        if (tasks.CheckResult(ScsLogFile).Contains("1925") || tasks.CheckResult(ScsLogFile).Contains("1730"))
                        {
                            if (MessageBox.Show("You do not have sufficient privileges to complete this installation on this computer. The system might not function properly if not installed. Contact your system administrator for assistance to execute the alletix.exe. " + Environment.NewLine + Environment.NewLine + "Click <Yes> to run the install now as administrator or <No> to run the install later.", "Sage VIP", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                Process process = new Process()
                                {
                                    StartInfo =
                                    {
                                        Verb = "runas",
                                        FileName = Application.ExecutablePath,
                                        Arguments = Environment.CommandLine
                                    }

                                };
                                process.Start();
                                process.WaitForExit();
                                System.Environment.Exit(process.ExitCode != 0 ? 1004 : 0);
                            }
                            else
                            {
                                System.Environment.Exit(1001);
                            }
                        }
                        else System.Environment.Exit(1005);
                    }
                    else if (proc.ExitCode == 1625)
                    {
                        if (MessageBox.Show("This installation is forbidden by system policy. The system might not function properly if not installed. Contact your system administrator for assistance to execute the alletix.exe. " + Environment.NewLine + Environment.NewLine + "Click <Yes> to run the install now as administrator or <No> to run the install later.", "Sage VIP", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            Process process = new Process()
                            {
                                StartInfo =
                                {
                                    Verb = "runas",
                                    FileName = Application.ExecutablePath,
                                    Arguments = Environment.CommandLine
                                }

                            };
                            process.Start();
                            process.WaitForExit();
                            System.Environment.Exit(process.ExitCode != 0 ? 1004 : 0);
                        }
                        else
                        {
                            System.Environment.Exit(1002);
                        }
                    }
                    else if (proc.ExitCode != 0 && proc.ExitCode != 3010) System.Environment.Exit(1005);
                    // Reached only after exit code 0 or 3010.
                    SCSHelper.createCBLCONFI(Application.StartupPath);
                    // Read again here, after the runtime installer has run; the database files are
                    // copied whether or not the SCS block copied them.
                    string essDataPathOld = SCSHelper.GetEssDataPath();
                    if (!string.IsNullOrEmpty(essDataPathOld))
                    {
                        SCSHelper.CopyEssDB(essDataPathOld, Path.Combine(essDataPath, "ESSSync.vdb4"));
                        SCSHelper.CopyEssDB(essDataPathOld, Path.Combine(essDataPath, "ESSSync.vdb6"));
                    }
                    // essDataPath already went through ResolveToUNC at the start of the try;
                    // WriteUserPath gets the result of resolving it once more.
                    essDataPath = tasks.ResolveToUNC(essDataPath);

                    SCSHelper.WriteUserPath(essDataPath);
                }

                // These updates run whether or not either package was installed, so every run that
                // gets this far ends by storing the data path.
                SCSHelper.UpdateEssDataPath(essDataPath);
                SCSHelper.UpdateEvsDataPath(essDataPath);

            }
            catch (System.Exception)
            {
                // Any exception in the try, including from the SCSHelper calls, ends the run with
                // 1005.
                System.Environment.Exit(1005);
            }

            System.Environment.Exit(0);
        }
    }
}
