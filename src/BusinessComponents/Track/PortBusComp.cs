namespace TrackPLAN.BusinessComponents.Track
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using TrackPLAN.BusinessComponents.Base;
    using TrackPLAN.BusinessComponents.Branch;
    using TrackPLAN.BusinessComponents.Catalog;
    using TrackPLAN.BusinessComponents.Helpers;

    /// <summary>
    /// Provides functions and datastore of a port.
    /// </summary>
    internal class PortBusComp
    {
        private BasePoint _location;
        private PortBusComp _connectedPort;
        /// <summary>
        /// Holds a connection saved by StoreConnectedPort so RestoreConnectedPort can rebuild it.
        /// Connect clears it.
        /// </summary>
        private PortBusComp _storedConnectedPort;
        private float _mouseDistance = 0;

        private TrackBusComp _ownerTrack;

        private BranchBusComp _ownerBranch;
        private List<BranchPort> _branches;
        private bool _isStart;

        /// <summary>
        /// Gets the location of the port.
        /// </summary>
        /// <value>The location of the port.</value>
        public BasePoint Location
        {
            get { return _location; }
        }

        /// <summary>
        /// Gets or sets the connected port.
        /// </summary>
        /// <value>The connected port.</value>
        public PortBusComp ConnectedPort
        {
            get { return _connectedPort; }
            set { _connectedPort = value; }
        }

        /// <summary>
        /// Gets the opposed port.
        /// </summary>
        /// <value>The opposed port.</value>
        public PortBusComp OpposedPort
        {
            get
            {
                if (_ownerTrack != null)
                {
                    // The other port on the same owner branch. This is null when there is no owner
                    // track or no other port on that branch.
                    return _ownerTrack.Ports.Find(port => port.OwnerBranch.Equals(_ownerBranch) && (!port.Equals(this)));
                }
                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="PortBusComp"/> is connected.
        /// </summary>
        /// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
        public bool IsConnected
        {
            get { return (_connectedPort != null); }
        }

        /// <summary>
        /// Gets the owner track.
        /// </summary>
        /// <value>The owner track.</value>
        public TrackBusComp OwnerTrack
        {
            get { return _ownerTrack; }
        }

        /// <summary>
        /// Gets the owner branch.
        /// </summary>
        /// <value>The owner branch.</value>
        public BranchBusComp OwnerBranch
        {
            get { return _ownerBranch; }
        }

        /// <summary>
        /// Gets the branches.
        /// </summary>
        /// <value>The branches.</value>
        public List<BranchPort> Branches
        {
            get { return _branches; }
        }

        /// <summary>
        /// Gets the connected track.
        /// </summary>
        /// <value>The connected track.</value>
        public TrackBusComp ConnectedTrack
        {
            get { return (_connectedPort != null) ? _connectedPort.OwnerTrack : null; }
        }

        /// <summary>
        /// Gets the connected branch.
        /// </summary>
        /// <value>The connected branch.</value>
        public BranchBusComp ConnectedBranch
        {
            get { return (_connectedPort != null) ? _connectedPort.OwnerBranch : null; }
        }

        /// <summary>
        /// Gets or sets the elevation of the port.
        /// </summary>
        /// <value>The elevation of the port.</value>
        public float Elevation
        {
            get
            {
                // Only the first branch is read. The constructor always adds one entry, and the
                // setter writes the same value to every branch.
                BranchPort firstBranch = _branches[0];
                return firstBranch.IsInverted ? firstBranch.Branch.EndElevation : firstBranch.Branch.StartElevation;
            }

            set
            {
                // This is set only when a branch elevation really changes. On the reverse call
                // from the connected port, every value already matches, so that call does not call
                // back and the two ports stop recursing.
                bool elevationChanged = false;

                foreach (BranchPort branchPort in _branches)
                {
                    if (branchPort.IsInverted)
                    {
                        if (branchPort.Branch.EndElevation != value)
                        {
                            branchPort.Branch.EndElevation = value;
                            elevationChanged = true;
                        }
                    }
                    else
                    {
                        if (branchPort.Branch.StartElevation != value)
                        {
                            branchPort.Branch.StartElevation = value;
                            elevationChanged = true;
                        }
                    }
                }

                if (IsConnected)
                {
                    if (elevationChanged)
                    {
                        ConnectedPort.Elevation = value;
                    }
                }

                // A branch with no port at its opposite end is made level: both of its ends take
                // the elevation just written.
                foreach (BranchPort branchPort in Branches)
                {
                    PortBusComp opposedPort = _ownerTrack.GetBranchOppositePort(this, branchPort.Branch);
                    if (opposedPort == null)
                    {
                        if (branchPort.IsInverted)
                        {
                            branchPort.Branch.StartElevation = branchPort.Branch.EndElevation;
                        }
                        else
                        {
                            branchPort.Branch.EndElevation = branchPort.Branch.StartElevation;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the distance from the last point.
        /// </summary>
        /// <value>The distance.</value>
        public float MouseDistance
        {
            get { return _mouseDistance; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortBusComp"/> class.
        /// </summary>
        /// <param name="ownerTrack">The owner track.</param>
        /// <param name="ownerBranch">The owner branch.</param>
        /// <param name="isStart">if set to <c>true</c> [is start].</param>
        public PortBusComp(TrackBusComp ownerTrack, BranchBusComp ownerBranch, bool isStart)
        {
            _ownerTrack = ownerTrack;
            _ownerBranch = ownerBranch;

            _branches = new List<BranchPort>();
            // An end port is inverted, so its elevation maps to the branch EndElevation instead of
            // StartElevation.
            _branches.Add(new BranchPort { Branch = ownerBranch, IsInverted = !isStart });

            _isStart = isStart;
            UpdateLocation();
        }

        /// <summary>
        /// Updates the port location.
        /// </summary>
        public void UpdateLocation()
        {
            if (_isStart)
            {
                _location = _ownerBranch.StartPoint(_ownerTrack.Origin);
            }
            else
            {
                _location = _ownerBranch.EndPoint(_ownerTrack.Origin);
            }
        }

        /// <summary>
        /// Connects the specified distant port.
        /// </summary>
        /// <param name="distantPort">The distant port.</param>
        /// <param name="cascade">if set to <c>true</c> [cascade].</param>
        public void Connect(PortBusComp distantPort, bool cascade)
        {
            // Both sides of any existing link are undone first, so the old distant port no longer
            // points here.
            Disconnect(true);

            _connectedPort = distantPort;
            // A new connection discards any connection saved earlier.
            _storedConnectedPort = null;

            // The reverse call passes false, so the two ports do not keep connecting each other.
            if (cascade & (_connectedPort != null))
            {
                _connectedPort.Connect(this, false);
            }
        }

        /// <summary>
        /// Connects the track.
        /// </summary>
        /// <param name="distantPort">The distant port.</param>
        public void ConnectTrack(PortBusComp distantPort)
        {
            _ownerTrack.Connect(this, distantPort);
        }

        /// <summary>
        /// Disconnects the specified cascade.
        /// </summary>
        /// <param name="cascade">if set to <c>true</c> [cascade].</param>
        public void Disconnect(bool cascade)
        {
            // The distant side is released without cascading back, which avoids mutual recursion.
            if (cascade & (_connectedPort != null))
            {
                _connectedPort.Disconnect(false);
            }

            _connectedPort = null;
        }

        /// <summary>
        /// Stores the connected port.
        /// </summary>
        /// <param name="connectedState">State of the connected.</param>
        public void StoreConnectedPort(TrackState connectedState)
        {
            // The connection is remembered only when the distant track is in the given state.
            if ((_connectedPort != null) && (_connectedPort.OwnerTrack.State == connectedState))
            {
                _storedConnectedPort = _connectedPort;
            }
        }

        /// <summary>
        /// Restores the connected port.
        /// </summary>
        /// <param name="zoomLevel">The zoomLevel.</param>
        /// <returns>The restore region.</returns>
        public Region RestoreConnectedPort(float zoomLevel)
        {
            Region region = null;

            if (_storedConnectedPort != null)
            {
                // The stored track's region is taken before ConnectTrack and united with the
                // connected track's region afterwards, so the redraw covers both. Returns null
                // when nothing was stored.
                region = _storedConnectedPort.OwnerTrack.GetDrawRegion(zoomLevel);
                _storedConnectedPort.ConnectTrack(this);
                region.Union(_connectedPort.OwnerTrack.GetDrawRegion(zoomLevel));
            }

            return region;
        }

        /// <summary>
        /// Draws the port with the specified graphics.
        /// </summary>
        /// <param name="gfx">The graph context.</param>
        /// <param name="zoomLevel">The zoom level.</param>
        public void Draw(Graphics gfx, float zoomLevel)
        {
            Pen stroke;
            Brush background;

            // Red means unconnected, orange means connected at a different elevation, and green
            // means connected at the same elevation.
            if (IsConnected)
            {
                if (_connectedPort.Elevation != Elevation)
                {
                    stroke = Pens.DarkOrange;
                    background = new SolidBrush(Color.LightYellow);
                }
                else
                {
                    stroke = Pens.DarkGreen;
                    background = new SolidBrush(Color.LightGreen);
                }
            }
            else
            {
                stroke = Pens.DarkRed;
                background = new SolidBrush(Color.LightPink);
            }

            BaseDrawingContext dwgContext = new BaseDrawingContext(gfx, zoomLevel, stroke, background);
            Draw(dwgContext);
            background.Dispose();
        }

        /// <summary>
        /// Draws the port with the specified drawing context.
        /// </summary>
        /// <param name="dwgContext">The drawing context.</param>
        public void Draw(BaseDrawingContext dwgContext)
        {
            _location.Draw(dwgContext, 5.0f);
        }

        /// <summary>
        /// Draws the elevation.
        /// </summary>
        /// <param name="gfx">The graph context.</param>
        /// <param name="zoomLevel">The zoom level.</param>
        /// <param name="catalog">The catalog.</param>
        /// <param name="color">The color.</param>
        public void DrawElevation(Graphics gfx, float zoomLevel, CatalogProfile catalog, Color color)
        {
            // The label is skipped for connected ports whose elevations differ.
            if (!IsConnected || (_connectedPort.Elevation == Elevation))
            {
                // "n2" gives two decimals with culture group separators, e.g. 1234.5 becomes
                // "1,234.50" in en-US.
                string eleStr = Elevation.ToString("n2");

                DrawHelper.DrawCenteredText(gfx, _location.ZoomPoint(zoomLevel), eleStr, catalog.GetSmallTextHeight(zoomLevel), FontStyle.Bold, color, Color.White);
            }
        }

        /// <summary>
        /// Gets the elevation region.
        /// </summary>
        /// <param name="rgContext">The drawing context.</param>
        /// <returns>The region of the elevation text.</returns>
        public Region GetElevationRegion(BaseRegionContext rgContext)
        {
            // This region is computed whether or not DrawElevation actually draws the text.
            string eleStr = Elevation.ToString("n2");
            return RegionHelper.GetTextRegion(_location.ZoomPoint(rgContext.ZoomLevel), eleStr, rgContext.Catalog.GetSmallTextHeight(rgContext.ZoomLevel), FontStyle.Bold);
        }

        /// <summary>
        /// Calculates the mouse distance.
        /// </summary>
        /// <param name="mouseLocation">The mouse location.</param>
        /// <param name="zoomLevel">The zoom level.</param>
        public void CalculateMouseDistance(Point mouseLocation, float zoomLevel)
        {
            // Distance in screen pixels: the port location is scaled by the zoom level. Example: a
            // port at (10,20) with zoom 2 and the mouse at (23,44) gives dx 3, dy 4 and a distance
            // of 5.
            double dxSquared = Math.Pow(mouseLocation.X - (_location.Point.X * zoomLevel), 2);
            double dySquared = Math.Pow(mouseLocation.Y - (_location.Point.Y * zoomLevel), 2);
            _mouseDistance = (float)Math.Sqrt(dxSquared + dySquared);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public string ToString(float zoomLevel)
        {
            return string.Format("Port(Location={0})", _location.ToString());
        }
    }
}
