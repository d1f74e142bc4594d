using System;
using System.Drawing;

namespace TrackPLAN.ApplicationFramework.EventArguments
{
	#region AspectChangedEventArgs Class
	/// <summary>
	///     Args for change notification.
	/// </summary>
	internal class AspectChangedEventArgs : EventArgs
	{
		#region Private Data

		private float _zoomLevel;
		private Region _drawRegionBefore;
		private Region _drawRegionAfter;
		private bool _redrawNeeded;
		/// <summary>
		/// Defaults to true, so any notification marks the module as changed unless a handler
		/// clears it.
		/// </summary>
		private bool _moduleModified = true;

		#endregion

		#region Public Class Interface

		/// <summary>
		///     Get or set zoom level metric.
		/// </summary>
		public float ZoomLevel
		{
			get { return _zoomLevel; }
			set { _zoomLevel = value; }
		}
		/// <summary>
		///     Get or set the draw region before the change.
		/// </summary>
		public Region DrawRegionBefore
		{
			get { return _drawRegionBefore; }
			set { _drawRegionBefore = value; }
		}
		/// <summary>
		///     Get or set the draw region after the change.
		/// </summary>
		public Region DrawRegionAfter
		{
			get { return _drawRegionAfter; }
			set { _drawRegionAfter = value; }
		}
		/// <summary>
		///     Get or set the redraw needed flag.
		/// </summary>
		public bool RedrawNeeded
		{
			get { return _redrawNeeded; }
			set { _redrawNeeded = value; }
		}
		/// <summary>
		///     Get or set the module modified flag.
		/// </summary>
		public bool ModuleModified
		{
			get { return _moduleModified; }
			set { _moduleModified = value; }
		}

		#endregion
	}
	#endregion
}
