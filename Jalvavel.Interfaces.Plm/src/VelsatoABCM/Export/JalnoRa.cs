/*
 * Combines a tooling and a number taken from a tuple into one object with X, Y and Z coordinates.
 * X is always the tuple's second item. Y and Z are read from the tooling's own geometry only for
 * holes and markings, and stay 0 for every other tooling type. Each switch branch casts the
 * tooling to the class matching its ToolingType, so a mismatched runtime type throws
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Geometry3D = ValvoNia.Cad.Geometry.Geometry3D;
using Geometry2D = ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public class JalnoRa
    {
        PartTooling tooling;
        
        double x;
        
        double y;

        double z;

        ExportOptions options;

        private Tuple<PartTooling, double> _toolingTuple;

        public JalnoRa() { }
        /// <summary>
        /// A null tuple throws at the next lines, and a null Item1 throws at the switch.
        /// </summary>
        public JalnoRa(Tuple<PartTooling, double> toolingTuple, ExportOptions options)
        {
            _toolingTuple = toolingTuple;
            tooling = toolingTuple.Item1;
            this.options = options;
            this.x = toolingTuple.Item2;
            PartTooling partTooling;
            switch (tooling.ToolingType)
            {
                case ToolingType.BREAK: partTooling = (PartBreak)tooling;
                    break;
                case ToolingType.HOLE:
                    {
                        var partHole = (PartHole)tooling;
                        // This call runs before GetPoints, so the coordinates read afterwards come
                        // after it.
                        partHole.UpdateWithAllTransformations();
                        var partPoints = new List<Geometry3D.Point3D>();
                        partPoints.AddRange(partHole.GetPoints());
                        // Only the first point is used; an empty point list throws
                        // ArgumentOutOfRangeException here.
                        this.y = ((Geometry2D.Point2D)partPoints[0]).Y;
                        this.z = partPoints[0].Z;
                        break;
                    }
                case ToolingType.MARKING:
                    {
                        var partMarking = (PartMarking)tooling;
                        this.y = ((Geometry2D.Point2D)partMarking.Point).Y;
                        this.z = partMarking.Point.Z;
                        break;
                    }
                case ToolingType.LEADCUT: partTooling = (PartLeadcut)tooling;
                    break;
                case ToolingType.MACRO: partTooling = (PartMacro)tooling;
                    break;
                case ToolingType.SCRIBING: partTooling = (PartScribing)tooling;
                    break;
            }
        }

        /// <summary>
        /// These setters are independent: assigning ToolingTuple does not update Tooling or X.
        /// </summary>
        public Tuple<PartTooling, double> ToolingTuple { get { return _toolingTuple; } set { _toolingTuple = value; } }

        public PartTooling Tooling { get { return tooling; } set { tooling = value; } }

        public double X { get { return x; } set { x = value; } }
        public double Y { get { return y; } set { y = value; } }
        public double Z { get { return z; } set { z = value; } }


    }
}
