/*
 * Exposes the Father of a Tekla Boolean through IBoolean, converting between wrapper and Tekla
 * objects on each access.
 */
using System;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2024.Model
{
	[Serializable]
	public class TBoolean : TModelObject, IBoolean
	{
		#region Implements IBoolean

		public virtual IModelObject Father
		{
			get
			{
				IModelObject M;
				// Every read builds a new generic TModelObject, so two reads never return the same
				// wrapper instance, and an empty wrapper reads as null.
				if (obj == null) M = null; else M = new TModelObject(((global::Tekla.Structures.Model.Boolean)obj).Father);
				return M;
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Boolean)obj).Father = (global::Tekla.Structures.Model.ModelObject)value.Obj;
			}
		}

		#endregion

		public TBoolean(){}

		public TBoolean(object obj) : base(obj) { }
	}
}
