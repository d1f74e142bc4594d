using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.Resources;

namespace TrackPLAN.UserInterface.Forms
{
  /// <summary>
  /// Asks for the e-mail address and the activation key; LicenceHelper checks them.
  /// </summary>
  internal partial class ActivationDialog : Form
  {
    public string Email
    {
      get { return txtEmail.Text; }
    }

    public string Key
    {
      get { return txtKey.Text; }
    }

    public ActivationDialog()
    {
      InitializeComponent();
      InterfaceHelper.InitializeFormInterface(this);

      Icon = SR.TrackPLAN;
    }
  }
}
