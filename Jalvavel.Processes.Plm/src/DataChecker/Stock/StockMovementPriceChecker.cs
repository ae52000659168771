/*
 * Runs a stock data check that, only in Check mode, reads the PMPUPDATE and PMPFIRST parameters of
 * the current company and, when both conditions hold, asks StockMovement_Factory to update stock
 * movement prices with PMP. Progress is reported in order through OnStarted, OnInitializing and
 * OnCompleted. Any exception is logged and reported through OnAborted instead of propagating to
 * the caller.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using NormeLin.Base.StockMovement;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.DataChecker.Stock
{
    [ApplicationProcessDescription("Stock", "Prix mouvement stock")]
    public class StockMovementPriceChecker : DataCheckerProcess
    {
        public override string Name => "StockMovementPriceChecker";

        /// <summary>
        /// Builds a progress text such as "3/10 Lignes vérifiées" from NbProcessed and NbTotal.
        /// </summary>
        private string GetSurCheckText()
        {
            return String.Format("{0}/{1} Lignes vérifiées", NbProcessed, NbTotal);
        }

        public override string Text => "Vérification du prix des mouvements de stock";

        protected override void OnRun(RunParam<Object, object> param)
        {
            var attribute = ApplicationProcessTools.GetDescription(this.GetType());
            // The start message joins the translated category and display name from the class
            // attribute, e.g. "Stock/Prix mouvement stock" before translation.
            OnStarted(String.Format("{0}/{1}", Traduction.TradWord(attribute.Category), Traduction.TradWord(attribute.DisplayName)));

            try
            {
                OnInitializing(Traduction.TradWord("En cours d'inistialisation"));

                // In any other mode nothing is read or updated, and the run goes straight to
                // completion.
                if (Mode == ValvoNia.Base.Enums.DataCheckerMode.Check)
                {
                    var updatePrice = false;
                    var pmp = false;

                    foreach (Param_Row param2 in new ValvoNia.Base.Collections.SortableBindingList<Param_Row>(Param_Factory.GetParams(new List<int>() { CurrentCompany.ID }, new List<String>() { "PMPUPDATE", "PMPFIRST" })))
                    {
                        // If a parameter row is missing, its flag stays false and no update runs.
                        // If a name appears in several rows, the last row read wins. pmp is true
                        // only when the PMPFIRST numeric value converts to 0.
                        if (param2.PRM_NAM.ToTrim() == "PMPUPDATE") updatePrice = param2.PRM_N.ToBoolean();
                        else if (param2.PRM_NAM.ToTrim() == "PMPFIRST") pmp = param2.PRM_N.ToInt32() == 0;
                    }

                    if (updatePrice && pmp) StockMovement_Factory.UpdateStockMovementsPriceWithPMP(null);
                }

                OnCompleted(Traduction.TradWord("Vérification terminée"));
            }
            catch (Exception ex)
            {
                // After a failure OnCompleted is never reached, so the run ends as aborted rather
                // than completed.
                OnLog(ex, "Une erreur s'est produite au cours de l'opération " + Name + ", contactez votre administrateur");
                OnAborted(ex);
            }
        }
    }
}
