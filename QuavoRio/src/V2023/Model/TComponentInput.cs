/*
 * Wraps a Tekla ComponentInput, the collection of objects, points and polygons a component is
 * built from. Collection members forward straight to Tekla, while the add methods unwrap wrapper
 * arguments into Tekla objects first. GetEnumerator and CopyTo therefore yield Tekla objects, not
 * wrappers.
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
	public class TComponentInput : QuavoRio.Api.Model.TComponentInput {
		
		/// <summary>
		/// Count, IsSynchronized and SyncRoot fall back to 0, false and null when no input is held.
		/// </summary>
		public override int Count{
			get{
                if(this.obj == null) return 0;return ((Model.ComponentInput)this.obj).Count;
			}
		}
		
		public override bool IsSynchronized{
			get{
                if(this.obj == null) return false;return ((Model.ComponentInput)this.obj).IsSynchronized;
			}
		}
		
		public override System.Object SyncRoot{
			get{
                if(this.obj == null) return null;return ((Model.ComponentInput)this.obj).SyncRoot;
			}
		}
		
		public TComponentInput(object obj) : base(obj){
		}
		
		public override void CopyTo(Array array, int index){
            ((Model.ComponentInput)this.obj).CopyTo(array, index);
		}
		public override IEnumerator GetEnumerator(){
            return ((Model.ComponentInput)this.obj).GetEnumerator();
		}
		public override bool AddInputObject(IModelObject M){
            return ((Model.ComponentInput)this.obj).AddInputObject((Model.ModelObject)M.Obj);
		}
		/// <summary>
		/// Objects is converted into a new list of Tekla objects, so the caller's list is left
		/// unchanged.
		/// </summary>
		public override bool AddInputObjects(ArrayList Objects){
			var bradavan = new ArrayList();
			// Every element must be a TModelObject (or subclass); any other element throws an
			// invalid cast during the loop, before anything is passed to Tekla.
			foreach(TModelObject m in Objects){
				bradavan.Add((Model.ModelObject)m.Obj);
			}
            return ((Model.ComponentInput)this.obj).AddInputObjects(bradavan);
		}
		public override bool AddInputPolygon(IPolygon P){
            return ((Model.ComponentInput)this.obj).AddInputPolygon((Model.Polygon)P.Obj);
		}
		/// <summary>
		/// The point wrapper is unwrapped to a Tekla Geometry3d.Point; P must be non-null.
		/// </summary>
		public override bool AddOneInputPosition(QuavoRio.Api.Geometry3d.IPoint P){
            return ((Model.ComponentInput)this.obj).AddOneInputPosition((Geometry3d.Point)P.Obj);
		}
		public override bool AddTwoInputPositions(QuavoRio.Api.Geometry3d.IPoint Position1, QuavoRio.Api.Geometry3d.IPoint Position2){
            return ((Model.ComponentInput)this.obj).AddTwoInputPositions((Geometry3d.Point)Position1.Obj, (Geometry3d.Point)Position2.Obj);
		}
		
	}
}
