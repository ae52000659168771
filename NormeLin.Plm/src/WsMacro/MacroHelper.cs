/*
 * Turns macro INI lines, process kinds and field names into MacroTechnology values or small
 * integer codes. Two methods extract a number from the last run of digits in a name: at the very
 * end of MacroName, or anywhere in the bitmap file name. The others map PartMacroProcess values,
 * field-name substrings and PartPlane sides to technologies or codes. GetMacroFieldsInfos returns
 * a technology's labels together with the .mac names of the other technologies.
 */
using System;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;

namespace NormeLin.Plm.WsMacro;

public static class MacroHelper
{
    public static int MacroPositionGetMacfNumFromMacro(MacroIniLine macro)
    {
        // Scans back from the last character while digits continue. For example, "MAC12" stops at
        // index 2 and parses "12" to 12. A name without trailing digits, an empty name, or digits
        // too large for int all return 0.
        var length = macro.MacroName.Length;
        var num = length - 1;
        while (num >= 0 && char.IsDigit(macro.MacroName[num]))
            --num;
        if (num < length - 1 && int.TryParse(macro.MacroName.Substring(num + 1, length - 1 - num), out var result))
            return result;
        return 0;
    }

    public static MacroTechnology GetMacroTechnoId(PartMacroProcess partMacroProcess)
    {
        if (partMacroProcess == PartMacroProcess.Milling)
            return MacroTechnology.TECH_MILLING;
        // Punch and Plasma share TECH_PLASMA, CutTool and Oxycutting share TECH_OXYCUTTING, and
        // any other process is undefined.
        return (partMacroProcess == PartMacroProcess.Punch || partMacroProcess == PartMacroProcess.Plasma)
            ? MacroTechnology.TECH_PLASMA
            : (partMacroProcess == PartMacroProcess.CutTool || partMacroProcess == PartMacroProcess.Oxycutting)
                ? MacroTechnology.TECH_OXYCUTTING
                : MacroTechnology.TECH_UNDEFINED;
    }

    public static int GetMacfPosNumFromMacro(MacroIniLine macroIniLine)
    {
        string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(macroIniLine.BmpFileName);
        int length = fileNameWithoutExtension.Length;
        int num = -1;
        int i;
        // Finds the last digit run anywhere in the name. For "A1B23", num is set at index 4 and
        // the loop stops at the 'B' at index 2, so "23" is parsed. With no digits, num stays -1, i
        // ends at 0, and the empty substring parses to 0.
        for (i = length - 1; i >= 0; --i)
        {
            if (char.IsDigit(fileNameWithoutExtension[i]))
            {
                if (num == -1)
                    num = i;
            }
            else if (num != -1)
                break;
        }

        while (i >= 0 && char.IsDigit(fileNameWithoutExtension[i]))
            --i;
        ++i;
        return int.TryParse(fileNameWithoutExtension.Substring(i, num - i + 1), out var result) ? result : 0;
    }

    public static int GetMacroSideValue(MacroIniLine macroIniLine, string version = null)
    {
        // A matching version string takes precedence over the line's Side; any other or empty
        // version falls through to the side mapping.
        if (!string.IsNullOrEmpty(version))
        {
            if (version == "8.4.3.24062")
                return 2;
            if (version == "8.5.37.24070")
                return 3;
        }

        // Unknown gives 0, Top 1, Left 2, Right 3 and Bottom 4; any other PartPlane, such as an
        // inside plane, throws.
        if (macroIniLine.Side == PartPlane.Unknown)
            return 0;
        if (macroIniLine.Side == PartPlane.Top)
            return 1;
        if (macroIniLine.Side == PartPlane.Left)
            return 2;
        if (macroIniLine.Side == PartPlane.Right)
            return 3;
        if (macroIniLine.Side == PartPlane.Bottom)
            return 4;
        throw new System.Exception(string.Format("wrong value {0} for : {1}", (object)macroIniLine.Side,
            (object)macroIniLine.Side));
    }

    public static MacroTechnology GetMacroTechnologyFromFieldName(string technoFieldName)
    {
        // The checks are ordered and case-sensitive, so a name containing both "OxyCutting" and
        // "Milling" yields TECH_OXYCUTTING; a null name throws.
        if (technoFieldName.Contains("OxyCutting"))
            return MacroTechnology.TECH_OXYCUTTING;
        if (technoFieldName.Contains("PlasmaPunch"))
            return MacroTechnology.TECH_PLASMA;
        if (technoFieldName.Contains("Milling"))
            return MacroTechnology.TECH_MILLING;
        return technoFieldName.Contains("Notch") ? MacroTechnology.TECH_NOTCH : MacroTechnology.TECH_UNDEFINED;
    }

    public static (string techName, string fileName, string[] macroTechsNames) GetMacroFieldsInfos(
        MacroTechnology macroTechnology)
    {
        string techName = string.Empty;
        string fileName = string.Empty;
        string macroTechnologyName = Enum.GetName(typeof(MacroTechnology), (object)macroTechnology);
        string undefinedMacroTechnologyName = Enum.GetName(typeof(MacroTechnology), (object)MacroTechnology.TECH_UNDEFINED);
        // Lists every MacroTechnology name except the requested one and TECH_UNDEFINED, in enum
        // value order, each with ".mac" appended.
        string[] array = Enumerable.Select<string, string>(Enumerable.Where<string>(
                Enum.GetNames(typeof(MacroTechnology)),
                (macroName =>
                    !macroName.Equals(macroTechnologyName) && !macroName.Equals(undefinedMacroTechnologyName))),
            (str => str + ".mac")).ToArray<string>();
        // TECH_UNDEFINED, or any value without a case, leaves techName and fileName empty.
        switch (macroTechnology)
        {
            case MacroTechnology.TECH_NOTCH:
                techName = "Fourrure";
                fileName = "XXX";
                break;
            case MacroTechnology.TECH_MILLING:
                techName = "Production.NestbarUpdateEventArgs.dtx(29)";
                fileName = "WS_FRAISAGE";
                break;
            case MacroTechnology.TECH_OXYCUTTING:
                techName = "ThermalCutting";
                fileName = "WS_OXYDECOUPE";
                break;
            case MacroTechnology.TECH_PLASMA:
                techName = "PlasmaPunching";
                fileName = "WS_PLASMAPOINTONNAGE";
                break;
        }

        return new(techName, fileName, array);
    }

    public static int GetMacroWsmacpVy(MacroIniLine macroIniLine)
    {
        // Inside planes map like their outer side, and every other plane, Unknown included, gives
        // 0.
        return macroIniLine.Vy switch
        {
            PartPlane.Unknown => 0,
            PartPlane.Left => 1,
            PartPlane.LeftInside => 1,
            PartPlane.Right => 2,
            PartPlane.RightInside => 2,
            _ => 0,
        };
    }
}
