using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.UserInterface.ErrorHandling;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TrackPLAN.Tests
{
  /// <summary>
  /// Sets up what the program sets up at its start, behind the licence check: its data files in the
  /// program's folder (under dotnet test that is the test host's folder), the interface strings,
  /// the catalogues and the stock.
  /// </summary>
  internal static class TestProgram
  {
    static TestProgram()
    {
      foreach (string fileName in new[] { "Interface.en.xml", "Standard.tpc" })
      {
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName), Path.Combine(Application.StartupPath, fileName), true);
      }
      InterfaceHelper.Initialize();
      ExceptionHandler.Initialize();
      General.LoadCatalogs();
      General.LoadStock();
    }

    public static void Start()
    {
    }

    /// <summary>
    /// A new piece of the standard catalogue, as the catalogue panel hands it on.
    /// </summary>
    public static TrackBusComp Piece(string reference)
    {
      Start();
      return General.Catalogs[0].Find(track => track.Ref == reference).Clone();
    }

    public static string TempFile(string extension)
    {
      return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
    }

    /// <summary>
    /// A control or menu item the designer keeps private.
    /// </summary>
    public static T Field<T>(object owner, string name)
    {
      Type type = owner.GetType();
      while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
      {
        type = type.BaseType;
      }
      return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>
    /// A right click at a point of a control, as the mouse gives it.
    /// </summary>
    public static void RightClick(Control control, int x, int y)
    {
      Mouse(control, "OnMouseDown", MouseButtons.Right, x, y);
      Mouse(control, "OnMouseUp", MouseButtons.Right, x, y);
    }

    /// <summary>
    /// A mouse event (OnMouseDown, OnMouseMove, OnMouseUp) of a control at a point.
    /// </summary>
    public static void Mouse(Control control, string onEvent, MouseButtons button, int x, int y)
    {
      MouseEventArgs args = new MouseEventArgs(button, 1, x, y, 0);
      typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
    }

    /// <summary>
    /// Closes the next message box and gives its text (a field of Mono's message box window).
    /// </summary>
    public static Func<string> AnswerMessage()
    {
      string text = null;
      Answer("MessageBoxForm", form =>
      {
        text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        form.DialogResult = DialogResult.OK;
      });
      return () => text;
    }

    /// <summary>
    /// Answers the next file dialog with a file name, as typed in it and confirmed (Mono's dialog form).
    /// </summary>
    public static void AnswerFileDialog(string fileName)
    {
      Answer("DialogForm", form =>
      {
        FileDialog dialog = (FileDialog)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        Field<ComboBox>(dialog, "fileNameComboBox").Text = fileName;
        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
      });
    }

    /// <summary>
    /// Answers the next modal window whose type is named typeName (a message box is a
    /// "MessageBoxForm") once it is open.
    /// </summary>
    public static void Answer(string typeName, Action<Form> answer)
    {
      Timer timer = new Timer { Interval = 50 };
      timer.Tick += delegate
      {
        foreach (Form form in Application.OpenForms)
        {
          if (form.GetType().Name == typeName && form.Visible)
          {
            timer.Stop();
            answer(form);
            return;
          }
        }
      };
      timer.Start();
    }
  }
}
