/*
 * Part action that replaces a part's drilling with the CamDrilling_Table passed as the action
 * parameter, skipping parts it does not apply to.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    using ValvoNia.Base;
    using NormeLin.Plm.CamDrilling;
	using NormeLin.Plm.Part;
    using System;
    
    public class ChangeDrillingPartAction : PartActionBase{
        public override string Name {
            get { return "ChangeDrilling"; }
        }

        public ChangeDrillingPartAction(IPartActionContext partActionForm, object parameter)
            : base(partActionForm, parameter)
        {}

        /// <summary>
        /// Returns false without changes for sub-assembly, complex or custom-profile rows, but
        /// these checks run only when the row has a PartViewRow. A parameter that is not a
        /// CamDrilling_Table, including null, raises InvalidOperationException.
        /// </summary>
        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            if (partRow.PartViewRow != null)
            {
                if (partRow.PartViewRow.RowIsSubAssembly) return false;
                if (partRow.IsComplex) return false;                // if is Complex Part Not change Drilling 
                if (partRow.IsCustomProfile)return false;
            }

            CamDrilling_Table camDrillingTable = param as CamDrilling_Table;
            
            if (camDrillingTable != null)
            {
                bool result = false;

                // result is set inside the delegate, so it stays false if OnInvokeMethod never
                // runs it.
                OnInvokeMethod(() => result = partRow.UpdateDrilling(camDrillingTable));
            
                return result;
            }

            throw new InvalidOperationException();
        }
        

        protected override string GetDescription()
        {
            return PartActionTraductions.ChangeDrilling;
        }

    }
}
