using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace TrackPLAN.ApplicationFramework.Windows
{
  /// <summary>
  /// Hands a file from a second copy of the program to the main window of the running one
  /// (WM_COPYDATA); the main window reads it back with GetCopyDataString.
  /// </summary>
  internal static class Win32
  {
    public const int WM_COPYDATA = 0x004A;

    [StructLayout(LayoutKind.Sequential)]
    private struct CopyDataStruct
    {
      public IntPtr dwData;
      public int cbData;
      public IntPtr lpData;
    }

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref CopyDataStruct lParam);

    /// <summary>
    /// Sends the file name to the main window of another process of that name. False when no such
    /// window can be reached or it did not accept the file.
    /// </summary>
    public static bool SendArgs(string processName, string fileName)
    {
      try
      {
        int currentId = Process.GetCurrentProcess().Id;
        foreach (Process process in Process.GetProcessesByName(processName))
        {
          if (process.Id != currentId && process.MainWindowHandle != IntPtr.Zero)
          {
            IntPtr text = Marshal.StringToHGlobalUni(fileName);
            try
            {
              CopyDataStruct data = new CopyDataStruct { dwData = IntPtr.Zero, cbData = (fileName.Length + 1) * 2, lpData = text };
              return SendMessage(process.MainWindowHandle, WM_COPYDATA, IntPtr.Zero, ref data) != IntPtr.Zero;
            }
            finally
            {
              Marshal.FreeHGlobal(text);
            }
          }
        }
      }
      catch (Exception)
      {
        // No window system to send to (no user32 library, as under Mono).
      }
      return false;
    }

    /// <summary>
    /// The text carried by a WM_COPYDATA message's lParam.
    /// </summary>
    public static string GetCopyDataString(IntPtr lParam)
    {
      CopyDataStruct data = (CopyDataStruct)Marshal.PtrToStructure(lParam, typeof(CopyDataStruct));
      return Marshal.PtrToStringUni(data.lpData);
    }
  }
}
