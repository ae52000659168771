/*
 * Adapts a library ComponentInput collection to the Api TComponentInput type. Input objects,
 * polygons and positions are unwrapped from their Api wrappers and added to the underlying
 * collection, while enumeration, copying and the ICollection properties pass straight through to
 * it. There is no parameterless constructor, so an instance is built only around an object handed
 * to the constructor.
 */
using System;
using System.Collections;

namespace QuavoRio.V2021.Model
{
	[Serializable]
	public class TComponentInput : Api.Model.TComponentInput
	{
		public TComponentInput(object obj) : base(obj) { }
		public override void CopyTo(Array array, int index)
		{
			((global::Tekla.Structures.Model.ComponentInput)obj).CopyTo(array, index);
		}
		public override bool AddInputObject(Api.Model.IModelObject M)
		{
			return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
		}
		/// <summary>
		/// Each element of Objects must be a TModelObject or a subclass of it, since the foreach
		/// cast throws InvalidCastException for anything else. The unwrapped objects go into a new
		/// list, so the caller's list is left unchanged.
		/// </summary>
		public override bool AddInputObjects(ArrayList Objects)
		{
			ArrayList alist = new ArrayList();
			foreach (TModelObject O in Objects) alist.Add((global::Tekla.Structures.Model.ModelObject)O.Obj);
			return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObjects(alist);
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
			return ((global::Tekla.Structures.Model.ComponentInput)obj).AddTwoInputPositions((global::Tekla.Structures.Geometry3d.Point)Position1.Obj, (global::Tekla.Structures.Geometry3d.Point)Position2.Obj);
		}
		/// <summary>
		/// Returns the underlying enumerator directly, so nothing wraps the items it yields.
		/// </summary>
		public override IEnumerator GetEnumerator()
		{
			return ((global::Tekla.Structures.Model.ComponentInput)obj).GetEnumerator();
		}
		/// <summary>
		/// Gets the total number of input objects in this ComponentInput.
		/// </summary>
		public override int Count
		{
			// Count, IsSynchronized and SyncRoot fall back to 0, false and null when no collection
			// is wrapped.
			get
			{
				return ((obj == null) ? 0 : ((global::Tekla.Structures.Model.ComponentInput)obj).Count);
			}
		}
		/// <summary>
		/// Indicates whether access to the ICollection is synchronized (thread safe).
		/// </summary>
		public override bool IsSynchronized
		{
			get
			{
				return ((obj == null) ? false : ((global::Tekla.Structures.Model.ComponentInput)obj).IsSynchronized);
			}
		}
		/// <summary>
		/// Gets an object that can be used to synchronize access to the ICollection.
		/// </summary>
		public override object SyncRoot
		{
			get
			{
				return ((obj == null) ? null : ((global::Tekla.Structures.Model.ComponentInput)obj).SyncRoot);
			}
		}
	}
}
