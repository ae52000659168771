/*
 * Checks the part-level monitor records returned by an error query, reports a status per record
 * and, in clean mode, updates each one. Each row's STA_CNT flag and its CHECK_CNT or CHECK_CNL
 * flags decide which of three messages is sent, and a row with all flags false throws and aborts
 * the whole run. Each row returned is counted as an error. In clean mode each row is updated on
 * its own, with a running count reported after each update. Outside clean mode a single total is
 * reported at the end. A helper method builds a padded warning that lists element names.
 */
using ValvoNia.Base.Enums;
using NormeLin;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.DataChecker.Feedback
{
    /// <summary>
    /// Contrôle les pièces remontées des jobs de la planification
    /// </summary>
    [ApplicationProcessDescriptionAttribute("Remontee", "Pieces", true, true)]
    public class ProcessingFabDetMonitorChecker : DataCheckerProcess
    {
        #region Public constructors

        public ProcessingFabDetMonitorChecker()
            : base()
        {
        }

        #endregion Public constructors

        #region Public properties

        public override string Name { get { return @"ProcessingFabDetMonitorChecker"; } }

        public override string Text { get { return @"Processing Fabdet Monitor Checker"; } }

        #endregion Public properties

        #region Private methods

        private string CountText()
        {
            return string.Format(@"{0} sur {1} traités", base.NbProcessed, base.NbTotal);
        }

        /// <summary>
        /// Builds a warning saying that elt1 was detected but is absent from elt2, followed by the
        /// names of the given elements. Arguments are checked in order: elements first, then elt1,
        /// then elt2, so the first bad one decides which exception is thrown.
        /// </summary>
        private void LogMissingWarning(ValvoNia.Base.Element elt1, ValvoNia.Base.Element elt2, ValvoNia.Base.Element[] elements)
        {
            if ((elements == null))
            {
                throw new System.ArgumentNullException(@"Parametres invalides.");
            }

            // An empty array is refused with InvalidOperationException rather than an argument
            // exception.
            if ((elements.Length == 0))
            {
                throw new System.InvalidOperationException(@"Parametres invalides.");
            }

            // Element.Null is refused in the same way as a null reference.
            if (((elt1 == null)
                        || (elt1 == ValvoNia.Base.Element.Null)))
            {
                throw new System.ArgumentNullException(@"elt1 ne doit pas etre null");
            }

            if (((elt2 == null)
                        || (elt2 == ValvoNia.Base.Element.Null)))
            {
                throw new System.ArgumentNullException(@"elt2 ne doit pas etre null");
            }

            System.Collections.Generic.List<string> bradavan = new System.Collections.Generic.List<string>();
            for (int i = 0; (i < elements.Length); i++)
            {
                bradavan.Add(elements[i].Name);
            }

            string strMessage = string.Format(@"{0} détectée mais absent de {1}", elt1.Name, elt2.Name);
            // The message is padded to 31 characters, then ": " and the comma-separated names
            // follow. For example, elt1 "A", elt2 "B" and elements named X and Y give "A détectée
            // mais absent de B" padded to 31 characters, then ": X, Y".
            base.OnLog(LogEventType.Warning, (strMessage.PadRight(31) + @": " + string.Join(@", ", bradavan)), "");
        }

        #endregion Private methods

        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute description = Jalvavel.Processes.ApplicationProcessTools.GetDescription(this.GetType());
            base.OnStarted(string.Format(@"Chargement des {0} : {1}", ValvoNia.Base.Traduction.TradWord(description.Category), ValvoNia.Base.Traduction.TradWord(description.DisplayName)));
            try
            {
                base.OnInitializing(ValvoNia.Base.Traduction.TradWord(@"Initialisation des données"));
                base.NbTotal = 0;
                base.OnProgressChanged(0, (this.CountText()), null);
                int errorsCount = 0;
                System.Data.DataTable dt = NormeLin.Plm.Feedback.Fabdet_Monitor.Fabdet_Monitor_Factory.GetFabDetMonitorError();
                if ((dt == null))
                {
                    // A failed query throws here, and the catch block below logs it and aborts.
                    throw new System.ArgumentNullException("Echec Requete SQL GetFabDetMonitorError !");
                }

                base.NbTotal = dt.Rows.Count;
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    if ((base.Cancel))
                    {
                        base.OnLog(LogEventType.Cancelled, this.Text + @" : annul", "");
                        base.OnCancelled("");
                        return;
                    }

                    // A new set holding only this row's OTM_ID is made for each row, so each
                    // update call touches one record.
                    System.Collections.Generic.HashSet<int> listOtmIds = new System.Collections.Generic.HashSet<int>();
                    listOtmIds.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["OTM_ID"], 0));
                    string strOtmId = dr["OTM_ID"].ToString();
                    bool boolStatus = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(dr["STA_CNT"], false);

                    // Either check column being true is enough to treat the counters as current.
                    // For example, STA_CNT true, CHECK_CNT false and CHECK_CNL true give
                    // boolStatus true and boolCount true, which selects the "OK" message.
                    bool boolCount = (ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(dr["CHECK_CNT"], false) || ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(dr["CHECK_CNL"], false));
                    string strMessage = null;
                    if ((boolStatus && boolCount))
                    {
                        strMessage = string.Format(@"OK: OTM {0} : Compteurs correctes malgré Arrêt au poste", strOtmId);
                    }
                    else if ((!boolStatus && boolCount))
                    {
                        strMessage = string.Format(@"Alerte: OTM {0} : Arrêt au poste détecté mais compteurs sont toujours à jour", strOtmId);
                    }
                    else if ((boolStatus && !boolCount))
                    {
                        strMessage = string.Format(@"Traitement: OTM {0} : Arrêt au poste détecté", strOtmId);
                    }
                    else
                    {
                        // A row with STA_CNT, CHECK_CNT and CHECK_CNL all false has no message.
                        // The exception reaches the outer catch and stops the whole run, so later
                        // rows are not handled.
                        throw new System.InvalidOperationException();
                    }

                    base.OnWorking(strMessage);

                    // Every row that reaches this point counts as an error, whichever of the three
                    // messages was chosen, including "OK".
                    errorsCount = errorsCount + 1;
                    if ((base.Mode == DataCheckerMode.Clean))
                    {
                        // The update gets both flags so it can act on this row's state. The
                        // message after it repeats the running total, so it reads 1, 2, 3 and so
                        // on as the rows go by.
                        NormeLin.Plm.Feedback.Fabdet_Monitor.Fabdet_Monitor_Factory.UpdateFabdetMonitor(listOtmIds, boolStatus, boolCount);
                        base.OnWorking((@"Correction: " + (errorsCount.ToString() + (@" Erreurs Fabdet_Monitor trouvées " + ValvoNia.Base.Traduction.TradWord(@"corrigées")))));
                    }
                    base.NbProcessed = base.NbProcessed + 1;
                    base.OnProgressChanged(-1, (this.CountText()), null);
                }

                // Clean mode already reported a count with each row, so the overall total is
                // reported only outside clean mode.
                if ((base.Mode != DataCheckerMode.Clean))
                {
                    base.OnWorking((@"" + (errorsCount.ToString() + (@" Erreurs Fabdet_Monitor trouvées " + ValvoNia.Base.Traduction.TradWord(@"à détecter")))));
                }

                base.OnProgressChanged(100, (this.CountText()), null);
                base.OnCompleted(ValvoNia.Base.Traduction.TradWord(@"Données chargées: Succès"));
            }
            catch (Exception ex)
            {
                // Exceptions from the query check, the flag check or an update end here, and the
                // run is aborted instead of completed.
                base.OnLog(ex, @"Une erreur a été rencontrée lors du chargement des données du " + this.Name + " . Contacter votre administrateur systéme pour analyse complementaire.");
                base.OnAborted(ex);
            }
        }
    }
}
