// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.MeasureResource
{
    using Xbim.XbimExtensions.SelectTypes;

    /// <summary>LOGICAL: true, false or unknown.</summary>
    public struct IfcLogical : IfcValue
    {
        private readonly bool? value;

        public IfcLogical(bool? value)
        {
            this.value = value;
        }

        public object Value => this.value;

        public bool IsTrue => this.value == true;

        public static implicit operator IfcLogical(bool? value)
        {
            return new IfcLogical(value);
        }

        public static implicit operator bool?(IfcLogical value)
        {
            return value.value;
        }

        public override string ToString() => this.value.HasValue ? (this.value.Value ? "T" : "F") : "U";
    }
}
