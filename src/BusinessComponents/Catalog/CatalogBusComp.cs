using System.Collections.Generic;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.DataAccess.Layout;

namespace TrackPLAN.BusinessComponents.Catalog
{
	#region Structure Definitions
	/// <summary>
	/// Describes the general settings of a track catalog.
	/// </summary>
	public struct CatalogProfile
	{
		/// <summary>
		/// The catalog version.
		/// </summary>
		public string Version;

		/// <summary>
		/// The catalog name.
		/// </summary>
		public string Name;

		/// <summary>
		/// The catalog reference.
		/// </summary>
		public string Reference;

		/// <summary>
		/// The scale of the catalog.
		/// </summary>
		public string Scale;

		/// <summary>
		/// The space between the rail lines.
		/// </summary>
		public float LineSpace;

		/// <summary>
		/// The width of the rail lines.
		/// </summary>
		public float LineWidth;
		
		/// <summary>
		/// The width of the track.
		/// </summary>
		public float TrackWidth;

		/// <summary>
		/// Identifies whether the profile is the empty default profile.
		/// </summary>
		public bool IsEmpty;

		
		/// <summary>
		/// Gets an empty <see cref="CatalogProfile"/> instance.
		/// </summary>
		/// <value>The empty <see cref="CatalogProfile"/> instance.</value>
		public static CatalogProfile Empty
		{
			get
			{
				CatalogProfile oProfile;
				// Empty is built fresh on every access with HO defaults, and IsEmpty marks it as
				// the fallback profile.
				oProfile.Version = "0.0";
				oProfile.Name = "Default";
				oProfile.Reference = "default";
				oProfile.Scale = "HO";
				oProfile.LineSpace = 16.5f;
				oProfile.LineWidth = 1.0f;
				oProfile.TrackWidth = 37.5f;
				oProfile.IsEmpty = true;
				return oProfile;
			}
		}

		/// <summary>
		/// Retrieves the calculated height for text glyph items that appear for some specific tracks.
		/// </summary>
		/// <param name="zoomLevel">The zoom level of the window.</param>
		/// <returns>The calculated height of text glyph items.</returns>
		public float GetBigTextHeight(float zoomLevel)
		{
			// The text height is scaled from the wider of track width and line space, never below
			// 4. With the default 37.5 and zoom 1, this gives 0.7 × 37.5 = 26.25.
			return 0.7f * System.Math.Max(System.Math.Max(TrackWidth, LineSpace), 4.0f) * zoomLevel;
		}

		/// <summary>
		/// Retrieves the calculated height for text glyph items that appear for some specific rails.
		/// </summary>
		/// <param name="zoomLevel">The zoom level of the window.</param>
		/// <returns>The calculated height of text glyph items.</returns>
		public float GetSmallTextHeight(float zoomLevel)
		{
			// Same base as the big text height at 0.5; the default profile at zoom 1 gives 18.75.
			return 0.5f * System.Math.Max(System.Math.Max(TrackWidth, LineSpace), 4.0f) * zoomLevel;
		}
	}
	#endregion Structure Definitions

	#region Class Declaration
	/// <summary>
	/// Defines a class that embodies concrete catalog behavior.
	/// </summary>
	internal class CatalogBusComp : List<TrackBusComp>
	{
		#region Member Attributes
		/// <summary>
		/// The profile that identifies the catalog.
		/// </summary>
		private CatalogProfile _profile;

		/// <summary>
		/// Identifies whether the catalog is active.
		/// </summary>
		private bool _active;
		#endregion
		#region Interface
		#region Properties

		/// <summary>
		/// Gets name of the track catalog.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			// Profile is a struct, so assigning it copies it; changing a field on the returned
			// value does not alter the catalog.
			get { return _profile.Name; }
		}

		/// <summary>
		/// Gets or sets the catalog profile attribute.
		/// </summary>
		/// <value>The <see cref="CatalogProfile"/> instance.</value>
		public CatalogProfile Profile
		{
			get { return _profile; }
			set { _profile = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="CatalogBusComp"/> is active.
		/// </summary>
		/// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
		public bool Active
		{
			get { return _active;}
			set { _active = value;}
		}
		#endregion
		#endregion
		#region Lifecycle
		/// <summary>
		/// Initializes a new instance of the <see cref="CatalogBusComp"/> class.
		/// </summary>
		public CatalogBusComp()
		{
			_profile = CatalogProfile.Empty;
			// New catalogs start active, with the empty default profile until one is assigned.
			_active = true;
		}
		#endregion

		#region Routines
        #region Object overrides
		/// <summary>
		/// Provides a string representation of the concrete catalog type which should be
		/// used for debugging purpose only. 
		/// </summary>
		/// <returns>string representing the concrete object type. 
		/// </returns>
		/// <remarks>
		/// Returned string does not indicate the state of the catalog, method is overridden
		/// to provide developer with a mean to show name object type in debugger.
		/// </remarks>
		public override string ToString()
		{
			return _profile.Name;
		}
		#endregion Object overrides

        #region Modifiers
		/// <summary>
		/// Saves the selected track to the system clipboard.
		/// </summary>
		/// <param name="track">The selected track.</param>
		/// <returns><c>true</c> if clipboard succesfully prepared with data, otherwise <c>false</c>.</returns>
		public static bool SaveToClipboard(TrackBusComp track)
		{
			string sXml = ModuleDal.SaveSelection(track);
			if (!string.IsNullOrEmpty(sXml))
			{
				Clipboard.SetText(sXml);
				return true;
			}
			else
			{
				// The clipboard is cleared when serialisation yields nothing, so older content is
				// not pasted by mistake.
				Clipboard.Clear();
				return false;
			}
		}
		#endregion Modifiers
		#endregion
	}
	#endregion Class Declaration
}
