/*
 * Tests the message the update check shows, first against a local stub server that reports a
 * version, then against a port where nothing listens. CheckForUpdate arranges the answer to the
 * message box, swaps in the URL under test, and restores the saved URL in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Net;
using TrackPLAN.Properties;
using Xunit;

namespace TrackPLAN.Tests
{
  public class UpdateTests
  {
    /// <summary>
    /// Runs the update check and gives the text of the message box it shows.
    /// </summary>
    private static string CheckForUpdate(string url)
    {
      // Set up before the check, since the check shows a modal message box. The text is read only
      // after the box has been closed.
      Func<string> message = TestProgram.AnswerMessage();
      string savedUrl = Settings.Default.UpdateUrl;
      try
      {
        Settings.Default.UpdateUrl = url;
        new CheckForUpdateBusComp().CheckForUpdate();
      }
      finally
      {
        Settings.Default.UpdateUrl = savedUrl;
      }
      return message();
    }

    private static Process StartServer(string version, out string url)
    {
      // The stub script is five folders above the test output folder, under stubs.
      string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "update_server.py");
      ProcessStartInfo start = new ProcessStartInfo("python3", "\"" + script + "\" " + version);
      start.UseShellExecute = false;
      start.RedirectStandardOutput = true;
      Process server = Process.Start(start);
      // The server's first line of output is the URL to call.
      url = server.StandardOutput.ReadLine();
      return server;
    }

    [Fact]
    public void UpdateCheckTellsOfANewVersionOrThatNoneIsNeeded()
    {
      TestProgram.Start();
      string current = Application.ProductVersion;
      string url;
      Process server = StartServer("99.1", out url);
      try
      {
        Assert.Equal("The version 99.1 of TrackPLAN is available.", CheckForUpdate(url));
      }
      finally
      {
        // Killed in finally, so the server does not outlive a failed assert.
        server.Kill();
      }

      // A server that reports the running version gives the up-to-date message.
      server = StartServer(current, out url);
      try
      {
        Assert.Equal("TrackPLAN is up to date (version " + current + ").", CheckForUpdate(url));
      }
      finally
      {
        server.Kill();
      }
    }

    [Fact]
    public void UpdateCheckWithNoServerTellsOfTheError()
    {
      TestProgram.Start();
      // Port 0 lets the system pick a free port. Stopping the listener leaves that port with
      // nothing listening when the check runs.
      TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();

      Assert.Equal("The update check failed: the update server could not be reached.",
        CheckForUpdate("http://127.0.0.1:" + port + "/service/service_trackplan_update.php"));
    }
  }
}
