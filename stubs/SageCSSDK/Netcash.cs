// Stand-in for the connected-services library: the Netcash log rows and their store (only the
// members the project calls).
using System;
using SageCSSDK.Kernal.DataFunc;

namespace SageCSSDK.Kernal.DataLayer.Netcash
{
    public class NetCashAccountLog
    {
        public enum LogType { BankDetailsVerify = 0, Account_Creation = 1 }
        public enum BankAccountType { Current = 1, Savings = 2, Transmission = 3 }

        public int AccountID { get; set; }
        public int ProductID { get; set; }
        public int LogTypeID { get; set; }
        public string CompanyID { get; set; }
        public string EmployeeID { get; set; }
        public string IDNumber { get; set; }
        public bool IsIDNumber { get; set; }
        public string AccountName { get; set; }
        public string AccountNumber { get; set; }
        public string AccountBranch { get; set; }
        public int AccountType { get; set; }
        public string AccountActive { get; set; }
        public string PeriodActive { get; set; }
        public string LastNameMatch { get; set; }
        public string AVSCheckMatch { get; set; }
        public bool IsValid { get; set; }
        public bool Validated { get; set; }
        public bool Verified { get; set; }
        public string ServiceKey { get; set; }
        public string PollIdentifier { get; set; }
        public string Description { get; set; }
        public string ErrorMessage { get; set; }
        public string ReminderID { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateSent { get; set; }
        public DateTime LastChecked { get; set; }
    }

    public class NetCashCCheckLog
    {
        public int CreditCheckID { get; set; }
        public int ProductID { get; set; }
        public string CompanyID { get; set; }
        public string EmployeeID { get; set; }
        public string IDNumber { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        /// <summary>The PDF of the result, null when there is none.</summary>
        public byte[] Result { get; set; }
        public bool Validated { get; set; }
        public bool Verified { get; set; }
        public string ServiceKey { get; set; }
        public string PollIdentifier { get; set; }
        public string Description { get; set; }
        public string ErrorMessage { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateSent { get; set; }
        public DateTime LastChecked { get; set; }
    }

    public class NetCashIDVerLog
    {
        public int CreditCheckID { get; set; }
        public int ProductID { get; set; }
        public string CompanyID { get; set; }
        public string EmployeeID { get; set; }
        public string IDNumber { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string MatchingName { get; set; }
        public string MatchingSurname { get; set; }
        public string DeceasedDate { get; set; }
        public string IDVCode { get; set; }
        public string IDVCodeDescription { get; set; }
        public bool Validated { get; set; }
        public bool Verified { get; set; }
        public string ServiceKey { get; set; }
        public string PollIdentifier { get; set; }
        public string Description { get; set; }
        public string ErrorMessage { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateSent { get; set; }
        public DateTime LastChecked { get; set; }
    }

    public class NetCashLogs
    {
        public NetCashAccountLog[] GetAllAccountsLogs() { return EssDb.Select<NetCashAccountLog>("SELECT * FROM NetCashAccountLog ORDER BY DateCreated DESC").ToArray(); }
        public NetCashAccountLog[] GetAllAccountsLogsForProduct(int ProductID) { return EssDb.Select<NetCashAccountLog>("SELECT * FROM NetCashAccountLog WHERE ProductID = @p0 ORDER BY DateCreated DESC", ProductID).ToArray(); }
        public NetCashCCheckLog[] GetAllCreditDataLogs() { return EssDb.Select<NetCashCCheckLog>("SELECT * FROM NetCashCCheckLog ORDER BY DateCreated DESC").ToArray(); }
        public NetCashCCheckLog[] GetAllCreditDataLogsForProduct(int ProductID) { return EssDb.Select<NetCashCCheckLog>("SELECT * FROM NetCashCCheckLog WHERE ProductID = @p0 ORDER BY DateCreated DESC", ProductID).ToArray(); }
        public NetCashIDVerLog[] GetAllIDVerDataLogs() { return EssDb.Select<NetCashIDVerLog>("SELECT * FROM NetCashIDVerLog ORDER BY DateCreated DESC").ToArray(); }
        public NetCashIDVerLog[] GetAllIDVerDataLogsForProduct(int ProductID) { return EssDb.Select<NetCashIDVerLog>("SELECT * FROM NetCashIDVerLog WHERE ProductID = @p0 ORDER BY DateCreated DESC", ProductID).ToArray(); }
    }
}
