/*
 * Declares change events for the selected project, drawing, assembly, part and level, and
 * overrides Load to finish the form's setup after the base load. Load adds one translated log
 * column to each of the three ventilation error buttons, ties the MEF builder button to the
 * modification right, and loads the tooling table only when tooling codes are not displayed.
 */
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin.Base.Tooling;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;

namespace Jalvavel.Forms.Plm
{

    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Evenements

        #region Evenement définit que le projet a chnagé

        public event System.EventHandler SelectedProjectChanged;

        #endregion

        #region Evenement définit que le plan a été chargé
        public event System.EventHandler SelectedDrawingChanged;


        #endregion

        #region Evenement définit que l'assemblage a chnagé

        public event System.EventHandler SelectedAssemblyChanged;

        #endregion

        #region Evenement définit que la pièce a chnagé

        public event System.EventHandler SelectedPartChanged;

        #endregion

        #region Evenement définit que le niveau a chnagé
        public event System.EventHandler SelectedLevelChanged;
        #endregion

        #endregion

        #region Bouton bouton erreur de ventilation

        public override void Load()
        {
            // Runs first so the base setup is done before the buttons get their columns.
            base.Load();

            // A new column object is built inside the loop, so each button has its own instance.
            foreach (SPVentilationButton spVButton in new System.Collections.Generic.List<SPVentilationButton>() { base.Form.btnProjectVentilationError,
                                                                                                                      base.Form.btnDrawingVentilationError,
                                                                                                                      base.Form.btnAssemblyVentilationError})
            {
                SPVentilationColumn spvCol = new SPVentilationColumn();
                // Shows the LOG field, translated automatically, 130 wide, with totals turned off.
                spvCol.DataColumn = "LOG";
                spvCol.AutoTrad = true;
                spvCol.Width = 130;
                spvCol.Titre = Traduction.TradWord("Information");
                spvCol.CalcTotal = false;
                spVButton.AddColumn(spvCol);
            }

            #region Btn Mef Builder
            // Without the bModification right, the MEF builder button stays disabled.
            this.Form.btnMEFBuilder.Enabled = this.Function.bModification;
            #endregion

            #region Tooling
            // When tooling codes are hidden, toolingTable is filled here; otherwise this leaves it
            // unchanged.
            if (!Param.DisplayToolingCod)
            {
                toolingTable = Tooling_Factory.GetToolingWithCodOrderByTolCor();
            }
            #endregion

        }
        #endregion

    }
}
