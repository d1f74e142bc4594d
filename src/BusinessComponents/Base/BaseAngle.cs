using System;

namespace TrackPLAN.BusinessComponents.Base
{
  /// <summary>
  /// BaseAngle entity.
  /// </summary>
  internal class BaseAngle
  {
    #region Members
    private float _degrees;
    #endregion

    #region Properties
    /// <summary>
    /// Valeur en degrés.
    /// </summary>
    public float Degrees
    {
      get { return _degrees; }
      set 
      { 
        // Every setter normalises into [0, 360), so Degrees is never negative once set through it.
        _degrees = value;
        FormatValue ();
      }
    }

    /// <summary>
    /// Valeur en radians.
    /// </summary>
    public float Radians
    {
      get { return GetRadians (_degrees); }
      set
      {
        _degrees = GetDegrees (value);
        FormatValue ();
      }
    }

    public float Sin
    {
      get { return (float) Math.Sin (Radians); }
    }

    public float Cos
    {
      get { return (float) Math.Cos (Radians); }
    }

    public float Tan
    {
      get { return (float) Math.Tan (Radians); }
    }

    public float Asin
    {
      set { Radians = (float) Math.Asin (value); }
    }

    public float Acos
    {
      set { Radians = (float) Math.Acos (value); }
    }

    public float Atan
    {
      set { Radians = (float) Math.Atan (value); }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Constructeur.
    /// </summary>
    public BaseAngle ()
    {
      _degrees = 0;
    }

    /// <summary>
    /// Constructeur.
    /// </summary>
    public BaseAngle (float degrees)
    {
      // Not normalised here; an angle built with 400 keeps 400 until it is next changed.
      _degrees = degrees;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Clonage de l'angle.
    /// </summary>
    /// <returns>Clone de référence différente mais de propriétés identiques.</returns>
    public BaseAngle Clone ()
    {
      return new BaseAngle (_degrees);
    }

    /// <summary>
    /// Augmente la valeur de l'angle.
    /// </summary>
    /// <param name="value">Valeur à ajouter.</param>
    public float AddDegrees (float value)
    {
      // Returns the sum without changing this angle and without normalising; MoreDegrees changes
      // it.
      return Degrees + value;
    }

    public void MoreDegrees (float value)
    {
      // Changes this angle in place and normalises; 350 plus 20 gives 10.
      _degrees += value;
      FormatValue ();
    }
    
    /// <summary>
    /// Réduit la valeur de l'angle.
    /// </summary>
    /// <param name="value">Valeur à soustraire.</param>
    public float SubDegrees (float value)
    {
      return Degrees - value;
    }

    public void LessDegrees (float value)
    {
      Degrees = SubDegrees (value);
    }

    /// <summary>
    /// Augmente la valeur de l'angle.
    /// </summary>
    /// <param name="value">Valeur à ajouter.</param>
    public float AddRadians (float value)
    {
      return Radians + value;
    }

    public void MoreRadians (float value)
    {
      Radians = AddRadians (value);
    }
    
    /// <summary>
    /// Réduit la valeur de l'angle.
    /// </summary>
    /// <param name="value">Valeur à soustraire.</param>
    public float SubRadians (float value)
    {
      return Radians - value;
    }

    public void LessRadians (float value)
    {
      Radians = SubRadians (value);
    }

    public void Atan2 (double y, double x)
    {
      // Atan2 returns -pi to pi; the setter then maps a negative result into [0, 360).
      Radians = (float) Math.Atan2 (y, x);
    }
    
    /// <summary>
    /// Inverse de l'angle.
    /// </summary>
    public void Invert ()
    {
      // Reading then setting normalises; 30 becomes 330.
      Degrees = -Degrees;
    }
     
    /// <summary>
    /// Conversion des degrés en radians.
    /// </summary>
    /// <param name="degrees">Angle en degrés.</param>
    /// <returns>Angle en radians.</returns>
    private float GetRadians (float degrees)
    {
      // Angle en radians.
      return (float) (degrees * Math.PI / 180.0);
    }

    /// <summary>
    /// Conversion des radians en degrés.
    /// </summary>
    /// <param name="radians">Angle en radians.</param>
    /// <returns>Angle en degrés.</returns>
    private float GetDegrees (float radians)
    {
      // Angle en degrés.
      return (float) (radians * 180 / Math.PI);
    }

    private void FormatValue ()
    {
      while (_degrees < 0)
      {
        _degrees += 360;
      }
      while (_degrees >= 360)
      {
        _degrees -= 360;
      }
    }
    #endregion
  }
}
