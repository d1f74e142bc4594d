/*
 * Hosts a module in a window. The constructor builds the designer controls, applies the shared
 * interface setup and icon, then creates a facade bound to the form. LoadFromFile later
 * initializes that facade with a file name. A zero-size button kept off-screen takes focus when
 * the form is clicked.
 */
using System.ComponentModel;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.Resources;

namespace TrackPLAN.UserInterface.Forms {
  partial class ModuleForm : Form {
    #region Designer Field ---------------------------------------
    private IContainer components;
    private Button btnHiddenFocusTool;

    private ModuleFacade _moduleFacade;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }
    #endregion ---------------------------------------------------

    #region Constructor ------------------------------------------
    public ModuleForm() : base() {
      InitializeComponent();
      // The designer places the zero-size button at (10, 10). Moving it to (-200, -200) keeps it
      // outside the visible client area.
      btnHiddenFocusTool.Location = new System.Drawing.Point(-200, -200);

      InterfaceHelper.InitializeFormInterface(this);

      Icon = SR.TrackPLAN;

      _moduleFacade = new ModuleFacade(this, this);
    }
    #endregion ---------------------------------------------------

    #region Methods ----------------------------------------------
    /// <summary>
    /// Relies on the facade, which the constructor always sets.
    /// </summary>
    public void LoadFromFile(string fileName) {
      _moduleFacade.Initialize(fileName);
    }
    #endregion

    #region Events -----------------------------------------------
    private void ModuleForm_MouseDown(object sender, MouseEventArgs e) {
      // Runs only when the form itself lacks focus. The button is then moved to the negated
      // auto-scroll margin and focused, which draws focus away from the control that held it.
      if (!Focused) {
        btnHiddenFocusTool.Location = new System.Drawing.Point(
          -AutoScrollMargin.Width, -AutoScrollMargin.Height);

        btnHiddenFocusTool.Focus();
      }
    }
    #endregion ---------------------------------------------------
  }
}
