/*
 * Wraps a Tekla ContourPlate as an IContourPlate part, exposing its contour and its plate type and
 * forwarding the model operations and point additions. The shape can be built point by point
 * through AddContourPoint or by assigning a whole IContour whose Obj is a Tekla Contour.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model 
{
    [Serializable]
	public class TContourPlate : TPart, IContourPlate
	{
		#region Implements IContourPlate

		public virtual IContour Contour
		{
			
			set
			{
				if(obj!=null)
					((global::Tekla.Structures.Model.ContourPlate)obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj;
			}

			get
			{
				IContour C;
				// Each read creates a new TContour around whatever contour Tekla returns.
				if(obj==null)
					C = null;
				else
					C = new TContour(((global::Tekla.Structures.Model.ContourPlate)obj).Contour);

				return C;
			}
		}

		public virtual QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum Type
		{
			get
			{
				
				// An empty wrapper reads as UNKNOWN; otherwise the Tekla type is mapped by
				// underlying number, and a number with no API member makes Enum.Parse throw.
				if(obj==null)
					return QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum.UNKNOWN;
				
				return ((QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum), ((global::Tekla.Structures.Model.ContourPlate)obj).Type)));
					

				
			}
		}


		#endregion

		public TContourPlate()
		{
			obj = new global::Tekla.Structures.Model.ContourPlate();
		}

		public TContourPlate(object obj) : base(obj) { }



		#region Implements IModelObject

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
		#endregion

		public virtual bool AddContourPoint(IContourPoint ContourPoint)
		{
			// The argument must wrap a Tekla ContourPoint, such as a TContourPoint, or the cast
			// fails.
			return ((global::Tekla.Structures.Model.ContourPlate)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)ContourPoint.Obj);
		}		
	}
}
