/*
 * Checks that assembly item and quantity data agree for the current company. In Correct mode the
 * work is handed to Part_Factory.CorrectPartItem and the run ends at once. Otherwise the rows from
 * Assembly_Factory.GetItemQuantityError are read in order and grouped by their A_ID, with one
 * running group of main part, parent and distinct sub-parts. Each time A_ID changes, and once more
 * after the last row, the finished group is logged as a single line by LogAssemblyErrors and
 * counted as one error. Rows for one assembly must be adjacent, or the assembly is logged and
 * counted once per run of rows.
 */
using Core = ValvoNia;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using NormeLin.Plm.Assembly;
using Jalvavel.Fnc;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using System;

using System.Collections.Generic;
using System.Linq;
using System.Data;
using ValvoNia.Base.Collections;
using NormeLin;
using System.Windows.Forms;

namespace Jalvavel.Processes.Plm.DataChecker.Assembly
{
    [ApplicationProcessDescription(
            category: "Assemblage",
            displayName: "Item/Quantite"
            )]
     public class AssemblyItemQuantityChecker : DataCheckerProcess
     {
 
        /// <summary>
        /// Used in the error message logged when the run aborts.
        /// </summary>
        public override string Name => "AssemblyItemQuantityChecker";

        /// <summary>
        /// Used as the prefix of the warning logged on cancellation.
        /// </summary>
        public override string Text => "Verification coherence Item/Quantite pour les caracteristiques des assemblages";

        #region Fonctions privées

        /// <summary>
        /// Progress text as processed over total, e.g. 3 of 10 rows gives "3/10".
        /// </summary>
        string showProressInfo()
        { 
            return $"{this.NbProcessed}/{this.NbTotal}";
        }
 
        /// <summary>
        /// Writes one info line for a finished group: a lead text for the parent, then one entry
        /// per sub-part, joined with " , ". Example: main P1, parent A1, sub-parts S1 and S2 give
        /// "Piece P1 incluse dans l'assemblage A1 : Piece P1 incluse dans l'assemblage S1 , Piece
        /// P1 incluse dans l'assemblage S2".
        /// </summary>
        private void LogAssemblyErrors(Element mainPart, Element parent, Element[] subParts)
        { 
            if (subParts == null)
            { throw new ArgumentNullException(nameof(subParts)); }
            // An empty group is rejected; OnRun only calls this with at least one sub-part.
            if (subParts.Length == 0)
            { throw new InvalidOperationException(nameof(subParts)); }

            if ((mainPart == null) || (mainPart == Element.Null))
            { throw new ArgumentNullException(nameof(mainPart)); }

            if ((parent == null) || (parent == Element.Null))
            { throw new ArgumentNullException(nameof(parent)); }

            List<string> errors = new List<string>();

            string text; //Résultat pour logueur

            foreach (Element subPart in subParts)
            {
                errors.Add($"Piece {mainPart.Name} incluse dans l'assemblage {subPart.Name}");
            }

            text = $"Piece {mainPart.Name} incluse dans l'assemblage {parent.Name}";


            base.OnLog(Core.Base.Enums.LogEventType.Info, text.PadRight(31) + " : " + string.Join(" , ", errors), "");
        }

        #endregion


        protected override void OnRun(RunParam<object, object> param)
         {
             int iError = 0;

            // Récupération  des attributs de la classe
            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(this.GetType());

            //Lancement du process..
            base.OnStarted($"{Core.Base.Traduction.TradWord(description.Category)} : {Core.Base.Traduction.TradWord(description.DisplayName)}");

            // Any exception, including the null-table check below, is logged and reported through
            // OnAborted instead of leaving OnRun.
            try
            {
                //Verification coherence Item/Quantite pour les caracteristiques des pieces entrantes de l'assemblage
                if (base.Mode == DataCheckerMode.Correct)
                {
                    Part_Factory.CorrectPartItem();
                    base.OnCompleted(Traduction.TradWord("Operation effectuee.."));
                    return;
                }
                else
                {
                    base.OnInitializing(Traduction.TradWord("Initialisation pour le controle Item/Quantite pour les asssemblages"));
                }

                DataTable table = Assembly_Factory.GetItemQuantityError(CurrentCompany.ID);
                if (table == null)
                { throw new ArgumentNullException(nameof(table)); }

                // The total counts rows, not assemblies, so progress advances per row.
                base.NbTotal = table.Rows.Count;

                // Running group state, carried from row to row until A_ID changes.
                Element parent = Element.Null;
                Element mainPart = Element.Null;
                List<Element> subParts = null;

                //Parcourir la selection

                foreach (DataRow row in table.Rows)
                {
                    Element subPart = new Element(row["REF"].ToString(), row["P_ID"].ToInt32(0));

                    //Recuperation de la piece principal et du parent
                    Element rowMainPart = new Element(row["P_REF"].ToString(), row["M_ID"].ToInt32(0));

                    //recuperation du nom de l'assemblage si on est dans un assemblage:
                    Element rowParent = new Element(row["A_REF"].ToString(), row["A_ID"].ToInt32(0));

                    // A change of A_ID closes the current group and starts a new one from this
                    // row. Example: A_ID values 5, 5, 7 log group 5 at the third row (iError
                    // becomes 1), and the final flush logs group 7 (iError becomes 2).
                    if (rowParent.ID != parent.ID)
                    {
                        if (subParts != null && subParts.Count > 0)
                        {
                            LogAssemblyErrors(mainPart, parent, subParts.ToArray());
                            iError++;
                        }

                        // The list is created here, so the Contains check below depends on the
                        // first row taking this branch.
                        subParts = new List<Element>();
                        mainPart = rowMainPart;
                        parent = rowParent;
                    }
                   
                    // Duplicates are skipped using Element's own equality, so a sub-part on
                    // several rows of one group appears once in the log.
                    if (!subParts.Contains(subPart))
                    {
                        subParts.Add(subPart);
                    }
                    
                    int oldProccessed = base.NbProcessed;
                        base.NbProcessed++;   

                    base.OnProgressChanged(-1, this.showProressInfo(), null);

                    // Cancellation is checked after every row; returning here leaves the group in
                    // progress unlogged.
                    if (base.Cancel)
                    {
                        base.OnLog(Core.Base.Enums.LogEventType.Warning, this.Text + " Interrompu par l'utilisateur", "");
                        base.OnCancelled("");
                        return;
                    }
                }

                //Le dernier assemblage
                if (subParts != null && subParts.Count > 0)
                {
                    LogAssemblyErrors(mainPart, parent, subParts.ToArray());
                    iError++;
                }
                
                // The reported count is the number of groups logged, not the number of rows.
                base.OnWorking($"{iError} erreurs : {Core.Base.Traduction.TradWord("Preparation pour la verification")}");

                base.OnCompleted(Traduction.TradWord("Operation effectuee.."));
            }
            catch (Exception ex)
            {
                base.OnLog(ex, "Error executing process " + this.Name + ".");
                base.OnAborted(ex);
            }
        }
    }
}
