/*
 * Reports parent parts whose bill of materials holds repeated items, or runs a bulk correction
 * when the checker is in fix mode. In check mode, OnRun reads one error row per item occurrence
 * from Part_Factory.GetItemQuantityError. It groups consecutive rows that share a parent ID and
 * collects each group's distinct items. When the parent ID changes, and again after the last row,
 * it passes the finished group to LogDuplicatedItems, which writes one warning per parent.
 * Grouping depends on row order: rows for one parent that are not adjacent produce separate
 * warnings.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Processes.Plm.DataChecker.Parts
{
    [ApplicationProcessDescription("Pieces", "Item/Quantite", true, true)]
    public class PartItemQuantityChecker : DataCheckerProcess
    {
        public override string Name { get { return "Item/Quantite"; } }
        public override string Text { get { return "Pièces : Item/Quantite"; } }

        public PartItemQuantityChecker()
        { }

        private string GetProgressText()
        { return string.Format("Items traités : {0}/{1}", NbProcessed, NbTotal); }

        /// <summary>
        /// Builds a single warning for one parent. Every argument must be non-null and non-empty,
        /// and the caller passes items that are already deduplicated, so each item name appears
        /// once, one per line.
        /// </summary>
        private void LogDuplicatedItems(Element pceRoot, Element pceParent, Element[] itemQuantities)
        {
            if (itemQuantities == null)
                throw new ArgumentNullException("itemQuantities must be not null");
            if (itemQuantities.Length == 0)
                throw new InvalidOperationException("itemQuantities must be not null");
            if (pceRoot == null || pceRoot == Element.Null)
                throw new ArgumentNullException("pceRoot must be not null");
            if (pceParent == null || pceParent == Element.Null)
                throw new ArgumentNullException("pceParent must be not null");

            List<string> items = new List<string>();
            foreach (Element itemQuantity in itemQuantities)
                items.Add(itemQuantity.Name);

            string messageContext = string.Format("Pièce {0} est dans la nomenclature {1} avec des items dupliqués :", pceRoot.Name, pceParent.Name);

            // PadRight(31) adds spaces only when the context is shorter than 31 characters, so a
            // long context is never truncated.
            OnLog(LogEventType.WARNING, messageContext.PadRight(31) + "\r\nListe des items dupliqués : \r\n" + string.Join("\r\n", items), "");
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute attrDescription = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(string.Format("Début du processus <{0}/{1}>", Traduction.TradWord(attrDescription.Category), Traduction.TradWord(attrDescription.DisplayName)));
            try
            {

                // Fix mode skips the scan completely and delegates the whole repair to
                // CorrectPartItem, so nothing is logged per part.
                if (Mode == DataCheckerMode.FixErrors)
                {
                    Part_Factory.CorrectPartItem();
                    OnCompleted(ValvoNia.Base.Traduction.TradWord("Vérification terminée"));
                    return;
                }

                OnInitializing(ValvoNia.Base.Traduction.TradWord("Initialisation du processus"));

                DataTable errors = Part_Factory.GetItemQuantityError(ValvoNia.Base.CurrentCompany.ID);
                if (errors == null)
                    throw new ArgumentNullException("errors must be not null");

                // Progress counts rows (item occurrences), not parents, so NbTotal can be larger
                // than the number of warnings.
                NbTotal = errors.Rows.Count;

                int nbErrors = 0;
                Element lastPceRoot = Element.Null;
                Element lastPceParent = Element.Null;

                // Stays null until the first row opens a group, which is why both flush points
                // test for null before logging.
                List<Element> lastItems = null;

                foreach (DataRow errorRow in errors.Rows)
                {
                    Element pceRoot = new Element(
                        errorRow["ROOT_PCE_ID_PCE"].ToString(),
                        errorRow["ROOT_PCE_ID_POS"].ToInt32());

                    Element pceParent = new Element(
                     errorRow["PARENT_PCE_ID_PCE"].ToString(),
                     errorRow["PARENT_PCE_ID_POS"].ToInt32());

                    Element pceItem = new Element(
                        errorRow["ITE_ID_PCE"].ToString(),
                        errorRow["ITE_ID_POS"].ToInt32()
                        );


                    // A change of parent ID closes the previous group. For example, parent rows A,
                    // A, B give one warning for A when the B row arrives, and one for B after the
                    // loop. The group keeps the root taken from its first row.
                    if (pceParent.ID != lastPceParent.ID)
                    {
                        if (lastItems != null && lastItems.Count > 0)
                        {
                            LogDuplicatedItems(lastPceRoot, lastPceParent, lastItems.ToArray());
                            nbErrors++;
                        }
                        lastItems = new List<Element>();
                        lastPceRoot = pceRoot;
                        lastPceParent = pceParent;
                    }



                    // Item repeats within a group are dropped according to Element equality, so
                    // each occurrence is recorded once.
                    if (!lastItems.Contains(pceItem))
                        lastItems.Add(pceItem);


                    NbProcessed = NbProcessed + 1;
                    OnProgressChanged(-1, GetProgressText(), null);

                    // Cancel is checked after each row; returning here skips the final flush, so
                    // the group still open is never logged.
                    if (Cancel)
                    {
                        OnLog(LogEventType.INFO, Text + " : Action annulée", "");
                        OnCancelled("");
                        return;
                    }
                }

                // Flushes the last group, which no later parent change would close; nbErrors
                // therefore counts parents, not items.
                if (lastItems != null && lastItems.Count > 0)
                {
                    LogDuplicatedItems(lastPceRoot, lastPceParent, lastItems.ToArray());
                    nbErrors++;
                }

                OnWorking("Nombre de composant chec " + nbErrors + " : " + Traduction.TradWord("OK"));
                OnCompleted(ValvoNia.Base.Traduction.TradWord("Vérification terminée"));
            }
            catch (Exception ex)
            {
                OnLog(ex, "Le processus " + Name + " a lancé une erreur");
                OnAborted(ex);
            }
        }
    }
}
