/*
 * Options dialog for the notifier, backed by the shared SettingsConf.CurrentSettings object. On
 * Load it copies those settings into the controls, and on OK SaveSettings writes them back, calls
 * Settings.UpdateSettings and raises SettingsChanged. The run-at-startup checkbox takes effect as
 * soon as it changes, through the Notifier instance, so Cancel does not undo it. Optional panels
 * are stacked vertically. Showing or hiding one moves every visible panel below it and resizes the
 * form by that panel's height. The Test button posts a string to Globals.ServerUrl and reports
 * success only if the reply echoes it back.
 */
using SageCSSDK;
using SageCSSDK.Kernal;
using SageCSSDK.Kernal.DataLayer.NotifierFunc; using SageCSSDK.Kernal.NotifierFunc;
using System; using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;

using static SageCSSDK.Kernal.NotifierFunc.Notifier;

namespace Notifier
{
    public class frmOptions : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TimeEdit teFeeds;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.CheckEdit chkFeeds;
        private DevExpress.XtraEditors.SpinEdit seReminders;
        private DevExpress.XtraEditors.PanelControl pnlRemindersRepeat;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.CheckEdit chkRun;
        private DevExpress.XtraEditors.CheckEdit chkCommunication;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnTest;
        private DevExpress.XtraEditors.LabelControl lblConnect;
        private DevExpress.XtraEditors.PanelControl pnlFeedsCheck;
        private DevExpress.XtraEditors.PanelControl pnlTest;
        private DevExpress.XtraEditors.PanelControl pnlComm;
        private DevExpress.XtraEditors.PanelControl pnlReminders;
        private DevExpress.XtraEditors.CheckEdit chkReminders;
        private DevExpress.XtraEditors.PanelControl pnltop;
        private DevExpress.XtraEditors.SimpleButton btnProxy;

        /// <summary>
        /// Used by Load to read whether startup registration exists and by chkRun_CheckedChanged to
        /// add or remove it.
        /// </summary>
        SageCSSDK.Kernal.NotifierFunc.Notifier notifier = new SageCSSDK.Kernal.NotifierFunc.Notifier();

        /// <summary>
        /// Raised at the end of SaveSettings with CurrentSettings; it is skipped when nothing is
        /// subscribed.
        /// </summary>
        internal event SettingsConf.SettingsChangedDel SettingsChanged;

        #region Constructors

        /// <summary>
        /// Constructor for form in notifier
        /// </summary>
        public frmOptions()
        {
            InitializeComponent();
            this.Text = string.Format("Nimbus {0} Options", LibUtility.CurrentLibVersion);
        }

        #endregion Constructors

        #region Form Events

        /// <summary>
        /// Form Load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmOptions_Load(object sender, EventArgs e)
        {
            // This is the same object SaveSettings later mutates, so the controls show whatever
            // another part of the program last stored there.
            SettingsDefinition settings = SettingsConf.CurrentSettings;

            //Feeds
            chkFeeds.Checked = settings.EnableFeedsUpdate;
            int interval = settings.PollFeedsInterval;
            DateTime dt = DateTime.Now;
            // Converts the interval in minutes into a time of day. With 90 minutes at 14:37,
            // AddHours(-14 + 1) gives 01:37 and AddMinutes(-37 + 30) gives 01:30, which
            // SaveSettings turns back into 1*60+30 = 90. The round trip only holds below 1440
            // minutes, because the hour wraps.
            dt = dt.AddHours((dt.Hour) * -1 + (interval / 60));
            dt = dt.AddMinutes((dt.Minute) * -1 + (interval % 60));
            this.teFeeds.EditValue = dt;

            //Reminders
            chkReminders.Checked = settings.EnableReminders;
            seReminders.Value = settings.PollRemindersInterval;

            //comm
            chkCommunication.Checked = settings.EnableApplicationsComm;

            //run at startup
            chkRun.Checked = notifier.IsStartUpShellRegistered(AutoRunFor.CurrentUser);

            // Hiding the communication panel happens before the checkbox handlers below run. Those
            // handlers skip pnlComm once it is invisible, so it is never moved twice.
            if (settings.EnableApplications == false)
            {
                pnlComm.Visible = false;
                int offSet = pnlComm.Height;
                this.Height -= offSet;
                pnlTest.Top = pnlTest.Top - offSet;
                pnlButtons.Top = pnlButtons.Top - offSet;
            }

            // These calls bring panel visibility in line with the loaded checkbox states. Each
            // handler returns early when visibility already matches, so an unchanged state leaves
            // the designer layout untouched.
            chkFeeds_CheckedChanged(this, new EventArgs());
            chkReminders_CheckedChanged(this, new EventArgs());

        }

