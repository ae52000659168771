/*
 * Wraps a Tekla Structures contour plate behind Api.Model.IContourPlate, holding the Tekla object
 * in the inherited obj field and casting it to ContourPlate in every member. Property getters fall
 * back to null or UNKNOWN when obj is null, and setters then do nothing. AddContourPoint and the
 * four model calls cast without that check. Points added through AddContourPoint are passed
 * straight to the Tekla plate, and its own Insert, Modify, Delete and Select results are returned
 * unchanged.
 */
using System;
using System.Linq;

namespace QuavoRio.V2025.Model
{
    [Serializable]
    public class TContourPlate : TPart, Api.Model.IContourPlate
    {
        public virtual Api.Model.IContour Contour
        {   
            get
            {
                // Each read builds a new TContour around the plate's current contour, so two reads
                // return distinct wrapper objects.
                if (obj == null) return null; else return new TContour(((global::Tekla.Structures.Model.ContourPlate)obj).Contour);
            }
            set
            {
                // value must not be null, since its Obj is read without a check and cast to a
                // Tekla Contour.
                if (obj != null) ((global::Tekla.Structures.Model.ContourPlate)obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj;
            }
        }

        public virtual Api.Model.TContourPlate.ContourPlateTypeEnum Type
        {   
            get
            {
                // The Tekla type's value is turned into a name of the wrapper enum and parsed
                // back. If that enum has no name for the value, GetName yields null and Enum.Parse
                // throws ArgumentNullException.
                if (obj == null) return Api.Model.TContourPlate.ContourPlateTypeEnum.UNKNOWN; else return (Api.Model.TContourPlate.ContourPlateTypeEnum)Enum.Parse(typeof(Api.Model.TContourPlate.ContourPlateTypeEnum), Enum.GetName(typeof(Api.Model.TContourPlate.ContourPlateTypeEnum), ((global::Tekla.Structures.Model.ContourPlate)obj).Type));
            }
        }

        public TContourPlate() : base()
        {
            obj = new global::Tekla.Structures.Model.ContourPlate();
        }
        
        /// <summary>
        /// Wraps an existing object. The casts in every member need it to be a Tekla ContourPlate,
        /// or they throw InvalidCastException.
        /// </summary>
        public TContourPlate(object obj) : base(obj) {}

        
        public virtual bool AddContourPoint( Api.Model.IContourPoint ContourPoint)
        {
            // No null check here: a null obj or ContourPoint raises NullReferenceException, unlike
            // the property accessors.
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
