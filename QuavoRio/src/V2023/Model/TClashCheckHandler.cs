/*
 * Forwards clash-check start and stop requests to a Tekla ClashCheckHandler and returns its
 * success flags.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TClashCheckHandler : QuavoRio.Api.Model.TClashCheckHandler {
		
		/// <summary>
		/// This is the only constructor, so an instance always wraps a handler obtained elsewhere.
		/// </summary>
		public TClashCheckHandler(object obj) : base(obj){
		}
		
		public override bool RunClashCheck(){
            return ((Model.ClashCheckHandler)this.obj).RunClashCheck();
		}
		public override bool StopClashCheck(){
            return ((Model.ClashCheckHandler)this.obj).StopClashCheck();
		}
		
	}
}
