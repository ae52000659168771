/*
 * Base wrapper for boolean model objects that adds only Father to TModelObject; neither
 * constructor creates a platform object itself, so obj comes from the base class or a subclass
 * such as TBooleanPart.
 */
using System;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
namespace QuavoRio.V2019i.Model
{
    [Serializable()]
    public class TBoolean : TModelObject, IBoolean
	{
		#region Constructors/Destructor
		public TBoolean()
		{
		}
		public TBoolean(object obj):base(obj)
		{
		}
		#endregion
		#region Methods
		#endregion
		#region Properties
		/// <summary>
		/// Wraps the father in a new plain TModelObject on each read rather than a more specific
		/// wrapper; a write needs value.Obj to be a platform ModelObject.
		/// </summary>
		public virtual IModelObject Father	{ get
			{	
				if (this.obj != null)
					return new TModelObject ( ((global::Tekla.Structures.Model.Boolean)obj).Father);
				return null;
			}
			set
			{	
				if (this.obj != null)
					((global::Tekla.Structures.Model.Boolean)obj).Father = (global::Tekla.Structures.Model.ModelObject)value.Obj;
				
			}
		}
		#endregion
	}
}
