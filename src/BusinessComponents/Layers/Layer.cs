using System.Drawing;

namespace TrackPLAN.BusinessComponents.Layers
{
  /// <summary>
  /// A named level of the layout holding tracks, with the colours its tracks are drawn in.
  /// </summary>
  internal class Layer
  {
    #region Properties

    public string Name { get; private set; }

    public bool Visible { get; set; }

    public Color LanesColor { get; private set; }

    public Color TrackColor { get; private set; }

    public Color LabelColor { get; private set; }

    #endregion

    #region Constructor

    public Layer(string name)
      : this(name, Color.Black, Color.Silver, Color.Blue)
    {
    }

    public Layer(string name, Color lanesColor, Color trackColor, Color labelColor)
    {
      Visible = true;
      Modify(name, lanesColor, trackColor, labelColor);
    }

    #endregion

    #region Public Methods

    public void Modify(string name, Color lanesColor, Color trackColor, Color labelColor)
    {
      Name = name;
      LanesColor = lanesColor;
      TrackColor = trackColor;
      LabelColor = labelColor;
    }

    /// <summary>
    /// Lists and the property grid show a layer by its name.
    /// </summary>
    public override string ToString()
    {
      return Name;
    }

    #endregion
  }
}
