namespace TrackPLAN
{
    using System;
    using System.IO;

    using System.Windows.Forms;

    using TrackPLAN.ApplicationFramework.Windows;
    using TrackPLAN.BusinessComponents.Helpers;
    using TrackPLAN.UserInterface.ErrorHandling;
    using TrackPLAN.UserInterface.Forms;

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AboutDialog.ShowSplashScreen();
            Application.DoEvents();

            // When another instance accepted a file, this one only closes its splash screen and
            // exits.
            if (!UseExistingInstance())
            {
                // Continue only if user has selected language
                if (InterfaceHelper.Initialize())
                {
                    ExceptionHandler.Initialize();

                    // The main form runs only once language choice and activation both succeed.
                    if (LicenceHelper.CheckForActivation())
                    {
                        // Runs the application
                        try
                        {
                            // Start tracing if required
                            if (!String.IsNullOrEmpty(Properties.Settings.Default.TraceCode.Trim()))
                            {
                                TracingHelper.StartTracing(Properties.Settings.Default.TraceTarget, Properties.Settings.Default.TraceCode);
                            }
                            
                            Application.Run(new MainForm());
                            
                            // Settings are saved only after the main form closes normally; an
                            // exception skips the save.
                            Properties.Settings.Default.Save();
                        }
                        finally
                        {
                            TracingHelper.EndTracing();
                        }
                    }
                }
            }
            else
            {
                AboutDialog.AbortSplashScreen();
            }
        }

        /// <summary>
        /// This method search for the first instance of TrackPLAN by looking for the current process name and passes the file arguments to that instance. 
        /// Once it is complete, we want to close this instance of the application.
        /// </summary>
        private static bool UseExistingInstance()
        {
            string fileName = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            string[] args = Environment.GetCommandLineArgs();
            bool result = false;

            // Stop at the first file passed on successfully
            foreach (string fileArg in args)
            {
                // Only existing files with the exact, case-sensitive ".tpm" extension are handed
                // on.
                if (File.Exists(fileArg) && Path.GetExtension(fileArg) == ".tpm")
                {
                    // The running copy is found by this executable's name. The loop stops after
                    // the first file it accepts, so later files are not sent.
                    result |= Win32.SendArgs(fileName, fileArg);
                    if (result)
                    {
                        break;
                    }
                }
            }

            return result;
        }
    }
}
