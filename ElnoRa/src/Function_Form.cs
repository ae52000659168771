/*
 * Builds a Function record from a database row, resolves which licensed feature protects it and
 * which rights it grants, and turns it into a live control when asked. The DataRow constructor
 * fills the Function and picks its ProtectKey from the feature text, switching to a substitute
 * feature or dropping rights when the chosen one is not valid. CreateUserControl creates
 * TypeFunction by reflection, passing the Parameter array set by SetParameterFunction. When the
 * result is a ManagedForm, the wrapper keeps it, applies the rights and hooks its Load and
 * SpDisposing events. Those events raise Function_Start and Function_End, and disposal unhooks and
 * clears the form so another one can be created.
 */
using Core = ValvoNia;
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

#pragma warning disable 618 // Désactivation des alertes CS0618 dans le fichier en cours (optionnel)

namespace ElnoRa
{
    public sealed class Function_Form
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; every other constructor sets it.
        /// </summary>
        private ValvoNia.Base.Function iFunction;
        /// <summary>
        /// A non-null value means a hosted form is live and blocks another CreateUserControl call;
        /// Sp_Disposing resets it to null.
        /// </summary>
        private ManagedForm userControlContained;

        public ValvoNia.Base.Function Function
        {
            get { return iFunction; }
        }
        public ManagedForm ManagedForm { get { return userControlContained; } }

        #region Constructeurs
        public Function_Form() { }

