namespace Notifier.UserControls
{
    public partial class ctrlNetCashAccLog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlNetCashAccLog));
            bsAccounts = new System.Windows.Forms.BindingSource(components);
            bsLogType = new System.Windows.Forms.BindingSource(components);
            bsAccountType = new System.Windows.Forms.BindingSource(components);
            grdReminders = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gcMark = new DevExpress.XtraGrid.Columns.GridColumn();
            colAccountID = new DevExpress.XtraGrid.Columns.GridColumn();
            gcLogType = new DevExpress.XtraGrid.Columns.GridColumn();
            rilueLogType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            gcCompanyID = new DevExpress.XtraGrid.Columns.GridColumn();
            gcEmployeeID = new DevExpress.XtraGrid.Columns.GridColumn();
            gcIDNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            gcIsIDNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            gcAccountName = new DevExpress.XtraGrid.Columns.GridColumn();
            gcAccountType = new DevExpress.XtraGrid.Columns.GridColumn();
            rilueAccountType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            gcAccountBranch = new DevExpress.XtraGrid.Columns.GridColumn();
            gcAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            gcIsValid = new DevExpress.XtraGrid.Columns.GridColumn();
            gcAVSCheckMatch = new DevExpress.XtraGrid.Columns.GridColumn();
            gcLastNameMatch = new DevExpress.XtraGrid.Columns.GridColumn();
            gcAccountActive = new DevExpress.XtraGrid.Columns.GridColumn();
            gcPeriodActive = new DevExpress.XtraGrid.Columns.GridColumn();
            gcServiceKey = new DevExpress.XtraGrid.Columns.GridColumn();
            gcLastChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            gcDateSent = new DevExpress.XtraGrid.Columns.GridColumn();
            colErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            rimeeDescription = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            gcValidated = new DevExpress.XtraGrid.Columns.GridColumn();
            gcVerified = new DevExpress.XtraGrid.Columns.GridColumn();
            gcPollIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            gcDateCreated = new DevExpress.XtraGrid.Columns.GridColumn();
            colDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            rihleDelete = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            rihleEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            rideDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            ((System.ComponentModel.ISupportInitialize)bsAccounts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsLogType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsAccountType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdReminders).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rilueLogType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rilueAccountType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rimeeDescription).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rihleDelete).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rihleEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rideDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rideDate.VistaTimeProperties).BeginInit();
            SuspendLayout();
            // 
            // bsAccounts
            // 
            bsAccounts.DataSource = typeof(SageCSSDK.Kernal.DataLayer.Netcash.NetCashAccountLog);
            // 
            // bsLogType
            // 
            bsLogType.DataSource = typeof(SageCSSDK.Kernal.NotifierFunc.Reminders.EnumClass);
            // 
            // bsAccountType
            // 
            bsAccountType.DataSource = typeof(SageCSSDK.Kernal.NotifierFunc.Reminders.EnumClass);
            // 
            // grdReminders
            // 
            grdReminders.DataSource = bsAccounts;
            grdReminders.Dock = System.Windows.Forms.DockStyle.Fill;
            grdReminders.EmbeddedNavigator.Buttons.Append.Visible = false;
            grdReminders.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            grdReminders.EmbeddedNavigator.Buttons.Edit.Visible = false;
            grdReminders.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            grdReminders.EmbeddedNavigator.Buttons.Remove.Visible = false;
            grdReminders.Location = new System.Drawing.Point(0, 0);
            grdReminders.MainView = gridView1;
            grdReminders.Name = "grdReminders";
            grdReminders.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { rilueLogType, rilueAccountType, rihleEdit, rihleDelete, rimeeDescription, rideDate });
            grdReminders.Size = new System.Drawing.Size(940, 538);
            grdReminders.TabIndex = 10;
            grdReminders.UseEmbeddedNavigator = true;
            grdReminders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gcMark, colAccountID, gcLogType, gcCompanyID, gcEmployeeID, gcIDNumber, gcIsIDNumber, gcAccountName, gcAccountType, gcAccountBranch, gcAccountNumber, gcIsValid, gcAVSCheckMatch, gcLastNameMatch, gcAccountActive, gcPeriodActive, gcServiceKey, gcLastChecked, gcDateSent, colErrorMessage, gcValidated, gcVerified, gcPollIdentifier, gcDateCreated, colDelete });
            gridView1.FixedLineWidth = 1;
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView1.GridControl = grdReminders;
            gridView1.Name = "gridView1";
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsView.ShowAutoFilterRow = true;
            gridView1.PreviewFieldName = "Description";
            gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            // 
            // gcMark
            // 
            gcMark.Name = "gcMark";
            gcMark.Width = 38;
            // 
            // colAccountID
            // 
            colAccountID.Caption = "AccountID";
            colAccountID.FieldName = "AccountID";
            colAccountID.Name = "colAccountID";
            colAccountID.OptionsColumn.AllowEdit = false;
            colAccountID.OptionsColumn.ShowInCustomizationForm = false;
            colAccountID.Width = 62;
            // 
            // gcLogType
            // 
            gcLogType.Caption = "LogType";
            gcLogType.ColumnEdit = rilueLogType;
            gcLogType.FieldName = "LogTypeID";
            gcLogType.MinWidth = 120;
            gcLogType.Name = "gcLogType";
            gcLogType.OptionsColumn.AllowEdit = false;
            gcLogType.Visible = true;
            gcLogType.VisibleIndex = 0;
            gcLogType.Width = 120;
            // 
            // rilueLogType
            // 
            rilueLogType.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            rilueLogType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            rilueLogType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Log Type") });
            rilueLogType.DataSource = bsLogType;
            rilueLogType.DisplayMember = "Name";
            rilueLogType.Name = "rilueLogType";
            rilueLogType.NullText = "";
            rilueLogType.ShowFooter = false;
            rilueLogType.ShowHeader = false;
            rilueLogType.ValueMember = "Value";
            // 
            // gcCompanyID
            // 
            gcCompanyID.Caption = "CompanyID";
            gcCompanyID.FieldName = "CompanyID";
            gcCompanyID.MinWidth = 150;
            gcCompanyID.Name = "gcCompanyID";
            gcCompanyID.OptionsColumn.AllowEdit = false;
            gcCompanyID.Visible = true;
            gcCompanyID.VisibleIndex = 1;
            gcCompanyID.Width = 150;
            // 
            // gcEmployeeID
            // 
            gcEmployeeID.Caption = "Code";
            gcEmployeeID.FieldName = "EmployeeID";
            gcEmployeeID.MinWidth = 150;
            gcEmployeeID.Name = "gcEmployeeID";
            gcEmployeeID.OptionsColumn.AllowEdit = false;
            gcEmployeeID.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", "") });
            gcEmployeeID.Visible = true;
            gcEmployeeID.VisibleIndex = 2;
            gcEmployeeID.Width = 150;
            // 
            // gcIDNumber
            // 
            gcIDNumber.Caption = "IDNumber";
            gcIDNumber.FieldName = "IDNumber";
            gcIDNumber.MinWidth = 150;
            gcIDNumber.Name = "gcIDNumber";
            gcIDNumber.OptionsColumn.AllowEdit = false;
            gcIDNumber.Visible = true;
            gcIDNumber.VisibleIndex = 3;
            gcIDNumber.Width = 150;
            // 
            // gcIsIDNumber
            // 
            gcIsIDNumber.Caption = "IsIDNumber";
            gcIsIDNumber.FieldName = "IsIDNumber";
            gcIsIDNumber.Name = "gcIsIDNumber";
            gcIsIDNumber.OptionsColumn.AllowEdit = false;
            gcIsIDNumber.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            gcIsIDNumber.Visible = true;
            gcIsIDNumber.VisibleIndex = 4;
            gcIsIDNumber.Width = 86;
            // 
            // gcAccountName
            // 
            gcAccountName.Caption = "AccountName";
            gcAccountName.FieldName = "AccountName";
            gcAccountName.Name = "gcAccountName";
            gcAccountName.OptionsColumn.AllowEdit = false;
            gcAccountName.Visible = true;
            gcAccountName.VisibleIndex = 5;
            gcAccountName.Width = 88;
            // 
            // gcAccountType
            // 
            gcAccountType.Caption = "AccountType";
            gcAccountType.ColumnEdit = rilueAccountType;
            gcAccountType.FieldName = "AccountType";
            gcAccountType.MinWidth = 120;
            gcAccountType.Name = "gcAccountType";
            gcAccountType.OptionsColumn.AllowEdit = false;
            gcAccountType.Visible = true;
            gcAccountType.VisibleIndex = 6;
            gcAccountType.Width = 120;
            // 
            // rilueAccountType
            // 
            rilueAccountType.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            rilueAccountType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            rilueAccountType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Bank Type", 50, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near) });
            rilueAccountType.DataSource = bsAccountType;
            rilueAccountType.DisplayMember = "Name";
            rilueAccountType.Name = "rilueAccountType";
            rilueAccountType.ShowFooter = false;
            rilueAccountType.ShowHeader = false;
            rilueAccountType.ValueMember = "Value";
            // 
            // gcAccountBranch
            // 
            gcAccountBranch.Caption = "AccountBranch";
            gcAccountBranch.FieldName = "AccountBranch";
            gcAccountBranch.Name = "gcAccountBranch";
            gcAccountBranch.OptionsColumn.AllowEdit = false;
            gcAccountBranch.Visible = true;
            gcAccountBranch.VisibleIndex = 7;
            gcAccountBranch.Width = 94;
            // 
            // gcAccountNumber
            // 
            gcAccountNumber.Caption = "AccountNumber";
            gcAccountNumber.FieldName = "AccountNumber";
            gcAccountNumber.Name = "gcAccountNumber";
            gcAccountNumber.OptionsColumn.AllowEdit = false;
            gcAccountNumber.Visible = true;
            gcAccountNumber.VisibleIndex = 8;
            gcAccountNumber.Width = 98;
            // 
            // gcIsValid
            // 
            gcIsValid.Caption = "IsValid";
            gcIsValid.FieldName = "IsValid";
            gcIsValid.Name = "gcIsValid";
            gcIsValid.OptionsColumn.AllowEdit = false;
            gcIsValid.Visible = true;
            gcIsValid.VisibleIndex = 9;
            gcIsValid.Width = 53;
            // 
            // gcAVSCheckMatch
            // 
            gcAVSCheckMatch.Caption = "AVSCheckMatch";
            gcAVSCheckMatch.FieldName = "AVSCheckMatch";
            gcAVSCheckMatch.Name = "gcAVSCheckMatch";
            gcAVSCheckMatch.OptionsColumn.AllowEdit = false;
            gcAVSCheckMatch.Visible = true;
            gcAVSCheckMatch.VisibleIndex = 10;
            gcAVSCheckMatch.Width = 99;
            // 
            // gcLastNameMatch
            // 
            gcLastNameMatch.Caption = "LastNameMatch";
            gcLastNameMatch.FieldName = "LastNameMatch";
            gcLastNameMatch.Name = "gcLastNameMatch";
            gcLastNameMatch.OptionsColumn.AllowEdit = false;
            gcLastNameMatch.Visible = true;
            gcLastNameMatch.VisibleIndex = 11;
            gcLastNameMatch.Width = 98;
            // 
            // gcAccountActive
            // 
            gcAccountActive.Caption = "AccountActive";
            gcAccountActive.FieldName = "AccountActive";
            gcAccountActive.Name = "gcAccountActive";
            gcAccountActive.OptionsColumn.AllowEdit = false;
            gcAccountActive.Visible = true;
            gcAccountActive.VisibleIndex = 12;
            gcAccountActive.Width = 91;
            // 
            // gcPeriodActive
            // 
            gcPeriodActive.Caption = "PeriodActive";
            gcPeriodActive.FieldName = "PeriodActive";
            gcPeriodActive.Name = "gcPeriodActive";
            gcPeriodActive.OptionsColumn.AllowEdit = false;
            gcPeriodActive.Visible = true;
            gcPeriodActive.VisibleIndex = 13;
            gcPeriodActive.Width = 82;
            // 
            // gcServiceKey
            // 
            gcServiceKey.Caption = "ServiceKey";
            gcServiceKey.FieldName = "ServiceKey";
            gcServiceKey.Name = "gcServiceKey";
            gcServiceKey.OptionsColumn.AllowEdit = false;
            // 
            // gcLastChecked
            // 
            gcLastChecked.Caption = "LastChecked";
            gcLastChecked.FieldName = "LastChecked";
            gcLastChecked.Name = "gcLastChecked";
            gcLastChecked.OptionsColumn.AllowEdit = false;
            gcLastChecked.Visible = true;
            gcLastChecked.VisibleIndex = 14;
            gcLastChecked.Width = 83;
            // 
            // gcDateSent
            // 
            gcDateSent.Caption = "DateSent";
            gcDateSent.FieldName = "DateSent";
            gcDateSent.Name = "gcDateSent";
            gcDateSent.OptionsColumn.AllowEdit = false;
            gcDateSent.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Max, "CreatedDate", "MAX={0}") });
            gcDateSent.Visible = true;
            gcDateSent.VisibleIndex = 15;
            gcDateSent.Width = 67;
            // 
            // colErrorMessage
            // 
            colErrorMessage.Caption = "ErrorMessage";
            colErrorMessage.ColumnEdit = rimeeDescription;
            colErrorMessage.FieldName = "ErrorMessage";
            colErrorMessage.MinWidth = 200;
            colErrorMessage.Name = "colErrorMessage";
            colErrorMessage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colErrorMessage.Visible = true;
            colErrorMessage.VisibleIndex = 16;
            colErrorMessage.Width = 200;
            // 
            // rimeeDescription
            // 
            rimeeDescription.AutoHeight = false;
            rimeeDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            rimeeDescription.Name = "rimeeDescription";
            rimeeDescription.ReadOnly = true;
            rimeeDescription.ShowIcon = false;
            // 
            // gcValidated
            // 
            gcValidated.Caption = "Validated";
            gcValidated.FieldName = "Validated";
            gcValidated.Name = "gcValidated";
            gcValidated.OptionsColumn.AllowEdit = false;
            gcValidated.Visible = true;
            gcValidated.VisibleIndex = 17;
            gcValidated.Width = 66;
            // 
            // gcVerified
            // 
            gcVerified.Caption = "Verified";
            gcVerified.FieldName = "Verified";
            gcVerified.Name = "gcVerified";
            gcVerified.OptionsColumn.AllowEdit = false;
            gcVerified.Visible = true;
            gcVerified.VisibleIndex = 18;
            gcVerified.Width = 58;
            // 
            // gcPollIdentifier
            // 
            gcPollIdentifier.Caption = "PollID";
            gcPollIdentifier.FieldName = "PollIdentifier";
            gcPollIdentifier.Name = "gcPollIdentifier";
            gcPollIdentifier.Visible = true;
            gcPollIdentifier.VisibleIndex = 19;
            gcPollIdentifier.Width = 200;
            // 
            // gcDateCreated
            // 
            gcDateCreated.Caption = "DateCreated";
            gcDateCreated.FieldName = "DateCreated";
            gcDateCreated.Name = "gcDateCreated";
            gcDateCreated.OptionsColumn.AllowEdit = false;
            gcDateCreated.Visible = true;
            gcDateCreated.VisibleIndex = 20;
            gcDateCreated.Width = 84;
            // 
            // colDelete
            // 
            colDelete.AppearanceHeader.Options.UseTextOptions = true;
            colDelete.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colDelete.Caption = "Delete";
            colDelete.ColumnEdit = rihleDelete;
            colDelete.FieldName = "ReminderID";
            colDelete.Name = "colDelete";
            colDelete.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colDelete.OptionsColumn.AllowMove = false;
            colDelete.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colDelete.OptionsColumn.ReadOnly = true;
            colDelete.OptionsColumn.ShowInCustomizationForm = false;
            colDelete.OptionsFilter.AllowAutoFilter = false;
            colDelete.OptionsFilter.AllowFilter = false;
            colDelete.Width = 43;
            // 
            // rihleDelete
            // 
            rihleDelete.AutoHeight = false;
            rihleDelete.Image = (System.Drawing.Image)resources.GetObject("rihleDelete.Image");
            rihleDelete.ImageAlignment = DevExpress.Utils.HorzAlignment.Center;
            rihleDelete.Name = "rihleDelete";
            rihleDelete.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            // 
            // rihleEdit
            // 
            rihleEdit.AutoHeight = false;
            rihleEdit.Image = (System.Drawing.Image)resources.GetObject("rihleEdit.Image");
            rihleEdit.ImageAlignment = DevExpress.Utils.HorzAlignment.Center;
            rihleEdit.Name = "rihleEdit";
            rihleEdit.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            // 
            // rideDate
            // 
            rideDate.AutoHeight = false;
            rideDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            rideDate.Name = "rideDate";
            rideDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            // 
            // ctrlNetCashAccLog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grdReminders);
            Name = "ctrlNetCashAccLog";
            Size = new System.Drawing.Size(940, 538);
            Load += new System.EventHandler(NetCashAccLog_Load);
            ((System.ComponentModel.ISupportInitialize)bsAccounts).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsLogType).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsAccountType).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdReminders).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)rilueLogType).EndInit();
            ((System.ComponentModel.ISupportInitialize)rilueAccountType).EndInit();
            ((System.ComponentModel.ISupportInitialize)rimeeDescription).EndInit();
            ((System.ComponentModel.ISupportInitialize)rihleDelete).EndInit();
            ((System.ComponentModel.ISupportInitialize)rihleEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)rideDate.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)rideDate).EndInit();
            ResumeLayout(false);
        }

        #endregion
        internal System.Windows.Forms.BindingSource bsAccounts;
        internal System.Windows.Forms.BindingSource bsLogType;
        internal System.Windows.Forms.BindingSource bsAccountType;
        internal DevExpress.XtraGrid.GridControl grdReminders;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcMark;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountID;
        private DevExpress.XtraGrid.Columns.GridColumn gcLogType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit rilueLogType;
        private DevExpress.XtraGrid.Columns.GridColumn gcCompanyID;
        private DevExpress.XtraGrid.Columns.GridColumn gcEmployeeID;
        private DevExpress.XtraGrid.Columns.GridColumn gcIDNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcIsIDNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcAccountName;
        private DevExpress.XtraGrid.Columns.GridColumn gcAccountType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit rilueAccountType;
        private DevExpress.XtraGrid.Columns.GridColumn gcAccountBranch;
        private DevExpress.XtraGrid.Columns.GridColumn gcAccountNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcIsValid;
        private DevExpress.XtraGrid.Columns.GridColumn gcAVSCheckMatch;
        private DevExpress.XtraGrid.Columns.GridColumn gcLastNameMatch;
        private DevExpress.XtraGrid.Columns.GridColumn gcAccountActive;
        private DevExpress.XtraGrid.Columns.GridColumn gcPeriodActive;
        private DevExpress.XtraGrid.Columns.GridColumn gcServiceKey;
        private DevExpress.XtraGrid.Columns.GridColumn gcLastChecked;
        private DevExpress.XtraGrid.Columns.GridColumn gcDateSent;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMessage;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit rimeeDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gcValidated;
        private DevExpress.XtraGrid.Columns.GridColumn gcVerified;
        private DevExpress.XtraGrid.Columns.GridColumn gcDateCreated;
        private DevExpress.XtraGrid.Columns.GridColumn colDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit rihleDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit rihleEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit rideDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcPollIdentifier;
    }
}
