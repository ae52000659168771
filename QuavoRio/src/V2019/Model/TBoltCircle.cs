/*
 * Wraps a Tekla BoltCircle behind IBoltCircle and adds only Diameter to the bolt group members;
 * the default constructor creates the Tekla object, and the other wraps a given one.
 */
namespace QuavoRio.V2019.Model
{
    /// <summary>
    /// 螺栓圓塊類
    /// </summary>
    public class TBoltCircle : TBoltGroup, QuavoRio.Api.Model.IBoltCircle
    {
        public TBoltCircle()
        {
            this.obj = new global::Tekla.Structures.Model.BoltCircle();
        }

        public TBoltCircle(object obj) : base(obj)
        {

        }

        public virtual double Diameter { get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.BoltCircle)this.obj).Diameter; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltCircle)this.obj).Diameter = value; } } }
    }
}
