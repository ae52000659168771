/*
 * Abstract component-input wrapper that is also a non-generic collection, so callers can count,
 * copy and foreach over its inputs. Subclasses supply the collection members and the Add methods,
 * which append model objects, a polygon, or one or two positions and report success as a bool.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace  QuavoRio.Api.Model
{
	[System.SerializableAttribute]
	public abstract partial class TComponentInput : TBaseClass, IComponentInput, System.Collections.IEnumerable, System.Collections.ICollection
	{
		public TComponentInput( object obj ):base(obj)
		{
		}

		public abstract int Count
		{
			get;
		}
		public abstract bool IsSynchronized
		{
			get;
		}
		public abstract object SyncRoot
		{
			get;
		}

		public abstract void CopyTo(System.Array array, int index);
		public abstract System.Collections.IEnumerator GetEnumerator();
		public abstract bool AddInputObject(IModelObject M);
		public abstract bool AddInputObjects(System.Collections.ArrayList Objects);
		public abstract bool AddInputPolygon(IPolygon P);
		public abstract bool AddOneInputPosition(IPoint P);
		public abstract bool AddTwoInputPositions(IPoint Position1, IPoint Position2);
	}
}
