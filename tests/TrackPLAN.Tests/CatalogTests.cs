/*
 * Checks the catalogue and stock loaders against real files: the standard catalogue shipped beside
 * the test binary, hand-written broken catalogues in a temporary folder, and a stock file written
 * and read back. The first test reads General.Catalogs after TestProgram.Start, so it needs
 * start-up to have loaded exactly one catalogue. The other tests call the static loaders directly
 * and need no start-up.
 */
using System;
using System.Collections.Generic;
using System.IO;

using TrackPLAN.BusinessComponents.Branch;
using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Geometry;
using TrackPLAN.BusinessComponents.Track;
using Xunit;

namespace TrackPLAN.Tests
{
  public class CatalogTests
  {
    [Fact]
    public void CatalogueLoadsEveryKindOfPiece()
    {
      TestProgram.Start();
      CatalogBusComp catalog = Assert.Single(General.Catalogs);
      Assert.Equal("std", catalog.Profile.Reference);
      Assert.Equal(37.5f, catalog.Profile.TrackWidth);

      Assert.Equal(TrackTypes.TrackTypeStraight, catalog.Find(t => t.Ref == "S188").TrackType);
      // Assert.IsType both checks that the single item of R360 is a curve branch and returns it
      // cast, so its radius and angle can be read.
      CurveBranchBusComp curve = Assert.IsType<CurveBranchBusComp>(Assert.Single(catalog.Find(t => t.Ref == "R360").Items));
      Assert.Equal(360f, curve.Radius);
      Assert.Equal(30f, curve.Angle);

      TrackBusComp turnout = catalog.Find(t => t.Ref == "WR");
      Assert.Equal(TrackTypes.TrackTypeSplit, turnout.TrackType);
      Assert.True(((CurveBranchBusComp)turnout.Items[1]).IsInverted);
      // Both branches leave from one port.
      Assert.Equal(3, turnout.Ports.Count);

      TrackBusComp bufferStop = catalog.Find(t => t.Ref == "BS");
      // The buffer stop's branch is marked NoExit, and the piece ends up with one port, not the
      // two a plain straight would give.
      Assert.True(((StraightBranchBusComp)bufferStop.Items[0]).NoExit);
      Assert.Single(bufferStop.Ports);
      RectangleGeometryBusComp rectangle = Assert.IsType<RectangleGeometryBusComp>(bufferStop.Items[1]);
      Assert.Equal(20f, rectangle.OffsetY);
      Assert.False(rectangle.IsForeground);

      ExtendedBranchBusComp extended = Assert.IsType<ExtendedBranchBusComp>(Assert.Single(catalog.Find(t => t.Ref == "X360").Items));
      Assert.Equal(20f, extended.Shift);
      Assert.Equal(40f, extended.Extension);

      CircleGeometryBusComp circle = Assert.IsType<CircleGeometryBusComp>(Assert.Single(catalog.Find(t => t.Ref == "MP").Items));
      Assert.Equal(10f, circle.Radius);
      Assert.True(circle.IsForeground);
    }

    [Fact]
    public void CatalogueFilesThatCannotBeReadAreSkipped()
    {
      // TempFile with an empty extension gives a fresh path, which is used here as a folder, so
      // each run starts with no catalogues in it.
      string folder = TestProgram.TempFile("");
      Directory.CreateDirectory(folder);
      // One file is cut-off XML and the other has the wrong root element. Neither yields a
      // catalogue, and the loader returns an empty list instead of throwing.
      File.WriteAllText(Path.Combine(folder, "broken.tpc"), "<catalog");
      File.WriteAllText(Path.Combine(folder, "other.tpc"), "<stock/>");

      Assert.Empty(CatalogListBusComp.LoadCatalogs(folder));
      Assert.Empty(CatalogListBusComp.LoadCatalogs(Path.Combine(folder, "missing")));

      // A colour out of range spoils its own catalogue only.
      File.WriteAllText(Path.Combine(folder, "colour.tpc"), "<catalog ref=\"bad\">"
        + "<track ref=\"B\"><geometry length=\"10\" width=\"10\"><fillcolor r=\"300\" g=\"0\" b=\"0\"/></geometry></track></catalog>");
      // Beside the file with the bad colour, the shipped catalogue still loads, so one bad file
      // does not stop the others.
      File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Standard.tpc"), Path.Combine(folder, "Standard.tpc"));
      Assert.Equal("std", Assert.Single(CatalogListBusComp.LoadCatalogs(folder)).Profile.Reference);
    }

    [Fact]
    public void StockIsWrittenAndReadBack()
    {
      StockBusComp stock = new StockBusComp();
      stock.Add(new StockItem { CatalogRef = "std", TrackRef = "S188", Count = 12 });
      stock.Add(new StockItem { CatalogRef = "std", TrackRef = "R360", Count = 3 });
      string fileName = Path.Combine(TestProgram.TempFile(""), "stock.tps");

      StockBusComp.SaveStock(fileName, stock);
      StockBusComp loaded = StockBusComp.LoadStock(fileName);

      Assert.Equal(2, loaded.Count);
      Assert.Equal(12, loaded.GetCount("std", "S188"));
      Assert.Equal(3, loaded.GetCount("std", "R360"));
      Assert.Equal(0, loaded.GetCount("std", "WL"));

      // Remove given a Count of 1 against an entry of 12 leaves 0, so it drops the whole entry for
      // that catalogue and track.
      loaded.Remove(new StockItem { CatalogRef = "std", TrackRef = "S188", Count = 1 });
      Assert.Equal(0, loaded.GetCount("std", "S188"));
      Assert.Equal(0, StockBusComp.LoadStock(TestProgram.TempFile(".tps")).Count);

      // A plain file name is saved in the current folder.
      string current = Directory.GetCurrentDirectory();
      Directory.SetCurrentDirectory(Path.GetDirectoryName(fileName));
      try
      {
        StockBusComp.SaveStock("plain.tps", stock);
      }
      finally
      {
        // The current folder is restored in finally, so a failing save cannot leave later tests
        // running in the temporary folder.
        Directory.SetCurrentDirectory(current);
      }
      Assert.Equal(12, StockBusComp.LoadStock(Path.Combine(Path.GetDirectoryName(fileName), "plain.tps")).GetCount("std", "S188"));
    }
  }
}
