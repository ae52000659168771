/*
 * Finds assemblies whose master part is missing or wrong and, in Correct mode, tries to assign
 * one. Correct mode loads the flagged assemblies by ID into an Assembly_Table tracked by an
 * SP_Database. For each flagged row it gathers the assembly's parts and lets
 * Assembly_Factory.MasterPart choose among them. It writes the chosen part ID into ASS_PRI, or
 * DBNull when none is chosen, resets ASS_MAN, and saves everything once after the loop. Other
 * modes only log each flagged row, count progress and report the total.
 */
using Core = ValvoNia;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using Jalvavel.Fnc;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using System;

using System.Collections.Generic;
using System.Data;
using Microsoft.SqlServer.Server;
using System.Windows.Forms;

namespace Jalvavel.Processes.Plm.DataChecker.Assembly
{
    [ApplicationProcessDescription(
            category: "Assemblage",
            displayName: "Piece Maitre Manquante"
            )]
    public class AssemblyMasterPartChecker : DataCheckerProcess
    {
 
         /// <summary>
         /// Used in the error message logged when the run aborts.
         /// </summary>
         public override string Name => "AssemblyMasterPartChecker";

        /// <summary>
        /// Used as the prefix of the warning logged on cancellation.
        /// </summary>
        public override string Text => "Tentative de definition de la piece maitre manquante";

        #region Fonctions privées

        /// <summary>
        /// Progress text as processed over total, e.g. "4/12".
        /// </summary>
        string showProressInfo()
        { 
            return $"{this.NbProcessed}/{this.NbTotal}";
        }
        #endregion

