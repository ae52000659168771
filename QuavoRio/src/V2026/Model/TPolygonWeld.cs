/*
 * Wraps a library polygon weld behind the Api.Model.IPolygonWeld interface and keeps the wrapped
 * object in the base class's obj field. The parameterless constructor creates a new weld, and the
 * other constructor wraps an existing object. The Polygon property and the Insert, Modify, Select
 * and Delete calls forward straight to that object.
 */
using System;

namespace QuavoRio.V2026.Model
{
	[Serializable]
	public class TPolygonWeld : TBaseWeld, Api.Model.IPolygonWeld, Api.Model.IBaseWeld, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
	{
		public virtual Api.Model.IPolygon Polygon
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				else
				{
					// Each read builds a new TPolygon wrapper, so two reads return distinct
					// wrapper instances.
					return new TPolygon((global::Tekla.Structures.Model.Polygon)((global::Tekla.Structures.Model.PolygonWeld)obj).Polygon);
				}
			}
			set
			{
				// Writes unwrap value.Obj, so assigning null throws even when obj is set; with no
				// wrapped object the assignment is dropped.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.PolygonWeld)obj).Polygon = (global::Tekla.Structures.Model.Polygon)value.Obj;
				}
			}
		}

		public TPolygonWeld()
		: base(new global::Tekla.Structures.Model.PolygonWeld())
		{
		}

		public TPolygonWeld(object obj)
		: base(obj)
		{
		}

		public override bool Delete()
		{
			// Casting through PolygonWeld throws if obj holds another type; a null obj passes the
			// casts and then fails at the call.
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolygonWeld)obj).Delete();
		}

		public virtual bool GetLogicalWeld(ref Api.Model.ILogicalWeld LogicalWeld)
		{
			global::Tekla.Structures.Model.LogicalWeld tmp0_LogicalWeld;
			// The caller's wrapper must be a TLogicalWeld or the cast throws; the filled result is
			// written to the local and then wrapped back into the caller's reference.
			tmp0_LogicalWeld = ((TLogicalWeld)LogicalWeld).Obj as global::Tekla.Structures.Model.LogicalWeld;
			bool result = ((global::Tekla.Structures.Model.PolygonWeld)obj).GetLogicalWeld(ref tmp0_LogicalWeld);
			// The caller gets a fresh wrapper rather than the one it passed in, and a null from
			// the library stays null.
			LogicalWeld = tmp0_LogicalWeld == null ? null : new TLogicalWeld((object)tmp0_LogicalWeld);
			return result;
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolygonWeld)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolygonWeld)obj).Modify();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolygonWeld)obj).Select();
		}
	}
}
