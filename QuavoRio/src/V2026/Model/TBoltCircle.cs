/*
 * Wraps a Tekla BoltCircle, adding a null-guarded Diameter to the inherited bolt group members;
 * the parameterless constructor creates a new BoltCircle to wrap.
 */
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using BoltCircle = Tekla.Structures.Model.BoltCircle;

namespace QuavoRio.V2026.Model
{
	public class TBoltCircle : TBoltGroup, QuavoRio.Api.Model.IBoltCircle, QuavoRio.Api.Model.IBoltGroup, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla
	{
		public virtual double Diameter
		{
			get
			{
				if (obj != null)
				{
					return ((BoltCircle)obj).Diameter;
				}
				// Reads give 0.0 and writes are dropped while nothing is wrapped.
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((BoltCircle)obj).Diameter = value;
				}
			}
		}

		public TBoltCircle()
		{
			obj = new BoltCircle();
		}

		public TBoltCircle(object obj)
			: base(obj)
		{
		}
	}
}
