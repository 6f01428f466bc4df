// Stand-in for the connected-services library: its local store. The rows live in ESSSync.vdb6, an
// SQLite file reached through the VistaDB stand-in and DataUtil, in the folder that HKCU
// SOFTWARE\Connected Services EssDataPath names, else LocalApplicationData\Ess Tools\Sync\Data.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using DataUtil.DataLayer;
using DataUtil.DataUtils;
using DataUtil.DbProviders;
using Microsoft.Win32;
using VistaDB.Provider;

namespace SageCSSDK.Kernal.DataFunc
{
    public static class EssDb
    {
        internal const string RegKey = @"HKEY_CURRENT_USER\SOFTWARE\Connected Services";

        static readonly string[] Schema =
        {
            "CREATE TABLE IF NOT EXISTS Category (CategoryID TEXT PRIMARY KEY, CategoryName TEXT, Static BIT)",
            "CREATE TABLE IF NOT EXISTS Snooze (SnoozeID TEXT PRIMARY KEY, Description TEXT, Min INT)",
            "CREATE TABLE IF NOT EXISTS Reminder (ReminderID TEXT PRIMARY KEY, CategoryID TEXT, SnoozeID TEXT, Subject TEXT, Description TEXT, Link TEXT, " +
                "DueDate DATETIME, StartDate DATETIME, EndDate DATETIME, LastReminded DATETIME, Dismissed BIT, Occurrence INT, Status INT, Priority INT, Complete SMALLINT, ProductID INT)",
            "CREATE TABLE IF NOT EXISTS Settings (Id INT PRIMARY KEY, EnableApplications BIT, EnableApplicationsComm BIT, EnableFeedsUpdate BIT, EnableReminders BIT, EnableRss BIT, " +
                "RssRowFilter TEXT, PollFeedsInterval INT, PollRemindersInterval INT, ProxyAddress TEXT, ProxyUser TEXT, ProxyPassword TEXT, SendErrCount INT)",
            "CREATE TABLE IF NOT EXISTS SysProduct (ProductID INT PRIMARY KEY, SerialNo TEXT, AppVersion TEXT, ProductName TEXT)",
            "CREATE TABLE IF NOT EXISTS NetCashAccountLog (AccountID INT PRIMARY KEY, ProductID INT, LogTypeID INT, CompanyID TEXT, EmployeeID TEXT, IDNumber TEXT, IsIDNumber BIT, " +
                "AccountName TEXT, AccountNumber TEXT, AccountBranch TEXT, AccountType INT, AccountActive TEXT, PeriodActive TEXT, LastNameMatch TEXT, AVSCheckMatch TEXT, IsValid BIT, " +
                "Validated BIT, Verified BIT, ServiceKey TEXT, PollIdentifier TEXT, Description TEXT, ErrorMessage TEXT, ReminderID TEXT, DateCreated DATETIME, DateSent DATETIME, LastChecked DATETIME)",
            "CREATE TABLE IF NOT EXISTS NetCashCCheckLog (CreditCheckID INT PRIMARY KEY, ProductID INT, CompanyID TEXT, EmployeeID TEXT, IDNumber TEXT, Name TEXT, Surname TEXT, Result BLOB, " +
                "Validated BIT, Verified BIT, ServiceKey TEXT, PollIdentifier TEXT, Description TEXT, ErrorMessage TEXT, DateCreated DATETIME, DateSent DATETIME, LastChecked DATETIME)",
            "CREATE TABLE IF NOT EXISTS NetCashIDVerLog (CreditCheckID INT PRIMARY KEY, ProductID INT, CompanyID TEXT, EmployeeID TEXT, IDNumber TEXT, Name TEXT, Surname TEXT, MatchingName TEXT, " +
                "MatchingSurname TEXT, DeceasedDate TEXT, IDVCode TEXT, IDVCodeDescription TEXT, Validated BIT, Verified BIT, ServiceKey TEXT, PollIdentifier TEXT, Description TEXT, " +
                "ErrorMessage TEXT, DateCreated DATETIME, DateSent DATETIME, LastChecked DATETIME)",
            "CREATE TABLE IF NOT EXISTS Feed (FeedID TEXT PRIMARY KEY, Title TEXT, Description TEXT, Link TEXT, Product TEXT, PubDate DATETIME, IsRead BIT)",
            "CREATE TABLE IF NOT EXISTS ApplicationSurvey (Id INTEGER PRIMARY KEY, SurveyKey TEXT, SerialNo TEXT, Employees INT, Companies INT, UserName TEXT, AppVersion TEXT, Comment1 TEXT, Comment2 TEXT)",
            "CREATE TABLE IF NOT EXISTS SalarySurvey (Id INTEGER PRIMARY KEY, SurveyKey TEXT, SerialNo TEXT, JobTitle TEXT, Salary DOUBLE)",
            "CREATE TABLE IF NOT EXISTS AppStats (Id INTEGER PRIMARY KEY, SurveyKey TEXT, SerialNo TEXT, StatName TEXT, StatValue TEXT)",
            "CREATE TABLE IF NOT EXISTS Companies (Id INTEGER PRIMARY KEY, SurveyKey TEXT, SurveyID INT, CompanyID TEXT, RegNo TEXT, Employees INT, CompanyType INT, Sector INT, Active INT, " +
                "PeriodStart DATETIME, PeriodEnd DATETIME, TaxYearStart DATETIME, TaxYearEnd DATETIME, Comment1 TEXT, Comment2 TEXT)",
            "INSERT OR IGNORE INTO Settings (Id, EnableApplications, EnableApplicationsComm, EnableFeedsUpdate, EnableReminders, EnableRss, RssRowFilter, PollFeedsInterval, PollRemindersInterval, SendErrCount) " +
                "VALUES (1, 1, 1, 1, 1, 1, '', 60, 5, 0)",
            "INSERT OR IGNORE INTO Snooze VALUES ('1', 'Next occurrence', 0), ('2', '5 minutes', 5), ('3', '15 minutes', 15), ('4', '1 hour', 60), ('5', '1 day', 1440)",
            "INSERT OR IGNORE INTO Category VALUES ('1', 'General', 0), ('2', 'Payroll', 1)",
        };

