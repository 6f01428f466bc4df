/*
 * A WinForms control that lists NetCash ID verification log records in a DevExpress grid. The grid
 * binds to bsIDVers, and each LoadData overload fills it with records fetched through one shared
 * NetCashLogs instance: either all records or those for one product. DisplayText only stores a
 * string for the host.
 */
namespace Notifier.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;

    using SageCSSDK.Kernal;
    using SageCSSDK.Kernal.DataLayer.Netcash;

    /// <summary>
    /// Rows appear only after a LoadData overload has been called, because the designer gives the
    /// grid a schema but no data.
    /// </summary>
    public class ctrlNetCashIDVerLog : XtraUserControl, ILogControl
    {
        internal System.Windows.Forms.BindingSource bsIDVers;
        private System.ComponentModel.IContainer components;
        internal DevExpress.XtraGrid.GridControl grdReminders;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private DevExpress.XtraGrid.Columns.GridColumn gcMark;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditCheckID;
        private DevExpress.XtraGrid.Columns.GridColumn gcCompanyID;
        private DevExpress.XtraGrid.Columns.GridColumn gcEmployeeID;
        private DevExpress.XtraGrid.Columns.GridColumn gcIDNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcName;
        private DevExpress.XtraGrid.Columns.GridColumn gcSurname;
        private DevExpress.XtraGrid.Columns.GridColumn gcMatchingName;
        private DevExpress.XtraGrid.Columns.GridColumn gcMatchingSurname;
        private DevExpress.XtraGrid.Columns.GridColumn gcDeceasedDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcServiceKey;
        private DevExpress.XtraGrid.Columns.GridColumn gcLastChecked;
        private DevExpress.XtraGrid.Columns.GridColumn gcDateSent;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMessage;
        private RepositoryItemMemoExEdit rimeeDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gcValidated;
        private DevExpress.XtraGrid.Columns.GridColumn gcVerified;
        private DevExpress.XtraGrid.Columns.GridColumn gcDateCreated;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit rihlePdf;
        private DevExpress.XtraGrid.Columns.GridColumn gcIDVCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcIDVCodeDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gcPollIdentifier;

        private string initialTxt;

        /// <summary>
        /// Created with the control and reused by both LoadData overloads.
        /// </summary>
        private NetCashLogs logs = new NetCashLogs();

        public ctrlNetCashIDVerLog()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes bsIDVers, because it was constructed with
            // this.components.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting the BindingSource's DataSource to the record type lets each column's FieldName
        /// resolve before data arrives. The CreditCheckID, ServiceKey and Mark columns are added
        /// but not made visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlNetCashIDVerLog));
            this.bsIDVers = new System.Windows.Forms.BindingSource(this.components);
            this.grdReminders = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditCheckID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCompanyID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcEmployeeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIDNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSurname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIDVCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIDVCodeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcMatchingName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcMatchingSurname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDeceasedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcServiceKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLastChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDateSent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rimeeDescription = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.gcValidated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcVerified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcPollIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDateCreated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rihlePdf = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bsIDVers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdReminders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rimeeDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rihlePdf)).BeginInit();
            this.SuspendLayout();
            // 
            // bsIDVers
            // 
            this.bsIDVers.DataSource = typeof(SageCSSDK.Kernal.DataLayer.Netcash.NetCashIDVerLog);
            // 
            // grdReminders
            // 
            this.grdReminders.DataSource = this.bsIDVers;
            this.grdReminders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdReminders.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdReminders.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdReminders.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdReminders.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdReminders.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdReminders.Location = new System.Drawing.Point(0, 0);
            this.grdReminders.MainView = this.gridView1;
            this.grdReminders.Name = "grdReminders";
            this.grdReminders.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rimeeDescription,
            this.rihlePdf});
            this.grdReminders.Size = new System.Drawing.Size(940, 538);
            this.grdReminders.TabIndex = 10;
            this.grdReminders.UseEmbeddedNavigator = true;
            this.grdReminders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcMark,
            this.colCreditCheckID,
            this.gcCompanyID,
            this.gcEmployeeID,
            this.gcIDNumber,
            this.gcName,
            this.gcSurname,
            this.gcIDVCode,
            this.gcIDVCodeDescription,
            this.gcMatchingName,
            this.gcMatchingSurname,
            this.gcDeceasedDate,
            this.gcServiceKey,
            this.gcLastChecked,
            this.gcDateSent,
            this.colErrorMessage,
            this.gcValidated,
            this.gcVerified,
            this.gcPollIdentifier,
            this.gcDateCreated});
            this.gridView1.FixedLineWidth = 1;
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.grdReminders;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.PreviewFieldName = "Description";
            this.gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            // 
            // gcMark
            // 
            this.gcMark.Name = "gcMark";
            this.gcMark.Width = 38;
            // 
            // colCreditCheckID
            // 
            this.colCreditCheckID.Caption = "CreditCheckID";
            this.colCreditCheckID.FieldName = "CreditCheckID";
            this.colCreditCheckID.Name = "colCreditCheckID";
            this.colCreditCheckID.OptionsColumn.AllowEdit = false;
            this.colCreditCheckID.OptionsColumn.ShowInCustomizationForm = false;
            this.colCreditCheckID.Width = 62;
            // 
            // gcCompanyID
            // 
            this.gcCompanyID.Caption = "CompanyID";
            this.gcCompanyID.FieldName = "CompanyID";
            this.gcCompanyID.MinWidth = 150;
            this.gcCompanyID.Name = "gcCompanyID";
            this.gcCompanyID.OptionsColumn.AllowEdit = false;
            this.gcCompanyID.Visible = true;
            this.gcCompanyID.VisibleIndex = 0;
            this.gcCompanyID.Width = 150;
            // 
            // gcEmployeeID
            // 
            this.gcEmployeeID.Caption = "Code";
            this.gcEmployeeID.FieldName = "EmployeeID";
            this.gcEmployeeID.MinWidth = 150;
            this.gcEmployeeID.Name = "gcEmployeeID";
            this.gcEmployeeID.OptionsColumn.AllowEdit = false;
            this.gcEmployeeID.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", "")});
            this.gcEmployeeID.Visible = true;
            this.gcEmployeeID.VisibleIndex = 1;
            this.gcEmployeeID.Width = 150;
            // 
            // gcIDNumber
            // 
            this.gcIDNumber.Caption = "IDNumber";
            this.gcIDNumber.FieldName = "IDNumber";
            this.gcIDNumber.MinWidth = 150;
            this.gcIDNumber.Name = "gcIDNumber";
            this.gcIDNumber.OptionsColumn.AllowEdit = false;
            this.gcIDNumber.Visible = true;
            this.gcIDNumber.VisibleIndex = 2;
            this.gcIDNumber.Width = 150;
            // 
            // gcName
            // 
            this.gcName.Caption = "Name";
            this.gcName.FieldName = "Name";
            this.gcName.Name = "gcName";
            this.gcName.OptionsColumn.AllowEdit = false;
            this.gcName.Visible = true;
            this.gcName.VisibleIndex = 3;
            this.gcName.Width = 88;
            // 
            // gcSurname
            // 
            this.gcSurname.Caption = "Surname";
            this.gcSurname.FieldName = "Surname";
            this.gcSurname.Name = "gcSurname";
            this.gcSurname.OptionsColumn.AllowEdit = false;
            this.gcSurname.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.gcSurname.Visible = true;
            this.gcSurname.VisibleIndex = 4;
            this.gcSurname.Width = 86;
            // 
            // gcIDVCode
            // 
            this.gcIDVCode.Caption = "IDVCode";
            this.gcIDVCode.FieldName = "IDVCode";
            this.gcIDVCode.Name = "gcIDVCode";
            this.gcIDVCode.Visible = true;
            this.gcIDVCode.VisibleIndex = 5;
            // 
            // gcIDVCodeDescription
            // 
            this.gcIDVCodeDescription.Caption = "IDVCodeDescription";
            this.gcIDVCodeDescription.FieldName = "IDVCodeDescription";
            this.gcIDVCodeDescription.Name = "gcIDVCodeDescription";
            this.gcIDVCodeDescription.OptionsColumn.AllowEdit = false;
            this.gcIDVCodeDescription.Visible = true;
            this.gcIDVCodeDescription.VisibleIndex = 6;
            this.gcIDVCodeDescription.Width = 121;
            // 
            // gcMatchingName
            // 
            this.gcMatchingName.Caption = "MatchingName";
            this.gcMatchingName.FieldName = "MatchingName";
            this.gcMatchingName.Name = "gcMatchingName";
            this.gcMatchingName.OptionsColumn.AllowEdit = false;
            this.gcMatchingName.Visible = true;
            this.gcMatchingName.VisibleIndex = 7;
            this.gcMatchingName.Width = 97;
            // 
            // gcMatchingSurname
            // 
            this.gcMatchingSurname.Caption = "MatchingSurname";
            this.gcMatchingSurname.FieldName = "MatchingSurname";
            this.gcMatchingSurname.Name = "gcMatchingSurname";
            this.gcMatchingSurname.OptionsColumn.AllowEdit = false;
            this.gcMatchingSurname.Visible = true;
            this.gcMatchingSurname.VisibleIndex = 8;
            this.gcMatchingSurname.Width = 108;
            // 
            // gcDeceasedDate
            // 
            this.gcDeceasedDate.Caption = "DeceasedDate";
            this.gcDeceasedDate.FieldName = "DeceasedDate";
            this.gcDeceasedDate.Name = "gcDeceasedDate";
            this.gcDeceasedDate.OptionsColumn.AllowEdit = false;
            this.gcDeceasedDate.Visible = true;
            this.gcDeceasedDate.VisibleIndex = 9;
            this.gcDeceasedDate.Width = 98;
            // 
            // gcServiceKey
            // 
            this.gcServiceKey.Caption = "ServiceKey";
            this.gcServiceKey.FieldName = "ServiceKey";
            this.gcServiceKey.Name = "gcServiceKey";
            this.gcServiceKey.OptionsColumn.AllowEdit = false;
            // 
            // gcLastChecked
            // 
            this.gcLastChecked.Caption = "LastChecked";
            this.gcLastChecked.FieldName = "LastChecked";
            this.gcLastChecked.Name = "gcLastChecked";
            this.gcLastChecked.OptionsColumn.AllowEdit = false;
            this.gcLastChecked.Visible = true;
            this.gcLastChecked.VisibleIndex = 10;
            this.gcLastChecked.Width = 83;
            // 
            // gcDateSent
            // 
            this.gcDateSent.Caption = "DateSent";
            this.gcDateSent.FieldName = "DateSent";
            this.gcDateSent.Name = "gcDateSent";
            this.gcDateSent.OptionsColumn.AllowEdit = false;
            this.gcDateSent.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Max, "CreatedDate", "MAX={0}")});
            this.gcDateSent.Visible = true;
            this.gcDateSent.VisibleIndex = 11;
            this.gcDateSent.Width = 67;
            // 
            // colErrorMessage
            // 
            this.colErrorMessage.Caption = "ErrorMessage";
            this.colErrorMessage.ColumnEdit = this.rimeeDescription;
            this.colErrorMessage.FieldName = "ErrorMessage";
            this.colErrorMessage.MinWidth = 200;
            this.colErrorMessage.Name = "colErrorMessage";
            this.colErrorMessage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colErrorMessage.Visible = true;
            this.colErrorMessage.VisibleIndex = 12;
            this.colErrorMessage.Width = 200;
            // 
            // rimeeDescription
            // 
            this.rimeeDescription.AutoHeight = false;
            this.rimeeDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rimeeDescription.Name = "rimeeDescription";
            this.rimeeDescription.ReadOnly = true;
            this.rimeeDescription.ShowIcon = false;
            // 
            // gcValidated
            // 
            this.gcValidated.Caption = "Validated";
            this.gcValidated.FieldName = "Validated";
            this.gcValidated.Name = "gcValidated";
            this.gcValidated.OptionsColumn.AllowEdit = false;
            this.gcValidated.Visible = true;
            this.gcValidated.VisibleIndex = 13;
            this.gcValidated.Width = 66;
            // 
            // gcVerified
            // 
            this.gcVerified.Caption = "Verified";
            this.gcVerified.FieldName = "Verified";
            this.gcVerified.Name = "gcVerified";
            this.gcVerified.OptionsColumn.AllowEdit = false;
            this.gcVerified.Visible = true;
            this.gcVerified.VisibleIndex = 14;
            this.gcVerified.Width = 58;
            // 
            // gcPollIdentifier
            // 
            this.gcPollIdentifier.Caption = "PollID";
            this.gcPollIdentifier.FieldName = "PollIdentifier";
            this.gcPollIdentifier.Name = "gcPollIdentifier";
            this.gcPollIdentifier.Visible = true;
            this.gcPollIdentifier.VisibleIndex = 15;
            this.gcPollIdentifier.Width = 200;
            // 
            // gcDateCreated
            // 
            this.gcDateCreated.Caption = "DateCreated";
            this.gcDateCreated.FieldName = "DateCreated";
            this.gcDateCreated.Name = "gcDateCreated";
            this.gcDateCreated.OptionsColumn.AllowEdit = false;
            this.gcDateCreated.Visible = true;
            this.gcDateCreated.VisibleIndex = 16;
            this.gcDateCreated.Width = 84;
            // 
            // rihlePdf
            // 
            this.rihlePdf.AutoHeight = false;
            this.rihlePdf.Image = ((System.Drawing.Image)(resources.GetObject("rihlePdf.Image")));
            this.rihlePdf.ImageAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rihlePdf.Name = "rihlePdf";
            // 
            // ctrlNetCashIDVerLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdReminders);
            this.Name = "ctrlNetCashIDVerLog";
            this.Size = new System.Drawing.Size(940, 538);
            ((System.ComponentModel.ISupportInitialize)(this.bsIDVers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdReminders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rimeeDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rihlePdf)).EndInit();
            this.ResumeLayout(false);

        }

        #region ILogControl Members

        public void LoadData()
        {
            List<NetCashIDVerLog> Items = new List<NetCashIDVerLog>();

            IEnumerable<NetCashIDVerLog> Logs = logs.GetAllIDVerDataLogs();

            // AddRange enumerates the sequence here, so any failure while the logs are being read
            // surfaces inside LoadData.
            Items.AddRange(Logs);

            // Assigning a new list makes the grid rebind and drops the rows previously shown.
            this.bsIDVers.DataSource = Items;
        }

        public void LoadData(int ProductID)
        {
            List<NetCashIDVerLog> Items = new List<NetCashIDVerLog>();

            IEnumerable<NetCashIDVerLog> Logs = logs.GetAllIDVerDataLogsForProduct(ProductID);

            Items.AddRange(Logs);

            this.bsIDVers.DataSource = Items;
        }

        /// <summary>
        /// Starts as null until the host assigns it.
        /// </summary>
        public string DisplayText
        {
            get { return initialTxt; }
            set { initialTxt = value; }
        }

        #endregion
    }
}
