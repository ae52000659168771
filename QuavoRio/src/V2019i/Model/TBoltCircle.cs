/*
 * Wraps a Tekla Structures BoltCircle behind IBoltCircle and adds only Diameter to the inherited
 * bolt-group members; the default constructor creates a new BoltCircle, and the other constructor
 * adopts a given object.
 */
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
namespace QuavoRio.V2019i.Model
{
    public class TBoltCircle : TBoltGroup, IBoltCircle
	{
		#region Constructors/Destructor
		public TBoltCircle()
		{
			obj = new global::Tekla.Structures.Model.BoltCircle();
		}
		public TBoltCircle(object obj):base(obj)
		{
		}
		#endregion
		#region Methods
		#endregion
		#region Properties
		/// <summary>
		/// Reads 0.0 while obj is null, and a write in that state is dropped.
		/// </summary>
		public virtual double Diameter	{ get
			{	
				if (this.obj != null)
					return  ((global::Tekla.Structures.Model.BoltCircle)obj).Diameter;
				return 0.0;
			}
			set
			{	
				if (this.obj != null)
                    ((global::Tekla.Structures.Model.BoltCircle)obj).Diameter = value;
				
			}
		}
		#endregion
	}
}
