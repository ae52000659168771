/*
 * Wraps a Tekla poly beam and extends TPart with its contour, its beam type and a way to append
 * contour points. Every member casts obj to the Tekla PolyBeam. Insert, Modify, Delete and Select
 * override inherited members and return Tekla's result. The beam type is read-only here, so it is
 * chosen only through the constructor that takes a BeamType.
 */
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TPolyBeam : TPart, QuavoRio.Api.Model.IPolyBeam
    {
        #region Properties

        public virtual QuavoRio.Api.Model.IContour Contour
        {
            get
            {
                if (this.obj == null)
                    return null;

                // Each read wraps the Tekla contour in a new TContour. The setter stores value.Obj
                // as a Tekla Contour.
                return new TContour((object) ((global::Tekla.Structures.Model.PolyBeam) this.obj).Contour);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.PolyBeam) this.obj).Contour = (global::Tekla.Structures.Model.Contour) value.Obj;
            }
        }

        /// <summary>
        /// With nothing wrapped, the getter reports BEAM. Otherwise the Tekla type is matched by
        /// underlying number to an API member name and parsed. There is no setter in this wrapper.
        /// </summary>
        public virtual QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum Type
        {
            get
            {
                if (this.obj == null)
                    return QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum.BEAM;

                return (QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum) Enum.Parse(
                    typeof(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum),
                    Enum.GetName(typeof(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum),
                        ((global::Tekla.Structures.Model.PolyBeam) this.obj).Type));
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Calls the Tekla constructor without a type argument.
        /// </summary>
        public TPolyBeam()
        {
            this.obj = new global::Tekla.Structures.Model.PolyBeam();
        }

        public TPolyBeam(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum BeamType)
        {
            // BeamType is converted into the Tekla PolyBeamTypeEnum by number-matched name lookup
            // before construction.
            this.obj = new global::Tekla.Structures.Model.PolyBeam((global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum) Enum.Parse(
                typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum),
                Enum.GetName(typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), BeamType)));
        }

        public TPolyBeam(object obj) : base(obj)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Unwraps the contour point and appends it through Tekla, returning Tekla's bool. A null
        /// ContourPoint throws.
        /// </summary>
        public virtual bool AddContourPoint(QuavoRio.Api.Model.IContourPoint ContourPoint)
        {
            return ((global::Tekla.Structures.Model.PolyBeam) this.obj)
                .AddContourPoint((global::Tekla.Structures.Model.ContourPoint) ContourPoint.Obj);
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.PolyBeam) this.obj).Delete();
        }

        /// <summary>
        /// Insert, Modify, Delete and Select cast obj to a PolyBeam and return Tekla's success
        /// flag, so they need a wrapped beam.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.PolyBeam) this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.PolyBeam) this.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.PolyBeam) this.obj).Select();
        }

        #endregion
    }
}
