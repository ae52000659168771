using System;
using QuavoRio.Api.Model;
using QuavoRio.V2023.Geometry3d;
using global::Tekla.Structures.Model;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Wraps a Tekla Fitting. The parameterless constructor creates a new inner Fitting.
	/// </summary>
	[Serializable]
	public class TFitting : TBoolean, QuavoRio.Api.Model.IFitting, QuavoRio.Api.Model.IBoolean, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla
	{
		public virtual QuavoRio.Api.Model.IPlane Plane
		{
			get
			{
				if (obj != null)
				{
					// Each read builds a new TPlane wrapper around the Tekla plane.
					return new TPlane(((global::Tekla.Structures.Model.Fitting)obj).Plane);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Fitting)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
				}
			}
		}

		/// <summary>
		/// Creates a new Tekla Fitting, which Plane and the model calls below work on.
		/// </summary>
		public TFitting()
		{
			this.obj = new global::Tekla.Structures.Model.Fitting();
		}

		public TFitting(object obj) : base(obj)
		{
		}

		/// <summary>
		/// Unlike Plane, these calls have no null guard.
		/// </summary>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Fitting)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.Fitting)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.Fitting)obj).Modify();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.Fitting)obj).Select();
		}
	}
}
