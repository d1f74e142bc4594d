/*
 * Keeps a layout's tracks in one list whose order is also the drawing order, and keeps the layers
 * those tracks sit on. Index 0 is the topmost track: inserted and brought-to-front tracks go
 * there, hit tests find it first, and drawing reverses each layer's list so it is painted last.
 * Editing methods change track states, ports and elevations, and hand back the Region the caller
 * must repaint at the given zoom level. Port snapping searches the other visible tracks through
 * GetAvailNearPort for the first free port within a distance. Draw paints visible layers from the
 * last to the first, and SaveToImage reuses it at zoom 1 to render the whole module to a file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Linq;

using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Layers;
using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.BusinessComponents.Branch;
using TrackPLAN.BusinessComponents.Path;
using TrackPLAN.DataAccess.Layout;
using TrackPLAN.Properties;

namespace TrackPLAN.BusinessComponents.Layout
{
    /// <summary>
    /// Module stores the tracks on layers.
    /// </summary>
    internal class ModuleBusComp
    {
        #region Fields (5)

        private string _filename = string.Empty;
        /// <summary>
        /// Starts true, so a new module counts as modified. Adding, inserting, deleting and
        /// clearing set it again, and only ResetModified clears it.
        /// </summary>
        private bool _modified = true;
        private string _name = string.Empty;
        /// <summary>
        /// Stays 10x10 until a load or the Size setter replaces it, and Clear sets it to 500x500.
        /// SaveToImage uses it as the bitmap size in pixels.
        /// </summary>
        private Size _size = new Size(10, 10);
        /// <summary>
        /// The list order is the z-order. Index 0 is on top for hit tests and drawing, and the last
        /// index is drawn first within its layer.
        /// </summary>
        private List<TrackBusComp> _tracks = new List<TrackBusComp>();
        private TrackLayers _layers;

        #endregion Fields (5)

        #region Constructors (2)

        public ModuleBusComp()
        {
            TracingHelper.TraceConstructor("Module", "");

            _layers = new TrackLayers();
        }

        public ModuleBusComp(string defaultLayerName)
        {
            TracingHelper.TraceConstructor("Module", "defaultLayerName=" + defaultLayerName);

            // The named layer becomes the default layer, which InsertTrack assigns to every
            // inserted track.
            _layers = new TrackLayers(defaultLayerName);
            SetModified();
        }

        #endregion Constructors (2)

        #region Properties (8)

        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Size Size
        {
            get { return _size; }
            set
            {
                _size = value;
                // The trace text comes from ToString, so it shows the new width and height.
                TracingHelper.TraceProperty("Module", this.ToString());
            }
        }

        public bool IsModified
        {
            get { return _modified; }
        }

        /// <summary>
        /// Builds a new list on each read, so adding to or removing from the result does not change
        /// the module. The track objects themselves are shared.
        /// </summary>
        public List<TrackBusComp> SelectedTracks
        {
            get
            {
                return _tracks.FindAll(track => track.State == TrackState.TrackStateSelected);
            }
        }

        public TrackLayers Layers
        {
            get { return _layers; }
        }

        /// <summary>
        /// Returns the live list, so changes made through it bypass SetModified and the module's
        /// own ordering rules.
        /// </summary>
        public List<TrackBusComp> Tracks
        {
            get { return _tracks; }
        }

        #endregion Properties (8)

        #region Methods (24)

        #region Public methods

        public bool LoadFromFile(string xmlFileName)
        {
            TracingHelper.TraceClassMethod("Module", "xmlFileName=" + xmlFileName);

            // ModuleDal fills this same instance, and its success flag is passed straight back.
            return ModuleDal.LoadModule(xmlFileName, this);
        }

        public void SaveToFile(string xmlFileName)
        {
            TracingHelper.TraceClassMethod("Module", "xmlFileName=" + xmlFileName);

            ModuleDal.SaveModule(xmlFileName, this);
        }

        public void SaveToImage(string imgFileName)
        {
            TracingHelper.TraceClassMethod("Module", "imgFileName=" + imgFileName);
            
            // One pixel per model unit matches drawing at zoom 1.0 below.
            Bitmap img = new Bitmap(_size.Width, _size.Height);
            Graphics gfx = Graphics.FromImage(img);
            gfx.SmoothingMode = SmoothingMode.AntiAlias;
            gfx.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // A new Bitmap starts with transparent pixels, so the white fill gives areas without
            // track a white background in every saved format.
            gfx.FillRectangle(Brushes.White, new Rectangle(0, 0, img.Width, img.Height));

            // Drawn in square tiles of at most 1,000 pixels, each the visible bounds of its Draw:
            // Mono's GDI+ crashes when it clips a region to a much larger picture.
            for (int x = 0; x < img.Width; x += 1000)
            {
                for (int y = 0; y < img.Height; y += 1000)
                {
                    // Each SetClip replaces the previous clip, and the one-argument Draw reads
                    // VisibleClipBounds, so each call draws only the tracks that meet the current
                    // tile. For example, a 2500x1200 module gives tiles at x 0, 1000 and 2000 and
                    // y 0 and 1000, which is six Draw calls.
                    gfx.SetClip(new Rectangle(x, y, 1000, 1000));
                    Draw(gfx, 1.0f);
                }
            }
            // The Graphics is released before saving, while the bitmap stays alive until the
            // finally block.
            gfx.Dispose();

            // The extension check ignores case. Any name that does not end in .jpg or .png is
            // saved as BMP, whatever its extension. The bitmap is released even when saving fails.
            try
            {
                if (imgFileName.ToUpper().EndsWith(".JPG"))
                {
                    img.Save(imgFileName, ImageFormat.Jpeg);
                }
                else if (imgFileName.ToUpper().EndsWith(".PNG"))
                {
                    img.Save(imgFileName, ImageFormat.Png);
                }
                else
                {
                    img.Save(imgFileName, ImageFormat.Bmp);
                }
            }
            finally
            {
                img.Dispose();
            }
        }

        public void SaveToFile()
        {
            TracingHelper.TraceClassMethod("Module", "");

            ModuleDal.SaveModule(this);
        }

        public void AddTrack(TrackBusComp track)
        {
            TracingHelper.TraceClassMethod("Track", "track=" + track.ToString());
            
            // Appended at the end, so the track starts at the bottom of the z-order, unlike
            // InsertTrack, which puts it on top.
            _tracks.Add(track);
            SetModified();
        }

        public void InsertTrack(Point insertLocation, TrackBusComp track, float zoomLevel, out Region regionInvalidated)
        {
            // Converts the screen point to model coordinates. At zoom 2, the point (200,100)
            // becomes (100,50).
            float x = insertLocation.X / zoomLevel;
            float y = insertLocation.Y / zoomLevel;
            
            BasePoint loc = new BasePoint(x, y);
            track.ChangeOrigin(loc);
            // The track's earlier layer is overwritten, whatever it was.
            track.Layer = _layers.DefaultLayer;

            TracingHelper.TraceClassMethod("Track", "track=" + track.ToString());

            // Index 0 makes the new track the first one found by IntersectGrip and IntersectDraw.
            _tracks.Insert(0, track);
            // The region is taken after ChangeOrigin, so it covers the track at its new place.
            regionInvalidated = track.GetDrawRegion(zoomLevel);
            
            SetModified();
        }
        
        /// <summary>
        /// Without selectPath, every track is visited. With clearPrevious, all tracks except
        /// trackToSelect become TrackStateNone. Without clearPrevious, states are kept and
        /// trackToSelect is added. With selectPath, only the tracks of the short path are visited,
        /// and all of them become selected, so tracks outside the path keep their state. Only
        /// tracks whose state actually changed are added to the invalidated region.
        /// </summary>
        public void SelectTrack(TrackBusComp trackToSelect, bool clearPrevious, float zoomLevel, bool selectPath, out Region regionInvalidated)
        {
            RegionHelper region = new RegionHelper();
            List<TrackBusComp> useTrackList = _tracks;

            if (selectPath)
            {
                TrackPath path = TrackPathBusComp.GetShortPathToSelection(trackToSelect);
                if (path != null)
                {
                    useTrackList = path.Tracks;
                }
                else
                {
                    // With no path, the loop has nothing to visit, and the returned region is
                    // whatever an empty RegionHelper gives.
                    useTrackList = new List<TrackBusComp>();
                }
            }
            
            foreach (TrackBusComp track in useTrackList)
            {
                TrackState trackState = track.State;
                TrackState newState = TrackState.TrackStateNone;

                // When clearPrevious is true, newState stays TrackStateNone, so any earlier state
                // is dropped unless the next check selects the track.
                if (!clearPrevious)
                {
                    newState = track.State;
                }
            
                if (track == trackToSelect || selectPath)
                {
                    newState = TrackState.TrackStateSelected;
                }

                track.State = newState;
                // Comparing against the state read before the change keeps unchanged tracks out of
                // the repaint region.
                if (newState != trackState)
                {
                    region.Union(track.GetDrawRegion(zoomLevel));
                }
            }

            regionInvalidated = region.Region;
        }
        
        /// <summary>
        /// Toggles only between TrackStateNone and TrackStateSelected. Any other state is left
        /// alone, yet the track's region is still returned. The modified flag is not touched.
        /// </summary>
        public void InvertTrackSelection(TrackBusComp trackToInvert, float zoomLevel, out Region regionInvalidated)
        {
            regionInvalidated = null;

            switch (trackToInvert.State)
            {
                case TrackState.TrackStateNone:
                    trackToInvert.State = TrackState.TrackStateSelected;
                    break;
                
                case TrackState.TrackStateSelected:
                    trackToInvert.State = TrackState.TrackStateNone;
                    break;
            }

            regionInvalidated = trackToInvert.GetDrawRegion(zoomLevel);
        }
        
        public Region DeleteTrack(TrackBusComp track, float zoomLevel)
        {
            TracingHelper.TraceClassMethod("Module", "track=" + track.ToString());
            
            // Disconnecting every port first means the neighbouring tracks no longer hold a
            // connection to the track being removed.
            track.Ports.ForEach(delegate(PortBusComp port) { port.Disconnect(true); });
            // The region is taken before removal, so the caller repaints the area the track used
            // to cover.
            Region regionInvalidated = track.GetDrawRegion(zoomLevel);
            
            _tracks.Remove(track);
            _modified = true;

            return regionInvalidated;
        }

        public Region DeleteSelection(float zoomLevel)
        {
            TracingHelper.TraceClassMethod("Module", "");
            
            RegionHelper region = new RegionHelper();

            // The loop runs backwards because DeleteTrack removes from _tracks. A forward loop
            // would skip the track that slides into each freed index. For example, with selected
            // tracks at 2 and 3, removing index 2 moves the other to 2 while the loop moves on to
            // 3.
            for (int i = _tracks.Count-1; i > -1; i--)
            {
                TrackBusComp track = _tracks[i];
                if (track.State == TrackState.TrackStateSelected)
                {
                    region.Union(DeleteTrack(track, zoomLevel));
                }
            }

            return region.Region;
        }

        /// <summary>
        /// Spreads elevation linearly along the branches of the path found from the track. The
        /// outer ends of the first and last branch are kept. Each branch rises in proportion to its
        /// Distance. An inverted branch is walked from end to start, so its Start and End
        /// elevations swap roles. For example, branches of length 30 and 70 going from 0 to 10
        /// become 0 to 3 and 3 to 10. The return value is null on every path.
        /// </summary>
        public Region CalculateSlope(TrackBusComp track, float zoomLevel)
        {
            TracingHelper.TraceClassMethod("Module", "");
            
            List<BranchPort> branchList = TrackPathBusComp.GetBranchesFromSelection(track);
            if (branchList != null)
            {
                BranchPort firstBranch = branchList.FirstOrDefault();
                BranchPort lastBranch  = branchList.LastOrDefault();

                float startElevation = firstBranch.IsInverted ? firstBranch.Branch.EndElevation : firstBranch.Branch.StartElevation;
                float endElevation   = lastBranch.IsInverted  ? lastBranch.Branch.StartElevation : lastBranch.Branch.EndElevation;

                float totalDifference = endElevation - startElevation;
                float totalLength = branchList.Sum(x => x.Branch.Distance);
                
                float currentHeight = startElevation;

                foreach (BranchPort branchPort in branchList)
                {
                    if (branchPort.IsInverted)
                    {
                        branchPort.Branch.EndElevation = currentHeight;
                    }
                    else
                    {
                        branchPort.Branch.StartElevation = currentHeight;
                    }
                    
                    // Each branch adds its share of the total rise, Distance / totalLength *
                    // totalDifference, to the running height.
                    currentHeight += branchPort.Branch.Distance / totalLength * totalDifference;

                    // On the last branch, the height is set to endElevation itself, so rounding in
                    // the running sum cannot shift the far end.
                    if (branchPort.Branch.Equals(lastBranch.Branch))
                    {
                        currentHeight = endElevation;
                    }
                    
                    if (branchPort.IsInverted)
                    {
                        branchPort.Branch.StartElevation = currentHeight;
                    }
                    else
                    {
                        branchPort.Branch.EndElevation = currentHeight;
                    }
                }
            }

            return null;
        }

        public Region DeleteLayer(float zoomLevel, Layer layer)
        {
            TracingHelper.TraceClassMethod("Module", "layer=" + layer.Name);
            
            RegionHelper region = new RegionHelper();

            // The loop runs backwards for the same reason as in DeleteSelection, since DeleteTrack
            // shrinks _tracks.
            for (int i = _tracks.Count-1; i > -1; i--)
            {
                TrackBusComp track = _tracks[i];
                if (track.Layer == layer)
                {
                    region.Union(DeleteTrack(track, zoomLevel));
                }
            }

            // The layer is removed only after its tracks, so no remaining track points at it.
            _layers.RemoveLayer(layer);

            return region.Region;
        }

        public TrackBusComp IntersectGrip(RectangleF rect, Graphics gfx, float zoomLevel)
        {
            // Find returns the first match in list order, which is the topmost track. Tracks on
            // hidden layers cannot be hit.
            return _tracks.Find(delegate(TrackBusComp track) {
                return (track.Layer.Visible && track.IntersectGrip(rect, gfx, zoomLevel));
            });
        }

        public TrackBusComp IntersectDraw(RectangleF rect, Graphics gfx, float zoomLevel)
        {
            return _tracks.Find(delegate(TrackBusComp track) {
                return (track.Layer.Visible && track.IntersectDraw(rect, gfx, zoomLevel));
            });
        }

        /// <summary>
        /// Updates MouseDistance on every port of the track and keeps the port with the smallest
        /// distance. On a tie, the earlier port wins. The port is returned only if it is closer
        /// than 8. For example, distances of 12, 5 and 7 return the second port, while a smallest
        /// distance of 9 returns null.
        /// </summary>
        public PortBusComp IntersectPort(Point mouseLocation, TrackBusComp track, float zoomLevel)
        {
            // Starting at 999 means ports at 999 or further are never picked, which is harmless
            // since anything from 8 up is rejected anyway.
            float minDistance = 999;
            PortBusComp minPort = null;

            // Find closest port
            foreach (PortBusComp port in track.Ports)
            {
                port.CalculateMouseDistance(mouseLocation, zoomLevel);
                if (port.MouseDistance < minDistance)
                {
                    minDistance = port.MouseDistance;
                    minPort = port;
                }
            }

            // Found port within corridor distance
            if (minDistance < 8f)
            {
                return minPort;
            }

            return null;
        }

        /// <summary>
        /// Moves the track to index 0, the top of the z-order. A track that was not in the list is
        /// simply added there. The modified flag is not set.
        /// </summary>
        public void BringToFront(TrackBusComp track)
        {
            _tracks.Remove(track);
            _tracks.Insert(0, track);
        }

        #region Magnetise
        
        public void Magnetise(TrackBusComp movedTrack, Point mouseLocation, float zoomLevel)
        {
            movedTrack.Ports.ForEach(delegate(PortBusComp port) {
                port.CalculateMouseDistance(mouseLocation, zoomLevel);
            });

            // Ports are tried from the nearest to the cursor outward, so the port the user is
            // dragging by is snapped first.
            foreach (PortBusComp movedPort in movedTrack.Ports.OrderBy(port => port.MouseDistance))
            {
                PortBusComp candidatePort = GetAvailNearPort(movedPort, Settings.Default.MagnetiseDistance);
                if (candidatePort != null)
                {
                    // Only the first port that finds a partner within MagnetiseDistance is
                    // connected. Its remaining free ports are then joined within the smaller-named
                    // GlueDistance, and the break stops further magnetising. If no port finds a
                    // partner, nothing changes.
                    movedTrack.Connect(movedPort, candidatePort);
                    TracingHelper.TraceClassMethod("Module", "movedTrack=" + movedTrack.ToString() + " | candidateTrack=" + candidatePort.OwnerTrack.ToString());

                    GlueUnconnectedPorts(movedTrack, Settings.Default.GlueDistance);
                    break;
                }
            }
        }

        /// <summary>
        /// Does the same as the single-track overload, using the selection's ports and its Connect.
        /// </summary>
        public void Magnetise(Selection selection, Point mouseLocation, float zoomLevel)
        {
            selection.Ports.ForEach(delegate(PortBusComp port) {
                port.CalculateMouseDistance(mouseLocation, zoomLevel);
            });

            foreach (PortBusComp movedPort in selection.Ports.OrderBy(port => port.MouseDistance))
            {
                PortBusComp candidatePort = GetAvailNearPort(movedPort, Settings.Default.MagnetiseDistance);
                if (candidatePort != null)
                {
                    selection.Connect(movedPort, candidatePort);
                    TracingHelper.TraceClassMethod("Module", "selection=" + selection.ToString() + " | candidateTrack=" + candidatePort.OwnerTrack.ToString());

                    GlueUnconnectedPorts(selection, Settings.Default.GlueDistance);
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Shifts both elevations of every branch on every track of the layer by the same amount,
        /// so slopes are kept. For example, a value of 5 turns a 0-to-3 branch into 5-to-8. The
        /// modified flag is not set.
        /// </summary>
        public void RelocateLayer(Layer layer, float value)
        {
            foreach (TrackBusComp track in _tracks.FindAll(track2 => track2.Layer.Equals(layer)))
            {
                foreach (BranchBusComp branch in track.Branches)
                {
                    branch.StartElevation += value;
                    branch.EndElevation += value;
                }
            }
        }

        public void SetModified()
        {
            _modified = true;
        }

        public void ResetModified()
        {
            _modified = false;
        }

        /// <summary>
        /// Each free port is joined to the first free port GetAvailNearPort finds on another
        /// visible track within tolerance. Ports that are already connected are skipped.
        /// </summary>
        public void GlueUnconnectedPorts(TrackBusComp track, float tolerance)
        {
            foreach (PortBusComp port1 in track.Ports)
            {
                if (!port1.IsConnected)
                {
                    PortBusComp candidatePort = GetAvailNearPort(port1, tolerance);
                    
                    if (candidatePort != null)
                    {
                        port1.Connect(candidatePort, true);
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as the track overload, for every port of the selection.
        /// </summary>
        public void GlueUnconnectedPorts(Selection selection, float tolerance)
        {
            foreach (PortBusComp port1 in selection.Ports)
            {
                if (!port1.IsConnected)
                {
                    PortBusComp candidatePort = GetAvailNearPort(port1, tolerance);

                    if (candidatePort != null)
                    {
                        port1.Connect(candidatePort, true);
                    }
                }
            }
        }

        public float CalculatePathLength(TrackBusComp track)
        {
            return 0.0f;
        }

        public int Draw(Graphics gfx, float zoomLevel)
        {
            // Draws only what meets the current clip, which is how SaveToImage limits each tile.
            return Draw(gfx, zoomLevel, gfx.VisibleClipBounds);
        }

        public int Draw(Graphics gfx, float zoomLevel, Rectangle rect)
        {
            return Draw(gfx, zoomLevel, (RectangleF)rect);
        }

        /// <summary>
        /// Layers are painted from the last index to the first, so layer 0 ends up on top. Within a
        /// layer, unselected tracks get all their passes first and selected tracks get theirs
        /// afterwards. Each pass covers every track before the next pass starts, so all backgrounds
        /// lie under all foregrounds and selected tracks cover the rest. The return value is the
        /// number of tracks drawn, summed over the visible layers.
        /// </summary>
        public int Draw(Graphics gfx, float zoomLevel, RectangleF rect)
        {
            int drawCount = 0;
            List<TrackBusComp> layerTrackList = new List<TrackBusComp>();

            bool showReference = Properties.Settings.Default.ReferencesVisible;
            bool showElevation = Properties.Settings.Default.ElevationsVisible;
            // Inclinations are shown only when references are hidden. With both settings on, only
            // references are drawn.
            bool showInclination = !showReference && Properties.Settings.Default.InclinationsVisible;
            
            for (int index = _layers.Count-1; index > -1; index--)
            {
                Layer layer = (Layer)_layers[index];

                layerTrackList.Clear();

                if (layer.Visible)
                {
                    // Only tracks that meet rect are collected. Reversing the list makes index 0
                    // the last to be painted, so it sits on top.
                    layerTrackList = _tracks.FindAll(track => track.Layer.Equals(layer) && track.IntersectDraw(rect, gfx, zoomLevel));
                    layerTrackList.Reverse();
                    
                    // Draw Background
                    layerTrackList.FindAll(track => track.State != TrackState.TrackStateSelected).ForEach(delegate(TrackBusComp track) {
                        track.DrawBackground(gfx, zoomLevel);
                    });
                    
                    // Draw Foreground
                    layerTrackList.FindAll(track => track.State != TrackState.TrackStateSelected).ForEach(delegate(TrackBusComp track) {
                        track.DrawForeground(gfx, zoomLevel);
                    });

                    // Draw Port
                    layerTrackList.FindAll(track => track.State != TrackState.TrackStateSelected).ForEach(delegate(TrackBusComp track) {
                        track.DrawPorts(gfx, zoomLevel);
                    });
                    
                    // Draw Reference
                    if (showReference)
                    {
                        layerTrackList.FindAll(track => track.State != TrackState.TrackStateSelected).ForEach(delegate(TrackBusComp track) {
                            track.DrawReference(gfx, zoomLevel);
                        });
                    }

                    // Draw Elevation
                    if (showElevation)
                    {
                        layerTrackList.FindAll(track => track.State != TrackState.TrackStateSelected).ForEach(delegate(TrackBusComp track) {
                            track.DrawElevation(gfx, zoomLevel);
                        });
                    }

                    // Draw Inclination
                    if (showInclination)
                    {
                        layerTrackList.FindAll(track => track.State != TrackState.TrackStateSelected).ForEach(delegate(TrackBusComp track) {
                            track.DrawInclination(gfx, zoomLevel);
                        });
                    }

                    // Draw Background
                    layerTrackList.FindAll(track => track.State == TrackState.TrackStateSelected).ForEach(delegate(TrackBusComp track) {
                        track.DrawBackground(gfx, zoomLevel);
                    });
                    
                    // Draw Foreground
                    layerTrackList.FindAll(track => track.State == TrackState.TrackStateSelected).ForEach(delegate(TrackBusComp track) {
                        track.DrawForeground(gfx, zoomLevel);
                    });

                    // Draw Port
                    layerTrackList.FindAll(track => track.State == TrackState.TrackStateSelected).ForEach(delegate(TrackBusComp track) {
                        track.DrawPorts(gfx, zoomLevel);
                    });

                    // Only visible layers add to the count, and each track counts once no matter
                    // how many passes drew it.
                    drawCount += layerTrackList.Count;
                }
            }

            layerTrackList.Clear();
            layerTrackList = null;

            return drawCount;
        }

        public void Select(Selection selection, Graphics gfx, float zoomLevel, Rectangle rect, bool invertSel, bool resetSel, bool inside)
        {
            // Tracks on hidden layers are left out, so their selection state never changes here.
            // The inside flag is passed through to the grip test.
            _tracks.FindAll(track => track.Layer.Visible).ForEach(delegate(TrackBusComp track) {
                SelectChange(selection, track, track.IntersectGrip(rect, gfx, zoomLevel, inside), invertSel, resetSel);
            });
        }

        public void Clear()
        {
            // Uses 500x500, not the 10x10 that a new module starts with.
            _size = new Size(500, 500);
            _tracks.Clear();
            _layers.Clear();

            SetModified();
        }

        public override string ToString()
        {
            // Used by the Size setter's trace as well as for display.
            return string.Format("{0}(layers={1},tracks={2},width={3},height={4})", "Module", _layers.Count, _tracks.Count, _size.Width, _size.Height);
        }
        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Returns the first qualifying port in _tracks order, not the nearest one. The port must
        /// be free, be on a different track and a visible layer, and lie within tolerance. If
        /// nothing qualifies, the result is null.
        /// </summary>
        private PortBusComp GetAvailNearPort(PortBusComp refPort, float tolerance)
        {
            foreach (TrackBusComp track in _tracks)
            {
                if (track != refPort.OwnerTrack && track.Layer.Visible)
                {
                    foreach (PortBusComp candidatePort in track.Ports)
                    {
                        if (!candidatePort.IsConnected && candidatePort != refPort && refPort.Location.IsNear(candidatePort.Location, tolerance))
                        {
                            return candidatePort;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A track under the rectangle is either toggled or added. A track outside it is removed
        /// only when resetSel is set, so without resetSel a new drag extends the current selection.
        /// </summary>
        private void SelectChange(Selection selection, TrackBusComp track, bool intersect, bool invertSel, bool resetSel)
        {
            if (intersect)
            {
                if (invertSel)
                {
                    selection.Invert(track);
                }
                else
                {
                    selection.Add(track);
                }
            }
            else
            {
                if (resetSel)
                {
                    selection.Remove(track);
                }
            }
        }

        #endregion
        #endregion Methods (24)

    }
}
