// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public abstract partial class Surface
    {
        /// <summary>The NURBS form of the untrimmed surface, where the surface holds one.</summary>
        public int DegreeU { get; protected set; }

        public int DegreeV { get; protected set; }

        public double[] KnotVectorU { get; protected set; }

        public double[] KnotVectorV { get; protected set; }

        /// <summary>Control points [u, v]: X, Y, Z the coordinates and W the weight.</summary>
        public Point4D[,] ControlPoints { get; protected set; }

        /// <summary>The trimming loops of the face the surface was taken from, the outer one first.</summary>
        internal ICurve[] TrimLoops { get; set; } = new ICurve[0];

        public virtual Interval DomainU => KnotVectorU == null ? null : new Interval(KnotVectorU[DegreeU], KnotVectorU[KnotVectorU.Length - 1 - DegreeU]);

        /// <summary>The surface in its general form; in the stand-in every surface carries its own geometry, so a copy.</summary>
        public virtual Surface GetGeneric()
        {
            return (Surface)Clone();
        }

        /// <summary>The trimming loops as 3D curves, the outer one first.</summary>
        public virtual ICurve[] ExtractLoops3D()
        {
            return TrimLoops.Select(c => (ICurve)c.Clone()).ToArray();
        }

        /// <summary>The edges of the trimming loops, one curve each (the Brep edge index kept).</summary>
        public virtual ICurve[] ExtractEdges()
        {
            return ExtractLoops3D().SelectMany(l => l.GetIndividualCurves()).ToArray();
        }

        /// <summary>The surface as triangles, not optimized.</summary>
        public Mesh ConvertToMesh(double chordalError, double angularTolerance, Mesh.natureType nature)
        {
            return ConvertToMesh(chordalError, angularTolerance, nature, false);
        }

        /// <summary>The (u, v) parameters of the surface point nearest the given point; false when farther than the tolerance.</summary>
        public virtual bool PointInversion(Point3D point, double tolerance, out Point2D uv)
        {
            throw new NotSupportedException("The stand-in inverts points on planar and cylindrical surfaces only.");
        }

        /// <summary>The unit normal at the (u, v) parameters.</summary>
        public virtual Vector3D Normal(Point2D uv)
        {
            throw new NotSupportedException("The stand-in gives normals of planar and cylindrical surfaces only.");
        }
    }
}
