/*
 * Starts the update launcher as a single-instance Windows Forms app. It parses the command line
 * into a static parser, optionally checks that the company site answers, then passes the arguments
 * to SingleInstanceApp.Run. OnCreateMainForm reads that same static parser, so the parser must be
 * set before Run is called. An unreachable site ends the launch quietly, after an error box unless
 * silent mode is on. Other exceptions go to stderr and set exit code 1.
 */
using System;
using System.Windows.Forms;
using DVDVideoSoft.Resources;
using AldeMex;
using Microsoft.VisualBasic.ApplicationServices;
using System.Net;

namespace UpdateLauncher
{
	internal static class UpdateBootstrap
	{
        /// <summary>
        /// Assigned in Main before Run and read later by OnCreateMainForm.
        /// </summary>
        static CmdLineParser _arglist;

        /// <summary>
        /// Главная точка входа приложения.
        /// </summary>
        internal static void Main()
        {
            string[] strArgs;
            SingleInstanceApp singleInstanceApp = null;

                strArgs = Environment.GetCommandLineArgs();

                singleInstanceApp = new SingleInstanceApp();

                try
                {
                    _arglist = new CmdLineParser(strArgs);
                    // When DontCheckConnection is set, the site check is skipped entirely.
                    if ((false == _arglist.DontCheckConnection) && TryReachCompanySite() == false)
                    {
                        if(false == _arglist.SilentMode)
                            MessageBox.Show(null,CommonData.CannotConnectToTheServer,
                            CommonData.Error, MessageBoxButtons.OK,  MessageBoxIcon.Error);
                        
                        // Thrown only to reach the empty catch below, which ends Main without
                        // running the app.
                        throw new DVDVideoSoft.AppFxApi.CaughtAndHandledException();
                    }
                    singleInstanceApp.Run(strArgs);                     
                }
                catch (DVDVideoSoft.AppFxApi.CaughtAndHandledException)
                {
                }
                catch (NoStartupFormException)
                {
                    // With /NoUI no main form is created, and Run ends here.
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    Environment.ExitCode = 1;
                }
        }

		public static bool TryReachCompanySite()
		{
			try
			{
				// Any exception while building the URI, creating the request or getting the
				// response is caught below and reported as false.
				Uri uri = new Uri(DVDVideoSoft.Utils.DvsUrls.CompanyRootUrl);
				var request = WebRequest.Create(uri);
				var response = request.GetResponse();
                response.Close();
                response = null;

                return true;
			}
			catch
			{
                return false;
			}
		}

		public class SingleInstanceApp : WindowsFormsApplicationBase
		{
			public SingleInstanceApp()
			{
	            // A second launch raises StartupNextInstance in this first process instead of
	            // starting a new one.
	            base.IsSingleInstance = true;
				base.EnableVisualStyles = true;

	            this.StartupNextInstance += SingleInstanceApp_StartupNextInstance;
	        }

			void SingleInstanceApp_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
			{
				e.BringToForeground = true;
				MainForm.Show();
			}


	        protected override void OnCreateMainForm()
	        {
				if(null != UpdateBootstrap._arglist)
				{
	                // With NoUIFlag set, no main form is assigned, and for the Update component
	                // only the parser is configured.
	                if (UpdateBootstrap._arglist.NoUIFlag == false)
	                {
						MainForm = new frmMainDVSUpgrade(UpdateBootstrap._arglist);
	                }
	                else if (UpdateBootstrap._arglist.component == Component.Update)
	                {
						frmMainDVSUpgrade.ConfigureParser(UpdateBootstrap._arglist);
	                }
	            }
	        }
		}
	}
}
