// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.MeasureResource
{
    using Xbim.XbimExtensions.SelectTypes;

    public struct IfcPlaneAngleMeasure : IfcValue
    {
        private readonly double value;

        public IfcPlaneAngleMeasure(double value)
        {
            this.value = value;
        }

        public object Value => this.value;

        public static implicit operator IfcPlaneAngleMeasure(double value)
        {
            return new IfcPlaneAngleMeasure(value);
        }

        public static implicit operator double(IfcPlaneAngleMeasure value)
        {
            return value.value;
        }

        public override string ToString() => this.value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