        public Function_Form(System.Data.DataRow dr)
        {
            if (dr == null)
                throw new ArgumentNullException();
            iFunction = new Core.Base.Function();
            #region Traitement des données de dr
            iFunction.iCompanyId = Convert.ToInt32(dr[DBSQLObravex.constcId]);
            iFunction.Name = dr[DBSQLObravex.constcTXT_NAME_FUNCTION].ToString().Trim();
            // Type.GetType returns null for a name it cannot resolve, and CreateUserControl then
            // throws "Function without TypeFunction".
            iFunction.TypeFunction = Type.GetType(dr[DBSQLObravex.constcTXT_TYPE_FUNCTION].ToString().Trim());

            // Bit columns are read as integers and only the value 1 counts as true;
            // Convert.ToInt32 throws if the column holds DBNull.
            iFunction.bByCompany = Convert.ToInt32(dr[DBSQLObravex.constcBIT_BY_COMPANY]) == 1;
            iFunction.bCreation = Convert.ToInt32(dr[DBSQLObravex.constcBIT_CREATION]) == 1;
            iFunction.bModification = Convert.ToInt32(dr[DBSQLObravex.constcBIT_MODIFICATION]) == 1;
            iFunction.bDelete = Convert.ToInt32(dr[DBSQLObravex.constcBIT_DELETE]) == 1;

            // A null feature column skips all parsing and sets ProtectKey to HackedFeature in the
            // else branch.
            if (dr[DBSQLObravex.constcTEXT_FEATURE] != DBNull.Value)
            {
                string features = Convert.ToString( dr[DBSQLObravex.constcTEXT_FEATURE]);

                int iOldFeature = 0;
                // Text without a comma is a single feature: text that parses as an integer is
                // looked up as an old numeric ID, anything else as a feature ID string.
                if (features == null || features.IndexOf(',') < 0)
                {
                    if (Int32.TryParse(features, out iOldFeature))
                        iFunction.ProtectKey = ValvoNia.Base.Features.GetFeatureFromOldID(iOldFeature);
                    else
                        iFunction.ProtectKey = ValvoNia.Base.Features.GetFeatureFromID(features);
                }
                else
                {
                    // For a value such as "7,Xyz", "7" goes to GetFeatureFromOldID and "Xyz" to
                    // GetFeatureFromID; empty entries from doubled commas are removed.
                    string[] strFeatures = features.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

                    foreach (string stf in strFeatures)
                    {
                        ValvoNia.Base.Feature feature = ValvoNia.Base.Features.NoFeature;

                        if (Int32.TryParse(stf, out iOldFeature)) { feature = ValvoNia.Base.Features.GetFeatureFromOldID(iOldFeature); }
                        else { feature = ValvoNia.Base.Features.GetFeatureFromID(stf); }

                        // The first entry that maps to a real feature that is valid in
                        // CompleteFeatureInfoList becomes ProtectKey, each later valid one is
                        // added as an alternative key, and invalid entries are dropped.
                        if (feature != ValvoNia.Base.Features.NoFeature && feature != ValvoNia.Base.Features.HackedFeature)
                            if (VelviLor.Manager.CompleteFeatureInfoList[feature].IsValid)
                                if (iFunction.ProtectKey == ValvoNia.Base.Features.NoFeature)
                                    iFunction.ProtectKey = feature;
                                else iFunction.AddAlternativeProjectKey(feature);

                    }
                    // If no entry was valid, the first entry is still used as ProtectKey, so the
                    // validity check below can try to substitute it.
                    if (iFunction.ProtectKey == ValvoNia.Base.Features.NoFeature && strFeatures.Length > 0)
                    {
                        if (Int32.TryParse(strFeatures[0], out iOldFeature))
                            iFunction.ProtectKey = ValvoNia.Base.Features.GetFeatureFromOldID(iOldFeature);
                        else iFunction.ProtectKey = ValvoNia.Base.Features.GetFeatureFromID(strFeatures[0]);
                    }
                }

                // An invalid ProtectKey is remapped. ProjectManager becomes PartManager if that
                // module is present; otherwise it stays but becomes read-only. ProductionManager
                // becomes a read-only ProductionViewer, but only for the one named window type.
                // SectionNesting becomes ManualSectionNesting, or else SectionNestingLight if that
                // module is present. Any other invalid feature is kept unchanged.
                if (iFunction.ProtectKey != ValvoNia.Base.Features.NoFeature
                    && VelviLor.Manager.CompleteFeatureInfoList[iFunction.ProtectKey].IsValid == false)
                {

                    //Si ce feature est ProjectManager et si le module Part est "valide", mettre partmanager
                    if (iFunction.ProtectKey == ValvoNia.Base.Features.ProjectManager && ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.PartManager))
                        iFunction.ProtectKey = ValvoNia.Base.Features.PartManager;
                    else if (iFunction.ProtectKey == ValvoNia.Base.Features.ProjectManager)
                    {
                        // Clearing these flags takes away the create, modify and delete rights
                        // that SetDroits later passes to the form.
                        iFunction.bCreation = false;
                        iFunction.bModification = false;
                        iFunction.bDelete = false;
                    }
                    //Si ce feature est ProductionManager et que le type de fenetre est ProductViewer, mettre productionviewer
                    else if (iFunction.ProtectKey == ValvoNia.Base.Features.ProductionManager && iFunction.TypeFunction.FullName == "Jalvavel.StarPlan.PanelsResultsNonSPCUtility.PanelsResultsNonSPCMenu")
                    {
                        iFunction.ProtectKey = ValvoNia.Base.Features.ProductionViewer;
                        iFunction.bCreation = false;
                        iFunction.bModification = false;
                        iFunction.bDelete = false;
                    }
                    //Si ce feature est SectionNesting et si le module ManualSectionNesting est valide, mettre ManualSectionNesting
                    else if (iFunction.ProtectKey == ValvoNia.Base.Features.SectionNesting && ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ManualSectionNesting))
                        iFunction.ProtectKey = ValvoNia.Base.Features.ManualSectionNesting;
                    //Si ce feature est SectionNesting et si le module ManualSectionNestingLight est valide, mettre SectionNestingLight
                    else if (iFunction.ProtectKey == ValvoNia.Base.Features.SectionNesting && ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SectionNestingLight))
                        iFunction.ProtectKey = ValvoNia.Base.Features.SectionNestingLight;

                }
            }
            else
                iFunction.ProtectKey = ValvoNia.Base.Features.HackedFeature;
            #endregion
        }

        /// <summary>
        /// Only the Function is carried over, built anew from the source; the source's hosted form
        /// and event subscribers are not.
        /// </summary>
        public Function_Form(Function_Form functionForm)
        {
            if (functionForm == null)
                throw new ArgumentNullException();
            iFunction = new Function(functionForm.Function);
        }

        /// <summary>
        /// Keeps the caller's instance itself, so later SetParameterFunction calls change the
        /// caller's Function too.
        /// </summary>
        public Function_Form(Function function)
        {
            if (function == null)
                throw new ArgumentNullException();
            iFunction = function;
        }
        #endregion

        /// <summary>
        /// Fonction permettant de créer l'User contrôle.
        /// Ce controle est un ManagedForm.
        /// </summary>
        /// <returns></returns>
        public object CreateUserControl()
        {
            // One wrapper hosts at most one live form; the field is cleared only when that form
            // raises SpDisposing.
            if (userControlContained != null)
                throw new InvalidOperationException("Can't have multiple user control in the same function.");
            if (iFunction.TypeFunction != null)
            {
                object obj = null;
                try
                {
                    // Joins the parameters for the access log with ";" and writes "<null>" for
                    // null entries, so {5, null, "a"} is logged as "5;<null>;a".
                    string s = string.Empty;
                    if (iFunction.Parameter != null)
                    {
                        object[] parament = (iFunction.Parameter as object[]);
                        for (int i = 0; i < parament.Length; i++)
                        {
                            if (s != string.Empty)
                                s += ";";
                            if (parament[i] != null)
                                s += parament[i].ToString();
                            else
                                s += "<null>";
                        }
                    }
                    Log.WriteLog(LogEventType.Access, "Open Function_Forms.cs", "CreateUserControl()", string.Format("Function {0} with paremeter {1}", iFunction.TypeFunction.ToString(), s));
                    // Activator picks the constructor whose signature matches the Parameter array;
                    // a null or empty array selects the parameterless constructor.
                    obj = Activator.CreateInstance(iFunction.TypeFunction, iFunction.Parameter);
                }
                catch (Exception e)
                {
                    // Any failure while logging or constructing is logged, shown in a message box
                    // and turned into a null return instead of an exception.
                    Log.WriteLog(e, "My exception : ", "CreateUserControl()", false);
                    MessageBox.Show(e);
                    return null;
                }

                if (obj != null)
                {
                    // Only ManagedForm results are stored and hooked; any other object is returned
                    // untracked, never raises Function_Start or Function_End and does not block
                    // later calls.
                    if (obj is ManagedForm)
                    {
                        userControlContained = (ManagedForm)obj;
                        // Hooking Load on the inner user control makes Function_Start fire when
                        // the control is loaded, not when it is constructed.
                        userControlContained.GetUserControl().Load += new EventHandler(openForm_Load);
                        userControlContained.SpDisposing += new EventHandler(openForm_SpDisposed);
                        // Rights are applied from the Function, including any create, modify or
                        // delete flags cleared during feature resolution.
                        userControlContained.SetDroits(iFunction);
                        return userControlContained;
                    }
                    return obj;
                }

                throw new InvalidOperationException("Type of the function is not a control or a form");
            }
            throw new InvalidOperationException("Function without TypeFunction");
        }
        /// <summary>
        /// Fonction permettant l'initialilsation des paramétres pour afficher la fenètre de la fonction.
        /// </summary>
        /// <param name="obj"></param>
        public void SetParameterFunction(params object[] obj)
        {
            // Takes effect only if called before CreateUserControl, because the array is passed to
            // the constructor at creation time.
            iFunction.Parameter = obj;
        }
        #region Gestion des evenements

        private void openForm_Load(object sender, EventArgs e)
        {
            Function_Load();
        }

        private void openForm_SpDisposed(object sender, EventArgs e)
        {
            Sp_Disposing();
        }

        #region evenement

        /// <summary>
        /// Function_End is raised before unhooking, so subscribers can still read ManagedForm.
        /// Removing a new delegate works because delegates with the same target and method are
        /// equal. Clearing the field then allows CreateUserControl again.
        /// </summary>
        private void Sp_Disposing()
        {
            if (Function_End != null)
                Function_End(this, new EventArgs());

            if (userControlContained != null)
            {
                    userControlContained.SpDisposing -= new EventHandler(openForm_SpDisposed);
                    userControlContained.GetUserControl().Load -= new EventHandler(openForm_Load);
                    userControlContained = null;
            }
        }

        /// <summary>
        /// Runs from the hosted user control's Load event.
        /// </summary>
        private void Function_Load()
        {
            if (Function_Start != null)
                Function_Start(this, new EventArgs());
        }

        #endregion

        #region Evenement public

        /// <summary>
        /// Raised when the hosted ManagedForm raises SpDisposing.
        /// </summary>
        public event EventHandler Function_End;

        public event EventHandler Function_Start;
        #endregion
        #endregion
    }
}
