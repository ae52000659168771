/*
 * Wraps a Tekla Material, creating a new one by default, and maps MaterialString onto it, reading
 * empty and ignoring writes while obj is null.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	[Serializable()]
	public class TMaterial : QuavoRio.Api.Model.TMaterial
	{
		public TMaterial()
		{
			this.obj = new global::Tekla.Structures.Model.Material();
		}
		public TMaterial(object obj) : base(obj) { }

		#region ITMaterial Members
		public override string MaterialString
		{
			get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.Material)obj).MaterialString; }
			set { if (obj != null) ((global::Tekla.Structures.Model.Material)obj).MaterialString = value; }
		}
		#endregion
	}
}
