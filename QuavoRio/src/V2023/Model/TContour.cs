/*
 * Wraps a Tekla Contour, the ordered list of contour points that shapes polygon-based objects.
 */
using System;
using System.Collections;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TContour : QuavoRio.Api.Model.TContour {
		
		/// <summary>
		/// ContourPoints is the Tekla list itself, with no wrapping, so its entries are Tekla
		/// ContourPoint objects and edits to it change the contour.
		/// </summary>
		public override ArrayList ContourPoints{
			get{
                if(this.obj == null) return null;return ((Model.Contour)this.obj).ContourPoints;
			}
			set{
                if(this.obj != null) ((Model.Contour)this.obj).ContourPoints = (System.Collections.ArrayList)value;
			}
		}
		
		public TContour():base(){
            this.obj = new Model.Contour();
		}
		
		/// <summary>
		/// This constructor calls the parameterless base and then stores obj directly, so no new
		/// Tekla Contour is created.
		/// </summary>
		public TContour(object obj):base(){
            this.obj = obj;
		}
		
		public override void AddContourPoint(IContourPoint Point){
            ((Model.Contour)this.obj).AddContourPoint((Model.ContourPoint)Point.Obj);
		}
		
	}
}
