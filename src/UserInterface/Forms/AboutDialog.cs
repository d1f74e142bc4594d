using System;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.Resources;

namespace TrackPLAN.UserInterface.Forms
{
  /// <summary>
  /// The about box: product name and version. Also shown, without border and button, as the
  /// splash screen while the program starts.
  /// </summary>
  internal partial class AboutDialog : Form
  {
    private static AboutDialog _splashScreen;

    public AboutDialog()
    {
      InitializeComponent();
      InterfaceHelper.InitializeFormInterface(this);

      Icon = SR.TrackPLAN;
      lblProduct.Text = Application.ProductName;
      lblVersion.Text = Application.ProductVersion;
    }

    /// <summary>
    /// Shows the splash screen and returns at once.
    /// </summary>
    public static void ShowSplashScreen()
    {
      _splashScreen = new AboutDialog();
      _splashScreen.FormBorderStyle = FormBorderStyle.None;
      _splashScreen.btnOk.Visible = false;
      _splashScreen.Show();
    }

    /// <summary>
    /// Closes the splash screen if it is open.
    /// </summary>
    public static void AbortSplashScreen()
    {
      if (_splashScreen != null)
      {
        _splashScreen.Close();
        _splashScreen = null;
      }
    }
  }
}
