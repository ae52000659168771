/*
 * Abstract TModelObject subtype whose only addition is a settable Father model object, null until
 * assigned.
 */
using System;

namespace QuavoRio.Api.Model {
	[Serializable]
	public abstract class TBoolean: TModelObject,IBoolean {
		public virtual IModelObject Father {
			get{
				return father;
			}
			set {
				father=value;
			}
		}


		private IModelObject father;
		public TBoolean() {
		}

		public TBoolean(object obj):base(obj) {
				
		}
	}
}
