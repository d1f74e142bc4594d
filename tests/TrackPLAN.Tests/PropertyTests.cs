using System.ComponentModel;
using System.Drawing;

using TrackPLAN.ApplicationFramework.EventArguments;
using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.BusinessComponents.Property;
using TrackPLAN.BusinessComponents.Track;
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
      properties.ZoomLevelNeeded += (sender, e) => e.ZoomLevel = 1f;
      properties.AspectChanged += (sender, e) => raised = e;

      PropertyDescriptorCollection items = TypeDescriptor.GetProperties(properties);
      Assert.Equal("X", items["x"].DisplayName);
      Assert.True(items["ref"].IsReadOnly);
      // Elevation belongs to pieces made of one shape only.
      Assert.Null(items["elevation"]);

      items["x"].SetValue(properties, 250f);
      items["angle"].SetValue(properties, 90f);

      Assert.Equal(new PointF(250f, 100f), track.Origin.Point);
      Assert.Equal(90f, track.Origin.RotAngleDegrees);
      Assert.True(raised.RedrawNeeded);
      Assert.True(raised.ModuleModified);
      Assert.NotNull(raised.DrawRegionBefore);
      // The ports follow the track.
      Assert.Equal(250f, track.Ports.Find(p => p.Location.IsNear(track.Origin, 0.01f)).Location.Point.X);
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
      Assert.Equal(true, converter.ConvertFromString("True"));
    }
  }
}
