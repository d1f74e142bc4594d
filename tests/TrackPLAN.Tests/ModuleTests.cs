/*
 * Tests of the layout module: placing catalogue pieces, saving a layout and loading it back,
 * refusing files it cannot read, snapping a dropped piece to a near port, spreading a slope over
 * selected pieces, selecting a route with a shift-click, and the rotation helpers. Each test
 * builds its own ModuleBusComp and places pieces through Insert, which clones a piece from the
 * standard catalogue and inserts it at zoom 1. The catalogues must be loaded before a piece is
 * looked up. TestProgram.Piece and TestProgram.Start both make sure of that, so tests that read a
 * file without calling Insert call Start first.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Branch;
using TrackPLAN.BusinessComponents.Geometry;
using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Layers;
using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.BusinessComponents.Track;
using Xunit;

namespace TrackPLAN.Tests
{
  public class ModuleTests
  {
    /// <summary>
    /// Returns the clone it inserted, so the caller can change the placed piece. The region the
    /// insertion gives for redrawing is not used.
    /// </summary>
    private static TrackBusComp Insert(ModuleBusComp module, string reference, int x, int y)
    {
      Region region;
      // Piece runs TestProgram's one-time set-up first, so the catalogue is loaded before the
      // reference is looked up.
      TrackBusComp track = TestProgram.Piece(reference);
      module.InsertTrack(new Point(x, y), track, 1f, out region);
      return track;
    }

    [Fact]
    public void LayoutIsSavedAndLoadedBack()
    {
      // One piece of each kind the file has to carry: a straight with elevations, a tunnel curve
      // on a second layer, an extended piece, a buffer stop whose second item is a rectangle, and
      // the MP piece, whose first item is a circle.
      ModuleBusComp module = new ModuleBusComp("Ground");
      module.Size = new Size(1500, 800);
      // The constructor takes the lanes colour first and the label colour last. Those two are
      // checked after loading; the middle colour is not.
      Layer upper = new Layer("Upper", Color.Red, Color.Gray, Color.Green);
      module.Layers.AddLayer(upper);

      TrackBusComp straight = Insert(module, "S188", 100, 100);
      // 1.5 and 12.25 are exact in binary floats, so an exact compare after the round trip holds.
      // Under fr-FR they would be written with a comma if the writer used the current culture.
      straight.Branches[0].StartElevation = 1.5f;
      straight.Branches[0].EndElevation = 12.25f;
      TrackBusComp curve = Insert(module, "R360", 600, 400);
      curve.IsTunnel = true;
      curve.Layer = upper;
      TrackBusComp extended = Insert(module, "X360", 900, 100);
      TrackBusComp bufferStop = Insert(module, "BS", 100, 600);
      ((GeometryBusComp)bufferStop.Items[1]).Elevation = 7f;
      ((GeometryBusComp)bufferStop.Items[1]).Thickness = 3f;
      Insert(module, "MP", 400, 600);

      string fileName = TestProgram.TempFile(".tpm");
      // The thread's culture is saved and put back in finally, so later tests keep it even when
      // saving throws.
      CultureInfo culture = Thread.CurrentThread.CurrentCulture;
      try
      {
        // Numbers are written the same on any culture.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
        module.SaveToFile(fileName);
      }
      finally
      {
        Thread.CurrentThread.CurrentCulture = culture;
      }
      // Saving clears the modified flag that the insertions set.
      Assert.False(module.IsModified);

      // The parameterless module is filled from the file. LoadFromFile returns true on success,
      // and the module takes the file's name.
      ModuleBusComp loaded = new ModuleBusComp();
      Assert.True(loaded.LoadFromFile(fileName));

      Assert.Equal(new Size(1500, 800), loaded.Size);
      Assert.Equal(fileName, loaded.Filename);
      Assert.Equal(2, loaded.Layers.Count);
      // Index 1 is the layer added above; with a count of 2, index 0 is the one the module starts
      // with.
      Layer loadedUpper = (Layer)loaded.Layers[1];
      Assert.Equal("Upper", loadedUpper.Name);
      // Colours are compared by ToArgb because Color equality also compares whether a colour is
      // named, and a colour read back from a file need not be.
      Assert.Equal(Color.Red.ToArgb(), loadedUpper.LanesColor.ToArgb());
      Assert.Equal(Color.Green.ToArgb(), loadedUpper.LabelColor.ToArgb());
      Assert.Equal(5, loaded.Tracks.Count);

      // Pieces are found by reference, not by index, so the order they are written in does not
      // matter.
      TrackBusComp loadedStraight = loaded.Tracks.Find(t => t.Ref == "S188");
      Assert.Equal(straight.Origin.Point, loadedStraight.Origin.Point);
      Assert.Equal(1.5f, loadedStraight.Branches[0].StartElevation);
      Assert.Equal(12.25f, loadedStraight.Branches[0].EndElevation);
      // 188 is the length the S188 piece has in the catalogue. The test never sets it, so it shows
      // the branch's own values are written and read.
      Assert.Equal(188f, ((StraightBranchBusComp)loadedStraight.Items[0]).Length);

      TrackBusComp loadedCurve = loaded.Tracks.Find(t => t.Ref == "R360");
      Assert.True(loadedCurve.IsTunnel);
      // Same object, not an equal copy: the loaded curve points at the Layer in the loaded
      // module's list.
      Assert.Same(loadedUpper, loadedCurve.Layer);
      Assert.False(loadedStraight.IsTunnel);

      ExtendedBranchBusComp loadedExtended = (ExtendedBranchBusComp)loaded.Tracks.Find(t => t.Ref == "X360").Items[0];
      // Shift 20 and extension 40 are the X360 catalogue values, read back from the file.
      Assert.Equal(20f, loadedExtended.Shift);
      Assert.Equal(40f, loadedExtended.Extension);

      RectangleGeometryBusComp rectangle = (RectangleGeometryBusComp)loaded.Tracks.Find(t => t.Ref == "BS").Items[1];
      Assert.Equal(7f, rectangle.Elevation);
      Assert.Equal(3f, rectangle.Thickness);
      // The width of 40 comes from the catalogue piece; only the elevation and thickness were
      // changed.
      Assert.Equal(40f, rectangle.Width);
      Assert.Equal(10f, ((CircleGeometryBusComp)loaded.Tracks.Find(t => t.Ref == "MP").Items[0]).Radius);
    }

    [Fact]
    public void LayoutWithAnUnknownPieceIsNotLoaded()
    {
      string fileName = TestProgram.TempFile(".tpm");
      // The file is written like the files that load in the other tests, so only the unknown
      // reference NOPE makes the load fail.
      File.WriteAllText(fileName, "<module version=\"0.1\" width=\"100\" height=\"100\"><layer name=\"A\">"
        + "<track name=\"x\" catalog=\"std\" ref=\"NOPE\"><origin x=\"0\" y=\"0\" angle=\"0\"/></track></layer></module>");
      Assert.False(new ModuleBusComp().LoadFromFile(fileName));

      // A file of another version leaves the open layout as it was, still changed and under its own name.
      File.WriteAllText(fileName, "<module version=\"9.9\"/>");
      ModuleBusComp module = new ModuleBusComp("Ground");
      Insert(module, "S188", 100, 100);
      // The module already holds one inserted track and has no file name of its own yet.
      Assert.False(module.LoadFromFile(fileName));
      Assert.NotEqual(fileName, module.Filename);
      Assert.True(module.IsModified);
      Assert.Single(module.Tracks);
    }

    [Fact]
    public void ExtendedPieceLaysItsPartsEndToEnd()
    {
      // Start is called for the catalogue set-up, because this test loads a file without calling
      // Piece.
      TestProgram.Start();
      string fileName = TestProgram.TempFile(".tpm");
      // The piece is turned by 90 degrees and its branch is offset by (10, 5) at a direction of
      // 20, so the join checks are made away from the axes.
      File.WriteAllText(fileName, "<module version=\"0.1\" width=\"2000\" height=\"2000\"><layer name=\"A\">"
        + "<track name=\"x\" catalog=\"std\" ref=\"X360\"><origin x=\"500\" y=\"500\" angle=\"90\"/>"
        + "<branch x=\"10\" y=\"5\" direction=\"20\" radius=\"360\" angle=\"15\" shift=\"20\" extension=\"40\"/></track></layer></module>");
      ModuleBusComp module = new ModuleBusComp();
      Assert.True(module.LoadFromFile(fileName));
      TrackBusComp track = module.Tracks[0];
      ExtendedBranchBusComp branch = (ExtendedBranchBusComp)track.Items[0];

      // On a turned piece whose branch is offset, each part starts where the one before it ends.
      Assert.True(branch.CurveBranch.StartPoint(track.Origin).IsNear(branch.ShiftBranch.EndPoint(track.Origin), 0.01f));
      Assert.True(branch.ExtensionBranch.StartPoint(track.Origin).IsNear(branch.CurveBranch.EndPoint(track.Origin), 0.01f));

      // Turning the curve the other way takes the extension along when the piece is next placed.
      branch.IsInverted = true;
      // Its result is not used. The call is there to lay the parts out again after the inversion.
      branch.EndPoint(track.Origin);
      Assert.True(branch.ExtensionBranch.StartPoint(track.Origin).IsNear(branch.CurveBranch.EndPoint(track.Origin), 0.01f));
    }

    [Fact]
    public void MovedTrackSnapsToTheNearPortAndJoinsIt()
    {
      TestProgram.Start();
      ModuleBusComp module = new ModuleBusComp("Ground");
      TrackBusComp first = Insert(module, "S188", 100, 100);
      // The port whose X is over 200 is the end away from the origin at x = 100.
      PortBusComp firstEnd = first.Ports.Find(p => p.Location.Point.X > 200);
      // Dropped 7 units along and 6 units off the first piece's far end.
      TrackBusComp second = Insert(module, "S188", 295, 106);

      // The piece and the point where it was dropped, at zoom 1.
      module.Magnetise(second, new Point(295, 106), 1f);

      PortBusComp secondStart = second.Ports.Find(p => p.IsConnected);
      Assert.NotNull(secondStart);
      // The join is checked both ways: each port names the other.
      Assert.Same(firstEnd, secondStart.ConnectedPort);
      Assert.Same(secondStart, firstEnd.ConnectedPort);
      Assert.True(secondStart.Location.IsNear(firstEnd.Location, 0.01f));
      // Snapping moves the second piece up by 6, onto the first piece's line at y = 100.
      Assert.Equal(100f, second.Origin.Point.Y, 2);

      // A port beyond the magnetise distance stays where it is.
      TrackBusComp far = Insert(module, "S188", 100, 400);
      module.Magnetise(far, new Point(100, 400), 1f);
      Assert.DoesNotContain(far.Ports, p => p.IsConnected);
      Assert.Equal(new PointF(100, 400), far.Origin.Point);
    }

    [Fact]
    public void SlopeIsSpreadOverTheSelectedRoute()
    {
      TestProgram.Start();
      ModuleBusComp module = new ModuleBusComp("Ground");
      // Origins 190 apart with pieces 188 long, so each magnetise joins a piece to the one before
      // it.
      TrackBusComp first = Insert(module, "S188", 100, 100);
      TrackBusComp second = Insert(module, "S188", 290, 100);
      module.Magnetise(second, new Point(290, 100), 1f);
      TrackBusComp third = Insert(module, "S188", 480, 100);
      module.Magnetise(third, new Point(480, 100), 1f);
      third.Branches[0].EndElevation = 30f;
      TrackBusComp unselected = Insert(module, "S188", 670, 100);
      module.Magnetise(unselected, new Point(670, 100), 1f);

      Selection selection = new Selection(first);
      selection.Add(second);
      selection.Add(third);
      // The third piece's end is set to 30 and the first starts at 0. Spread over three pieces of
      // equal length, that gives 10 each: 0 to 10, 10 to 20 and 20 to 30. The fourth piece is not
      // selected and keeps 0.
      module.CalculateSlope(second, 1f);

      Assert.Equal(0f, first.Branches[0].StartElevation, 3);
      Assert.Equal(10f, first.Branches[0].EndElevation, 3);
      Assert.Equal(10f, second.Branches[0].StartElevation, 3);
      Assert.Equal(20f, second.Branches[0].EndElevation, 3);
      Assert.Equal(30f, third.Branches[0].EndElevation, 3);
      Assert.Equal(0f, unselected.Branches[0].EndElevation);

      // Selected pieces that close into a loop are each walked once.
      unselected.Ports[1].Connect(first.Ports[0], true);
      selection.Add(unselected);
      // Run on another task with a 10-second limit, so a walk that kept going round the loop fails
      // the test instead of hanging it.
      Assert.True(Task.Run(() => module.CalculateSlope(second, 1f)).Wait(10000));
    }

    [Fact]
    public void ShiftClickSelectsTheShortestRouteToTheSelection()
    {
      TestProgram.Start();
      ModuleBusComp module = new ModuleBusComp("Ground");
      TrackBusComp start = Insert(module, "S188", 100, 100);
      // A WL piece is used here as a turnout: port 0 is the entry, port 1 the straight exit and
      // port 2 the curved exit.
      TrackBusComp junction = Insert(module, "WL", 300, 100);
      TrackBusComp detour = Insert(module, "S188", 600, 100);
      TrackBusComp meeting = Insert(module, "WL", 900, 100);
      TrackBusComp selected = Insert(module, "S188", 1200, 100);
      // The junction's straight exit leads round by the detour to the meeting turnout; its curved
      // exit leads there directly.
      start.Ports[1].Connect(junction.Ports[0], true);
      junction.Ports[1].Connect(detour.Ports[0], true);
      detour.Ports[1].Connect(meeting.Ports[1], true);
      junction.Ports[2].Connect(meeting.Ports[2], true);
      meeting.Ports[0].Connect(selected.Ports[0], true);
      Region region;
      // The far piece is selected on its own first.
      module.SelectTrack(selected, true, 1f, false, out region);

      // With the last flag set, selecting the start piece plays the shift-click, which adds a
      // route from it to the selection.
      module.SelectTrack(start, false, 1f, true, out region);

      Assert.Equal(TrackState.TrackStateSelected, meeting.State);
      Assert.Equal(TrackState.TrackStateSelected, junction.State);
      // The detour piece stays out, because the route through the curved exits has one piece
      // fewer.
      Assert.Equal(TrackState.TrackStateNone, detour.State);
    }

    [Fact]
    public void RotationsTurnPositionAndHeadingTheSameWay()
    {
      // A point one unit ahead of an origin, turned with it by 120 degrees, is still one unit ahead.
      BasePoint origin = new BasePoint(100, 100, 30, 0);
      BasePoint point = origin.Clone();
      point.Translate(origin.RotAngleDegrees, 1f);
      point.Rotate(origin, 120f);
      BasePoint expected = origin.Clone();
      expected.Translate(150f, 1f);
      Assert.True(point.IsNear(expected, 0.001f));
      // 30 + 120 = 150, so the heading turns with the position.
      Assert.Equal(150f, point.RotAngleDegrees, 3);

      // The single-coordinate rotations agree with RotateVector, whatever the quadrant.
      StraightBranchBusComp item = new StraightBranchBusComp();
      // The rotations are private members of BaseItemBusComp, reached through reflection; the
      // straight branch serves only as the instance they run on.
      Func<string, object[], object> call = (name, args) =>
        typeof(BaseItemBusComp).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, args);
      // (-3, -4) lies in the third quadrant, and 50 is the angle. The last two slots are
      // RotateVector's out parameters, which Invoke writes back into this array.
      object[] vector = { -3f, -4f, 50f, 0f, 0f };
      call("RotateVector", vector);
      Assert.Equal((float)vector[3], (float)call("RotateX", new object[] { -3f, -4f, 50f }), 3);
      Assert.Equal((float)vector[4], (float)call("RotateY", new object[] { -3f, -4f, 50f }), 3);
    }

    [Fact]
    public void RegionHelperClearsBeforeAnyUnion()
    {
      // The test passes if Clear on a new helper returns without throwing.
      new RegionHelper().Clear();
    }
  }
}
