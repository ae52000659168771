/*
 * Version-specific assemblable wrapper whose GetAssembly asks the native IAssemblable for its
 * assembly and wraps the result in a new TAssembly.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	[Serializable]
	public class TIAssemblable : QuavoRio.Api.Model.TIAssemblable
	{
		public TIAssemblable( object obj ) : base(obj)
		{
		}

		public override IAssembly GetAssembly()
		{
			return new TAssembly (((global::Tekla.Structures.Model.IAssemblable)obj).GetAssembly());
		}
	}
}
