// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.UtilityResource
{
    using Xbim.XbimExtensions.SelectTypes;

    public struct IfcGloballyUniqueId : ExpressType
    {
        private readonly string value;

        public IfcGloballyUniqueId(string value)
        {
            this.value = value;
        }

        public object Value => this.value;

        public static implicit operator IfcGloballyUniqueId(string value)
        {
            return new IfcGloballyUniqueId(value);
        }

        public static implicit operator string(IfcGloballyUniqueId value)
        {
            return value.value;
        }

        public override string ToString() => this.value ?? string.Empty;
        public bool IsUndefined => string.IsNullOrEmpty(this.value);
    }
}
