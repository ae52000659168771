/*
 * Holds a numeric interval between endpoints t0 and t1, stored in the given order rather than
 * sorted, so direction comes from IsIncreasing and IsDecreasing. Min, Max, Mid and Length are
 * recomputed from the two fields on every read. Includes, Reverse, Swap and ParameterAt act on the
 * fields directly.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry
{
    [Serializable]
    [XmlRoot("Interval")]
    public class Interval: ICloneable
    {
        protected double t0;
        protected double t1;
        public double T0
        {
            set { t0 = value; }
            get { return t0; }
        }
        public double T1
        {
            set { t1 = value; }
            get { return t1; }
        }
        /// <summary>
        /// Min and Max order the endpoints, so (5, 1) gives Min 1 and Max 5.
        /// </summary>
        public double Min => this.t0 <= this.t1 ? this.t0 : this.t1;

        public double Max => this.t0 <= this.t1 ? this.t1 : this.t0;

        public double Mid => (this.t0 + this.t1) * 0.5;

        public double Length => this.t1 - this.t0;

        public bool IsIncreasing => this.t0 < this.t1;

        public bool IsDecreasing => this.t0 > this.t1;
        internal Interval()
        {
            t0 = 0;
            t1 = 0;
        }

        public Interval(double t0, double t1)
        {
            this.t0 = t0;
            this.t1 = t1;
        }
        /// <summary>
        /// Includes compares against t0 and t1 as stored, so for a decreasing interval such as (5,
        /// 1) every option returns false.
        /// </summary>
        public bool Includes(double t, bool isOpenedInterval)
        {
            return Includes(t, isOpenedInterval ? IntervalInclusivOption.Opened : IntervalInclusivOption.Closed);
        }
        public bool Includes(double t, IntervalInclusivOption option )
        {
            switch (option)
            {
                case IntervalInclusivOption.Opened:
                    return (t > t0 && t < t1);
                case IntervalInclusivOption.StartClosedEndOpened:
                    return (t >= t0 && t < t1);
                case IntervalInclusivOption.StartOpenedEndClosed:
                    return (t > t0 && t <= t1);
                case IntervalInclusivOption.Closed:
                    return (t >= t0 && t <= t1);
                default:
                    throw new ArgumentOutOfRangeException(jm.fwd(10853));
            }
        }

        /// <summary>
        /// Negates and swaps the endpoints, mirroring the interval about zero while keeping its
        /// direction: (1, 3) becomes (-3, -1).
        /// </summary>
        public void Reverse()
        {
            double temp = t1 * -1;
            t1 = t0 * -1;
            t0 = temp;
        }

        public void Swap()
        {
            double temp = t1;
            t1 = t0;
            t0 = temp;
        }

        public override string ToString()
        {
            return t0 + jm.fwd(10876) + t1;
        }
        /// <summary>
        /// Maps x linearly, with 0 giving t0 and 1 giving t1; for (2, 6), x = 0.25 gives 3. It uses
        /// this class's Length, t1 − t0, even on the angle subclasses whose own Length hides it.
        /// </summary>
        public double ParameterAt(double x)
        {
            return t0 + x * Length;
        }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
