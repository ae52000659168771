/*
 * Applies the chamfer table passed as the action parameter to each eligible part row.
 * Sub-assembly, complex and custom-profile rows are skipped with false. Otherwise UpdateChamfer
 * runs inside OnInvokeMethod, and its outcome is what the action returns.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm;
using NormeLin.Plm.CamChamfer;
using NormeLin.Plm.Part;
using Jalvavel.Processes;
using System;
using System.Windows.Forms;

namespace Jalvavel.Processes.Plm.PartAction.Actions.ChangeChamferPartAction
{
    public class ChangeChamferPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "Changer le oreilles"; }
        }
        public ChangeChamferPartAction(IPartActionContext partActionForm, object parameter)
            : base(partActionForm, parameter)
        {

        }

        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            // The exclusion only applies when a view row exists; a row with no PartViewRow is
            // never checked for complexity or custom profile and goes on to the update.
            if (partRow.PartViewRow != null &&
                (partRow.PartViewRow.RowIsSubAssembly ||
                partRow.IsComplex || partRow.IsCustomProfile))
            {
                return false;
            }
            CamChamfer_Table camChamferTable = param as CamChamfer_Table;

            // A null parameter, or one of another type, throws instead of returning false.
            if (camChamferTable == null)
                throw new InvalidOperationException();


            // Stays false unless the delegate runs and UpdateChamfer reports success.
            bool result = false;
            OnInvokeMethod(delegate
            {
                result = partRow.UpdateChamfer(camChamferTable);
            });

            return result;
        }


        protected override string GetDescription()
        {
            return "Change the chamfer";
        }
    }
}
