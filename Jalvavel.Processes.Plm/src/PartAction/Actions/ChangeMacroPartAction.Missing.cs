// ChangeMacroPartAction: the part action that gives the selected parts the CAM macros of a macro table, which 053's affair
// screen runs with the table its macro dialog (FormMacroManager) returns. In no part; written from its caller and from its
// sibling ChangeDrillingPartAction (the same form: the table as parameter, the update through Part_Row.UpdateMacro).
namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    using NormeLin.Plm.CamMacro;
    using NormeLin.Plm.Part;
    using System;

    public class ChangeMacroPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "ChangeMacro"; }
        }

        public ChangeMacroPartAction(IPartActionContext partActionForm, object parameter)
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
            CamMacro_Table camMacroTable = param as CamMacro_Table;
            if (camMacroTable != null)
            {
                bool result = false;
                OnInvokeMethod(() => result = partRow.UpdateMacro(camMacroTable));
                return result;
            }
            throw new InvalidOperationException();
        }

        protected override string GetDescription()
        {
            return PartActionTraductions.ChangeMacro;
        }
    }
}
