using System.Windows.Forms;
using System.ComponentModel;


namespace TrackPLAN.UserInterface.UserControls.Layout
{
	/// <summary>
	/// A WinForms control that keeps the arrow keys for itself rather than letting them move focus.
	/// </summary>
	internal class LayoutBox : UserControl
	{
		#region Méthodes

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
				
		#endregion

		#region Méthodes
		
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
		}
		
		#endregion


		#region Ctrôleur

		/// <summary>
		/// Creates UserControl
		/// </summary>
		public LayoutBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		/// <summary>
		/// Creates UserControl and adds it to the specified container
		/// </summary>
		/// <param name="container">Container object for the UserControl</param>
		public LayoutBox(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		#endregion

		#region Autres

		/// <summary>
		/// Reporting the arrows as input keys makes them reach KeyDown instead of being taken for
		/// navigation.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;

				default:
					return base.IsInputKey(keyData);
			}
		}
		
		#endregion
	}
}
