/*
 * Decides whether two part macros are an allowed exception or duplicates, turns log errors
 * recorded for a part into part errors, and checks flange sawing macros for parameter values that
 * fail a size test. All three are static members of the partial CheckPartProcess class. They share
 * no state, and the two void methods report only by appending PartError entries to a list the
 * caller passes in. Macro_Exception returns a bool and leaves the decision about the pair to its
 * caller.
 */
using ValvoNia.Base;
using NormeLin.Base.EventClass;
using Jalvavel.Logic;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Minosse;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
using Math = System.Math;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, UpdateData[]>
    {
        #region Macro or cuts analysis

        /// <summary>
        /// Returns true when both names start with the same perforation or macro prefix and the
        /// exclude list allows the pair, or when both macros have the same name and parameters. It
        /// returns false in every other case.
        /// </summary>
        static bool Macro_Exception(PartMacro macro1, PartMacro macro2)
        {
            if (macro1 == null) throw new ArgumentNullException(nameof(macro1));
            if (macro2 == null) throw new ArgumentNullException(nameof(macro2));

            // skip_list holds both prefix groups so that one loop can find a prefix for either
            // name, while perforation_list is kept to tell the groups apart later.
            var skip_list = new HashSet<string>();
            var perforation_list = new HashSet<string>();
            var macro_list = new HashSet<string>();

            macro_list.Add("MACRO_1");
            macro_list.Add("MACRO_2");
            macro_list.Add("MACRO_3");
            macro_list.Add("MACRO_4");

            perforation_list.Add("PERFORATION_1");
            perforation_list.Add("PERFORATION_2");

            skip_list.UnionWith(perforation_list);
            skip_list.UnionWith(macro_list);

            // Names found in this list, after trimming, change the exception result, and the
            // effect differs for the two prefix groups.
            var macro_exclude_list = MacroAndCutChecker.GetMacroExcludeList();

            #region Macro Exceptions

            string excludedMacro1 = null, excludedMacro2 = null;

            // Each name keeps the last matching prefix the loop visits. A name that matches no
            // prefix stays null.
            foreach (var excluded_macro in skip_list)
            {
                if (macro1.Name.StartsWith(excluded_macro)) excludedMacro1 = excluded_macro;
                if (macro2.Name.StartsWith(excluded_macro)) excludedMacro2 = excluded_macro;
            }

            // The exception applies only when both names carry the same prefix. Different
            // prefixes, or no prefix at all, go on to the duplicate test.
            if (excludedMacro1 != null && excludedMacro1 == excludedMacro2)
            {
                // For perforations the pair counts as an exception unless both names are in the
                // exclude list. For example, with only macro1 excluded, the result is still true.
                if (perforation_list.Contains(excludedMacro1))
                {
                    if (!macro_exclude_list.Contains(macro1.Name.Trim()) || !macro_exclude_list.Contains(macro2.Name.Trim()))
                        return true;
                }
                else
                {
                    // For the MACRO prefixes it is the reverse: the result is true only when
                    // neither name is in the exclude list, so excluding either one cancels the
                    // exception.
                    if (!macro_exclude_list.Contains(macro1.Name.Trim()) && !macro_exclude_list.Contains(macro2.Name.Trim()))
                        return true;
                }
            }

            #endregion Macro Exceptions

            #region Duplicates

            // Equal counts, plus every key of macro1 being found in macro2, mean the two key sets
            // are the same. Two macros with the same name and no parameters count as duplicates.
            if (macro1.Name == macro2.Name && macro1.Parameters.Count == macro2.Parameters.Count)
            {
                foreach (var pair in macro1.Parameters.Dictionary)
                {
                    if (!macro2.Parameters.Dictionary.ContainsKey(pair.Key))
                        return false;
                    // Values are compared with CompareFunctions.EqualWithPrecision and a precision
                    // argument of 1. The first missing key or mismatch returns false.
                    if (!CompareFunctions.EqualWithPrecision(macro2.Parameters[pair.Key], pair.Value, 1))
                        return false;
                }
                return true;
            }

            #endregion Duplicates
            return false;
        }
        #endregion

        #region File di tipo .LOG del MINOSSE

        /// <summary>
        /// Adds one PartError of errorType for each distinct log error found under the part's
        /// project and name. Where possible it ties the error to the macro it names, and it adds
        /// nothing when minosseFile is null or has no part errors.
        /// </summary>
        private static void GetMinosseLog(MinosseLogFile minosseFile, List<PartError> partErrorList, Part part, PartErrorType errorType)
        {
            MinosseLogError[] minosseError = null;

            if (minosseFile != null)
            {
                if (minosseFile.HavePartError())
                {
                    // The log is indexed by project name and part name together, so parts with the
                    // same name in other projects are not mixed in.
                    minosseError = minosseFile[part.GetProject().Name, part.Name];
                }
            }

            if (minosseError != null && minosseError.Length > 0)
            {
                List<string> errorList = new List<string>();

                foreach (MinosseLogError error in minosseError)
                {
                    string errorString = error.ToString();

                    // Errors are deduplicated by their ToString text, so repeated identical lines
                    // produce one entry.
                    if (errorList.Contains(errorString))
                        continue;

                    if (!string.IsNullOrEmpty(error.MacroName))
                    {
                        bool found = false;

                        if (part.GetToolings() != null && part.GetToolings().Macros != null && part.GetToolings().Macros.Count > 0)
                        {
                            // Names are compared after trimming both sides. Every matching macro
                            // gets its own entry, so two macros with the same name yield two
                            // errors with different ToolingId values.
                            foreach (var macro in part.GetToolings().Macros)
                            {
                                if (macro.Name.Trim() == error.MacroName.Trim())
                                {
                                    PartError partError = new PartError()
                                    {
                                        Error = errorType,
                                        Message = errorString,
                                        DetailedError = PartDetailedErrorType.Minosse,
                                        ToolingId = macro.Id
                                    };

                                    partErrorList.Add(partError);
                                    errorList.Add(errorString);

                                    found = true;
                                }
                            }
                        }

                        // When no macro on the part matches the logged name, the error is still
                        // reported, without a ToolingId.
                        if (!found)
                        {
                            PartError partError2 = new PartError()
                            {
                                Error = errorType,
                                Message = errorString,
                                DetailedError = PartDetailedErrorType.Minosse
                            };

                            partErrorList.Add(partError2);
                            errorList.Add(errorString);
                        }
                    }
                    else
                    {
                        // Errors without a macro name are always added at part level.
                        PartError partError2 = new PartError()
                        {
                            Error = errorType,
                            Message = errorString,
                            DetailedError = PartDetailedErrorType.Minosse
                        };

                        partErrorList.Add(partError2);
                        errorList.Add(errorString);
                    }
                }
            }
        }
        #endregion

        #region Flange

        /// <summary>
        /// Flags SBIX03 and SBIX04 macros whose GET-type parameters are non-zero but too small,
        /// adding at most one SawingMacroError per macro.
        /// </summary>
        private static void CheckFlange(Part pPart, List<PartError> pPartErrorList)
        {
            if (pPart == null) throw new ArgumentNullException(nameof(pPart));
            if (pPartErrorList == null) throw new ArgumentNullException(nameof(pPartErrorList));

            if (pPart.GetToolings() != null && pPart.GetToolings().Macros != null)
            {
                // The check runs only when Param.MacroSawMachine is set. Otherwise the list is
                // left unchanged.
                if (Param.MacroSawMachine)
                {
                    var parGet = new HashSet<string>();
                    parGet.Add("GET-1");
                    parGet.Add("GXXI00");
                    parGet.Add("GET-1A");
                    parGet.Add("GET-2");

                    // If the part has no profile, the macros are still visited but no parameter is
                    // tested, so no error is added.
                    ValvoNia.Cad.Cam3D.BaseData.Profile profile = pPart.GetProfile();

                    foreach (var macro in pPart.GetToolings().Macros)
                    {
                        if (macro.Name != "SBIX03" && macro.Name != "SBIX04")
                            continue;

                        // A single error per macro collects the names of all failing parameters in
                        // its Message.
                        PartError partError = null;

                        foreach (var item in parGet)
                        {
                            if (profile != null)
                            {
                                // A value of zero is skipped. Only non-zero values are tested.
                                if (Math.Abs(macro.Parameters[item]) > 0)
                                {
                                    // A value fails when its absolute value is below 20 or below
                                    // the flange thickness. For example, 15 fails, and 25 fails
                                    // when the flange is 30 thick but passes when it is 10 thick.
                                    if (Math.Abs(macro.Parameters[item]) < 20 || Math.Abs(macro.Parameters[item]) < profile.GetFlangeThickness(false)) // controllo per lavorazione non fattibile
                                    {
                                        if (partError == null)
                                        {
                                            partError = new PartError()
                                            {
                                                Error = PartErrorType.SawingMacroError,
                                                Message = item,
                                                DetailedError = PartDetailedErrorType.SawingMacroParameter,
                                                ToolingId = macro.Id
                                            };

                                            pPartErrorList.Add(partError);
                                        }
                                        else
                                            partError.Message += ";" + item;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
