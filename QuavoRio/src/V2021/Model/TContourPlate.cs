/*
 * Wraps a library ContourPlate on top of TPart and forwards the model operations and contour point
 * additions to it. Contour is exposed through a new TContour wrapper built around the plate's
 * contour, and Type can only be read.
 */
using System;

namespace QuavoRio.V2021.Model
{
	[Serializable]
	public class TContourPlate : TPart, Api.Model.IContourPlate
	{
		public TContourPlate() { obj = new global::Tekla.Structures.Model.ContourPlate(); }
		public TContourPlate(object obj) : base(obj) { }
		/// <summary>
		/// The point must wrap a library ContourPoint, which TContourPoint does, because its Obj is
		/// cast directly.
		/// </summary>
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
		/// <summary>
		/// contour of the plate
		/// </summary>
		public virtual Api.Model.IContour Contour
		{
			get
			{
				// A null plate gives a null contour. Otherwise each read builds a new TContour
				// around whatever the plate returns.
				return ((obj == null) ? null : new TContour(((global::Tekla.Structures.Model.ContourPlate)obj).Contour));
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.ContourPlate)obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj;
			}
		}
		/// <summary>
		/// type of contour plate
		/// </summary>
		public virtual Api.Model.TContourPlate.ContourPlateTypeEnum Type
		{
			get
			{
				// Read-only. It gives UNKNOWN when no plate is wrapped, and otherwise converts the
				// library value by its number, as the other enum properties do.
				return ((obj == null) ? Api.Model.TContourPlate.ContourPlateTypeEnum.UNKNOWN : (Api.Model.TContourPlate.ContourPlateTypeEnum)Enum.Parse(typeof(Api.Model.TContourPlate.ContourPlateTypeEnum), Enum.GetName(typeof(Api.Model.TContourPlate.ContourPlateTypeEnum), ((global::Tekla.Structures.Model.ContourPlate)obj).Type)));
			}
		}
	}
}
