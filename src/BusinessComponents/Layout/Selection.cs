/*
 * Holds a group of selected tracks that share one origin point. Adding a track marks it selected,
 * and the first track added supplies the origin. After each change, BuildPorts collects the ports
 * that lead out of the group: those left unconnected and those connected to a track outside it.
 * Setting Origin disconnects those outward ports, moves every item from the old origin to the new
 * one and rebuilds the ports, and Connect relies on this to snap the group onto a target port. The
 * region methods merge per-track regions for hit testing, painting and invalidation, and the
 * clipboard methods go through ModuleDal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.DataAccess.Layout;

namespace TrackPLAN.BusinessComponents.Layout
{
	internal class Selection
	{
		/// <summary>
		/// Reference point of the group; Move(dx, dy) offsets it in place, while the Origin setter
		/// replaces it.
		/// </summary>
		protected BasePoint _origin;

		#region Property "Origin".

		public BasePoint Origin
		{
			get { return _origin; }
			set
			{
				// Must run before the assignment, because Move needs the old origin to work out
				// each item's displacement.
				Move(_origin, value);
				_origin = value;
			}
		}

		#endregion

		#region List "Items".

		protected List<SelectionItem> _trackItems;
		
		public List<SelectionItem> Items
		{
			get { return _trackItems; }
		}
		
		#endregion

		#region Property "Layer".

		public TrackPLAN.BusinessComponents.Layers.Layer Layer
		{
			get
			{
				// Reads only the first item, so a mixed selection reports the first track's layer;
				// the setter below writes to every item.
				if (_trackItems.Count > 0)
				{
					return _trackItems[0].Track.Layer;
				}
				return null;
			}
			set
			{
				_trackItems.ForEach(item => { item.Track.Layer = value; });
			}
		}

		#endregion

		#region Property "IsTunnel".

		public bool IsTunnel
		{
			get
			{
				// An empty selection reports false.
				return (_trackItems.Count > 0) && _trackItems[0].Track.IsTunnel;
			}
			set
			{
				_trackItems.ForEach(item => { item.Track.IsTunnel = value; });
			}
		}

		#endregion

		#region List "Ports".

		protected List<PortBusComp> _ports;
		
		public List<PortBusComp> Ports
		{
			get { return _ports; }
		}
		
		#endregion

		#region Property "First".

		public TrackBusComp First
		{
			get
			{
				if (_trackItems.Count > 0)
				{
					return _trackItems[0].Track;
				}
				return null;
			}
		}

		#endregion

		#region Property "Count".
		
		public int Count
		{
			get { return _trackItems.Count; }
		}
		
		#endregion

		#region Constructor.

		public Selection()
		{
			_origin = new BasePoint();
			_trackItems = new List<SelectionItem>();
			_ports = new List<PortBusComp>();
		}

		public Selection(TrackBusComp track)
		{
			// _origin is not created here because Add finds the list empty and takes the origin
			// from the track.
			_trackItems = new List<SelectionItem>();
			_ports = new List<PortBusComp>();
			Add(track);
		}

		#endregion
		#region Method "Add".

		public void Add(TrackBusComp track)
		{
			// A track already in the selection is ignored, so adding it twice leaves one item.
			if (!IsInSelection(track))
			{
				if (_trackItems.Count == 0)
				{
					// Only the first track sets the origin; tracks added later are given this same
					// origin.
					_origin = track.Origin.Clone();
				}
				SelectionItem item = new SelectionItem(track, _origin);
				_trackItems.Add(item);
				track.State = TrackState.TrackStateSelected;
				BuildPorts();
			}
		}

		#endregion
		#region Method "Remove".

		public void Remove(TrackBusComp track)
		{
			if (IsInSelection(track))
			{
				// Finds the item by Equals, the same test IsInSelection uses, so the item found
				// here is the one just confirmed to exist.
				SelectionItem item = _trackItems.Find(delegate(SelectionItem trackItem) { return trackItem.Track.Equals(track); });
				item.Track.State = TrackState.TrackStateNone;
				_trackItems.Remove(item);
				BuildPorts();
			}
		}

		#endregion
		#region Method "Invert".

		public void Invert(TrackBusComp track)
		{
			if (IsInSelection(track))
			{
				Remove(track);
			}
			else
			{
				Add(track);
			}
		}

		#endregion
		#region Method "IsInSelection".

		public bool IsInSelection(TrackBusComp track)
		{
			return _trackItems.Exists(item => { return item.Track.Equals(track); });
		}

		#endregion

		#region Region methods.

		#region Method "GetGripRegion".

		public Region GetGripRegion(float zoomLevel)
		{
			RegionHelper regions = new RegionHelper();
			// Merges the grip region of each selected track into one region.
			_trackItems.ForEach(item => { regions.Union(item.Track.GetGripRegion(zoomLevel)); });
			return regions.Region;
		}
		
		#endregion
		#region Method "GetDrawRegion".
		
		public Region GetDrawRegion(float zoomLevel)
		{
			RegionHelper regions = new RegionHelper();
			_trackItems.ForEach(item => { regions.Union(item.Track.GetDrawRegion(zoomLevel)); });
			return regions.Region;
		}
		
		#endregion

		#endregion
		#region Painting methods.
		#region Method "Draw".

		public void Draw(Graphics gfx, float zoomLevel)
		{
			// The region is disposed after filling, so the caller is left nothing to release.
			Region gripRegion = GetGripRegion(zoomLevel);
			if (gripRegion != null)
			{
				Brush fillBrush = new SolidBrush(Color.FromArgb(127, Color.Yellow));
				gfx.FillRegion(fillBrush, gripRegion);
				fillBrush.Dispose();
				gripRegion.Dispose();
			}
		}

		#endregion
		#region Method "DrawPorts".

		public void DrawPorts(Graphics gfx, float zoomLevel)
		{
			// Pens.DarkOrange is a shared system pen and is not disposed; only the brush made here
			// is.
			BaseDrawingContext dwgContext = new BaseDrawingContext(gfx, zoomLevel, Pens.DarkOrange, new SolidBrush(Color.LightPink));

			_ports.ForEach(port => { port.Draw(dwgContext); });
			dwgContext.Brush.Dispose();
		}

		#endregion
		#endregion

		#region Method "Intersect".

		#region Method "Intersect" (Rectangle/Rectangle).

		public bool Intersect(RectangleF rect, Graphics gfx, float zoomLevel)
		{
			using (Region drawRegion = GetDrawRegion(zoomLevel))
			{
				// True when any part of the group's drawn area overlaps rect.
				drawRegion.Intersect(rect);
				return !drawRegion.IsEmpty(gfx);
			}
		}
		
		#endregion
		#region Method "Intersect" (inside).

		public bool Intersect(RectangleF rect, Graphics gfx, float zoomLevel, bool inside)
		{
			if (inside)
			{
				using (Region drawRegion = GetDrawRegion(zoomLevel))
				{
					// Removes rect from the drawn area; an empty remainder means the whole group
					// lies inside rect.
					drawRegion.Exclude(rect);
					return drawRegion.IsEmpty(gfx);
				}
			}
			else
			{
				return Intersect(rect, gfx, zoomLevel);
			}
		}

		#endregion

		#endregion

		#region Method "Move".

		public void Move(float deltaX, float deltaY)
		{
			// The origin moves with the tracks, so later offsets are taken from where they are.
			_origin.Offset(deltaX, deltaY);
			_trackItems.ForEach(item => { item.Track.Move(deltaX, deltaY, false, true); });
			BuildPorts();
		}
		
		#endregion
		#region Method "Clear".

		public void Clear()
		{
			// States are reset before the list is cleared, since the items are no longer reachable
			// afterwards.
			_trackItems.ForEach(item => { item.Track.State = TrackState.TrackStateNone; });
			_trackItems.Clear();
			BuildPorts();
		}

		#endregion

		#region Method "SaveToClipboard".

		/// <summary>
		/// Returns false and empties the clipboard when serialisation yields no text.
		/// </summary>
		public bool SaveToClipboard()
		{
			string xmlSelection = ModuleDal.SaveSelection(this);
			if (!String.IsNullOrEmpty(xmlSelection))
			{
				Clipboard.SetText(xmlSelection);
				return true;
			}
			Clipboard.Clear();
			return false;
		}
		
		#endregion
		#region Method "LoadFromClipboard".

		public Region LoadFromClipboard(ModuleBusComp module, float zoomLevel)
		{
			string xmlSelection = Clipboard.GetText();
			if (!String.IsNullOrEmpty(xmlSelection))
			{
				RegionHelper drawRegion = new RegionHelper();
				// The region from before the load is merged with the region after it, so both the
				// old and the new area are repainted. It returns null when the clipboard has no
				// text or the load fails.
				drawRegion.Union(GetDrawRegion(zoomLevel));
				if (ModuleDal.LoadSelection(xmlSelection, module, this))
				{
					drawRegion.Union(GetDrawRegion(zoomLevel));
					return drawRegion.Region;
				}
			}
			return null;
		}
		
		#endregion

		#region ToString override.

		public override string ToString()
		{
			// For example, three items with origin (10, 20) at 90 degrees give
			// "selection.3(10;20;90)".
			return String.Format("{0}.{1}({2};{3};{4})", "selection", _trackItems.Count, _origin.Point.X, _origin.Point.Y, _origin.RotAngle.Degrees);
		}
		
		#endregion

		#region Helpers.
		#region Method "Move".

		/// <summary>
		/// Outward connections are broken first so no moved track stays linked to a track left
		/// behind. The ports are then rebuilt from the new positions.
		/// </summary>
		private void Move(BasePoint oldOrigin, BasePoint newOrigin)
		{
			Disconnect();
			_trackItems.ForEach(item => { item.Move(oldOrigin, newOrigin); });
			BuildPorts();
		}
		
		#endregion
		#region Method "BuildPorts".

		private void BuildPorts()
		{
			_ports.Clear();
			_trackItems.ForEach(item =>
			{
				// Keeps a port that is unconnected, or connected to a track outside the selection.
				// A port joining two selected tracks is left out, because that link moves with the
				// group.
				item.Track.Ports.
					FindAll(port => port.IsConnected && !IsInSelection(port.ConnectedTrack) || !port.IsConnected).
					ForEach(port => { _ports.Add(port); });
			});
		}

		#endregion

		#region Method "Disconnect".

		private void Disconnect()
		{
			_ports.FindAll(port => port.IsConnected).ForEach(port => { port.Disconnect(true); });
		}

		#endregion

		#region Method "Connect".

		public void Connect(PortBusComp localPort, PortBusComp targetPort)
		{
			// If the local port lies on the origin (within 0.001), the new origin is simply the
			// target location turned 180 degrees, so the port faces the target.
			if (localPort.Location.IsNear(Origin, 0.001f)) // Exceptional case.
			{
				BasePoint newLocation = targetPort.Location.Clone();
				newLocation.RotAngle.MoreDegrees(180f);
				Origin = newLocation;
			}
			else
			{
				BasePoint origin = Origin;
				// Otherwise the offset from the origin to the local port is measured. For dX = 3
				// and dY = 4 the length is 5, and Atan2 gives about 53.13 degrees, turned to
				// 233.13.
				float dY = localPort.Location.Point.Y - origin.Point.Y;
				float dX = localPort.Location.Point.X - origin.Point.X;
				float deltaAngle = localPort.Location.RotAngleDegrees - origin.RotAngleDegrees;

				BaseAngle rotateCenter = new BaseAngle();
				rotateCenter.Atan2(dY, dX);
				rotateCenter.MoreDegrees(180f);
				// With a target at 0 degrees and a local port at 90 degrees, this gives 0 + 180 -
				// (90 + 233.13) = -143.13 degrees. The new origin starts at the target, turns by
				// 180 minus the port's angle relative to the origin, and then translates 5 in that
				// direction.
				rotateCenter.Degrees = targetPort.Location.RotAngleDegrees + 180f - (localPort.Location.RotAngleDegrees + rotateCenter.Degrees);
				float length = (float)Math.Sqrt(Math.Pow(dX, 2.0) + Math.Pow(dY, 2.0));
				BasePoint newLocation = targetPort.Location.Clone();
				newLocation.RotAngle.MoreDegrees(180f - deltaAngle);
				newLocation.Translate(rotateCenter.Degrees, length);

				Origin = newLocation;
			}

			// Connecting only after Origin is set matters, because the setter disconnects outward
			// ports and would undo an earlier connection.
			localPort.Connect(targetPort, true);
		}

		#endregion
		#endregion
	}
}
