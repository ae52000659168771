/*
 * Holds the defining data of a NURBS surface: degrees and knot lists in the U and V directions
 * plus a two-dimensional grid of Point4D control points. Nothing here evaluates or validates that
 * data. Copies made by the copy constructor or Clone share the same knot lists and control-point
 * array with their source rather than duplicating them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    public class NurbsSurface : ICloneable, ISurface3D
    {
        private int uDegree;
        private int vDegree;
        /// <summary>
        /// Nothing checks the standard NURBS relation between knot count, degree and control points
        /// in each direction, knots = control points + degree + 1.
        /// </summary>
        private List<double> uKnotVectors;
        private List<double> vKnotVectors;
        private Point4D[,] controlPoints;

        public int UDegree
        {
            get
            {
                return this.uDegree;
            }
            set
            {
                this.uDegree = value;
            }
        }

        public int VDegree
        {
            get
            {
                return this.vDegree;
            }
            set
            {
                this.vDegree = value;
            }
        }

        public List<double> UKnotVectors
        {
            get
            {
                return this.uKnotVectors;
            }
            set
            {
                this.uKnotVectors = value;
            }
        }

        public List<double> VKnotVectors
        {
            get
            {
                return this.vKnotVectors;
            }
            set
            {
                this.vKnotVectors = value;
            }
        }

        /// <summary>
        /// XmlSerializer cannot handle multidimensional arrays, so the grid is not written to XML.
        /// </summary>
        [XmlIgnore]
        public Point4D[,] ControlPoints
        {
            get
            {
                return this.controlPoints;
            }
            set
            {
                this.controlPoints = value;
            }
        }

        [XmlIgnore]
        public SurfaceType SurfaceType
        {
            get
            {
                return SurfaceType.Nurbs;
            }
        }

        [XmlIgnore]
        public Vector3D Normal
        {
            get
            {
                // A free-form surface has no single normal, so null comes back, and callers
                // reading Normal through ISurface3D must handle it.
                return null;
            }
        }

        public NurbsSurface()
        {
            // Defaults to degree 1 with empty knot lists, and the control-point grid stays null
            // until assigned.
            uDegree = 1;
            vDegree = 1;
            this.uKnotVectors = new List<double>();
            this.vKnotVectors = new List<double>();
        }

        public NurbsSurface(int uDegree,
                            List<double> uKnotVector,
                            int vDegree,
                            List<double> vKnotVector,
                            Point4D[,] ctrlPoints)
        {
            this.uDegree = uDegree;
            this.vDegree = vDegree;
            // The caller's lists and array are stored by reference, so later edits by the caller
            // show up in this surface.
            this.uKnotVectors = uKnotVector;
            this.vKnotVectors = vKnotVector;
            this.controlPoints = ctrlPoints;
        }

        public NurbsSurface(NurbsSurface clone)
        {
            this.uDegree = clone.UDegree;
            this.vDegree = clone.VDegree;
            this.uKnotVectors = clone.UKnotVectors;
            this.vKnotVectors = clone.VKnotVectors;
            this.controlPoints = clone.ControlPoints;
        }

        public virtual object Clone()
        {
            NurbsSurface clone = new NurbsSurface()
            {
                UDegree = uDegree,
                VDegree = vDegree,
                UKnotVectors = this.uKnotVectors,
                VKnotVectors = this.vKnotVectors,
                ControlPoints = this.controlPoints
            };

            return clone;
        }
    }
}
