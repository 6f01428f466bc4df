/*
 * Shows credit-check log records in a DevExpress grid and lets the user open a record's stored
 * Result bytes as a PDF. Both LoadData overloads fill the bsCChecks binding source from one
 * NetCashLogs instance, and the grid reads its rows through that binding source. For each Result
 * cell, CustomRowCellEdit chooses the normal or the "off" hyperlink editor. Both editors are wired
 * to rihlePdf_Click, which writes the bytes to a temp file and opens it while the loading panel
 * shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SageCSSDK.Kernal;
using SageCSSDK.Kernal.DataLayer.Netcash;

namespace Notifier.UserControls
{
    public class ctrlNetCashCCheckLog : XtraUserControl, ILogControl
    {
        public void LoadData()
        {
            // Wrapping the returned records in a new List gives the binding source a list to bind,
            // and it replaces whatever rows were shown before.
            bsCChecks.DataSource =
                new List<NetCashCCheckLog>(logs.GetAllCreditDataLogs());
        }

        /// <summary>
        /// Same as the overload above, but the record set is limited to the given product ID.
        /// </summary>
        public void LoadData(int ProductID)
        {
            bsCChecks.DataSource =
                new List<NetCashCCheckLog>(logs.GetAllCreditDataLogsForProduct(ProductID));
        }

        private string initialTxt;

        /// <summary>
        /// Created together with the control and shared by both LoadData overloads.
        /// </summary>
        private NetCashLogs logs = new NetCashLogs();
        public string DisplayText
        {
            get { return initialTxt; }
            set { initialTxt = value; }
        }

        private IContainer components;
        internal BindingSource bsCChecks;
        internal DevExpress.XtraGrid.GridControl grdLog;
        private GridView gridView1;
        private GridColumn gcMark;
        private GridColumn colCreditCheckID;
        private GridColumn gcCompanyID;
        private GridColumn gcEmployeeID;
        private GridColumn gcIDNumber;
        private GridColumn gcName;
        private GridColumn gcSurname;
        private GridColumn gcResult;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit rihlePdf;
        private GridColumn gcServiceKey;
        private GridColumn gcLastChecked;
        private GridColumn gcDateSent;
        private GridColumn colErrorMessage;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit rimeeDescription;
        private GridColumn gcValidated;
        private GridColumn gcVerified;
        private GridColumn gcDateCreated;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit rihlePdf_Off;
        private DevExpress.XtraEditors.PanelControl pnlLoading;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private GridColumn gcPollIdentifier;

        public ctrlNetCashCCheckLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the focused row's record and writes its Result to
        /// &lt;temp&gt;/Netcashdoc/&lt;CreditCheckID&gt;.pdf. For example, ID 57 gives "57.pdf",
        /// and a later click on the same row rewrites that file. The file is then opened with the
        /// shell. Any exception, such as a null row or null Result, is swallowed.
        /// </summary>
        private void rihlePdf_Click(object sender, EventArgs e)
        {
            try
            {
                // Centres the panel vertically on the grid's current height. For example,
                // a 538 px grid and a 48 px panel give Top = 269 - 24 = 245.
                pnlLoading.Top =
                    (grdLog.Height / 2) - (pnlLoading.Height / 2);
              
                int Row = gridView1.FocusedRowHandle;

                NetCashCCheckLog data = (NetCashCCheckLog)gridView1.GetRow(Row);

                string directory
                    = Path.Combine(Path.GetTempPath(), "Netcashdoc");
                // The folder is created the first time only, so later files land in the same
                // place.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                string Filename = Path.Combine(directory,
                    (data.CreditCheckID.ToString()) + ".pdf");

                File.WriteAllBytes(Filename, data.Result);

                // DoEvents lets the panel paint before the process start blocks the UI thread.
                pnlLoading.Visible = true;
                System.Windows.Forms.Application.DoEvents();

                /**** Open File *****/
                System.Diagnostics.Process newProcess = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo newProcessInfo = new System.Diagnostics.ProcessStartInfo(Filename);
                // Shell execution is needed so a document path, not an executable, opens in the
                // program associated with .pdf.
                newProcessInfo.UseShellExecute = true;
                newProcess.StartInfo = newProcessInfo;
                newProcess.Start();
                // This releases only the Process object. The viewer it started keeps running.
                newProcess.Dispose();
            }
            catch
            {
            }
            finally
            {
                // Runs on success and on failure, so the panel is never left showing.
                pnlLoading.Visible = false;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// The grid calls this for every cell it edits or draws. Only the Result column is changed:
        /// a null Result gets the "off" editor, and any other value gets the normal PDF link. Other
        /// columns keep their designer ColumnEdit. When GetRow returns no record, nothing changes.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            NetCashCCheckLog data
                = (NetCashCCheckLog)gridView1.GetRow(e.RowHandle);

            if (data != null)
            {
                if (e.Column == gcResult)
                {
                    if (data.Result == null)
                    {
                        e.RepositoryItem = rihlePdf_Off;
                        return;
                    }
                    else
                    {
                        e.RepositoryItem = rihlePdf;
                    }
                }
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns bsCChecks, so disposing it also releases the binding source.
            if( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsCChecks = new System.Windows.Forms.BindingSource(this.components);
            this.grdLog = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditCheckID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCompanyID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcEmployeeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIDNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSurname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcResult = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rihlePdf = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.gcServiceKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLastChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDateSent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rimeeDescription = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.gcValidated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcVerified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcPollIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDateCreated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rihlePdf_Off = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.pnlLoading = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bsCChecks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rihlePdf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rimeeDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rihlePdf_Off)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLoading)).BeginInit();
            this.pnlLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // bsCChecks
            // 
            this.bsCChecks.DataSource = typeof(SageCSSDK.Kernal.DataLayer.Netcash.NetCashCCheckLog);
            // 
            // grdLog
            // 
            this.grdLog.DataSource = this.bsCChecks;
            this.grdLog.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // grdLog.EmbeddedNavigator
            // 
            this.grdLog.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdLog.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdLog.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdLog.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdLog.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdLog.Location = new System.Drawing.Point(0, 0);
            this.grdLog.MainView = this.gridView1;
            this.grdLog.Name = "grdLog";
            this.grdLog.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rimeeDescription,
            this.rihlePdf,
            this.rihlePdf_Off});
            this.grdLog.Size = new System.Drawing.Size(940, 538);
            this.grdLog.TabIndex = 10;
            this.grdLog.UseEmbeddedNavigator = true;
            this.grdLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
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
            this.gcResult,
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
            this.gridView1.GridControl = this.grdLog;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.PreviewFieldName = "Description";
            this.gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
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
            // gcResult
            // 
            this.gcResult.Caption = "Result";
            this.gcResult.ColumnEdit = this.rihlePdf;
            this.gcResult.FieldName = "Result";
            this.gcResult.Name = "gcResult";
            this.gcResult.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcResult.OptionsColumn.AllowMove = false;
            this.gcResult.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gcResult.OptionsColumn.ReadOnly = true;
            this.gcResult.OptionsColumn.ShowInCustomizationForm = false;
            this.gcResult.OptionsFilter.AllowAutoFilter = false;
            this.gcResult.OptionsFilter.AllowFilter = false;
            this.gcResult.Visible = true;
            this.gcResult.VisibleIndex = 5;
            this.gcResult.Width = 82;
            // 
            // rihlePdf
            // 
            this.rihlePdf.AutoHeight = false;
            this.rihlePdf.Image = global::Notifier.AllResources.pdf_16;
            this.rihlePdf.ImageAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rihlePdf.Name = "rihlePdf";
            this.rihlePdf.Click += new System.EventHandler(this.rihlePdf_Click);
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
            this.gcLastChecked.VisibleIndex = 6;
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
            this.gcDateSent.VisibleIndex = 7;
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
            this.colErrorMessage.VisibleIndex = 8;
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
            this.gcValidated.VisibleIndex = 9;
            this.gcValidated.Width = 66;
            // 
            // gcVerified
            // 
            this.gcVerified.Caption = "Verified";
            this.gcVerified.FieldName = "Verified";
            this.gcVerified.Name = "gcVerified";
            this.gcVerified.OptionsColumn.AllowEdit = false;
            this.gcVerified.Visible = true;
            this.gcVerified.VisibleIndex = 10;
            this.gcVerified.Width = 58;
            // 
            // gcPollIdentifier
            // 
            this.gcPollIdentifier.Caption = "PollID";
            this.gcPollIdentifier.FieldName = "PollIdentifier";
            this.gcPollIdentifier.Name = "gcPollIdentifier";
            this.gcPollIdentifier.Visible = true;
            this.gcPollIdentifier.VisibleIndex = 11;
            this.gcPollIdentifier.Width = 200;
            // 
            // gcDateCreated
            // 
            this.gcDateCreated.Caption = "DateCreated";
            this.gcDateCreated.FieldName = "DateCreated";
            this.gcDateCreated.Name = "gcDateCreated";
            this.gcDateCreated.OptionsColumn.AllowEdit = false;
            this.gcDateCreated.Visible = true;
            this.gcDateCreated.VisibleIndex = 12;
            this.gcDateCreated.Width = 84;
            // 
            // rihlePdf_Off
            // 
            this.rihlePdf_Off.AutoHeight = false;
            this.rihlePdf_Off.Image = global::Notifier.AllResources.pdf_16_off;
            this.rihlePdf_Off.ImageAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rihlePdf_Off.Name = "rihlePdf_Off";
            this.rihlePdf_Off.ReadOnly = true;
            this.rihlePdf_Off.Click += new System.EventHandler(this.rihlePdf_Click);
            // 
            // pnlLoading
            // 
            this.pnlLoading.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlLoading.Controls.Add(this.labelControl1);
            this.pnlLoading.Location = new System.Drawing.Point(396, 245);
            this.pnlLoading.Name = "pnlLoading";
            this.pnlLoading.Size = new System.Drawing.Size(148, 48);
            this.pnlLoading.TabIndex = 17;
            this.pnlLoading.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(20, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(109, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Opening... Please wait";
            // 
            // ctrlNetCashCCheckLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLoading);
            this.Controls.Add(this.grdLog);
            this.Name = "ctrlNetCashCCheckLog";
            this.Size = new System.Drawing.Size(940, 538);
            ((System.ComponentModel.ISupportInitialize)(this.bsCChecks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rihlePdf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rimeeDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rihlePdf_Off)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLoading)).EndInit();
            this.pnlLoading.ResumeLayout(false);
            this.pnlLoading.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
