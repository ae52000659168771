/*
 * Wraps a Tekla Boolean model object and exposes its Father as a QuavoRio model object.
 */
using global::QuavoRio.Api.Model;
using global::Tekla.Structures.Model;
using global::Tekla.Structures.Model.UI;
using Newtonsoft.Json;
using QuavoRio.V2025.Model;
using System;

#pragma warning disable CA1711
namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TBoolean : TModelObject, IBoolean
	{
		public virtual IModelObject Father
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				// Each read builds a new generic TModelObject wrapper, so two reads never return
				// the same instance, and the wrapper does not reflect the father's concrete type.
				return new TModelObject(((global::Tekla.Structures.Model.Boolean)obj).Father);
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Boolean)obj).Father = (ModelObject)value.Obj;
				}
			}
		}

		public TBoolean() : base() { }
		public TBoolean(object obj) : base(obj) { }
	}
}
