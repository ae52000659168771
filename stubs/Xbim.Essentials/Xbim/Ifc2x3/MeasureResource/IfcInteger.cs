// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.MeasureResource
{
    using Xbim.XbimExtensions.SelectTypes;

    public struct IfcInteger : IfcValue
    {
        private readonly long value;

        public IfcInteger(long value)
        {
            this.value = value;
        }

        public object Value => this.value;

        public static implicit operator IfcInteger(long value)
        {
            return new IfcInteger(value);
        }

        public static implicit operator long(IfcInteger value)
        {
            return value.value;
        }

        public override string ToString() => this.value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
