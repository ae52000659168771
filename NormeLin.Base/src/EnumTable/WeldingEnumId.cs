/*
 * Lists welding enumeration tables with fixed identifiers 37 to 46, and two members carry the
 * NumericSort attribute.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Base.EnumTable
{
    public enum WeldingEnumId
    {
        WeldingProcess = 37,
        WeldingKind = 38,
        JointType = 39,
        [NumericSort]
        MaterialGroup = 40,
        MaterialType = 41,
        [NumericSort]
        ShieldingGas = 42,
        WeldingPosition = 43,
        WeldingDetail = 44,
        WeldingNorm = 45,
        TestType = 46
    }
}