        /// <summary>
        /// Cancel button in the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // With an owner, setting DialogResult ends the dialog. Without one, the form is closed
            // directly.
            if (this.Owner != null)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Ok button in the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveSettings();

            if (this.Owner != null)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Save the options of the options form to the setting store
        /// </summary>
        private void SaveSettings()
        {
            SettingsConf.CurrentSettings.EnableApplicationsComm = chkCommunication.Checked;

            //Feeds
            SettingsConf.CurrentSettings.EnableFeedsUpdate = chkFeeds.Checked;
            // Inverse of the Load conversion: a time of 01:30 is stored as 90 minutes.
            SettingsConf.CurrentSettings.PollFeedsInterval = this.teFeeds.Time.Hour * 60 + this.teFeeds.Time.Minute;

            //Reminders
            SettingsConf.CurrentSettings.EnableReminders = chkReminders.Checked;
            // The designer limits the spin editor to 5 through 60 in steps of 5, so the cast never
            // truncates a fraction.
            SettingsConf.CurrentSettings.PollRemindersInterval = (int)this.seReminders.Value;
            // The settings are handed to UpdateSettings before SettingsChanged fires, so
            // subscribers are notified after the update call.
            SageCSSDK.Kernal.NotifierFunc.Settings.UpdateSettings(SettingsConf.CurrentSettings);

            if (SettingsChanged != null)
            {
                SettingsChanged(SettingsConf.CurrentSettings);
            }
        }

