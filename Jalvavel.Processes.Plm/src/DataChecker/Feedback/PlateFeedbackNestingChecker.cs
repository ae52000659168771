/*
 * Finds plate feedback records with nesting errors and, in clean mode, corrects them with one
 * factory call instead of listing them. In clean mode the update runs and the process completes at
 * once, with no row count or progress steps. Otherwise the matching rows are read into a
 * DataTable, and a null result is turned into an exception that the catch block logs before
 * aborting. Each row produces one message, a long diagnostic when debug mode is on and a shorter
 * text otherwise. The row count becomes the progress total, and the number of rows is reported at
 * the end.
 */
using ValvoNia.Base.Enums;
using NormeLin;
using Jalvavel.Processes;
using System;

namespace Jalvavel.Processes.Plm.DataChecker.Feedback
{
    /// <summary>
    /// Contrôle les remontées tôle en erreur de nesting (FeedbackFbkCsl) et les corrige en mode nettoyage.
    /// </summary>
    [ApplicationProcessDescriptionAttribute("Remontee", "Nesting tole", true, true)]
    public class PlateFeedbackNestingChecker : DataCheckerProcess
    {
        #region Public constructors
        public PlateFeedbackNestingChecker()
            : base()
        {
        }

        #endregion Public constructors

        #region Public properties

        public override string Name { get { return @"PlateFeedbackNestingChecker"; } }

        public override string Text { get { return @"Plate Feedback Nesting Checker"; } }

        #endregion Public properties

