/*
 * Keeps a hidden form running behind a tray icon that shows due reminders as pop-ups and runs
 * background loops for survey uploads and timed sync jobs. tmrReminders reloads lstDueRmd from the
 * store, and on each tmrDue tick a worker thread takes the top-sorted due item and shows it on the
 * UI thread. Edits, deletions and dismissals go through the lst_* handlers, which change the
 * shared list under lstDueRmdLock and then refresh the menu count and tray icon. Requests passed
 * in as a path segment plus query values are mapped by RemoteAction onto the same windows and
 * actions that the tray menu and hotkeys open. Load must create the Invoke delegates and
 * thReminderCheck before tmrDue first ticks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using SageCSSDK;
using SageCSSDK.Kernal.NotifierFunc;
using SageCSSDK.Kernal.DataLayer.NotifierFunc;
using SageCSSDK.Kernal;
using SageCSSDK.Kernal.PollingReminders;
using SageCSSDK.Kernal.DataFunc;
using DataUtil.DataUtils;
using SageCSSDK.Kernal.Http;
using SageCSSDK.Kernal.UtilityCls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Localization;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Security.Policy;

namespace Notifier
{
	internal class frmMain : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Returns "OK" when RemoteAction recognised the segment and value pair, and an empty
		/// string when it did not. The "value" query entry picks the window or action, and the
		/// whole query is passed on for extra keys such as productid.
		/// </summary>
		internal string HttpService_ProcessPathRequest(System.Net.HttpListenerContext context, string LastSegment)
		{
			String retVal = String.Empty;

			if (this.RemoteAction(LastSegment, context.Request.QueryString["value"], context.Request.QueryString))
			{
				retVal = "OK";
			}
			return retVal;
		}
		/// <summary>
		/// Delegate types used with Invoke so that background threads can run these UI updates on
		/// the form's thread.
		/// </summary>
		private delegate void CountNewRemindersDel(int Count);
		private delegate void ShowPopReminderDel(Reminder rmd);
		private delegate void MsgShowDel(string message);

		private System.ComponentModel.IContainer components = null;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private System.Windows.Forms.ContextMenuStrip cmApp;
		private System.Windows.Forms.ToolStripMenuItem miExit;
		private System.Windows.Forms.ToolStripMenuItem miNewsRss;
		private System.Windows.Forms.ToolStripMenuItem miReminders;
		private System.Windows.Forms.ToolStripMenuItem miOptions;
		public PopupNotifier.PopupNotifierCtrl popupNotifier;
		private System.Windows.Forms.Timer tmrReminders;
		private System.Windows.Forms.ToolStripMenuItem miContactUs;
		internal System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.Timer tmrDue;
		private System.Windows.Forms.ToolStripMenuItem miDisable;
		private System.Windows.Forms.ToolStripMenuItem nmiNetcashServices;

		private frmRss frmRssC = new frmRss();
		private string RssNewsCaption = string.Empty;
		private string RemindersCaption = string.Empty;
		private Reminders reminders = new Reminders();
		/// <summary>
		/// Last reminder and RSS counts, kept so that each count handler can choose the tray icon
		/// without knowing the other's current value.
		/// </summary>
		private int CurrentNewReminders;
		private int CurrentNewRssFeeds;
		private int FailedConnectionCount;
		/// <summary>
		/// Next-run times for the sync jobs in NetCashAndOtherSync. They start at
		/// DateTime.MinValue, so every job is due on the first pass of the loop.
		/// </summary>
		private DateTime LastReminderSync;
		private DateTime LastNetCashSync;
		private DateTime LastFlexSync;
		private DateTime LastConnectionTest;
		private DateTime LastEVSSync;
		/// <summary>
		/// Set after four failed connection checks in a row. From then on no further checks run, so
		/// the error balloon is shown only once.
		/// </summary>
		private bool ShowedConnectionError;
		bool CanLoadEssFlexAssembly;
		bool CanLoadIntegratorAssembly;
		ShowPopReminderDel ShowPopReminder;
		CountNewRemindersDel CountNewReminders;
		ReminderComparer rcompare = new ReminderComparer();
		/// <summary>
		/// Makes sure a flex sync failure caused by the assembly being unloadable is logged only
		/// once, not every hour.
		/// </summary>
		private bool LoggedEssFlexAssemLoadError = false;
		/// <summary>
		/// Due reminders shared by the UI thread, the reminder-check thread and the open reminders
		/// window, which binds to this list directly.
		/// </summary>
		List<Reminder> lstDueRmd = new List<Reminder>();
		// Guards the in-place sort on the reminder-check thread against changes from the UI thread.
		readonly object lstDueRmdLock = new object();

		Thread thReminderCheck;
		Thread thSurvey;
		Thread thNetCashAndOtherSync;
		private System.Threading.SemaphoreSlim ss = new SemaphoreSlim(2);
		//Create a TaskScheduler for the UI Thread for later use.
		private readonly TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
		/// <summary>
		/// Records once, at construction, whether the two optional assemblies can be loaded. The
		/// flex sync error handler uses the first flag to cut down repeated logging.
		/// </summary>
		public frmMain()
		{
			InitializeComponent();
			notifyIcon.Icon = AllResources.notifier;
			this.Icon = AllResources.notifier;
			this.Text = APIEx.MainProcWindowTitle;
			CanLoadEssFlexAssembly = LibUtility.CanLoadAssembly(Globals.EssFlexFQN);
			CanLoadIntegratorAssembly = LibUtility.CanLoadAssembly(Globals.IntegratorFQN);

		}
		/// <summary>
		/// While true, the reminder-check thread waits instead of showing a pop-up. EditReminder
		/// sets it for as long as its dialog is open.
		/// </summary>
		private bool SuspendPopUp;
		/// <summary>
		/// The stored menu captions hold a {0} placeholder, so they are saved as templates before
		/// being filled with the first count of 0. thReminderCheck is created here but not started:
		/// tmrDue_Tick reads its IsAlive, so it must not be null, and the timer cannot tick before
		/// Load returns because the timer runs on this same UI thread.
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			this.ShowPopReminder = new ShowPopReminderDel(this_ShowPopReminder);
			this.CountNewReminders = new CountNewRemindersDel(CountNewRemindersGUI);
			RssNewsCaption = miNewsRss.Text;
			RemindersCaption = miReminders.Text;
			miNewsRss.Text = string.Format(RssNewsCaption, 0);
			miReminders.Text = string.Format(RemindersCaption, 0);
			frmRssC.NewItemCountChanged += new frmRss.NewItemCountDel(rss_NewItemCountChanged);
			frmRssC.WindowState = FormWindowState.Minimized;
			frmRssC.ShowInTaskbar = false;
			frmRssC.Icon = this.Icon;
			// Showing and then hiding the RSS form creates its window handle, so it can raise
			// count events and be shown later without appearing now.
			frmRssC.Show();
			frmRssC.Hide();
			popupNotifier.Image = AllResources.reminder;
			popupNotifier.ImageDelete = AllResources.delete;
			RefreshRemindersInterface();
			GridLocalizer.Active = new MyLocalizer();
			thReminderCheck = new Thread(new ThreadStart(this.CheckReminders));
			thReminderCheck.IsBackground = true;
			tmrReminders.Tick += new EventHandler(tmrReminders_Tick);
			// Thread for Surveys being sent across
			thSurvey = new Thread(new ThreadStart(this.SendSurveys));
			thSurvey.IsBackground = true;
			thSurvey.Start();
			// Thread for Net Cash & Other activity, as this call can be lengthy, it has its own Tasker.
			thNetCashAndOtherSync = new Thread(new ThreadStart(this.NetCashAndOtherSync));
			thNetCashAndOtherSync.IsBackground = true;
			thNetCashAndOtherSync.Start();

			RemindersCount();
			this.Visible = false;
			// Mono shows the form once Load returns, whatever Load set: hide it after the Show call.
			this.BeginInvoke(new MethodInvoker(this.Hide));
		}

		/// <summary>
		/// Applies the reminder settings. The poll interval is in minutes, so a setting of 5 gives
		/// 5 × 60000 = 300000 ms. The due list is reloaded here only when tmrDue is not already
		/// running, so that a settings refresh does not throw away in-memory changes.
		/// </summary>
		private void RefreshRemindersInterface()
		{
			if (SettingsConf.CurrentSettings.EnableReminders)
			{
				tmrReminders.Interval = (SettingsConf.CurrentSettings.PollRemindersInterval * 60000);
				if (!tmrDue.Enabled)
					lstDueRmd = new List<Reminder>(reminders.GetAllDueReminders(false));
				tmrReminders.Start();
				tmrDue.Start();

				miReminders.Visible = true;
			}
			else
			{
				miReminders.Visible = false;
				tmrReminders.Stop();
				tmrDue.Stop();
			}
		}

		/// <summary>
		/// The timer is stopped while the reload runs and restarted in finally, so a slow load
		/// cannot cause ticks to pile up. The reload replaces the list reference instead of
		/// changing the old list.
		/// </summary>
		private void tmrReminders_Tick(object sender, EventArgs e)
		{
			try
			{
				tmrReminders.Stop();
				lstDueRmd = new List<Reminder>(reminders.GetAllDueReminders(false));
			}
			catch
			{
				throw;
			}
			finally
			{
				tmrReminders.Start();
			}
		}

		/// <summary>
		/// Every 10 seconds, starts a fresh check thread, but only if reminder polling is on, the
		/// previous check has finished, and the reminders window is closed. This keeps pop-ups from
		/// appearing over the list while the user is editing it.
		/// </summary>
		private void tmrDue_Tick(object sender, EventArgs e)
		{
			if (!tmrReminders.Enabled)
				return;
			if (!this.thReminderCheck.IsAlive && !IsInstanceFormOpen(typeof(frmReminders)))
			{
				thReminderCheck = new Thread(new ThreadStart(CheckReminders));
				thReminderCheck.IsBackground = true;
				thReminderCheck.Start();
			}
		}

		/// <summary>
		/// Background loop that uploads survey data. Each cycle sleeps 30 minutes first and then
		/// 150 minutes in finally (1800000 + 9000000 ms), which comes to one attempt about every
		/// three hours.
		/// </summary>
		private void SendSurveys()
		{
			SageCSSDK.Kernal.Suverys.SurveyComm surv = new SageCSSDK.Kernal.Suverys.SurveyComm();
			string sServerUrl = Globals.ServerUrl;
			int ErrCount = SettingsConf.SendErrCount;

			do
			{
				SageCSSDK.Kernal.Suverys.Survey appSurveys = new SageCSSDK.Kernal.Suverys.Survey();
				try
				{
					Thread.Sleep(1800000);// 30 Minutes
					Kernal.Utility.ExecuteControlCommands();
					if (SettingsConf.CurrentSettings.EnableApplications && SettingsConf.CurrentSettings.EnableApplicationsComm)
					{
						appSurveys = surv.GetSurveys();
						// Each send is given a copy of the dataset, so whatever the previous send
						// did to the dataset does not affect the next table being sent.
						System.Data.DataSet SurveyCopy = appSurveys.Copy();
						// Application Survey
						if (appSurveys.ApplicationSurvey.Rows.Count > 0)
						{
							surv.SendApplicationSurvey(sServerUrl, appSurveys);
						}
						// Restore from copy  and Salary Survey
						appSurveys = (SageCSSDK.Kernal.Suverys.Survey)SurveyCopy;
						if (appSurveys.SalarySurvey.Rows.Count > 0)
						{
							surv.SendSalarySurvey(sServerUrl, appSurveys);
						}
						appSurveys = (SageCSSDK.Kernal.Suverys.Survey)SurveyCopy;
						if (appSurveys.AppStats.Rows.Count > 0)
						{
							surv.SendAppStats(sServerUrl, appSurveys);
						}
						// Reset the ErrCount setting on success of last Transmition
						if (ErrCount > 0)
						{
							ErrCount = 0;
							SettingsConf.UpdateSendErrCount(0);
						}
					}
				}
				catch (System.Net.WebException)
				{
					// Network is Lost, delete survey and log activity
					ErrCount++;
					SettingsConf.UpdateSendErrCount(ErrCount);
					if (ErrCount >= 1)
					{
						surv.DeleteApplicationSurveys(appSurveys.ApplicationSurvey);
						surv.DeleteSalarySurveys(appSurveys.SalarySurvey);
						surv.DeleteAppStats(appSurveys.AppStats);
					}
				}
				catch
				{
					break;
				}
				finally
				{
					Thread.Sleep(9000000);
				}
			}
			while (true);
		}

		/// <summary>
		/// Scheduler loop that wakes every minute and starts each sync job whose next-run time has
		/// passed and whose previous task is not running. Each job sets its own next run: for
		/// example, a successful account sync waits 2 hours and a failed one waits 1 hour.
		/// </summary>
		private void NetCashAndOtherSync()
		{
			// These placeholder tasks are never started, so their status is Created rather than
			// Running. That lets the first pass launch every job.
			Task SyncFlexTask = new Task(() => { });
			Task SyncAccountAndCrediDataTask = new Task(() => { });
			Task SyncRemindersTask = new Task(() => { });
			Task CheckEssFlexSystemsTask = new Task(() => { });
			Task CheckInternetConnectionTask = new Task(() => { });
			Task SyncEVSTask = new Task(() => { });
			if (Kernal.Utility.IsEVSSyncActive())
			{
				Kernal.Utility.InitializeEVS();
			}
			do
			{
				if (this.LastEVSSync < DateTime.Now)
				{
					if (Kernal.Utility.IsEVSSyncActive())
					{
						// Compare current status and skip if we already running
						if (SyncEVSTask.Status != TaskStatus.WaitingForActivation) 
						{
							SyncEVSTask = Task.Factory.StartNew(async () =>
							{
								try
								{
									EVS.SDK.Kernel.Repo.Sync syncEVS = new EVS.SDK.Kernel.Repo.Sync((string)null);
									await syncEVS.SyncChanges(CancellationToken.None);
								}
								catch (Exception er)
								{
									LibUtility.LogException(er, "Sync EVS", EventLogEntryType.Error);
								}
								finally
								{
									this.LastEVSSync = DateTime.Now.AddHours(1);
								}

							}, CancellationToken.None, TaskCreationOptions.None, this.scheduler).GetAwaiter().GetResult();
						}
					}
					else
						this.LastEVSSync = DateTime.Now.AddHours(4);
				}
				//Always reset to every hour for this if not completed the task will  still be running but we wont know about it
				if (this.LastNetCashSync < DateTime.Now && SyncAccountAndCrediDataTask.Status != TaskStatus.Running)
				{
					// Sync with NetCash
					SyncAccountAndCrediDataTask = Task.Factory.StartNew(() =>
					{
						try
						{

							Communication comm = new Communication();
							comm.ProcessStatusForAccountsCreditData();

							this.LastNetCashSync = DateTime.Now.AddHours(2);
						}
						catch
						{

							this.LastNetCashSync = DateTime.Now.AddHours(1);
						}
					});

				}
				//Synched reminders will remain until deleted, so do it everyday
				if (this.LastReminderSync < DateTime.Now && SyncRemindersTask.Status != TaskStatus.Running)
				{
					// Sync with Mobile Reminders
					SyncRemindersTask = Task.Factory.StartNew(() =>
					{
						try
						{
							SysProducts liveHosts = new SageCSSDK.Kernal.NotifierFunc.SysProducts();
							foreach (SysProduct host in liveHosts.GetAllSysProducts())
							{
								Communication.SyncLiveReminders(host.ProductID, host.SerialNo, host.AppVersion);
							}
							this.LastReminderSync = DateTime.Now.AddHours(11);
						}
						catch
						{
							this.LastReminderSync = DateTime.Now.AddHours(2);
						}
					});

				}
				// Sync Salaries
				if (this.LastFlexSync < DateTime.Now && SyncFlexTask.Status != TaskStatus.Running)
				{
					// Sync with Flex
					SyncFlexTask = Task.Factory.StartNew(() =>
					{
						try
						{
							Communication comm = new Communication();
							comm.SyncFlex();

							this.LastFlexSync = DateTime.Now.AddHours(1);
						}
						catch (Exception e)
						{
							// Every failure is logged, except one case: when the flex assembly
							// cannot be loaded, only the first failure is logged. Any error while
							// logging is swallowed so the next-run time below still gets set.
							try
							{
								if (!this.CanLoadEssFlexAssembly && this.LoggedEssFlexAssemLoadError)
								{
									// load error was already logged
								}
								else
								{
									if (!this.CanLoadEssFlexAssembly && !this.LoggedEssFlexAssemLoadError)
									{
										this.LoggedEssFlexAssemLoadError = true;
									}
									LibUtility.LogException(e,"Sync Ess Flex", EventLogEntryType.Error);
								}
							}
							catch
							{
								//ignore.
							}

							this.LastFlexSync = DateTime.Now.AddHours(1);
						}
					});

				}
				// check the servers response if we have internet problems.
				if (this.LastConnectionTest < DateTime.Now &&
					CheckInternetConnectionTask.Status != TaskStatus.Running &&
					!this.ShowedConnectionError)
				{
					// check server response for connection
					CheckInternetConnectionTask = Task.Factory.StartNew(() =>
					{
						if (CheckInternetConnection() != null)
						{
							this.FailedConnectionCount++;
							if (this.FailedConnectionCount >= 4)
							{
								this.ShowedConnectionError = true;
								Action myMethod = () =>
								{
									this.showBalloonTipIcon(ToolTipIcon.Error, "Please make sure that you are connected to the internet or click here to configure the proxy settings!", "No internet connection", 10000);
								};

								// The balloon has to be shown on the UI thread, and this task runs
								// on a thread-pool thread.
								this.Invoke(myMethod);
							}
						}
						else
						{
							this.FailedConnectionCount = 0;
						}
						// then sleep for half an hour, we will pop up
						// error when it happens as it might just be a temporary
						// glitch in the internet connection
						this.LastConnectionTest = DateTime.Now.AddMinutes(30);
					});
				}

				// and wait a minute to repeat the cycle
				System.Threading.Thread.Sleep(60000);
			}
			while (true);
		}

		/// <summary>
		/// Runs on its own thread. It keeps taking the top due reminder and showing it, waiting in
		/// 2-second steps while a pop-up is visible or pop-ups are suspended. It returns once
		/// GetNextDueReminder finds nothing due.
		/// </summary>
		private void CheckReminders()
		{
			if (popupNotifier.IsVisible)
				return;

			Reminder rmd = GetNextDueReminder(lstDueRmd);
			while (rmd != null)
			{
				if (!popupNotifier.IsVisible && !this.SuspendPopUp)
				{
					RemindersCount();

					if (rmd.DueDate < DateTime.Now)
						this.Invoke(this.ShowPopReminder, new object[] { rmd });
					else
						this.Invoke(this.ShowPopReminder, new object[] { rmd });

					rmd = GetNextDueReminder(lstDueRmd);
				}
				else
					Thread.Sleep(2000);
			}
		}

		/// <summary>
		/// Runs on the UI thread through Invoke. LastReminded is set to now plus (poll interval −
		/// snooze minutes). With a 10-minute snooze and a 5-minute poll, that is 5 minutes ago. The
		/// reminder is then saved and put back into the due list.
		/// </summary>
		private void this_ShowPopReminder(Reminder rmd)
		{
			popupNotifier.TitleText = rmd.Category.CategoryName;
			popupNotifier.ContentText = rmd.Subject;
			popupNotifier.FooterText = " Due: " + rmd.DueDate.ToString();
			popupNotifier.Tag = rmd;
			popupNotifier.ShowWebLink = (!string.IsNullOrEmpty(rmd.Link)) ? true : false;
			popupNotifier.Popup();
			rmd.LastReminded = DateTime.Now.AddMinutes((-rmd.Snooze.Min + SettingsConf.CurrentSettings.PollRemindersInterval));
			reminders.UpdateReminder(rmd);
			lst_ReminderHasChanged(rmd);
		}
		/// <summary>
		/// Moves a recurring reminder's due date forward by one period, but only if the due date is
		/// today or earlier and the new date does not go past EndDate. For example, a weekly
		/// reminder due on the 1st with EndDate on the 20th, handled on the 1st, becomes due on the
		/// 8th. Once the due date has reached EndDate and EndDate is today or earlier, the reminder
		/// is dismissed and its LastReminded is left unchanged.
		/// </summary>
		public static void UpdateReminderDueInterval(ref Reminder rmd)
		{
			if (rmd.Occurrence != Reminders.OccurenceType.One_Time)
			{
				DateTime tmpDT = DateTime.MinValue;
				switch (rmd.Occurrence)
				{
					case Reminders.OccurenceType.Daily:
						tmpDT = rmd.DueDate.AddDays(1);
						break;
					case Reminders.OccurenceType.Weekly:
						tmpDT = rmd.DueDate.AddDays(7);
						break;
					case Reminders.OccurenceType.Monthly:
						tmpDT = rmd.DueDate.AddMonths(1);
						break;
					case Reminders.OccurenceType.Annually:
						tmpDT = rmd.DueDate.AddYears(1);
						break;
				}
				if (tmpDT.Date <= rmd.EndDate.Date)
				{
					if (rmd.DueDate.Date <= DateTime.Today)
						rmd.DueDate = tmpDT;
				}
				if (rmd.DueDate.Date >= rmd.EndDate.Date)
				{
					if (rmd.EndDate.Date <= DateTime.Today)
					{
						rmd.Dismissed = true;
						return;
					}
				}
				rmd.LastReminded = DateTime.MinValue;
				rmd.Dismissed = false;
			}
		}

		/// <summary>
		/// Opens the edit dialog with pop-ups suspended. The dialog result decides what gets saved.
		/// Yes keeps the original reminder but takes the snooze chosen in the dialog. No closes the
		/// reminder out the same way the pop-up delete does. OK keeps the edits, and the reminder
		/// is undismissed if its hash changed. Cancel saves nothing but still passes the reminder
		/// on to the due list.
		/// </summary>
		private void EditReminder(Reminder rmd)
		{
			this.SuspendPopUp = true;
			popupNotifier.ClosePopUp();
			try
			{
				frmReminderPopup frmReminder = new frmReminderPopup();
				frmReminder.bsReminder.DataSource = rmd;
				frmReminder.bsStatus.DataSource = DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(new Reminders.Status());
				frmReminder.bsPriority.DataSource = DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(new Reminders.Priority());
				frmReminder.bsOccurence.DataSource = DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(new Reminders.OccurenceType());
				frmReminder.bsCategories.DataSource = reminders.GetAllReminderCategories();
				frmReminder.bsSnooze.DataSource = new List<Snooze>(reminders.GetAllReminderSnoozes());
				frmReminder.TopMost = true;
				frmReminder.StartPosition = FormStartPosition.Manual;
				Rectangle wrkArea = Screen.PrimaryScreen.WorkingArea;
				frmReminder.Height += 20;
				frmReminder.Location = new Point(wrkArea.Width - frmReminder.Width, wrkArea.Height - frmReminder.Height);
				// The reminder is cloned before the dialog opens because the dialog edits the
				// bound object in place, and the Yes and No branches need the values from before
				// the edit.
				Reminder bkpRmd = (Reminder)rmd.Clone();
				DialogResult dr = frmReminder.ShowDialog(this);
				if (dr == DialogResult.Yes)
				{
					Snooze ss = rmd.Snooze;
					rmd = bkpRmd;
					rmd.Snooze = ss;
					rmd.SnoozeID = ss.SnoozeID;
					rmd.Dismissed = false;
					if (rmd.DueDate < DateTime.Now)
						rmd.LastReminded = DateTime.Now;
				}
				else if (dr == DialogResult.No)
				{
					rmd = bkpRmd;
					// popup again in interval time later
					rmd.LastReminded = DateTime.Now;
					if (rmd.Occurrence == Reminders.OccurenceType.One_Time)
						rmd.Dismissed = true;
					else
						UpdateReminderDueInterval(ref rmd);
				}
				else if (dr == DialogResult.OK)
				{
					rmd.LastReminded = DateTime.MinValue;
					// Comparing hashes means that OK with no real changes leaves a dismissed
					// reminder dismissed.
					if (frmReminders.GetReminderHash(rmd) != frmReminders.GetReminderHash(bkpRmd))
						rmd.Dismissed = false;
				}
				if (dr != DialogResult.Cancel)
					reminders.UpdateReminder(rmd);
				lst_ReminderHasChanged(rmd);
			}
			catch
			{
				throw;
			}
			finally
			{
				this.SuspendPopUp = false;
			}
		}

		private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				showBalloonTipIcon(ToolTipIcon.Info, "Right mouse click to access the options", "Lumen Link Services is currently running...", 2000);

		}
		/// <summary>
		/// Only the error balloon, which is shown after repeated connection failures, opens the
		/// proxy settings. The information balloon does nothing when clicked.
		/// </summary>
		private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
		{
			if (notifyIcon.BalloonTipIcon == ToolTipIcon.Error)
			{
				this.showProxyWind();
			}
		}
		public void showBalloonTipIcon(ToolTipIcon icon, string BalloonTipText, string BalloonTipTitle, int timeout)
		{
			notifyIcon.BalloonTipIcon = icon;
			notifyIcon.BalloonTipText = BalloonTipText;
			notifyIcon.BalloonTipTitle = BalloonTipTitle;
			notifyIcon.ShowBalloonTip(timeout);
		}

		/// <summary>
		/// Asks the message loop to exit, stops the worker threads and the HTTP service, and waits
		/// up to 2 seconds. It then calls Environment.Exit, and Kill is the last fallback if the
		/// process is still alive.
		/// </summary>
		private void TerminateApplication()
		{
			System.Windows.Forms.Application.Exit();
			KillThread(frmRssC.thSync);
			KillThread(Notifier.Kernal.DataLayer.Feed.thPhoto);
			KillThread(thReminderCheck);
			KillThread(thSurvey);
			KillThread(thNetCashAndOtherSync);
			HttpService.StopHttpService();
			// Wait for thread to exit
			Process.GetCurrentProcess().WaitForExit(2000);
			Environment.Exit(0);
			// if we still didn't exit with several tries, kill it..
			Process.GetCurrentProcess().Kill();
		}
		private void miExit_Click(object sender, EventArgs e)
		{
			this.TerminateApplication();
		}

		/// <summary>
		/// Briefly making the RSS form TopMost brings it in front of other windows without leaving
		/// it always on top. If it was hidden, it is also restored from the minimised state it was
		/// given in Load.
		/// </summary>
		private void miNewsRss_Click(object sender, EventArgs e)
		{
			if (frmRssC.Visible == true)
			{
				frmRssC.TopMost = true;
				frmRssC.Show();
				frmRssC.TopMost = false;
				frmRssC.Activate();
			}
			else
			{
				frmRssC.ShowInTaskbar = true;
				frmRssC.TopMost = true;
				frmRssC.Show();
				frmRssC.TopMost = false;
				frmRssC.WindowState = FormWindowState.Normal;
			}
		}

		private void miReminders_Click(object sender, EventArgs e)
		{
			if (ActivateFormIfOpen(typeof(frmReminders)))
				return;

			try
			{
				using (frmReminders frmRem = new frmReminders())
				{
					frmRem.Icon = this.Icon;
					// The window binds to the live due list, so its edits come back through the
					// three handlers below, which keep the list and the count in step.
					frmRem.bsReminders.DataSource = lstDueRmd;
					frmRem.ReminderAdded += new frmReminders.ReminderAddedDel(lst_ReminderAdded);
					frmRem.ReminderDeleted += new frmReminders.ReminderDeletedDel(lst_ReminderDeleted);
					frmRem.ReminderChanged += new frmReminders.ReminderChangedDel(lst_ReminderHasChanged);
					frmRem.ShowDialog(this);
				}
			}
			catch
			{
				throw;
			}
		}

		private void miOptions_Click(object sender, EventArgs e)
		{
			if (ActivateFormIfOpen(typeof(frmOptions)))
				return;

			using (frmOptions frmOpt = new frmOptions())
			{
				frmOpt.Icon = this.Icon;
				frmOpt.SettingsChanged += new SettingsConf.SettingsChangedDel(frm_SettingsChanged);
				frmOpt.ShowDialog(this);
			}
		}

		/// <summary>
		/// Only the reminder timers and menu need to be reapplied when settings change.
		/// </summary>
		private void frm_SettingsChanged(SettingsDefinition NewSettings)
		{
			RefreshRemindersInterface();
		}
		private void miContactUs_Click(object sender, EventArgs e)
		{
			if (ActivateFormIfOpen(typeof(frmContact)))
				return;

			using (frmContact frmCntct = new frmContact())
			{
				frmCntct.Icon = this.Icon;
				frmCntct.ShowDialog(this);
			}
		}
		private void miDisable_Click(object sender, EventArgs e)
		{
			DialogResult dr = XtraMessageBox.Show("Lumen Link Services will be stopped and disabled from windows start up!" +
													"\nDo you want to continue?",
													APIEx.MainProcWindowTitle,
													MessageBoxButtons.YesNo,
													MessageBoxIcon.Question,
													MessageBoxDefaultButton.Button2);
			if (dr == DialogResult.Yes)
			{
				SageCSSDK.Kernal.NotifierFunc.Notifier notifier = new SageCSSDK.Kernal.NotifierFunc.Notifier();
				notifier.UnRegisterFromStartUp();
				// Update the settings so the auful things dont start.
				Settings.CurrentSettings.EnableApplicationsComm = false;
				Settings.UpdateSettings(Settings.CurrentSettings);

				TerminateApplication();
			}
		}

		private void nmiNetcashServices_Click(object sender, EventArgs e)
		{
			// we cant have two instances running
			if (ActivateFormIfOpen(typeof(frmNetCashLog)))
				return;

			try
			{
				frmNetCashLog frmAccLog = new frmNetCashLog();
				frmAccLog.Icon = this.Icon;
				frmAccLog.Show();
			}
			catch
			{
				throw;
			}
		}

		private void popupNotifier_ClickLink(object Tag)
		{
			this.EditReminder((Reminder)Tag);
		}

		/// <summary>
		/// Closes out the reminder: one-time reminders are dismissed and recurring ones move to
		/// their next period. It is removed from the due list either way. A recurring reminder that
		/// is still due comes back the next time tmrReminders reloads the list.
		/// </summary>
		private void popupNotifier_DeleteClick(object Tag)
		{
			Reminder rmd = (Reminder)Tag;
			popupNotifier.ClosePopUp();
			rmd.LastReminded = DateTime.Now;
			if (rmd.Occurrence == Reminders.OccurenceType.One_Time)
				rmd.Dismissed = true;
			else
				UpdateReminderDueInterval(ref rmd);
			reminders.UpdateReminder(rmd);
			lst_ReminderDeleted((Reminder)Tag);
		}

		private void popupNotifier_EditClick(object Tag)
		{
			this.EditReminder((Reminder)Tag);
		}

		private void popupNotifier_Close()
		{

		}

		private void popupNotifier_WebClickLink(object Tag)
		{
			Process url = new Process();
			ProcessStartInfo sInfo = new ProcessStartInfo(((Reminder)Tag).Link);
			sInfo.UseShellExecute = true;
			url.StartInfo.Verb = "Open";
			url.StartInfo = sInfo;
			url.Start();
		}

		/// <summary>
		/// A new reminder may or may not be due yet, so the whole due list is reloaded from the
		/// store instead of adding the item directly.
		/// </summary>
		internal void lst_ReminderAdded(Reminder rnd)
		{
			lstDueRmd = new List<Reminder>(reminders.GetAllDueReminders(false));
			RemindersCount();
		}

		internal void lst_ReminderDeleted(Reminder rnd)
		{
			lock (lstDueRmdLock)
			{
				int idx = IndexReminder(rnd, lstDueRmd);
				if (idx != -1)
					lstDueRmd.RemoveAt(idx);
			}
			RemindersCount();
		}

		/// <summary>
		/// Matches reminders by ReminderID. A dismissed one is removed, a new undismissed one is
		/// added, and an existing one is replaced. A dismissed reminder that is not in the list is
		/// ignored.
		/// </summary>
		internal void lst_ReminderHasChanged(Reminder rnd)
		{
			lock (lstDueRmdLock)
			{
				int idx = IndexReminder(rnd, lstDueRmd);
				if (rnd.Dismissed && idx != -1)
				{
					// Reminder that was in due list was dismissed so remove from the list.
					lstDueRmd.RemoveAt(idx);
				}
				else if (!rnd.Dismissed)
				{
					if (idx == -1)
					{
						// Inserted new due reminder
						lstDueRmd.Add(rnd);
					}
					else
					{
						// Update reminder
						lstDueRmd[idx] = rnd;
					}
				}
			}
			RemindersCount();
		}

		/// <summary>
		/// Reads the count on the calling thread and updates the UI through Invoke, so it works
		/// from both the check thread and the UI thread. The form's handle must already exist.
		/// </summary>
		private int RemindersCount()
		{
			int DueRmdCount = lstDueRmd.Count;
			this.Invoke(this.CountNewReminders, new object[] { DueRmdCount });
			return DueRmdCount;
		}

		/// <summary>
		/// Tray icon order: pending reminders win, then unread RSS items, then the plain icon. With
		/// 0 reminders and 3 RSS items, the RSS icon is shown.
		/// </summary>
		private void CountNewRemindersGUI(int Count)
		{
			miReminders.Text = string.Format(RemindersCaption, Count);
			this.CurrentNewReminders = Count;
			if (Count > 0)
			{
				miReminders.ForeColor = Color.Blue;
				notifyIcon.Icon = AllResources.notifieron;
			}
			else
			{
				miReminders.ForeColor = DefaultForeColor;
				if (this.CurrentNewRssFeeds == 0)
					notifyIcon.Icon = AllResources.notifier;
				else
					notifyIcon.Icon = AllResources.notifier_rss;
			}
		}

		/// <summary>
		/// This uses the same icon order, so the RSS icon never replaces the reminder icon while
		/// reminders are pending.
		/// </summary>
		private void rss_NewItemCountChanged(int Count)
		{
			miNewsRss.Text = string.Format(RssNewsCaption, Count);
			this.CurrentNewRssFeeds = Count;
			if (Count > 0)
			{
				miNewsRss.ForeColor = Color.Blue;
				if (this.CurrentNewReminders == 0)
					notifyIcon.Icon = AllResources.notifier_rss;
			}
			else
			{
				miNewsRss.ForeColor = DefaultForeColor;
				if (this.CurrentNewReminders == 0)
					notifyIcon.Icon = AllResources.notifier;
			}
		}

		private delegate void ActivateFormDel(Form frm);

		/// <summary>
		/// Matches on the exact type, so subclasses do not count. It brings the first match forward
		/// on that form's own thread and returns true, or returns false if no such form is open.
		/// </summary>
		private bool ActivateFormIfOpen(Type FType)
		{
			foreach (Form f in Application.OpenForms)
			{
				if (f.GetType() == FType)
				{
					ActivateFormDel MyDel = new ActivateFormDel(ActivateForm);
					f.Invoke(MyDel, new object[] { f });
					return true;
				}
			}
			return false;
		}
		private bool IsInstanceFormOpen(Type FType)
		{
			foreach (Form f in Application.OpenForms)
			{
				if (f.GetType() == FType)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Turning TopMost on and then off brings the form to the front once without pinning it
		/// above other windows.
		/// </summary>
		private void ActivateForm(Form frm)
		{
			frm.TopMost = true;
			frm.Show();
			frm.TopMost = false;
			frm.Activate();

		}

		private int IndexReminder(Reminder rndFind, List<Reminder> lstAll)
		{
			return lstAll.FindIndex(delegate(Reminder rnd) { return rnd.ReminderID == rndFind.ReminderID; });
		}

		/// <summary>
		/// Sorts the shared due list under the lock and looks only at the first entry. It returns
		/// that entry if it is due now (RunsInNextMinutes ≤ 0) and not dismissed, and null
		/// otherwise, which ends the CheckReminders loop.
		/// </summary>
		private Reminder GetNextDueReminder(List<Reminder> lstAll)
		{
			Reminder retVal = null;
			lock (lstDueRmdLock)
			{
				lstDueRmd.Sort(rcompare);
				if (lstDueRmd.Count > 0)
				{
					Reminder rmd = lstDueRmd[0];
					if (rmd.RunsInNextMinutes <= 0 && !rmd.Dismissed)
					{
						retVal = rmd;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// When the user closes the form, it is only hidden, so the tray process keeps running. For
		/// any other close reason, the tray icon is removed and disposed so it does not stay in the
		/// notification area.
		/// </summary>
		private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
			else
			{
				notifyIcon.Visible = false;
				notifyIcon.Icon = null;
				notifyIcon.Dispose();
				notifyIcon = null;
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Signals the result through the return value: null means the download worked, and
		/// otherwise the caught exception is returned. The default proxy is used, so proxy settings
		/// affect the result.
		/// </summary>
		private Exception CheckInternetConnection()
		{
			try
			{
				System.Net.WebClient wbc = new System.Net.WebClient();
				wbc.Proxy = Communication.GetDefaultProxy();
				wbc.DownloadString("http://www.google.com"); 
				return null;
			}
			catch (Exception exc) { return exc; }
		}
		private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			
		}
		/// <summary>
		/// Executes the window or action requested through the local url path
		/// </summary>
		private bool RemoteAction(string segment, string value, NameValueCollection queryStr)
		{
			if (segment == "showhwnd")
			{
				switch (value)
				{
					case "rssfeeds": //frmRSSFeeds
						this.Invoke(new EventHandler(miNewsRss_Click), new object[] { this, new EventArgs() });
						break;
					case "reminders": //frmReminders
						if (!ActivateFormIfOpen(typeof(frmReminders)))
						{
							Thread thShowWind = new Thread(new ThreadStart(this.ShowRemindersWind));
							thShowWind.Start();
						}
						break;
					case "staticcategories": //frmPayrollCategories
						if (!ActivateFormIfOpen(typeof(frmPayrollCategories)))
						{
							Thread thShowWind = new Thread(new ThreadStart(this.ShowPayrollCategoriesWind));
							thShowWind.Start();
						}
						break;
					case "options": //frmOptions (RemoteAction)
						if (!ActivateFormIfOpen(typeof(frmOptions)))
						{
							this.Invoke(new ExecuteVoidMethodDel(showOptionsWind));
						}
						break;
					case "proxy":// frmProxy
						if (!ActivateFormIfOpen(typeof(frmProxy)))
						{
							Thread thShowWind = new Thread(new ThreadStart(this.showProxyWind));
							thShowWind.Start();
						}
						break;
					case "accountslog": //frmNetcashLog (RemoteAction)
						// When there is no productid, the one-argument overload is used. When
						// productid is present, it must be an integer string, because the
						// two-argument overload parses it with int.Parse.
						if (queryStr["productid"]==null) //no data
						{
							this.Invoke(new ExecuteObjMethodDel(ShowNetcashWind), new object[] { "ACCLOG" });
						}
						else 
						{
							this.Invoke(new ExecuteObjMethodDelWithProductID(ShowNetcashWind), new object[] { "ACCLOG", queryStr["productid"] });
						}
						break;
					case "creditdatalog": //frmNetcashLog (RemoteAction)
						if (queryStr["productid"] == null) //no data 
						{
							this.Invoke(new ExecuteObjMethodDel(ShowNetcashWind), new object[] { "CCLOG" });
						}
						else 
						{
							this.Invoke(new ExecuteObjMethodDelWithProductID(ShowNetcashWind), new object[] { "CCLOG", queryStr["productid"] });
						}
						break;
					case "idlogs": //frmNetcashLog (RemoteAction)
						if (queryStr["productid"] == null) //no data
						{
							this.Invoke(new ExecuteObjMethodDel(ShowNetcashWind), new object[] { "IDVERLOG" });
						}
						else 
						{
							this.Invoke(new ExecuteObjMethodDelWithProductID(ShowNetcashWind), new object[] { "IDVERLOG", queryStr["productid"] });
						}
						break;
					default:
						return false;
				}
				return true;
			}
			else if (segment == "action")
			{
				switch(value)
				{
					case "refreshsettings":
						Settings.RefreshCurrentSettings();
						this.Invoke(new ExecuteVoidMethodDel(RefreshRemindersInterface));
						break;
					case "syncflex":
						// The time delta between flex sync and now
						LastFlexSync = DateTime.Now.AddHours(-24);
						break;
					default:
						return false;
				}
				return true;
			}
			else
				return false;
		}
		private delegate void ExecuteVoidMethodDel();
		private delegate void ExecuteObjMethodDel(Object obj);
		private delegate void ExecuteObjMethodDelWithProductID(Object obj, Object ProductID);
		/// <summary>
		/// Hotkeys for the hidden form. They mirror the menu items and the remote actions, and
		/// reuse the same helpers and open-window checks.
		/// </summary>
		private void frmMain_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.S)
			{
				Settings.RefreshCurrentSettings();
				RefreshRemindersInterface();
			}
			else if (e.KeyCode == Keys.F)
			{
				miNewsRss_Click(this, new EventArgs());
			}
			else if (e.KeyCode == Keys.R) // Reminders
			{
                if (ActivateFormIfOpen(typeof(frmReminders)))
                    return;

                Thread thShowWind = new Thread(new ThreadStart(ShowRemindersWind));
                thShowWind.Start();
            }
			else if (e.KeyCode == Keys.P) // Static Payroll Categories
			{
                if (ActivateFormIfOpen(typeof(frmPayrollCategories)))
                    return;

                Thread thShowWind = new Thread(new ThreadStart(ShowPayrollCategoriesWind));
                thShowWind.Start();
            }
			else if (e.KeyCode == Keys.O) // Options
			{
				if (ActivateFormIfOpen(typeof(frmOptions)))
					return;

				frmOptions frmOpt = new frmOptions();
				frmOpt.Icon = this.Icon;
				frmOpt.SettingsChanged += new SettingsConf.SettingsChangedDel(frm_SettingsChanged);
				frmOpt.StartPosition = FormStartPosition.CenterScreen;
				frmOpt.ShowInTaskbar = true;
				frmOpt.TopMost = true;
				frmOpt.Show();
				frmOpt.TopMost = false;
			}
			else if (e.KeyCode == Keys.X) // Exit
			{
				TerminateApplication();
			}
			else if (e.KeyCode == Keys.A) // NetCash Account Creations
			{
				this.ShowNetcashWind("ACCLOG");
			}
			else if (e.KeyCode == Keys.C) // NetCash Credit Data creations
			{
				this.ShowNetcashWind("CCLOG");
			}
			else if (e.KeyCode == Keys.I) // ID Version log
			{
				this.ShowNetcashWind("IDVERLOG");
			}
		}
	
		/// <summary>
		/// The string code is passed unchanged to the log window. If a log window is already open,
		/// it is only activated and the new code is ignored.
		/// </summary>
		private void ShowNetcashWind(Object obj) 
		{
			string strInput = obj as string;
			// we cant have two instances running
			if (ActivateFormIfOpen(typeof(frmNetCashLog)))
				return;

			try
			{
				frmNetCashLog frmLog = new frmNetCashLog();
				frmLog.Icon = this.Icon;
				frmLog.Show();
				frmLog.LoadNetcahLogWind(strInput);
			}
			catch
			{
				throw;
			}
		}
		private void ShowNetcashWind(Object obj, Object ProductID)
		{
			string strInput = obj as string;
			int iProductID = int.Parse(ProductID.ToString());
			// we cant have two instances running
			if (ActivateFormIfOpen(typeof(frmNetCashLog)))
				return;

			try
			{
				frmNetCashLog frmLog = new frmNetCashLog();
				frmLog.Icon = this.Icon;
				frmLog.Show();
				frmLog.LoadNetcahLogWind(strInput, iProductID);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Shown modally with an owner that wraps a zero handle, so the dialog has no real parent
		/// window and can be opened from any thread.
		/// </summary>
		private void showProxyWind()
		{
			frmProxy frmPrx = new frmProxy();
			frmPrx.Icon = this.Icon;
			frmPrx.StartPosition = FormStartPosition.CenterScreen;
			frmPrx.ShowInTaskbar = true;
			frmPrx.TopMost = true;
			IWin32Window owner = new APIEx.WindowWrapper(IntPtr.Zero);
			frmPrx.ShowDialog(owner);
			frmPrx.TopMost = false;
			frmPrx.Dispose();
		}
		private void showOptionsWind()
		{
			frmOptions frmOpt = new frmOptions();
			frmOpt.Icon = this.Icon;
			frmOpt.SettingsChanged += new SettingsConf.SettingsChangedDel(frm_SettingsChanged);
			frmOpt.StartPosition = FormStartPosition.CenterScreen;
			frmOpt.ShowInTaskbar = true;
			frmOpt.TopMost = true;
			frmOpt.Show();
			frmOpt.TopMost = false;
		}

		/// <summary>
		/// The owner is the external window found by GetWindowHWND. When that window exists, the
		/// dialog stays out of the taskbar and cannot be minimised, so it stays with that window.
		/// </summary>
		private void ShowPayrollCategoriesWind()
		{
			frmPayrollCategories frmCat = new frmPayrollCategories();
			APIEx apex = new APIEx();
			IntPtr ptr = apex.GetWindowHWND("Pastel Payroll", new string[] { "payroll", "vb6" });
			IWin32Window owner = new APIEx.WindowWrapper(ptr);
			if (ptr != IntPtr.Zero)
			{
				// give max resources to window being viewed..other windows should go to taskbar
				frmCat.ShowInTaskbar = false;
				frmCat.MinimizeBox = false;
			}
			frmCat.ShowDialog(owner);
			frmCat.Dispose();
		}
		/// <summary>
		/// Uses the same owner lookup as the payroll categories window. The form is bound to the
		/// shared due list and wired to the same change handlers as the menu path.
		/// </summary>
		private void ShowRemindersWind()
		{
			frmReminders frmRem = new frmReminders();

			frmRem.Icon = this.Icon;
			frmRem.bsReminders.DataSource = lstDueRmd;
			frmRem.ReminderAdded += new frmReminders.ReminderAddedDel(lst_ReminderAdded);
			frmRem.ReminderDeleted += new frmReminders.ReminderDeletedDel(lst_ReminderDeleted);
			frmRem.ReminderChanged += new frmReminders.ReminderChangedDel(lst_ReminderHasChanged);
			APIEx apex = new APIEx();
			IntPtr ptr = apex.GetWindowHWND("Pastel Payroll", new string[] { "payroll", "vb6" });
			IWin32Window owner = new APIEx.WindowWrapper(ptr);
			if (ptr != IntPtr.Zero)
			{
				// give max resources to window being viewed..other windows should go to taskbar
				frmRem.ShowInTaskbar = false;
				frmRem.MinimizeBox = false;
			}
			frmRem.ShowDialog(owner);
			frmRem.Dispose();
		}
		/// <summary>
		/// Any exception from Abort is ignored so that shutdown keeps going through the remaining
		/// threads.
		/// </summary>
		private void KillThread(Thread thToKill)
		{
			try
			{
				if (thToKill != null)
					thToKill.Abort();
			}
			catch
			{
				// N.B. ...ignore
			}
		}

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
		/// The menu captions here contain {0} format placeholders that Load fills with counts.
		/// tmrReminders gets no Tick handler here, so Load attaches it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.cmApp = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miReminders = new System.Windows.Forms.ToolStripMenuItem();
			this.nmiNetcashServices = new System.Windows.Forms.ToolStripMenuItem();
			this.miNewsRss = new System.Windows.Forms.ToolStripMenuItem();
			this.miContactUs = new System.Windows.Forms.ToolStripMenuItem();
			this.miOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.miDisable = new System.Windows.Forms.ToolStripMenuItem();
			this.miExit = new System.Windows.Forms.ToolStripMenuItem();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.popupNotifier = new PopupNotifier.PopupNotifierCtrl();
			this.tmrReminders = new System.Windows.Forms.Timer(this.components);
			this.tmrDue = new System.Windows.Forms.Timer(this.components);
			this.cmApp.SuspendLayout();
			this.SuspendLayout();
			// 
			// notifyIcon
			// 
			this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.notifyIcon.BalloonTipText = "Right mouse click to access the options";
			this.notifyIcon.BalloonTipTitle = "Lumen Link Services is currently running...";
			this.notifyIcon.ContextMenuStrip = this.cmApp;
			this.notifyIcon.Text = "Lumen Link Services";
			this.notifyIcon.Visible = true;
			this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
			this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
			// 
			// cmApp
			// 
			this.cmApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.miReminders,
				this.nmiNetcashServices,
				this.miNewsRss,
				this.miContactUs,
				this.miOptions,
				this.miDisable,
				this.miExit});
			this.cmApp.Name = "contextMenuStrip1";
			this.cmApp.Size = new System.Drawing.Size(167, 180);
			// 
			// miReminders
			// 
			this.miReminders.Name = "miReminders";
			this.miReminders.Size = new System.Drawing.Size(166, 22);
			this.miReminders.Text = "&Reminders ({0})";
			this.miReminders.Click += new System.EventHandler(this.miReminders_Click);
			// 
			// nmiNetcashServices
			// 
			this.nmiNetcashServices.Name = "nmiNetcashServices";
			this.nmiNetcashServices.Size = new System.Drawing.Size(166, 22);
			this.nmiNetcashServices.Text = "&Netcash Services";
			this.nmiNetcashServices.Click += new System.EventHandler(this.nmiNetcashServices_Click);
			// 
			// miNewsRss
			// 
			this.miNewsRss.Name = "miNewsRss";
			this.miNewsRss.Size = new System.Drawing.Size(166, 22);
			this.miNewsRss.Text = "&News ({0})";
			this.miNewsRss.Click += new System.EventHandler(this.miNewsRss_Click);
			// 
			// miContactUs
			// 
			this.miContactUs.Name = "miContactUs";
			this.miContactUs.Size = new System.Drawing.Size(166, 22);
			this.miContactUs.Text = "&Contact Us";
			this.miContactUs.Visible = false;
			this.miContactUs.Click += new System.EventHandler(this.miContactUs_Click);
			// 
			// miOptions
			// 
			this.miOptions.Name = "miOptions";
			this.miOptions.Size = new System.Drawing.Size(166, 22);
			this.miOptions.Text = "&Options";
			this.miOptions.Click += new System.EventHandler(this.miOptions_Click);
			// 
			// miDisable
			// 
			this.miDisable.Name = "miDisable";
			this.miDisable.Size = new System.Drawing.Size(166, 22);
			this.miDisable.Text = "&Disable";
			this.miDisable.Click += new System.EventHandler(this.miDisable_Click);
			// 
			// miExit
			// 
			this.miExit.Name = "miExit";
			this.miExit.Size = new System.Drawing.Size(166, 22);
			this.miExit.Text = "&Exit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// defaultLookAndFeel1
			// 
			this.defaultLookAndFeel1.LookAndFeel.SkinName = "The Asphalt World";
			// 
			// popupNotifier
			// 
			this.popupNotifier.BorderColor = System.Drawing.Color.FromArgb(208, 16, 58);
			this.popupNotifier.ContentFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.popupNotifier.ContentText = "";
			this.popupNotifier.FooterText = null;
			this.popupNotifier.HeaderColor = System.Drawing.Color.DarkRed;
			this.popupNotifier.Image = null;
			this.popupNotifier.ImageDelete = null;
			this.popupNotifier.ImageDeleteSize = new System.Drawing.Size(16, 16);
			this.popupNotifier.ImagePosition = new System.Drawing.Point(12, 21);
			this.popupNotifier.ImageSize = new System.Drawing.Size(32, 32);
			this.popupNotifier.OptionsMenu = null;
			this.popupNotifier.Size = new System.Drawing.Size(250, 100);
			this.popupNotifier.Tag = null;
			this.popupNotifier.TextPadding = new System.Windows.Forms.Padding(0);
			this.popupNotifier.TitleFont = new System.Drawing.Font("Segoe UI", 8.727273F);
			this.popupNotifier.TitleText = null;
			this.popupNotifier.WebLinkColor = System.Drawing.Color.Purple;
			this.popupNotifier.WebLinkFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.popupNotifier.WebLinkText = "link";
			this.popupNotifier.Close += new PopupNotifier.PopupNotifierCtrl.CloseEventHandler(this.popupNotifier_Close);
			this.popupNotifier.ClickLink += new PopupNotifier.PopupNotifierCtrl.ClickPopupEventHandler(this.popupNotifier_ClickLink);
			this.popupNotifier.EditClick += new PopupNotifier.PopupNotifierCtrl.ClickPopupEventHandler(this.popupNotifier_EditClick);
			this.popupNotifier.DeleteClick += new PopupNotifier.PopupNotifierCtrl.ClickPopupEventHandler(this.popupNotifier_DeleteClick);
			this.popupNotifier.WebClickLink += new PopupNotifier.PopupNotifierCtrl.ClickPopupEventHandler(this.popupNotifier_WebClickLink);
			// 
			// tmrDue
			// 
			this.tmrDue.Interval = 10000;
			this.tmrDue.Tick += new System.EventHandler(this.tmrDue_Tick);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(323, 160);
			this.Name = "frmMain";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
			this.cmApp.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Orders reminders by adding up scores. A later next-run time is worth 2 points and a
		/// smaller Priority value is worth 1. The higher total sorts later, so next-run time always
		/// wins and Priority only breaks ties.
		/// </summary>
		private class ReminderComparer : IComparer<Reminder>
		{
			#region IComparer<Reminder> Members

			/// <summary>
			/// Nulls sort first. Example: x runs in 5 minutes with priority 0, and y runs in 1
			/// minute with priority 3. x gets 2 points for the later time and 1 for the smaller
			/// priority, giving 3 against 0, so x sorts after y.
			/// </summary>
			public int Compare(Reminder x, Reminder y)
			{
				if (Object.ReferenceEquals(x, y))
					return 0;
				if (Object.ReferenceEquals(y, null))
					return 1;
				if (Object.ReferenceEquals(x, null))
					return -1;

				int xScore = 0, yScore = 0;
				int Comp = x.RunsInNextTimeSpan.CompareTo(y.RunsInNextTimeSpan);
				if (Comp == 1)
					xScore = xScore + 2;
				else if (Comp == -1)
					yScore = yScore + 2;
				// 1 / -1 = compare prioroty
				int xp = (Int32)x.Priority;
				int yp = (Int32)y.Priority;
				if (xp < yp)
					xScore++;
				else if (xp != yp)
					yScore++;
				return xScore.CompareTo(yScore);
			}
			#endregion
		}

		/// <summary>
		/// Replaces two grid customisation captions and leaves every other grid string as the
		/// default. Load installs it as the active grid localizer.
		/// </summary>
		private class MyLocalizer : GridLocalizer
		{
			public override string GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId id)
			{
				switch (id)
				{
					case DevExpress.XtraGrid.Localization.GridStringId.CustomizationCaption:
						return "Customise";
					case DevExpress.XtraGrid.Localization.GridStringId.CustomizationGap:
						return "Drag and drop columns here to customise layout";
				}
				return base.GetLocalizedString(id);
			}
		}


    }
}
