/*
 * Shows account log records in a read-only grid. Either LoadData overload first fills the two
 * lookup binding sources with EnumClass items, whose Value and Name the LogType and AccountType
 * columns use to show names instead of stored values. It then binds a new list of log records: all
 * of them, or only those for one product. DisplayText just stores and returns a string.
 */
using System;
using System.Collections.Generic;
using SageCSSDK.Kernal;
using SageCSSDK.Kernal.DataLayer.Netcash;
using static SageCSSDK.Kernal.NotifierFunc.Reminders;
using DataUtil.DataUtils;

namespace Notifier.UserControls
{

    public partial class ctrlNetCashAccLog : DevExpress.XtraEditors.XtraUserControl, ILogControl
    {
        public ctrlNetCashAccLog()
        {
            InitializeComponent();
        }
        private string initialTxt;
        /// <summary>
        /// Data source shared by both LoadData overloads.
        /// </summary>
        NetCashLogs logs = new NetCashLogs();
        private void NetCashAccLog_Load(object sender, EventArgs e)
        {

        }
        public void LoadData()
        {
            bsLogType.DataSource = DataUtility.GetEnumValuesAndNames<EnumClass>(NetCashAccountLog.LogType.BankDetailsVerify);
            bsAccountType.DataSource = DataUtility.GetEnumValuesAndNames<EnumClass>(NetCashAccountLog.BankAccountType.Savings);
            // Copying into a List gives the binding source a concrete list built from the query's
            // result.
            bsAccounts.DataSource = new List<NetCashAccountLog>(logs.GetAllAccountsLogs());
        }

        public void LoadData(Int32 productID)
        {
            bsLogType.DataSource = DataUtility.GetEnumValuesAndNames<EnumClass>(NetCashAccountLog.LogType.BankDetailsVerify);
            bsAccountType.DataSource = DataUtility.GetEnumValuesAndNames<EnumClass>(NetCashAccountLog.BankAccountType.Savings);
            // Same steps as LoadData(), but only rows for the given productID are fetched.
            bsAccounts.DataSource = new List<NetCashAccountLog>(logs.GetAllAccountsLogsForProduct(productID));
        }

        #region [══════════════════════════════════== Public Members ==═══════════════════════════════════]
        public string DisplayText
        {
            get
            {
                return initialTxt;
            }
            set
            {
                initialTxt = value;
            }
        }
        #endregion
    }
}
