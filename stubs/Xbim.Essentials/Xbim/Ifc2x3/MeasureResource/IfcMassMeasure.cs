// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.MeasureResource
{
    using Xbim.XbimExtensions.SelectTypes;

    public struct IfcMassMeasure : IfcValue
    {
        private readonly double value;

        public IfcMassMeasure(double value)
        {
            this.value = value;
        }

        public object Value => this.value;

        public static implicit operator IfcMassMeasure(double value)
        {
            return new IfcMassMeasure(value);
        }

        public static implicit operator double(IfcMassMeasure value)
        {
            return value.value;
        }

        public override string ToString() => this.value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
