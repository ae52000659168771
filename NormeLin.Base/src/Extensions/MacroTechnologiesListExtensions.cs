/*
 * Looks up macro technology entries by macro name and profile category and uses them to write
 * process types onto a part's Cam3D macros or a CCam's macros. Each SetDefaultMacroType and
 * SetMacroType overload walks the macros, looks each name up in the list and writes a process
 * where the rules allow it. Names that could not be resolved go into a fresh HashSet returned
 * through out. The bool result turns true once any macro is assigned a process.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base.MacroTechnologies;
using Jalvavel.Fnc;
using System.Collections.Generic;

namespace NormeLin.Base.Extensions
{
    public static class MacroTechnologiesListExtensions
    {
        /// <summary>
        /// Converts the category to its string form with FncConverter.GetFncProfile (second
        /// argument false) and calls the list's string-based Find. Undefined is rejected before the
        /// conversion.
        /// </summary>
        public static IMacroTechnologies Find(this IMacroTechnologiesList macroList, string macroName, Profile_Category profileCategory)
        {
            if (profileCategory == Profile_Category.Undefined)
                throw new System.ArgumentOutOfRangeException();

            var profileCategoryString = FncConverter.GetFncProfile(profileCategory, false);
            return macroList.Find(macroName, profileCategoryString);
        }

        public static bool SetDefaultMacroType(this IMacroTechnologiesList macroList, Part part)
        {
            // The callee reassigns this set, so only the bool reaches the caller.
            var macroUndefined = new HashSet<string>();
            return macroList.SetDefaultMacroType(part, out macroUndefined);
        }

        public static bool SetDefaultMacroType(this IMacroTechnologiesList macroList, Part part, 
            out HashSet<string> macroUndefined)
        {
            macroUndefined = new HashSet<string>();
            var result = false;

            // A part with no toolings, or with a null Macros collection, yields false and an empty
            // set.
            if (part.GetToolings() != null)
            {
                if (part.GetToolings().Macros != null)
                {
                    foreach (var macroCam3d in part.GetToolings().Macros)
                    {
                        // Each name is added to the set once, either when no entry is found or
                        // when the entry has no usable default (Unknown).
                        var macro = macroList.Find(macroCam3d.Name, part.GetProfile().GetProfileCategory());

                        if (macro != null)
                        {
                            var process = macro.GetDefaultCam3DMacroType();
                            if (process == ValvoNia.Cad.Cam3D.PartMacroProcess.Unknown)
                            {
                                if (!macroUndefined.Contains(macroCam3d.Name))
                                    macroUndefined.Add(macroCam3d.Name);
                                continue;
                            }
                            // Only a differing process is written, so the flag stays false when
                            // every macro already has its default.
                            if (process != macroCam3d.Process)
                            {                                
                                macroCam3d.Process = process;
                                result = true;
                                if (result)
                                    continue;
                            }                            
                        }
                        else if (!macroUndefined.Contains(macroCam3d.Name))
                        {
                            macroUndefined.Add(macroCam3d.Name);
                        }
                    }
                }
            }
            return result;
        }

        public static bool SetDefaultMacroType(this IMacroTechnologiesList macroList, CCam cam)
        {
            var macroUndefined = new HashSet<string>();
            return macroList.SetDefaultMacroType(cam, out macroUndefined);
        }

        public static bool SetDefaultMacroType(this IMacroTechnologiesList macroList, CCam cam,
            out HashSet<string> macroUndefined)
        {
            macroUndefined = new HashSet<string>();
            var result = false;

            foreach (var macroCam in cam.Macro)
            {
                // Macros that PartMacro.IsSpMacro recognises are skipped entirely: they are never
                // changed and never reported as undefined.
                if (!ValvoNia.Cad.Cam3D.Toolings.PartMacro.IsSpMacro(macroCam.nom))
                {

                    // Here the category comes straight from cam.Shape.Category, and the comparison
                    // uses MacroType, with -1 as the no-default marker.
                    var macro = macroList.Find(macroCam.nom, cam.Shape.Category);
                    if (macro != null)
                    {
                        var process = macro.GetDefaultMacroType();
                        if (process == (MacroType)(-1))
                        {
                            if (!macroUndefined.Contains(macroCam.nom))
                                macroUndefined.Add(macroCam.nom);
                            continue;
                        }
                        if (process != macroCam.type)
                        {                            
                            macroCam.type = process;
                            result = true;
                            if (result)
                                continue;
                        }                        
                    }
                    else if (!macroUndefined.Contains(macroCam.nom))
                    {
                        macroUndefined.Add(macroCam.nom);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Assigns one chosen process to every non-SP macro of the CCam. None is written without
        /// any lookup, and other values go only to macros whose entry enables them. Passing -1
        /// returns false at once with an empty set.
        /// </summary>
        public static bool SetMacroType(this IMacroTechnologiesList macroList, CCam cam, MacroType process,
            out HashSet<string> macroUndefined)
        {
            if (cam == null)
                throw new System.ArgumentNullException("CCam null ?");
            macroUndefined = new HashSet<string>();
            var result = false;

            if (process == (MacroType)(-1))
                return result;

            foreach (var macroCam in cam.Macro)
            {
                if (!ValvoNia.Cad.Cam3D.Toolings.PartMacro.IsSpMacro(macroCam.nom))
                {

                    // None clears the type on every non-SP macro whatever the list holds, and only
                    // macros not already None count as changed.
                    if (process == MacroType.None)
                    {                        
                        if (macroCam.type == process)
                            continue;
                        macroCam.type = process;
                        result = true;
                        if (result)
                            continue;
                    }

                    var macro = macroList.Find(macroCam.nom, cam.Shape.Category);
                    if (macro != null)
                    {                       
                        // An allowed process is assigned even when it equals the current type, so
                        // result is true whenever any found entry enables it. Example: Plasma on
                        // an entry with PlasmaEnabled false leaves the type as it is and adds the
                        // name to the set. Any process other than None, Milling, Oxycutting or
                        // Plasma makes CheckMacroType throw once an entry is found.
                        if (macro.CheckMacroType(process))
                        {
                            macroCam.type = process;
                            result = true;
                            if (result)
                                continue;
                        }

                        if (!macroUndefined.Contains(macroCam.nom))
                        {
                            macroUndefined.Add(macroCam.nom);
                        }
                    }
                    else if (!macroUndefined.Contains(macroCam.nom))
                    {
                        macroUndefined.Add(macroCam.nom);
                    }
                }
            }
            return result;
        }
    }
}
