// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.MeasureResource
{
    using Xbim.XbimExtensions.SelectTypes;

    public struct IfcVolumeMeasure : IfcValue
    {
        private readonly double value;

        public IfcVolumeMeasure(double value)
        {
            this.value = value;
        }

        public object Value => this.value;

        public static implicit operator IfcVolumeMeasure(double value)
        {
            return new IfcVolumeMeasure(value);
        }

        public static implicit operator double(IfcVolumeMeasure value)
        {
            return value.value;
        }

        public override string ToString() => this.value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
