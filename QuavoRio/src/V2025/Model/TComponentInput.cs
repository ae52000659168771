/*
 * Wraps a Tekla ComponentInput and exposes it as a QuavoRio collection. Count, IsSynchronized and
 * SyncRoot return 0, false and null when obj is null, while CopyTo, GetEnumerator and the Add
 * methods cast obj directly. Every Add method unwraps its QuavoRio arguments through their Obj
 * before passing them to Tekla.
 */
using global::QuavoRio.Api.Model;
using global::Tekla.Structures.Model;
using global::Tekla.Structures.Model.UI;
using System;
using System.Collections;

#pragma warning disable CA1711
namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TComponentInput : QuavoRio.Api.Model.TComponentInput
	{
		[field: NonSerialized]
		public override int Count {
			get {
				if (obj == null) {
					return 0;
				} else {
					return ((global::Tekla.Structures.Model.ComponentInput)obj).Count;
				}
			}
		}

		[field: NonSerialized]
		public override bool IsSynchronized {
			get {
				if (obj == null) {
					return false;
				} else {
					return ((global::Tekla.Structures.Model.ComponentInput)obj).IsSynchronized;
				}
			}
		}

		[field: NonSerialized]
		public override object SyncRoot {
			get {
				if (obj == null) {
					return null;
				} else {
					return ((global::Tekla.Structures.Model.ComponentInput)obj).SyncRoot;
				}
			}
		}

		public TComponentInput(object obj) : base(obj) { }
		public override void CopyTo(Array array, int index) =>
			((global::Tekla.Structures.Model.ComponentInput)obj).CopyTo(array, index);
		/// <summary>
		/// The Tekla enumerator is returned as is, so its items are not wrapped into QuavoRio
		/// types.
		/// </summary>
		public override IEnumerator GetEnumerator() =>
			((global::Tekla.Structures.Model.ComponentInput)obj).GetEnumerator();
		public override bool AddInputObject(IModelObject M) =>
			((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
		/// <summary>
		/// Copies the list into a new ArrayList of Tekla model objects and adds them in one Tekla
		/// call. The foreach casts every element to TModelObject, so any other element type throws
		/// InvalidCastException before anything is added. An empty list passes an empty ArrayList.
		/// </summary>
		public override bool AddInputObjects(ArrayList Objects)
		{
			ArrayList array = new ArrayList();
			foreach (TModelObject @object in Objects)
			{
				array.Add(
					(global::Tekla.Structures.Model.ModelObject)@object.Obj);
			}
			return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObjects(array);
		}
		public override bool AddInputPolygon(IPolygon P) =>
			((global::Tekla.Structures.Model.ComponentInput)obj).AddInputPolygon((global::Tekla.Structures.Model.Polygon)P.Obj);
		public override bool AddOneInputPosition(Api.Geometry3d.IPoint P) =>
			((global::Tekla.Structures.Model.ComponentInput)obj).AddOneInputPosition(
			(global::Tekla.Structures.Geometry3d.Point)P.Obj);
		public override bool AddTwoInputPositions(Api.Geometry3d.IPoint Position1, Api.Geometry3d.IPoint Position2) =>
			((global::Tekla.Structures.Model.ComponentInput)obj).AddTwoInputPositions(
			(global::Tekla.Structures.Geometry3d.Point)Position1.Obj,
			(global::Tekla.Structures.Geometry3d.Point)Position2.Obj);
	}
}