        private string CountText()
        {
            return string.Format(@"{0} sur {1} traités", base.NbProcessed, base.NbTotal);
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute description = Jalvavel.Processes.ApplicationProcessTools.GetDescription(this.GetType());
            base.OnStarted(string.Format(@"Chargement des {0} : {1}", ValvoNia.Base.Traduction.TradWord(description.Category), ValvoNia.Base.Traduction.TradWord(description.DisplayName)));

            try
            {
                // -1 replaces the company ID when the current company is in multi mode, and the
                // same value goes to both the update and the read.
                int nIDCompany = ValvoNia.Base.CurrentCompany.Multi ? -1 : ValvoNia.Base.CurrentCompany.ID;
                if (base.Mode == DataCheckerMode.Clean)
                {
                    // The correction is a single call covering the whole company scope, so clean
                    // mode never reads or counts the rows one by one.
                    NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.UpdateFeedbackPlateWithNestingError(nIDCompany);
                    base.OnCompleted(ValvoNia.Base.Traduction.TradWord(@"Terminé"));
                    return;
                }    

                base.OnInitializing(ValvoNia.Base.Traduction.TradWord(@"Initialisation des données"));
                base.NbTotal = 0;
                base.OnProgressChanged(0, (this.CountText()), null);

                int cntNestingErrors = 0;
                // The rows are read only outside clean mode, because clean mode has already
                // returned.
                System.Data.DataTable dt = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetFeedbackPlateWithNestingError(nIDCompany);
                // A failed query is reported as an invalid operation; the
                // catch below logs it and aborts.
                if (dt == null)                                      
                    throw new InvalidOperationException("Echec Requete SQL GetFeedbackPlateWithNestingError !");

                // The total is set only after the null check, so the progress text never shows a
                // count for a failed read.
                base.NbTotal = dt.Rows.Count;

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // The debug flag only chooses the wording of each row's message; the counting
                    // and progress steps below run the same way in both cases.
                    if (ValvoNia.Base.Variables.IsModeDebug)
                    {
                        // Fills the numbered placeholders from the row's NUM_NEST, CsA_Value,
                        // CSS_RTFName and CSS_TCKName columns, with translated words between them.
                        // The numeric columns are converted with 0 as the fallback value.
                        base.OnWorking(string.Format(@"{0} remontée_tole_la {1}, tole_laser {2} remonté! erreur de pression: NUM_NEST = {3}, pour remontée_tole_la : {4},  tole_laser : {5} 
Pressions des observations : 
chute {6} doit etre  inférieur ou egal a 1, on doit choister select ALL_Observation='Éboutage' where TYP_CAT=2
rec   sous-type ou observation de type rec TYP_CAT = 1  et ALL_Observation different de  inconvenant 
ou rebut sous-type ou observation de type rebut TYP_CAT = 3 ALL_Observation='inconvenant'.
Analyser dans FeedbackFbkCsl
Pour corriger l'erreur nécessite de changer la pression pour l'observation select NES_ID from FeedbackFbkNest where FNE_ID={7}
------------------------------
Pressioned. This is not a crash - the calling code is already aware that most calls to this method will fail. heap storage. ---> 
Parameter name: maxKey---> Exception of type 'System.ArgumentOutOfRangeException' was thrown.
Pour la cession {8} cecession donne deux fois le meme remonte tole de laser et quantité fabriquées {9}  et {10} selon la cis_id de FeedbackFbkCsl
pour corriger l'erreur nécessite de changer la pression pour l'observation de la cession.",
                            ValvoNia.Base.Traduction.TradWord(@"  ToleLaserCslMAKP a comme cplCode "), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["NUM_NEST"], 0),
                            ValvoNia.Base.Traduction.TradWord(@"chute"), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["CsA_Value"], 0), ValvoNia.Base.Traduction.TradWord(@" le remontée_tole_laser  "),
                            ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["CSS_RTFName"], 0), ValvoNia.Base.Traduction.TradWord(@" pour  tole de laser  "), dr["CSS_TCKName"].ToString().TrimEnd(new char[] { }), ValvoNia.Base.Traduction.TradWord(@" pour remontée tole "),
                            ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["CsA_Value"], 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["CSS_RTFName"], 0), ValvoNia.Base.Traduction.TradWord(@" mais le meme dans la base FeedbackFbkCsl pour tole de laser ")));

                    }
                    else 
                    {
                        // The first two placeholders get empty strings. TrimEnd with an empty char
                        // array strips trailing white space from CSS_TCKName, as .NET does when no
                        // trim characters are given.
                        base.OnWorking(string.Format(@"{0} rec {1} apres : {2} leur reste {3} type rebut {4}, real {5}  et type remontée quantité sur {6} = {7} planifiée  leur reste rebut {8}    apres : {9} leur reste real {10}",
                               string.Empty, string.Empty, ValvoNia.Base.Traduction.TradWord(@"chute"), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["CsA_Value"], 0), ValvoNia.Base.Traduction.TradWord(@" le remontée_tole_laser  "),
                               ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["CSS_RTFName"], 0), ValvoNia.Base.Traduction.TradWord(@" pour  tole de laser  "), dr["CSS_TCKName"].ToString().TrimEnd(new char[] { }), ValvoNia.Base.Traduction.TradWord(@" pour remontée tole "),
                                ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["CsA_Value"], 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr["CSS_RTFName"], 0), ValvoNia.Base.Traduction.TradWord(@" mais le meme dans la base FeedbackFbkCsl pour tole de laser ")));

                    }

                    // Every row the query returns is counted as a nesting error, so after the loop
                    // cntNestingErrors equals dt.Rows.Count.
                    cntNestingErrors++;

                    // The processed count is raised by one for each row, and -1 is passed as the
                    // percent while looping, unlike the 0 and 100 sent at the start and end.
                    int nNbProcessed = base.NbProcessed;
                    base.NbProcessed = nNbProcessed + 1;
                    base.OnProgressChanged( -1, (this.CountText()), null );
                }

                // The summary joins the text directly to the count with no space in between. For
                // example, 4 rows put "1" right before "4" in the text.
                if ((base.Mode != DataCheckerMode.Clean))
                {
                    base.OnWorking((@"Total des remontées: chute inférieur à 1" + cntNestingErrors.ToString() + (@" Remontées problématiques trouvées dans la base " + ValvoNia.Base.Traduction.TradWord(@"a  detecter"))));
                }

                base.OnProgressChanged(100, (this.CountText()), null);
                base.OnCompleted(ValvoNia.Base.Traduction.TradWord(@"Terminé"));
            }
            catch (Exception ex)
            {

                // Failures from the update, the read or the null check all end here, and the run
                // is aborted instead of completed.
                base.OnLog(ex, @"Une erreur a été rencontrée lors du contrôle de feedbacktcs de modification données du " + this.Name + " . Contacter votre administrateur systéme pour analyse complementaire.");
                base.OnAborted(ex);
            }
        }
    }
}
