using System.Windows.Forms;
using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.BusinessComponents.Track;

namespace TrackPLAN.BusinessComponents.Context
{
  /// <summary>
  /// Port context.
  /// </summary>
  internal class PortContextBusComp : ContextBusComp
  {
    #region Codes des menus et paramètres
    private const string InterfacePortBag = "port";
    private const string ContextCodeSlope = "slope";
    #endregion

    #region Members
    private PortBusComp _port;
    #endregion

    #region Constructors
    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="module">Module associé au menu contextuel.</param>
    /// <param name="zoomLevel">Niveau de zoom à appliquer.</param>
    /// <param name="port">Port.</param>
    public PortContextBusComp (ModuleBusComp module, float zoomLevel, PortBusComp port) : base (module, zoomLevel)
    {
      _port = port;
    }
    #endregion

    /// <summary>
    /// Permet d'initialiser les items du menu contextuel.
    /// </summary>
    protected override void InitializeMenu ()
    {
      // Adds the slope item for this port's menu.
      AddItem (InterfacePortBag, ContextCodeSlope, true, true);
    }

    /// <summary>
    /// Exécution d'un item du menu contextuel.
    /// </summary>
    /// <param name="contextName">Code de l'item.</param>
    /// <param name="menuItem">Item du menu.</param>
    protected override void MenuItemClick (string contextName, ToolStripItem menuItem)
    {
      switch (contextName)
      {
        case ContextCodeSlope:
        // The slope item is listed but choosing it does nothing yet.
        break;
      }
    }
  }
}
