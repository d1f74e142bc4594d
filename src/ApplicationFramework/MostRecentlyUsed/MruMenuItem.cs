using System;
using System.Windows.Forms;

namespace TrackPLAN.ApplicationFramework.MostRecentlyUsed
{
	#region Class Declaration
	/// <summary>
	/// Specialized MenuItem for MostRecentlyUsed (MRU) items.
	/// </summary>
	/// <remarks>
	/// Nested MenuItems are supported, but using one level deep only.
	/// </remarks>
	internal class MruMenuItem : ToolStripMenuItem
	{
		#region Lifecycle
		/// <summary>
		/// Initializes a new instance of the <see cref="MruMenuItem"/> class.
		/// </summary>
		public MruMenuItem()
		{
			// An empty string is stored rather than null so the Filename cast always returns a
			// string.
			Tag = "";
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MruMenuItem"/> class.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="entryname">The entryname.</param>
		/// <param name="eventHandler">The event handler.</param>
		public MruMenuItem(string filename, string entryname, EventHandler eventHandler)
		{
			// The file path is kept in Tag so the shared click handler can tell which item was
			// clicked, while Text holds the shown entry name.
			Tag = filename;
			Text = entryname;
			Click += eventHandler;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Identifies a file for identification of the correct menu item when clicked.
		/// </summary>
		public string Filename
		{
			// Tag must hold a string; any other object put into Tag makes this cast throw.
			get { return (string) Tag; }
			set { Tag = value; }
		}
		#endregion
	}
	#endregion Class Declaration
}
