using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.WsMacro
{
    public enum MacroTechnology
    {
        TECH_UNDEFINED,
        TECH_OXYCUTTING,
        TECH_PLASMA,
        TECH_MILLING,
        TECH_NOTCH,
        // Other-version technologies that 082's MacroFileReference gives its folder, xml and lis macro files; own values (chosen).
        Totem,
        Format,
        Cnc,
        PhLis,
        // Other-version technologies that 053's workstation screen (its margin buttons, FormWorkstationManager piece 19) sets; own values (chosen).
        Robot,
        StrypyLaser,
        Stozza
    }
}
