/*
 * Binds one module window and its scrollable drawing control to a ModuleBusComp, turning mouse,
 * keyboard, drag-and-drop, paint and form events into edits, selection changes and redraws.
 * Initialize must run first: it creates or loads the module, sizes the control's scroll area from
 * the module size and zoom, and hooks the event handlers. Mouse move tracks which track grip and
 * port lie under the cursor, mouse down starts either a drag of the selection or a band selection,
 * and mouse up finishes it. Control coordinates are shifted by the scroll position into
 * drawing-surface pixels, and pixel distances are divided by the zoom level into model units. Each
 * selection change rebuilds the property panel item and the distance shown on the main form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using TrackPLAN.ApplicationFramework.EventArguments;
using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Context;
using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Layers;
using TrackPLAN.BusinessComponents.Path;
using TrackPLAN.BusinessComponents.Property;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.Properties;

namespace TrackPLAN.BusinessComponents.Layout
{
    class ModuleFacade
    {
        #region Constants

        /// <summary>
        /// Zoom bounds; ZoomLevelMin is also the step that ZoomIn adds and ZoomOut subtracts, so
        /// from the initial 0.5 the level moves in steps of 0.1 within these bounds.
        /// </summary>
        private const float ZoomLevelMin = 0.1f;
        private const float ZoomLevelMax = 3.0f;

        #endregion

        #region Variables

        private Form _moduleForm;
        private ScrollableControl _moduleControl = null;

        private ModuleBusComp _module = null;
        /// <summary>
        /// Copy of the origin of the hovered track or of the selection; it is offset on each drag
        /// step and written back as the selection origin, and is null while the cursor is over no
        /// grip.
        /// </summary>
        private BasePoint _movedPoint = null;
        /// <summary>
        /// Track whose grip lies under the cursor, set on mouse move when no drag or band selection
        /// is running; _overPort is the port of that track found near the cursor.
        /// </summary>
        private TrackBusComp _overTrack = null;
        private PortBusComp _overPort = null;
        /// <summary>
        /// _inside is true while the cursor is over a track grip, _moving while a drag that began
        /// on such a grip runs, and _canSelect after a press on empty space until the next move
        /// creates the band tool or mouse up clears it.
        /// </summary>
        private bool _inside = false;
        private bool _moving = false;
        private bool _canSelect = false;
        /// <summary>
        /// Both locations are in drawing-surface pixels with the scroll offset removed;
        /// _lastMouseLocation is the reference for each drag step, _lastMouseDownLocation for the
        /// right-click tolerance on mouse up.
        /// </summary>
        private Point _lastMouseLocation;
        private Point _lastMouseDownLocation = new Point();
        /// <summary>
        /// Scale from module units to drawing pixels; at 0.5 a module 2000 units wide gives a
        /// scroll area 1000 pixels wide.
        /// </summary>
        private float _zoomLevel = 0.5f;
        private Selection _selection = new Selection();
        /// <summary>
        /// Band selection tool, present from the first move after a press on empty space until the
        /// next mouse up; while it is set, clicks are ignored.
        /// </summary>
        private SelectionBusComp _selectionTool = null;
        /// <summary>
        /// Cleared by each drag step; since WinForms raises MouseClick before MouseUp, this stops
        /// the release of a drag from also counting as a click, and mouse up sets it again.
        /// </summary>
        private bool _canClick = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the form and control; no module exists and nothing is hooked until
        /// Initialize runs.
        /// </summary>
        public ModuleFacade(Form moduleForm, ScrollableControl moduleControl)
        {
            _moduleForm = moduleForm;
            _moduleControl = moduleControl;
        }

        #endregion

        #region Properties

        public ModuleBusComp Module
        {
            get { return _module; }
        }

        /// <summary>
        /// Layers, Filename and SelectedTracks read through _module, so they need Initialize to
        /// have run.
        /// </summary>
        public TrackLayers Layers
        {
            get { return _module.Layers; }
        }

        public string Filename
        {
            get { return _module.Filename; }
        }

        public float ZoomLevel
        {
            get { return _zoomLevel; }
        }

        public List<TrackBusComp> SelectedTracks 
        {
            get { return _module.SelectedTracks; } 
        }

        public Selection Selection
        {
            get { return _selection; }
        }

        #endregion

        #region Public methods

        public void Initialize()
        {
            Initialize(string.Empty);
        }

        /// <summary>
        /// When a file name is given it is loaded; a failed load shows an error and clears
        /// fileName, so the second branch replaces that module with a new blank one of 2000 by 2000
        /// units. Each call adds the event handlers again.
        /// </summary>
        public void Initialize(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                _module = new ModuleBusComp();
                
                if (_module.LoadFromFile(fileName))
                {
                    _moduleForm.Text = System.IO.Path.GetFileName(_module.Filename);
                    // After a load, catalog activity is set from the tracks the module actually
                    // uses.
                    OptimizeCatalogsVisibility();
                }
                else
                {
                    fileName = string.Empty;
                    MessageBox.Show(_moduleForm, InterfaceHelper.GetString(_moduleForm.Name, "load_module_error"), "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (string.IsNullOrEmpty(fileName))
            {
                string defaultLayerName = InterfaceHelper.GetString(_moduleForm.Name, "default_layer_name");
                
                _module = new ModuleBusComp(defaultLayerName);
                _module.Size = new Size(2000, 2000);
                _moduleForm.Text = InterfaceHelper.GetString(_moduleForm.Name, "title_new");
            }

            // The scroll area is sized before the repaint requested at the end.
            RecalculControlSize();
            InitEventHandlers();
            Invalidate();
        }

        public void PasteFromClipboard()
        {
            // A null region means no redraw and no selection refresh; a returned region is in
            // drawing-surface pixels and Invalidate(Region) shifts it by the scroll position.
            Region pasteRegion = _selection.LoadFromClipboard(_module, _zoomLevel);
            if (pasteRegion != null)
            {
                Invalidate(pasteRegion);
                SelectionChanged();
            } 
        }

        public void SaveToFile(string fileName)
        {
            // The extension test ignores case, so "Plan.TPM" is saved as a module and its name
            // shown in the title; any other extension goes to SaveToImage and leaves the title as
            // it was.
            if (fileName.ToUpper().EndsWith(".tpm".ToUpper()))
            {
                _module.SaveToFile(fileName);
                _moduleForm.Text = System.IO.Path.GetFileName(_module.Filename);
            }
            else
                _module.SaveToImage(fileName);
        }

        public void SaveToFile()
        {
            _module.SaveToFile();
        }

        public void CutToClipboard()
        {
            // Copying comes before DeleteSelection so the clipboard receives the tracks while they
            // still exist.
            CopyToClipboard();
            Region invRegion = _module.DeleteSelection(_zoomLevel);
            _selection.Clear();
            if (invRegion != null)
                Invalidate(invRegion);
            SelectionChanged();
        } 

        public void CopyToClipboard()
        {
            _selection.SaveToClipboard();
        }    

        public void SelectAll()
        {
            SelectAll(null);
        }

        /// <summary>
        /// With refTrack null every track on a visible layer is selected; otherwise only those
        /// whose catalog reference and Ref both equal refTrack's. Tracks on hidden layers are never
        /// selected.
        /// </summary>
        public void SelectAll(TrackBusComp refTrack)
        {
            _selection.Clear();
            foreach (TrackBusComp track in _module.Tracks)
            {
                if (track.Layer.Visible)
                {
                    if (refTrack != null)
                    {
                        if (track.Catalog.Reference == refTrack.Catalog.Reference && track.Ref == refTrack.Ref)
                            _selection.Add(track);
                    }
                    else
                        _selection.Add(track);
                }
            }
            Invalidate();
            SelectionChanged();
        }

        public void UnSelectLayerTracks(Layer layer)
        {
            // Removes only tracks of the given layer whose state is selected; no repaint or
            // SelectionChanged follows, so the caller must do those.
            _module.Tracks.FindAll(
                track => track.Layer.Equals(layer) && track.State == TrackState.TrackStateSelected).ForEach(track => _selection.Remove(track));
        }

        public void Invalidate()
        {
            _moduleControl.Invalidate();
        }

        public void Invalidate(Rectangle rc)
        {
            _moduleControl.Invalidate(rc);
        }

        /// <summary>
        /// Model regions are in drawing-surface pixels, and AutoScrollPosition is negative when
        /// scrolled, so translating by it gives control coordinates; the region passed in is
        /// changed in place. Example: scrolled 300 to the right, a region at x 400 is invalidated
        /// at x 100.
        /// </summary>
        public void Invalidate(Region region)
        {
            region.Translate(_moduleControl.AutoScrollPosition.X, _moduleControl.AutoScrollPosition.Y);
            _moduleControl.Invalidate(region);
        }

        /// <summary>
        /// Returns true when closing may go on: nothing is modified, the user answers No, or Yes
        /// and the save returns true; Cancel or any other result returns false.
        /// </summary>
        public bool CheckForUnsavedData(Form ownerForm)
        {
            if (_module.IsModified)
            {
                string caption = "TrackPLAN";
                if (!string.IsNullOrEmpty(_module.Name))
                    caption = _module.Name;
                string message = InterfaceHelper.GetString(_moduleForm.Name, "unsaved_module_question");

                switch (MessageBox.Show(_moduleForm, message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Cancel:
                        return false;
                    case DialogResult.No:
                        return true;
                    case DialogResult.Yes:
                        return SaveData(ownerForm);
                    default:
                        return false;
                } 
            }

            return true;
        }

        /// <summary>
        /// With askForFilename the dialog decides: OK saves under the chosen name, records its
        /// folder and returns true, anything else returns false with nothing saved. Without it the
        /// module is saved to its current file. Both paths show a wait cursor on ownerForm and
        /// restore it in finally, even if saving throws.
        /// </summary>
        public bool SaveData(Form ownerForm, bool askForFilename)
        {
            if (askForFilename)
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.InitialDirectory = General.WorkingDirectory;
                dialog.Filter = InterfaceHelper.GetModuleFileFilter(General.MainForm.Name, true);
                dialog.AddExtension = true;

                if (dialog.ShowDialog(_moduleForm) == DialogResult.OK)
                {
                    try
                    {
                        ownerForm.Cursor = Cursors.WaitCursor;

                        string fileName = dialog.FileName;
                        // The remembered working directory is the folder of the chosen file.
                        General.WorkingDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName));
                        SaveToFile(fileName);
                    }
                    finally
                    {
                        ownerForm.Cursor = Cursors.Default;
                    }
            
                    return true;
                }
                else
                    return false;
            }
            else
            {
                try
                {
                    ownerForm.Cursor = Cursors.WaitCursor;
                    SaveToFile();
                }
                finally
                {
                    ownerForm.Cursor = Cursors.Default;
                }
            
                return true;
            }
        }

        public bool SaveData(Form ownerForm)
        {
            // A module with no file name yet is always saved through the dialog.
            return SaveData(ownerForm, string.IsNullOrEmpty(_module.Filename));
        }

        public void ZoomIn()
        {
            // Zoom refuses any step that would leave the allowed range.
            Zoom(ZoomLevelMin);
        }

        public void ZoomOut()
        {
            Zoom(-ZoomLevelMin);            
        }

        /// <summary>
        /// Called after every change of selection or hovered state; the property item is rebuilt
        /// before the distance display.
        /// </summary>
        public void SelectionChanged()
        {
            SetPropertyItem();
            SetDistance();
        }

        public void PrintPage(PrintPageEventArgs e)
        {
            if (_module != null)
            {
                Rectangle pageSize = e.MarginBounds;
                // One scale for both axes, the smaller of the two margin-to-module ratios, so the
                // whole module fits without distortion. Example: margins 650 by 900 with a 2000 by
                // 2000 module give min(0.325, 0.45) = 0.325.
                float zoomLevel = Math.Min((float)pageSize.Width / _module.Size.Width, (float)e.MarginBounds.Height / _module.Size.Height);
                // Pure translation to the top-left margin corner; the clip rectangle is the scaled
                // module, and the band selection rectangle is not printed.
                Matrix moveTransform = new Matrix(1, 0, 0, 1, e.MarginBounds.Left, e.MarginBounds.Top);
                e.Graphics.Transform = moveTransform;
                Rectangle moduleSize = new Rectangle(0, 0, (int)(_module.Size.Width * zoomLevel), (int)(_module.Size.Height * zoomLevel));

                DrawModule(e.Graphics, zoomLevel, moduleSize, false);
            }
        }

        #endregion

        #region Event handlers

        private void ModuleForm_Activated(object sender, EventArgs e)
        {
            // The active module window is published through General.ModuleFacade and set to null
            // when it is deactivated.
            General.ModuleFacade = this;
        }

        private void ModuleForm_Deactivate(object sender, EventArgs e)
        {
            General.ModuleFacade = null;
        }

        private void ModuleForm_Resize(object sender, EventArgs e)
        {
            AdjustPictureLocation();
        }

        private void ModuleForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled whenever the unsaved-data prompt returns false.
            e.Cancel = !CheckForUnsavedData(_moduleForm);
        }

        private void lybModule_ScrollChanged(object sender, MouseEventArgs e)
        {
        }

        private void InvalidateNeeded(object sender, RegionEventArgs e)
        {
            // Relays a redraw request from the context menus created on right-click.
            Invalidate(e.Region);
        }

        private void SelectionChangedNeeded(object sender, EventArgs e)
        {
            SelectionChanged();
        }

        /// <summary>
        /// Hands out a clone of General.CatalogTrack so each insertion gets its own instance; null
        /// when no catalog track is set.
        /// </summary>
        private TrackBusComp GetNewTrackFromCatalog()
        {
            if (General.CatalogTrack != null)
                return General.CatalogTrack.Clone();

            return null;
        }

        // Propriétés d'un objet ont changé
        private void Property_AspectChanged(object sender, AspectChangedEventArgs e)
        {
            // Redessiner les objets impactés par le changement de propriétés
            if (e.RedrawNeeded)
            {
                // Invalidating both the old and the new extent erases a changed track where it was
                // and redraws it where it is now.
                if (e.DrawRegionBefore != null)
                    Invalidate(e.DrawRegionBefore);

                if (e.DrawRegionAfter != null)
                    Invalidate(e.DrawRegionAfter);
            }

            // Indiquer que le plan doit être marqué comme modifié
            if (e.ModuleModified)
                _module.SetModified();
        }

        private void Property_ZoomLevelNeeded(object sender, AspectChangedEventArgs e)
        {
            // Lets property items convert between pixels and model units at the current zoom.
            e.ZoomLevel = _zoomLevel;
        }

        #endregion

        #region Control event handlers

        private void ControlMouseClick(object sender, MouseEventArgs e)
        {
            // Clicks are ignored right after a drag and while the band tool exists, so releasing
            // either of them changes nothing here.
            if (_canClick && _selectionTool == null)
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        ControlMouseLeftClick(sender, e);
                        break;
                    case MouseButtons.Right:
                        ControlMouseRightClick(sender, e);
                        break;
                }
        }

        private void ControlMouseLeftClick(object sender, MouseEventArgs e)
        {
            // Over a grip, Ctrl toggles the hovered track, Shift adds the shortest path to the
            // selection, and a plain click makes it the only selected track; elsewhere the
            // selection is emptied. Old and new draw regions are collected so only they are
            // repainted.
            bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            bool ctrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            RegionHelper regionHelper = new RegionHelper();

            if (_inside)
                if (ctrl)
                    CtrlMouseClick(regionHelper);
                else if (shift)
                    ShiftMouseClick(regionHelper);
                else
                {
                    // The old selection's region is taken before Clear, otherwise its highlight
                    // would stay on screen.
                    regionHelper.Union(_selection.GetDrawRegion(_zoomLevel));

                    _selection.Clear();
                    regionHelper.Union(_overTrack.GetDrawRegion(_zoomLevel));
                    _selection.Add(_overTrack);
                }
            else
            {
                regionHelper.Union(_selection.GetDrawRegion(_zoomLevel));
                _selection.Clear();
            }

            if (!regionHelper.IsEmpty)
                Invalidate(regionHelper.Region);
            SelectionChanged();
        }

        private void ControlMouseRightClick(object sender, MouseEventArgs e)
        {
            // Over a selected track the menu acts on the whole selection, otherwise on that track
            // alone.
            if (_inside)
            {
                ContextBusComp context = null;
                if (_overTrack != null)
                {
                    if (_selection.IsInSelection(_overTrack))
                        context = new SelectionContextBusComp(_module, _zoomLevel, _selection, _overTrack);
                    else
                        context = new TrackContextBusComp(_module, _zoomLevel, _overTrack);
                }

                if (context != null)
                {
                    context.InvalidateNeeded += new RegionEventHandler(InvalidateNeeded);
                    context.SelectionChanged += new EventHandler(SelectionChangedNeeded);
                    // e.Location is relative to the control, so it is converted to screen
                    // coordinates to open the menu at the cursor.
                    Point contextLocation = _moduleControl.PointToScreen(e.Location);
                    context.ShowMenu(contextLocation);
                    // Clearing _inside keeps the next mouse down from starting a drag before a
                    // move has refreshed the hover state.
                    _inside = false;
                }
            }
        }

        private void ControlMouseDown(object sender, MouseEventArgs e)
        {
            // A press over a grip starts a drag from this point; a press elsewhere only arms the
            // band selection, which begins on the next move.
            _lastMouseDownLocation = GetAbsoluteCoords(e.Location);

            if (_inside)
            {
                _moving = true;
                _lastMouseLocation = _lastMouseDownLocation;
            }
            else if (_selectionTool == null)
                _canSelect = true;
        }

        private void ControlMouseUp(object sender, MouseEventArgs e)
        {
            // Gesture flags are reset first so no drag or click state outlives the release.
            _moving = false;
            _canClick = true;
            _canSelect = false;
            SelectionChanged();


            // Fin traitement outil de sélection ?
            if (_selectionTool != null)
            {
                bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
                bool ctrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;

                // ctrl is passed as is, and the sixth argument is true only when neither Shift nor
                // Ctrl is held; the band rectangle and its Inside flag come from the tool before
                // it is discarded.
                using (Graphics gfx = _moduleControl.CreateGraphics())
                    _module.Select(_selection, gfx, _zoomLevel, _selectionTool.SelectionRect, ctrl, !shift && !ctrl, _selectionTool.Inside);
                _selectionTool = null;
                SelectionChanged();
                Invalidate();
            }

            // A right release on empty space within 4 pixels of the press on each axis inserts a
            // copy of the catalog track there. Example: press at (100,100) and release at (104,97)
            // inserts; release at (105,100) does not.
            if (_overTrack == null)
            {
                Point location = GetAbsoluteCoords(e.Location);

                if (e.Button == MouseButtons.Right && Math.Abs(location.X - _lastMouseDownLocation.X) < 5 && Math.Abs(location.Y - _lastMouseDownLocation.Y) < 5)
                {
                    TrackBusComp newTrack = GetNewTrackFromCatalog();
                    if (newTrack != null)
                        InsertTrack(location, newTrack);
                }
            }
        }

        private void ControlMouseMove(object sender, MouseEventArgs e)
        {
            Point location = GetAbsoluteCoords(e.Location);
            // Needed for grip hit testing below and disposed at the end of the handler.
            Graphics gfx = _moduleControl.CreateGraphics();

            // Déplacer la sélection
            if (_moving)
            {
                RegionHelper regionHelper = new RegionHelper();

                // Dissocier le curseur du groupe de sélection
                if (_moving && !_selection.IsInSelection(_overTrack))
                {
                    regionHelper.Union(_selection.GetDrawRegion(_zoomLevel));
                    _selection.Clear();
                    _selection.Add(_overTrack);
                }

                regionHelper.Union(_selection.GetDrawRegion(_zoomLevel));
                // Mouse deltas are pixels and dividing by zoom gives model units; 20 pixels at
                // zoom 0.5 move the origin by 40 units.
                float dX = (location.X - _lastMouseLocation.X) / _zoomLevel;
                float dY = (location.Y - _lastMouseLocation.Y) / _zoomLevel;
                _movedPoint.Offset(dX, dY);
                // The selection is moved by assigning it a copy of the offset origin.
                _selection.Origin = _movedPoint.Clone();
                _module.SetModified();

                _lastMouseLocation = location;

                // Magnétiser
                _module.Magnetise(_selection, location, _zoomLevel);

                // The region is collected again after Magnetise, so the repaint covers where the
                // selection finally ends up.
                regionHelper.Union(_selection.GetDrawRegion(_zoomLevel));
                Invalidate(regionHelper.Region);
                // Marks the gesture as a drag so the click raised on release is ignored.
                _canClick = false;
            }
            else if (_canSelect && _selectionTool == null)
            {
                // The first move after a press on empty space creates the band tool starting at
                // the current point.
                _selectionTool = new SelectionBusComp();
                _selectionTool.Start(location);
            }
            else if (_selectionTool != null)
            {
                // The old band rectangle is united with the new one so its previous outline is
                // erased too.
                Region mouseInvRegion = new Region(_selectionTool.ClipRect);
                _selectionTool.Select(location);
                mouseInvRegion.Union(_selectionTool.ClipRect);
                Invalidate(mouseInvRegion);
            }
            else
            {
                // Hover test with a one-pixel rectangle at the cursor; the origin kept for
                // dragging is the selection's if the hovered track is selected, else the track's
                // own.
                Rectangle clipRect = new Rectangle(location.X, location.Y, 1, 1);
                _overTrack = _module.IntersectGrip(clipRect, gfx, _zoomLevel);
                if (_overTrack != null)
                {
                    _overPort = _module.IntersectPort(location, _overTrack, _zoomLevel);

                    if (_selection.IsInSelection(_overTrack))
                        _movedPoint = _selection.Origin.Clone();
                    else
                        _movedPoint = _overTrack.Origin.Clone();

                    _inside = true;
                }
                else
                {
                    _movedPoint = null;
                    _inside = false;
                }
            }

            // Y is measured upward from the bottom of the scroll area, and both coordinates are
            // divided by zoom into model units for the status display.
            float moduleCoordsY = _moduleControl.AutoScrollMinSize.Height - location.Y;
            General.MainForm.SetCoords(location.X / _zoomLevel, moduleCoordsY / _zoomLevel);
            General.MainForm.SetSelection(_selectionTool, _zoomLevel);
            gfx.Dispose();
        }

        private void ControlPaint(object sender, PaintEventArgs e)
        {
            if (_module != null)
            {
                // Drawing is shifted by the scroll position, while the clip rectangle is moved the
                // opposite way so DrawModule receives it in drawing-surface pixels.
                Matrix autoScroll = new Matrix(1, 0, 0, 1, _moduleControl.AutoScrollPosition.X, _moduleControl.AutoScrollPosition.Y);
                e.Graphics.Transform = autoScroll;
                autoScroll.Dispose();

                Rectangle clipRect = e.ClipRectangle;
                Rectangle moduleRect = new Rectangle(clipRect.X - _moduleControl.AutoScrollPosition.X, e.ClipRectangle.Y - _moduleControl.AutoScrollPosition.Y, e.ClipRectangle.Width, e.ClipRectangle.Height);

                DrawModule(e.Graphics, _zoomLevel, moduleRect, true);
            }
        }

        private void ControlDragEnter(object sender, DragEventArgs e)
        {
            // Only data carrying a TrackBusComp is accepted, and only as a copy.
            if (e.Data.GetDataPresent(typeof(TrackBusComp)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void ControlDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TrackBusComp)))
            {
                // The dropped track is cloned; e.X and e.Y are screen coordinates, converted to
                // client and then drawing-surface coordinates.
                TrackBusComp newTrack = ((TrackBusComp)e.Data.GetData(typeof(TrackBusComp))).Clone();
                Point mouseLocation = GetAbsoluteCoords(_moduleControl.PointToClient(new Point(e.X, e.Y)));
                InsertTrack(mouseLocation, newTrack);
            }
        }

        private void PictMouseWheel(object sender, MouseEventArgs e)
        {
        }

        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected tracks from the module, empties the selection and
            // repaints the area they covered.
            if (e.KeyValue == (int)Keys.Delete)
            {
                Region invRegion = _module.DeleteSelection(_zoomLevel);
                _selection.Clear();
                if (invRegion != null)
                    Invalidate(invRegion);
                SelectionChanged();
            }

            int dX = 0;
            int dY = 0;

            if (e.KeyValue == (int)Keys.Up)
                dY = 10;
            if (e.KeyValue == (int)Keys.Down)
                dY = -10;

            if (e.KeyValue == (int)Keys.Left)
                dX = 10;
            if (e.KeyValue == (int)Keys.Right)
                dX = -10;
        }

        #endregion

        #region Private methods

        private void AdjustPictureLocation()
        {
        }

        private void SetPropertyItem()
        {
            PropertyBusComp propertyItem = null;

            // One selected track shows the hovered port if there is one, else that track's
            // properties; several tracks show a selection item; none shows the module's own
            // properties. The new item's events are wired to this window.
            if (_selection.Count == 1)
            {
                if (_overPort != null)
                    propertyItem = new PortPropBusComp(_overPort);
                else
                    propertyItem = new TrackPropBusComp(_selection.First);
            }
            else if (_selection.Count > 1)
                propertyItem = new SelectionPropBusComp(_selection);
            else
                propertyItem = new ModulePropBusComp(_module);

            if (propertyItem != null)
            {
                propertyItem.AspectChanged += new PropertyBusComp.AspectChangedHandler(Property_AspectChanged);
                propertyItem.ZoomLevelNeeded += new PropertyBusComp.AspectChangedHandler(Property_ZoomLevelNeeded);
            }

            General.MainForm.SetPropertyItem(propertyItem);
        }

        private void SetDistance()
        {
            bool isForSelection = false;
            float distance = 0;

            // With one track, the total is the sum of branch distances over every track of its
            // canton path; with several, over the branches of all selected tracks, and the display
            // is flagged as a selection total. No selection shows 0.
            if (_selection.Count == 1)
            {
                TrackPath cantonPath = TrackPathBusComp.GetCantonPath(_selection.First);

                if (cantonPath != null)
                    foreach (TrackBusComp track in cantonPath.Tracks)
                        track.Branches.ForEach(branch => distance += branch.Distance);
            }
            else if (_selection.Count > 1)
            {
                foreach (SelectionItem item in _selection.Items)
                    item.Track.Branches.ForEach(branch => distance += branch.Distance);

                isForSelection = true;
            }

            General.MainForm.SetDistance(distance, isForSelection);
        }

        private void RecalculControlSize()
        {
            // Scroll area is the module size times zoom, truncated; 2000 units at zoom 0.3 give
            // 600 pixels.
            _moduleControl.AutoScrollMinSize = new Size((int)(_module.Size.Width * _zoomLevel), (int)(_module.Size.Height * _zoomLevel));
        }

        private Point GetAbsoluteCoords(Point relativeCoords)
        {
            // Converts control coordinates to drawing-surface coordinates; scrolled 200 down,
            // AutoScrollPosition.Y is -200, so a control y of 50 becomes 250.
            return new Point(relativeCoords.X - _moduleControl.AutoScrollPosition.X, relativeCoords.Y - _moduleControl.AutoScrollPosition.Y);
        }

        private void InitEventHandlers()
        {
            // Handlers are only added here, with no matching removal.
            _moduleControl.MouseClick += new MouseEventHandler(ControlMouseClick);
            _moduleControl.MouseDown += new MouseEventHandler(ControlMouseDown);
            _moduleControl.MouseUp += new MouseEventHandler(ControlMouseUp);
            _moduleControl.MouseMove += new MouseEventHandler(ControlMouseMove);
            _moduleControl.Paint += new PaintEventHandler(ControlPaint);
            _moduleControl.DragEnter += new DragEventHandler(ControlDragEnter);
            _moduleControl.DragDrop += new DragEventHandler(ControlDragDrop);

            _moduleControl.KeyDown += new KeyEventHandler(ControlKeyDown);

            _moduleForm.Activated += new EventHandler(ModuleForm_Activated);
            _moduleForm.Deactivate +=new EventHandler(ModuleForm_Deactivate);
            _moduleForm.FormClosed += new FormClosedEventHandler(ModuleForm_FormClosed);
            _moduleForm.FormClosing += new FormClosingEventHandler(ModuleForm_FormClosing);
            _moduleForm.Resize += new EventHandler(ModuleForm_Resize);

            _moduleForm.Scroll += new ScrollEventHandler(ModuleForm_Scroll);
        }

        private void InsertTrack(Point insertLocation, TrackBusComp track)
        {
            Region invRegion = null;

            // The module places the track from the pixel location and zoom and returns the region
            // to repaint, which may be null.
            _module.InsertTrack(insertLocation, track, _zoomLevel, out invRegion);

            if (invRegion != null)
                Invalidate(invRegion);
        }

        private void Zoom(float increment)
        {
            // Niveau de zoom valide ?
            if (_zoomLevel + increment < ZoomLevelMin | _zoomLevel + increment > ZoomLevelMax)
                return;

            _zoomLevel += increment;

            RecalculControlSize();
            Invalidate();
        }

        private void PrepareGraphics(Graphics gfx)
        {
            gfx.SmoothingMode = SmoothingMode.AntiAlias;
            gfx.PixelOffsetMode = PixelOffsetMode.HighQuality;
        }

        private void DrawModule(Graphics gfx, float zoomLevel, Rectangle clipRect, bool drawSelection)
        {
            // Drawing order: grid, module border, tracks, selection highlights, then the band
            // rectangle only when drawSelection is set.
            PrepareGraphics(gfx);
            DrawCalibrationGrid(gfx, zoomLevel, clipRect);
            DrawModuleBorders(gfx, zoomLevel, clipRect);
            _module.Draw(gfx, zoomLevel, clipRect);
            _selection.Draw(gfx, zoomLevel);

            if (drawSelection)
                DrawSelectionRect(gfx);
        }

        private void DrawModuleBorders(Graphics gfx, float zoomLevel, Rectangle clipRect)
        {
            gfx.DrawRectangle(Pens.Black, 0, 0, _module.Size.Width * zoomLevel, _module.Size.Height * zoomLevel);
        }

        private void DrawCalibrationGrid(Graphics gfx, float zoomLevel, Rectangle clipRect)
        {
            if (Settings.Default.GridActive)
            {
                // The grid starts at the clip location and on each axis covers the smaller of the
                // scaled module size and the clip size, rounded up.
                Rectangle gridSize = new Rectangle(clipRect.Location, new Size((int)Math.Ceiling(Math.Min(_module.Size.Width * zoomLevel, clipRect.Width)), (int)Math.Ceiling(Math.Min(_module.Size.Height * zoomLevel, clipRect.Height))));
                CalibrationGridBusComp.Draw(gfx, zoomLevel, gridSize, Settings.Default.GridLineSpacing, Settings.Default.GridLineColor);
            }
        }

        private void DrawSelectionRect(Graphics gfx)
        {
            if (_selectionTool != null)
                _selectionTool.Draw(gfx);
        }

        private void CtrlMouseClick(RegionHelper regionHelper)
        {
            // Ctrl-click toggles the hovered track, and only that track's region is repainted.
            if (_selection.IsInSelection(_overTrack))
                _selection.Remove(_overTrack);
            else
                _selection.Add(_overTrack);
            regionHelper.Union(_overTrack.GetDrawRegion(_zoomLevel));
        }

        private void ShiftMouseClick(RegionHelper regionHelper)
        {
            // Adds each track on the shortest path from the hovered track to the selection that is
            // not already selected; a null path adds nothing.
            TrackPath trackPath = TrackPathBusComp.GetShortPathToSelection(_overTrack);
            if (trackPath != null)
            {
                foreach (TrackBusComp track in trackPath.Tracks)
                {
                    if (!_selection.IsInSelection(track))
                    {
                        regionHelper.Union(track.GetDrawRegion(_zoomLevel));
                        _selection.Add(track);
                    }
                }
            }
        }

        private void OptimizeCatalogsVisibility()
        {
            // A catalog stays active only if at least one track of the module uses its reference;
            // the main form's catalog list is then rebuilt.
            foreach (CatalogBusComp catalog in General.Catalogs)
                catalog.Active = _module.Tracks.Exists(track => track.Catalog.Reference == catalog.Profile.Reference);

            General.MainForm.PopulateCatalogs();
        }

        #endregion

        private void ModuleForm_Scroll(object sender, ScrollEventArgs e)
        {
            
        }

        private void ModuleForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the property panel once the window has closed.
            General.MainForm.SetPropertyItem(null);
        }
    }
}
