// ChangeCuttingPartAction: the part action that gives the selected parts the cuts of a cutting table, which 053's affair
// screen runs with the table its cutting dialog (FormCuttingManager.CamCuttingTable) returns. In no part; written from its
// caller and from its siblings ChangeDrillingPartAction/ChangeMacroPartAction (the same form: the table as parameter, the
// update through Part_Row.UpdateCutting).
namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    using NormeLin.Plm.CamCutting;
    using NormeLin.Plm.Part;
    using System;

    public class ChangeCuttingPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "ChangeCutting"; }
        }

        public ChangeCuttingPartAction(IPartActionContext partActionForm, object parameter)
            : base(partActionForm, parameter)
        { }

        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            if (partRow.PartViewRow != null)
            {
                if (partRow.PartViewRow.RowIsSubAssembly) return false;
                if (partRow.IsComplex) return false;
                if (partRow.IsCustomProfile) return false;
            }
            CamCutting_Table camCuttingTable = param as CamCutting_Table;
            if (camCuttingTable != null)
            {
                bool result = false;
                OnInvokeMethod(() => result = partRow.UpdateCutting(camCuttingTable));
                return result;
            }
            throw new InvalidOperationException();
        }

        protected override string GetDescription()
        {
            return PartActionTraductions.ChangeCutting;
        }
    }
}
