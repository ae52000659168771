/*
 * Wraps a Tekla ContourPlate, a part whose shape comes from a contour of points. Points can be
 * added one at a time or set through a whole Contour, after which Insert or Modify saves the
 * plate. Contour and Type are converted between wrapper and Tekla forms on each access, and the
 * lifecycle calls forward to Tekla.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TContourPlate : TPart,IContourPlate {
		
		public virtual IContour Contour{
			get{
                // Each read wraps the Tekla contour in a new TContour, which shares that contour,
                // so point changes made through the wrapper act on it.
                if(this.obj == null) return null;return new QuavoRio.V2023.Model.TContour(((Model.ContourPlate)this.obj).Contour);
			}
			set{
                if(this.obj != null) ((Model.ContourPlate)this.obj).Contour = (Model.Contour)value.Obj;
			}
		}
		
		public virtual QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum Type{
			get{
                // Type is read-only here and is matched to the Tekla enum by member name; with no
                // plate it reports UNKNOWN.
                if(this.obj == null) return QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum.UNKNOWN;return (QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum), ((Model.ContourPlate)this.obj).Type));
			}
		}
		
		public TContourPlate():base(){
            this.obj = new Model.ContourPlate();
		}

		public TContourPlate(object obj) : base(obj){
		}
		
		public virtual bool AddContourPoint(IContourPoint ContourPoint){
            // The point wrapper is unwrapped to a Tekla ContourPoint; the Tekla call decides the
            // returned flag.
            return ((Model.ContourPlate)this.obj).AddContourPoint((Model.ContourPoint)ContourPoint.Obj);
		}
		public override bool Delete(){
            return ((Model.ContourPlate)this.obj).Delete();
		}
		public override bool Insert(){
            return ((Model.ContourPlate)this.obj).Insert();
		}
		public override bool Modify(){
            return ((Model.ContourPlate)this.obj).Modify();
		}
		public override bool Select(){
            return ((Model.ContourPlate)this.obj).Select();
		}
		
	}
}
