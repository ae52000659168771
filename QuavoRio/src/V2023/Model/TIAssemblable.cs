/*
 * Adapts a Tekla IAssemblable held in obj, wrapping the assembly from GetAssembly in a new
 * TAssembly on each call.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	[Serializable()]
	public class TIAssemblable : QuavoRio.Api.Model.TIAssemblable
	{
		public TIAssemblable(object obj) : base(obj) { }
		public override IAssembly GetAssembly()
		{
			return new TAssembly(((global::Tekla.Structures.Model.IAssemblable)obj).GetAssembly());
		}
	}
}
