namespace Notifier
{
    partial class frmReminderPopup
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.meDescription = new DevExpress.XtraEditors.MemoEdit();
            this.bsReminder = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lueStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.bsStatus = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.luePriority = new DevExpress.XtraEditors.LookUpEdit();
            this.bsPriority = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.seComplete = new DevExpress.XtraEditors.SpinEdit();
            this.lueSnooze = new DevExpress.XtraEditors.LookUpEdit();
            this.bsSnooze = new System.Windows.Forms.BindingSource(this.components);
            this.btnSnooze = new DevExpress.XtraEditors.SimpleButton();
            this.btnDismiss = new DevExpress.XtraEditors.SimpleButton();
            this.txtSubject = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lueCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.bsCategories = new System.Windows.Forms.BindingSource(this.components);
            this.timeEdit1 = new DevExpress.XtraEditors.TimeEdit();
            this.lblRunsIn = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lueOccurrence = new DevExpress.XtraEditors.LookUpEdit();
            this.bsOccurence = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.pnlOccurrence = new DevExpress.XtraEditors.PanelControl();
            this.deOccurrEnd = new DevExpress.XtraEditors.DateEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.deOccurrStart = new DevExpress.XtraEditors.DateEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.pnlReminder = new DevExpress.XtraEditors.PanelControl();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.pnlDueDate = new DevExpress.XtraEditors.PanelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.hleWebLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.meDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsReminder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seComplete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSnooze.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSnooze)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueOccurrence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOccurence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOccurrence)).BeginInit();
            this.pnlOccurrence.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrStart.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlReminder)).BeginInit();
            this.pnlReminder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDueDate)).BeginInit();
            this.pnlDueDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hleWebLink.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // meDescription
            // 
            this.meDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "Description", true));
            this.meDescription.Location = new System.Drawing.Point(10, 77);
            this.meDescription.Name = "meDescription";
            this.meDescription.Properties.MaxLength = 5000;
            this.meDescription.Size = new System.Drawing.Size(375, 66);
            this.meDescription.TabIndex = 0;
            // 
            // bsReminder
            // 
            this.bsReminder.DataSource = typeof(SageCSSDK.Kernal.DataLayer.NotifierFunc.Reminder);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(0, 56);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(35, 13);
            this.labelControl7.TabIndex = 24;
            this.labelControl7.Text = "Status:";
            this.labelControl7.Visible = false;
            // 
            // lueStatus
            // 
            this.lueStatus.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "Status", true));
            this.lueStatus.Location = new System.Drawing.Point(70, 55);
            this.lueStatus.Name = "lueStatus";
            this.lueStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueStatus.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Choose Status", 100, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.lueStatus.Properties.DataSource = this.bsStatus;
            this.lueStatus.Properties.DisplayMember = "Name";
            this.lueStatus.Properties.ValueMember = "Value";
            this.lueStatus.Size = new System.Drawing.Size(137, 20);
            this.lueStatus.TabIndex = 23;
            this.lueStatus.Visible = false;
            this.lueStatus.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lueStatus_EditValueChanging);
            // 
            // bsStatus
            // 
            this.bsStatus.DataSource = typeof(SageCSSDK.Kernal.NotifierFunc.Reminders.EnumClass);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(0, 29);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(38, 13);
            this.labelControl8.TabIndex = 26;
            this.labelControl8.Text = "Priority:";
            // 
            // luePriority
            // 
            this.luePriority.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "Priority", true));
            this.luePriority.Location = new System.Drawing.Point(70, 28);
            this.luePriority.Name = "luePriority";
            this.luePriority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luePriority.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Choose Priority", 100, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.luePriority.Properties.DataSource = this.bsPriority;
            this.luePriority.Properties.DisplayMember = "Name";
            this.luePriority.Properties.PopupFormMinSize = new System.Drawing.Size(120, 0);
            this.luePriority.Properties.ValueMember = "Value";
            this.luePriority.Size = new System.Drawing.Size(137, 20);
            this.luePriority.TabIndex = 25;
            this.luePriority.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.luePriority_EditValueChanging);
            // 
            // bsPriority
            // 
            this.bsPriority.DataSource = typeof(SageCSSDK.Kernal.NotifierFunc.Reminders.EnumClass);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(226, 56);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(49, 13);
            this.labelControl2.TabIndex = 28;
            this.labelControl2.Text = "Complete:";
            this.labelControl2.Visible = false;
            // 
            // seComplete
            // 
            this.seComplete.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "Complete", true));
            this.seComplete.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seComplete.Location = new System.Drawing.Point(283, 55);
            this.seComplete.Name = "seComplete";
            this.seComplete.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seComplete.Properties.DisplayFormat.FormatString = "{0} %";
            this.seComplete.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seComplete.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.seComplete.Properties.NullText = "0%";
            this.seComplete.Size = new System.Drawing.Size(61, 20);
            this.seComplete.TabIndex = 27;
            this.seComplete.Visible = false;
            // 
            // lueSnooze
            // 
            this.lueSnooze.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "SnoozeID", true));
            this.lueSnooze.Location = new System.Drawing.Point(97, 348);
            this.lueSnooze.Name = "lueSnooze";
            this.lueSnooze.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueSnooze.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Remind In:", 59, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.lueSnooze.Properties.DataSource = this.bsSnooze;
            this.lueSnooze.Properties.DisplayMember = "Description";
            this.lueSnooze.Properties.PopupFormMinSize = new System.Drawing.Size(70, 0);
            this.lueSnooze.Properties.ValueMember = "SnoozeID";
            this.lueSnooze.Size = new System.Drawing.Size(70, 20);
            this.lueSnooze.TabIndex = 29;
            // 
            // bsSnooze
            // 
            this.bsSnooze.DataSource = typeof(SageCSSDK.Kernal.DataLayer.NotifierFunc.Snooze);
            // 
            // btnSnooze
            // 
            this.btnSnooze.Location = new System.Drawing.Point(173, 346);
            this.btnSnooze.Name = "btnSnooze";
            this.btnSnooze.Size = new System.Drawing.Size(57, 23);
            this.btnSnooze.TabIndex = 30;
            this.btnSnooze.Text = "Snooze";
            this.btnSnooze.Click += new System.EventHandler(this.btnSnooze_Click);
            // 
            // btnDismiss
            // 
            this.btnDismiss.Location = new System.Drawing.Point(260, 346);
            this.btnDismiss.Name = "btnDismiss";
            this.btnDismiss.Size = new System.Drawing.Size(55, 23);
            this.btnDismiss.TabIndex = 31;
            this.btnDismiss.Text = "Dismiss";
            this.btnDismiss.Click += new System.EventHandler(this.btnDismiss_Click);
            // 
            // txtSubject
            // 
            this.txtSubject.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "Subject", true));
            this.txtSubject.Location = new System.Drawing.Point(67, 6);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Properties.MaxLength = 50;
            this.txtSubject.Size = new System.Drawing.Size(320, 20);
            this.txtSubject.TabIndex = 33;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(40, 13);
            this.labelControl1.TabIndex = 34;
            this.labelControl1.Text = "Subject:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 59);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 13);
            this.labelControl3.TabIndex = 35;
            this.labelControl3.Text = "Due In:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(324, 346);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 23);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "Cancel";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 36);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(49, 13);
            this.labelControl5.TabIndex = 38;
            this.labelControl5.Text = "Category:";
            // 
            // lueCategory
            // 
            this.lueCategory.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "CategoryID", true));
            this.lueCategory.Location = new System.Drawing.Point(67, 33);
            this.lueCategory.Name = "lueCategory";
            this.lueCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueCategory.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CategoryName", "Choose Category", 100, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.lueCategory.Properties.DataSource = this.bsCategories;
            this.lueCategory.Properties.DisplayMember = "CategoryName";
            this.lueCategory.Properties.ValueMember = "CategoryID";
            this.lueCategory.Size = new System.Drawing.Size(213, 20);
            this.lueCategory.TabIndex = 37;
            // 
            // bsCategories
            // 
            this.bsCategories.DataSource = typeof(SageCSSDK.Kernal.DataLayer.NotifierFunc.Category);
            // 
            // timeEdit1
            // 
            this.timeEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "DueDate", true));
            this.timeEdit1.EditValue = new System.DateTime(2009, 8, 31, 0, 0, 0, 0);
            this.timeEdit1.Location = new System.Drawing.Point(70, 1);
            this.timeEdit1.Name = "timeEdit1";
            this.timeEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEdit1.Size = new System.Drawing.Size(100, 20);
            this.timeEdit1.TabIndex = 40;
            // 
            // lblRunsIn
            // 
            this.lblRunsIn.Location = new System.Drawing.Point(67, 59);
            this.lblRunsIn.Name = "lblRunsIn";
            this.lblRunsIn.Size = new System.Drawing.Size(34, 13);
            this.lblRunsIn.TabIndex = 42;
            this.lblRunsIn.Text = "RunsIn";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(10, 152);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(59, 13);
            this.labelControl4.TabIndex = 43;
            this.labelControl4.Text = "Occurrence:";
            // 
            // lueOccurrence
            // 
            this.lueOccurrence.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "Occurrence", true));
            this.lueOccurrence.Location = new System.Drawing.Point(81, 150);
            this.lueOccurrence.Name = "lueOccurrence";
            this.lueOccurrence.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueOccurrence.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Choose Occurrence", 100, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.lueOccurrence.Properties.DataSource = this.bsOccurence;
            this.lueOccurrence.Properties.DisplayMember = "Name";
            this.lueOccurrence.Properties.PopupFormMinSize = new System.Drawing.Size(120, 0);
            this.lueOccurrence.Properties.ValueMember = "Value";
            this.lueOccurrence.Size = new System.Drawing.Size(137, 20);
            this.lueOccurrence.TabIndex = 44;
            this.lueOccurrence.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lueOccurrence_EditValueChanging);
            // 
            // bsOccurence
            // 
            this.bsOccurence.DataSource = typeof(SageCSSDK.Kernal.NotifierFunc.Reminders.EnumClass);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(0, 2);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(63, 13);
            this.labelControl9.TabIndex = 45;
            this.labelControl9.Text = "Time Of Day:";
            // 
            // pnlOccurrence
            // 
            this.pnlOccurrence.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlOccurrence.Controls.Add(this.deOccurrEnd);
            this.pnlOccurrence.Controls.Add(this.labelControl11);
            this.pnlOccurrence.Controls.Add(this.deOccurrStart);
            this.pnlOccurrence.Controls.Add(this.labelControl10);
            this.pnlOccurrence.Location = new System.Drawing.Point(10, 202);
            this.pnlOccurrence.Name = "pnlOccurrence";
            this.pnlOccurrence.Size = new System.Drawing.Size(223, 47);
            this.pnlOccurrence.TabIndex = 47;
            this.pnlOccurrence.Visible = false;
            // 
            // deOccurrEnd
            // 
            this.deOccurrEnd.EditValue = null;
            this.deOccurrEnd.Location = new System.Drawing.Point(71, 27);
            this.deOccurrEnd.Name = "deOccurrEnd";
            this.deOccurrEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deOccurrEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deOccurrEnd.Size = new System.Drawing.Size(137, 20);
            this.deOccurrEnd.TabIndex = 42;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(0, 30);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(48, 13);
            this.labelControl11.TabIndex = 43;
            this.labelControl11.Text = "End Date:";
            // 
            // deOccurrStart
            // 
            this.deOccurrStart.EditValue = null;
            this.deOccurrStart.Location = new System.Drawing.Point(70, 0);
            this.deOccurrStart.Name = "deOccurrStart";
            this.deOccurrStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deOccurrStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deOccurrStart.Size = new System.Drawing.Size(137, 20);
            this.deOccurrStart.TabIndex = 39;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(0, 3);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(54, 13);
            this.labelControl10.TabIndex = 41;
            this.labelControl10.Text = "Start Date:";
            // 
            // pnlReminder
            // 
            this.pnlReminder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlReminder.Controls.Add(this.timeEdit1);
            this.pnlReminder.Controls.Add(this.lueStatus);
            this.pnlReminder.Controls.Add(this.labelControl7);
            this.pnlReminder.Controls.Add(this.labelControl9);
            this.pnlReminder.Controls.Add(this.luePriority);
            this.pnlReminder.Controls.Add(this.labelControl8);
            this.pnlReminder.Controls.Add(this.seComplete);
            this.pnlReminder.Controls.Add(this.labelControl2);
            this.pnlReminder.Location = new System.Drawing.Point(10, 255);
            this.pnlReminder.Name = "pnlReminder";
            this.pnlReminder.Size = new System.Drawing.Size(358, 54);
            this.pnlReminder.TabIndex = 48;
            // 
            // dateEdit1
            // 
            this.dateEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "DueDate", true));
            this.dateEdit1.EditValue = null;
            this.dateEdit1.Location = new System.Drawing.Point(71, 0);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit1.Size = new System.Drawing.Size(137, 20);
            this.dateEdit1.TabIndex = 49;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(0, 3);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(49, 13);
            this.labelControl6.TabIndex = 50;
            this.labelControl6.Text = "Due Date:";
            // 
            // pnlDueDate
            // 
            this.pnlDueDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlDueDate.Controls.Add(this.labelControl6);
            this.pnlDueDate.Controls.Add(this.dateEdit1);
            this.pnlDueDate.Location = new System.Drawing.Point(10, 176);
            this.pnlDueDate.Name = "pnlDueDate";
            this.pnlDueDate.Size = new System.Drawing.Size(223, 20);
            this.pnlDueDate.TabIndex = 51;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(10, 346);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(55, 23);
            this.btnSave.TabIndex = 52;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // hleWebLink
            // 
            this.hleWebLink.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsReminder, "Link", true));
            this.hleWebLink.Location = new System.Drawing.Point(51, 319);
            this.hleWebLink.Name = "hleWebLink";
            this.hleWebLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hleWebLink.Properties.Appearance.Options.UseBackColor = true;
            this.hleWebLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hleWebLink.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Edit", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Notifier.AllResources.edit_16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.SerializableAppearanceObject)(new DevExpress.Utils.SerializableAppearanceObject())), "Edit", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "Save", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.SerializableAppearanceObject)(new DevExpress.Utils.SerializableAppearanceObject())), "Save", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "Cancel", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.SerializableAppearanceObject)(new DevExpress.Utils.SerializableAppearanceObject())), "Cancel", null, null, true)});
            this.hleWebLink.Properties.StartLinkOnClickingEmptySpace = false;
            this.hleWebLink.Size = new System.Drawing.Size(317, 20);
            this.hleWebLink.TabIndex = 56;
            this.hleWebLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hleWebLink_OpenLink);
            this.hleWebLink.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.hleWebLink_ButtonClick);
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(10, 322);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(22, 13);
            this.labelControl12.TabIndex = 57;
            this.labelControl12.Text = "Link:";
            // 
            // frmReminderPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(396, 381);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.hleWebLink);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.pnlOccurrence);
            this.Controls.Add(this.pnlDueDate);
            this.Controls.Add(this.pnlReminder);
            this.Controls.Add(this.lueOccurrence);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.lblRunsIn);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.lueCategory);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.btnDismiss);
            this.Controls.Add(this.btnSnooze);
            this.Controls.Add(this.lueSnooze);
            this.Controls.Add(this.meDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReminderPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reminder Action";
            this.Load += new System.EventHandler(this.frmReminderPopup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.meDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsReminder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seComplete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSnooze.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSnooze)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueOccurrence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOccurence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOccurrence)).EndInit();
            this.pnlOccurrence.ResumeLayout(false);
            this.pnlOccurrence.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrStart.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlReminder)).EndInit();
            this.pnlReminder.ResumeLayout(false);
            this.pnlReminder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDueDate)).EndInit();
            this.pnlDueDate.ResumeLayout(false);
            this.pnlDueDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hleWebLink.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.MemoEdit meDescription;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LookUpEdit lueStatus;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LookUpEdit luePriority;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit seComplete;
        private DevExpress.XtraEditors.LookUpEdit lueSnooze;
        private DevExpress.XtraEditors.SimpleButton btnSnooze;
        private DevExpress.XtraEditors.SimpleButton btnDismiss;
        private DevExpress.XtraEditors.TextEdit txtSubject;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        internal System.Windows.Forms.BindingSource bsReminder;
        internal System.Windows.Forms.BindingSource bsCategories;
        internal System.Windows.Forms.BindingSource bsSnooze;
        internal System.Windows.Forms.BindingSource bsPriority;
        internal System.Windows.Forms.BindingSource bsStatus;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LookUpEdit lueCategory;
        private DevExpress.XtraEditors.TimeEdit timeEdit1;
        private DevExpress.XtraEditors.LabelControl lblRunsIn;
        internal System.Windows.Forms.BindingSource bsOccurence;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LookUpEdit lueOccurrence;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.PanelControl pnlOccurrence;
        private DevExpress.XtraEditors.DateEdit deOccurrEnd;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.DateEdit deOccurrStart;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.PanelControl pnlReminder;
        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.PanelControl pnlDueDate;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.HyperLinkEdit hleWebLink;
        private DevExpress.XtraEditors.LabelControl labelControl12;

    }
}
