// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.MeasureResource
{
    using Xbim.XbimExtensions.SelectTypes;

    public struct IfcIdentifier : IfcValue
    {
        private readonly string value;

        public IfcIdentifier(string value)
        {
            this.value = value;
        }

        public object Value => this.value;

        public static implicit operator IfcIdentifier(string value)
        {
            return new IfcIdentifier(value);
        }

        public static implicit operator string(IfcIdentifier value)
        {
            return value.value;
        }

        public override string ToString() => this.value ?? string.Empty;
    }
}
