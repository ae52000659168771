/*
 * Drives the profile edit form: it loads or creates a profile row, binds it to the form, and
 * enables, seeds and checks the dimension boxes from the profile's category and name markers (_AU,
 * _WA, _NO). Open or New first fill _P_Table, _Current and _Profiles. AfterOpenAndNew then binds
 * that row, registers the tables with SpDatabase and subscribes _Current_PropertyChanged. From
 * then on, edits recompute the weight, revalidate the name or reload equivalences. BeforeSave
 * zeroes unused dimensions, validates the name and auto-profile numbering, and renames linked
 * profiles. BeforeClose rolls back unsaved edits and detaches handlers. The Replace button swaps
 * the profile, and optionally its stock articles, for another profile of the same category.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Geometry;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Company;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Material;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.StockArticle;
using NormeLin.Base.StockMovement;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Base.ReplaceProcess;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Gestionnaire du formulaire <see cref="FormProfile"/>
    /// </summary>
    public class FormProfileManager : FormStandardManager<FormProfile>
    {
        #region Variables
        /// <summary>
        /// Columns whose change makes _Current_PropertyChanged call ComputeWeight. The unit column
        /// is included, so changing the unit also recomputes the weight. The constructor copies
        /// this array into _LExceptionColumn for each instance.
        /// </summary>
        private static string[] _arrLExceptionColumn = new string[] { TmpCateg.colprf_uni,
                        TmpCateg.colprf_h,TmpCateg.colprf_b,
                        TmpCateg.colprf_c,TmpCateg.colprf_a,TmpCateg.colprf_e,
                        TmpCateg.colprf_r,TmpCateg.colprf_h1,TmpCateg.colprf_a1,TmpCateg.colprf_b1,
                        TmpCateg.colprf_c1,TmpCateg.colprf_e1,TmpCateg.colprf_r1,TmpCateg.colprf_r2,
                        TmpCateg.colprf_ex,TmpCateg.colprf_ey,TmpCateg.colprf_tr,
                        TmpCateg.colprf_tr1,TmpCateg.colprf_prc,TmpCateg.colprf_prc1
                        };

        /// <summary>
        /// Coefficient de conversion pouces / millimètres
        /// </summary>
        const double _MltpInch = 25.4;

        /// <summary>
        /// Liste Des Profilés
        /// </summary>
        List<Profile_Row> _Profiles = new List<Profile_Row>();

        /// <summary>
        /// Liste Des Dimensions
        /// </summary>
        List<ProfileDim> dims;


        /// <summary>
        /// Table des profilés fournie par l'appelant
        /// </summary>
        Profile_Table _Profiletable;

        /// <summary>
        /// Table de tous les profilés
        /// </summary>
        Profile_Table _Profiletable_All;

        /// <summary>
        /// Table des profilés en cours d'édition
        /// </summary>
        Profile_Table _P_Table;

        /// <summary>
        /// Ligne en cours
        /// </summary>
        Profile_Row _Current;

        /// <summary>
        /// Nom du profilé à l'ouverture ou après l'enregistrement
        /// </summary>
        string oldPRF_NAM = "";

        /// <summary>
        /// Nom du profilé validé dans la zone de saisie
        /// </summary>
        string newPRF_NAM = "";

        /// <summary>
        /// Ancien nom du matériau utilisé par les profiles automatiques
        /// </summary>
        string _OldNAM_Material = "";

        /// <summary>
        /// Profil automatique ouvert : ses profils liés sont modifiés ensemble
        /// </summary>
        bool _CreationActive;

        /// <summary>
        /// Quand le nom prend une valeur incorrect par l'utilisateur
        /// </summary>
        bool _NoValideName;

        /// <summary>
        /// Table d'équivalence d'un profilé <see cref="Equivalence_Factory"/>
        /// </summary>
        Equivalence_Table _TableEquivProfile;

        /// <summary>
        /// Colonnes dont le changement recalcule le poids
        /// </summary>
        List<string> _LExceptionColumn;



        /// <summary>
        /// When null, the constructor hides the Replace button and btnReplace_Click throws.
        /// </summary>
        IReplaceProfileProcess replaceProcess;

        /// <summary>
        /// Runs once per matched pair of stock articles before the profile replacement, only when
        /// IsModuleSuppliesManagementRegistered is true.
        /// </summary>
        IReplaceStockArticleProcess replaceStockArticleProcess;

        /// <summary>
        /// Paramètres utilisant les profilés
        /// </summary>
        Param_Table _Param;

        /// <summary>
        /// Computed once in the constructor: true only if the supplies-management module is present
        /// and Param.StockLinkId is not positive.
        /// </summary>
        readonly bool isModuleSuppliesManagementRegistered;
        #endregion

        #region Properties

        bool IsModuleSuppliesManagementRegistered
        {
            get { return isModuleSuppliesManagementRegistered;}
        }

        /// <summary>
        /// Table des profilés
        /// </summary>
        public Profile_Table Profiletable
        {
            // When this is set before an open or a new, Open and New work in this table instead of
            // loading one from Profile_Factory.
            get
            {
                return _Profiletable;
            }

            // BeforeCancelNew and BeforeClose remove this table from SpDatabase, so the caller's
            // table is not saved with the form afterwards.
            set
            {
                _Profiletable = value;
            }
        }

        /// <summary>
        /// Categorie du profilé à la creation
        /// </summary>
        public Profile_Category? ProfileCatEnter { get; internal set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Ctor
        /// </summary>
        public FormProfileManager() : this(null, null)
        {

        }

        /// <summary>
        /// Ctor
        /// </summary>
        public FormProfileManager(IReplaceProfileProcess replaceProcess, IReplaceStockArticleProcess replaceStockArticleProcess)
        {
            // Copies the static array so that each manager holds its own list.
            _LExceptionColumn = new List<string>(_arrLExceptionColumn);

            this.replaceProcess = replaceProcess;

            // A positive stock link id turns the flag off even when the module is present.
            isModuleSuppliesManagementRegistered = ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && !(Param.StockLinkId > 0);

            // The parameterless constructor passes null here, so the Replace button stays hidden
            // in that case.
            Form.btnReplace.Visible = this.replaceProcess != null;

            this.replaceStockArticleProcess = replaceStockArticleProcess;

            // Holds every dimension handled by GetTBMFromProfileDim. Category_select iterates this
            // list in this order.
            dims = new List<ProfileDim>
            {
                ProfileDim.H1,
                ProfileDim.A1,
                ProfileDim.H,
                ProfileDim.B,
                ProfileDim.C,
                ProfileDim.A,
                ProfileDim.E,
                ProfileDim.R,
                ProfileDim.B1,
                ProfileDim.C1,
                ProfileDim.E1,
                ProfileDim.R1,
                ProfileDim.R2,
                ProfileDim.EX,
                ProfileDim.EY,
                ProfileDim.TR,
                ProfileDim.TR1,
                ProfileDim.PRC,
                ProfileDim.PRC1
            };


            this.SetTradControlRecursifException(Form.profileCatPicker);


            // Subscribed once here rather than in HandleEvents, so it is not removed by
            // UnhandleEvents.
            Form.unitPicker.UnitChanged += UnitPicker_UnitChanged;

            //Create (with name) the lock socket (created with the Standard manager)
            this.LockStandard = new LockStandard(this.Name, MtLockBase.SP_OFF_PRF);
        }
        #endregion

        #region Events
        #region Standards

        /// <summary>
        /// Permet de vérifier que le nom du profilé est correct
        /// </summary>
        void ValidateName()
        {
            // Clears any earlier rejection before the new name is evaluated. BeforeSave reads this
            // flag.
            _NoValideName = false;

            // Remove the error handling on de tbNam
            this.SetError(Form.tbNam, "", true);


            // Acts only when a name was already accepted and the bound value differs from it.
            if (newPRF_NAM != String.Empty)
            {
                if (newPRF_NAM != _Current.PRF_NAM.ToString())
                {
                    // Checks whether the _WA marker appears or disappears. IndexOf > 0 ignores a
                    // marker at position 0. For example, "PL10" to "PL10_WA" gives false versus
                    // true, so this branch runs.
                    if (newPRF_NAM.IndexOf(@"_WA") > 0 != _Current.PRF_NAM.ToString().IndexOf(@"_WA") > 0)
                    {
                        // For an existing profile, the toggle is refused when the profile belongs
                        // to a linked _NO group or bProfileUse reports it as used.
                        if (!bEnCreation)
                        {
                            if (_CreationActive || Profile_Factory.bProfileUse(Convert.ToInt32(_Current.PRF_ID)))
                            {
                                // newPRF_NAM is left unchanged, so the next edit is still compared
                                // with the last accepted name.
                                RejectNameChange();
                                return;
                            }
                        }

                        // Accepts the toggle, then rebuilds the mandatory fields and reruns
                        // category handling with the picker's current category.
                        newPRF_NAM = Form.tbNam.Text;
                        SetMandatoryFields();
                        profileCatPicker1_CategorySelected(this, new CategorySelectedEventArg(Form.profileCatPicker.Category, Form.profileCatPicker.CategoryChar));
                        return;
                    }

                    // Accepts a name change that does not toggle _WA.
                    newPRF_NAM = Form.tbNam.Text;
                }
            }
        }


        /// <summary>
        /// Signale un changement de nom refusé
        /// </summary>
        void RejectNameChange()
        {
            // Marks the name box with the "PrfWarningCategory" message. The flag makes BeforeSave
            // flag the name again, and Cancel or the next ValidateName clears it.
            this.SetError(Form.tbNam, "PrfWarningCategory", true);
            _NoValideName = true;
            Form.tbNam.Focus();
        }


        /// <summary>
        /// Change les valeurs des dimensions dependemment du changement de l'unité <see cref="UnitPicker.UnitChanged"/> 
        /// </summary>
        void UnitPicker_UnitChanged(object d, EventArgs e)
        {
            TexteBoxMesure C_TBM;

            // Only auto profiles are converted, because ChangeEditManager checks their values
            // against the 1, 2, 3… sequence scaled by the unit.
            if (_Current.PRF_NAM.ToString().IndexOf(@"_AU") > -1)
            {
                foreach (Control C_Ctrl in Form.PnlDim.Controls)
                {
                    // Only measure boxes in PnlDim are handled. Other controls in the panel are
                    // skipped.
                    C_TBM = C_Ctrl as TexteBoxMesure;
                    if (C_TBM != null)
                    {
                        // Empty or zero boxes are skipped, so unused dimensions stay at zero.
                        if (C_TBM.SP_Val > 0)
                        {
                            if (C_TBM.SP_Unite == Form.unitPicker.SP_Unite)
                            {
                                // Rewrites the bound row field rather than the box text. The field
                                // name comes from the box's Text binding.
                                if (Form.unitPicker.SP_Unite == Unite.mm)
                                {
                                    // Switching to mm divides by 25.4, so a field holding 50.8
                                    // becomes 2.
                                    _Current[C_TBM.DataBindings["Text"].BindingMemberInfo.BindingField] = System.Convert.ToDouble(_Current[C_TBM.DataBindings["Text"].BindingMemberInfo.BindingField]) / _MltpInch;
                                }
                                else
                                {
                                    // Switching to inch multiplies by 25.4, so a field holding 2
                                    // becomes 50.8. ChangeEditManager divides by the same factor
                                    // in inch.
                                    _Current[C_TBM.DataBindings["Text"].BindingMemberInfo.BindingField] = Convert.ToDouble(_Current[C_TBM.DataBindings["Text"].BindingMemberInfo.BindingField]) * _MltpInch;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Permet à un changement de catégorie de modifier les dimensions
        /// </summary>
        void profileCatPicker1_CategorySelected(object d, CategorySelectedEventArg e)
        {
            // Also called directly by ValidateName after a _WA toggle.
            Category_select(e.Category);
        }


        /// <summary>
        /// Filtre sur les profiles contenant la valeur recherchée <see cref="EntityCmbKey.Enter"/>
        /// </summary>
        void ecCle0_Enter(object d, EventArgs e)
        {
            // The query is reassigned each time the key box gets focus.
            Form.ecCle0.Requete = Profile_Factory.QueryAllProfilWithCatAndDes();
        }


        /// <summary>
        /// Set les images si profile 3D <see cref="ProfileCatWatcher.GeometryUpdated"/>
        /// </summary>
        void profileCatWatcher1_GeometryUpdated(object d, EventArgs e)
        {
            // Only 3D profiles keep geometry and image. Other categories have both cleared.
            if (_Current.GetCategory() == Profile_Category.Profile3D)
            {
                var paths = Form.profileCatWatcher.Geometries;
                if (paths != null && paths.Count > 0)
                {
                    // Serializes the whole geometry list into the row so that AfterOpenAndNew and
                    // Cancel can restore it through PathSerializer.
                    _Current.PRF_GEO = PathSerializer.GetBytesFromPath3DList(Form.profileCatWatcher.Geometries);

                    if (Form.profileCatWatcher.Image != null)
                    {
                        // If the image cannot be converted to bytes, the error is swallowed and
                        // PRF_IMG keeps its previous value.
                        try
                        {
                            byte[] imgBytes = (byte[])new ImageConverter().ConvertTo(Form.profileCatWatcher.Image, typeof(byte[]));
                            _Current.PRF_IMG = imgBytes;
                        }
                        catch { }
                    }

                    // The geometry's length and width are stored as the B and H dimensions.
                    _Current.PRF_B = Form.profileCatWatcher.Geometries.Length;
                    _Current.PRF_H = Form.profileCatWatcher.Geometries.Width;
                }
                else
                {
                    // An empty geometry list clears the geometry, the image and both dimensions
                    // derived from it.
                    _Current.PRF_GEO = null;
                    _Current.PRF_IMG = null;
                    _Current.PRF_B = null;
                    _Current.PRF_H = null;
                }
            }
            else
            {
                // B and H are kept here, because for other categories they are ordinary
                // dimensions.
                _Current.PRF_GEO = null;
                _Current.PRF_IMG = null;
            }
        }


        /// <summary>
        /// Recalcule le poids et réagit aux changements de nom et de catégorie
        /// </summary>
        void _Current_PropertyChanged(object d, PropertyChangedEventArgs e)
        {
            // Recomputes the weight only for dimension or unit columns listed in
            // _LExceptionColumn.
            if (_LExceptionColumn.IndexOf(e.PropertyName) >= 0)
            {
                _Current.ComputeWeight();
            }

            if (e.PropertyName == "PRF_NAM")
            {
                // Returns after the name check, so a name change never runs the category branch
                // below.
                ValidateName();
                return;
            }

            if (e.PropertyName == "PRF_CAT")
            {
                // Only runs when LoadEquivalences has created an equivalence table.
                if (_TableEquivProfile != null)
                {
                    if (CurrentCompany.Multi)
                    {
                        // Multi-company mode passes -1 as the company id, while single-company
                        // mode passes the current company. In both cases the list is filtered by
                        // the new category.
                        Form.equivalenceEditor1.ProfileTable = Profile_Factory.GetProfileWithEquivalenceUse(-1, _Current.PRF_CAT.ToString());
                    }
                    else
                    {
                        Form.equivalenceEditor1.ProfileTable = Profile_Factory.GetProfileWithEquivalenceUse(CurrentCompany.ID, _Current.PRF_CAT.ToString());
                    }

                    Form.equivalenceEditor1.LoadEditor();
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Declenché quand l'utilisateur change de catégorie <see cref="Profile_BindingSource.PRF_CAT"/> 
        /// active les dimensions de la catégorie et, pour un profil automatique en création, les initialise
        /// </summary>
        void Category_select(Profile_Category Cat)
        {

            // Multiplier applied to the seeded values. It is 25.4 when PRF_UNI is 1.
            Double Mltp = 1.0;
            // Seeding only happens for an auto profile that is being created. Existing auto
            // profiles keep their values.
            bool tmp = (_Current.PRF_NAM.ToString().IndexOf(@"_AU") > -1 && bEnCreation);

            if (Convert.ToInt32(_Current.PRF_UNI) == 1)
            {
                Mltp = _MltpInch;
            }

            // Layout is suspended while up to 19 boxes change state, and resumed once at the end.
            Form.SuspendLayout();

            var DimList = ProfileHelper.GetDimList(Cat);


            int i = 1;
            foreach (var item in dims)
            {
                // Dimensions outside the category's list become null and read-only. For listed
                // ones, the category's entry decides whether negatives are allowed and whether the
                // box is editable.
                bool ContainItem = DimList.Contains(item);
                TexteBoxMesure C_TBM = GetTBMFromProfileDim(item);
                C_TBM.isNull = !ContainItem;
                C_TBM.SP_Allow_Negatif = ContainItem && DimList[item].AllowNegativeValue;
                C_TBM.ReadOnly = !ContainItem || !DimList[item].Editable;
                if (ContainItem && tmp)
                {
                    // Only these eleven dimensions are seeded. H1, A1, EX, EY, TR, TR1, PRC and
                    // PRC1 are never numbered.
                    if (item == ProfileDim.H || item == ProfileDim.B || item == ProfileDim.C || item == ProfileDim.A || item == ProfileDim.E || item == ProfileDim.R ||
                        item == ProfileDim.B1 || item == ProfileDim.C1 || item == ProfileDim.E1 || item == ProfileDim.R1 || item == ProfileDim.R2)
                    {
                        // Assigns 1, 2, 3… in dims order, times the multiplier. For a category
                        // with H, B and E in mm: H=1, B=2, E=3. In inch: 25.4, 50.8, 76.2.
                        _Current[Profile_Factory.GetFieldNameForDim(item)] = i * Mltp;
                        i++;
                    }
                }
            }


            // Runs after the isNull flags are updated, because SetMandatoryFields reads them.
            SetMandatoryFields();

            Form.ResumeLayout(true);
        }


        /// <summary>
        /// Définit les champs obligatoires et les types de mesure du poids et de la surface
        /// </summary>
        void SetMandatoryFields()
        {
            // The _AU marker in the name decides whether dimension boxes become mandatory.
            bool isAuto = _Current.PRF_NAM.ToString().IndexOf(@"_AU") > -1;

            // Clears earlier mandatory marks first. The name box is then always mandatory.
            ResetChampsObligatoire();
            ChampObligatoire(new Control[] { Form.tbNam });

            foreach (Control C_Ctrl in Form.PnlDim.Controls)
            {
                TexteBoxMesure C_TBM = C_Ctrl as TexteBoxMesure;
                // Only active boxes (isNull false) are reset to white and possibly made mandatory.
                if (C_TBM != null && !C_TBM.isNull)
                {
                    C_TBM.TextBoxBackColor = Color.White;
                    if (isAuto)
                    {
                        string field = C_TBM.DataBindings["Text"].BindingMemberInfo.BindingField;
                        // In auto profiles, every active dimension except the three optional
                        // fields is mandatory.
                        if (field != "OPTIONAL_FIELD_1" && field != "OPTIONAL_FIELD_2" && field != "OPTIONAL_FIELD_3")
                        {
                            ChampObligatoire(new Control[] { C_TBM });
                        }
                    }
                }
            }

            // Custom1 profiles use an absolute weight and area. Every other category uses
            // per-length measures.
            if (_Current.GetCategory() == Profile_Category.Custom1)
            {
                Form.tbmWeight.SP_Type = MeasurementType.Weight;
                Form.tbmArea.SP_Type = MeasurementType.Area;
            }
            else
            {
                Form.tbmWeight.SP_Type = MeasurementType.LinearWeight;
                Form.tbmArea.SP_Type = MeasurementType.LinearArea;
            }

            Form.PnlDim.Refresh();
        }


        /// <summary>
        /// Retourne le <see cref="TexteBoxMesure"/> lié au <see cref="ProfileDim"/>
        /// </summary>
        TexteBoxMesure GetTBMFromProfileDim(ProfileDim item) {
            // Maps each of the 19 dimensions in dims to its box. Any other value throws
            // ArgumentOutOfRangeException.
            switch (item)
            {
                case ProfileDim.H1:
                    return Form.tbmDimH1;
                case ProfileDim.A1:
                    return Form.tbmDimA1;
                case ProfileDim.H:
                    return Form.tbmDimH;
                case ProfileDim.B:
                    return Form.tbmDimB;
                case ProfileDim.C:
                    return Form.tbmDimC;
                case ProfileDim.A:
                    return Form.tbmDimA;
                case ProfileDim.E:
                    return Form.tbmDimE;
                case ProfileDim.R:
                    return Form.tbmDimR;
                case ProfileDim.B1:
                    return Form.tbmDimB1;
                case ProfileDim.C1:
                    return Form.tbmDimC1;
                case ProfileDim.E1:
                    return Form.tbmDimE1;
                case ProfileDim.R1:
                    return Form.tbmDimR1;
                case ProfileDim.R2:
                    return Form.tbmDimR2;
                case ProfileDim.EX:
                    return Form.tbmDimEX;
                case ProfileDim.EY:
                    return Form.tbmDimEY;
                case ProfileDim.TR:
                    return Form.tbmDimTR;
                case ProfileDim.TR1:
                    return Form.tbmDimTR1;
                case ProfileDim.PRC:
                    return Form.tbmDimPRC;
                case ProfileDim.PRC1:
                    return Form.tbmDimPRC1;
                default:
                    throw new ArgumentOutOfRangeException("ProfileDim");
            }
        }


        /// <summary>
        /// Vérifie que les dimensions d'un profil automatique se suivent (1, 2, 3, ...)
        /// </summary>
        bool ChangeEditManager()
        {
            // Counts the boxes holding a positive value, including optional fields. This count
            // bounds the search below.
            int nbFilled = 0;
            foreach (Control C_Ctrl in Form.PnlDim.Controls)
            {
                TexteBoxMesure C_TBM = C_Ctrl as TexteBoxMesure;
                if (C_TBM != null && C_TBM.SP_Val > 0)
                {
                    nbFilled++;
                }
            }

            // In inch, values are divided by 25.4 before comparison, so 50.8 reads as 2.
            int expected = 1;
            int nbFound = 0;
            bool found = true;
            double Mltp = 1.0;
            if (Form.unitPicker.SP_Unite == Unite.inch)
            {
                Mltp = _MltpInch;
            }

            // Each pass looks for the next expected number, starting at 1. The search stops when a
            // pass finds nothing or when the matches reach the filled count. With no filled box,
            // the loop does not run and the result is true.
            while (found && nbFound < nbFilled)
            {
                found = false;
                foreach (Control C_Ctrl in Form.PnlDim.Controls)
                {
                    TexteBoxMesure C_TBM = C_Ctrl as TexteBoxMesure;
                    // Values are rounded to 2 decimals before comparison. Every box matching in a
                    // pass is counted, so two boxes at 1 give two matches in one pass.
                    if (C_TBM != null && ValvoNia.Base.Tools.Math.Round(C_TBM.SP_Val / Mltp, 2, false) == expected)
                    {
                        nbFound++;
                        found = true;
                    }
                }

                if (found)
                {
                    expected++;
                }
            }

            // On failure, expected holds the first missing number. For values 1 and 3, the count
            // is 2, pass 1 finds 1, pass 2 finds nothing with expected 2, and the box holding 3
            // gets an error.
            if (!found)
            {
                foreach (Control C_Ctrl in Form.PnlDim.Controls)
                {
                    TexteBoxMesure C_TBM = C_Ctrl as TexteBoxMesure;
                    // Here the value is rounded before the division by the unit factor, unlike the
                    // comparison above.
                    if (C_TBM != null && ValvoNia.Base.Tools.Math.Round(C_TBM.SP_Val, 2, false) / Mltp > expected)
                    {
                        this.SetError(C_TBM, "AutoProfileDimension", true);
                    }
                }
            }

            return found;
        }
        #endregion
        #endregion

        /// <summary>
        /// Réinitialise la catégorie et les noms mémorisés avant l'ouverture ou la création
        /// </summary>
        protected override void BeforeOpenAndNew()
        {
            // Clears the picker and the remembered names, so nothing from the previous record is
            // compared during the next load.
            this.Form.profileCatPicker.CategoryObj = null;
            newPRF_NAM = String.Empty;
            oldPRF_NAM = String.Empty;
            _OldNAM_Material = String.Empty;
        }


        /// <summary>
        /// Before Save <see cref="FormStandardManager{T}.Save()"/>
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {

            // Detaches the handler while unused dimensions are zeroed, so these writes do not
            // trigger weight recomputation or ValidateName. It is reattached right after.
            _Current.PropertyChanged -= _Current_PropertyChanged;

            // Dimensions that the category does not use (isNull) are saved as 0.
            if (Form.tbmDimH1.isNull) { _Current.PRF_H1 = 0; }
            if (Form.tbmDimA1.isNull) { _Current.PRF_A1 = 0; }
            if (Form.tbmDimH.isNull) { _Current.PRF_H = 0; }
            if (Form.tbmDimB.isNull) { _Current.PRF_B = 0; }
            if (Form.tbmDimC.isNull) { _Current.PRF_C = 0; }
            if (Form.tbmDimA.isNull) { _Current.PRF_A = 0; }
            if (Form.tbmDimE.isNull) { _Current.PRF_E = 0; }
            if (Form.tbmDimR.isNull) { _Current.PRF_R = 0; }
            if (Form.tbmDimB1.isNull) { _Current.PRF_B1 = 0; }
            if (Form.tbmDimC1.isNull) { _Current.PRF_C1 = 0; }
            if (Form.tbmDimE1.isNull) { _Current.PRF_E1 = 0; }
            if (Form.tbmDimR1.isNull) { _Current.PRF_R1 = 0; }
            if (Form.tbmDimR2.isNull) { _Current.PRF_R2 = 0; }
            if (Form.tbmDimEX.isNull) { _Current.PRF_EX = 0; }
            if (Form.tbmDimEY.isNull) { _Current.PRF_EY = 0; }
            if (Form.tbmDimTR.isNull) { _Current.PRF_TR = 0; }
            if (Form.tbmDimTR1.isNull) { _Current.PRF_TR1 = 0; }
            if (Form.tbmDimPRC.isNull) { _Current.PRF_PRC = 0; }
            if (Form.tbmDimPRC1.isNull) { _Current.PRF_PRC1 = 0; }

            _Current.PropertyChanged += _Current_PropertyChanged;


            // Name rejected
            if (_NoValideName)
            {
                // A name rejected by ValidateName is flagged again here, and the other checks in
                // this branch are skipped.
                this.SetError(Form.tbNam, "Name", true);
            }
            else
            {
                bool nameValid = true;
                // Name rules are checked only when the name differs from the one loaded or last
                // saved. CanUsedForProfile also receives the old name and the creation flag.
                if (oldPRF_NAM != _Current.PRF_NAM.ToString())
                {
                    if (!Profile_Factory.bPrfNamValide(_Current.PRF_NAM.ToString())
                        || !Profile_Factory.CanUsedForProfile(_Current.PRF_NAM.ToString(), oldPRF_NAM, bEnCreation))
                    {
                        this.SetError(Form.tbNam, "PrfNam", true);
                        nameValid = false;
                    }
                }

                if (nameValid)
                {
                    // A 3D profile with a non-null but empty geometry list gets an error on the
                    // name box.
                    if (_Current.GetCategory() == Profile_Category.Profile3D)
                    {
                        var paths = Form.profileCatWatcher.Geometries;
                        if (paths != null && paths.Count == 0)
                        {
                            this.SetError(Form.tbNam, "Name", true);
                        }
                    }

                    bool Moveon = true;
                    //Verif du nom du profile auto
                    if (_Current.PRF_NAM.ToString().IndexOf(@"_AU") > -1)
                    {
                        // For auto profiles, ChangeEditManager marks the boxes that break the
                        // numbering. A false result skips the linked rename.
                        Moveon = ChangeEditManager();
                    }

                    if (Moveon)
                    {
                        // Only for a linked _NO group whose name changed. The new prefix is the
                        // new name without its last character.
                        if (_CreationActive)
                        {
                            if (_Current.PRF_NAM.ToString() != oldPRF_NAM)
                            {
                                //le nom devra changé partout dans la table
                                string newMaterialName = _Current.PRF_NAM.ToString().Substring(0, _Current.PRF_NAM.ToString().Length - 1);
                                // Walks the table with GetFirst and GetNext. For example, with old
                                // prefix "K1_N" and new prefix "K2_N", "K1_NX" becomes "K2_NX",
                                // while a row containing _AU is left as is.
                                Profile_Row item = _P_Table.GetFirst();
                                while (item != null)
                                {
                                    //cette partie du nom ne doit pas changer
                                    if (item.PRF_NAM.ToString().IndexOf("_AU") == -1)
                                    {
                                        item.PRF_NAM = item.PRF_NAM.ToString().Replace(_OldNAM_Material, newMaterialName);
                                    }
                                    item = _P_Table.GetNext();
                                }
                                // Stores the new prefix, so a later rename in the same session
                                // replaces the right text.
                                _OldNAM_Material = newMaterialName;
                            }
                        }
                    }

                    // Empties the shared list of commands run after the last table is saved,
                    // before this save adds its own command.
                    SpDatabase.dbcExecAfterLastTable.Clear();

                    // This checks the module directly and not the cached flag, so the
                    // stock-article names follow a profile rename even when a stock link is set.
                    if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement))
                    {
                        if (oldPRF_NAM != _Current.PRF_NAM.ToString())
                        {
                            SpDatabase.dbcExecAfterLastTable.Add(StockArticle_Factory.GetCommandUpdateProfileName(_Current.PRF_ID.ToInt32(), _Current.PRF_NAM.ToString()));
                        }
                    }
                }
            }


            // Loaded only once until AfterSave, Delete or BeforeClose resets the cache.
            if (_Profiletable_All == null)
            {
                _Profiletable_All = Profile_Factory.GetAll();
            }

            // Looks for another profile with the same name, ignoring case. A profile with the same
            // id is the row being saved.
            foreach (Profile_Row item in _Profiletable_All)
            {
                //test du nom
                if (_Current.PRF_NAM.ToString().ToUpperInvariant() == item.PRF_NAM.ToString().ToUpperInvariant()
                    && _Current.PRF_ID.ToInt32() != item.PRF_ID.ToInt32())
                {
                    //tester les dimensions
                    if (_Current.HaveSameDim(item))
                    {
                        // Asks the user only when the dimensions are also the same. A matching
                        // name with different dimensions is passed over and the loop continues.
                        DialogResult dr = ElnoRa.MessageBox.Show(Traduction.TradWord("PrfNameExist")
                                                            + string.Format(Traduction.TradWord("ExistingProfileDim"), item.PRF_NAM)
                                                            + Environment.NewLine + Environment.NewLine
                                                            + Traduction.TradWord("PrfEnregQ")
                            , this.TradTitre, SP_Message_Image.Question, MessageBoxButtons.YesNo);

                        // No cancels the save. Either answer ends the check at the first match.
                        e.Cancel = dr == DialogResult.No;
                        return;
                    }
                }
            }



        }


        /// <summary>
        /// New
        /// </summary>
        protected override void New(string Nom)
        {
            // Without a caller table, GetById(-1) provides a table with the right schema for the
            // new row.
            if (_Profiletable == null)
            {
                _P_Table = Profile_Factory.GetById(-1);
            }
            else
            {
                _P_Table = _Profiletable;
            }

            _CreationActive = false;
            // The row is built from the table's schema and added to the table below.
            _Current = new Profile_Row(_P_Table.GetTable());

            if (Nom != null)
            {
                // Longer names are cut to the column length. A null name is kept as null.
                if (Nom.Length > _P_Table.PRF_NAM_LENGTH)
                {
                    Nom = Nom.Substring(0, _P_Table.PRF_NAM_LENGTH);
                }
            }




            _Current.PRF_NAM = Nom;

            if (ProfileCatEnter != null)
            {
                // The category enum value is stored as a character code in PRF_CAT.
                _Current.PRF_CAT = (char)(int)ProfileCatEnter.Value;
            }

            _P_Table.NewRow(_Current);

            _Profiles = new List<Profile_Row>();
            _Profiles.Add(_Current);
        }


        /// <summary>
        /// On Open
        /// </summary>
        protected override void Open(string Key)
        {
            // Key must be numeric, because Convert.ToInt32 parses it.
            if (_Profiletable == null)
            {
                _P_Table = Profile_Factory.GetById(Convert.ToInt32(Key));
                _Current = _P_Table.GetFirst();
            }
            else
            {
                _P_Table = _Profiletable;
                // Looks first in the caller's table. If the row is missing there, the profile is
                // loaded alone. A row that is no longer up to date is refreshed.
                _Current = _P_Table.FindPrimaryKey(Convert.ToInt32(Key));
                if (_Current == null)
                {
                    _P_Table = Profile_Factory.GetById(Convert.ToInt32(Key));
                    _Current = _P_Table.GetFirst();
                }
                else if (!_Current.IsUpToDate())
                {
                    _Current.UpdateRow(true);
                }
            }

            _CreationActive = false;

            // Baseline used by BeforeSave to detect a rename.
            oldPRF_NAM = _Current.PRF_NAM.ToString();
            _Profiles = new List<Profile_Row>(); // liste des profiles dont le nom pourrait changé

            // A _NO marker makes the open edit a linked group. The prefix is the name without its
            // last character.
            if (_Current.PRF_NAM.ToString().IndexOf(@"_NO") > -1)
            {
                _CreationActive = true;
                _OldNAM_Material = _Current.PRF_NAM.ToString().Substring(0, _Current.PRF_NAM.ToString().Length - 1);

                if (_Profiletable == null)
                {
                    // Without a caller table, all auto profiles sharing the prefix are loaded. The
                    // current row is switched to that table only if it is found there.
                    Profile_Table p1_Table = Profile_Factory.GetProfileAuto(_OldNAM_Material);
                    Profile_Row p1_Row = p1_Table.FindPrimaryKey(Convert.ToInt32(Key));
                    if (p1_Row != null)
                    {
                        _P_Table = p1_Table;
                        _Current = p1_Row;
                    }
                }


                // Collects the other rows whose trimmed name starts with the prefix. BeforeSave
                // renames them and Delete removes them with the current row.
                foreach (Profile_Row item in _P_Table)
                {
                    //liste des profils à traité
                    if (item.PRF_ID.ToInt32() != _Current.PRF_ID.ToInt32())
                    {
                        if (item.PRF_NAM.ToString().Trim().StartsWith(_OldNAM_Material))
                        {
                            _Profiles.Add(item);
                        }
                    }
                }

            }

            // The current row is added last, so a plain profile gives a count of 1.
            _Profiles.Add(_Current);


            // Loads the rows of this profile's other table and keys them by their number column.
            // Delete removes them with the profile.
            _P_Table.MatprofUpdTable = Matprofupd_Factory.GetByPrfId(Convert.ToInt32(_Current.PRF_ID));
            _P_Table.MatprofUpdTable.SetPrimaryKey(TmpCateg.colprfupd_num);

            // The lock is keyed by profile id. A new profile gets its key in AfterSave, once the
            // id exists.
            LockStandard.Key = LockKey.Key(_Current.PRF_ID.ToString());
        }



        /// <summary>
        /// Définit la NavigationBarre, les formulaires, ainsi que la table d'équivalence dans les formulaires après avoir rempli les tables
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // Replace is enabled only with both creation and modification rights.
            Form.btnReplace.Enabled = Function != null && Function.bCreation && Function.bModification;


            // Pairs with the removal in BeforeClose. BeforeSave also removes it and adds it back.
            _Current.PropertyChanged += _Current_PropertyChanged;
            Form.bsProfileRow.DataSource = _Current;
            SpDatabase.Add(_P_Table);
            if (_P_Table.MatprofUpdTable != null)
            {
                SpDatabase.Add(_P_Table.MatprofUpdTable);
            }


            // The text box limit matches the column length used by New to cut names.
            Form.tbNam.MaxLength = _P_Table.PRF_NAM_LENGTH;

            // Sets the baseline that ValidateName compares against.
            newPRF_NAM = _Current.PRF_NAM.ToString();

            SetMandatoryFields();

            // PRF_VIS 1 allows editing the name and dimensions. PRF_VIS 0 shows the auto panel
            // with the name returned by GetProfileAutoNam.
            Form.tbNam.Enabled = _Current.PRF_VIS.ToInt32() == 1;
            Form.grpPnlAuto.Visible = _Current.PRF_VIS.ToInt32() == 0;
            // The panels stay disabled while a linked group of more than one row is open.
            Form.PnlCplt.Enabled = _Profiles.Count == 1;
            Form.PnlDim.Enabled = _Profiles.Count == 1 && _Current.PRF_VIS.ToInt32() == 1;
            Form.PnlInfos.Enabled = _Profiles.Count == 1;
            Form.profileCatPicker.Enabled = _Profiles.Count == 1 && _Current.PRF_VIS.ToInt32() == 1;
            Form.unitPicker.Enabled = _Profiles.Count == 1 && Verrou != Verrou.LockVisualisationOk && Function != null && Function.bCreation && Function.bModification && _Current.PRF_VIS.ToInt32() == 1;
            if (_Current.PRF_VIS.ToInt32() == 0)
            {
                Form.tbProfilAuto.Text = Profile_Factory.GetProfileAutoNam(_Current.PRF_NAM.ToString());
            }

            LoadEquivalences();

            if (_Current.GetCategory() == Profile_Category.Profile3D)
            {
                if (!_Current.PRF_GEO.IsNullOrDbNull())
                {
                    // Restores the stored 3D geometry into the viewer, the inverse of
                    // profileCatWatcher1_GeometryUpdated.
                    var paths = PathSerializer.GetPath3DListFromBytes((byte[])_Current.PRF_GEO);
                    Form.profileCatWatcher.SetGeometries(paths);
                }
            }

            Form.tabStrip1.SelectedTab = Form.tiGeneral;

            // This replaces the value computed above. The unit can be changed only while neither
            // the equality table nor the stock article table uses the profile.
            this.form.unitPicker.Enabled = !ProfileEquality_Factory.IsProfileUsedOnProfileEqualityTable(_Current.PRF_ID.ToInt32())
                                        && !StockArticle_Factory.IsProfileUsedOnStockArtTable(_Current.PRF_ID.ToInt32());
        }


        /// <summary>
        /// Configure l'éditeur d'équivalences du profilé
        /// </summary>
        void LoadEquivalences()
        {
            Company_Table CompW_EquivProf = null;
            bool ModEquiv = false;
            // Profiles with an _AU name skip this configuration, and the upgrade tab keeps its
            // visibility.
            if (_Current.PRF_NAM.ToString().IndexOf(@"_AU") == -1)
            {
                CompW_EquivProf = null;
                // In single-company mode the parameter decides. In multi-company mode the module
                // counts as active when at least one company has profile equivalence.
                ModEquiv = Param.EquivProfile;

                if (CurrentCompany.Multi)
                {
                    //if List of companies containing Profile's module equivalence is empty
                    CompW_EquivProf = Company_Factory.GetCompanyWithEquivalenceProfile();
                    ModEquiv = CompW_EquivProf.Count > 0;
                }

                //if equivalence's module is activated
                if (ModEquiv)
                {
                    // Unregisters the previous table and handler first, so repeated calls (for
                    // example after a replace) do not register twice.
                    if (_TableEquivProfile != null)
                    {
                        SpDatabase.Remove(_TableEquivProfile);
                        _P_Table.OnAfterInsertRowInDatabase -= _P_Table_AfterInsertRowInDatabase;
                    }

                    if (bEnCreation)
                    {
                        // A profile being created has no id yet, so -1 is used. The id is copied
                        // later by _P_Table_AfterInsertRowInDatabase.
                        _TableEquivProfile = Equivalence_Factory.GetEquivProfileForProfile(-1);
                    }
                    else
                    {
                        if (CurrentCompany.Multi)
                        {
                            // In multi-company mode all equivalences are loaded. Otherwise only
                            // the current company's equivalences are loaded.
                            _TableEquivProfile = Equivalence_Factory.GetEquivProfileForProfile(Convert.ToInt32(_Current.PRF_ID));
                        }
                        else
                        {
                            _TableEquivProfile = Equivalence_Factory.GetEquivProfileForProfileCpy(Convert.ToInt32(_Current.PRF_ID), CurrentCompany.ID);
                        }
                    }

                    if (_TableEquivProfile != null)
                    {
                        // Registering the table lets the equivalence rows be saved along with the
                        // profile.
                        SpDatabase.Add(_TableEquivProfile);

                        // Add a new line in EquivalenceTable after a new row in Profile_Table
                        _P_Table.OnAfterInsertRowInDatabase += _P_Table_AfterInsertRowInDatabase;

                        Form.equivalenceEditor1.Type = EquivalenceType.Profile;
                        Form.equivalenceEditor1.Mode = ExplorerModeEquivalence.Element;

                        if (CurrentCompany.Multi)
                        {
                            if (CompW_EquivProf != null)
                            {
                                Form.equivalenceEditor1.CompanyTable = CompW_EquivProf;
                            }

                            Form.equivalenceEditor1.ProfileTable = Profile_Factory.GetProfileWithEquivalenceUse(-1, _Current.PRF_CAT.ToString());
                        }
                        else
                        {
                            Form.equivalenceEditor1.ProfileTable = Profile_Factory.GetProfileWithEquivalenceUse(CurrentCompany.ID, _Current.PRF_CAT.ToString());
                        }

                        Form.equivalenceEditor1.MaterialTable = Material_Factory.GetAll().GetTable();
                        Form.equivalenceEditor1.ID = Convert.ToInt32(_Current.PRF_ID);
                        Form.equivalenceEditor1.EquivalenceTable = _TableEquivProfile;
                    }
                    else
                    {
                        Form.equivalenceEditor1.EquivalenceTable = null;
                    }

                    Form.equivalenceEditor1.LoadEditor();
                }
                // The upgrade tab is visible only when equivalences are active.
                Form.tiProfileUpgrade.Visible = ModEquiv;
            }
        }


        /// <summary>
        /// On Cancel New <see cref="FormStandardManager{T}.Cancel"/>
        /// </summary>
        protected override void BeforeCancelNew()
        {
            base.BeforeCancelNew();
            // Drops the unsaved row from the table, so it is not inserted later.
            _P_Table.Remove(_Current);

            if (_Profiletable != null)
            {
                SpDatabase.Remove(_Profiletable);
            }
        }


        /// <summary>
        /// On delete
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            //profil automatique : suppression refusée si un paramètre l'utilise
            if (_CreationActive)
            {
                // The parameter table is loaded on first delete and kept for later calls.
                if (_Param == null)
                {
                    _Param = Param_Factory.GetParamUsingProfiles();
                }

                if (_Param != null)
                {
                    // Looks for a StockArt parameter whose label number is this profile's id. The
                    // first match is shown to the user and the delete is cancelled.
                    System.Data.DataRow[] RS = _Param.SelectDataRows("PRM_FIL='StockArt' AND PRM_LABELNUM=" + _Current.PRF_ID.ToInt32().ToString());
                    if (RS.Length != 0)
                    {
                        string TradMessage = Traduction.TradWord(RS[0]["PRM_LABELTRA"].ToTrim()) + "&nbsp;"
                                                + RS[0]["PRM_GROUP"].ToTrim() + "&nbsp;";

                        ElnoRa.MessageBox.Show(Traduction.TradWord("StockArticleNotDelete"), Traduction.TradWord(Form.Titre),
                            SP_Message_Image.Warning, TradMessage, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                }

                // Removes the whole linked group gathered by Open, the current row included.
                foreach (Profile_Row item in _Profiles)
                {
                    _P_Table.Remove(item);
                }
            }
            else
            {
                _P_Table.Remove(_Current);
            }

            if (_P_Table.MatprofUpdTable != null)
            {
                // Also deletes the profile's rows loaded by Open.
                _P_Table.MatprofUpdTable.Delete(false);
            }

            // Resets the cache, so the duplicate-name check does not see the deleted rows.
            _Profiletable_All = null;
        }


        /// <summary>
        /// Définit le focus à la fin du chargement <see cref="FormManager.ShowDialog()"/>
        /// </summary>
        protected override void FormVisible()
        {
            // Gives focus to the name when the form is shown.
            Form.tbNam.Focus();
        }


        /// <summary>
        /// <see cref="FormStandardManager{T}.Save()"/>
        /// </summary>
        protected override void AfterSave()
        {
            if (bEnCreation)
            {
                // A new profile only gets its id from the save, so the lock key is set now.
                LockStandard.Key = LockKey.Key(_Current.PRF_ID.ToString());
            }
            // Moves the rename baseline to the saved name, so the next save does not repeat the
            // name checks or the stock-article update.
            oldPRF_NAM = _Current.PRF_NAM.ToString();
            _Profiletable_All = null;
        }


        /// <summary>
        /// Libère la ligne en cours et les tables à la fermeture <see cref="BaseForm.Close()"/>
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();
            if (_Current != null)
            {
                // A return value is set only for rows that exist in the database, not for detached
                // or new rows.
                if (_Current.State != DataRowState.Detached && _Current.State != DataRowState.Added)
                {
                    Retour = new FormRetour(_Current.PRF_ID.ToString(), _Current.PRF_NAM.ToString());
                }

                //save is not pressed
                if (_Current.State == DataRowState.Modified)
                {
                    // Unsaved edits to an existing row are rolled back on close.
                    _Current.RejectChanges();
                }
            }


            if (_Current != null)
            {
                _Current.PropertyChanged -= _Current_PropertyChanged;
            }


            if (_P_Table != null)
            {
                // Detaches the equivalence handler that LoadEquivalences may have added.
                _P_Table.OnAfterInsertRowInDatabase -= _P_Table_AfterInsertRowInDatabase;
            }

            _Profiletable_All = null;

            if (_Profiletable != null)
            {
                // The caller's table is unregistered, so it is no longer saved with the form.
                SpDatabase.Remove(_Profiletable);
            }
        }


        /// <summary>
        /// On annule les changements <see cref="FormManager.Reset"/>
        /// </summary>
        protected override void Cancel()
        {
            // A detached row (a removed new row) is replaced by the table's first row, and the
            // form is rebound to it.
            if (_Current.State == System.Data.DataRowState.Detached)
            {
                _Current = _P_Table.GetFirst();
                Form.bsProfileRow.DataSource = _Current;
            }

            // Clears the name rejection, then reapplies the mandatory fields and the stored 3D
            // geometry for the row now shown.
            _NoValideName = false;
            #region GetDim
            SetMandatoryFields();

            if (_Current.GetCategory() == Profile_Category.Profile3D)
            {
                if (!_Current.PRF_GEO.IsNullOrDbNull())
                {
                    var paths = PathSerializer.GetPath3DListFromBytes((byte[])_Current.PRF_GEO);
                    Form.profileCatWatcher.SetGeometries(paths);
                }
            }
            #endregion
        }


        /// <summary>
        /// Gestion des events au début du chargement <see cref="FormStandardManager{T}.LoadData()"/>
        /// </summary>
        protected override void HandleEvents()
        {
            // Subscribes the form controls' handlers. UnhandleEvents removes each of the same
            // four.
            base.HandleEvents();

            #region Events
            Form.ecCle0.Enter += ecCle0_Enter;
            Form.profileCatPicker.CategorySelected += profileCatPicker1_CategorySelected;
            Form.profileCatWatcher.GeometryUpdated += profileCatWatcher1_GeometryUpdated;
            Form.btnReplace.Click += btnReplace_Click;
            #endregion
        }


        /// <summary>
        /// Gestion des events à la fin du chargement <see cref="FormStandardManager{T}.LoadData()"/>
        /// </summary>
        protected override void UnhandleEvents()
        {
            // Removes the four handlers that HandleEvents added.
            base.UnhandleEvents();

            #region Events
            Form.ecCle0.Enter -= ecCle0_Enter;
            Form.profileCatPicker.CategorySelected -= profileCatPicker1_CategorySelected;
            Form.btnReplace.Click -= btnReplace_Click;
            Form.profileCatWatcher.GeometryUpdated -= profileCatWatcher1_GeometryUpdated;
            #endregion
        }

        /// <summary>
        /// Reporte l'identifiant du profilé inséré dans la table d'équivalence
        /// </summary>
        void _P_Table_AfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            // After the profile row is inserted, its new id is copied into every equivalence row
            // so that they point to it.
            for (int i = 0; i < _TableEquivProfile.Count; i++)
            {
                _TableEquivProfile[i].PRF_ID = _Current.PRF_ID;
            }

            Form.equivalenceEditor1.ID = Convert.ToInt32(_Current.PRF_ID);

        }
        #region Buttons

        void btnReplace_Click(object d, EventArgs e)
        {
            // The click is logged first. Any exception below, including the guards' own, is shown
            // by the catch block.
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnReplace);
            try
            {
                // Stops when the user does not save pending changes.
                if (!ForceUserToSave())
                {
                    return;
                }
                if (replaceProcess == null)
                {
                    throw new InvalidOperationException("The iReplaceProfileProcess is not defined");
                }

                if (_Current == null)
                {
                    throw new InvalidOperationException("No item selected");
                }

                // The category filters the selection list, and connection profiles (CPro) are
                // refused.
                Profile_Category cat = _Current.PRF_CAT.ToProfileCategory(Profile_Category.CPro);

                if (cat == Profile_Category.CPro)
                {
                    throw new InvalidOperationException("Replace process cannot be launch for connection profile");
                }

                using (var form = new FormDbSelectManager(false))
                {
                    form.ModeRequete = true;

                    form.Champ = "PRF_NAM";
                    form.Table = "profile";
                    form.ChampCle = "PRF_ID";
                    form.Title = "ProfileList";
                    // The list is built by RequestGetByCategory from the category and the current
                    // profile's id. form.ValeurCle then holds the chosen profile's id.
                    form.Requete = Profile_Factory.RequestGetByCategory(cat, true, _Current.PRF_ID.ToInt32());

                    form.Load();


                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        if (IsModuleSuppliesManagementRegistered)
                        {
                            // Reloads all profiles to read the units of the current and the chosen
                            // profile.
                            Profile_Table profiles = Profile_Factory.GetAll();

                            //select the profile to replace
                            Profile_Row oldProfile = profiles.Where(prf => prf.PRF_ID.ToInt32() == _Current.PRF_ID.ToInt32()).FirstOrDefault();

                            //select the profile to apply
                            Profile_Row newProfile = profiles.Where(prf => prf.PRF_ID.ToInt32() == form.ValeurCle).FirstOrDefault();

                            //the profile selected must have the same unit of measure
                            if (oldProfile.PRF_UNI.ToInt32() != newProfile.PRF_UNI.ToInt32())
                            {
                                // Profiles with different PRF_UNI values cannot replace one
                                // another.
                                ElnoRa.MessageBox.Show(Traduction.TradWord("ProfileMustHaveSameUnit"), "", SP_Message_Image.Warning, MessageBoxButtons.OK);
                                return; //not allowed
                            }


                            // Stock articles of each profile, kept only if their PRF_ID matches
                            // exactly. Old and new articles are paired when MAT_ID and TRT_ID
                            // match.
                            var stockArticlesOldProfile = StockArticle_Factory.GetStockArticles(oldProfile.PRF_ID.ToInt32(), -1, -1, -1, -1, false, true, true, null, null, -1)
                                .Where(sta => sta.PRF_ID.ToInt32() == oldProfile.PRF_ID.ToInt32());

                            var stockArticlesNewProfile = StockArticle_Factory.GetStockArticles(newProfile.PRF_ID.ToInt32(), -1, -1, -1, -1, false, true, true, null, null, -1)
                                .Where(sta => sta.PRF_ID.ToInt32() == newProfile.PRF_ID.ToInt32());

                            foreach (Company_Row company in Company_Factory.GetAll())
                            {
                                // Only companies whose StockArtPrice parameter is true are
                                // checked.
                                if (Param_Factory.ValeurParam(company.CPY_ID.ToInt32(), "StockArtPrice", true).ToBoolean())
                                {
                                    // Without stock valuation, a pair is refused when both the old
                                    // and the new article have movements in the company.
                                    if (Param_Factory.ValeurParam(company.CPY_ID.ToInt32(), "StockValuationType", StockValuationType.None).ToEnumType<StockValuationType>() == StockValuationType.None)
                                    {
                                        foreach (StockArticle_Row oldArticle in stockArticlesOldProfile)
                                        {
                                            foreach (StockArticle_Row newArticle in stockArticlesNewProfile.Where(sta => sta.MAT_ID.ToInt32() == oldArticle.MAT_ID.ToInt32()
                                                && sta.TRT_ID.ToInt32() == oldArticle.TRT_ID.ToInt32()))
                                            {

                                                //Check the new StockArticle is not allready use by an active company to avoid merge
                                                if (StockMovement_Factory.GetByStockArticleId(oldArticle.STA_ID.ToInt32(), company.CPY_ID.ToInt32(), null, null).Any())
                                                {
                                                    if (StockMovement_Factory.GetByStockArticleId(newArticle.STA_ID.ToInt32(), company.CPY_ID.ToInt32(), null, null).Any())
                                                    {
                                                        ElnoRa.MessageBox.Show(string.Format(Traduction.TradWord("ProfileReplaceCrossDataError"), oldArticle.STA_NAM.ToString(), newArticle.STA_NAM.ToString()), "", SP_Message_Image.Warning, MessageBoxButtons.OK);
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }


                                    // For every checked company, a pair with different UNIT_VAL
                                    // values is refused when the old article is valued there.
                                    foreach (StockArticle_Row oldArticle in stockArticlesOldProfile)
                                    {
                                        foreach (StockArticle_Row newArticle in stockArticlesNewProfile.Where(sta => sta.MAT_ID.ToInt32() == oldArticle.MAT_ID.ToInt32()
                                                 && sta.TRT_ID.ToInt32() == oldArticle.TRT_ID.ToInt32()))
                                        {

                                            //Check the units of the stock articles when the old one is valued
                                            if (oldArticle.UNIT_VAL.ToInt32() != newArticle.UNIT_VAL.ToInt32())
                                            {
                                                if (StockArticle_Factory.GetStockArticleIsValued(oldArticle.STA_ID.ToInt32(), company.CPY_ID.ToInt32()))
                                                {
                                                    ElnoRa.MessageBox.Show(string.Format(Traduction.TradWord("UnitStockArticleReplace"), oldArticle.STA_NAM.ToString(), newArticle.STA_NAM.ToString()), "", SP_Message_Image.Warning, MessageBoxButtons.OK);
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Runs the stock article replacement once for each matched pair,
                            // replacing old STA_ID with new STA_ID, before the profile itself is
                            // replaced.
                            using (var processStockArticle = new FormProcess(replaceStockArticleProcess, false, false, false, false))
                            {
                                foreach (var oldArticle in stockArticlesOldProfile)
                                {
                                    foreach (var newArticle in stockArticlesNewProfile.Where(sta => sta.MAT_ID.ToInt32() == oldArticle.MAT_ID.ToInt32()
                                             && sta.TRT_ID.ToInt32() == oldArticle.TRT_ID.ToInt32()))
                                    {

                                        var args = new Jalvavel.Processes.Base.ReplaceProcess.ReplaceArgs();

                                        args.NewId = newArticle.STA_ID.ToInt32();
                                        args.OldId = oldArticle.STA_ID.ToInt32();

                                        processStockArticle.RunWorkerAsync(args);
                                    }
                                }
                            }
                        }

                        // Replaces the current profile id with the chosen one, then reloads the
                        // equivalence editor.
                        using (var process = new FormProcess(replaceProcess, false, false, false, false))
                        {
                            var args = new Jalvavel.Processes.Base.ReplaceProcess.ReplaceArgs();
                            args.OldId = _Current.PRF_ID.ToInt32();

                            args.NewId = form.ValeurCle;
                            process.RunWorkerAsync(args);

                            LoadEquivalences();
                        }
                    }
                }

            }
            catch (Exception exception)
            {
                ElnoRa.MessageBox.Show(exception);
            }

        }
        #endregion
    }
}
