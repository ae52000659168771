/*
 * Two part actions that set or clear the PCE_3D_CUT flag on a part row. Neither filters out
 * sub-assembly, complex or custom-profile rows. Each writes the flag inside OnInvokeMethod and
 * sets its result to true straight after the write. So the result becomes true only once the
 * delegate has run. When it stays false, an info entry naming the checked element is logged and
 * false is returned.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using Jalvavel.Processes;
using System.Windows.Forms;

namespace Jalvavel.Processes.Plm.PartAction.Actions._3DCuttingAction
{
    class Add3DCutingPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "Ajout 3D cutting"; }
        }

        public Add3DCutingPartAction(IPartActionContext partActionForm)
            : base(partActionForm)
        {

        }

        protected override string GetDescription()
        {
            return "Set PCE_3D_CUT to TRUE";
        }


        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            bool result = false;

            OnInvokeMethod(delegate
            {
                partRow.PCE_3D_CUT = true;
                result = true;
            });

            // Reached only when the delegate did not run to the point of setting result, since the
            // flag write itself reports no outcome.
            if (!result)
            {
                OnLog(LogEventType.Info, string.Format("Impossible de mettre à jour la pièce {0}. Erreur à l'initialisation des données utiles à la mise {1}.", checkedElementName, Traduction.TradWord("à jou")), "");

            }

            return result;
        }
    }

    /// <summary>
    /// Mirrors Add3DCutingPartAction but writes false instead of true; logging and result handling
    /// are the same.
    /// </summary>
    class Remove3DCuttingPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "Retirer 3D cutting"; }
        }

        public Remove3DCuttingPartAction(IPartActionContext partActionForm)
            : base(partActionForm)
        {

        }

        protected override string GetDescription()
        {
            return "Retirer PCE_3D_CUT à FALSE";
        }

        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            bool result = false;

            OnInvokeMethod(delegate
            {
                partRow.PCE_3D_CUT = false;
                result = true;
            });

            if (!result)
            {
                OnLog(LogEventType.Info, string.Format("Impossible de mettre à jour la pièce {0}. Erreur à l'initialisation des données utiles à la mise {1}.", checkedElementName, Traduction.TradWord("à jour")), "");

            }

            return result;
        }
    }
}
