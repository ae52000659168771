/*
 * Wraps a Tekla ContourPlate as a TPart that implements IContourPlate. Each read of Contour builds
 * a new TContour, and each write unwraps value.Obj. Type converts the Tekla plate type to the API
 * enum and reports UNKNOWN when nothing is wrapped. AddContourPoint, Insert, Modify, Select and
 * Delete forward to the wrapped plate and return its boolean result.
 */
using System;
using System.Linq;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TContourPlate : TPart, Api.Model.IContourPlate
    {

        public virtual Api.Model.IContour Contour { get => obj != null ? new TContour(((global::Tekla.Structures.Model.ContourPlate)obj).Contour) : default; set { if (obj != null) ((global::Tekla.Structures.Model.ContourPlate)obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj; } }
        /// <summary>
        /// The value is converted by taking a member name from Enum.GetName on the API enum type
        /// and parsing it with Enum.Parse. A null name from GetName makes Enum.Parse throw.
        /// </summary>
        public virtual Api.Model.TContourPlate.ContourPlateTypeEnum Type => obj != null ? (Api.Model.TContourPlate.ContourPlateTypeEnum)Enum.Parse(typeof(Api.Model.TContourPlate.ContourPlateTypeEnum), Enum.GetName(typeof(Api.Model.TContourPlate.ContourPlateTypeEnum), ((global::Tekla.Structures.Model.ContourPlate)obj).Type)) : Api.Model.TContourPlate.ContourPlateTypeEnum.UNKNOWN;
        public TContourPlate()
        {
            obj = new global::Tekla.Structures.Model.ContourPlate();
        }

        public TContourPlate(object obj) : base(obj) { }

        public virtual bool AddContourPoint(Api.Model.IContourPoint ContourPoint)
        {
            return ((global::Tekla.Structures.Model.ContourPlate)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)ContourPoint.Obj);
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.ContourPlate)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ContourPlate)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ContourPlate)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ContourPlate)obj).Select();
        }
    }
}
