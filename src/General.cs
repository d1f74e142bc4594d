using System.IO;
using System.Windows.Forms;
using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.UserInterface.Forms;

namespace TrackPLAN
{
  /// <summary>
  /// Variables et méthodes communes à l'application.
  /// </summary>
  internal static class General
  {
    private const string StockXmlFileName = "stock.tps";
    private const string AppDataPath = @"Lorvaria\TrackPLAN";

    /// <summary>
    /// Writes always go to this per-user file.
    /// </summary>
    private static string _stockFilename = Path.Combine (Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.ApplicationData), AppDataPath), StockXmlFileName);
    private static string _workingDirectory = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);

    private static CatalogListBusComp _catalogs;
    private static StockBusComp _stock;
    private static MainForm _mainForm;
    private static ModuleFacade _moduleFacade;
    private static TrackBusComp _catalogTrack = null;

    /// <summary>
    /// Liste des catalogues des pièces de voie.
    /// </summary>
    public static CatalogListBusComp Catalogs
    {
      get { return _catalogs; }
    }

    /// <summary>
    /// Parc des pièces de voie utilisées.
    /// </summary>
    public static StockBusComp Stock
    {
      get { return _stock; }
    }

    /// <summary>
    /// Gets or sets the main form of the application.
    /// </summary>
    public static MainForm MainForm
    {
      get { return _mainForm; }
      set { _mainForm = value; }
    }

    /// <summary>
    /// Gets or sets the product facade.
    /// </summary>
    public static ModuleFacade ModuleFacade
    {
      get { return _moduleFacade; }
      set
      {
        _moduleFacade = value;
        // Takes effect on the main form at once, so MainForm must be set before this property.
        if (_moduleFacade != null && _moduleFacade.Module != null)
        {
          _mainForm.SetCurrentModule (_moduleFacade.Module);
        }
        else
        {
          _mainForm.SetCurrentModule (null);
        }
        // Switching module clears selection, distance and coordinates; -1 marks coordinates as
        // unknown.
        _mainForm.SetSelection (null, 0);
        _mainForm.SetDistance (0, false);
        _mainForm.SetCoords (-1, -1);
      }
    }

    /// <summary>
    /// Gets or sets last used working directory.
    /// </summary>
    public static string WorkingDirectory
    {
      get { return _workingDirectory; }
      set { _workingDirectory = value; }
    }

    /// <summary>
    /// Gets or sets track used for catalog graphical representation.
    /// </summary>
    public static TrackBusComp CatalogTrack
    {
      get { return _catalogTrack; }
      set { _catalogTrack = value; }
    }

    /// <summary>
    /// Charge les catalogues de pièces de voie.
    /// </summary>
    public static void LoadCatalogs ()
    {
      string path = Application.StartupPath;
      _catalogs = CatalogListBusComp.LoadCatalogs (path);
    }

    /// <summary>
    /// Charge le catalogue du parc des pièces de voie utilisées.
    /// </summary>
    public static void LoadStock ()
    {
      string filenameApplication = _stockFilename;
      // Before the user has saved a stock, the copy shipped next to the executable is read
      // instead.
      if (!File.Exists (filenameApplication))
      {
        filenameApplication = Application.StartupPath + @"\" + StockXmlFileName;
      }

      _stock = StockBusComp.LoadStock (filenameApplication);
    }

    /// <summary>
    /// Ecriture du parc des pièces de voie utilisées.
    /// </summary>
    public static void SaveStock ()
    {
      StockBusComp.SaveStock (_stockFilename, _stock);
    }

    /// <summary>
    /// Angle en degrés normalisé dans [0,360[.
    /// </summary>
    public static float NormalizeDegrees (float angle)
    {
      // Loops step by 360, so very large angles take many iterations; result is in [0, 360).
      while (angle < 0)
      {
        angle += 360;
      }
      while (angle >= 360)
      {
        angle -= 360;
      }
      return angle;
    }
  }
}
