/*
 * Turns one NCX work block, given as lines of KEY=VALUE text, into typed fields and then uses them
 * to fill the PartHole held by the instance. ReadFrom first collects every non-header line into a
 * dictionary, then copies known keys into fields, where the meaning of LENGTH, DIAMETER and WIDTH
 * depends on TOOL_NAME. A switch on that tool type sets the hole's plane, geometry, sizes, depth
 * and reference point. ConvertFromNCXPlan maps the CATEGORY number to a part plane, and that plane
 * decides whether the file's Y goes into the point's Y or its Z.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.NCX.Sections
{
    /// <summary>
    /// Fields start at zero or empty and keep those values when their key is absent from the block.
    /// </summary>
    public class NcxWork
    {
        #region Properties
        private string _type;
        private int _side;
        private double _x;
        private double _y;
        private double _diametre;
        private double _slotLength;
        private double _slotWidth;
        private double _slotAngle;
        private double _radius;
        private double _zMin;
        private double _zMax;

        private PartHole _hole;
        #endregion

        #region Propriétés Public

        public string Type { get => _type; set => _type = value; }
        public int Side { get => _side; set => _side = value; }
        public double X { get => _x; set => _x = value; }
        public double Y { get => _y; set => _y = value; }
        public double ZMax { get => _zMax; set => _zMax = value; }
        public double ZMin { get => _zMin; set => _zMin = value; }
        public double Diametre { get => _diametre; set => _diametre = value; }
        public double SlotLength { get => _slotLength; set => _slotLength = value; }
        public double SlotWidth { get => _slotWidth; set => _slotWidth = value; }
        public double SlotAngle { get => _slotAngle; set => _slotAngle = value; }
        public PartHole HoleCam3D { get => _hole; set => _hole = value; }
        public double Radius { get => _radius; set => _radius = value; }
        #endregion

        public NcxWork()
        {
            _type = String.Empty;
            _side = default;
            _x = default;
            _y = default;
            _zMin = default;
            _zMax = default;
            _diametre = default;
            _slotLength = default;
            _slotWidth = default;
            _slotAngle = default;
            _radius = default;

            // Created here so ReadFrom can set its properties directly; assigning HoleCam3D before
            // ReadFrom makes ReadFrom fill that object instead.
            _hole = new PartHole();
        }


        /// <summary>
        /// Every line without '[' must contain '=', or field[1] throws; a repeated key makes
        /// Dictionary.Add throw; int.Parse and double.Parse use the current culture's number format
        /// and throw on text they cannot read.
        /// </summary>
        public void ReadFrom(List<string> buffer)
        {
            Dictionary<string, string> workDicFields = new Dictionary<string, string>();
            double nDepth = 0;

            foreach (string item in buffer)
            {
                // Lines containing '[' count as section headers and are skipped; for a line such
                // as "A=B=C" only "B" is kept as the value.
                if (!item.Contains("["))
                {
                    string[] field = item.Split('=');
                    // The '\r' is removed so that CRLF input does not leave it at the end of the
                    // value.
                    workDicFields.Add(field[0].Trim(), field[1].Replace("\r", "").Trim());
                }
            }

            // The type-dependent branches read _type as it stands at that point, so LENGTH,
            // DIAMETER and WIDTH follow TOOL_NAME only if that key comes earlier in the
            // enumeration; before it, _type is still empty and LENGTH falls into the final else
            // branch.
            foreach (string keyName in workDicFields.Keys)
            {
                if (string.Equals(keyName, "TOOL_NAME"))
                    _type = workDicFields[keyName];
                if (string.Equals(keyName, "CATEGORY"))
                    _side = int.Parse(workDicFields[keyName]);
                if (string.Equals(keyName, "WP_X_COORD"))
                    _x = double.Parse(workDicFields[keyName]);
                if (string.Equals(keyName, "WP_Y_COORD"))
                    _y = double.Parse(workDicFields[keyName]);
                // For C and L, LENGTH is the slot length and DIAMETER the diameter; WIDTH is kept,
                // in _radius, only for L.
                if (string.Equals(_type, "C") || string.Equals(_type, "L"))
                {
                    if (string.Equals(keyName, "LENGTH"))
                        _slotLength = double.Parse(workDicFields[keyName]);
                    if (string.Equals(keyName, "DIAMETER"))
                        _diametre = double.Parse(workDicFields[keyName]);
                    if (string.Equals(_type, "L") && string.Equals(keyName, "WIDTH"))
                        _radius = double.Parse(workDicFields[keyName]);
                }
                else if (string.Equals(_type, "R"))
                {
                    // A rectangle reads no DIAMETER key.
                    if (string.Equals(keyName, "LENGTH"))
                        _diametre = double.Parse(workDicFields[keyName]);
                    if (string.Equals(keyName, "WIDTH"))
                        _slotLength = double.Parse(workDicFields[keyName]);
                }
                else
                {
                    // D, V and every other type take LENGTH as the diameter and ignore DIAMETER
                    // and WIDTH.
                    if (string.Equals(keyName, "LENGTH"))
                        _diametre = double.Parse(workDicFields[keyName]);
                }
                if (string.Equals(keyName, "ANGLE"))
                    _slotAngle = double.Parse(workDicFields[keyName]);
                if (string.Equals(keyName, "Z_MIN"))
                    _zMin = double.Parse(workDicFields[keyName]);
                if (string.Equals(keyName, "Z_MAX"))
                    _zMax = double.Parse(workDicFields[keyName]);
            }

            // These are set before the switch, so types that get no geometry (B, M, S, T, U or
            // unknown) are still marked as imported with a middle reference.
            HoleCam3D.Origin = ToolingOrigin.Imported;
            HoleCam3D.RefPoints.Reference = PartHoleReference.Middle;

            // Depth is non-zero only for a positive Z_MAX above a non-negative Z_MIN: Z_MIN 2 and
            // Z_MAX 10 give 8, while equal values or a negative Z_MIN give 0.
            nDepth = _zMax > 0d && _zMin >= 0d && _zMax > _zMin ? _zMax - _zMin : 0d;

            switch (_type)
            {
                case "R":
                    // CATEGORY is cast to NCXPartPlane as is, so a number outside the mapped cases
                    // gives PartPlane.Unknown.
                    HoleCam3D.Plane = ConvertFromNCXPlan((NCXPartPlane)_side);
                    HoleCam3D.Geometry = PartHoleGeometry.Rectangle;
                    // In a rectangle, LENGTH read into _diametre becomes the width, and WIDTH read
                    // into _slotLength becomes the length.
                    HoleCam3D.Length = _slotLength;
                    HoleCam3D.Width = _diametre;
                    HoleCam3D.Depth = nDepth;
                    HoleCam3D.Angle = _slotAngle;
                    // _radius is read only for type L, so for R this passes its current value,
                    // which is zero on a fresh instance.
                    HoleCam3D.Diameter = _radius;
                    // On the web planes the file's Y becomes the point's Y with Z at 0; on any
                    // other plane it becomes the point's Z with Y at 0.
                    if (HoleCam3D.Plane == PartPlane.FrontWeb || HoleCam3D.Plane == PartPlane.BackWeb)
                    {
                        HoleCam3D.RefPoints = new PartHoleRefPoints(HoleCam3D, HoleCam3D.Plane, HoleCam3D.RefPoints.Reference, new Point3D(_x, _y, 0), 0);

                        // This break skips the flange assignment below, so RefPoints is built only
                        // once.
                        break;
                    }

                    HoleCam3D.RefPoints = new PartHoleRefPoints(HoleCam3D, HoleCam3D.Plane, HoleCam3D.RefPoints.Reference, new Point3D(_x, 0, _y), 0);

                    break;

                // These types leave plane, geometry and sizes untouched; only Origin, Reference
                // and DeltaZ change.
                case "B":
                case "M":
                case "S":
                case "T":
                case "U":
                    //!Pas de definition pour le type M ( marche à blanc)
                    //! Pas de definition pour le type S contour ( visserie outil non maitrisé),
                    //! Pas de definition pour le type T (marquage),
                    //! Pas de definition pour le type U (visserie sur table)

                    break;

                case "L":
                    HoleCam3D.Plane = ConvertFromNCXPlan((NCXPartPlane)_side);
                    HoleCam3D.Geometry = PartHoleGeometry.Slotted;
                    // The stored length is the overall length minus one diameter: LENGTH 50 with
                    // DIAMETER 10 gives 40.
                    HoleCam3D.Length = _slotLength - _diametre;
                    HoleCam3D.Diameter = _diametre;
                    HoleCam3D.Depth = nDepth;
                    HoleCam3D.Angle = _slotAngle;
                    if (HoleCam3D.Plane == PartPlane.FrontWeb || HoleCam3D.Plane == PartPlane.BackWeb)
                        HoleCam3D.RefPoints = new PartHoleRefPoints(HoleCam3D, HoleCam3D.Plane, HoleCam3D.RefPoints.Reference, new Point3D(_x, _y, 0), 0);
                    else
                        HoleCam3D.RefPoints = new PartHoleRefPoints(HoleCam3D, HoleCam3D.Plane, HoleCam3D.RefPoints.Reference, new Point3D(_x, 0, _y), 0);

                    break;

                case "C":
                case "D":
                    HoleCam3D.Plane = ConvertFromNCXPlan((NCXPartPlane)_side);
                    HoleCam3D.Geometry = PartHoleGeometry.Circle;
                    // Only circles and D holes set Process, here to Drilling.
                    HoleCam3D.Process = PartHoleProcess.Drilling;
                    HoleCam3D.Diameter = _diametre;
                    HoleCam3D.Depth = nDepth;


                    if (HoleCam3D.Plane == PartPlane.FrontWeb || HoleCam3D.Plane == PartPlane.BackWeb)
                        HoleCam3D.RefPoints = new PartHoleRefPoints(HoleCam3D, HoleCam3D.Plane, HoleCam3D.RefPoints.Reference, new Point3D(_x, _y, 0), 0);
                    else
                        HoleCam3D.RefPoints = new PartHoleRefPoints(HoleCam3D, HoleCam3D.Plane, HoleCam3D.RefPoints.Reference, new Point3D(_x, 0, _y), 0);

                    break;

                case "V":

                    HoleCam3D.Plane = ConvertFromNCXPlan((NCXPartPlane)_side);
                    HoleCam3D.Geometry = PartHoleGeometry.Slotted;
                    // Unlike L, V uses the slot length as read, without subtracting the diameter.
                    HoleCam3D.Length = _slotLength;
                    HoleCam3D.Diameter = _diametre;
                    HoleCam3D.Depth = nDepth;
                    HoleCam3D.Angle = _slotAngle;

                    // The point moves half the length along Angle, which Math.Cos and Math.Sin
                    // take as radians: length 20 and angle 0 add 10 to X and 0 to Y. This
                    // overwrites _x and _y, so X and Y then report the shifted point.
                    _x += HoleCam3D.Length / 2 * Math.Cos(HoleCam3D.Angle);
                    _y += HoleCam3D.Length / 2 * Math.Sin(HoleCam3D.Angle);

                    if (HoleCam3D.Plane == PartPlane.FrontWeb || HoleCam3D.Plane == PartPlane.BackWeb)
                        HoleCam3D.RefPoints = new PartHoleRefPoints(HoleCam3D, HoleCam3D.Plane, HoleCam3D.RefPoints.Reference, new Point3D(_x, _y, 0), 0);
                    else
                        HoleCam3D.RefPoints = new PartHoleRefPoints(HoleCam3D, HoleCam3D.Plane, HoleCam3D.RefPoints.Reference, new Point3D(_x, 0, _y), 0);

                    break;

                default:
                    break;
            }
            // DeltaZ gets Z_MIN for every type whose RefPoints is set, including types that the
            // switch left alone.
            if (HoleCam3D.RefPoints != null)
                HoleCam3D.RefPoints.DeltaZ = _zMin;
        }

        /// <summary>
        /// Any value without a case returns Unknown; NCX Top and Bottom map to the web planes, and
        /// that is what makes ReadFrom put their Y into the point's Y.
        /// </summary>
        public PartPlane ConvertFromNCXPlan(NCXPartPlane ncxPlane)
        {
            PartPlane plane = PartPlane.Unknown;
            switch (ncxPlane)
            {
                case NCXPartPlane.Front:
                    plane = PartPlane.BottomFlange;
                    break;
                case NCXPartPlane.Top:
                    plane = PartPlane.FrontWeb;
                    break;
                case NCXPartPlane.Bottom:
                    plane = PartPlane.BackWeb;
                    break;
                case NCXPartPlane.Back:
                    plane = PartPlane.TopFlange;
                    break;
                default:
                    break;
            }
            return plane;
        }
    }
}
