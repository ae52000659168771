/*
 * Part action that sets a part's tooling processes. It sets either the mark process alone or, from
 * a ChangeToolingProcessPartActionArgs, the scribing, mark, macro type and inline and outline
 * chamfer processes together. Setter results are ORed, so a row counts as changed when any setter
 * reports a change. Macro technologies for the current company are loaded once and cached in a
 * field for later rows. Undefined macros are reported as warnings through OnLog, which the
 * constructors enable with LogEnabled.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Cam.Blocs;
    using NormeLin.Base.MacroTechnologies;
    using NormeLin.Plm.Part;
    using NormeLin.Plm.WsMacro;
    using System;
    using System.Collections.Generic;

    public class ChangeToolingProcessPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "ChangeToolingProcess"; }
        }

        public ChangeToolingProcessPartAction(IPartActionContext partActionForm, object parameter)
            : base(partActionForm, parameter)
        {
            LogEnabled = true;
        }

        public ChangeToolingProcessPartAction(IPartActionContext partActionForm, ChangeToolingProcessPartActionArgs args)
            : base(partActionForm, args)
        {
            LogEnabled = true;
        }

        /// <summary>
        /// Unlike the skips in the other part actions, complex and custom-profile parts raise
        /// InvalidOperationException here, whether or not the row has a PartViewRow. Any parameter
        /// of another type, or null, does the same.
        /// </summary>
        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            if (partRow.IsComplex) throw new InvalidOperationException();            // if is Complex Part Not change ToolingProcess 
            if (partRow.IsCustomProfile) throw new InvalidOperationException();

            if (param is MarkProcess)
            {
                bool result = false;
                MarkProcess markProcess = (MarkProcess)param;

                OnInvokeMethod(() => result |= partRow.SetMarkProcess(markProcess));

                return result;
            }

            if (param is ChangeToolingProcessPartActionArgs)
            {
                bool result = false;
                ChangeToolingProcessPartActionArgs args = (ChangeToolingProcessPartActionArgs)param;

                // Each setter runs in its own OnInvokeMethod call and ORs into result, so a false
                // from a later setter cannot clear a change found earlier.
                OnInvokeMethod(() => result |= partRow.SetScribingProcess(args.ScribingProcess));
                OnInvokeMethod(() => result |= partRow.SetMarkProcess(args.MarkProcess));
                
                // The list is fetched on the first args-branch row and reused for every later row
                // handled by this action instance.
                if (macroTechnologies == null) macroTechnologies = NormeLin.Plm.WsMacro.WsMacro_Factory.GetMacroTechnologies(ValvoNia.Base.CurrentCompany.ID);

                HashSet<string> macroUndefined = new HashSet<string>();
                // An explicit choice is cast to MacroType by its underlying value and applied;
                // Default lets SetDefaultMacroType choose each part's macro instead. Either call
                // fills macroUndefined through its out parameter, and a non-empty set is logged as
                // a warning.
                if (args.MacroProcess != MacroProcessTooling.Default)
                {
                    OnInvokeMethod(() => result |= partRow.SetMacroType((ValvoNia.Cad.Cam.Blocs.MacroType)args.MacroProcess, macroTechnologies, out macroUndefined));
                    if (macroUndefined != null && macroUndefined.Count > 0)
                    {
                        // The warning text combines the element name, the translated cancel label
                        // and the undefined names joined by ", "; for example {"A","B"} gives "A,
                        // B".
                        OnLog(LogEventType.Warning, String.Format(PartActionTraductions.ProductionTreeAction_NoMachineMacro, checkedElementName, ValvoNia.Base.Traduction.TradWord(PartActionTraductions.LabelCancel), String.Join(", ", macroUndefined)));
                    }   
                }
                else
                {
                    OnInvokeMethod(() => result |= partRow.SetDefaultMacroType(macroTechnologies, out macroUndefined));
                    if (macroUndefined != null && macroUndefined.Count > 0)
                    {
                        OnLog(LogEventType.Warning, String.Format(PartActionTraductions.ProductionTreeAction_NoMachineMacro, checkedElementName, ValvoNia.Base.Traduction.TradWord(PartActionTraductions.LabelCancel), String.Join(", ", macroUndefined)));
                    }   
                 
                }

                OnInvokeMethod(() => result |= partRow.SetInlineChamferProcess(args.InlineChamferProcess));
                OnInvokeMethod(() => result |= partRow.SetOutlineChamferProcess(args.OutlineChamferProcess));

                return result;
            }

            throw new InvalidOperationException();
        }

        protected override string GetDescription()
        {
            return PartActionTraductions.ChangeToolingProcess;
        }

        private IMacroTechnologiesList macroTechnologies;
    }

    /// <summary>
    /// Event data whose Result starts as FillMacroTableResult.No until a handler sets it.
    /// </summary>
    public class FillMacroTableEventArgs : EventArgs
    {
        public FillMacroTableResult Result
        {
            get { return result; }
            set { result = value; }
        }
        private FillMacroTableResult result = FillMacroTableResult.No;
    }

    /// <summary>
    /// Settings read by the args branch of ChangeToolingProcessPartAction.ActionPartRow; a
    /// MacroProcess equal to MacroProcessTooling.Default selects the default macros per part.
    /// </summary>
    public class ChangeToolingProcessPartActionArgs
    {
        public ScribingProcess ScribingProcess
        {
            get { return scribingProcess; }
            set { scribingProcess = value; }
        }
        private ScribingProcess scribingProcess;

        public MarkProcess MarkProcess
        {
            get { return markProcess; }
            set { markProcess = value; }
        }
        private MarkProcess markProcess;

        public MacroProcessTooling MacroProcess
        {
            get { return macroProcess; }
            set { macroProcess = value; }
        }
        private MacroProcessTooling macroProcess;

        public ContourProcess InlineChamferProcess
        {
            get { return inlineChamferProcess; }
            set { inlineChamferProcess = value; }
        }
        private ContourProcess inlineChamferProcess;
        public ContourProcess OutlineChamferProcess
        {
            get { return outlineChamferProcess; }
            set { outlineChamferProcess = value; }
        }
        private ContourProcess outlineChamferProcess;
    }
}
