/*
 * Turns the holes of a part into hole feature records on an accessory item. AddHoles walks each
 * hole and each of its points, chooses a Create method by hole geometry, then sets name,
 * description, depth and a placement for every record it gets back. Depth comes from the part
 * profile's web or flange thickness, picked by the plane the hole lies in. The placement joins the
 * hole's own coordinate system with a global-to-local transformation and reads position and axes
 * from the result. Each Create method builds one shape from the hole's sizes and returns null when
 * the geometry is not its own.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.Globalization;
using Math = ValvoNia.Base.Tools.Math;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// All six arguments must be non-null, or an ArgumentNullException is thrown. It adds one
        /// record per point of each hole whose geometry has a Create method, so a hole with three
        /// points gives three records that share name, description and size and differ only in
        /// placement.
        /// </summary>
        private void AddHoles(TAccessoryItem tAccessoryItem, TAssemblyItem tAssemblyItem, Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
        {
            Matrix matrix;
            Transformation3D transformation3D;
            if (tAccessoryItem == null)
            {
                throw new ArgumentNullException(nameof(tAccessoryItem));
            }
            if (tAssemblyItem == null)
            {
                throw new ArgumentNullException(nameof(tAssemblyItem));
            }
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }
            if (assemblyItem == null)
            {
                throw new ArgumentNullException(nameof(assemblyItem));
            }
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            if (partItem == null)
            {
                throw new ArgumentNullException(nameof(partItem));
            }
            PartToolings toolings = part.GetToolings();
            // A part with no toolings, or an empty set, returns at once and leaves
            // tAccessoryItem.Holes as it was.
            if (toolings != null && toolings.Count > 0)
            {
                List<PartHole> holes = part.GetToolings().Holes;
                if (holes != null && holes.Count > 0)
                {
                    // The list is replaced rather than appended to, and only when the part has at
                    // least one hole. Records from an earlier call are then lost.
                    tAccessoryItem.Holes = new List<TFeatureHole>();
                    foreach (PartHole hole in part.GetToolings().Holes)
                    {
                        List<Point3D> points = hole.GetPoints();
                        if (points != null && points.Count > 0)
                        {
                            // The index i selects the point. It is passed to
                            // GetHoleCoordinateSystem so that each point gets its own coordinate
                            // system.
                            for (int i = 0; i < hole.GetPoints().Count; i++)
                            {
                                TFeatureHole tFeatureHole = null;
                                // A geometry other than these four cases leaves tFeatureHole null,
                                // and the point adds no record.
                                switch (hole.Geometry)
                                {
                                    case PartHoleGeometry.Circle:
                                    case PartHoleGeometry.PartDrilling:
                                        {
                                            // Circle and PartDrilling share one factory, which
                                            // gives both the same circular record.
                                            tFeatureHole = this.CreateCircularHole(tAccessoryItem, tAssemblyItem, assembly, assemblyItem, part, partItem, hole);
                                            break;
                                        }
                                    case PartHoleGeometry.Rectangular:
                                        {
                                            tFeatureHole = this.CreateRectangularHole(tAccessoryItem, tAssemblyItem, assembly, assemblyItem, part, partItem, hole);
                                            break;
                                        }
                                    case PartHoleGeometry.Slotted:
                                        {
                                            tFeatureHole = this.CreateSlottedHole(tAccessoryItem, tAssemblyItem, assembly, assemblyItem, part, partItem, hole);
                                            break;
                                        }
                                }
                                if (tFeatureHole != null)
                                {
                                    tFeatureHole.Name = hole.Key;
                                    string key = hole.Key;
                                    double diameter = hole.Diameter;
                                    // The description is the key, a slash and the diameter with
                                    // one decimal in invariant culture. For example, key "H1" with
                                    // diameter 17.456 gives "H1/17.5".
                                    tFeatureHole.Description = string.Concat(key, System.IO.Path.AltDirectorySeparatorChar, diameter.ToString("#0.0", CultureInfo.InvariantCulture));
                                    // Depth stays 0 when the part has no profile or the hole lies
                                    // in a plane other than the Y and Z planes handled below.
                                    tFeatureHole.Depth = 0;
                                    if (part.GetProfile() != null)
                                    {
                                        // Holes in either Y plane go through the web. ZMinus takes
                                        // the top flange thickness and ZPlus the bottom flange
                                        // thickness.
                                        if (hole.Plane == PartPlane.YMinus || hole.Plane == PartPlane.YPlus)
                                        {
                                            tFeatureHole.Depth = part.GetProfile().GetWebThickness(false);
                                        }
                                        else if (hole.Plane == PartPlane.ZMinus)
                                        {
                                            tFeatureHole.Depth = part.GetProfile().GetTopFlangeThickness(false);
                                        }
                                        else if (hole.Plane == PartPlane.ZPlus)
                                        {
                                            tFeatureHole.Depth = part.GetProfile().GetBottomFlangeThickness(false);
                                        }
                                    }
                                    hole.GetPoints()[i].Clone();
                                    // Starting from the identity means the product below holds
                                    // only the two transformations.
                                    matrix = new Identity3D().Matrix;
                                    CoordinateSystem3D coordinateSystem3D = this.GetHoleCoordinateSystem(tAssemblyItem, assembly, assemblyItem, part, hole, i);
                                    transformation3D = this.ezx(tAssemblyItem, assembly, assemblyItem, part).FromGlobalToLocal();
                                    // The matrix is the global-to-local transformation times the
                                    // hole's local-to-global matrix. A hole-local point is first
                                    // carried into global coordinates and then into the frame
                                    // given by the transformation from ezx, and swapping the
                                    // factors would give a different placement. The translation
                                    // sits in column 3, so columns act on column vectors.
                                    matrix = coordinateSystem3D.FromLocalToGlobal().Matrix * matrix;
                                    matrix = transformation3D.Matrix * matrix;
                                    // The location is the origin of the hole's coordinate system
                                    // in the target frame, rounded to six decimals.
                                    tFeatureHole.Location = new TPositionXYZ()
                                    {
                                        X = Math.Round(matrix[0, 3], 6, false),
                                        Y = Math.Round(matrix[1, 3], 6, false),
                                        Z = Math.Round(matrix[2, 3], 6, false)
                                    };
                                    // Column 0 is the hole's X axis in the target frame. Column 2
                                    // below is its Z axis. The Y axis is not written, so a reader
                                    // must rebuild it from X and Z.
                                    tFeatureHole.Directionvectorx = new TCoordinateVector()
                                    {
                                        I = Math.Round(matrix[0, 0], 6, false),
                                        J = Math.Round(matrix[1, 0], 6, false),
                                        K = Math.Round(matrix[2, 0], 6, false)
                                    };
                                    tFeatureHole.Directionvectorz = new TCoordinateVector()
                                    {
                                        I = Math.Round(matrix[0, 2], 6, false),
                                        J = Math.Round(matrix[1, 2], 6, false),
                                        K = Math.Round(matrix[2, 2], 6, false)
                                    };
                                    // The record is added only after its size, depth and placement
                                    // are all set.
                                    tAccessoryItem.Holes.Add(tFeatureHole);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only hole is read. The other arguments are checked for null and nothing else. The radius
        /// is half the diameter, so a diameter of 18 gives a radius of 9.
        /// </summary>
        private TFeatureHole CreateCircularHole(TAccessoryItem tAccessoryItem, TAssemblyItem tAssemblyItem, Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem, PartHole hole)
        {
            if (tAccessoryItem == null)
            {
                throw new ArgumentNullException(nameof(tAccessoryItem));
            }
            if (tAssemblyItem == null)
            {
                throw new ArgumentNullException(nameof(tAssemblyItem));
            }
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }
            if (assemblyItem == null)
            {
                throw new ArgumentNullException(nameof(assemblyItem));
            }
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            if (partItem == null)
            {
                throw new ArgumentNullException(nameof(partItem));
            }
            if (hole == null)
            {
                throw new ArgumentNullException(nameof(hole));
            }
            if (hole.Geometry == PartHoleGeometry.Circle || hole.Geometry == PartHoleGeometry.PartDrilling)
            {
                return new TFeatureHoleCircular()
                {
                    Radius = Math.Round(hole.Diameter / 2, 6, false)
                };
            }
            // A null here tells AddHoles to skip the point without adding a record.
            return null;
        }

        /// <summary>
        /// Diameter is added to both extents, and half of it becomes the corner fillet. Note that
        /// the hole's Width becomes the record's Height. For example, Width 20, Length 40 and
        /// Diameter 10 give Height 30, Width 50 and FilletRadius 5.
        /// </summary>
        private TFeatureHole CreateRectangularHole(TAccessoryItem tAccessoryItem, TAssemblyItem tAssemblyItem, Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem, PartHole hole)
        {
            if (tAccessoryItem == null)
            {
                throw new ArgumentNullException(nameof(tAccessoryItem));
            }
            if (tAssemblyItem == null)
            {
                throw new ArgumentNullException(nameof(tAssemblyItem));
            }
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }
            if (assemblyItem == null)
            {
                throw new ArgumentNullException(nameof(assemblyItem));
            }
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            if (partItem == null)
            {
                throw new ArgumentNullException(nameof(partItem));
            }
            if (hole == null)
            {
                throw new ArgumentNullException(nameof(hole));
            }
            if (hole.Geometry == PartHoleGeometry.Rectangular)
            {
                return new TFeatureHoleRectangular()
                {
                    Height = Math.Round(hole.Width + hole.Diameter, 6, false),
                    Width = Math.Round(hole.Length + hole.Diameter, 6, false),
                    FilletRadius = Math.Round(hole.Diameter / 2, 6, false)
                };
            }
            // A hole that is not Rectangular gets null, which AddHoles skips.
            return null;
        }

        /// <summary>
        /// Height is the slot's diameter, and Width is its length plus one diameter for the two
        /// rounded ends. For example, Diameter 14 and Length 30 give Height 14 and Width 44.
        /// </summary>
        private TFeatureHole CreateSlottedHole(TAccessoryItem tAccessoryItem, TAssemblyItem tAssemblyItem, Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem, PartHole hole)
        {
            if (tAccessoryItem == null)
            {
                throw new ArgumentNullException(nameof(tAccessoryItem));
            }
            if (tAssemblyItem == null)
            {
                throw new ArgumentNullException(nameof(tAssemblyItem));
            }
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }
            if (assemblyItem == null)
            {
                throw new ArgumentNullException(nameof(assemblyItem));
            }
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            if (partItem == null)
            {
                throw new ArgumentNullException(nameof(partItem));
            }
            if (hole == null)
            {
                throw new ArgumentNullException(nameof(hole));
            }
            if (hole.Geometry == PartHoleGeometry.Slotted)
            {
                return new TFeatureHoleSlotted()
                {
                    Height = Math.Round(hole.Diameter, 6, false),
                    Width = Math.Round(hole.Length + hole.Diameter, 6, false)
                };
            }
            // Any geometry other than Slotted returns null, and AddHoles adds no record for that
            // point.
            return null;
        }
    }
}
