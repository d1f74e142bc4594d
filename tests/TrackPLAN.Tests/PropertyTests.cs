/*
 * Tests of what the property grid sees. TrackPropBusComp exposes a track's values as property
 * descriptors; setting one moves the track and raises AspectChanged. A port clicked in the main
 * window shows a PortPropBusComp. The tunnel editor is run against a stub grid, and the Yes/No
 * converter is checked both ways.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using TrackPLAN.ApplicationFramework.EventArguments;
using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.BusinessComponents.Property;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.UserInterface.Forms;
using Xunit;

namespace TrackPLAN.Tests
{
  public class PropertyTests
  {
    [Fact]
    public void TrackIsMovedThroughItsPropertyItems()
    {
      ModuleBusComp module = new ModuleBusComp("Ground");
      Region region;
      TrackBusComp track = TestProgram.Piece("S188");
      module.InsertTrack(new Point(100, 100), track, 1f, out region);

      TrackPropBusComp properties = new TrackPropBusComp(track);
      AspectChangedEventArgs raised = null;
      // The property object asks for the zoom through this event; it gets 1, the zoom the track
      // was inserted at.
      properties.ZoomLevelNeeded += (sender, e) => e.ZoomLevel = 1f;
      properties.AspectChanged += (sender, e) => raised = e;

      // Descriptors are keyed by lower-case names such as "x", "ref" and "angle", and their
      // display names differ from the keys.
      PropertyDescriptorCollection items = TypeDescriptor.GetProperties(properties);
      Assert.Equal("X", items["x"].DisplayName);
      Assert.True(items["ref"].IsReadOnly);
      // Elevation belongs to pieces made of one shape only.
      Assert.Null(items["elevation"]);

      // Set through the descriptors, as the grid does, not on the track.
      items["x"].SetValue(properties, 250f);
      items["angle"].SetValue(properties, 90f);

      Assert.Equal(new PointF(250f, 100f), track.Origin.Point);
      Assert.Equal(90f, track.Origin.RotAngleDegrees);
      Assert.True(raised.RedrawNeeded);
      Assert.True(raised.ModuleModified);
      // It carries the region where the track stood before it moved.
      Assert.NotNull(raised.DrawRegionBefore);
      // The ports follow the track.
      Assert.Equal(250f, track.Ports.Find(p => p.Location.IsNear(track.Origin, 0.01f)).Location.Point.X);
    }

    [Fact]
    public void HoveredPortShowsItsOwnAngleAndPosition()
    {
      TestProgram.Start();
      MainForm main = new MainForm();
      main.Show();
      TestProgram.Field<ToolStripItem>(main, "mnuFileNew").PerformClick();
      General.CatalogTrack = General.Catalogs[0].Find(t => t.Ref == "R360");
      Form layout = main.ActiveMdiChild;
      // The right click places the chosen R360, which is why Tracks[0] can be read just after it.
      TestProgram.RightClick(layout, 200, 150);
      TrackBusComp track = General.ModuleFacade.Module.Tracks[0];
      PortBusComp port = track.Ports[1];
      // On the piece a few pixels from its far port, at the start zoom of 0.5.
      PointF near = new PointF(port.Location.Point.X * 0.97f + track.Origin.Point.X * 0.03f, port.Location.Point.Y * 0.97f + track.Origin.Point.Y * 0.03f);
      // Layout units become pixels at the start zoom of 0.5, rounded to whole pixels.
      Point location = Point.Round(new PointF(near.X * 0.5f, near.Y * 0.5f));

      // The full move, down, click and up sequence the form gets from a real click.
      TestProgram.Mouse(layout, "OnMouseMove", MouseButtons.None, location.X, location.Y);
      TestProgram.Mouse(layout, "OnMouseDown", MouseButtons.Left, location.X, location.Y);
      TestProgram.Mouse(layout, "OnMouseClick", MouseButtons.Left, location.X, location.Y);
      TestProgram.Mouse(layout, "OnMouseUp", MouseButtons.Left, location.X, location.Y);

      object properties = TestProgram.Field<PropertyGrid>(main, "grdProperties").SelectedObject;
      Assert.IsType<PortPropBusComp>(properties);
      PropertyDescriptorCollection items = TypeDescriptor.GetProperties(properties);
      // No two descriptors share a name, so the port's angle does not clash with the track's
      // angle.
      Assert.Equal(items.Count, items.Cast<PropertyDescriptor>().Select(item => item.Name).Distinct().Count());
      Assert.Equal("Port angle", items["portangle"].DisplayName);
      Assert.Equal(port.Location.RotAngle.Degrees, items["portangle"].GetValue(properties));
      // The port angle is the port's own heading, not the track's.
      Assert.NotEqual(items["angle"].GetValue(properties), items["portangle"].GetValue(properties));
    }

    /// <summary>
    /// The property grid's side of a drop-down that the user closes by clicking elsewhere.
    /// </summary>
    private class DropDownClosedUnchosen : ITypeDescriptorContext, IWindowsFormsEditorService
    {
      public IContainer Container { get { return null; } }
      public object Instance { get { return null; } }
      public PropertyDescriptor PropertyDescriptor { get { return null; } }
      public bool OnComponentChanging() { return true; }
      public void OnComponentChanged() { }
      /// <summary>
      /// Returns itself for any service type, so the editor finds the IWindowsFormsEditorService
      /// here.
      /// </summary>
      public object GetService(Type serviceType) { return this; }
      public void CloseDropDown() { }
      /// <summary>
      /// Returns at once with nothing picked, as when the drop-down is closed by clicking
      /// elsewhere.
      /// </summary>
      public void DropDownControl(Control control) { }
      public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
    }

    [Fact]
    public void TunnelDropDownClosedWithoutAChoiceKeepsTheValue()
    {
      Region region;
      TrackBusComp track = TestProgram.Piece("S188");
      new ModuleBusComp("Ground").InsertTrack(new Point(100, 100), track, 1f, out region);
      track.IsTunnel = true;
      TrackPropBusComp properties = new TrackPropBusComp(track);
      PropertyDescriptor tunnel = TypeDescriptor.GetProperties(properties)["tunnel"];
      UITypeEditor editor = (UITypeEditor)tunnel.GetEditor(typeof(UITypeEditor));
      DropDownClosedUnchosen grid = new DropDownClosedUnchosen();

      // The value given in, true, comes back unchanged.
      Assert.Equal(true, editor.EditValue(grid, grid, tunnel.GetValue(properties)));
    }

    [Fact]
    public void YesAndNoAreConvertedBothWays()
    {
      TestProgram.Start();
      BooleanTypeConverter converter = new BooleanTypeConverter();

      Assert.Equal("Yes", converter.ConvertToString(true));
      Assert.Equal("No", converter.ConvertToString(false));
      Assert.Equal(true, converter.ConvertFromString("Yes"));
      Assert.Equal(false, converter.ConvertFromString("No"));
      // Besides "Yes", the plain "True" is also read as true.
      Assert.Equal(true, converter.ConvertFromString("True"));
    }
  }
}
