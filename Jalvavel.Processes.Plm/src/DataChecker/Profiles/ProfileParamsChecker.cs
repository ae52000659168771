/*
 * Checks the dimension parameters of each profile row in the profile table and only reports
 * problems, since it never changes the data. OnRun refuses fix mode, loads the table once into a
 * cached field, then walks the rows by index, using NbProcessed as the cursor. It skips rows where
 * IsAuto() is true and rows in the excluded categories, and it warns about rows with no
 * parameters. Every other row is tested by a rule chosen by its category, some of which are built
 * from the IsProfile_* helpers. Failing rows are logged and counted, and progress and cancellation
 * are checked after every row; any exception aborts the run.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using static ValvoNia.Base.Traduction;

namespace Jalvavel.Processes.Plm.DataChecker.Profiles
{
    /// <summary>
    /// OnRun reads this attribute back through GetDescription and uses its Category and DisplayName
    /// in the start message; CanFix = false matches OnRun, which rejects Fix mode.
    /// </summary>
    [ApplicationProcessDescription("Profils", "Dimensions", true, true, CanFix = false)]
    public class ProfileParamsChecker : DataCheckerProcess
    {
        // ---------------------------------------------------------------------
        // ---------------------------------------------------------------------
        public override string Name
        {
            // Returns a resource key, not translated text; OnRun puts it untranslated into the
            // exception log message.
            get { return "DataChecker_Profile_Params_Name"; }
        }

        // ---------------------------------------------------------------------
        // ---------------------------------------------------------------------
        public override string Text
        {
            // Also returned raw; OnRun adds it to the cancellation warning as it stands.
            get { return "DataChecker_Profile_Params_Text"; }
        }

        /// <summary>
        /// Loaded on the first run and kept, so later runs of the same instance reuse the same
        /// table and do not reload it.
        /// </summary>
        private NormeLin.Base.Profile.Profile_Table _prfs = null;

        /// <summary>
        /// Rows in these categories get no check at all: no missing-parameter warning and no error.
        /// Each row is looked up in this list with a linear search.
        /// </summary>
        private readonly List<Profile_Category> _lExceptedProfiles = new List<Profile_Category>()
        {
            Profile_Category.EquerreIsolationPhonique,
            Profile_Category.Cagnotte,
            Profile_Category.Montant,
            Profile_Category.CagnotteArrete,
            Profile_Category.Largeur,
            Profile_Category.TraverseRenfort
        };

        // ---------------------------------------------------------------------
        // ---------------------------------------------------------------------
        public ProfileParamsChecker()
            : base()
        {
        }

        // ---------------------------------------------------------------------
        // ---------------------------------------------------------------------
        private bool IsProfile_R(NormeLin.Base.Profile.Profile_Row a_prf)
        {
            // True only when A, B and H each convert to a value strictly above zero; for example
            // A=10, B=20, H=0 gives false.
            return ((a_prf.PRF_A.ToDouble (0) > 0) && (a_prf.PRF_B.ToDouble (0) > 0) &&
                (a_prf.PRF_H.ToDouble (0) > 0));
        }

        // ---------------------------------------------------------------------
        // ---------------------------------------------------------------------
        private bool IsProfile_RR(NormeLin.Base.Profile.Profile_Row a_prf)
        {
            // Tests only A and H; B is not looked at.
            return ((a_prf.PRF_A.ToDouble (0) > 0) && (a_prf.PRF_H.ToDouble (0) > 0));
        }

        // ---------------------------------------------------------------------
        // ---------------------------------------------------------------------
        private bool IsProfile_RRR(NormeLin.Base.Profile.Profile_Row a_prf)
        {
            // Like IsProfile_R but also needs C to be strictly positive.
            return ((a_prf.PRF_A.ToDouble (0) > 0) && (a_prf.PRF_B.ToDouble (0) > 0) &&
                (a_prf.PRF_C.ToDouble (0) > 0) && (a_prf.PRF_H.ToDouble (0) > 0));
        }

        // ---------------------------------------------------------------------
        // ---------------------------------------------------------------------
        private bool IsProfile_U(NormeLin.Base.Profile.Profile_Row a_prf)
        {
            // Needs A, B, E and H all strictly positive; it sets no order between them, so callers
            // add comparisons such as E < H themselves.
            return ((a_prf.PRF_A.ToDouble (0) > 0) && (a_prf.PRF_B.ToDouble (0) > 0) &&
                (a_prf.PRF_E.ToDouble (0) > 0) && (a_prf.PRF_H.ToDouble (0) > 0));
        }

        // ---------------------------------------------------------------------
        // ---------------------------------------------------------------------
        private string getProgressMessage()
        {
            // Called once per row from OnRun's loop, before NbProcessed is incremented.
            return string.Format("DataChecker_Anomalies_Progress", NbProcessed, NbTotal);
        }

        // ---------------------------------------------------------------------
        // ---------------------------------------------------------------------
        protected override void OnRun(RunParam<object, object> param)
        {
            // Counts both kinds of reported rows, missing-parameter warnings and failed checks,
            // for the final summary.
            int anominesNotFab = 0;

            ApplicationProcessDescriptionAttribute pd = ApplicationProcessTools.GetDescription(GetType());

            // The category and display name come from the attribute and are translated before
            // formatting.
            OnStarted(string.Format("DataChecker_Processing_Started_", TradWord(pd.Category),
                TradWord(pd.DisplayName)));

            try
            {
                // In Fix mode no row is read: an error is logged, then the process still ends
                // through OnCompleted, not OnAborted.
                if (this.Mode == DataCheckerMode.Fix)
                {
                    // Erreur : on ne peut pas lancer un fix des paramètres détectés en anomalie.
                    this.OnLog(Core.Base.Enums.LogEventType.Error, Core.Base.Traduction
                        .TradWord("DataChecker_Process_FixError"),
                        "");

                    OnCompleted(Core.Base.Traduction.TradWord("DataChecker_Process_Completed"));

                    return;
                }

                OnInitializing(TradWord("DataChecker_Process_Initialize"));

                // Loads the table only when no cached copy exists.
                if (_prfs == null)
                {
                    _prfs = NormeLin.Base.Profile.Profile_Factory.GetAll();
                }

                // Thrown inside the try, so the catch below logs it and aborts the run instead of
                // letting it escape.
                if (_prfs == null)
                {
                    throw new ArgumentNullException("_prfs");
                }

                // Pour chaque profilé on verifie les parametres nominaux
                NbTotal = _prfs.Count;
                // NbProcessed is both the progress counter and the row index read below.
                NbProcessed = 0;

                // With an empty table the loop never runs and the summary reports zero anomalies.
                while (NbProcessed < NbTotal)
                {
                    // Indexing by NbProcessed means the loop only moves forward because of the
                    // increment near the end of the body.
                    NormeLin.Base.Profile.Profile_Row _prf = _prfs[NbProcessed];

                    // Categorie Profil
                    Profile_Category _categ = _prf.PRF_CAT.ToProfileCategory();

                    // Profil Automatique
                    if (!_prf.IsAuto())
                    {
                        // Trie excluent certaines catégories nulles ...
                        if (!_lExceptedProfiles.Contains(_categ))
                        {
                            // A row without parameters gets a warning and is counted, and the
                            // category rule is skipped for it.
                            if (!_prf.HasParameters())
                            {
                                // PadRight(31) lines the names up in a column; longer names are
                                // not cut, so they push the text after them to the right.
                                OnLog(Core.Base.Enums.LogEventType.Warning,
                                    _prf.PRF_NAM.ToString().PadRight(31) + @" : " +
                                    TradWord("DataChecker_Params_Nominal"), "");

                                anominesNotFab++;
                            }
                            else
                            {
                                // Starts false, so any category that is neither in the excluded
                                // list nor handled by a case below is reported as an error.
                                bool _isNominal = false;
                                // Only one message is ever added to this list, so the join below
                                // yields a single translated word.
                                List<string> _sAnoms = new List<string>();

                                switch (_categ)
                                {
                                    case Profile_Category.Unknown:
                                    case Profile_Category.Plancher:
                                    case Profile_Category.Support:
                                    case Profile_Category.CagnotteLambris:
                                        // U shape plus E < H and A < B; for example A=5, B=10,
                                        // E=2, H=8 passes, while E=8 fails because the test is
                                        // strict.
                                        _isNominal = ((IsProfile_U(_prf) == true) && (_prf.PRF_E.ToDouble(0) < _prf.PRF_H.ToDouble(0)) &&
                                            (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)));
                                        break;

                                    case Profile_Category.Armoire:
                                    case Profile_Category.MeubleBasHaut:
                                        // All of A, B and H must be positive, and A must be
                                        // smaller than both H and B.
                                        _isNominal = ((IsProfile_R(_prf) == true) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0)) && 
                                            (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)));
                                        break;

                                    case Profile_Category.Embrasure:
                                        // B is not tested for being positive here, but A > 0
                                        // together with A < B already forces it.
                                        _isNominal = (_prf.PRF_A.ToDouble(0) > 0) &&
                                            (_prf.PRF_H.ToDouble(0) > 0) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)) &&
                                            (_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0));
                                        break;

                                    case Profile_Category.MasqueGabarit:
                                        // B plays no part; only A and H are checked.
                                        _isNominal = (_prf.PRF_A.ToDouble(0) > 0) &&
                                            (_prf.PRF_H.ToDouble(0) > 0) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0));
                                        break;

                                    case Profile_Category.Plafond:
                                        // Only the height has to be positive; every other
                                        // parameter is ignored.
                                        _isNominal = (_prf.PRF_H.ToDouble(0) > 0);
                                        break;
                                                
                                    case Profile_Category.Rainure:
                                        // The C1 <= B1 and C <= B tests are not strict, so equal
                                        // values pass, and C and C1 may be zero because they need
                                        // not be positive.
                                        _isNominal = ((IsProfile_U(_prf) == true) && (_prf.PRF_E.ToDouble(0) < _prf.PRF_H.ToDouble(0)) &&
                                            (_prf.PRF_C1.ToDouble(0) <= _prf.PRF_B1.ToDouble(0)) && (_prf.PRF_C.ToDouble(0) <= _prf.PRF_B.ToDouble(0)));
                                        break;

                                    case Profile_Category.ToleEpaisseur:
                                        // All four of A, B, C and H must be positive, but H is not
                                        // compared with A here, unlike the Tourel case.
                                        _isNominal = ((IsProfile_RRR(_prf) == true) &&
                                            (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)));
                                        break;

                                    case Profile_Category.Tourel:
                                    case Profile_Category.EquerreRidoire:
                                        // Same as ToleEpaisseur with one extra test, A < H.
                                        _isNominal = ((IsProfile_RRR(_prf) == true) &&
                                            (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0)));
                                        break;

                                    case Profile_Category.Embrasure2:
                                        // The same rule as RainureProfonde, with C left out.
                                        _isNominal = ((IsProfile_R(_prf) == true) &&
                                            (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0)));
                                        break;

                                    case Profile_Category.Lezarde:
                                        // Six values must be positive; E1 only has to be positive
                                        // and is not compared with anything.
                                        _isNominal = (_prf.PRF_A.ToDouble(0) > 0) && (_prf.PRF_B.ToDouble(0) > 0) &&
                                        (_prf.PRF_C.ToDouble(0) > 0) && (_prf.PRF_E.ToDouble(0) > 0) &&
                                        (_prf.PRF_E1.ToDouble(0) > 0) && (_prf.PRF_H.ToDouble(0) > 0) &&
                                            (_prf.PRF_E.ToDouble(0) < _prf.PRF_H.ToDouble(0)) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0));
                                        break;

                                    case Profile_Category.Ecrou:
                                        // Only A is checked.
                                        _isNominal = (_prf.PRF_A.ToDouble(0) > 0);
                                        break;

                                    case Profile_Category.EpauleMontant:
                                        // E is not required to be positive, so E=0 with A=4
                                        // passes.
                                        _isNominal = ((_prf.PRF_A.ToDouble(0) > 0) && (_prf.PRF_E.ToDouble(0) < _prf.PRF_A.ToDouble(0)));
                                        break;

                                    case Profile_Category.EepauleMontant:
                                        // Same as EpauleMontant plus positive H and B.
                                        _isNominal = ((_prf.PRF_A.ToDouble(0) > 0) && (_prf.PRF_E.ToDouble(0) < _prf.PRF_A.ToDouble(0)) &&
                                            (_prf.PRF_H.ToDouble(0) > 0) && (_prf.PRF_B.ToDouble(0) > 0));
                                        break;

                                    case Profile_Category.AilleMontant:
                                        // Only H and A have to be positive.
                                        _isNominal = ((_prf.PRF_H.ToDouble(0) > 0) && (_prf.PRF_A.ToDouble(0) > 0));
                                        break;

                                    case Profile_Category.Alezage:
                                        // Same single test as Plafond.
                                        _isNominal = (_prf.PRF_H.ToDouble(0) > 0);
                                        break;

                                    case Profile_Category.RainureProfonde:
                                        _isNominal = ((IsProfile_R(_prf) == true) &&
                                            (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0)));
                                        break;

                                    case Profile_Category.PreLambrissage:
                                    case Profile_Category.PreLambrissage2:
                                        // No value has to be positive, but the strict comparisons
                                        // still fail when every value is zero, since 0 < 0 is
                                        // false.
                                        _isNominal = ((_prf.PRF_E.ToDouble(0) < _prf.PRF_H.ToDouble(0)) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)));
                                        break;

                                    case Profile_Category.ColonBlindeAverse:
                                        // No positivity test: A=0 with H=5 and B=5 passes.
                                        _isNominal = ((_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0)) &&
                                            (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)));
                                        break;

                                    case Profile_Category.MasquePorteAvant:
                                        // The same conditions as MasqueGabarit.
                                        _isNominal = (_prf.PRF_A.ToDouble(0) > 0) &&
                                            (_prf.PRF_H.ToDouble(0) > 0) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0));
                                        break;

                                    case Profile_Category.MontantPorteInterieure:
                                        // The same conditions as the Unknown/Plancher group,
                                        // written in a different order.
                                        _isNominal = ((IsProfile_U(_prf) == true) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)) &&
                                            (_prf.PRF_E.ToDouble(0) < _prf.PRF_H.ToDouble(0)));
                                        break;

                                    // Chambranle
                                    case Profile_Category.RainureProfonde2:
                                        // H is not tested directly, but A > 0 with A < H forces it
                                        // positive; B1 and C1 must be positive but are never
                                        // compared.
                                        _isNominal = (_prf.PRF_A.ToDouble(0) > 0) && (_prf.PRF_B.ToDouble(0) > 0) &&
                                            (_prf.PRF_B1.ToDouble(0) > 0) && (_prf.PRF_C.ToDouble(0) > 0) &&
                                            (_prf.PRF_C1.ToDouble(0) > 0) && (_prf.PRF_E.ToDouble(0) > 0) &&
                                            (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0)) &&
                                            (_prf.PRF_C.ToDouble(0) < _prf.PRF_H.ToDouble(0));
                                        break;

                                    // Traverse
                                    case Profile_Category.RainureProfonde3:
                                        // Only order is tested, so a negative A passes when B and
                                        // H are larger.
                                        _isNominal = (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0)) &&
                                            (_prf.PRF_C.ToDouble(0) < _prf.PRF_H.ToDouble(0));
                                        break;

                                    // Montant
                                    case Profile_Category.RainureProfonde4:
                                        // Like RainureProfonde2, but B1 and E are not needed while
                                        // H must be positive.
                                        _isNominal = (_prf.PRF_A.ToDouble(0) > 0) && (_prf.PRF_B.ToDouble(0) > 0) &&
                                            (_prf.PRF_C.ToDouble(0) > 0) && (_prf.PRF_C1.ToDouble(0) > 0) &&
                                            (_prf.PRF_H.ToDouble(0) > 0) && (_prf.PRF_A.ToDouble(0) < _prf.PRF_B.ToDouble(0)) &&
                                            (_prf.PRF_A.ToDouble(0) < _prf.PRF_H.ToDouble(0)) && (_prf.PRF_C.ToDouble(0) < _prf.PRF_H.ToDouble(0));
                                        break;

                                }

                                // A failed rule is logged as an error rather than a warning and
                                // counts toward the same total.
                                if (!_isNominal)
                                {
                                    _sAnoms.Add (TradWord("DataChecker_Macro_Error"));

                                    OnLog(Core.Base.Enums.LogEventType.Error, 
                                        _prf.PRF_NAM.ToString().PadRight(31) + @" : " + string.Join(@" ", _sAnoms), "");

                                    anominesNotFab++;
                                }
                            }
                        }
                    }

                    // The counter is copied before the progress event and incremented from that
                    // copy afterwards, so the new value is based on the count before the event,
                    // whatever the handlers do to NbProcessed.
                    int _nbProcessed = NbProcessed;

                    OnProgressChanged(-1, getProgressMessage(), null);

                    NbProcessed = _nbProcessed + 1;

                    // Cancel is only checked after a row is finished, and a cancelled run skips
                    // the summary and OnCompleted.
                    if (Cancel)
                    {
                        OnLog(Core.Base.Enums.LogEventType.Warning, Text + @" : DataChecker_Process_Stopped", "");

                        OnCancelled("");

                        return;
                    }
                }

                // The anomaly count is placed straight after an untranslated key, with no
                // separator between them.
                OnWorking("DataChecker_Anomalies_Found" + anominesNotFab.ToString() + @" : " +
                    TradWord("DataChecker_Anomalies_ProfileNot"));

                OnCompleted(Core.Base.Traduction.TradWord("DataChecker_Process_Completed"));
            }
            catch (Exception ex)
            {
                // Catches every exception, including the null-table case above; the run then ends
                // through OnAborted, so OnCompleted is not raised.
                OnLog(ex, "DataChecker_Exception_" + Name + "DataChecker_occurred_during_execution_");

                OnAborted(ex);
            }
        }
    }
}
