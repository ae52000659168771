// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.MeasureResource
{
    using Xbim.XbimExtensions.SelectTypes;

    public struct IfcText : IfcValue
    {
        private readonly string value;

        public IfcText(string value)
        {
            this.value = value;
        }

        public object Value => this.value;

        public static implicit operator IfcText(string value)
        {
            return new IfcText(value);
        }

        public static implicit operator string(IfcText value)
        {
            return value.value;
        }

        public override string ToString() => this.value ?? string.Empty;
    }
}
