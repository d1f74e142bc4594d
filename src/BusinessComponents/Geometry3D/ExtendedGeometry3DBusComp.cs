/*
 * Builds the 3D geometry of an extended branch by splitting it into up to three parts: a straight
 * shift, a curve and a straight extension. The constructor clones each part present, in that
 * order, and gives it start and end elevations so that the slope runs on without a step from one
 * part to the next. GetModels then joins the models of the parts in the same order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using TrackPLAN.BusinessComponents.Branch;
using TrackPLAN.BusinessComponents.Track;
using Brush = System.Windows.Media.Brush;

namespace TrackPLAN.BusinessComponents.Geometry3D
{
  /// <summary>
  /// Composant métier de la géométrie d'une branche quelconque en 3D.
  /// </summary>
  internal class ExtendedGeometry3DBusComp : Geometry3DBusComp
  {
    private StraightGeometry3DBusComp _shiftBranch;
    private CurveGeometry3DBusComp _curveBranch;
    private StraightGeometry3DBusComp _extensionBranch;

    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="branch">Branche associée au tracé.</param>
    /// <param name="track">Piste du tracé affectée de coordonnées.</param>
    /// <param name="moduleSize">Dimensions du module.</param>
    public ExtendedGeometry3DBusComp (ExtendedBranchBusComp branch, TrackBusComp track, Size moduleSize) : base (moduleSize)
    {
      // Running elevation: each part starts where the one before it ended.
      float elevation = branch.StartElevation;
      if (branch.ShiftBranch != null)
      {
        // Elevations are set on the clone, not on branch.ShiftBranch itself.
        StraightBranchBusComp shiftBranch = branch.ShiftBranch.Clone () as StraightBranchBusComp;
        shiftBranch.StartElevation = elevation;
        // The rise is shared in proportion to distance. For example, with a start of 0, an end of
        // 30 and a branch distance of 300, a shift of 100 ends at 10.
        shiftBranch.EndElevation = shiftBranch.StartElevation + (branch.EndElevation - branch.StartElevation) * (shiftBranch.Distance / branch.Distance);
        elevation = shiftBranch.EndElevation;
        _shiftBranch = new StraightGeometry3DBusComp (shiftBranch, track, moduleSize);
      }
      if (branch.CurveBranch != null)
      {
        CurveBranchBusComp curveBranch = branch.CurveBranch.Clone () as CurveBranchBusComp;
        curveBranch.StartElevation = elevation;
        // The curve takes a proportional share only when an extension follows it. Otherwise it is
        // the last part and ends exactly at the branch end elevation.
        if (branch.ExtensionBranch != null)
        {
          curveBranch.EndElevation = curveBranch.StartElevation + (branch.EndElevation - branch.StartElevation) * (curveBranch.Distance / branch.Distance);
        }
        else
        {
          curveBranch.EndElevation = branch.EndElevation;
        }
        elevation = curveBranch.EndElevation;
        _curveBranch = new CurveGeometry3DBusComp (curveBranch, track, moduleSize);
      }
      if (branch.ExtensionBranch != null)
      {
        // The extension is always the last part, so it ends on branch.EndElevation. It starts at
        // the shift's end if there is no curve.
        StraightBranchBusComp extensionBranch = branch.ExtensionBranch.Clone () as StraightBranchBusComp;
        extensionBranch.StartElevation = elevation;
        extensionBranch.EndElevation = branch.EndElevation;
        _extensionBranch = new StraightGeometry3DBusComp (extensionBranch, track, moduleSize);
      }
    }

    /// <summary>
    /// Models list.
    /// </summary>
    /// <param name="brush">Brush tool.</param>
    /// <returns>List of models.</returns>
    public override IList<GeometryModel3D> GetModels (Brush brush)
    {
      // Parts that are absent are skipped, so the list is empty if the branch has none of them.
      List<GeometryModel3D> models = new List<GeometryModel3D> ();
      if (_shiftBranch != null)
      {
        models.AddRange (_shiftBranch.GetModels (brush));
      }
      if (_curveBranch != null)
      {
        models.AddRange (_curveBranch.GetModels (brush));
      }
      if (_extensionBranch != null)
      {
        models.AddRange (_extensionBranch.GetModels (brush));
      }
      return models;
    }
  }
}
