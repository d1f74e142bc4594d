/*
 * Base for building WPF 3D models of a module: subclasses return their models from GetModels, and
 * the protected helpers turn plan points with an elevation into Point3D values and assemble box
 * meshes from them. GetPoint centers the module on the 3D origin, flips Y and scales through Zoom.
 * Plan coordinates, elevations and thicknesses therefore all share one scale.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Helpers;
using Brush = System.Windows.Media.Brush;

namespace TrackPLAN.BusinessComponents.Geometry3D
{
    abstract class Geometry3DBusComp
    {
        /// <summary>
        /// Plan size of the module; GetPoint subtracts half of it so the module's center maps to
        /// the 3D origin.
        /// </summary>
        protected Size _moduleSize;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="moduleSize">The module size</param>
        public Geometry3DBusComp(Size moduleSize)
        {
            _moduleSize = moduleSize;
        }

        /// <summary>
        /// Returns the 3D geometry model representing the canvas part
        /// </summary>
        /// <param name="brush">The canvas brush</param>
        /// <returns>The 3D model geometry for display</returns>
        public abstract IList<GeometryModel3D> GetModels(Brush brush);

        // Returns the 3D geometry model representing a rectangular prism
        protected GeometryModel3D GetRectangularPrismModel(BasePoint startRight, BasePoint startLeft, float startElevation, BasePoint endLeft, BasePoint endRight, float endElevation, double thickness, Brush brush)
        {
            // The four plan corners at their elevations form the lower face, and each corner is
            // copied straight up by the zoomed thickness. Start and end may have different
            // elevations, so the block can slope.
            Point3D pt0 = GetPoint(startRight, startElevation);
            Point3D pt1 = Offset(pt0, 0, 0, Zoom(thickness));

            Point3D pt2 = GetPoint(startLeft, startElevation);
            Point3D pt3 = Offset(pt2, 0, 0, Zoom(thickness));

            Point3D pt4 = GetPoint(endLeft, endElevation);
            Point3D pt5 = Offset(pt4, 0, 0, Zoom(thickness));

            Point3D pt6 = GetPoint(endRight, endElevation);
            Point3D pt7 = Offset(pt6, 0, 0, Zoom(thickness));

            // The lower corners fill the four front slots of GetMesh and the raised copies fill
            // its four back slots, in the same order, so each back vertex sits directly above its
            // matching front vertex.
            MeshGeometry3D mesh = GetMesh(pt2, pt6, pt4, pt0, pt3, pt7, pt5, pt1);
            // One DiffuseMaterial with the given brush covers all faces.
            return new GeometryModel3D(mesh, new DiffuseMaterial(brush));
        }

        // Returns the mesh triangles
        protected MeshGeometry3D GetMesh(Point3D frontBottomLeft, Point3D frontBottomRight, Point3D frontTopRight, Point3D frontTopLeft, Point3D backBottomLeft, Point3D backBottomRight, Point3D backTopRight, Point3D backTopLeft)
        {
            // Positions are numbered 0–3 for the front and 4–7 for the back, in parameter order.
            // The order of each index triple decides which side of that triangle WPF treats as its
            // front, so swapping two indices within a triple turns the face around.
            return new MeshGeometry3D
                {
                    Positions =
                        {
                            frontBottomLeft,
                            frontBottomRight,
                            frontTopRight,
                            frontTopLeft,
                            backBottomLeft,
                            backBottomRight,
                            backTopRight,
                            backTopLeft
                        },
                    TriangleIndices =
                        {
                            0, 1, 2,
                            2, 3, 0,  // front
                            6, 5, 4,
                            4, 7, 6,  // back
                            1, 5, 2,
                            5, 6, 2,  // right
                            2, 6, 3,
                            3, 6, 7,  // top
                            5, 1, 0,
                            0, 4, 5,  // bottom   
                            4, 0, 3,
                            3, 7, 4   // left
                        }
                };
        }

        // Zooms a point and adjusts it's origin
        protected Point3D GetPoint(BasePoint point, float elevation)
        {
            // Dividing by 2d keeps the half unit of an odd module size instead of truncating it by
            // integer division.
            double offsetX = -(_moduleSize.Width / 2d);
            double offsetY = -(_moduleSize.Height / 2d);
            // Y is negated, which reverses the plan's Y direction in 3D. For example, module
            // 2000×1000 and point (1500, 200) give (0.5, 0.3, elevation × 0.001).
            return new Point3D(Zoom(point.Point.X + offsetX), -Zoom(point.Point.Y + offsetY), Zoom(elevation));
        }

        // Offsets a 3D point
        protected Point3D Offset(Point3D point, double offsetX, double offsetY, double offsetZ)
        {
            // Place carefully your new 3D model object relatively to an origin point
            Point3D newPoint = new Point3D(point.X, point.Y, point.Z);
            // Point3D is a struct, so only the local copy is offset and the argument is left
            // unchanged.
            newPoint.Offset(offsetX, offsetY, offsetZ);
            return newPoint;
        }

        // Zooms a double value
        protected double Zoom(double value)
        {
            // Every length passes through this single scale: 1000 plan units become 1.0 in 3D.
            return value * 0.001;
        }
    }
}
