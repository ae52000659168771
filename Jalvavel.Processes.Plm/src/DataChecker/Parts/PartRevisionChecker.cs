/*
 * Lists revision errors from two queries, first the part revision errors and then the
 * key-association revision errors, logging one line per row of each. In fix mode the only call
 * made is Part_Factory.FixPartRevisionError, and the second query is not run. Both loops share
 * NbProcessed and grow NbTotal, so progress runs across the two lists as one sequence. Each loop
 * checks Cancel after every row, and any exception ends the run in OnAborted.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.Part;

namespace Jalvavel.Processes.Plm.DataChecker.Parts
{
    [ApplicationProcessDescription("Pieces", "Revision incoherente", true, true)]
    public class PartRevisionChecker : DataCheckerProcess
    {
        #region Public Methodes

        public override string Name => "PartRevisionChecker";

        public override string Text => "Pieces mal révisée";

        /// <summary>
        /// The label reads NbProcessed and NbTotal each time it is built, so it shows the running
        /// totals across both lists.
        /// </summary>
        private string Label
        {
            get
            {
                return "Vérification des révisions sur " + NbProcessed + " sur " + NbTotal;
            }
        }
        #endregion Public Methodes

        #region Constructeur

        public PartRevisionChecker()
        {
           
        }

        #endregion Constructeur

        #region Methodes

        protected override void OnRun(RunParam<Object, Object> param)
        {
            var description = ApplicationProcessTools.GetDescription(base.GetType());
            OnStarted(string.Format("Vérificateur des données (flavor : {0}) {1}", description.Category.TradWord(), description.DisplayName.TradWord()));
            try
            {
                // Fix mode touches only the part list; the key-association list is never fetched
                // on this path.
                if (this.Mode == DataCheckerMode.Fix)
                {
                    Part_Factory.FixPartRevisionError();
                    this.OnCompleted("Le Corriger est terminé".TradWord());
                    return;
                }

                this.OnInitializing("Constitution de la liste de pièces à corriger ...".TradWord());

                DataTable result = Part_Factory.GetPartRevisionError();
                // A null table throws here, and the catch below turns that into OnAborted. An
                // empty table just skips the loop.
                if (result == null) throw new ArgumentNullException("n'a pas pu lire les erreurs");
                // This is the first list's count only; the second list's count is added later.
                this.NbTotal = result.Rows.Count;

                // These locals are declared once and reused by both loops.
                string message;
                int processed;
                foreach (DataRow row in result.Rows)
                {
                    processed = this.NbProcessed;
                    this.NbProcessed = processed + 1;
                    message = "La pièce " + row["std_Number"].ToTrim() + "--\"" + row["std_Description"].ToTrim() + "\"--" + row["std_Revision"].ToTrim() + " déclarée dans " + row["Flag_locktype"].ToTrim().TradWord() + " a un bug de version";
                    // An unreadable NbRevi falls back to 0, so the message then reports "0
                    // révision".
                    message += ", " + "il y  " + row["NbRevi"].ToInt32(0) + " révision de référence";
                    this.OnLog(LogEventType.Information, message, "");
                    this.OnProgressChanged(-1, Label, null);
                    // Cancel is checked after the row is counted and reported, so a cancelled run
                    // logs no further rows from either list.
                    if (this.Cancel)
                    {
                        OnLog(LogEventType.Information, this.Text + " A été interrompus ", "");
                        OnCancelled("");
                        return;
                    }
                }
                #region PartPrmGroup
                // NbTotal grows by this list's count, while NbProcessed keeps counting from
                // the first list. With 3 part rows and 2 group rows the label ends at "5 sur 5".
                result = KeyAss_Guid_Factory.GetKeyAssGUIDRevisionError();
                if (result == null) throw new ArgumentNullException("n'a pas pu lire les erreurs");
                this.NbTotal += result.Rows.Count;

                foreach (DataRow row in result.Rows)
                {
                    processed = this.NbProcessed;
                    this.NbProcessed = processed + 1;
                    // Rows of this list name their technical-data group through Flag_Name rather
                    // than a lock type. A column missing from the query makes the DataRow indexer
                    // throw ArgumentException, and the run ends in OnAborted.
                    message = "La pièce " + row["std_Number"].ToTrim() + "--\"" + row["std_Description"].ToTrim() + "\"--" + row["std_Revision"].ToTrim() + " dont le groupe des données techniques est " + row["Flag_Name"].ToTrim()  + " a un bug de version";
                    message += ", " + "il y  " + row["NbRevi"].ToInt32(0) + " révision de référence" ;
                    this.OnLog(LogEventType.Information, message, "");
                    this.OnProgressChanged(-1, Label, null);
                    if (this.Cancel)
                    {
                        OnLog(LogEventType.Information, this.Text + " A été interrompus ", "");
                        OnCancelled("");
                        return;
                    }
                }
                #endregion PartPrmGroup

                // NbProcessed here is the sum of the rows in both lists.
                OnWorking("Nombre de pièces corrigées " + NbProcessed + " " + "contacter l'administrateur de base de donnée".TradWord());
                OnCompleted("Le Corriger est terminé".TradWord());
            }
            catch (Exception exp)
            {
                // An exception from either query or from either loop lands here.
                OnLog(exp, "Error in Process Start Method of " + this.Name + " ");
                OnAborted(exp);
            }
        }
        #endregion Methodes
    }

}
