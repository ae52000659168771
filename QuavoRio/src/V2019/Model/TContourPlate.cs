/*
 * Wraps a Tekla Structures ContourPlate held in obj and derives from this version's TPart. Contour
 * points and the contour go in by unwrapping the argument's Obj, and the contour comes out wrapped
 * in a new TContour. Insert, Modify, Select and Delete forward to the Tekla plate without a null
 * check, while the property getters fall back to null or UNKNOWN when obj is null.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using Tekla.Structures;
using Tekla.Structures.Model;

namespace  QuavoRio.V2019.Model
{
	[System.SerializableAttribute]
	public class TContourPlate : QuavoRio.V2019.Model.TPart, QuavoRio.Api.Model.IContourPlate
	{

		public TContourPlate()
        {
			this.obj= new global::Tekla.Structures.Model.ContourPlate();
        }
		public TContourPlate( object obj ):base(obj)
		{
		}

		public virtual bool AddContourPoint(IContourPoint ContourPoint)
        {
			return ((global::Tekla.Structures.Model.ContourPlate)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)ContourPoint.Obj);
        }
		public virtual QuavoRio.Api.Model.IContour Contour
		{
			 get 
			 {
				if (obj == null)
					return null;
  				// Each read builds a new TContour around the plate's Tekla Contour.
  				return new TContour((global::Tekla.Structures.Model.Contour)((global::Tekla.Structures.Model.ContourPlate)obj).Contour); 
			 } 
			set 
			{
				// When obj is set, value must be non-null and carry a Tekla Contour as its Obj.
				if (obj != null)
					((global::Tekla.Structures.Model.ContourPlate)obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj;	 
			}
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
		public virtual QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum Type
		{
			get 
			{
				// Read-only. The Tekla type is named within the Api enum and parsed back into it;
				// a value with no Api member makes Enum.Parse throw.
				if (obj == null)
					return QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum.UNKNOWN;
				return  (QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum)System.Enum.Parse(typeof(QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum), ((global::Tekla.Structures.Model.ContourPlate)obj).Type));
			} 
			
		}
	}
}
