/*
 * Picks a startup path from the first command-line argument. One path writes a Windows event-log
 * entry, relaunching itself elevated first if needed. Another opens the reminder-add window. The
 * default path starts the single-instance tray form with a local HTTP listener. The tray path
 * skips its instance check only in add mode, so a reminder window can open while the tray instance
 * keeps the named mutex. Before any form is created, Main sets a process-wide certificate callback
 * and wires the exception handlers. It also stores the tray form in currentMain, so the UI
 * exception handler can close it before exiting.
 */
using SageCSSDK;
using SageCSSDK.Kernal.Http;
using SageCSSDK.Kernal.UtilityCls;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Notifier
{
    static class Program
    {
        /// <summary>
        /// Assigned only on the tray path, just before the form is shown, so it is still null in
        /// add mode; the handlers below use null-conditional Close for that case.
        /// </summary>
        internal static frmMain currentMain = null;
        /// <summary>
        /// The mutex name joins a fixed identifier with the process name. It is created unowned, taken
        /// by the tray instance in Main, and kept in a static field so it lives until the process
        /// exits. Without a Global\ prefix, the name is scoped to the current session.
        /// </summary>
        static Mutex mutex = new Mutex(false, string.Format(@"{0}{1}", "53f58b6d-d3ce-44ac-98bd-90dbb3db7147", Process.GetCurrentProcess().ProcessName));

        internal static readonly string SecKey = "<SECRET_KEY>";
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // This flag decides both whether the mutex is taken and which form Application.Run
            // drives.
            bool hitAddMode = false;
            string argumentInput = string.Empty;

            //Gets the first argument and stores in a string
            if (args.Length > 0)
            {
                // Only args[0] is examined; further arguments are ignored and any other first
                // argument falls through to the normal tray start.
                if (args[0] == "-addrmd")
                {
                    hitAddMode = true;
                    argumentInput = args[0];
                }
                else if (args[0] == "-createlog")
                {
                    // When not elevated, the program starts another copy of itself with the same
                    // argument and exits; that elevated copy then takes the branch below and
                    // writes the entry.
                    if(!LibUtility.isAdminRunning())
                    {
                        argumentInput = args[0];
                        LibUtility.RunElevated(Application.ExecutablePath, argumentInput);
                        return;
                    }

                    // Writes an Information-level entry through the exception logger, then exits
                    // without creating any window or taking the mutex.
                    LibUtility.LogException(new Exception("ZensaRo Windows Log Entry Created"), string.Empty, EventLogEntryType.Information);
                    return;
                }
            }

            //Check if another instance of the extension is running
            if (!hitAddMode)
            {
                // A zero timeout makes this a single non-blocking try: true means this process now
                // owns the mutex and keeps it until exit, false means another instance in the
                // session holds it, so this one returns silently.
                if (!mutex.WaitOne(TimeSpan.Zero, true))
                    return; // Already running.
            }

            // The callback is process-wide, so every later HTTPS connection made through
            // ServicePointManager-based classes is validated by
            // CertCheck.ValidateServerCertificate.
            ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback
            (CertCheck.ValidateServerCertificate);


            // CatchException sends exceptions thrown on the UI thread to ThreadException instead
            // of ending the process; Windows Forms requires this call, like the text-rendering
            // default below, before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            // This handler receives exceptions from non-UI threads; it only logs them and cannot
            // keep the process alive.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //Check if this thread is installed in correct folder
            if (new SageCSSDK.Kernal.NotifierFunc.Notifier().ProgramDirectory == string.Empty)
            {
                // An empty ProgramDirectory stops startup here, before any form, listener or
                // message loop exists.
                MessageBox.Show(string.Format("Please make sure that the Connected Services Library is installed for user, {0}!", Environment.UserName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            //Check if reminder is being added
            if (hitAddMode)
            {
                // Running with a form ends the message loop when that form closes, so add mode
                // exits together with the reminder window.
                Application.Run(new frmReminderAdd());
            }
            else
            {
                try
                {
                    // Any exception is swallowed so a failure here never blocks startup.
                    APIEx.RefreshTrayArea();
                }
                catch
                { }
                

                // The form is built before the service starts so its handler can be attached
                // immediately afterwards.
                frmMain frmExtension = new frmMain();
                try
                {
                    // If starting the service throws, the handler is never attached, the error is
                    // logged, and the main window still runs without serving path requests.
                    HttpService.StartHttpService(HttpService.CreateNewLogonUserFreePort());
                    HttpService.ProcessPathRequest += new HttpService.ProcessPathRequestDel(frmExtension.HttpService_ProcessPathRequest);
                }
                catch (Exception ex)
                {
                    LibUtility.LogException(ex, "Http Service", EventLogEntryType.Error);
                }

                currentMain = frmExtension;
                frmExtension.Show();

                // Running without a form keeps the loop alive regardless of frmMain's visibility;
                // it ends when Application.Exit is called, as the handlers below do.
                Application.Run();
            }
            
        }

        /// <summary>
        /// Unwraps at most one level: a wrapper exception with an inner exception shows the inner
        /// message, and deeper nesting is not followed. Answering Yes returns and the message loop
        /// carries on; No closes the main form and exits.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs t)
        {
            try
            {
                Exception caught = t.Exception;
                if (caught.InnerException != null)
                    caught = caught.InnerException;

                if (DevExpress.XtraEditors.XtraMessageBox.Show(caught.Message, "Application Error: Do you want to Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                { currentMain?.Close(); Application.Exit(); }
            }
            catch (Exception ex)
            {
                // Reached if showing the question dialog itself throws; the app then reports that
                // error with a plain message box and exits without asking.
                MessageBox.Show(ex.Message, "Fatal Windows Forms Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                currentMain?.Close(); Application.Exit();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // If ExceptionObject is not an Exception the cast throws inside the try, so that
                // case, like any logging failure, ends in Application.Exit.
                LibUtility.LogException((Exception)e.ExceptionObject, null, EventLogEntryType.Error);
            }
            catch
            { Application.Exit(); }
            
        }

        

        static void TestYodlee()
        {
            string YContentID = "15334D6D-5BE0-458D-ADE3-81A57C1DFBED";
            SageCSSDK.Kernal.Yodlee.YodleeAPI yb = new SageCSSDK.Kernal.Yodlee.YodleeAPI();
            SageCSSDK.Kernal.Yodlee.YodleeData yd = new SageCSSDK.Kernal.Yodlee.YodleeData();
            SageCSSDK.Kernal.Yodlee.YRefreshResponse AdditionalStatus = new SageCSSDK.Kernal.Yodlee.YRefreshResponse();
            SageCSSDK.Kernal.Yodlee.YRefreshStatusInfo yb_status = new SageCSSDK.Kernal.Yodlee.YRefreshStatusInfo();
            SageCSSDK.Kernal.Yodlee.YLinkedUserBankAccountType[] Linked_Accounts = null;
            YContentID = "83ecf88c-421f-2c3b-ad2e-e281e9081ac6";
            
            yb.SecKey = "<SECRET_KEY>";
            string userToken = yb.RegisterUpdateYodleeUser("532488", 3, "user@customer.example");

            var x_banks = yb.GetUserBanks( userToken, YContentID);
            if(x_banks.Count()>0)
            {
                x_banks.ToList().ForEach(x => { string x2 = string.Format("Bank:, {0}, YContentID: {1} ", x, x.YContentID); });
            }

            var x_banks_avail = yb.SearchBank("dag");

            x_banks_avail.ToList().ForEach(x =>
            {
                return;
            });
            var fields = yb.GetBankLoginFields(x_banks_avail[0].YContentServiceID);

            fields.ToList().ForEach(x =>
            {
                return;
            });
            fields[0].Value = "demo.user";
            fields[1].Value = "<PASSWORD>";

            
            yb.LinkBankServiceToUser(userToken, YContentID, x_banks_avail[0].YContentServiceID, ref fields);

            var user_banks = yb.GetUserBanks( userToken, YContentID);

            int ou = 0;
            while (true)
            { 
                Linked_Accounts = yb.RefreshBankAccountsFromLinkedService(userToken,user_banks[0].YContentID, ref yb_status);

                if (Linked_Accounts.Length == 0 && yb_status.StatusCode != 0)
                {
                    if (MessageBox.Show(yb_status.StatusMessage, yb_status.StatusDecription, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1)
                        == DialogResult.Cancel)
                    {
                        return;
                    }
                    else
                    {
                        AdditionalStatus = yb.RefreshLinkedItem(userToken, user_banks[0].YContentID, AdditionalStatus.RefreshContainer);

                        if (!AdditionalStatus.Success || AdditionalStatus.IsRefreshing)
                        {
                            MessageBox.Show(AdditionalStatus.ErrMessage, "Refresh in Progress!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else if (AdditionalStatus.RefreshContainer.ReqAdditionalFlds)
                        {
                            if (AdditionalStatus.RefreshContainer.MFAFieldInfoReq.Count() > 0)
                            {
                                AdditionalStatus.RefreshContainer.MFAFieldInfoReq[0].Value = "123456";
                            }
                            else if (AdditionalStatus.RefreshContainer.MFAQuestionInfoReq.Count() > 0)
                            {
                                AdditionalStatus.RefreshContainer.MFAQuestionInfoReq[0].Answer = "<ANSWER_1>";
                                AdditionalStatus.RefreshContainer.MFAQuestionInfoReq[1].Answer = "<ANSWER_2>";
                            }
                            AdditionalStatus = yb.RefreshLinkedItem(userToken, user_banks[0].YContentID, AdditionalStatus.RefreshContainer);
                        }

                        if (ou == 0)
                        {
                            continue;
                        }
                    }
                }


                yb.InsertNewForcedBankRequestFeed(userToken, Linked_Accounts[1].BankAccGuid, DateTime.Today.AddYears(-2), ref yb_status);
                if (yb_status.StatusCode == 0)
                {
                    return;
                }

                ou = 1;
            }
        }
    }
}
