/*
 * Wraps a Tekla Structures bolt circle; the parameterless constructor creates a new
 * TS.Model.BoltCircle, and Diameter reads or writes its diameter, giving 0 and ignoring writes
 * when obj is null.
 */
using QuavoRio.Api.Model;

using TS = Tekla.Structures;

namespace QuavoRio.V2025.Model
{
	public class TBoltCircle : TBoltGroup, IBoltCircle
	{

		public TBoltCircle()
		{
			obj = new TS.Model.BoltCircle();
		}
		public TBoltCircle(object obj)
		:base(obj)
		{}

		public virtual double Diameter
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((TS.Model.BoltCircle)this.obj).Diameter;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltCircle)this.obj).Diameter = value;
				}
			}
		}
	}
}
