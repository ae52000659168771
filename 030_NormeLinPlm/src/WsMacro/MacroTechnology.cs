using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.WsMacro
{
    public enum MacroTechnology
    {
        TECH_UNDEFINED,
        TECH_OXYCUTTING,
        TECH_PLASMA,
        TECH_MILLING,
        TECH_NOTCH
    }
}
