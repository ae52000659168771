/*
 * Describes a curve trimmed from a basis curve and keeps both trim forms: parameter values and
 * optional Cartesian points. It also stores a sense flag and a preference for which form is
 * master. Clone goes through the copy constructor, which copies the basis curve and any trim
 * points through their own Clone methods instead of sharing the references with the source.
 */
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Array;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class TrimmedCurve : BoundedCurve
    {
        private Curve basisCurve;
        private bool senseAgreement;
        private TrimmingPreference masterRepresentation;
        private double trim1Param;
        private double trim2Param;
        /// <summary>
        /// Trim points start null and stay null in any copy of a curve that has none, so callers
        /// must check them before use.
        /// </summary>
        private CartesianPoint trim1 = null;
        private CartesianPoint trim2 = null;

        public Curve BasisCurve
        {
            get => basisCurve;
            set => basisCurve = value;
        }

        public bool SenseAgreement
        {
            get => senseAgreement;
            set => senseAgreement = value;
        }

        public TrimmingPreference MasterRepresentation
        {
            get => masterRepresentation;
            set => masterRepresentation = value;
        }

        public double Trim1Parameter
        {
            get => trim1Param;
            set => trim1Param = value;
        }

        public double Trim2Parameter
        {
            get => trim2Param;
            set => trim2Param = value;
        }

        public CartesianPoint Trim1
        {
            get => trim1;
            set => trim1 = value;
        }

        public CartesianPoint Trim2
        {
            get => trim2;
            set => trim2 = value;
        }

        public TrimmedCurve()
        {
            cadType = CadGeometryType.IfcTrimmedCurve;
            basisCurve = new Curve();
            senseAgreement = true;
            // New curves default to parameter values as the master trim form, agreeing sense and
            // zero parameters, over an empty Curve rather than null.
            masterRepresentation = TrimmingPreference.PARAMETER;
            trim1Param = 0.0;
            trim2Param = 0.0;
            trim1 = null;
            trim2 = null;
        }

        public TrimmedCurve(TrimmedCurve clone) : base(clone)
        {
            // The cast throws InvalidCastException if the basis curve's Clone returns something
            // that is not a Curve; a null basis curve stays null in the copy.
            this.basisCurve = clone.BasisCurve != null ? (Curve) (clone.BasisCurve.Clone()) : null;
            this.senseAgreement = clone.SenseAgreement;
            this.masterRepresentation = clone.MasterRepresentation;
            this.trim1Param = clone.Trim1Parameter;
            this.trim2Param = clone.Trim2Parameter;
            if (clone.Trim1 != null)
                this.Trim1 = (CartesianPoint) (clone.Trim1.Clone());
            if (clone.Trim2 != null)
                this.Trim2 = (CartesianPoint) (clone.Trim2.Clone());
        }

        public override object Clone()
        {
            return new TrimmedCurve(this);
        }
    }
}
