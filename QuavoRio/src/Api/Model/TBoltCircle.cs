/*
 * Declares a bolt-group subtype that adds a diameter.
 */
namespace QuavoRio.Api.Model
{
    public class TBoltCircle : TBoltGroup, IBoltCircle
    {
        /// <summary>
        /// The backing field for Diameter, which the property reads and writes unchanged with no
        /// range check.
        /// </summary>
        double _Diameter;

        public virtual double Diameter
        {
            get
            {
                return _Diameter;
            }
            set
            {
                _Diameter = value;
            }
        }

        public TBoltCircle()
        {
        }

        public TBoltCircle(object obj)
            : base(obj)
        {
        }
    }
}
