/*
 * Holds the state and settings for a process that computes welding symbols for an assembly and its
 * parts. Per-part data is kept in dictionaries keyed by integers: geometry, matrices, faces,
 * intersections, weld paths, segments and symbol placement. The constructor starts every one of
 * these references at null and sets the default options. Dispose clears the same references again
 * once the base class has been disposed.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.WeldingSymbol;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;
using Jalvavel.Processes.Base;
using devDept.Eyeshot.Entities;
using System;
using System.Collections.Generic;
using System.Drawing;
using Point = ValvoNia.Cad.Geometry.Geometry3D.Point3D;


namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class ComputeWeldingSymbolProcess : ApplicationProcess<ComputeWeldingSymbolProcessRunArgs,ComputeWeldingSymbolProcess.WeldingSymbolResult>
    {
        #region Paramateres

        /// <summary>
        /// Sets all nineteen reference fields back to null, but leaves the option fields (mode,
        /// precision, location, tolerance, gap, size, distance) as they were.
        /// </summary>
        public override void Dispose()
        {
            // The base class is disposed first, so its cleanup still runs while these caches are
            // set.
            base.Dispose();
            weldingSymbolManagers = null;
            parts = null;
            weldingSymbolPositions = null;
            partItems = null;
            projectPreview = null;
            weldSegments = null;
            weldGroups = null;
            assembly = null;
            partIndexMap = null;
            partMatrices = null;
            partCoordinateSystems = null;
            faceIntersections = null;
            assemblyWelds = null;
            intersectionSolids = null;
            partGraphics = null;
            partSolids = null;
            partFaces = null;
            weldContours = null;
            weldPaths = null;
        }

        private Assembly assembly;
        private Dictionary<int, Part> parts;
        private Dictionary<int, PartItem> partItems;
        private ProjectPreviewObject projectPreview;
        /// <summary>
        /// Maps an integer key to a second integer-to-integer map.
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> partIndexMap;
        private Dictionary<int, PartGraphics> partGraphics;
        private Dictionary<int, Matrix> partMatrices;
        private Dictionary<int, CoordinateSystem3D> partCoordinateSystems;
        private Dictionary<int, Solid> partSolids;
        private Dictionary<int, List<Face3D>> partFaces;
        /// <summary>
        /// Each key holds a list of four-integer tuples.
        /// </summary>
        private Dictionary<int, List<Tuple<int,int,int,int>>> faceIntersections;
        private Dictionary<int, Dictionary<int, Solid>> intersectionSolids;
        private List<AssemblyWeld> assemblyWelds;
        /// <summary>
        /// Three levels of integer keys lead to lists of tuples, each holding an integer, a part
        /// plane, a 3D path and two flags.
        /// </summary>
        private Dictionary<int,Dictionary<int,Dictionary<int,List<Tuple<int,PartPlane, Path3D, bool, bool>>>>> weldPaths;
        private Dictionary<int, Tuple<int,int,int,PartPlane,int,int, Segment3D>> weldSegments;
        /// <summary>
        /// Each manager is stored with two doubles and a 2D point.
        /// </summary>
        private Dictionary<int, Tuple<WeldingSymbolManager, double, double, Point2D>> weldingSymbolManagers;
        /// <summary>
        /// Holds one 3D point and one orientation per integer key.
        /// </summary>
        private Dictionary<int, Tuple<Point, WeldingSymbolOrientation>> weldingSymbolPositions;
        private Dictionary<int, List<Path3D>> weldContours;
        private Dictionary<int, Tuple<int, int, PartPlane, List<Path3D>>> weldGroups;

        private WeldingSymbolRepresentationMode representationMode;
        private WeldingSymbolPrecisionLevel precisionLevel;
        private WeldingSymbolLocation symbolLocation;
        private double tolerance;
        private double toolingEdgeGap;
        private Size symbolSize;
        private double symbolDistance;

        #region Process description

        /// <summary>
        /// Returns a fixed short label for the process.
        /// </summary>
        public override string Name
        {
            get { return "Compute welding symbol"; }
        }

        /// <summary>
        /// Returns a fixed longer description, separate from Name.
        /// </summary>
        public override string Text
        {
            get { return "Compute welding symbol of the selected Assembly and Parts"; }
        }

        /// <summary>
        /// Every reference field starts as null, so the caches are unusable until they are filled.
        /// symbolLocation is not set here, so it keeps the default value of its type.
        /// </summary>
        public ComputeWeldingSymbolProcess()
        {
            assembly = null;
            parts = null;
            partItems = null;
            projectPreview = null;
            partIndexMap = null;
            partGraphics = null;
            partMatrices = null;
            partSolids = null;
            partFaces = null;
            faceIntersections = null;
            intersectionSolids = null;
            assemblyWelds = null;
            weldPaths = null;
            weldSegments = null;
            partCoordinateSystems = null;
            weldingSymbolManagers = null;
            weldingSymbolPositions = null;
            weldContours = null;
            weldGroups = null;
            representationMode = WeldingSymbolRepresentationMode.PerIntersectingPart;
            precisionLevel = WeldingSymbolPrecisionLevel.Detailed;
            tolerance = 0.5;
            // The gap is read from Param once, when the object is built. A later change to Param
            // does not reach an existing instance.
            toolingEdgeGap = Param.ToolingEdgeGap;
            // By default the symbol is 10 by 10 and is placed at a distance of 100.
            symbolSize = new Size(10,10);
            symbolDistance = 100;
        }

        #endregion

        #endregion
    }
}
