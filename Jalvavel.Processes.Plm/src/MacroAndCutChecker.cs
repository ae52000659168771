/*
 * Checks the undercuts of a part's macros against the part's cuts and returns one error for each
 * macro that fails. Check first uses GetCuts to take the first normal front cut and the first
 * normal back cut. Then, for each normal macro that is not on a fixed exclude list, GetCutForMacro
 * pairs a Start macro with the front cut and a Front macro with the back cut. Milling macros are
 * validated by looking up an allowed-undercut flag in a macro table, which is loaded for the
 * company id on first need and cached in a field. Coping macros are validated from the cut's web
 * angle and the plane of the macro's outside section.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Jalvavel;
using ValvoNia;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Base.Enums;
using Jalvavel;
using Jalvavel.Fnc;
using Jalvavel.Logic;
using NormeLin.Plm.WsMacro;
using Jalvavel.Processes.Plm.ProductionTree;

namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// An instance keeps the macro table after its first load, so later checks on the same instance
    /// reuse it instead of loading it again.
    /// </summary>
    public
        class MacroAndCutChecker
    {
        #region Constructors
        /// <summary>
        /// The company id serves only to load the macro table when a milling check first needs it.
        /// </summary>
        public MacroAndCutChecker(int cpyId)
        {
            _cpyId = cpyId;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Part must not be null, because GetCuts throws on null. The result is an empty array when
        /// the part has no toolings or no macros. Both flags default to true, and turning one off
        /// skips that macro type without affecting the other.
        /// </summary>
        public
            PartError[] Check(Part part, bool millingMacro = true, bool copingMacro = true)
        {
            List<PartError> result = new List<PartError>();

            PartBreak frontCut;
            PartBreak backCut;

            GetCuts(part, out frontCut, out backCut);

            if (part.GetToolings() != null)
            {
                if (part.GetToolings().Macros != null && part.GetToolings().Macros.Count > 0)
                {
                    // Names on the exclude list are skipped whatever their type.
                    HashSet<string> excludeList = GetMacroExcludeList();

                    foreach (PartMacro macro in part.GetToolings().Macros)
                    {
                        // Macros whose status is anything other than Normal are ignored.
                        if (macro.Status == ToolingStatus.Normal)
                        {
                            if (excludeList.Contains(macro.Name) == false)
                            {
                                PartMacroGroup group = macro.GetGroup();
                                PartMacroPosition position = macro.GetPosition();

                                PartBreak cut = null;

                                // Only Start and Front macros get a cut. Any other position leaves
                                // cut null, so that macro produces no error. A Start macro on a
                                // part with no normal front cut also gets null and is skipped.
                                if (position == PartMacroPosition.Start || position == PartMacroPosition.Front)
                                {
                                    cut = GetCutForMacro(macro, frontCut, backCut);
                                }

                                if (cut != null)
                                {
                                    // Macro types other than Milling and Coping never produce an
                                    // error.
                                    if (macro.Type == PartMacroType.Milling)
                                    {
                                        // Si le check des macros milling est demandé et que la contre-dépouille n'est pas valide
                                        // on ajoute une erreur
                                        if (millingMacro == true && CheckValidMillingMacro(macro, cut) == false)
                                        {
                                            PartError err = new PartError();

                                            err.ToolingId = macro.Id;
                                            err.Source = PartErrorSourceType.Tooling;
                                            result.Add(err);
                                            err.Message = "";
                                            err.DetailedError = PartDetailedErrorType.Undercut;
                                            // Milling failures are reported as MillingMacroError
                                            // and coping failures as MacroError, both with the
                                            // Undercut detail and an empty message.
                                            err.Error = PartErrorType.MillingMacroError;
                                        }
                                    }
                                    else if (macro.Type == PartMacroType.Coping)
                                    {
                                        // Si le check des macros coping est demandé et que la contre-dépouille n'est pas valide
                                        // on ajoute une erreur
                                        if (copingMacro == true && CheckValidCopingMacro(macro, cut) == false)
                                        {
                                            PartError err = new PartError();

                                            err.ToolingId = macro.Id;
                                            err.Source = PartErrorSourceType.Tooling;
                                            result.Add(err);
                                            err.Message = "";
                                            err.DetailedError = PartDetailedErrorType.Undercut;
                                            err.Error = PartErrorType.MacroError;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Returns true only when three conditions hold: the macro group is Flange or Web, the cut
        /// is a web cut, and the table has a row for the macro name and profile category whose
        /// REMBA_AUTORISEE value converts to true, with false passed as the fallback. Any other
        /// group, a non-web cut or a missing row gives false. It throws unless the macro is a
        /// milling macro at Start or Front and cut is not null, so callers must pass the cut chosen
        /// for that position.
        /// </summary>
        private
            bool CheckValidMillingMacro(PartMacro macro, PartBreak cut)
        {
            if ((macro == null)) { throw new ArgumentNullException(nameof(macro)); }
            PartMacroPosition position = macro.GetPosition();

            if (macro.Type != PartMacroType.Milling) { throw new ArgumentException(nameof(macro)); }
            if (position != PartMacroPosition.Front && position != PartMacroPosition.Start) { throw new ArgumentException(nameof(macro)); }

            if (cut == null) { throw new ArgumentNullException("cut"); }

            PartMacroGroup group = macro.GetGroup();

            if ((group == PartMacroGroup.Flange || group == PartMacroGroup.Web) && cut.Type == PartBreakType.Web)
            {
                // The table is loaded only when a Flange or Web macro meets a web cut, and it is
                // then reused.
                if (_wsMacro == null)
                {
                    _wsMacro = NormeLin.Plm.WsMacro.WsMacro_Factory.GetMcw1ByDefault(_cpyId);
                }

                // Rows.Find searches the table's primary key, whose columns must match these two
                // values in this order: macro name, then the profile category converted with
                // ToFnc.
                DataRow macroRow = _wsMacro.Rows.Find(new object[] { macro.Name, macro.Part.GetProfile().GetProfileCategory().ToFnc() });

                if (macroRow != null)
                {
                    return ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(macroRow["REMBA_AUTORISEE"], false);
                }
            }

            return false;
        }

        /// <summary>
        /// Accepts only Web coping macros on a web cut. The result then depends on the
        /// outside-section plane and on the sign of the cut's web angle. Any other plane, group or
        /// cut type returns false. A web angle of exactly zero is valid in every accepted branch.
        /// </summary>
        private
            bool CheckValidCopingMacro(PartMacro macro, PartBreak cut)
        {
            if ((macro == null)) { throw new ArgumentNullException(nameof(macro)); }
            PartMacroPosition position = macro.GetPosition();

            if (macro.Type != PartMacroType.Coping) { throw new ArgumentException(nameof(macro)); }
            if (position != PartMacroPosition.Front && position != PartMacroPosition.Start) { throw new ArgumentException(nameof(macro)); }

            if (cut == null) { throw new ArgumentNullException("cut"); }

            if (macro.GetGroup() == PartMacroGroup.Web && cut.Type == PartBreakType.Web)
            {
                PartPlane noseCoping = macro.GetPlane(SectionType.TopoOutside);

                // For example, with a Front plane, a Start macro is valid on a cut with web angle
                // 5 and invalid with -5, while a Front macro is the reverse. A Top plane swaps
                // both rules, so a Start macro with -5 is valid.
                switch (noseCoping)
                {
                    // Le plan est de face
                    case PartPlane.Front:
                        {
                            // Dans le cas d'un départ, si l'angle de l'âme (trou) est positif ou nul alors pas d'auto undercut.
                            if (position == PartMacroPosition.Start)
                            {
                                if (cut.WebAngle >= 0.0)
                                {
                                    return true;
                                }
                            }
                            else if (position == PartMacroPosition.Front)
                            {
                                if (cut.WebAngle <= 0.0)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                // The position checks at entry already allow only Start and Front,
                                // so this branch is reached only if those checks change.
                                throw new ArgumentException(nameof(macro));
                            }

                            // Si on ne sort pas là c'est que la contre-dépuille est invalide
                            break;
                        }

                    // Le plan est en haut
                    case PartPlane.Top:
                        {
                            if (position == PartMacroPosition.Start)
                            {
                                if (cut.WebAngle <= 0.0)
                                {
                                    return true;
                                }
                            }
                            else if (position == PartMacroPosition.Front)
                            {
                                if (cut.WebAngle >= 0.0)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                throw new ArgumentException(nameof(macro));
                            }
                            break;
                        }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a new set on every call, so a caller may change the returned set without
        /// affecting later calls. The default string comparer is ordinal and case-sensitive, so
        /// macro names must match exactly, including case.
        /// </summary>
        public static
            HashSet<string> GetMacroExcludeList()
        {
            HashSet<string> result = new HashSet<string>();

            result.Add("COPING10");
            result.Add("COPING12");
            result.Add("COPING13");
            result.Add("COPING20");
            result.Add("COPING20D");
            result.Add("COPING20F");
            result.Add("COPING20FD");
            result.Add("COPING20G");
            result.Add("COPING20GD");
            result.Add("COPING223");
            result.Add("COPING30");
            result.Add("COPING30B");
            result.Add("COPING31");
            result.Add("COPING31B");
            result.Add("COPING32");
            result.Add("COPING33");
            result.Add("COPING34");
            result.Add("COPING40");
            result.Add("COPING40B");
            result.Add("COPING50");
            result.Add("COPING50B");
            result.Add("COPING51");
            result.Add("COPING51B");
            result.Add("COPING52");
            result.Add("COPING53");
            result.Add("COPING54");
            result.Add("COPING60");
            result.Add("COPING61");
            result.Add("COPING62");
            result.Add("ICOPING10");
            result.Add("ICOPING12");
            result.Add("ICOPING13");
            result.Add("ICOPING20");
            result.Add("ICOPING20D");
            result.Add("ICOPING20F");
            result.Add("ICOPING20FD");
            result.Add("ICOPING20G");
            result.Add("ICOPING20GD");
            result.Add("ICOPING30");
            result.Add("ICOPING31");
            result.Add("ICOPING40");
            result.Add("ICOPING50");
            result.Add("ICOPING51");
            result.Add("ICOPING222");
            result.Add("ICOPING223");
            result.Add("ICOPING30B");
            result.Add("ICOPING31B");
            result.Add("ICOPING40B");
            result.Add("ICOPING50B");
            result.Add("ICOPING51B");
            result.Add("ICOPING32");
            result.Add("ICOPING33");

            return result;
        }

        /// <summary>
        /// Start macros take the front cut and Front macros take the back cut. Every other position
        /// returns null. If the chosen cut is itself null, the result is null too.
        /// </summary>
        public static
            PartBreak GetCutForMacro(PartMacro macro, PartBreak frontCut, PartBreak backCut)
        {
            if ((macro == null)) { throw new ArgumentNullException(nameof(macro)); }

            PartBreak result = null;

            PartMacroPosition position = macro.GetPosition();

            switch (position)
            {
                case PartMacroPosition.Start:
                    {
                        result = frontCut;
                        break;
                    }
                case PartMacroPosition.Front:
                    {
                        result = backCut;
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Keeps the first normal break on each side, in the order of the Breaks collection, and
        /// ignores later breaks on the same side. Breaks on sides other than Front and Back are
        /// skipped. An output stays null when the part has no toolings, no breaks or no normal
        /// break on that side.
        /// </summary>
        public static
            void GetCuts(Part part, out PartBreak frontCut, out PartBreak backCut)
        {
            if ((part == null)) { throw new ArgumentNullException(nameof(part)); }

            // Both outputs are cleared first, so they are assigned on every path out of the
            // method.
            frontCut = null;
            backCut = null;

            if (part.GetToolings() != null)
            {
                if (part.GetToolings().Breaks != null && part.GetToolings().Breaks.Count > 0)
                {
                    foreach (PartBreak cut in part.GetToolings().Breaks)
                    {
                        if (cut.Status == ToolingStatus.Normal)
                        {
                            if (cut.Side == PartBreakSide.Front)
                            {
                                if (frontCut == null)
                                {
                                    frontCut = cut;
                                }
                            }
                            else if (cut.Side == PartBreakSide.Back)
                            {
                                if (backCut == null)
                                {
                                    backCut = cut;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// Null until the first milling check that reaches the table lookup, and then shared by
        /// every later check on this instance.
        /// </summary>
        System.Data.DataTable _wsMacro;

        /// <summary>
        /// Always replaced by the constructor argument.
        /// </summary>
        int _cpyId = -1;
        #endregion
    }
}