        /// <summary>
        /// Startup registration changes immediately on each toggle, not when OK is pressed.
        /// </summary>
        private void chkRun_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRun.Checked)
            {
                notifier.RegisterForStartUp(AutoRunFor.CurrentUser);
            }
            else
            {
                notifier.UnRegisterFromStartUp();
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                lblConnect.ForeColor = Color.Black;
                // The form is disabled and DoEvents lets the label repaint before the synchronous
                // upload blocks the UI thread. The finally block always re-enables the form.
                this.Enabled = false;
                lblConnect.Text = "Testing connection...";
                Application.DoEvents();
                string sTest = "dsdasd3321()()6@#$";
                // A reply that does not contain the sent text counts as a failed read, not a
                // failed connection.
                if (this.TestPost(sTest, Globals.ServerUrl).Contains(sTest))
                {
                    lblConnect.Text = "Connection successful!";
                }
                else
                {
                    lblConnect.ForeColor = Color.Red;
                    lblConnect.Text = "Error reading response from server";
                }
            }
            catch (Exception ex)
            {
                lblConnect.ForeColor = Color.Red;
                lblConnect.Text = "Unable to connect...Please check your internet connection";
                XtraMessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK,
                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Sends TestData as a UTF-8 POST body with a reqtype header of testpost, and returns the
        /// whole response decoded as UTF-8. The web client is disposed when the method returns or
        /// throws.
        /// </summary>
        public string TestPost(string TestData, string Server_Path)
        {
            using (WebClient webClient = Communication.CreateNewWebClient())
            {
                webClient.Headers.Add("reqtype", "testpost");
                byte[] postData = Encoding.UTF8.GetBytes(TestData);
                byte[] responseBytes = webClient.UploadData(Server_Path, "POST", postData);
                string result = Encoding.UTF8.GetString(responseBytes);
                return result;
            }
        }

        /// <summary>
        /// The offset is plus or minus the feeds panel height (30 in the designer). For example,
        /// hiding it moves pnlReminders from 82 up to 52 and shrinks the form by 30.
        /// </summary>
        private void chkFeeds_CheckedChanged(object sender, EventArgs e)
        {
            int offset = 0;
            if (chkFeeds.Checked)
            {
                // The early return makes repeated calls harmless. This matters because Load calls
                // this handler directly, whether or not the state changed.
                if (pnlFeedsCheck.Visible)
                {
                    return;
                }
                pnlFeedsCheck.Visible = true;
                offset = pnlFeedsCheck.Height;
            }
            else
            {
                if (!pnlFeedsCheck.Visible)
                {
                    return;
                }
                pnlFeedsCheck.Visible = false;
                offset = (pnlFeedsCheck.Height) * -1;
            }
            this.Height += offset;
            pnlReminders.Top = pnlReminders.Top + offset;
            pnlRemindersRepeat.Top = pnlRemindersRepeat.Top + offset;
            // A communication panel hidden in Load is left where it is.
            if (pnlComm.Visible)
            {
                pnlComm.Top = pnlComm.Top + offset;
            }
            pnlTest.Top = pnlTest.Top + offset;
            pnlButtons.Top = pnlButtons.Top + offset;
        }

        /// <summary>
        /// Same scheme as chkFeeds_CheckedChanged, but only the panels below pnlRemindersRepeat
        /// move. pnlReminders sits above it and stays put.
        /// </summary>
        private void chkReminders_CheckedChanged(object sender, EventArgs e)
        {
            int offset = 0;
            if (chkReminders.Checked)
            {
                if (pnlRemindersRepeat.Visible)
                {
                    return;
                }
                pnlRemindersRepeat.Visible = true;
                offset = pnlRemindersRepeat.Height;
            }
            else
            {
                if (!pnlRemindersRepeat.Visible)
                {
                    return;
                }
                pnlRemindersRepeat.Visible = false;
                offset = (pnlRemindersRepeat.Height) * -1;
            }
            this.Height += offset;
            if (pnlComm.Visible)
            {
                pnlComm.Top = pnlComm.Top + offset;
            }
            pnlTest.Top = pnlTest.Top + offset;
            pnlButtons.Top = pnlButtons.Top + offset;
        }

        #endregion Form Events

        private void frmOptions_Shown(object sender, EventArgs e)
        {
            // Starting focus on Cancel means Enter or Space pressed right after opening activates
            // Cancel rather than a checkbox.
            btnCancel.Focus();
        }

        private void frmOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any close other than through OK leaves DialogResult as Cancel by the time
            // FormClosed runs.
            if (this.DialogResult != DialogResult.OK)
                this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Opens proxy settings modally, owned by this form. The using block disposes the dialog
        /// once ShowDialog returns.
        /// </summary>
        private void btnProxy_Click(object sender, EventArgs e)
        {
            using (frmProxy frm = new frmProxy())
            {
                frm.ShowDialog(this);
            }
        }

        private SimpleButton btnAbout;

        /// <summary>
        /// Shows the About dialog modally and disposes it after it closes.
        /// </summary>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            using (frmAbout frm = new frmAbout())
            {
                frm.ShowDialog(this);
            }
        }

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
        /// The layout stacks panels at fixed tops: pnltop 3, pnlFeedsCheck 52, pnlReminders 82,
        /// pnlRemindersRepeat 107, pnlComm 137, pnlTest 166 and pnlButtons 285. The show/hide
        /// handlers rely on this order when shifting panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.teFeeds = new DevExpress.XtraEditors.TimeEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkFeeds = new DevExpress.XtraEditors.CheckEdit();
            this.seReminders = new DevExpress.XtraEditors.SpinEdit();
            this.pnlRemindersRepeat = new DevExpress.XtraEditors.PanelControl();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.chkRun = new DevExpress.XtraEditors.CheckEdit();
            this.chkCommunication = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            this.lblConnect = new DevExpress.XtraEditors.LabelControl();
            this.pnlFeedsCheck = new DevExpress.XtraEditors.PanelControl();
            this.pnlTest = new DevExpress.XtraEditors.PanelControl();
            this.btnProxy = new DevExpress.XtraEditors.SimpleButton();
            this.pnlComm = new DevExpress.XtraEditors.PanelControl();
            this.pnlReminders = new DevExpress.XtraEditors.PanelControl();
            this.chkReminders = new DevExpress.XtraEditors.CheckEdit();
            this.pnltop = new DevExpress.XtraEditors.PanelControl();
            this.btnAbout = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.teFeeds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFeeds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seReminders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRemindersRepeat)).BeginInit();
            this.pnlRemindersRepeat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCommunication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFeedsCheck)).BeginInit();
            this.pnlFeedsCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTest)).BeginInit();
            this.pnlTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlComm)).BeginInit();
            this.pnlComm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlReminders)).BeginInit();
            this.pnlReminders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkReminders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop)).BeginInit();
            this.pnltop.SuspendLayout();
            this.SuspendLayout();
            // 
            // teFeeds
            // 
            this.teFeeds.EditValue = new System.DateTime(2009, 8, 31, 3, 0, 0, 0);
            this.teFeeds.Location = new System.Drawing.Point(159, 4);
            this.teFeeds.Name = "teFeeds";
            this.teFeeds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.teFeeds.Properties.Mask.BeepOnError = true;
            this.teFeeds.Properties.Mask.EditMask = "HH \'hours\':mm \'min\'";
            this.teFeeds.Size = new System.Drawing.Size(106, 20);
            this.teFeeds.TabIndex = 3;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(15, 7);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(103, 13);
            this.labelControl3.TabIndex = 41;
            this.labelControl3.Text = "News Check Interval:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(135, 13);
            this.labelControl1.TabIndex = 43;
            this.labelControl1.Text = "Repeat Showing Reminders:";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(24, 16);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(198, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkFeeds
            // 
            this.chkFeeds.Location = new System.Drawing.Point(11, 28);
            this.chkFeeds.Name = "chkFeeds";
            this.chkFeeds.Properties.Caption = "Enable News Update";
            this.chkFeeds.Size = new System.Drawing.Size(229, 19);
            this.chkFeeds.TabIndex = 2;
            this.chkFeeds.CheckedChanged += new System.EventHandler(this.chkFeeds_CheckedChanged);
            // 
            // seReminders
            // 
            this.seReminders.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seReminders.Location = new System.Drawing.Point(198, 4);
            this.seReminders.Name = "seReminders";
            this.seReminders.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seReminders.Properties.DisplayFormat.FormatString = "{0} min";
            this.seReminders.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.seReminders.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seReminders.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.seReminders.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seReminders.Size = new System.Drawing.Size(67, 20);
            this.seReminders.TabIndex = 5;
            // 
            // pnlRemindersRepeat
            // 
            this.pnlRemindersRepeat.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlRemindersRepeat.Controls.Add(this.labelControl1);
            this.pnlRemindersRepeat.Controls.Add(this.seReminders);
            this.pnlRemindersRepeat.Location = new System.Drawing.Point(-1, 107);
            this.pnlRemindersRepeat.Name = "pnlRemindersRepeat";
            this.pnlRemindersRepeat.Size = new System.Drawing.Size(302, 30);
            this.pnlRemindersRepeat.TabIndex = 13;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Location = new System.Drawing.Point(-1, 285);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(302, 59);
            this.pnlButtons.TabIndex = 15;
            // 
            // chkRun
            // 
            this.chkRun.Location = new System.Drawing.Point(11, 4);
            this.chkRun.Name = "chkRun";
            this.chkRun.Properties.Caption = "Run Nimbus Connected Services When Windows Starts";
            this.chkRun.Size = new System.Drawing.Size(290, 19);
            this.chkRun.TabIndex = 1;
            this.chkRun.CheckedChanged += new System.EventHandler(this.chkRun_CheckedChanged);
            // 
            // chkCommunication
            // 
            this.chkCommunication.Location = new System.Drawing.Point(11, 2);
            this.chkCommunication.Name = "chkCommunication";
            this.chkCommunication.Properties.Caption = "Enable Communication";
            this.chkCommunication.Size = new System.Drawing.Size(179, 19);
            this.chkCommunication.TabIndex = 6;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Location = new System.Drawing.Point(6, 1);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(106, 13);
            this.labelControl2.TabIndex = 53;
            this.labelControl2.Text = "Connection Status:";
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(182, 6);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(106, 23);
            this.btnTest.TabIndex = 7;
            this.btnTest.Text = "Test Connection";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lblConnect
            // 
            this.lblConnect.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblConnect.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblConnect.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblConnect.Location = new System.Drawing.Point(6, 17);
            this.lblConnect.Name = "lblConnect";
            this.lblConnect.Size = new System.Drawing.Size(143, 52);
            this.lblConnect.TabIndex = 55;
            // 
            // pnlFeedsCheck
            // 
            this.pnlFeedsCheck.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFeedsCheck.Controls.Add(this.teFeeds);
            this.pnlFeedsCheck.Controls.Add(this.labelControl3);
            this.pnlFeedsCheck.Location = new System.Drawing.Point(-2, 52);
            this.pnlFeedsCheck.Name = "pnlFeedsCheck";
            this.pnlFeedsCheck.Size = new System.Drawing.Size(302, 30);
            this.pnlFeedsCheck.TabIndex = 11;
            // 
            // pnlTest
            // 
            this.pnlTest.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTest.Controls.Add(this.btnAbout);
            this.pnlTest.Controls.Add(this.btnProxy);
            this.pnlTest.Controls.Add(this.lblConnect);
            this.pnlTest.Controls.Add(this.labelControl2);
            this.pnlTest.Controls.Add(this.btnTest);
            this.pnlTest.Location = new System.Drawing.Point(-1, 166);
            this.pnlTest.Name = "pnlTest";
            this.pnlTest.Size = new System.Drawing.Size(302, 120);
            this.pnlTest.TabIndex = 14;
            // 
            // btnProxy
            // 
            this.btnProxy.Location = new System.Drawing.Point(182, 46);
            this.btnProxy.Name = "btnProxy";
            this.btnProxy.Size = new System.Drawing.Size(106, 23);
            this.btnProxy.TabIndex = 56;
            this.btnProxy.Text = "&Proxy Settings";
            this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
            // 
            // pnlComm
            // 
            this.pnlComm.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlComm.Controls.Add(this.chkCommunication);
            this.pnlComm.Location = new System.Drawing.Point(-1, 137);
            this.pnlComm.Name = "pnlComm";
            this.pnlComm.Size = new System.Drawing.Size(302, 29);
            this.pnlComm.TabIndex = 14;
            // 
            // pnlReminders
            // 
            this.pnlReminders.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlReminders.Controls.Add(this.chkReminders);
            this.pnlReminders.Location = new System.Drawing.Point(-1, 82);
            this.pnlReminders.Name = "pnlReminders";
            this.pnlReminders.Size = new System.Drawing.Size(302, 25);
            this.pnlReminders.TabIndex = 12;
            // 
            // chkReminders
            // 
            this.chkReminders.Location = new System.Drawing.Point(11, 3);
            this.chkReminders.Name = "chkReminders";
            this.chkReminders.Properties.Caption = "Enable Reminders";
            this.chkReminders.Size = new System.Drawing.Size(179, 19);
            this.chkReminders.TabIndex = 4;
            this.chkReminders.CheckedChanged += new System.EventHandler(this.chkReminders_CheckedChanged);
            // 
            // pnltop
            // 
            this.pnltop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnltop.Controls.Add(this.chkRun);
            this.pnltop.Controls.Add(this.chkFeeds);
            this.pnltop.Location = new System.Drawing.Point(-1, 3);
            this.pnltop.Name = "pnltop";
            this.pnltop.Size = new System.Drawing.Size(302, 49);
            this.pnltop.TabIndex = 10;
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(182, 86);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(106, 23);
            this.btnAbout.TabIndex = 57;
            this.btnAbout.Text = "About";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // frmOptions
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(299, 341);
            this.Controls.Add(this.pnltop);
            this.Controls.Add(this.pnlFeedsCheck);
            this.Controls.Add(this.pnlReminders);
            this.Controls.Add(this.pnlRemindersRepeat);
            this.Controls.Add(this.pnlComm);
            this.Controls.Add(this.pnlTest);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOptions_FormClosed);
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.Shown += new System.EventHandler(this.frmOptions_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.teFeeds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFeeds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seReminders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRemindersRepeat)).EndInit();
            this.pnlRemindersRepeat.ResumeLayout(false);
            this.pnlRemindersRepeat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkRun.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCommunication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFeedsCheck)).EndInit();
            this.pnlFeedsCheck.ResumeLayout(false);
            this.pnlFeedsCheck.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTest)).EndInit();
            this.pnlTest.ResumeLayout(false);
            this.pnlTest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlComm)).EndInit();
            this.pnlComm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlReminders)).EndInit();
            this.pnlReminders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkReminders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnltop)).EndInit();
            this.pnltop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
