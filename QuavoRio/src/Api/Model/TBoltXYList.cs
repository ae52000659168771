/*
 * Concrete bolt group that adds no members; both constructors just forward to TBoltGroup.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model {
	[Serializable]
	public partial class TBoltXYList:TBoltGroup,IBoltXYList {
		public TBoltXYList() {	
		}

		public TBoltXYList(object obj):base(obj) {
		
		}
	}
}