       /// <summary>
       /// Both branches start from the same Assembly_Factory.GetWrongMasterPart query for the
       /// current company; only Correct mode changes data, and it neither sets progress nor checks
       /// cancellation.
       /// </summary>
       protected override void OnRun(RunParam<object, object> param)
        {
            // Récupération  des attributs de la classe
            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(this.GetType());

            //Lancement du process..
            base.OnStarted($"{Core.Base.Traduction.TradWord(description.Category)} : {Core.Base.Traduction.TradWord(description.DisplayName)}");
         
            // Any exception is logged and reported through OnAborted; in Correct mode this happens
            // before db.Save, so the pending assembly changes are not saved by this run.
            try
            {


                //Recuperation des lignes d'assemblages ou la piece maitre est manquante
                if (base.Mode == DataCheckerMode.Correct)
                {
                    DataTable tableAss = Assembly_Factory.GetWrongMasterPart(CurrentCompany.ID);
                    if (tableAss == null)
                    { throw new ArgumentNullException(nameof(tableAss)); }

                    // With no flagged rows nothing is loaded or saved, and the run still
                    // completes.
                    if (tableAss.Rows.Count > 0)
                    {
                        List<SqlDataRecord> list = new List<SqlDataRecord>();
                        foreach (DataRow row in tableAss.Rows)
                        {
                            // Each record holds a single Int column named ID, one per flagged
                            // assembly, and the list is passed to GetFromIds to load those
                            // assemblies in one call.
                            SqlDataRecord rec = new SqlDataRecord(new SqlMetaData("ID", SqlDbType.Int));
                            rec.SetInt32(0, row["ID"].ToInt32(0));
                            list.Add(rec);
                        }

                        //On securise 
                        Profile_Table profile_Table = Profile_Factory.GetAll();
                        // Profiles and materials are loaded once before the loop and reused for
                        // every MasterPart call.
                        Material_Table material_Table = Material_Factory.GetAll();


                        SP_Database db = new SP_Database();
                        Assembly_Table assembly_Tab  = Assembly_Factory.GetFromIds(list);
                       
                        // The table is registered with db so that the row edits made in the loop
                        // are written by the single db.Save after it.
                        db.Add(assembly_Tab);
                        foreach (DataRow row in tableAss.Rows)
                        {
                            // Uses the same ID column that built the ID list, so the row is
                            // expected among those loaded by GetFromIds.
                            Assembly_Row assembly_Row = assembly_Tab.FindPrimaryKey(row["ID"].ToInt32(0));

                            //Recuperation des pieces dans l'assemblage
                            Part_Table partTable = Part_Factory.GetByAssId(row["ID"].ToInt32(0));
                            //Gerer le cas ou la commande est de type devis
                            List<SOLVEVAN_MasterPartRow> listMasterPart = new List<SOLVEVAN_MasterPartRow>();
                            // In Cost mode the part table is filled with extra quantity data
                            // before the parts are handed to MasterPart.
                            if (Param.MasterAuto == PartMasterAuto.Cost)
                            {
                                Part_Factory.FillPartTableWithKeyrQty(partTable, row["ID"].ToInt32(0));
                              
                            }

                            // Each Part_Row is added as a SOLVEVAN_MasterPartRow, the type
                            // MasterPart works on.
                            foreach (Part_Row r in partTable)
                            {
                                listMasterPart.Add(r);
                            }



                            // Label of assembly name and code, both trimmed, reused in the log and
                            // the result lines.
                            string checkText = $"{row["ASS_NAM"].ToString().Trim()} {row["ASS_COD"].ToString().Trim()}";

                            // Logs the reason from the MESSAGE column, with the label padded to 64
                            // characters so the columns line up.
                            base.OnLog(Core.Base.Enums.LogEventType.Info, checkText.PadRight(64) + " : " + Traduction.TradWord("Error") + " : " + row["MESSAGE"].ToString().Trim(), "");


                            // A null result counts as "no master part found" and is handled in the
                            // else branch.
                            SOLVEVAN_MasterPartRow MasterPartRow = Assembly_Factory.MasterPart(assembly_Row.ASS_NAM.ToString().Trim(), null, listMasterPart, profile_Table, material_Table);
                            if (MasterPartRow != null)
                            {
                                //Affectation de la piece maitre reussie
                                assembly_Row.ASS_PRI = MasterPartRow.GetPartRow().PCE_ID;
                                base.OnWorking(checkText.PadRight(64) + " : " + MasterPartRow.GetPartRow().PCE_NAM.ToString().Trim());
                            }
                            else
                            {
                                // Clears the master part so the column holds no part instead of
                                // the old wrong value.
                                assembly_Row.ASS_PRI = DBNull.Value;
                                base.OnWorking(checkText.PadRight(64) + " : " + Traduction.TradWord("Error"));
                            }

                            //MAJ pour le test suivant
                            assembly_Row.ASS_MAN = 0;
                        }

                        // One save after all rows, so every assembly edit is written in a single
                        // call.
                        db.Save();
                    }

                    base.OnCompleted(Traduction.TradWord("Operation effectuee.."));
                    return;
                }
                else
                {
                    base.OnInitializing(Traduction.TradWord("Initialisation pour le test de verification de Piece Maitre"));
                }

                    // Check mode runs the same query and only reports, without loading or changing
                    // assemblies.
                    DataTable table = Assembly_Factory.GetWrongMasterPart(CurrentCompany.ID);
                    if (table == null)
                    { throw new ArgumentNullException(nameof(table)); }



                // One progress step per flagged assembly row.
                base.NbTotal = table.Rows.Count;



                //Parcourir la selection
                foreach (DataRow row in table.Rows)
                {

                    string checkText = $"{row["ASS_NAM"].ToString().Trim()} {row["ASS_COD"].ToString().Trim()}";


                    base.OnLog(Core.Base.Enums.LogEventType.Info, checkText.PadRight(64) + " : " + Traduction.TradWord("Error") + " : " + row["MESSAGE"].ToString().Trim(), "");


                    int oldProccessed = base.NbProcessed;
                    base.NbProcessed++;

                    base.OnProgressChanged(-1, this.showProressInfo(), null);

                    // Cancellation is checked after each row; returning skips the summary.
                    if (base.Cancel)
                    {
                        base.OnLog(Core.Base.Enums.LogEventType.Warning, this.Text + " Interrompu par l'utilisateur", "");
                        base.OnCancelled("");
                        return;
                    }
                }

                // The summary uses the row total, which equals the processed count when the loop
                // ran to its end.
                int x = base.NbTotal;

                //Fin du process
                base.OnWorking($"{x} " + Traduction.TradWord("assemblages pour la MAJ de la piece maitre"));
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
