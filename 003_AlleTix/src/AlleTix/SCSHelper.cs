/*
 * Decides whether installer packages need to run by comparing installed Windows Installer product
 * versions with file versions. It then prepares the per-user environment around the installed
 * product: registry values copied from the machine hive, data-folder paths, COM registration,
 * desktop shortcuts and a generated CBLCONFI file. Installed products are found through the
 * Windows Installer COM object by case-insensitive substring match on product name, and the
 * product code found feeds both the version lookup and the silent uninstall. Path helpers resolve
 * mapped drive letters to UNC form through WMI Win32_LogicalDisk. Many methods catch their own
 * exceptions and return an empty string, null, false or a default, while the removal,
 * COM-registration and settings methods rethrow. UpdateShortcut drives a chain: it finds matching
 * desktop links, rebuilds them through CreateShortcut and then rewrites CBLCONFI through
 * createCBLCONFI.
 */
namespace AlleTix
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Windows.Forms;

    /// <summary>
    /// Shares no state beyond the two product-name lists; the version checks, the UNC path helpers
    /// and CheckResult are instance members, and the rest are static.
    /// </summary>
    internal class SCSHelper
    {
        /// <summary>
        /// Matched as case-insensitive substrings of installed product names by
        /// GetProductCodeByName; because the second entry is contained in the first, any product
        /// the first entry matches is matched by the second as well.
        /// </summary>
        private List<string> scsProductNames = new List<string> {"Sage Connected Services (VIP Payroll)", "Sage Connected Services"};
        /// <summary>
        /// Static so that the static RemoveVIPRuntime can search with it, as well as the instance
        /// check in InstallRuntime.
        /// </summary>
        private static List<string> VIPRunProductNames = new List<string> {"Sage VIP Runtime (x64)", "Sage VIP Runtime (x86)"};

        public bool InstallScs(string msiFilePath)
        {
            bool boolret;
            try
            {
                //verify ALLETIX
                string ProductCode;
                //Is there a version of SCS Installed
                ProductCode = this.IsAlleTixed();
                // No matching product installed means a fresh install, so true is returned without
                // reading the file.
                if (string.IsNullOrEmpty(ProductCode))
                    return true;
                //Get the Version of the Installed SCS
                string strInstalledVersion = this.GetInstalledProductVersion(ProductCode);
                if (string.IsNullOrEmpty(strInstalledVersion))
                    return true;

                //Get the Version of the file to install.
                string strFileVersion = this.GetExeVersion(msiFilePath);
                // GetExeVersion reads the file's version resource, so a file without one arrives
                // here as null or empty and the install goes ahead.
                if (string.IsNullOrEmpty(strFileVersion))
                    return true;

                //is the installed SCS older, than the file version
                boolret = CompareVersions(strInstalledVersion, strFileVersion) < 0;

            }
            catch (Exception)
            {
                // Any exception, including one from CompareVersions on a version string it cannot
                // parse, resolves to installing.
                boolret = true;
            }
            return boolret;
        }

        /// <summary>
        /// Makes the same decision as InstallScs, but looks up the installed product with the
        /// runtime name list. True means install, and that includes every failure and every unknown
        /// version.
        /// </summary>
        public bool InstallRuntime(string msiFilePath)
        {
            bool boolret;
            try
            {
                //verify Runtime
                string ProductCode;
                //Is there a version of the Runtime Installed
                ProductCode = this.IsVIPRunInstalled();
                if (string.IsNullOrEmpty(ProductCode))
                    return true;
                //Get the Version of the Installed Runtime
                string strInstalledVersion = this.GetInstalledProductVersion(ProductCode);
                if (string.IsNullOrEmpty(strInstalledVersion))
                    return true;

                //Get the Version of the file to install.
                string strFileVersion = this.GetExeVersion(msiFilePath);
                if (string.IsNullOrEmpty(strFileVersion))
                    return true;

                //is the installed Runtime older, than the file version
                boolret = CompareVersions(strInstalledVersion, strFileVersion) < 0;
            }
            catch (Exception)
            {
                boolret = true;
            }
            return boolret;
        }

        /// <summary>
        /// Turns the null that GetProductCodeByName returns on no match into an empty string, so
        /// callers get one empty form for "not installed".
        /// </summary>
        private string IsAlleTixed()
        {
            try
            {
                string ProductCode = GetProductCodeByName(this.scsProductNames);
                if (string.IsNullOrEmpty(ProductCode))
                    return string.Empty;

                return ProductCode;

            }
            catch (Exception)
            {
                return string.Empty;
            }

        }
        /// <summary>
        /// Runtime counterpart of IsAlleTixed: returns the first matching product code from the
        /// runtime list, or an empty string.
        /// </summary>
        private string IsVIPRunInstalled()
        {
            try
            {
                string ProductCode = GetProductCodeByName(VIPRunProductNames);
                if (string.IsNullOrEmpty(ProductCode))
                    return string.Empty;

                return ProductCode;

            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Reads the Win32 version resource through FileVersionInfo. A missing file throws and
        /// comes back as an empty string; a file without version information yields a null
        /// FileVersion, which callers treat the same as empty.
        /// </summary>
        private string GetExeVersion(string pathToExe)
        {

            try
            {
                System.Diagnostics.FileVersionInfo fileVersion = default(System.Diagnostics.FileVersionInfo);
                fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(pathToExe);
                return fileVersion.FileVersion;
            }
            catch (Exception)
            {

                return string.Empty;
            }

        }

        /// <summary>
        /// Reads ProductVersion straight from an .msi package's Property table rather than from a
        /// file version resource. The installer COM object is created from its ProgID, the database
        /// is opened read-only, and a view selecting the single Property row is executed. Field 2
        /// of the fetched record is the Value column; field 1 holds the property name. A missing
        /// ProgID, a missing row or any other failure ends in the catch and yields an empty string.
        /// </summary>
        private string GetMsiProductVersion(string msiFilePath)
        {
            try
            {
                //To read a version from MSI File then  
                //Create Instance of WindowsInstaller.Installer Type
                WindowsInstaller.Installer objInstaller = null;
                Type objType = Type.GetTypeFromProgID("WindowsInstaller.Installer");
                if (objType != null)
                {
                    objInstaller = (WindowsInstaller.Installer)Activator.CreateInstance(objType);
                }
                //Open Installation package in ReadOnly mode 
                WindowsInstaller.Database objDb = objInstaller.OpenDatabase(msiFilePath, WindowsInstaller.MsiOpenDatabaseMode.msiOpenDatabaseModeReadOnly);
                //Create Query for selecting 'ProductVersion' property from installer databaseTable
                WindowsInstaller.View objView = objDb.OpenView("SELECT * FROM Property WHERE Property = 'ProductVersion'");
                //Execute the query to database.
                objView.Execute(null);
                //Fetch the record by invoking Fetch() method
                dynamic objRecord = objView.Fetch();

                return objRecord[2];
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the installed version of the first product matching the product list, or null
        /// when none matches or the lookup fails.
        /// </summary>
        private string GetAlleTixVersion()
        {
            //get the installed scs version.
            try
            {
                string ProductCode = GetProductCodeByName(this.scsProductNames);

                if (string.IsNullOrEmpty(ProductCode))
                    return null;

                return GetInstalledProductVersion(ProductCode);
            }
            catch (Exception)
            {
                return null;
            }

           
        }

        /// <summary>
        /// Asks Windows Installer for the VersionString property of an installed product code. Any
        /// failure gives null, including an unknown product code or a missing installer COM class
        /// that leaves objInstaller null.
        /// </summary>
        private string GetInstalledProductVersion(string ProductCode)
        {
            string Version = string.Empty;
            //Query a version of selected product code in the installation
            try
            {
                WindowsInstaller.Installer objInstaller = null;
                Type objType = Type.GetTypeFromProgID("WindowsInstaller.Installer");
                if (objType != null)
                {
                    //WindowsInstaller.Installer Instance 
                    objInstaller = (WindowsInstaller.Installer)Activator.CreateInstance(objType);
                }

                //Indexed property that provides information about installed  
                //product specified by Product Code
                return objInstaller[ProductCode, "VersionString"];
            }
            catch (Exception)
            {

                return null;
            }
        }
        private static int CompareVersions(string strA, string strB)
        {
            // Check if either of the strings is empty
            
            if (strA != string.Empty && strB != string.Empty)
            {
            // Replace commas with periods in both strings
            Version newVersion = new Version(strA.Replace(",", "."));
            Version existingVersion = new Version(strB.Replace(",", "."));

            // Compare the versions
            return newVersion.CompareTo(existingVersion);
            }
            else
            {
            return -1; // Assuming empty string means the first version is considered lower
            }
        }

        /// <summary>
        /// Enumerates every product registered with Windows Installer and returns the code of the
        /// first one whose name contains any search entry, comparing case-insensitively through
        /// ToUpper. Enumeration order decides which product wins when several match. Returns null
        /// both when nothing matches and on any failure, including a missing installer ProgID,
        /// which leaves objInstaller null and throws on Products.
        /// </summary>
        private static string GetProductCodeByName(List<string> SearchFor)
        {
            string ProductCode = string.Empty;
            //List installed products
            try
            {
                WindowsInstaller.Installer objInstaller = null;
                Type objType = Type.GetTypeFromProgID("WindowsInstaller.Installer");
                if (objType != null)
                {
                    //WindowsInstaller.Installer Instance  
                    objInstaller = (WindowsInstaller.Installer)Activator.CreateInstance(objType);
                }

                //Match each installed product name against the search list
                foreach (string p in objInstaller.Products)
                {
                    string strProductName = objInstaller[p, "ProductName"];
                    foreach (string destinationstr in SearchFor)
                    {
                        // Substring rather than equality, so an installed name with extra text
                        // around a listed name still matches.
                        if (strProductName.ToUpper().Contains(destinationstr.ToUpper()))
                        {
                            return p;
                        }
                    }
                    
                }

            }
            catch (Exception)
            {

                return null;
            }
            return null;
        }
        /// <summary>
        /// Turns a path on a mapped network drive into its UNC form and collapses doubled
        /// separators; UNC, null and empty input come back unchanged. Trace with Z: mapped to
        /// \\server\share: "Z:\Data\a.txt" has root "\\server\share", and GetDriveLetter gives
        /// "Z:". The replace gives "\\server\share\Data\a.txt", collapsing doubles gives
        /// "\server\share\Data\a.txt", and the leading separator restores
        /// "\\server\share\Data\a.txt". A local "C:\\x" has root "C:\" and comes back as "C:\x".
        /// </summary>
        protected internal string ResolveToUNC(string pPath)
        {
            try
            {
                if (!String.IsNullOrEmpty(pPath))
                {
                    if (pPath.StartsWith(@"\\"))
                    {
                        return pPath;
                    }
                    else
                    {

                        string RootUNCPath = ResolveToRootUNC(pPath);
                        // True for local drives, whose root is "C:\"-style, and for the fallback
                        // where ResolveToRootUNC failed and returned pPath itself; both return
                        // with doubled separators collapsed.
                        if (pPath.StartsWith(RootUNCPath))
                        {
                            return pPath.Replace(string.Format(@"{0}{0}", Path.DirectorySeparatorChar),
                                Path.DirectorySeparatorChar.ToString());
                        }
                        else
                        {
                            pPath = pPath.Replace(GetDriveLetter(pPath), RootUNCPath);
                            // The collapse below also shrinks the UNC root's leading "\\" to one
                            // separator, so one separator is added back in front.
                            if (pPath.StartsWith(@"\\"))
                            {
                                return string.Format(@"{0}{1}", Path.DirectorySeparatorChar, pPath.Replace(
                                    string.Format(@"{0}{0}", Path.DirectorySeparatorChar),
                                    Path.DirectorySeparatorChar.ToString()));

                            }
                            return pPath;
                        }
                    }


                }
                return pPath; //Null or empty, so just pass it back.

            }
            catch (Exception)
            {

                return pPath;
            }

        }
        /// <summary>
        /// Returns the root a path is compared against. UNC input gives its share root and local
        /// drives give a root such as "C:\". A mapped drive gives the WMI ProviderName, the
        /// \\server\share behind the mapping, when Win32_LogicalDisk reports DriveType 4, the
        /// network type. On failure it shows the message in a message box and returns the input
        /// path.
        /// </summary>
        private string ResolveToRootUNC(string pPath)
        {
            try
            {
                ManagementObject mo = new ManagementObject();

                if (pPath.StartsWith(@"\\")) //Just a UNC so get root
                {
                    return System.IO.Directory.GetDirectoryRoot(pPath);
                }

                // isNetworkDrive makes its own WMI lookup without a catch, so its failures also
                // land in this method's message-box handler.
                if (!isNetworkDrive(pPath)) //Not a network drive either
                {
                    return System.IO.Directory.GetDirectoryRoot(pPath);
                } 

                // Get just the drive letter for WMI call
                string driveletter = GetDriveLetter(pPath);

                // Get information for this drive

                mo.Path = new ManagementPath(string.Format("Win32_LogicalDisk='{0}'", driveletter ));

                // Reading the property fetches the WMI instance for that drive letter, as in
                // Win32_LogicalDisk='Z:'; a letter WMI does not know throws here.
                UInt32 DriveType = System.Convert.ToUInt32(mo["DriveType"]);

                string RootUNCPath = Convert.ToString(mo["ProviderName"]) ;
                mo = null;

                if (DriveType == 4)
                {
                    return RootUNCPath;
                }
                else
                {
                    // Not a network drive, so just return the path's root (eg "C:\")
                    return driveletter + System.IO.Path.DirectorySeparatorChar;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error: {0}", ex.Message));

                return pPath;
            }
        }

        /// <summary>
        /// Counts UNC paths as network without a WMI call; otherwise it compares the drive's
        /// Win32_LogicalDisk DriveType with 4. There is no catch, so a failed lookup reaches the
        /// caller.
        /// </summary>
        private bool isNetworkDrive(string pPath)
        {

            ManagementObject mo = new ManagementObject();

            if (pPath.StartsWith(@"\\"))
            {
                return true;
            } 

            // Get just the drive letter for WMI call
            string driveletter = GetDriveLetter(pPath);

            // Get information for this drive

            mo.Path = new ManagementPath(string.Format("Win32_LogicalDisk='{0}'", driveletter));

            UInt32 DriveType = System.Convert.ToUInt32(mo["DriveType"]);

            mo = null;

            return (DriveType == 4);
        }
        /// <summary>
        /// Strips the separator from the directory root, so "D:\Folder\file" gives "D:". UNC input
        /// throws inside the try and comes back as an empty string, the same as null or empty
        /// input.
        /// </summary>
        private string GetDriveLetter(string pPath)
        {
            try
            {
                if (!(String.IsNullOrEmpty(pPath)))
                {
                    if (pPath.StartsWith(@"\\"))
                    {
                        throw new System.ArgumentException("A UNC path was passed to GetDriveLetter");
                    }
                    return Directory.GetDirectoryRoot(pPath).Replace(Path.DirectorySeparatorChar.ToString(), "");
                }
            }
            catch (Exception)
            {

                return string.Empty;
            }
            return string.Empty;

        }

        /// <summary>
        /// Scans the whole log and keeps the last line that starts with "Error " (trailing space
        /// included), so a log with several errors reports only the final one. No match gives an
        /// empty string. Failures opening or reading the file are rethrown.
        /// </summary>
        protected internal string CheckResult(string logFile)

        {
            try
            {
                string Result = string.Empty;
                string sContent = string.Empty;
                using (StreamReader reader = new StreamReader(logFile))
                {
                    while ((sContent = reader.ReadLine()) != null)
                    {
                        if (sContent.StartsWith("Error "))
                        {
                            Result = sContent;
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Looks for ESSSync.vdb6 first in the folder named by the per-user EssDataPath value, then
        /// in Ess Tools\Sync\Data under local application data. It returns the full file path, not
        /// the folder. If neither is found, or on any error, it returns an empty string.
        /// </summary>
        protected internal static string GetEssDataPath()
        {
            try
            {
                string essRegDataPath = (string)Microsoft.Win32.Registry.GetValue(string.Format(@"{0}\{1}", "HKEY_CURRENT_USER", @"SOFTWARE\Connected Services"), "EssDataPath", null);

                if (essRegDataPath != null && System.IO.File.Exists(System.IO.Path.Combine(essRegDataPath, "ESSSync.vdb6")))
                    return System.IO.Path.Combine(essRegDataPath, "ESSSync.vdb6");

                if (System.IO.File.Exists(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ess Tools\\Sync\\Data\\ESSSync.vdb6")))
                    return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ess Tools\\Sync\\Data\\ESSSync.vdb6");

                return string.Empty;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Copies without overwriting, so an existing file at NewLocation makes the copy fail. That
        /// failure and every other one are swallowed, and the caller gets no signal.
        /// </summary>
        protected internal static void CopyEssDB(string OrgLocation, string NewLocation)
        {
            try
            {
                System.IO.File.Copy(OrgLocation, NewLocation, false);
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Moves the per-user EssDataPath to a new folder. It reads the current value and notes
        /// whether a database is there, then creates the new folder if it is missing. With the
        /// folder in place, the registry value is switched even when there was no database to carry
        /// over. A null argument, or a folder that cannot be created, changes nothing.
        /// </summary>
        protected internal static void UpdateEssDataPath(string EssDataPath)
        {
            bool IsDirCreated = false;
            bool IsEssDataFound = false;
            string registryPath = string.Format(@"{0}\{1}", "HKEY_CURRENT_USER", @"SOFTWARE\Connected Services");
            string essDataLocation = (string)Microsoft.Win32.Registry.GetValue(registryPath, "EssDataPath", null);

            if (essDataLocation != null)
            {
                if (System.IO.File.Exists(System.IO.Path.Combine(essDataLocation, "ESSSync.vdb6")))
                    IsEssDataFound = true;
            }

            if (EssDataPath != null)
            {
                try
                {
                    if (!System.IO.Directory.Exists(EssDataPath))
                        System.IO.Directory.CreateDirectory(EssDataPath);

                    IsDirCreated = true;

                }
                catch (Exception ex)
                {
                    // Nulling the argument, together with IsDirCreated staying false, is what
                    // blocks the later copy and registry write.
                    EssDataPath = null;
                }

            }


            try
            {
                if (EssDataPath != null && IsDirCreated == true)
                {

                    // The copy runs from the old folder to the new one before the registry is
                    // switched, so a failed copy leaves the value pointing at the old folder. A
                    // database already in the new folder is kept.
                    if (IsEssDataFound && !System.IO.File.Exists(System.IO.Path.Combine(EssDataPath, "ESSSync.vdb6")))
                    {
                        //Copy file there.
                        System.IO.File.Copy(System.IO.Path.Combine(essDataLocation, "ESSSync.vdb6"), System.IO.Path.Combine(EssDataPath, "ESSSync.vdb6"), false);
                    }

                    Microsoft.Win32.Registry.SetValue(registryPath, "EssDataPath", EssDataPath);

                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Overwrites the per-user EVS DataPath only when a value already exists; a missing value
        /// or key leaves the registry as it is rather than creating one. Errors are rethrown.
        /// </summary>
        protected internal static void UpdateEvsDataPath(string DataPath)
        {
            try
            {
                string registryPath = string.Format(@"{0}\{1}", "HKEY_CURRENT_USER", @"SOFTWARE\EVS");

                string evsdatalocation = (string)Microsoft.Win32.Registry.GetValue(registryPath, "DataPath", null);

                if (evsdatalocation != null)
                {
                    Microsoft.Win32.Registry.SetValue(registryPath, "DataPath", DataPath);

                }

            }
            catch (Exception ex)
            {

                throw;
            }
        }
        /// <summary>
        /// Points both the per-user EssDataPath and the EVS DataPath at the same folder, creating
        /// either key under HKCU\SOFTWARE when it is missing. Null or empty input writes nothing.
        /// Every failure is swallowed, so a failure part way through can leave the first value
        /// written and the second not.
        /// </summary>
        protected internal static void WriteUserPath(string VIPPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(VIPPath))
                {

                    if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Connected Services") == null)
                    {
                        Microsoft.Win32.RegistryKey sk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE", true);
                        sk1.CreateSubKey("Connected Services");
                        sk1.Close();
                    }
                    Microsoft.Win32.RegistryKey rkCS = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Connected Services", true);
                    rkCS.SetValue("EssDataPath", VIPPath);
                    rkCS.Close();

                    if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\EVS") == null)
                    {
                        Microsoft.Win32.RegistryKey sk2 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE", true);
                        sk2.CreateSubKey("EVS");
                        sk2.Close();
                    }

                    Microsoft.Win32.RegistryKey rkEVS = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\EVS", true);
                    rkEVS.SetValue("DataPath", VIPPath, Microsoft.Win32.RegistryValueKind.String);
                    rkEVS.Close();
                }


            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Copies the values of the machine key and of its direct subkeys into the per-user key of
        /// the same name. Folder values that point into an AppData tree are rewritten to the
        /// current user's local application data folder. When the native machine key is missing, it
        /// retries once under WOW6432Node, and that x86 call does not retry again. It then copies
        /// the Path value and writes a Run entry that starts the client executable from that folder
        /// at logon. Errors show a message box and are rethrown as a plain Exception carrying the
        /// message.
        /// </summary>
        protected internal static void WriteUserSCSRegValues(bool bX86 = false)
        {
            string hklmKey = @"SOFTWARE\Connected Services";
            string hkcuKey = @"SOFTWARE\Connected Services";
            if (bX86)
            {
                hklmKey = @"SOFTWARE\WOW6432Node\Connected Services";
                hkcuKey = @"SOFTWARE\WOW6432Node\Connected Services";
            }

            string hkcuRun = string.Format(@"{0}\{1}", "HKEY_CURRENT_USER", @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
            string cshklmKey = string.Format(@"{0}\{1}", "HKEY_LOCAL_MACHINE", hklmKey);
            string cshkcuKey = string.Format(@"{0}\{1}", "HKEY_CURRENT_USER", @"SOFTWARE\Connected Services");
            string cshkcuSub = @"SOFTWARE\Connected Services";


            try
            {
                //copy the hklm recursively to the hkcu
                using (Microsoft.Win32.RegistryKey hklmSourceKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(hkcuKey))
                {
                    // The per-user key is created before the null check, so it exists afterwards
                    // even when no machine key was found.
                    using (Microsoft.Win32.RegistryKey hkcuDestinationKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(cshkcuSub))
                    {
                        if (hklmSourceKey == null)
                        {
                            if (!bX86)
                                WriteUserSCSRegValues(true);
                            return;
                        }
                        // Copy values
                        foreach (string valueName in hklmSourceKey.GetValueNames())
                        {
                            object value = hklmSourceKey.GetValue(valueName);
                            // Only values whose text holds an AppData path are rewritten. For
                            // example, another profile's ...\AppData\Local\Ess Tools\Sync\Data
                            // becomes the current user's LocalApplicationData\Ess Tools\Sync\Data.
                            // AppData values that match neither folder name are copied unchanged.
                            if (value.ToString().Contains(@"\AppData"))
                            {
                                if (value.ToString().Contains(@"\Ess Tools"))
                                {
                                    value = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ess Tools", "Sync", "Data");
                                }
                                else if (value.ToString().Contains(@"\Sage Connected Services"))
                                {
                                    value =
                                    System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sage Connected Services", "Data");
                                }
                            }
                            hkcuDestinationKey.SetValue(valueName, value);
                        }

                        // Goes one level only: values of each direct subkey are copied, but the
                        // subkeys of those subkeys are not visited.
                        foreach (string subKeyName in hklmSourceKey.GetSubKeyNames())
                        {
                            using (Microsoft.Win32.RegistryKey sourceSubKey = hklmSourceKey.OpenSubKey(subKeyName))
                            {
                                using (Microsoft.Win32.RegistryKey destSubKey = hkcuDestinationKey.CreateSubKey(subKeyName))
                                {
                                    foreach (string valueName in sourceSubKey.GetValueNames())
                                    {
                                        object value = sourceSubKey.GetValue(valueName);
                                        if (value.ToString().Contains(@"\AppData"))
                                        {
                                            if (value.ToString().Contains(@"\Ess Tools"))
                                            {
                                                value = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ess Tools", "Sync", "Data");
                                            }
                                            else if (value.ToString().Contains(@"\Sage Connected Services"))
                                            {
                                                value =
                                                System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sage Connected Services", "Data");
                                            }
                                        }

                                        destSubKey.SetValue(valueName, value);
                                    }
                                }
                            }
                        }
                        //Copy Path and Run Values
                        string appPath = (string)Microsoft.Win32.Registry.GetValue(cshklmKey, "Path", null);
                        // Path is read from the machine key chosen by bX86 but written to the
                        // native per-user key. The Run value quotes the full executable path so
                        // that a folder containing spaces still launches.
                        if (appPath != null)
                        {
                            Microsoft.Win32.Registry.SetValue(cshkcuKey, "Path", appPath);
                            Microsoft.Win32.Registry.SetValue(hkcuRun, "Payroll Notification Service", string.Format(@"""{0}""", System.IO.Path.Combine(appPath, "SageCSClient.exe")));
                        }
                    }
                }

            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show("You need administrative privileges to write to HKEY_LOCAL_MACHINE. Run your application as an administrator.");
                throw new Exception("You need administrative privileges to write to HKEY_LOCAL_MACHINE. Run your application as an administrator.");
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred: " + ex.Message);
                throw new Exception("An error occurred: " + ex.Message);
            }

        }

        /// <summary>
        /// Runs msiexec with the per-user RemoveCmd value as its whole argument string and blocks
        /// until msiexec exits; with no value, nothing runs. WriteUserSCSRegValues copies every
        /// value of the machine key into this per-user key, so a RemoveCmd held there arrives here.
        /// Errors are rethrown.
        /// </summary>
        protected internal static void RemoveSCS()
        {
            try
            {
                string appCmd = (string)Microsoft.Win32.Registry.GetValue(string.Format(@"{0}\{1}", "HKEY_CURRENT_USER", @"Software\Connected Services"), "RemoveCmd", null);

                if (appCmd != null)
                {
                    Process scsUninstall = new Process();
                    scsUninstall.StartInfo.FileName = "msiexec";
                    scsUninstall.StartInfo.Arguments = appCmd;
                    scsUninstall.Start();
                    scsUninstall.WaitForExit();
                }

            }
            catch (Exception ex)
            {

                throw;
            }
        }
        /// <summary>
        /// Silently uninstalls the first installed product that matches the runtime name list: "/x"
        /// removes by product code, "/qn" runs with no UI, and the call waits for msiexec to exit.
        /// With no match ProductCode is null, so the command line built before the check goes
        /// unused and nothing runs.
        /// </summary>
        protected internal static void RemoveVIPRuntime()
        {
            try
            {
                string ProductCode = GetProductCodeByName(VIPRunProductNames);

                string cmdline = "/x " + ProductCode + " /qn";
                if (!string.IsNullOrEmpty(ProductCode))
                {
                    Process scsUninstall = new Process();
                    scsUninstall.StartInfo.FileName = "msiexec";
                    scsUninstall.StartInfo.Arguments = cmdline;
                    scsUninstall.Start();
                    scsUninstall.WaitForExit();
                }

            }
            catch (Exception ex)
            {

                throw;
            }
        }
        /// <summary>
        /// Switches on five notifier options in the SDK's current settings, replaces the RSS row
        /// filter only when one is given, and then saves the changed object with UpdateSettings.
        /// The flags must be set before that call to be saved. Errors are rethrown.
        /// </summary>
        protected internal static void EnableSCSOptions(string RssRowFilter)
        {
            try
            {
                var feeds = new SageCSSDK.Kernal.NotifierFunc.Feeds();


                //Enable SCS Settings
                SageCSSDK.Kernal.NotifierFunc.Settings.CurrentSettings.EnableApplications = true;
                SageCSSDK.Kernal.NotifierFunc.Settings.CurrentSettings.EnableApplicationsComm = true;
                SageCSSDK.Kernal.NotifierFunc.Settings.CurrentSettings.EnableFeedsUpdate = true;
                SageCSSDK.Kernal.NotifierFunc.Settings.CurrentSettings.EnableReminders = true;
                SageCSSDK.Kernal.NotifierFunc.Settings.CurrentSettings.EnableRss = true;
                if (!string.IsNullOrEmpty(RssRowFilter))
                {
                    SageCSSDK.Kernal.NotifierFunc.Settings.CurrentSettings.RssRowFilter = RssRowFilter;
                }
                SageCSSDK.Kernal.NotifierFunc.Settings.UpdateSettings(SageCSSDK.Kernal.NotifierFunc.Settings.CurrentSettings);


            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Queries Win32_OperatingSystem on the named machine with impersonation and privileges
        /// enabled and returns its ProductType as a string (WMI uses 1 for workstation, 2 for
        /// domain controller, 3 for server). Anything other than exactly one result, or any failure
        /// such as an unreachable machine, returns "0".
        /// </summary>
        protected internal static string OSType(string computerName)
        {
            try
            {
                var connection = new ConnectionOptions();
                connection.EnablePrivileges = true;
                connection.Impersonation = ImpersonationLevel.Impersonate;

                var scope = new ManagementScope(string.Format(@"\\{0}\root\CIMV2", computerName), connection);
                var query = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");

                using (var searcher = new ManagementObjectSearcher(scope, query))
                {
                    using (var collection = searcher.Get())
                    {
                        if (collection.Count != 1)
                            throw new ManagementException();
                        return Convert.ToString((uint)(collection.OfType<ManagementObject>().First().Properties["ProductType"].Value));
                    }
                }
            }
            catch (Exception ex)
            {
                return "0";
            }
        }
        /// <summary>
        /// Repairs the per-user COM registration of Marshal.exe. The install folder comes from the
        /// default HELPDIR value of the type library under HKEY_CLASSES_ROOT; without that value
        /// nothing happens. The fixed folder under Program Files takes over when it exists and
        /// holds Marshal.exe. When that folder is absent and the registered folder lacks the
        /// executable, a copy from AppPath is placed there without overwriting. The chosen folder
        /// is then written to the per-user type library paths and to the class's LocalServer32.
        /// Errors are rethrown.
        /// </summary>
        protected internal static void CheckMarshal(string AppPath)
        {
            try
            {
                string marshalregpath = String.Format(@"{0}\{1}", "HKEY_CLASSES_ROOT", @"TypeLib\{A9D7E65B-D684-4784-9B7A-6467671DB09A}\1.0\HELPDIR");

                string VIPInstallLoc = (string)Microsoft.Win32.Registry.GetValue(marshalregpath, null, null);
                if (VIPInstallLoc != null)
                {
                    string vipPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles), "Sage VIP");
                    // If the Program Files folder exists but lacks Marshal.exe, the registered
                    // location is kept and no copy is tried.
                    if (System.IO.Directory.Exists(vipPath))
                    {
                        if (System.IO.File.Exists(System.IO.Path.Combine(vipPath, "Marshal.exe")))
                            VIPInstallLoc = vipPath;
                    }
                    else if (!System.IO.File.Exists(System.IO.Path.Combine(VIPInstallLoc, "Marshal.exe")))
                    {
                        if (System.IO.File.Exists(System.IO.Path.Combine(AppPath, "Marshal.exe")))
                            System.IO.File.Copy(System.IO.Path.Combine(AppPath, "Marshal.exe"), System.IO.Path.Combine(VIPInstallLoc, "Marshal.exe"), false);
                    }

                    //Always write to user
                    marshalregpath = @"Software\Classes\TypeLib\{A9D7E65B-D684-4784-9B7A-6467671DB09A}\1.0\0\win32";
                    Microsoft.Win32.Registry.SetValue(String.Format(@"{0}\{1}", "HKEY_CURRENT_USER", marshalregpath), null, System.IO.Path.Combine(VIPInstallLoc, "Marshal.exe"));

                    marshalregpath = @"Software\Classes\TypeLib\{A9D7E65B-D684-4784-9B7A-6467671DB09A}\1.0\HELPDIR";
                    Microsoft.Win32.Registry.SetValue(String.Format(@"{0}\{1}", "HKEY_CURRENT_USER", marshalregpath), null, VIPInstallLoc);

                    // A folder containing "86", such as one under "Program Files (x86)", sends the
                    // LocalServer32 entry to the Wow6432Node class branch; any other folder goes
                    // to the native branch.
                    if (VIPInstallLoc.Contains(@"86"))
                    {
                        marshalregpath = @"Software\Classes\Wow6432Node\CLSID\{EFEBAF2A-7183-4BE7-B0AA-7ECAD198414F}\LocalServer32";
                    }
                    else
                    {
                        marshalregpath = @"Software\Classes\CLSID\{EFEBAF2A-7183-4BE7-B0AA-7ECAD198414F}\LocalServer32";
                    }
                    Microsoft.Win32.Registry.SetValue(String.Format(@"{0}\{1}", "HKEY_CURRENT_USER", marshalregpath), null, System.IO.Path.Combine(VIPInstallLoc, "Marshal.exe"));

                }

            }
            catch (Exception ex)
            {

                throw;
            }
        }

        /// <summary>
        /// Sends pending survey data only when both application flags are on in SettingsConf, and
        /// sends each of the three tables only if it has rows. A WebException counts as a failed
        /// send: the stored error count goes up by one and is saved. A full pass after earlier
        /// failures resets the count to 0. Any other exception is formatted with
        /// GetExceptionDetails and logged as an error event rather than thrown.
        /// </summary>
        protected internal static void SendSurveys()
        {
            try
            {
                string serverUrl = SageCSSDK.Globals.ServerUrl;

                int sendErrors = SageCSSDK.Kernal.NotifierFunc.SettingsConf.SendErrCount;
                try
                {
                    //Send a Questionnaire
                    if (SageCSSDK.Kernal.NotifierFunc.SettingsConf.CurrentSettings.EnableApplications && SageCSSDK.Kernal.NotifierFunc.SettingsConf.CurrentSettings.EnableApplicationsComm)
                    {
                        SageCSSDK.Kernal.Suverys.SurveyComm scm = new SageCSSDK.Kernal.Suverys.SurveyComm();
                        SageCSSDK.Kernal.Suverys.Survey Surveys = new SageCSSDK.Kernal.Suverys.Survey();
                        Surveys = scm.GetSurveys();
                        // create a new ds that is a copy of the current dataset
                        DataSet dsCopy = Surveys.Copy();
                        if (Surveys.ApplicationSurvey.Rows.Count > 0)
                        {
                            scm.SendApplicationSurvey(serverUrl, Surveys);
                        }
                        Surveys = (SageCSSDK.Kernal.Suverys.Survey)dsCopy;
                        if (Surveys.SalarySurvey.Rows.Count > 0)
                        {
                            scm.SendSalarySurvey(serverUrl, Surveys);
                        }
                        Surveys = (SageCSSDK.Kernal.Suverys.Survey)dsCopy;
                        if (Surveys.AppStats.Rows.Count > 0)
                        {
                            scm.SendAppStats(serverUrl, Surveys);
                        }
                        //Successful Send.
                        if (sendErrors > 0)
                        {
                            SageCSSDK.Kernal.NotifierFunc.SettingsConf.UpdateSendErrCount(0);
                        }
                    }
                }
                catch (System.Net.WebException)
                {
                    sendErrors++;
                    SageCSSDK.Kernal.NotifierFunc.SettingsConf.UpdateSendErrCount(sendErrors);
                }

            }
            catch (Exception ex)
            {
                string exceptionDetail = GetExceptionDetails(ex, "SendSurveys");
                SageCSSDK.LibUtility.LogException(ex, exceptionDetail, EventLogEntryType.Error);

            }
        }

        /// <summary>
        /// Builds one text block in this order: the message, an "Extra Info" section when
        /// ExtraDetail is not null, the stack trace, then one section per inner exception from
        /// outermost to innermost, skipping those with an empty message. For example, an exception
        /// wrapping one inner exception whose message is "x" gives the outer message and trace,
        /// followed by one "--&gt;Inner Exception" section with that inner's source, "x" and trace.
        /// </summary>
        public static string GetExceptionDetails(Exception ex, string ExtraDetail)
        {
            //Add Extra detail if not null
            string ExtraStr = (ExtraDetail != null ? "\n\n" + "Extra Info:" + "\n\n" + ExtraDetail : string.Empty);

            string exceptionStr = ex.Message + ExtraStr + "\n\nStack Trace:\n" + ex.StackTrace;

            if (ex.InnerException != null)
            {
                for (Exception innerexception = ex.InnerException; innerexception != null; innerexception = innerexception.InnerException)
                {
                    if (!string.IsNullOrEmpty(innerexception.Message))
                    {
                        exceptionStr = exceptionStr + string.Format("\n\n-->Inner Exception \n-> Source: {0} \n Messsage: {1} \n Stack Trace: {2}", innerexception.Source, innerexception.Message, innerexception.StackTrace);
                    }
                }
            }

            return exceptionStr;
        }


        /// <summary>
        /// Resolves a .lnk file through the Shell COM object created from that CLSID: it opens the
        /// folder as a shell namespace, parses the file name within it, and returns the link's
        /// target path. A file the folder does not contain gives an empty string. There is no
        /// catch, so failures reach the caller.
        /// </summary>
        public static string GetShortcutTargetFile(string shortcutFilename)
        {
            string pathOnly = System.IO.Path.GetDirectoryName(shortcutFilename);

            string filenameOnly = System.IO.Path.GetFileName(shortcutFilename);

            Shell32.Shell shell = (Shell32.Shell)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("13709620-C279-11CE-A49E-444553540000")));

            Shell32.Folder folder = shell.NameSpace(pathOnly);

            Shell32.FolderItem folderItem = folder.ParseName(filenameOnly);

            if (folderItem != null)
            {
                Shell32.ShellLinkObject link = (Shell32.ShellLinkObject)folderItem.GetLink;

                return link.Path;
            }

            return string.Empty; // Not found

        }
        /// <summary>
        /// Rewires desktop shortcuts whose target is exactly currentTarget\wrun32.exe so that they
        /// start wrun32.exe from the runtime folder instead, keep currentTarget as working
        /// directory and keep their own file name; CBLCONFI in currentTarget is then regenerated.
        /// Only the current user's desktop is searched, and the comparison is case-sensitive. Any
        /// exception ends the whole pass silently and leaves later shortcuts unchanged.
        /// </summary>
        public static void UpdateShortcut(string currentTarget)
        {
            try
            {
                string runPath = GetRuntimePath();
                string[] shortcutFiles = System.IO.Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "*.lnk");
                {
                    foreach (string shortcut in shortcutFiles)
                    {
                        if (GetShortcutTargetFile(shortcut).Equals(System.IO.Path.Combine(currentTarget, "wrun32.exe")))
                        {                            
                            // Get the name of the shortcut
                            string shortcutName = System.IO.Path.GetFileNameWithoutExtension(shortcut);
                            // The shortcut name is both the description and the file name in
                            // CreateShortcut, so the new link is saved over the old file;
                            // "Main.lnk" is rewritten in place.
                            CreateShortcut(System.IO.Path.Combine(runPath, "wrun32.exe"),
                                           "-c cblconfi VIPSAL.ACU",
                                           currentTarget,
                                           shortcutName,
                                           System.IO.Path.Combine(currentTarget, GetProduct(currentTarget) + ".ico") ?? ""
                            );
                            // Runs once for each matching shortcut, and each run rewrites the same
                            // file in currentTarget.
                            createCBLCONFI(currentTarget);
                        }
                    }
                }


            }
            catch (Exception)
            {

                
            }
        }

        /// <summary>
        /// Chooses the icon base name from the first two characters of the first line of
        /// update.vip: "CL" maps to Classic, and every other prefix, "PR" included, maps to
        /// Premier. No update.vip gives an empty string. An empty file, or a first line shorter
        /// than two characters, throws, and UpdateShortcut's handler absorbs it.
        /// </summary>
        private static string GetProduct(string targetPath)
        {
            if (System.IO.File.Exists(System.IO.Path.Combine(targetPath, "update.vip")))
            {
                switch (System.IO.File.ReadAllLines(System.IO.Path.Combine(targetPath, "update.vip")).First().Substring(0, 2))
                {
                    case "PR":
                       return "Premier";
                    case "CL":
                       return "Classic";
                    default:
                        return "Premier";
                }
                
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates or replaces Desktop\&lt;description&gt;.lnk through the WshShell COM object from
        /// that CLSID, setting target, arguments, working directory and icon before Save writes the
        /// file. Errors are rethrown.
        /// </summary>
        private static void CreateShortcut(string runtimePath, string arguments, string workingDirectory, string description, string iconFile)
        {
            try
            {
                IWshRuntimeLibrary.WshShell shell = (IWshRuntimeLibrary.WshShell)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")));

                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                // Create the shortcut file
                IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(System.IO.Path.Combine(desktopPath, description + ".lnk"));

                // Set the properties
                shortcut.TargetPath = runtimePath;
                shortcut.Arguments = arguments;
                shortcut.Description = description;
                shortcut.WorkingDirectory = workingDirectory; // Set the working directory        
                shortcut.IconLocation = iconFile;

                // Save the shortcut
                shortcut.Save();
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Reads the Path value of the wrun32.exe App Paths key. The fixed Program Files folder is
        /// the result when the value is missing (the default argument), when the key is missing
        /// (GetValue then returns null), and on any error.
        /// </summary>
        public static string GetRuntimePath()
        {
            try
            {
                string appLoc = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\wrun32.exe", "Path", @"C:\Program Files\Sage\VIPPayroll\Runtime");


                if (appLoc == null)
                    return @"C:\Program Files\Sage\VIPPayroll\Runtime";

                return appLoc;


            }
            catch (Exception ex)
            {
                return @"C:\Program Files\Sage\VIPPayroll\Runtime";
            }
        }

        /// <summary>
        /// Regenerates CBLCONFI in vipPath from the CONFI_Template setting, replacing each
        /// "vipPath" token with the folder. Existing PRINT_DELAY and WS-EVS-ACTIVE lines are read
        /// first and reused, so those choices survive. The old file is deleted before the new one
        /// is written. Any failure returns false, and a failure after the delete leaves no file.
        /// </summary>
        public static bool createCBLCONFI(string vipPath)
        {
            try
            {
                // This decides the EVS flag when no saved line exists. GetEVSRegDataPath returns
                // vipPath itself when the value is missing and null when the key is missing, and
                // both give Y. A registry path of "D:\Data" against vipPath "C:\App" gives N. The
                // comparison is case-sensitive, so paths that differ only in letter case also give
                // N.
                string evsRegPath = GetEVSRegDataPath(vipPath);
                string appConfiPath = System.IO.Path.Combine(vipPath, "CBLCONFI");
                //Get Existing Values
                string currPrintDelay = "";
                string currEVSenabled = "";

                if (System.IO.File.Exists(appConfiPath))
                {
                    // Only the first line starting with each key is kept, and each lookup reads
                    // the file again.
                    var linePrintDelay = System.IO.File.ReadLines(appConfiPath).Where(x => x.StartsWith("PRINT_DELAY")).FirstOrDefault();
                    if (linePrintDelay!=null) currPrintDelay = linePrintDelay;

                    var lineEVS = System.IO.File.ReadLines(appConfiPath).Where(x => x.StartsWith("WS-EVS-ACTIVE")).FirstOrDefault();
                    if (lineEVS != null) currEVSenabled = lineEVS;                    

                    System.IO.File.Delete(appConfiPath);
                }

                string cppConfiText = AlleTix.Properties.Settings.Default.CONFI_Template.Replace("vipPath", vipPath);

                //Apply Current Values to config
                if (!string.IsNullOrEmpty(currEVSenabled)) // Leave as is
                {
                    // A saved line replaces the bare token whole, keeping the saved Y or N value.
                    cppConfiText = cppConfiText.Replace("WS-EVS-ACTIVE", currEVSenabled);
                }
                else
                {
                    // if the data path has been changed (and is not equal to the VIP folder) then disable
                    if (!string.IsNullOrEmpty(evsRegPath) && !evsRegPath.Equals(vipPath))
                        cppConfiText = cppConfiText.Replace("WS-EVS-ACTIVE", "WS-EVS-ACTIVE  N");
                    else //The current path is the VIP folder so EVS is allowed
                        cppConfiText = cppConfiText.Replace("WS-EVS-ACTIVE", "WS-EVS-ACTIVE  Y");
                }

                if (!string.IsNullOrEmpty(currPrintDelay))
                {
                    // Only the template's exact "PRINT_DELAY 1" text is swapped for the saved
                    // line; a template with other spacing or another value is left unchanged.
                    cppConfiText = cppConfiText.Replace("PRINT_DELAY 1", currPrintDelay);
                }

                using (StreamWriter writer = new StreamWriter(appConfiPath))
                {

                    // Write the string to the file
                    writer.WriteLine(cppConfiText);
                }
                return true;

            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Returns the per-user EVS DataPath, or currPath when that value is missing or the read
        /// fails. A missing EVS key gives null, because GetValue ignores the default in that case.
        /// </summary>
        public static string GetEVSRegDataPath(string currPath)
        {
            try
            {
                string appLoc = (string)Microsoft.Win32.Registry.GetValue(string.Format(@"{0}\{1}", "HKEY_CURRENT_USER", @"SOFTWARE\EVS"), "DataPath", currPath);

                return appLoc;
            }
            catch (Exception ex)
            {
                return currPath;
            }

        }
    }


}
