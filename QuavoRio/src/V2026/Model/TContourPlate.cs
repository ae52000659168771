/*
 * Wraps a Tekla Structures ContourPlate behind the QuavoRio IContourPlate interface, on top of the
 * TPart wrapper. Every member casts the wrapped Obj to Tek.ContourPlate and forwards to it.
 * Property reads return a neutral value when nothing is wrapped, and property writes are then
 * dropped. AddContourPoint and the model operations have no such guard and need a wrapped plate.
 * Contour points go in through AddContourPoint, and Insert then writes the plate to the model.
 */
using System;
using Tek = Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable]
    public class TContourPlate : TPart, QuavoRio.Api.Model.IContourPlate
    {
        public virtual QuavoRio.Api.Model.IContour Contour
        {
            get
            {
                // A new TContour is built around the plate's contour on every read, so two reads
                // give two distinct wrapper instances; the result is null when nothing is wrapped.
                return this.Obj == null ? null : (QuavoRio.Api.Model.IContour)new TContour(((Tek.ContourPlate)Obj).Contour);
            }
            set
            {
                // value.Obj is read whenever a plate is wrapped, so a null value throws here, and
                // a value that does not wrap a Tekla Contour fails the cast.
                if (this.Obj != null)
                    ((Tek.ContourPlate)this.Obj).Contour = (Tek.Contour)value.Obj;
            }
        }

        public virtual Api.Model.TContourPlate.ContourPlateTypeEnum Type
        {
            get
            {
                // Reports UNKNOWN when no plate is wrapped.
                return this.Obj == null ? Api.Model.TContourPlate.ContourPlateTypeEnum.UNKNOWN : (Api.Model.TContourPlate.ContourPlateTypeEnum)Enum.Parse(typeof(Api.Model.TContourPlate.ContourPlateTypeEnum), Enum.GetName(typeof(Api.Model.TContourPlate.ContourPlateTypeEnum), ((Tek.ContourPlate)this.Obj).Type));
            }
        }

        public TContourPlate()
        {
            // A fresh Tekla plate that lives only in memory until Insert succeeds.
            this.obj = new Tek.ContourPlate();
        }

        public TContourPlate(object obj)
            : base(obj)
        {
        }

        public virtual bool AddContourPoint(QuavoRio.Api.Model.IContourPoint ContourPoint)
        {
            // Both the plate and the argument are dereferenced with no null check; the argument
            // must wrap a Tekla ContourPoint.
            return ((Tek.ContourPlate)this.Obj).AddContourPoint((Tek.ContourPoint)ContourPoint.Obj);
        }

        public override bool Delete()
        {
            return ((Tek.ContourPlate)this.Obj).Delete();
        }

        public override bool Insert()
        {
            return ((Tek.ContourPlate)this.Obj).Insert();
        }

        public override bool Modify()
        {
            return ((Tek.ContourPlate)this.Obj).Modify();
        }

        public override bool Select()
        {
            return ((Tek.ContourPlate)this.Obj).Select();
        }
    }
}
