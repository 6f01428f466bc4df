using PayrollSys.Front_End;

namespace Notifier
{
    partial class frmReminderAdd
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnAddCategory = new System.Windows.Forms.Button();
            this.cboCategory = new System.Windows.Forms.ComboBox();
            this.bsCategories = new System.Windows.Forms.BindingSource(this.components);
            this.cboSnooze = new System.Windows.Forms.ComboBox();
            this.bsSnooze = new System.Windows.Forms.BindingSource(this.components);
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnEditCategory = new System.Windows.Forms.Button();
            this.teDueDate = new DevExpress.XtraEditors.TimeEdit();
            this.txtRun = new System.Windows.Forms.TextBox();
            this.seComplete = new DevExpress.XtraEditors.SpinEdit();
            this.luePriority = new DevExpress.XtraEditors.LookUpEdit();
            this.bsPriority = new System.Windows.Forms.BindingSource(this.components);
            this.lueStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.bsStatus = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.bsOccurrence = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.deOccurrStart = new DevExpress.XtraEditors.DateEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.deOccurrEnd = new DevExpress.XtraEditors.DateEdit();
            this.pnlOccurrence = new System.Windows.Forms.Panel();
            this.pnlReminder = new System.Windows.Forms.Panel();
            this.lblDueDate = new DevExpress.XtraEditors.LabelControl();
            this.deDueDate = new DevExpress.XtraEditors.DateEdit();
            this.lueOccurrence = new DevExpress.XtraEditors.LookUpEdit();
            this.pnlDueDate = new System.Windows.Forms.Panel();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.hleWebLink = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSnooze)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDueDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seComplete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOccurrence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrStart.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrEnd.Properties)).BeginInit();
            this.pnlOccurrence.SuspendLayout();
            this.pnlReminder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deDueDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDueDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueOccurrence.Properties)).BeginInit();
            this.pnlDueDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hleWebLink.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(12, 400);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(145, 23);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAddCategory
            // 
            this.btnAddCategory.Location = new System.Drawing.Point(380, 16);
            this.btnAddCategory.Name = "btnAddCategory";
            this.btnAddCategory.Size = new System.Drawing.Size(56, 23);
            this.btnAddCategory.TabIndex = 3;
            this.btnAddCategory.Text = "Add";
            this.btnAddCategory.UseVisualStyleBackColor = true;
            this.btnAddCategory.Click += new System.EventHandler(this.btnAddCategory_Click);
            // 
            // cboCategory
            // 
            this.cboCategory.DataSource = this.bsCategories;
            this.cboCategory.DisplayMember = "CategoryName";
            this.cboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCategory.FormattingEnabled = true;
            this.cboCategory.Location = new System.Drawing.Point(140, 18);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new System.Drawing.Size(168, 21);
            this.cboCategory.TabIndex = 1;
            this.cboCategory.ValueMember = "CategoryID";
            this.cboCategory.SelectedValueChanged += new System.EventHandler(this.cboCategory_SelectedValueChanged);
            // 
            // bsCategories
            // 
            this.bsCategories.DataSource = typeof(SageCSSDK.Kernal.DataLayer.NotifierFunc.Category);
            // 
            // cboSnooze
            // 
            this.cboSnooze.DataSource = this.bsSnooze;
            this.cboSnooze.DisplayMember = "Description";
            this.cboSnooze.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSnooze.FormattingEnabled = true;
            this.cboSnooze.Location = new System.Drawing.Point(128, 0);
            this.cboSnooze.Name = "cboSnooze";
            this.cboSnooze.Size = new System.Drawing.Size(168, 21);
            this.cboSnooze.TabIndex = 13;
            this.cboSnooze.ValueMember = "SnoozeID";
            // 
            // bsSnooze
            // 
            this.bsSnooze.DataSource = typeof(SageCSSDK.Kernal.DataLayer.NotifierFunc.Snooze);
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(140, 98);
            this.txtSubject.MaxLength = 50;
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(365, 21);
            this.txtSubject.TabIndex = 5;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(140, 124);
            this.txtDescription.MaxLength = 1000;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(365, 71);
            this.txtDescription.TabIndex = 6;
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(163, 398);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(109, 23);
            this.btnRun.TabIndex = 19;
            this.btnRun.Text = "Start Notifier";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Visible = false;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnEditCategory
            // 
            this.btnEditCategory.Location = new System.Drawing.Point(314, 16);
            this.btnEditCategory.Name = "btnEditCategory";
            this.btnEditCategory.Size = new System.Drawing.Size(60, 23);
            this.btnEditCategory.TabIndex = 2;
            this.btnEditCategory.Text = "Edit";
            this.btnEditCategory.UseVisualStyleBackColor = true;
            this.btnEditCategory.Click += new System.EventHandler(this.btnEditCategory_Click);
            // 
            // teDueDate
            // 
            this.teDueDate.EditValue = new System.DateTime(2009, 8, 31, 0, 0, 0, 0);
            this.teDueDate.Location = new System.Drawing.Point(129, 28);
            this.teDueDate.Name = "teDueDate";
            this.teDueDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.teDueDate.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.teDueDate.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.teDueDate.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.teDueDate.Size = new System.Drawing.Size(85, 20);
            this.teDueDate.TabIndex = 14;
            // 
            // txtRun
            // 
            this.txtRun.Location = new System.Drawing.Point(192, 398);
            this.txtRun.Name = "txtRun";
            this.txtRun.ReadOnly = true;
            this.txtRun.Size = new System.Drawing.Size(86, 21);
            this.txtRun.TabIndex = 47;
            this.txtRun.Visible = false;
            // 
            // seComplete
            // 
            this.seComplete.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seComplete.Location = new System.Drawing.Point(357, 57);
            this.seComplete.Name = "seComplete";
            this.seComplete.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seComplete.Properties.DisplayFormat.FormatString = "{0} %";
            this.seComplete.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seComplete.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.seComplete.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.seComplete.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.seComplete.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.seComplete.Properties.NullText = "0%";
            this.seComplete.Size = new System.Drawing.Size(61, 20);
            this.seComplete.TabIndex = 16;
            this.seComplete.Visible = false;
            // 
            // luePriority
            // 
            this.luePriority.Location = new System.Drawing.Point(129, 57);
            this.luePriority.Name = "luePriority";
            this.luePriority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luePriority.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Choose Priority", 100, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.luePriority.Properties.DataSource = this.bsPriority;
            this.luePriority.Properties.DisplayMember = "Name";
            this.luePriority.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.luePriority.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.luePriority.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.luePriority.Properties.NullText = "Select";
            this.luePriority.Properties.ValueMember = "Value";
            this.luePriority.Size = new System.Drawing.Size(137, 20);
            this.luePriority.TabIndex = 15;
            this.luePriority.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.luePriority_EditValueChanging);
            // 
            // bsPriority
            // 
            this.bsPriority.DataSource = typeof(SageCSSDK.Kernal.NotifierFunc.Reminders.Priority);
            // 
            // lueStatus
            // 
            this.lueStatus.Location = new System.Drawing.Point(129, 85);
            this.lueStatus.Name = "lueStatus";
            this.lueStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueStatus.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Choose Status", 100, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.lueStatus.Properties.DataSource = this.bsStatus;
            this.lueStatus.Properties.DisplayMember = "Name";
            this.lueStatus.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.lueStatus.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lueStatus.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.lueStatus.Properties.NullText = "Select";
            this.lueStatus.Properties.ValueMember = "Value";
            this.lueStatus.Size = new System.Drawing.Size(137, 20);
            this.lueStatus.TabIndex = 17;
            this.lueStatus.Visible = false;
            this.lueStatus.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lueStatus_EditValueChanging);
            // 
            // bsStatus
            // 
            this.bsStatus.DataSource = typeof(SageCSSDK.Kernal.NotifierFunc.Reminders.Status);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(292, 60);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(49, 13);
            this.labelControl2.TabIndex = 57;
            this.labelControl2.Text = "Complete:";
            this.labelControl2.Visible = false;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(0, 60);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(38, 13);
            this.labelControl8.TabIndex = 56;
            this.labelControl8.Text = "Priority:";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(0, 90);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(35, 13);
            this.labelControl7.TabIndex = 55;
            this.labelControl7.Text = "Status:";
            this.labelControl7.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(0, 35);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 13);
            this.labelControl1.TabIndex = 58;
            this.labelControl1.Text = "Remind Me At:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(15, 127);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(57, 13);
            this.labelControl3.TabIndex = 59;
            this.labelControl3.Text = "Description:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(15, 101);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(40, 13);
            this.labelControl4.TabIndex = 60;
            this.labelControl4.Text = "Subject:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(0, 3);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(71, 13);
            this.labelControl5.TabIndex = 61;
            this.labelControl5.Text = "Select Snooze:";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(15, 21);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(97, 13);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "Reminder Category:";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(15, 78);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(103, 13);
            this.labelControl11.TabIndex = 65;
            this.labelControl11.Text = "Reminder Occurence:";
            // 
            // bsOccurrence
            // 
            this.bsOccurrence.DataSource = typeof(SageCSSDK.Kernal.NotifierFunc.Reminders.EnumClass);
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(0, 3);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(54, 13);
            this.labelControl12.TabIndex = 67;
            this.labelControl12.Text = "Start Date:";
            // 
            // deOccurrStart
            // 
            this.deOccurrStart.EditValue = null;
            this.deOccurrStart.Location = new System.Drawing.Point(128, 0);
            this.deOccurrStart.Name = "deOccurrStart";
            this.deOccurrStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deOccurrStart.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.deOccurrStart.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.deOccurrStart.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.deOccurrStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deOccurrStart.Size = new System.Drawing.Size(137, 20);
            this.deOccurrStart.TabIndex = 10;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(291, 3);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(48, 13);
            this.labelControl13.TabIndex = 69;
            this.labelControl13.Text = "End Date:";
            // 
            // deOccurrEnd
            // 
            this.deOccurrEnd.EditValue = null;
            this.deOccurrEnd.Location = new System.Drawing.Point(353, 0);
            this.deOccurrEnd.Name = "deOccurrEnd";
            this.deOccurrEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deOccurrEnd.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.deOccurrEnd.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.deOccurrEnd.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.deOccurrEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deOccurrEnd.Size = new System.Drawing.Size(137, 20);
            this.deOccurrEnd.TabIndex = 11;
            // 
            // pnlOccurrence
            // 
            this.pnlOccurrence.Controls.Add(this.labelControl12);
            this.pnlOccurrence.Controls.Add(this.deOccurrStart);
            this.pnlOccurrence.Controls.Add(this.labelControl13);
            this.pnlOccurrence.Controls.Add(this.deOccurrEnd);
            this.pnlOccurrence.Location = new System.Drawing.Point(12, 231);
            this.pnlOccurrence.Name = "pnlOccurrence";
            this.pnlOccurrence.Size = new System.Drawing.Size(493, 20);
            this.pnlOccurrence.TabIndex = 9;
            // 
            // pnlReminder
            // 
            this.pnlReminder.Controls.Add(this.labelControl5);
            this.pnlReminder.Controls.Add(this.cboSnooze);
            this.pnlReminder.Controls.Add(this.teDueDate);
            this.pnlReminder.Controls.Add(this.lueStatus);
            this.pnlReminder.Controls.Add(this.luePriority);
            this.pnlReminder.Controls.Add(this.seComplete);
            this.pnlReminder.Controls.Add(this.labelControl7);
            this.pnlReminder.Controls.Add(this.labelControl8);
            this.pnlReminder.Controls.Add(this.labelControl2);
            this.pnlReminder.Controls.Add(this.labelControl1);
            this.pnlReminder.Location = new System.Drawing.Point(12, 259);
            this.pnlReminder.Name = "pnlReminder";
            this.pnlReminder.Size = new System.Drawing.Size(493, 106);
            this.pnlReminder.TabIndex = 12;
            // 
            // lblDueDate
            // 
            this.lblDueDate.Location = new System.Drawing.Point(0, 3);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Size = new System.Drawing.Size(73, 13);
            this.lblDueDate.TabIndex = 74;
            this.lblDueDate.Text = "Remind Me On:";
            // 
            // deDueDate
            // 
            this.deDueDate.EditValue = null;
            this.deDueDate.Location = new System.Drawing.Point(128, 0);
            this.deDueDate.Name = "deDueDate";
            this.deDueDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDueDate.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.deDueDate.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.deDueDate.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.deDueDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deDueDate.Size = new System.Drawing.Size(137, 20);
            this.deDueDate.TabIndex = 8;
            // 
            // lueOccurrence
            // 
            this.lueOccurrence.Location = new System.Drawing.Point(140, 71);
            this.lueOccurrence.Name = "lueOccurrence";
            this.lueOccurrence.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueOccurrence.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Choose Occurrence", 100, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.lueOccurrence.Properties.DataSource = this.bsOccurrence;
            this.lueOccurrence.Properties.DisplayMember = "Name";
            this.lueOccurrence.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lueOccurrence.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.lueOccurrence.Properties.NullText = "Once";
            this.lueOccurrence.Properties.ValueMember = "Value";
            this.lueOccurrence.Size = new System.Drawing.Size(137, 20);
            this.lueOccurrence.TabIndex = 4;
            this.lueOccurrence.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lueOccurrence_EditValueChanging);
            // 
            // pnlDueDate
            // 
            this.pnlDueDate.Controls.Add(this.deDueDate);
            this.pnlDueDate.Controls.Add(this.lblDueDate);
            this.pnlDueDate.Location = new System.Drawing.Point(12, 202);
            this.pnlDueDate.Name = "pnlDueDate";
            this.pnlDueDate.Size = new System.Drawing.Size(493, 20);
            this.pnlDueDate.TabIndex = 7;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(284, 400);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(66, 23);
            this.btnTest.TabIndex = 77;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(360, 400);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(145, 23);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(16, 375);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(22, 13);
            this.labelControl6.TabIndex = 79;
            this.labelControl6.Text = "Link:";
            // 
            // hleWebLink
            // 
            this.hleWebLink.Location = new System.Drawing.Point(57, 372);
            this.hleWebLink.Name = "hleWebLink";
            this.hleWebLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hleWebLink.Properties.Appearance.Options.UseBackColor = true;
            this.hleWebLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hleWebLink.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Edit", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, AllResources.edit_16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Edit", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.OK, "Save", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Save", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "Cancel", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "Cancel", null, null, true)});
            this.hleWebLink.Properties.StartLinkOnClickingEmptySpace = false;
            this.hleWebLink.Size = new System.Drawing.Size(317, 20);
            this.hleWebLink.TabIndex = 78;
            this.hleWebLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hleWebLink_OpenLink);
            this.hleWebLink.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.hleWebLink_ButtonClick);
            // 
            // frmReminderAdd
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(517, 429);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.hleWebLink);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.pnlOccurrence);
            this.Controls.Add(this.pnlDueDate);
            this.Controls.Add(this.lueOccurrence);
            this.Controls.Add(this.pnlReminder);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtRun);
            this.Controls.Add(this.btnEditCategory);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.cboCategory);
            this.Controls.Add(this.btnAddCategory);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmReminderAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add New Reminder";
            this.Load += new System.EventHandler(this.frmReminderAdd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bsCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSnooze)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDueDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seComplete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOccurrence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrStart.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOccurrEnd.Properties)).EndInit();
            this.pnlOccurrence.ResumeLayout(false);
            this.pnlOccurrence.PerformLayout();
            this.pnlReminder.ResumeLayout(false);
            this.pnlReminder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deDueDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDueDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueOccurrence.Properties)).EndInit();
            this.pnlDueDate.ResumeLayout(false);
            this.pnlDueDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hleWebLink.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnAddCategory;
        private System.Windows.Forms.ComboBox cboCategory;
        internal System.Windows.Forms.BindingSource bsCategories;
        internal System.Windows.Forms.BindingSource bsSnooze;
        private System.Windows.Forms.ComboBox cboSnooze;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnEditCategory;
        private DevExpress.XtraEditors.TimeEdit teDueDate;
        private System.Windows.Forms.TextBox txtRun;
        private DevExpress.XtraEditors.SpinEdit seComplete;
        private DevExpress.XtraEditors.LookUpEdit luePriority;
        private DevExpress.XtraEditors.LookUpEdit lueStatus;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        internal System.Windows.Forms.BindingSource bsPriority;
        internal System.Windows.Forms.BindingSource bsStatus;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.DateEdit deOccurrStart;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.DateEdit deOccurrEnd;
        private System.Windows.Forms.Panel pnlOccurrence;
        private System.Windows.Forms.Panel pnlReminder;
        internal System.Windows.Forms.BindingSource bsOccurrence;
        private DevExpress.XtraEditors.LabelControl lblDueDate;
        private DevExpress.XtraEditors.DateEdit deDueDate;
        private DevExpress.XtraEditors.LookUpEdit lueOccurrence;
        private System.Windows.Forms.Panel pnlDueDate;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.HyperLinkEdit hleWebLink;
    }
}
