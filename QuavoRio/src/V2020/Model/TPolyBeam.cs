/*
 * Extends TPart for a Tekla PolyBeam, a part shaped by a contour of points. Contour wraps the
 * Tekla contour in TContour and, like the properties of TPart, tolerates a null obj. Type is
 * read-only and mapped from the Tekla enum by member name, and it reads as BEAM when obj is null;
 * only the constructor chooses the beam type. Delete, Insert, Modify and Select override the
 * inherited versions, forward straight to the Tekla PolyBeam and return its success flag.
 */
using QuavoRio.Api;
using QuavoRio.Api.Model;
using System;
using TS = Tekla.Structures;
using TSM = Tekla.Structures.Model;

namespace QuavoRio.V2020.Model
{
    [System.Serializable]
    public class TPolyBeam : TPart, IPolyBeam
    {
        public virtual IContour Contour
        {
            get
            {
                if (obj is null) { return null; }
                return new TContour((obj as TSM.PolyBeam).Contour);
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.PolyBeam).Contour = (TSM.Contour)value.Obj;
                }
            }
        }
        public virtual Api.Model.TPolyBeam.PolyBeamTypeEnum Type
        {
            get
            {
                if (obj is null) { return Api.Model.TPolyBeam.PolyBeamTypeEnum.BEAM; }
                return (Api.Model.TPolyBeam.PolyBeamTypeEnum)Enum.Parse(typeof(Api.Model.TPolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof(Api.Model.TPolyBeam.PolyBeamTypeEnum), (obj as TSM.PolyBeam).Type));
            }
        }
        public TPolyBeam()
        {
            obj = new TSM.PolyBeam();
        }
        public TPolyBeam(Api.Model.TPolyBeam.PolyBeamTypeEnum BeamType)
        {
            obj = new TSM.PolyBeam((TSM.PolyBeam.PolyBeamTypeEnum)Enum.Parse(typeof(TSM.PolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof(TSM.PolyBeam.PolyBeamTypeEnum), BeamType)));
        }
        public TPolyBeam(object obj) : base(obj)
        {

        }
        /// <summary>
        /// ContourPoint must be non-null and wrap a TSM.ContourPoint, and the result is Tekla's own
        /// return value.
        /// </summary>
        public virtual bool AddContourPoint(IContourPoint ContourPoint)
        {
            return (obj as TSM.PolyBeam).AddContourPoint((TSM.ContourPoint)ContourPoint.Obj);
        }
        /// <summary>
        /// These use a direct cast, so a wrapper around any object that is not a PolyBeam throws
        /// InvalidCastException, and a null obj throws NullReferenceException.
        /// </summary>
        public override bool Delete()
        {
            return ((TSM.PolyBeam)obj).Delete();
        }
        public override bool Insert()
        {
            return ((TSM.PolyBeam)obj).Insert();
        }
        public override bool Modify()
        {
            return ((TSM.PolyBeam)obj).Modify();
        }
        public override bool Select()
        {
            return ((TSM.PolyBeam)obj).Select();
        }
    }
}
