/*
 * Adapts a Tekla ComponentInput, a collection of component inputs, to the API TComponentInput. The
 * collection members pass straight through to the Tekla collection. The Add methods unwrap API
 * points, polygons and model objects through Obj before handing them on, while items read back
 * through the collection are the Tekla objects themselves, not wrappers.
 */
using System;
using QuavoRio.V2024.Geometry3d;
using System.Collections;

namespace QuavoRio.V2024.Model
{
	[Serializable]
	public class TComponentInput : QuavoRio.Api.Model.TComponentInput
	{
		public override int Count
		{
			get
			{
				// The three collection properties answer 0, false and null for an empty wrapper;
				// CopyTo and GetEnumerator have no such guard.
				if(obj == null) return 0;
				return ((global::Tekla.Structures.Model.ComponentInput)obj).Count;
			}
		}

		public override bool IsSynchronized
		{
			get
			{
				if(obj == null) return false;
				return ((global::Tekla.Structures.Model.ComponentInput)obj).IsSynchronized;
			}
		}

		public override object SyncRoot
		{
			get
			{
				if(obj == null) return null;
				return ((global::Tekla.Structures.Model.ComponentInput)obj).SyncRoot;
			}
		}


		public TComponentInput(object obj) : base(obj) { }

		
		

		public override void CopyTo(Array array, int index)
		{
			((global::Tekla.Structures.Model.ComponentInput)obj).CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			// This is Tekla's own enumerator, so a loop sees Tekla objects rather than API
			// wrappers.
			return ((global::Tekla.Structures.Model.ComponentInput)obj).GetEnumerator();
		}

		

		public override bool AddInputObject(Api.Model.IModelObject M)
		{
			return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
		}

		public override bool AddInputObjects(ArrayList Objects)
		{
			ArrayList L = new ArrayList();
			// Each element is cast to TModelObject, so a list holding anything else throws
			// InvalidCastException before Tekla is called. The caller's list is left as given, and
			// a new list of the unwrapped objects in the same order is passed on: two wrappers in
			// give a two-item list of their Obj values.
			foreach (TModelObject M in Objects) L.Add((global::Tekla.Structures.Model.ModelObject)M.Obj);
			return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObjects(L);
		}

		public override bool AddInputPolygon(Api.Model.IPolygon P)
		{
			return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputPolygon((global::Tekla.Structures.Model.Polygon)P.Obj);
		}

		public override bool AddOneInputPosition(Api.Geometry3d.IPoint P)
		{
			return ((global::Tekla.Structures.Model.ComponentInput)obj).AddOneInputPosition((global::Tekla.Structures.Geometry3d.Point)P.Obj);
		}

		public override bool AddTwoInputPositions(Api.Geometry3d.IPoint Position1, Api.Geometry3d.IPoint Position2)
		{
			// Both positions are unwrapped in argument order, and each must wrap a Tekla Point.
			return ((global::Tekla.Structures.Model.ComponentInput)obj).AddTwoInputPositions((global::Tekla.Structures.Geometry3d.Point)Position1.Obj, (global::Tekla.Structures.Geometry3d.Point)Position2.Obj);
		}
	}
}
