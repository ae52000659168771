/*
 * Lists parts that Part_Factory reports as having tool revision errors; in fix mode it makes a
 * single Part_Factory call and lists nothing. In test mode it reads the error table and logs one
 * line per row. After each row it moves NbProcessed forward against NbTotal and checks Cancel, so
 * a cancelled run ends in OnCancelled without reaching OnCompleted. An exception, including one
 * thrown for an unreadable table, is logged and ends in OnAborted.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;


namespace Jalvavel.Processes.Plm.DataChecker.Parts
{
    [ApplicationProcessDescription("Pieces", "Revision des outils", true, true)]
    public class PartPartToolChecker : DataCheckerProcess
    {
        #region Public Methodes

        public override string Name => "PartPartToolChecker";

        public override string Text => "Pieces mal révisée";

        private string Label
        {
            get
            {
                return "Vérification des revisions " + NbProcessed + " sur " + NbTotal;
            }
        }
        #endregion Public Methodes

        #region Constructeur

        public PartPartToolChecker()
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
                // Fix mode returns straight after the factory call, so nothing is logged per part
                // and NbTotal is not set.
                if (this.Mode == DataCheckerMode.Fix)
                {
                    Part_Factory.FixPartToolRevisionError();
                    this.OnCompleted("Le Corriger est terminé".TradWord());
                    return;
                }
                this.OnInitializing("Constitution de la liste de pièces à corriger ...".TradWord());

                DataTable result = Part_Factory.GetPartToolRevisionError();
                if (result == null) throw new ArgumentNullException("n'a pas pu lire les erreurs");
                // NbTotal is set before the loop so that the first progress label reads, for
                // example, "1 sur 4" for a table of four rows.
                this.NbTotal = result.Rows.Count;
                foreach (DataRow item in result.Rows)
                {
                    int nb = item["NbRevi"].ToInt32(0);
                    string message = string.Format("La pièce ponctuel {0}->{1}-{2}-{3}", item["std_number"].ToTrim(), item["std_Revision"].ToTrim(), item["std_description"].ToTrim(), item["Flag_LockType"].ToTrim().TradWord());
                    // A NbRevi of 0 or 1, or a value that cannot be read and so falls back to 0,
                    // keeps the short message. A value of 2 or more appends the REVI column.
                    if (nb > 1)
                    {
                        message = message + "-La pièce ponctuel a un bug de version il y a" + item["REVI"].ToTrim();
                    }

                    this.OnLog(LogEventType.Information, message, "");

                    // The counter moves after the log, so the progress label includes the row that
                    // was just reported.
                    int processed = this.NbProcessed;
                    this.NbProcessed = processed + 1;
                    this.OnProgressChanged(-1, Label, null);
                    // Cancel is checked after the progress report, so the current row is already
                    // counted and no later rows are logged.
                    if (this.Cancel)
                    {
                        OnLog(LogEventType.Information, this.Text + " A été interrompus ", "");
                        OnCancelled("");
                        return;
                    }
                }

                // Only test mode reaches this line, and NbProcessed then equals the number of rows
                // read.
                OnWorking("Nombre de pièces corrigées " + NbProcessed + " " + "contacter l'administrateur de base de donnée".TradWord());
                OnCompleted("Le Corriger est terminé".TradWord());
            }
            catch (Exception exp)
            {
                OnLog(exp, "Error in Process Start Method of " + this.Name + " ");
                OnAborted(exp);
            }
        }


        #endregion Methodes
    }

}
