using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TrackPLAN.BusinessComponents.Property
{
  /// <summary>
  /// Drop-down property editor that shows a single check box; the edited value must be a boolean.
  /// </summary>
  internal class CheckboxTypeEditor : UITypeEditor
  {
    private const string InterfacePropertyBag = "track";
    private const string PropertyCodeTunnel = "tunnel";

    private readonly CheckBox _checkBox;
    private bool _escKeyPressed;
    private IWindowsFormsEditorService _editorService;

    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="checkBoxText">Texte de la case à cocher.</param>
    public CheckboxTypeEditor (string checkBoxText)
    {
      // One check box instance is reused for every edit, so its state is reset in EditValue before
      // each drop-down.
      _checkBox = new CheckBox ();
      _checkBox.Padding = new Padding (5, 0, 5, 0);
      _checkBox.Text = checkBoxText;
      _checkBox.AutoSize = true;
      // A click closes the drop-down at once, so a single click both toggles and commits the
      // value.
      _checkBox.Click += CheckBox_Click;
      _checkBox.PreviewKeyDown += CheckBox_PreviewKeyDown;
    }

    /// <summary>
    /// Ferme la liste d'options.
    /// </summary>
    public void CloseDropDownWindow ()
    {
      if (_editorService != null)
      {
        _editorService.CloseDropDown ();
      }
    }

    /// <summary>
    /// Affiche la liste d'options
    /// </summary>
    /// <param name="context">Contexte.</param>
    /// <param name="provider">Fournisseur de services.</param>
    /// <param name="value">Valeur actuelle.</param>
    /// <returns>Nouvelle valeur de la propriété.</returns>
    public override object EditValue (ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      if (context != null && provider != null)
      {
        _editorService = provider.GetService (typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
        if (_editorService != null)
        {
          // Throws if the value is not a boolean, since the cast is unboxing.
          _checkBox.Checked = (bool) value;
          // Cleared before each drop-down so an Escape from a previous edit does not cancel this
          // one.
          _escKeyPressed = false;
          // Blocks until the drop-down closes; the key and click handlers run during this call.
          _editorService.DropDownControl (_checkBox);
          // Escape keeps the original value even if the box was toggled before the key press.
          if (!_escKeyPressed)
          {
            return _checkBox.Checked;
          }
        }
      }
      // Without a context, provider or editor service the value comes back unchanged.
      return value;
    }

    /// <summary>
    /// Retourne le style d'édition.
    /// </summary>
    /// <param name="context">Contexte.</param>
    /// <returns>Style d'édition UITypeEditorEditStyle.DropDown.</returns>
    public override UITypeEditorEditStyle GetEditStyle (ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.DropDown;
    }

    /// <summary>
    /// Sélection d'un item par la touche ESC.
    /// </summary>
    /// <param name="sender">Emetteur de l'événement.</param>
    /// <param name="e">Arguments relatifs à l'événement.</param>
    private void CheckBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // PreviewKeyDown is used so Escape is seen before the drop-down host handles it and closes.
      if (e.KeyCode == Keys.Escape)
      {
        _escKeyPressed = true;
      }
    }

    /// <summary>
    /// Sélection d'un item par la souris.
    /// </summary>
    /// <param name="sender">Emetteur de l'événement.</param>
    /// <param name="e">Arguments relatifs à l'événement.</param>
    private void CheckBox_Click(object sender, EventArgs e)
    {
      CloseDropDownWindow();
    }
  }
}
