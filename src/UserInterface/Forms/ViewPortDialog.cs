/*
 * Shows a WinForms dialog that hosts the WPF 3D viewport: on load it builds a ViewPortUC and
 * places it in the ElementHost.
 */
using System;
using System.Windows.Forms;

using TrackPLAN.UserInterface.UserControls.Layout;

namespace TrackPLAN.UserInterface.Forms
{
	public partial class ViewPortDialog : Form
	{
		#region Ctor

		public ViewPortDialog()
		{
			InitializeComponent();
		}

		#endregion

		#region Evénements

		private void ViewPortDialog_Load(object sender, EventArgs e)
		{
			ViewPortUC viewPort = new ViewPortUC();
			viewPort.InitializeComponent();
			host.Child = viewPort;
		}

		#endregion
	}
}
