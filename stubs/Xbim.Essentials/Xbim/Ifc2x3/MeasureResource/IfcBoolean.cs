// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.MeasureResource
{
    using Xbim.XbimExtensions.SelectTypes;

    public struct IfcBoolean : IfcValue
    {
        private readonly bool value;

        public IfcBoolean(bool value)
        {
            this.value = value;
        }

        public object Value => this.value;

        public static implicit operator IfcBoolean(bool value)
        {
            return new IfcBoolean(value);
        }

        public static implicit operator bool(IfcBoolean value)
        {
            return value.value;
        }

        public override string ToString() => this.value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
