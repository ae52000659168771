/*
 * Wraps a Tekla PolyBeam on top of TPart, adding its contour, its beam type and contour point
 * insertion. Its constructors create or take the Tekla object, filling the obj that TPart's
 * parameterless constructor leaves unset. Delete, Insert, Modify and Select cast obj to PolyBeam
 * and then to ModelObject before calling, so a held object that is not a PolyBeam fails with
 * InvalidCastException.
 */
using System;

#region Extended

using QuavoRio.Api.Model;

#endregion

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TPolyBeam : QuavoRio.V2023.Model.TPart, QuavoRio.Api.Model.IPolyBeam, QuavoRio.Api.Model.IPart, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla, QuavoRio.Api.Model.IIAssemblable
    {
        #region Constructors

        public TPolyBeam()
        {
            this.obj = new global::Tekla.Structures.Model.PolyBeam();
        }

        public TPolyBeam(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum BeamType)
        {
            // The wrapper beam type is mapped by name onto the Tekla enum; a value with no name
            // there makes Enum.Parse throw before any beam is created.
            this.obj = new global::Tekla.Structures.Model.PolyBeam((global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), BeamType)));
        }

        public TPolyBeam(Object obj) : base(obj)
        {
        }

        #endregion

        #region IPolyBeam Members

        public virtual QuavoRio.Api.Model.IContour Contour
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    // Each read wraps the contour in a new TContour; assigning hands value.Obj to
                    // the beam.
                    return new QuavoRio.V2023.Model.TContour(((global::Tekla.Structures.Model.PolyBeam)this.obj).Contour);
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.PolyBeam)this.obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj;
                }
            }
        }

        /// <summary>
        /// This wrapper offers no setter; the type is chosen when the beam is constructed.
        /// </summary>
        public virtual QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum Type
        {
            get
            {
                if (this.obj == null)
                {
                    // BEAM is only a fallback for a missing object, not a reading from a beam.
                    return QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum.BEAM;
                }
                else
                {
                    return (QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum), ((global::Tekla.Structures.Model.PolyBeam)this.obj).Type));
                }
            }
        }

        /// <summary>
        /// A null ContourPoint throws before the Tekla call; otherwise the Tekla result is
        /// returned.
        /// </summary>
        public virtual bool AddContourPoint(QuavoRio.Api.Model.IContourPoint ContourPoint)
        {
            return ((global::Tekla.Structures.Model.PolyBeam)this.obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)ContourPoint.Obj);
        }

        #endregion

        #region IModelObject Members

        public override bool Delete()
        {
            // Returns the Tekla result; with a null obj this throws instead of returning false, as
            // do Insert, Modify and Select.
            return ((global::Tekla.Structures.Model.ModelObject)((global::Tekla.Structures.Model.PolyBeam)this.obj)).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ModelObject)((global::Tekla.Structures.Model.PolyBeam)this.obj)).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ModelObject)((global::Tekla.Structures.Model.PolyBeam)this.obj)).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ModelObject)((global::Tekla.Structures.Model.PolyBeam)this.obj)).Select();
        }

        #endregion
    }
}
