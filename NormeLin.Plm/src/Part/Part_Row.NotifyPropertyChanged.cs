using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base.Material;
using NormeLin.Base.Product;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.PartView;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace NormeLin.Plm.Part
{
    public partial class Part_Row:Part_Base_Row,SOLVEVAN_MasterPartRow,SOLVEVAN_ProgressMonitorRow,SOLVEVAN_LateLoading
    {
        #region Fields
        #endregion Fields
        #region Properties
        #endregion Properties
        #region events
        /// <summary>
        /// on update les attributs spécifiques lié a chaque nom de colonne. 
        /// en passant l'ancienne valeur des champs au lieu des nouvelles valeurs on eviters les recursions infinies pour la mise a jour
        /// </summary>
        /// <param name="sProp"></param>
        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);
     
            if ( sProp== PartProp.PCE_LEN.Name)
            {
                // PCE_PDS is not in any of the trigger lists below, so re-raising it from a length
                // change cannot loop back into this block.
                NotifyPropertyChanged(PartProp.PCE_PDS.Name);
            }

            // déclenchement calcul des poids 
            if (sProp == PartProp.PRD_ID.Name ||
                (sProp == PartProp.PCE_LEN.Name) ||
                  (sProp == PartProp.PCE_WDT.Name) ||
                  (sProp == PartProp.PCE_HGT.Name) ||
                  (sProp == PartProp.BETA_ANG.Name)||
                  (sProp == PartProp.TET_ANG.Name))
            {
                // The recalculation flag is only raised when PRF_PRS is empty; a part with PRF_PRS
                // set keeps its current weight.
                if(PRF_PRS.IsNullOrDbNull())
                    this.NeedCalculateWeight = true;
                // calcul du périmetre
                if (this.PRD_ID.IsNullOrDbNull()
                    && PRF_ID.ToInt32(0) > 0)
                
                    CalcPerimetre();
            }


            // on met a jour la catégorie si le profil est selectionné
            if (sProp == PartProp.PRD_ID.Name
                && PRF_ID != null
                && PRF_ID!=DBNull.Value
                && PRF_ID.ToInt32(0) > 0)
            {// on propose la bonne catégorie
                // The analysis category is proposed only when PRD_ID changes and a positive
                // profile id is set. Any category not listed falls back to standard.
                var category = GetProfil().GetCategory();
                switch (category) {
                    case Profile_Category.IPE:
                    case Profile_Category.HEA:
                    case Profile_Category.HEB:
                        this.PCE_ANL =(int)Analyses.profile;
                        break;
                    case Profile_Category.TOL:
                   case Profile_Category.TUB:
                   case Profile_Category.TC3:
                   case Profile_Category.ANGA:
                  this.PCE_ANL = (int)Analyses.tube;
                  break;
               case Profile_Category.LIV:
                  this.PCE_ANL = (int)Analyses.assemblage;
                        break;
                    default:
                        this.PCE_ANL = (int)Analyses.standard;
                        break;
                }
            }

            // Raz a 0 le lien entre la pièce et le tableau pivot.
            if (sProp == PartProp.COM_DAT_LIV.Name)
                UpdateGrpFab(false);
        }



     /// <summary>
     /// Unité de suivi du périmetre de la pièce en millimètres. 
     /// </summary>
     public List<int> BradavanUsi
        {
         get
            {
             return this.bradavanUsi;
            }
         set
            {
             this.bradavanUsi = value;
            }
        }

     /// <summary>
     /// Unité de suivi du périmetre de la pièce en millimètres.
     /// </summary>
     public List<int> BradavanUsiNotMachine
        {
         get
            {
             return this.bradavanUsiNotMachine;
            }
            
         set
            {
             this.bradavanUsiNotMachine = value;
            }
        }

     /// <summary>
     /// Pour être sur du GroupProfilRow pour calculer le poidspas prendre le maximum. Le tolier.
     /// </summary>
     public bool GrpProfilForced
        {
         get
            {
             return this.grpProfilForced;
            }
            
         set
            {
             this.grpProfilForced = value;
            }
        }

     /// <summary>
     /// -1 means "not loaded yet". Any other value, including 0, is cached and reused.
     /// </summary>
     int _ComNbRev = -1;
     /// <summary>
     /// Utilisé dans les annotations lors de l'édition de plans (annotation 6 champs dans doc eDraw). (somme du nb revision de la comm + nb revision actuelle).
     /// </summary>
     public int ComNbRev
        {
            get
            {
                // When the row carries the TOT_NB_REV column, its value wins over the cached
                // project revision number.
                if (Param.GestionRevision) { // Dans l'idéal comme il n'y a pas de case à cocher dans le pktModuleGeneral pour savoir si on utilise ou pas la gestion des révisions,
                                             // on doit d'abord s'assurer que la fonction devrait bien être lancé.
                    if (this.ContainProperty(CommProp.TOT_NB_REV.Name))
                        return Convert.ToInt32(this[CommProp.TOT_NB_REV.Name]);
                }
                // Without revision management the getter always returns 0, whatever was set.
                if (Param.GestionRevision) {
                    // The project lookup runs once per row. A value of -1 coming back from it
                    // would be fetched again on the next read.
                    if (this._ComNbRev == -1)
                        this._ComNbRev = Project_Factory.NumeroRevisionActuel(COM_ID.ToInt32(0));
                    return this._ComNbRev;
                }
                return 0;
            }
            set 
            {
                // The setter ignores GestionRevision. It writes to the column when the row has
                // one, otherwise to the cached field.
                if (this.ContainProperty(CommProp.TOT_NB_REV.Name))
                    this[CommProp.TOT_NB_REV.Name] = value;
                else
                    this._ComNbRev = value;
            }

        }

        public MillingMacroNestingInfo MillingMacroNestingInfo
        {
            get
            {
                // Loaded on first access and kept afterwards.
                if (this._MillNestigInfo == null)
                    LoadMillingMacroNestingInfo();
                return this._MillNestigInfo;
            }
        }

        public string PreviousStandardProductName
        {
            get
            {
                return this.previousStandardProductName;
            }
            set
            {
                this.previousStandardProductName = value;
            }
        }

        public Part_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public Part_Row(DataTable dt) : base(dt)
        {
        }
      #endregion events

        public void CalculateWeight() {
            if (this.Table != null && ((Part_Table)this.Table).CalculateWeightPart) {
                // Parts linked to a product are recalculated even when the flag is not set; other
                // parts only when flagged.
                if (!this.NeedCalculateWeight && this.PRD_ID.IsNullOrDbNull())
                    return;
                Material_Row matRow = null;
                PartView_Table ProdPvwTab = null;
                if (this.PartViewRow != null) 
                    ProdPvwTab = this.PartViewRow.PartViewTable;
                // Profile and material are resolved from the part view tables when available.
                // Otherwise UpdateNetAndGrossWeight uses its cached rows or the factories.
                if (ProdPvwTab != null) {
                    if (ProdPvwTab.ProfileTable != null)
                        GetProfileRow(ProdPvwTab.ProfileTable.FindPrimaryKey(this.PRF_ID));

                    if (ProdPvwTab.MaterialTable != null)
                        matRow = ProdPvwTab.MaterialTable.FindPrimaryKey(this.MAT_ID);
                }
                bool bCalculWeightPartForced = true;
                // Passes false for excludeGrossWeigtForProfile, so the gross weight is always
                // included here.
                UpdateNetAndGrossWeight(null,matRow, null, !bCalculWeightPartForced);
                // Cleared only after the update, so a failure leaves the part flagged for the next
                // call.
                this.NeedCalculateWeight = false;
            }
        }

        public override void AcceptChanges()
        {
         // The row leaves the init-checked collection before its changes are accepted, so it is no
         // longer treated as pending a check.
         if (((Part_Table)Table).InitChekedRowCollection.Contains(this))
            {
         ((Part_Table)Table).InitChekedRowCollection.Remove(this);
            }
            base.AcceptChanges();
        }


        public override void SetDefaultValue() {
            base.SetDefaultValue();
            this[PartProp.PCE_QTE_EST.Name] = 0;
            this[PartProp.PRD_PRI_UNI.Name] = 0;
            this[PartProp.PCE_PMP.Name]= String.Empty;
            this[PartProp.PRD_USR_PRI_UNI.Name] = 0;
            this[PartProp.PRD_USR_HCO.Name] = 0;
            this[PartProp.PRD_MOY_HCO.Name] = 0;
        }


        public double GetWeightForProfilGroup()
        {
            // on met false car le group est un regroupement de pièce... donc on additionne les valeurs.
         return GetNetWeight(false);
        }

        public double GetWeightForProfilGroup(Profile_Table profileTable, Material_Table materialTable) {
            return ComputeWeightFast(false, profileTable, materialTable);
        }

        public double GetWeightForMasterPart(Profile_Table profileTable, Material_Table materialTable)
        {
         // A master part needs the exact plate weight, unlike a profile group.
         return ComputeWeightFast(true, profileTable, materialTable);
        }

        /// <summary>
        /// Cette méthode est appelée quand on a pas de performance à gagner dans le calcul du poid.
        /// </summary>
        /// <returns></returns>
        public double ComputeWeightFast(Boolean exactPlateWeight, Profile_Table profileTable, Material_Table materialTable,Product_Table productTable=null) {
            Profile_Row profilRow = null;
            if (!this.PRF_ID.IsNullOrDbNull()) {
                if (profileTable != null) {
                    profilRow = profileTable.FindPrimaryKey(Convert.ToInt32(PRF_ID));
                }
            }
            // Without a matching profile the weight comes from the product. The factory is queried
            // only when no product table is given. With neither a profile nor a product the weight
            // is 0.
            if (profilRow == null) {
                Product_Row productRow = null;
                if (!this.PRD_ID.IsNullOrDbNull()) {
                    if (productTable != null) {
                        productRow = productTable.FindPrimaryKey(PRD_ID);
                    } else {
                        productRow = Product_Factory.GetByIdWithAdditionalFields(PRD_ID.ToInt32(0)).GetFirst();
                    }
                }
                if (productRow != null) {
                    return this.GetUnitaryWeight(productRow);
                }
                return 0;
            } else {
                Material_Row materialRow = null;
                if (materialTable != null && this.MAT_ID != DBNull.Value) {
                    materialRow = materialTable.FindPrimaryKey(Convert.ToInt32(MAT_ID));
                }
                return GetNetWeight(exactPlateWeight);
            }
        }


        private double GetUnitaryWeight(Product_Row productRow) {
            // An unreadable or missing management mode falls to the default case and returns the
            // unit weight as is.
            switch (((ManagementMode)productRow.FAM_DIM_COUNT.ToEnumType<ManagementMode>(ManagementMode.Undefinfed))) {
                case ManagementMode.LinearMeter:
                    // Example: length 2000 with unit weight 5 gives 2000 * 5 / 1000 = 10.
                    return this.PCE_LEN.ToDouble(0) * productRow.PRD_UNI_WEIGHT.ToDouble(0) / 1000;//1000 convention to convert masse linique en kg*m^-1 to g*mm^-1
                case ManagementMode.SquareMeter:
                    // Example: 2000 x 500 with unit weight 40 gives 2000 * 500 * 40 / 1000000 =
                    // 40.
                    return this.PCE_LEN.ToDouble(0) * this.PCE_WDT.ToDouble(0) * productRow.PRD_UNI_WEIGHT.ToDouble(0) / 1000000;//1000000 convention to convert masse surfacic en kg*m^-2 en g*mm^-2
                default:
                    // Products managed per piece weigh their unit weight, whatever the dimensions.
                    return productRow.PRD_UNI_WEIGHT.ToDouble(0);
            }
        }

       /// <summary>
       /// Mise à jour du poids de l'article prenant en compte le surlignage de la couleur (utilisé dans l'analyse de coût)
       /// Pour ne pas avoir de dépendance entre le logic et les repository, il est préférable de mettre le repository en parametre d'entrée de cette fonction plutôt que de le mettre dans la zone Fields
       /// </summary>
       /// <param name="materialRow">Matière affectée à la pièce</param>
       /// <param name="profileRow">Profil affecté à la pièce</param>
       /// <param name="excludeGrossWeigtForProfile">To have the weight based on the profile</param>
       /// <returns></returns>
      public void UpdateNetAndGrossWeight(Profile_Row profileRow, Material_Row materialRow, Product_Row productRow=null, bool excludeGrossWeigtForProfile=false)
      {
            // Rows passed in replace the cached ones; null keeps the cache.
            if(materialRow != null)
                this._MaterialRow = materialRow;
            if(productRow!=null)
                this._ProductRow=productRow;

            GetProfileRow(profileRow);

            // The material path needs both MAT_ID and PRF_ID. The product branch is used only when
            // one of them is missing.
            if (this.MAT_ID != DBNull.Value && this.MAT_ID != null &&
               this.PRF_ID != null && this.PRF_ID != DBNull.Value) {
                // The cached material is reloaded whenever its id no longer matches the part, for
                // example after MAT_ID changes.
                if (this._MaterialRow == null || this._MaterialRow.MAT_ID.ToInt32(0) != this.MAT_ID.ToInt32(0))
                    this._MaterialRow = Material_Factory.GetById(this.MAT_ID.ToInt32(0)).GetFirst();

                UpdateNetAndGrossWeightForMaterial(excludeGrossWeigtForProfile);

                // Null dimensions count as 0 in the surface calculation.
                double length = this.PCE_LEN.ZeroSiNull();
                double width = this.PCE_WDT.ZeroSiNull();

                // calcul de surface
                this.PCE_SUR = (float)this.GetProfil().GetSurface(length, width,GetManager().Cam);
            }else if(this.PRD_ID!=DBNull.Value){
                // Same rule as for material: the product is fetched again when the cached one
                // belongs to another PRD_ID.
                if (this._ProductRow == null || this._ProductRow.PRD_ID.ToInt32(0) != this.PRD_ID.ToInt32(0))
                    this._ProductRow = Product_Factory.GetByIdWithAdditionalFields(this.PRD_ID.ToInt32(0)).GetFirst();
                // If the product is not found, PCE_PDS keeps its previous value.
                if (this._ProductRow != null) {
                    this.PCE_PDS = this.GetUnitaryWeight(this._ProductRow);
               }
            }
       }

        /// <summary>
        /// Special update_net_and_gross fonction call for checking Integrity because it can compute NetAndGross immediatly without waiting for PRF_ID to be loaded from DB.
        /// </summary>
        /// <param name="materialTable"></param>
        /// <param name="profileTable"></param>
        public void UpdateNetAndGrossWeightForCheckIntegrity(Material_Table materialTable, Profile_Table profileTable) {
            // Both tables are required; a null table throws before the row is touched.
            if (materialTable == null) {
                throw new ArgumentNullException("materialTable");
            }
            if (profileTable == null) {
                throw new ArgumentNullException("profileTable");
            }

            // Only a positive MAT_ID replaces the cached material. Otherwise the weight is
            // computed with whatever material was cached before.
            if (this.MAT_ID != null && this.MAT_ID.ToInt32Nullable() > 0)
                this._MaterialRow = materialTable.FindPrimaryKey(Convert.ToInt32(MAT_ID));

            this.UpdateNetAndGrossWeightForMaterial(false);
            // A zero or null length gives a surface of 0 without asking the profile.
            if (this.PCE_LEN.ToDouble(0) == 0) {
                this.PCE_SUR=0;
            } else
                     {
                this.PCE_SUR = (float)this.GetProfil().GetSurface(this.PCE_LEN.ZeroSiNull(), this.PCE_WDT.ZeroSiNull(), GetManager().Cam);
            }
            // Releases the manager obtained through GetManager for the surface calculation. This
            // happens on both branches, so it must stay after them.
            this.DisposeManager();
        }
    }
}
