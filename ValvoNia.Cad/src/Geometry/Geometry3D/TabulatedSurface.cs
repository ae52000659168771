/*
 * Represents a surface made by sliding a generating curve along a translation vector; the curve
 * and vector are two independently settable references that are never validated or copied on
 * assignment.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    /// <summary>
    /// Superficie tabulata generata dal traslamento di una curva lungo un vettore.
    /// </summary>
    [Serializable]
    public class TabulatedSurface : ICloneable, ISurface3D
    {
        #region Proprietà

        /// <summary>
        /// Curva generatrice della superficie.
        /// </summary>
        protected ICurve3D curve;

        [XmlIgnore]
        public ICurve3D Curve
        {
            get => curve;
            set => curve = value;
        }

        public object CurveObject
        {
            get => curve;
            // Assigning an object that is not an ICurve3D stores null rather than throwing.
            set => curve = value as ICurve3D;
        }

        /// <summary>
        /// Vettore per la traslazione.
        /// </summary>
        protected Vector3D vector;

        public Vector3D Vector
        {
            get => vector;
            set => vector = value;
        }

        #endregion

        #region implementazione ISurface3D

        [XmlIgnore]
        public SurfaceType SurfaceType => SurfaceType.Tabulated;

        /// <summary>
        /// No single normal is given for this surface, so this always returns null.
        /// </summary>
        [XmlIgnore]
        public Vector3D Normal => null;

        #endregion

        #region Costruttori

        public TabulatedSurface()
        {
        }

        /// <summary>
        /// Both arguments are stored by reference, so later changes to them by the caller also
        /// change this surface.
        /// </summary>
        public TabulatedSurface(ICurve3D curve, Vector3D vector)
        {
            this.curve = curve;
            this.vector = vector;
        }

        #endregion

        #region Metodi

        public virtual Object Clone()
        {
            // Deep copies both members; the curve and the vector must be non-null or this throws.
            TabulatedSurface ret = new TabulatedSurface
            {
                Curve = (ICurve3D)curve.Clone(),
                Vector = vector.Clone() as Vector3D
            };
            return ret;
        }

        #endregion
    }
}
