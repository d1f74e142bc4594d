/*
 * Holds one placed track piece: its origin, its branch items, and the connection ports built from
 * where those branches start and end. Adding an item creates or merges ports. Moving or
 * re-origining the piece can first disconnect those ports and then recompute their positions.
 * Drawing, hit testing and label placement all work from the origin and the catalog scaled by the
 * zoom level. Grip and draw regions are cached per region context and handed out as copies,
 * because the intersection tests change the region they receive.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Linq;
using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Branch;
using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Layers;

#endregion

namespace TrackPLAN.BusinessComponents.Track
{
	class TrackBusComp
	{
		#region Fields

		protected BasePoint _origin;
		protected List<BaseItemBusComp> _items;
		protected List<PortBusComp> _ports;
		protected string _name;
		protected string _ref;
		protected CatalogProfile _catalog;
		protected Layer _layer;
		protected TrackState _state;

		// Cached variables for GetGripRegion function
		private BaseRegionContext _gripRegionContext = null;
		private Region _gripRegion = null;
		// Cached variables for GetDrawRegion function
		private BaseRegionContext _drawRegionContext = null;
		private Region _drawRegion = null;

		#endregion
		
		#region Properties

		public BasePoint Origin
		{
			get { return _origin; }
		}

		public CatalogProfile Catalog
		{
			get { return _catalog; }
			set { _catalog = value; }
		}

		public Layer Layer
		{
			get { return _layer; }
			set { _layer = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Ref
		{
			get { return _ref; }
			set { _ref = value; }
		}

		public TrackState State
		{
			get { return _state; }
			set { _state = value; }
		}

		/// <summary>
		/// An empty item list and any multi-item piece both count as a split. A single item is
		/// straight only if it is a StraightBranchBusComp; any other single item, including a
		/// non-branch one, counts as a curve.
		/// </summary>
		public TrackTypes TrackType
		{
			get
			{
				if (_items.Count > 0)
				{
					if (_items.Count > 1)
						return TrackTypes.TrackTypeSplit;
					else
						return _items[0] is StraightBranchBusComp ? TrackTypes.TrackTypeStraight : TrackTypes.TrackTypeCurve;
				}
				else
					return TrackTypes.TrackTypeSplit;
			}
		}

		public Boolean IsTunnel
		{
			get
			{
				// The getter reports only the first branch's flag, while the setter writes the
				// flag to every branch.
				return _items.Exists(item => item is BranchBusComp)
					? ((BranchBusComp)_items.Find(item => item is BranchBusComp)).IsTunnel
					: false;
			}
			set
			{
				_items.FindAll(item => item is BranchBusComp).ForEach(item =>
				{
					((BranchBusComp)item).IsTunnel = value;
				});
			}
		}

		public List<PortBusComp> Ports
		{
			get { return _ports; }
		}

		public List<BaseItemBusComp> Items
		{
			get { return _items; }
		}

		/// <summary>
		/// Builds a new list on each call, so adding to or removing from it leaves _items
		/// unchanged.
		/// </summary>
		public List<BranchBusComp> Branches
		{
			get
			{
				List<BranchBusComp> branches = new List<BranchBusComp>();

				foreach (BaseItemBusComp item in _items.FindAll(item => item is BranchBusComp))
				{
					branches.Add(item as BranchBusComp);
				}

				return branches;
			}
		}

		/// <summary>
		/// Returns the steepest branch grade in percent, reading Distance as the sloped length. For
		/// example, Distance 5 and a rise of 3 give a horizontal run of sqrt(25 - 9) = 4, so the
		/// grade is 3 / 4 * 100 = 75.
		/// </summary>
		public Single Inclination
		{
			get
			{
				Double inclination = 0;
				Double test;

				foreach (BranchBusComp branch in _items.FindAll(x => x is BranchBusComp))
				{
					Single dz = Math.Abs(branch.StartElevation - branch.EndElevation);
					// If the rise exceeds Distance, the square root is NaN. The comparison below
					// is then false, so that branch is ignored.
					test = (dz / Math.Sqrt(Math.Pow(branch.Distance, 2) - Math.Pow(dz, 2))) * 100;
					if (test > inclination)
						inclination = test;
				}

				return (Single)inclination;
			}
		}

		#endregion

		#region Constructors / Destructors

		/// <summary>
		/// Leaves _catalog null. Drawing, region building and ToString all read the catalog, so it
		/// must be assigned before any of them are called.
		/// </summary>
		public TrackBusComp(BasePoint origin)
		{
			_origin = origin;
			_items = new List<BaseItemBusComp>();
			_ports = new List<PortBusComp>();
			_name = String.Empty;
			_ref = String.Empty;
			_state = TrackState.TrackStateNone;
		}

		public TrackBusComp(BasePoint origin, CatalogProfile catalog)
		{
			_origin = origin;
			_items = new List<BaseItemBusComp>();
			_ports = new List<PortBusComp>();
			_name = String.Empty;
			_ref = String.Empty;
			_state = TrackState.TrackStateNone;

			_catalog = catalog;
		}

		#endregion
		#region Methods

		public void ChangeOrigin(BasePoint newOrigin)
		{
			ChangeOrigin(newOrigin, true, true);
		}
		/// <summary>
		/// Ports are disconnected before their locations are recomputed, so no connection is kept
		/// across the move.
		/// </summary>
		public void ChangeOrigin(BasePoint newOrigin, Boolean disconnectPorts, Boolean updatePortsLocation)
		{
			// Set new origin
			_origin = newOrigin;

			// Disconnect all ports
			if (disconnectPorts)
				DisconnectPorts();

			// Update ports locations
			if (updatePortsLocation)
				UpdatePortsLocation();
		}

		/// <summary>
		/// Ports are not copied directly. AddItem rebuilds them from the cloned branches at the
		/// cloned origin, so the copy starts with fresh, unconnected ports and the default state.
		/// </summary>
		public TrackBusComp Clone()
		{
			TrackBusComp cloneTrack = new TrackBusComp(_origin.Clone(), _catalog);

			cloneTrack.Name = _name;
			cloneTrack.Ref = _ref;
			cloneTrack.Layer = _layer;

			// Clone track basic items
			_items.ForEach(item => cloneTrack.AddItem(item.Clone()));

			return cloneTrack;
		}

		/// <summary>
		/// Ports are placed from the current origin. Items should therefore be added after the
		/// origin is set, or the ports refreshed afterwards.
		/// </summary>
		public void AddItem(BaseItemBusComp newItem)
		{
			_items.Add(newItem);

			if (newItem is BranchBusComp)
				AddPorts((BranchBusComp)newItem);
		}

		/// <summary>
		/// The wide track-colour pass goes first, and the thinner lane-colour pass and then the
		/// ports are painted over it.
		/// </summary>
		public void Draw(Graphics gfx, Single zoomLevel)
		{
			DrawBackground(gfx, zoomLevel);

			DrawForeground(gfx, zoomLevel);

			DrawPorts(gfx, zoomLevel);
		}

		public void DrawBackground(Graphics gfx, Single zoomLevel)
		{
			if (_layer == null)
				return;

			System.Drawing.Brush brush = new SolidBrush(_layer.TrackColor);
			BaseDrawingContext dwgContext = new BaseDrawingContext(gfx, zoomLevel, _origin, new Pen(brush, _catalog.TrackWidth * zoomLevel));

			_items.ForEach(item => item.DrawBackground(dwgContext));
		}

		public void DrawForeground(Graphics gfx, Single zoomLevel)
		{
			if (_layer == null)
				return;

			System.Drawing.Brush brush = new SolidBrush(_layer.LanesColor);
			CatalogDrawingContext dwgContext = new CatalogDrawingContext(gfx, zoomLevel, _origin, new Pen(brush, _catalog.LineWidth * zoomLevel), _catalog);

			_items.ForEach(item => item.DrawForeground(dwgContext));
		}

		public void DrawReference(Graphics gfx, Single zoomLevel)
		{
			if (_layer != null)
				DrawHelper.DrawCenteredText(gfx, GetMiddlePoint(zoomLevel), _ref, _catalog.GetBigTextHeight(zoomLevel), FontStyle.Bold, _layer.LabelColor, Color.White);
		}

		public void DrawInclination(Graphics gfx, Single zoomLevel)
		{
			if (_layer != null)
			{
				Single slope = Inclination;
				if (slope != 0)
					DrawHelper.DrawCenteredText(gfx, GetMiddlePoint(zoomLevel), slope.ToString("n2") + "%", _catalog.GetBigTextHeight(zoomLevel), FontStyle.Bold, _layer.LabelColor, Color.White);
			}
		}

		public void DrawPorts(Graphics gfx, Single zoomLevel)
		{
			if (_layer == null)
				return;

			_ports.ForEach(port => port.Draw(gfx, zoomLevel));
		}

		public void DrawElevation(Graphics gfx, Single zoomLevel)
		{
			if (_layer == null)
				return;

			// On a sloped piece every port shows its elevation. On a level piece only unconnected
			// ports show it, so a connected level joint carries no repeated label.
			if (Inclination != 0)
				_ports.ForEach(port => port.DrawElevation(gfx, zoomLevel, _catalog, _layer.LabelColor));
			else
				_ports.FindAll(port => !port.IsConnected).ForEach(port => port.DrawElevation(gfx, zoomLevel, _catalog, _layer.LabelColor));
		}

		/// <summary>
		/// The cached region is reused while the new context Equals the stored one, and callers
		/// receive a clone. On a miss, the cache keeps its own clone and the fresh region is
		/// returned, so a caller that mutates its copy never damages the cache.
		/// </summary>
		public Region GetGripRegion(Single zoomLevel)
		{
			BaseRegionContext rgContext = new BaseRegionContext(_origin, _catalog, zoomLevel);

			if (_gripRegionContext != null && _gripRegionContext.Equals(rgContext))
				return _gripRegion.Clone();

			TracingHelper.TraceClassMethod("Branch", this.ToString());

			RegionHelper regions = new RegionHelper();
			_items.ForEach(item => regions.Union(item.GetGripRegion(rgContext)));

			_gripRegionContext = rgContext;
			_gripRegion = regions.Region.Clone();

			return regions.Region;
		}

		/// <summary>
		/// Covers more than the items: the reference label, every port's elevation label and the
		/// inclination label are all included. Redrawing this area therefore also clears text drawn
		/// beside the track.
		/// </summary>
		public Region GetDrawRegion(Single zoomLevel)
		{
			BaseRegionContext rgContext = new BaseRegionContext(_origin, _catalog, zoomLevel);

			if (_drawRegionContext != null && _drawRegionContext.Equals(rgContext))
				return _drawRegion.Clone();

			TracingHelper.TraceClassMethod("Branch", this.ToString());

			RegionHelper regions = new RegionHelper();
			_items.ForEach(item => regions.Union(item.GetDrawRegion(rgContext)));

			regions.Union(RegionHelper.GetTextRegion(GetMiddlePoint(zoomLevel), _ref, _catalog.GetBigTextHeight(zoomLevel), FontStyle.Bold));

			_ports.ForEach(port => regions.Union(port.GetElevationRegion(rgContext)));
			regions.Union(RegionHelper.GetTextRegion(GetMiddlePoint(zoomLevel), this.Inclination.ToString("n2") + "%", _catalog.GetBigTextHeight(zoomLevel), FontStyle.Bold));

			_drawRegionContext = rgContext;
			_drawRegion = regions.Region.Clone();

			return regions.Region;
		}

		public Boolean IntersectGrip(RectangleF rect, Graphics gfx, Single zoomLevel)
		{
			return IntersectGrip(rect, gfx, zoomLevel, false);
		}

		public Boolean IntersectDraw(RectangleF rect, Graphics gfx, Single zoomLevel)
		{
			return IntersectDraw(rect, gfx, zoomLevel, false);
		}

		/// <summary>
		/// With inside set, the test asks whether the whole grip region lies within rect. Otherwise
		/// it asks whether the two merely overlap.
		/// </summary>
		public Boolean IntersectGrip(RectangleF rect, Graphics gfx, Single zoomLevel, Boolean inside)
		{
			return Intersect(GetGripRegion(zoomLevel), rect, gfx, zoomLevel, inside);
		}

		public Boolean IntersectDraw(RectangleF rect, Graphics gfx, Single zoomLevel, Boolean inside)
		{
			return Intersect(GetDrawRegion(zoomLevel), rect, gfx, zoomLevel, inside);
		}

		/// <summary>
		/// The origin object is offset in place rather than replaced, so anything else holding the
		/// same BasePoint sees the move too.
		/// </summary>
		public void Move(Single deltaX, Single deltaY, Boolean disconnectPorts, Boolean updatePortsLocation)
		{
			// Set origin's origin
			_origin.Offset(deltaX, deltaY);

			// Disconnect all ports
			if (disconnectPorts)
				DisconnectPorts();

			// Update ports locations
			if (updatePortsLocation)
				UpdatePortsLocation();
		}

		/// <summary>
		/// Moves this piece so that localPort lands on targetPort, then links the two. ChangeOrigin
		/// disconnects every port of this piece, so the link must be made after it.
		/// </summary>
		public void Connect(PortBusComp localPort, PortBusComp targetPort)
		{
			TracingHelper.TraceClassMethod("Track", this.ToString());

			// When the local port sits exactly on the origin, the new origin is simply the target
			// location turned through 180 degrees, facing back into this piece.
			if (localPort.Location.IsNear(Origin, 0F))
			{
                BasePoint origin = targetPort.Location.Clone();
                origin.RotAngle.MoreDegrees(180);
                ChangeOrigin(origin);
			}
			else
			{
                // Otherwise the offset from the origin to the local port is carried over to the
                // target. For example, a port 3 right and 4 up from the origin gives afstand =
                // sqrt(9 + 16) = 5. The origin is then placed 5 units from the target, in a
                // direction built from both port angles.
                BasePoint origin = Origin;

                Single deltaX = localPort.Location.Point.X - origin.Point.X;
                Single deltaY = localPort.Location.Point.Y - origin.Point.Y;
                Single deltaHoek = localPort.Location.RotAngleDegrees - origin.RotAngleDegrees;
                
                BaseAngle Hoek = new BaseAngle();
                Hoek.Atan2(deltaY, deltaX);
                Hoek.MoreDegrees(180);
                // The direction from the local port back to the origin, found above, enters this
                // expression and is replaced by the direction to translate along.
                Hoek.Degrees = targetPort.Location.RotAngleDegrees + 180 - (localPort.Location.RotAngleDegrees + Hoek.Degrees);
                Single afstand =  (Single)Math.Sqrt (Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2));
                
                BasePoint NewOrigin = targetPort.Location.Clone();
                // deltaHoek is the port's angle relative to the origin. Removing it from the
                // 180-degree turn keeps that same relative angle between the new origin and the
                // target port.
                NewOrigin.RotAngle.MoreDegrees(180-deltaHoek);
                NewOrigin.Translate(Hoek.Degrees, afstand);

				ChangeOrigin(NewOrigin);
			}

			// Connect ports
			localPort.Connect(targetPort, true);
		}

		/// <summary>
		/// Each port stores its own connection together with the given state; restoring later
		/// returns the union of the regions the ports report.
		/// </summary>
		public void StoreConnectedPorts(TrackState connectedState)
		{
			_ports.ForEach(port => port.StoreConnectedPort(connectedState));
		}

		public Region RestoreConnectedPorts(Single zoomLevel)
		{
			RegionHelper region = new RegionHelper();

			_ports.ForEach(port => region.Union(port.RestoreConnectedPort(zoomLevel)));

			return region.Region;
		}

		/// <summary>
		/// Ports are matched with a 0.001 tolerance. If the given port lies at the branch start,
		/// the port at the branch end is returned, and otherwise the one at its start.
		/// SingleOrDefault yields null when no port matches and throws when more than one does.
		/// </summary>
		public PortBusComp GetBranchOppositePort(PortBusComp port, BranchBusComp branch)
		{
			return port.Location.IsNear(branch.StartPoint(_origin), 0.001F) ?
				_ports.SingleOrDefault(x => x.Location.IsNear(branch.EndPoint(_origin), 0.001F)) :
				_ports.SingleOrDefault(x => x.Location.IsNear(branch.StartPoint(_origin), 0.001F));
		}

		public override String ToString()
		{
			return String.Format("Track(Catalog={0},Ref={1},Origin={2})",
				_catalog.Reference,
				_ref,
				_origin.ToString());
		}

		#endregion
		#region Private Methods

		/// <summary>
		/// Branches whose ends fall within 0.5 of an existing port share that port instead of
		/// adding a new one. The end is recorded as inverted so the branch's direction through the
		/// port is known. A NoExit branch gets no port at its end.
		/// </summary>
		private void AddPorts(BranchBusComp branch)
		{
			BasePoint startPoint = branch.StartPoint(_origin);
			BasePoint endPoint = branch.EndPoint(_origin);

			// Start port...
			PortBusComp port = _ports.SingleOrDefault(x => startPoint.IsNear(x.Location, 0.5F));
			if (port != null)
				port.Branches.Add(new BranchPort { Branch = branch, IsInverted = false });
			else
				_ports.Add(new PortBusComp(this, branch, true));

			// End port...
			if (!branch.NoExit)
			{
				port = _ports.SingleOrDefault(x => endPoint.IsNear(x.Location, 0.5F));
				if (port != null)
					port.Branches.Add(new BranchPort { Branch = branch, IsInverted = true });
				else
					_ports.Add(new PortBusComp(this, branch, false));
			}
		}

		private void UpdatePortsLocation()
		{
            _ports.ForEach(port => port.UpdateLocation());
		}

		private void DisconnectPorts()
		{
            _ports.ForEach(port => port.Disconnect(true));
		}

        private void DrawStringTilted(Graphics gfx, String s, Font font, Brush brush, PointF point, Single degrees)
        {
            DrawStringTilted(gfx, s, font, brush, point, degrees, new PointF(0, 0));
        }
        /// <summary>
        /// The transform is saved and restored around the draw, even if drawing throws. The
        /// rotation therefore never leaks into later drawing, and offset is measured in the rotated
        /// frame.
        /// </summary>
        private void DrawStringTilted(Graphics gfx, String s, Font font, Brush brush, PointF point, Single degrees, PointF offset)
        {
            GraphicsState gs = gfx.Save();
            try
            {
                gfx.TranslateTransform(point.X, point.Y);
                gfx.RotateTransform(degrees);

                gfx.DrawString(s, font, brush, offset.X, offset.Y);
            }
            finally
            {
                gfx.Restore(gs);
            }
        }

		/// <summary>
		/// Changes the region it is given. This is why GetGripRegion and GetDrawRegion hand out
		/// clones. In inside mode, excluding rect leaves an empty region only when the whole region
		/// lay inside it.
		/// </summary>
		private Boolean Intersect(Region region, RectangleF rect, Graphics gfx, Single zoomLevel, Boolean inside)
		{
			if (inside)
			{
				region.Exclude(rect);
				return region.IsEmpty(gfx);
			}
			else
			{
				region.Intersect(rect);
				return !region.IsEmpty(gfx);
			}
		}

		/// <summary>
		/// Returns the label anchor in zoomed coordinates. For example, ports at (0,0) and (10,4)
		/// at zoom 2 give (10,4). With one port or none, the average of the item midpoints is used
		/// instead.
		/// </summary>
		private PointF GetMiddlePoint(Single zoomLevel)
		{
			PointF point = new PointF(0, 0);

			if (_ports.Count > 1)
			{
				point.X = _ports.Sum(p => p.Location.Point.X) * zoomLevel / Ports.Count;
				point.Y = _ports.Sum(p => p.Location.Point.Y) * zoomLevel / Ports.Count;
			}
			else
			{
				point.X = _items.Sum(i => (i.StartPoint(_origin).Point.X + i.EndPoint(_origin).Point.X) / 2) * zoomLevel / _items.Count;
				point.Y = _items.Sum(i => (i.StartPoint(_origin).Point.Y + i.EndPoint(_origin).Point.Y) / 2) * zoomLevel / _items.Count;
			}

			return point;
		}

		#endregion
	}

  public enum TrackState
  {
    TrackStateNone,
    TrackStateSelected
  }

  public enum TrackTypes
  {
    TrackTypeStraight,
    TrackTypeCurve,
    TrackTypeSplit
  }
}
