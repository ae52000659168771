/*
 * Wraps a native Tekla Material and exposes only MaterialString, which reads as string.Empty and
 * ignores writes when no native object is held; the parameterless constructor creates a new native
 * Material.
 */
using System;
using Tekla.Structures;

namespace QuavoRio.V2020.Model
{
	[Serializable]
	public class TMaterial : QuavoRio.Api.Model.TMaterial
	{
		// API methods

		public override string MaterialString
		{
			get
			{
				if(obj == null)return string.Empty;
				return ((global::Tekla.Structures.Model.Material)obj).MaterialString;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.Material)obj).MaterialString = value;
			}
		}

		public TMaterial( )
		{
			obj = new global::Tekla.Structures.Model.Material();
		}

		public TMaterial( object obj ) : base(obj)
		{
		}
	}
}
