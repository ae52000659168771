/*
 * Finds technologies by macro name and profile category, and exposes the number of entries.
 */
using System;

namespace NormeLin.Base.MacroTechnologies
{
    public interface IMacroTechnologiesList
    {
        IMacroTechnologies Find(String macroName, String profileCategory);

        int Count { get; }
    }
}
