/*
 * Hooks both the UI-thread and the app-domain unhandled-exception events to one routine, which
 * shows the exception's message in a localized error box.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.UserInterface.ErrorHandling
{
  /// <summary>
  /// Shows the user any exception that nothing else handles, on the UI thread or elsewhere.
  /// </summary>
  internal static class ExceptionHandler
  {
    /// <summary>
    /// Call before any message loop starts, so that exceptions raised there reach the handler.
    /// </summary>
    public static void Initialize()
    {
      Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
    }

    private static void Show(Exception exception)
    {
      // The string is expected to hold {0} for the message; when it is missing, the key alone is
      // shown.
      string message = string.Format(InterfaceHelper.GetString("ExceptionHandler", "unhandled_error"), exception.Message);
      MessageBox.Show(message, "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
      Show(e.Exception);
    }

    private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      Show((Exception)e.ExceptionObject);
    }
  }
}
