/*
 * Checks one PLM part row and returns the errors found for it. CheckPartError loads the row's
 * Cam3D model and runs the part's own CheckPart. Unless the profile is a pallet profile, it also
 * tests the marking, drilling, scribing and milling tooling solids of each group against the part
 * solid, collecting those results separately and converting them in one step. It then adds macro
 * overlap errors, forbidden child-macro names and period errors, and, when the matching Param
 * flags are set, errors read from the Minosse logs. An exception in the solid checks becomes one
 * system-type checking error and the later checks still run; any other exception adds a single
 * PartError with System detail.
 */
using Data = NormeLin;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base.EventClass;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Minosse;
using Jalvavel.Processes.Plm.NotchTool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using System.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, UpdateData[]>
    {
        public override string Text { get { return H.I(2,"Verifica particolare"); } }
        public override string Name { get { return H.I(4,"Controllo particolare"); } }

        public CheckPartProcess()
            : base()
        {
            TradStatus = false;
        }

        // Primo passaggio: crea la lista degli errori generici
        // Creo la lista degli errori particolari in base a parametri cam3d
        private PartError[] CheckPartError(Part_Row part, MinosseLogFile minosseMacroLog, MinosseLogFile minosseMillingLog, MinosseLogFile minosseNotchLog, MinosseLogFile minosseHolesLog, Design d, bool checkTrueScrib, bool checkFalseScrib)
        {
            // The null check runs before Param.PartChecking is read, so a null part throws even
            // when part checking is turned off.
            if (part == null) throw new ArgumentNullException(H.I(1, "part"));

            // Lista utilizzata per la creazione degli errori
            List<PartError> errors = new List<PartError>();

            // With PartChecking off nothing is loaded or checked and the caller gets an empty
            // array.
            if (Param.PartChecking)
            {
                try
                {
                    // Carico il part cam3d
                    Cam3D cam3d = ((Cam3DRowManager)part.GetManager(true)).GetCam3D(Data.Cam3DUpdateLevel.Full );

                    // A null Cam3D skips every check, including the macro and Minosse ones, so the
                    // result is empty rather than an error.
                    if (!ReferenceEquals(cam3d, null))
                    {
                        // Parte del particolare
                        Part p = cam3d.ProjectStructure.Parts.GetFirst();

                        List<PartCheckingError> projectErrors = new List<PartCheckingError>();

                        try
                        {
                            // Ottengo l'oggetto CheckPart
                            cc checkPart = cc.Build(p, d);

                            // Clearing first makes the errors copied below come only from this
                            // CheckPart call, not from an earlier run on the same part.
                            p.GetErrors().Clear();
                            
                            
                            // Controllo particolare + controlli utensili
                            if (!p.CheckPart())
                            {
                                // Generazione la lista ordinata degli errori
                                // Popoliamo la lista degli errori rilevati
                                if (p.GetErrors() != null && p.GetErrors().Count > 0)
                                    foreach (var pieceError in p.GetErrors())
                                        errors.Add(pieceError);                                    
                            }


                            // For a pallet profile only a log message is produced here; the four
                            // tooling loops are skipped, but the part's own errors and the macro
                            // and Minosse checks after the inner try still apply.
                            if (p.GetProfile().GetProfileCategory() == Profile_Category.Pallet)
                            {
                                OnLog(LogEventType.Message, H.I(3, "Nessun controllo effettuato per particolare ") + part.Name + H.I(5, " creato per il pallet di pacco"), "");
                            }
                            else
                            {
                            #region Controllo opere

                            // Errori di marchatura
                            if (checkPart.MarkingSolidList != null)
                            {
                                // Each marking group is checked with its positive and negative
                                // solids; this is the only one of the four checks that also
                                // receives the design.
                                foreach (var group in checkPart.MarkingSolidList.Keys)
                                {
                                    Dictionary<ToolingSolidType, List<Solid>> toolingSolids = new
                                    Dictionary<ToolingSolidType, List<Solid>>();

                                    toolingSolids.Add(ToolingSolidType.Positive, checkPart.GetToolingSolids(group, ToolingSolidType.Positive));
                                    toolingSolids.Add(ToolingSolidType.Negative, checkPart.GetToolingSolids(group, ToolingSolidType.Negative));

                                    PartCheckingError[] checkingErrors = CheckPartProfileTool(checkPart.PartSolid, checkPart.MarkingSolidList, group, toolingSolids, d);

                                    projectErrors.AddRange(checkingErrors);
                                }
                            }

                            // Errori di forare
                            if (checkPart.DrillingSolidList != null)
                            {
                                // Drilling groups carry a third solid set, Tap, beside the
                                // positive and negative ones, and are checked by CheckToolings.
                                foreach (var group in checkPart.DrillingSolidList.Keys)
                                {
                                    Dictionary<ToolingSolidType, List<Solid>> toolingSolids = new
                                    Dictionary<ToolingSolidType, List<Solid>>();

                                    toolingSolids.Add(ToolingSolidType.Positive, checkPart.GetToolingSolids(group, ToolingSolidType.Positive));
                                    toolingSolids.Add(ToolingSolidType.Tap, checkPart.GetToolingSolids(group, ToolingSolidType.Tap));
                                    toolingSolids.Add(ToolingSolidType.Negative, checkPart.GetToolingSolids(group, ToolingSolidType.Negative));

                                    PartCheckingError[] checkingErrors = CheckToolings(checkPart.PartSolid, checkPart.DrillingSolidList, group, toolingSolids);

                                    projectErrors.AddRange(checkingErrors);
                                }
                            }

                            // Errori di scribare
                            if (checkPart.ScribingSolidList != null)
                            {
                                // Scribing groups pass the checkTrueScrib and checkFalseScrib
                                // flags straight through to the CheckPart overload that does the
                                // solid test.
                                foreach (var group in checkPart.ScribingSolidList.Keys)
                                {
                                    Dictionary<ToolingSolidType, List<Solid>> toolingSolids = new
                                    Dictionary<ToolingSolidType, List<Solid>>();

                                    toolingSolids.Add(ToolingSolidType.Positive, checkPart.GetToolingSolids(group, ToolingSolidType.Positive));
                                    toolingSolids.Add(ToolingSolidType.Negative, checkPart.GetToolingSolids(group, ToolingSolidType.Negative));

                                    PartCheckingError[] checkingErrors = CheckPart(checkPart.PartSolid, checkPart.ScribingSolidList, group, toolingSolids, checkTrueScrib, checkFalseScrib );

                                    projectErrors.AddRange(checkingErrors);
                                }
                            }

                            // Errori di fresare
                            if (checkPart.MillingSolidList != null)
                            {
                                // Milling keys are curves rather than groups, but they are looked
                                // up in GetToolingSolids in the same way, with Positive, Tap and
                                // Negative sets.
                                foreach (var curve in checkPart.MillingSolidList.Keys)
                                {
                                    Dictionary<ToolingSolidType, List<Solid>> toolingSolids = new
                                    Dictionary<ToolingSolidType, List<Solid>>();

                                    toolingSolids.Add(ToolingSolidType.Positive, checkPart.GetToolingSolids(curve, ToolingSolidType.Positive));
                                    toolingSolids.Add(ToolingSolidType.Tap, checkPart.GetToolingSolids(curve, ToolingSolidType.Tap));
                                    toolingSolids.Add(ToolingSolidType.Negative, checkPart.GetToolingSolids(curve, ToolingSolidType.Negative));

                                    PartCheckingError[] checkingErrors = InitErrorToolingSolidsHelper(checkPart.PartSolid, checkPart.MillingSolidList, curve, toolingSolids);

                                    projectErrors.AddRange(checkingErrors);
                                }
                            }
                            #endregion
                            }
                        }
                        catch (PartCheckingException ex)
                        {
                            // A PartCheckingException stops all remaining groups and categories,
                            // but the checking errors already gathered from earlier groups stay in
                            // projectErrors next to the one carried by the exception.
                            projectErrors.Add(ex.CheckingError);
                        }
                        catch (Exception)
                        {
                            // Any other exception is reduced to one checking error whose only set
                            // field is its error type.
                            PartCheckingError checkingError = new PartCheckingError();
                            checkingError.ErrorType = bz.System;
                            projectErrors.Add(checkingError);
                        }

                        // Errors from the solid checks are collected separately and converted in
                        // one step here. A PartCheckingException or an unexpected exception still
                        // keeps the macro and log checks below running.
                        errors.AddRange(ConvertErrorArrayToPartError(projectErrors));

                        // Controllo tagli asole
                        CheckMacroError(p, errors);

                        // Controlli asole figlie
                        CheckMacroChildError(p, errors);

                        // Controllo periodi di tornitura
                        CheckMacroPeriodError(p, errors);


                        // Each Minosse log is read only when its own flag is on and tagged with
                        // its own error type; for example, with only CheckNotch set, just
                        // minosseNotchLog is parsed and its entries are added as NotchError.
                        if (Param.CheckCoping)
                        {
                            // Analisi del minosse coping
                            GetMinosseLog(minosseMacroLog, errors, p, PartErrorType.MacroError);

                        }
                        if (Param.CheckMillingMacro)
                        {
                            // Analisi del minosse False Bevel
                            GetMinosseLog(minosseMillingLog, errors, p, PartErrorType.MillingMacroError);
                            // Besides the milling log, the virtual-profile integrity check of the
                            // part's milling macros is added under the same flag.
                            errors.AddRange(CheckMinosseMillingLogVirtualProfile(p));
                        }
                        if (Param.CheckNotch)
                        {
                            // Analisi del minosse NOTCH
                            GetMinosseLog(minosseNotchLog, errors, p, PartErrorType.NotchError);
                        }
                        if (Param.CheckHolesMinosse)
                        {
                            // Analisi del minosse DRILLING
                            GetMinosseLog(minosseHolesLog, errors, p, PartErrorType.HoleError);
                        }
                    }
                }
                catch (Exception)
                {
                    // Reached for failures outside the inner try, such as loading, the macro
                    // checks or log parsing; errors already in the list are kept and this one is
                    // appended after them.
                    PartError error = new PartError();

                    error.Error = PartErrorType.PartError;
                    error.DetailedError = PartDetailedErrorType.System;

                    errors.Add(error);
                }
            }

            return errors.ToArray();
        }

        /// <summary>
        /// Wraps the part in a one-element array for CheckMillingMacroIntegrity and returns that
        /// part's list; any result with other than exactly one entry gives an empty list. The
        /// returned list is the dictionary's own value.
        /// </summary>
        private static List<PartError> CheckMinosseMillingLogVirtualProfile(Part profileError)
        {
            if (profileError == null) throw new ArgumentNullException("profileError");

            Dictionary<Part, List<PartError>> dicVirtualProfile = PartMacro.CheckMillingMacroIntegrity(new[] { profileError });
            if (dicVirtualProfile.Count != 1) return new List<PartError>();

            var pair1 = dicVirtualProfile.First();

            return pair1.Value;
        }

        /// <summary>
        /// The params array is empty when called with no types, as CheckPartError does, so every
        /// macro is compared and each issue is typed PartError. When types are given, only Coping
        /// and Milling are allowed, and other values throw before any work.
        /// </summary>
        private static void CheckMacroError(Part profileError, List<PartError> errors, params PartMacroType[] macroType)
        {
            // Controllo nullità parametri
            if (profileError == null) throw new ArgumentNullException("profileError");
            if (errors == null) throw new ArgumentNullException("errors");
            if (macroType != null)
                foreach (PartMacroType macro in macroType)
                    if (macro != PartMacroType.Coping && macro != PartMacroType.Milling)
                        throw new ArgumentException(H.I(6, "Uno dei MacroType è diverso da Macro o FalseBevel"));

            if (profileError.GetToolings() != null)
            {
                if (profileError.GetToolings().Macros != null)
                {
                    // Preleviamo la lista delle macro
                    List<PartMacro> palettes = new List<PartMacro>();

                    // Macros whose type is not requested are dropped here, so the indices used
                    // below refer to this filtered list, not to the part's full macro list.
                    foreach (PartMacro palette in profileError.GetToolings().Macros)
                    {
                        // Se è presente un tipo o più tipi, le asolature non compatibili saranno ignorate
                        if (macroType != null)
                        {
                            // Evitiamo di calcolare gli errori delle macro non richieste
                            if (macroType.Count() != 0)
                                // Il tipo di macro richiesto?
                                if (!macroType.Contains(palette.Type)) continue;
                        }

                        palettes.Add(palette);
                    }


                    // Holds the filtered indices of macros found to clash; as a set, each macro
                    // yields at most one error however many others it meets.
                    HashSet<int> indexMacroIssue = new HashSet<int>();

                    // Each macro i, from the last down to the second, is compared with the earlier
                    // macros j from i-1 down to 0, and the first pair CheckPartMacroIntegrity
                    // reports stops the inner loop and flags i. Example with three macros where
                    // only 2 and 0 clash: i=2 tries j=1 and then j=0, which flags 2; i=1 tries j=0
                    // with no result. The earlier macro of a pair is not flagged, so index 0 never
                    // is.
                    if (palettes.Count > 1)
                    {
                        // Controllo skipinig dei solidi
                        for (int i = palettes.Count - 1; i >= 1; i--)
                        {
                            PartMacro p1 = palettes[i];

                            for (int j = i - 1; j >= 0; j--)
                            {
                                PartMacro p2 = palettes[j];

                                if (CheckPartMacroIntegrity(p1, p2))
                                {
                                    if (indexMacroIssue.Contains(i)) break;

                                    indexMacroIssue.Add(i);
                                    break;
                                }
                            }
                        }
                    }

                    // One error is created per flagged macro, in the set's enumeration order
                    // rather than in macro order.
                    foreach (int macroIndex in indexMacroIssue)
                    {
                        PartError error = new PartError();

                        // With a type filter, the filter admits only Coping or Milling macros, so
                        // one of the two branches below always sets the error type.
                        if (macroType == null || macroType.Count() == 0)
                            error.Error = PartErrorType.PartError;
                        else
                        {
                            PartMacroType type = palettes[macroIndex].Type;

                            if (type == PartMacroType.Coping)
                            {
                                error.Error = PartErrorType.MacroError;
                            }
                            else if (type == PartMacroType.Milling)
                            {
                                error.Error = PartErrorType.MillingMacroError;
                            }

                        }

                        // Id and Name identify the later macro of the clashing pair, the one whose
                        // index was flagged.
                        error.ToolingId = palettes[macroIndex].Id;
                        error.Message = palettes[macroIndex].Name;
                        error.DetailedError = PartDetailedErrorType.ToolingIntersection;

                        errors.Add(error);
                    }
                }
            }
        }


        /// <summary>
        /// Flags every macro of type Macro whose name is one of four fixed names; each match adds a
        /// PartError with IncompatibleMacro detail carrying that macro's Id and Name. A part with
        /// no toolings or no macros adds nothing.
        /// </summary>
        private static void CheckMacroChildError(Part profileError, List<PartError> errors, params PartMacroType[] macroType)
        {
            if (profileError == null) throw new ArgumentNullException("profileError");
            if (errors == null) throw new ArgumentNullException("errors");

            if (profileError.GetToolings() != null)
            {
                if (profileError.GetToolings().Macros != null)
                {
                    #region Check figlio!=madre
                    // The four names are obtained from H.I calls with fixed literals and compared
                    // with each macro's Name.
                    var childsMacro = new HashSet<string>();

                    childsMacro.Add(H.I(10,"AlaMista"));
                    childsMacro.Add(H.I(9,"TrancioPosteriore"));
                    childsMacro.Add(H.I(7,"Piastra"));
                    childsMacro.Add(H.I(8,"DoubleAlaMista"));


                    foreach (var macro in profileError.GetToolings().Macros)
                    {
                        // Coping, Milling and any other macro types are skipped, so only plain
                        // Macro entries can match a name.
                        if (macro.Type != PartMacroType.Macro) continue;

                        // The set uses the default string comparer, so the match is exact and
                        // case-sensitive; a name differing only in case is not flagged.
                        if (childsMacro.Contains(macro.Name))
                        {
                            PartError error = new PartError();

                            error.Error = PartErrorType.PartError;
                            error.ToolingId = macro.Id;

                            error.Message = macro.Name;
                            error.DetailedError = PartDetailedErrorType.IncompatibleMacro;

                            errors.Add(error);
                        }
                    }
                    #endregion
                }
            }
        }
    }
}
