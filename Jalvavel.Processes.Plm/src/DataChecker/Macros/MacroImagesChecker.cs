/*
 * Runs a data check on imported macro images by handing the work to a MacroUpdateImagesProcess and
 * passing its events on as its own. OnRun builds the arguments from the checker's Mode, announces
 * start and initialization, subscribes handlers to the inner process, then runs it inside a using
 * block. Each handler forwards one inner event to the matching On* method. The aborted handler
 * also sets innerAborted, so OnRun skips its own final completion message.
 */
using Core = ValvoNia;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Macro;
using Jalvavel.Processes.Plm.Macro.Helpers;
using System;


namespace Jalvavel.Processes.Plm.DataChecker.Macros
{
    [ApplicationProcessDescription("Macros", "Verification des images macros importees", true, true, null, null)]
    public class MacroImagesChecker : DataCheckerProcess
    {
        public override string Name => abc.lch(79077);
        public override string Text => abc.lch(78984);

        /// <summary>
        /// Set by Process_Aborted during the inner run, and read by OnRun afterwards to decide
        /// whether to raise its own completion.
        /// </summary>
        private bool innerAborted;

        public MacroImagesChecker() : base()
        { }

        protected override void OnRun(RunParam<Object, Object> param)
        {

            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(GetType());


            // The fourth argument is true only in Analysis mode; the other values are the same for
            // every run.
            MacroUpdateImagesArgs args = new MacroUpdateImagesArgs(-1, null, false, (Mode == Core.Base.Enums.DataCheckerMode.Analysis), true);
            // Correction mode also turns on ForceDeletion on top of the constructed arguments,
            // while Analysis keeps whatever the constructor set.
            if (Mode == Core.Base.Enums.DataCheckerMode.Correction)
            {
                args.ForceDeletion = true;
            }

            OnStarted(String.Format(abc.lch(79009), Core.Base.Traduction.TradWord(description.Category), Core.Base.Traduction.TradWord(description.DisplayName)));
            OnInitializing(Core.Base.Traduction.TradWord(abc.lch(79038)));

            using (MacroUpdateImagesProcess proc = new MacroUpdateImagesProcess())
            {
                proc.Log += ResolveOnLog;
                proc.ProgressChanged += ResolveOnProgressChanged;
                proc.Aborted += Process_Aborted;
                proc.Completed += Process_Completed;
                proc.Working += Process_Working;
                // Reset just before Run so that an abort from an earlier run of this same instance
                // cannot suppress the completion of this one.
                innerAborted = false;
                proc.Run(args);
            }
            // This completion message is raised after the inner process finishes without aborting,
            // so listeners may see a completion from the inner process first and then this one.
            if (!innerAborted)
                OnCompleted(abc.lch(78917) + MacroProcessHelper.MacroImageFolderName + abc.lch(78964));
        }


        private void ResolveOnLog(object sender, LogEventArgs e)
        {
            OnLog(sender, e);
        }

        private void ResolveOnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(sender, e);
        }

        /// <summary>
        /// Besides logging and forwarding the abort with its exception, this is the only place
        /// where innerAborted becomes true.
        /// </summary>
        private void Process_Aborted(object sender, AbortedEventArgs e)
        {
            innerAborted = true;
            OnLog(e.Exception, abc.lch(78966) + Name + abc.lch(78868));
            OnAborted(e.Exception);
        }

        private void Process_Completed(object sender, CompletedEventArgs e)
        {
            OnCompleted(e.StatusText);
        }

        private void Process_Working(object sender, WorkingEventArgs e)
        {
            OnWorking(e.StatusText);
        }
    }
}