        static readonly object sync = new object();
        static string created;

        /// <summary>DataUtil's calls that take no provider (such as ExecuteCommandDA) find this store's when none is set.</summary>
        static EssDb()
        {
            SQLUtility.ProviderLocator += () => new SQLProvider { DBProviderFactory = VistaDBProviderFactory.Instance };
        }

        /// <summary>The folder of ESSSync.vdb6.</summary>
        public static string DataFolder
        {
            get
            {
                string path = Registry.GetValue(RegKey, "EssDataPath", null) as string;
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ess Tools", "Sync", "Data");
                return path;
            }
        }

        /// <summary>A new, unopened connection to ESSSync.vdb6; the tables are made on first use.</summary>
        public static DbConnection Connection()
        {
            string file = Path.Combine(DataFolder, "ESSSync.vdb6");
            SQLProvider provider = new SQLProvider();
            provider.DBProviderFactory = VistaDBProviderFactory.Instance;
            lock (sync)
            {
                if (created != file)
                {
                    Directory.CreateDirectory(DataFolder);
                    DbConnection init = provider.CreateNewConn("Data Source=" + file);
                    foreach (string sql in Schema)
                        SQLUtility.ExecuteCommand(init, sql, false);
                    init.Close();
                    created = file;
                }
            }
            return provider.CreateNewConn("Data Source=" + file);
        }

        public static List<T> Select<T>(string sql, params object[] values)
        {
            return SQLUtility.ExecuteReaderReturns<T>(Connection(), sql, Parameters(values), true);
        }

        public static int Execute(string sql, params object[] values)
        {
            return SQLUtility.ExecuteCommand(Connection(), sql, Parameters(values), true);
        }

        public static object Scalar(string sql, params object[] values)
        {
            return SQLUtility.ExecuteCommandScaler(Connection(), sql, Parameters(values), true);
        }

        /// <summary>Inserts or replaces a row holding the object's public properties that have a column.</summary>
        public static void Save(string table, object row, params string[] columns)
        {
            OrderedTable values = new OrderedTable();
            foreach (string column in columns)
                values[column] = row.GetType().GetProperty(column).GetValue(row, null);
            DbParameter[] pars = SQLUtility.GetDbParameters<DbParameter>(values, VistaDBProviderFactory.Instance, "@");
            SQLUtility.ExecuteCommand(Connection(), "INSERT OR REPLACE INTO " + table + SQLUtility.CreateInsertNamedValues(values.HashTable, "@"), pars, true);
        }

        /// <summary>Values become @p0, @p1... in the order given.</summary>
        static DbParameter[] Parameters(object[] values)
        {
            DbParameter[] pars = SQLUtility.CreateDbParameters(values.Length, VistaDBProviderFactory.Instance);
            for (int i = 0; i < values.Length; i++)
            {
                pars[i].ParameterName = "@p" + i;
                pars[i].Value = values[i] ?? DBNull.Value;
            }
            return pars;
        }
    }
}
