/*
 * Part action that updates a part with scribings through a LeadCutConverter configured by
 * ScribingConversionOptions, and logs and swallows any failure during conversion.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    using ValvoNia.Base;
    using NormeLin.Plm.Part;
    using System;

    public class ConvertToScribingPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "ConvertToScribing"; }
        }

        public ConvertToScribingPartAction(IPartActionContext partActionForm, object parameter)
            : base(partActionForm, parameter)
        {}

        /// <summary>
        /// Throws ScribingConversionOptionsException when the parameter is not
        /// ScribingConversionOptions or fails Validate.
        /// </summary>
        protected override void OnProcessStarting(object param)
        {
            base.OnProcessStarting(param);
            ScribingConversionOptions options = param as ScribingConversionOptions;
            if (options == null || !options.Validate())
                throw new ScribingConversionOptionsException();
        }
        
        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            bool result = false;

            if (partRow.PartViewRow != null)
            {
                if (partRow.PartViewRow.RowIsSubAssembly) return false;
                if (partRow.IsComplex) return false;
                if (partRow.IsCustomProfile) return false;
            }
            
            // Validation and the base start-up step rerun for every row. An options exception
            // thrown here is outside the try block, so it reaches the caller.
            OnProcessStarting(param);
            
            LeadCutConverter converter = new LeadCutConverter(partRow, param as ScribingConversionOptions);
            
            try
            {
                converter.Load();
                // Cancellation is checked between Load and the update. The
                // OperationCanceledException lands in the catch below, so a cancelled row is
                // logged and returns false.
                if (Cancel) throw new System.OperationCanceledException();
                OnInvokeMethod(() => result = converter.UpdatePartWithScribings());

            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "", "");

            }
            finally
            {
                // The converter is disposed whether the update succeeds, fails or is cancelled.
                if (converter != null)
                    converter.Dispose();
            }

            return result;
        }


        protected override string GetDescription()
        {
            return PartActionTraductions.UpdatePartDescription;
        }
    }
}
