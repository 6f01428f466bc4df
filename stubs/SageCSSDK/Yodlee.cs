// Stand-in for the connected-services library's Yodlee bank-feed client: only what the Notifier's
// uncalled Program.TestYodlee needs to compile. The bank-feed service is not to be had here, so
// every call refuses.
using System;

namespace SageCSSDK.Kernal.Yodlee
{
    public class YodleeData { }
    public class YBank { public string YContentID { get; set; } public string YContentServiceID { get; set; } }
    public class YLoginField { public string Value { get; set; } }
    public class YMFAQuestion { public string Answer { get; set; } }
    public class YRefreshContainer
    {
        public bool ReqAdditionalFlds { get; set; }
        public YLoginField[] MFAFieldInfoReq { get; set; }
        public YMFAQuestion[] MFAQuestionInfoReq { get; set; }
    }
    public class YRefreshResponse
    {
        public bool Success { get; set; }
        public bool IsRefreshing { get; set; }
        public string ErrMessage { get; set; }
        public YRefreshContainer RefreshContainer { get; set; }
    }
    public class YRefreshStatusInfo
    {
        public int StatusCode { get; set; }
        public string StatusMessage { get; set; }
        public string StatusDecription { get; set; }
    }
    public class YLinkedUserBankAccountType { public string BankAccGuid { get; set; } }

    public class YodleeAPI
    {
        public string SecKey { get; set; }
        static Exception Refused() { return new NotSupportedException("The Yodlee service is not available."); }
        public string RegisterUpdateYodleeUser(string SerialNo, int ProductID, string Email) { throw Refused(); }
        public YBank[] GetUserBanks(string UserToken, string YContentID) { throw Refused(); }
        public YBank[] SearchBank(string Name) { throw Refused(); }
        public YLoginField[] GetBankLoginFields(string YContentServiceID) { throw Refused(); }
        public void LinkBankServiceToUser(string UserToken, string YContentID, string YContentServiceID, ref YLoginField[] Fields) { throw Refused(); }
        public YLinkedUserBankAccountType[] RefreshBankAccountsFromLinkedService(string UserToken, string YContentID, ref YRefreshStatusInfo Status) { throw Refused(); }
        public YRefreshResponse RefreshLinkedItem(string UserToken, string YContentID, YRefreshContainer Container) { throw Refused(); }
        public void InsertNewForcedBankRequestFeed(string UserToken, string BankAccGuid, DateTime From, ref YRefreshStatusInfo Status) { throw Refused(); }
    }
}
