using System;
using QuavoRio.Api.Model;
using static QuavoRio.Api.Model.TPolyBeam;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Clase para gestión de multiviga.
    /// </summary>
    [Serializable]
    public class TPolyBeam : TPart, IPolyBeam
    {
        #region Properties
        ///<summary>
        /// Obtiene o asigna el contorno de la polyviga.
        /// </summary>
        public virtual IContour Contour
        {
            get
            {
                // Returns null when nothing is wrapped.
                if (obj == null)
                    return null;
                // Each read wraps the contour the native beam returns. Changes reach the beam
                // through the setter and Modify.
                return new TContour(((global::Tekla.Structures.Model.PolyBeam)obj).Contour);
            }
            set
            {
                // value must wrap a native Contour. A null value throws.
                if (obj != null)
                {
                    ((global::Tekla.Structures.Model.PolyBeam)obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj;
                }
            }
        }
        ///<summary>
        /// Obtiene el tipo de multiviga. 
        /// </summary>
        public virtual PolyBeamTypeEnum Type
        {
            get
            {
                // BEAM is reported when nothing is wrapped. Otherwise the native type is mapped by
                // member name.
                if (obj == null)
                    return PolyBeamTypeEnum.BEAM;
                return (PolyBeamTypeEnum)Enum.Parse(typeof(PolyBeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), ((global::Tekla.Structures.Model.PolyBeam)obj).Type));
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public TPolyBeam()
            : base()
        {
            // Creates a native PolyBeam with the native default type.
            obj = new global::Tekla.Structures.Model.PolyBeam();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="BeamType">Tipo de pliviga.</param>
        public TPolyBeam(PolyBeamTypeEnum BeamType)
            : base()
        {
            // BeamType is mapped to the native enum by member name. It throws if the neutral value
            // has no native member of the same name.
            obj = new global::Tekla.Structures.Model.PolyBeam((global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof(PolyBeamTypeEnum), BeamType)));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TPolyBeam(object obj)
            : base(obj)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Agrega un punto de contorno al vértice.
        /// </summary>
        /// <param name="ContourPoint">Punto de contorno.</param>
        /// <returns>True, si es correcto, false en caso contrario.</returns>
        public virtual bool AddContourPoint(IContourPoint ContourPoint)
        {
            // ContourPoint must wrap a native ContourPoint. Points are appended in call order, and
            // that order defines the beam path.
            return (((global::Tekla.Structures.Model.PolyBeam)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)ContourPoint.Obj));
        }

        /// <summary>
        /// Borra el objeto.
        /// </summary>
        /// <returns>True, si es correcto, false en caso contrario.</returns>
        public override bool Delete()
        {
            // Delete, Insert, Modify and Select all require a wrapped beam and return the native
            // success flag.
            return (((global::Tekla.Structures.Model.PolyBeam)obj).Delete());
        }

        /// <summary>
        /// Inserta el objeto.
        /// </summary>
        /// <returns>True, si es correcto, false en caso contrario.</returns>
        public override bool Insert()
        {
            // Points and properties set on this wrapper reach the model only here or in Modify.
            return (((global::Tekla.Structures.Model.PolyBeam)obj).Insert());
        }

        /// <summary>
        /// Modifica el objeto.
        /// </summary>
        /// <returns>True, si es correcto, false en caso contrario.</returns>
        public override bool Modify()
        {
            return (((global::Tekla.Structures.Model.PolyBeam)obj).Modify());
        }

        /// <summary>
        /// Selecciona el objeto.
        /// </summary>
        /// <returns>True, si es correcto, false en caso contrario.</returns>
        public override bool Select()
        {
            return (((global::Tekla.Structures.Model.PolyBeam)obj).Select());
        }
        #endregion
    }
}
