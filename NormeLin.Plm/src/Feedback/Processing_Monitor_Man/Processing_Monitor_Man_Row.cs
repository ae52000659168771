using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace NormeLin.Plm.Feedback.Processing_Monitor_Man
{
    [DebuggerDisplay("PCS_ID={this.PCS_ID}, WS_ID={this.WS_ID}, EMP_ID={this.EMP_ID}, PMM_DUR={this.PMM_DUR}, PMM_QTY={this.PMM_QTY}")]
    public partial class Processing_Monitor_Man_Row : Row, IReadOnlyPropertyObject
    {
        #region Properties

        /// <summary>Id méthode de fabrication</summary>
        public object PMM_ID { get { return this[PMM_ID_DB.sDbField]; } set { this[PMM_ID_DB.sDbField] = value; } }
        /// <summary>Id pièce</summary>
        public object PCS_ID { get { return this[PCS_ID_DB.sDbField]; } set { this[PCS_ID_DB.sDbField] = value; } }
        /// <summary>Id poste de travail</summary>
        public object WS_ID { get { return this[WS_ID_DB.sDbField]; } set { this[WS_ID_DB.sDbField] = value; } }
        /// <summary>Id employé</summary>
        public object EMP_ID { get { return this[EMP_ID_DB.sDbField]; } set { this[EMP_ID_DB.sDbField] = value; } }
        /// <summary>Valeur associé à l'opération. Pour le débit, il s'agit du nombre de pièces débitées en auto</summary>
        public object PMM_QTY { get { return this[PMM_QTY_DB.sDbField]; } set { this[PMM_QTY_DB.sDbField] = value; } }
        /// <summary>Dernière date de session de l'opération</summary>
        public object PMM_DAT_END { get { return this[PMM_DAT_END_DB.sDbField]; } set { this[PMM_DAT_END_DB.sDbField] = value; } }
        /// <summary>Durée en secondes de la dernière session de l'opération</summary>
        public object PMM_DUR { get { return this[PMM_DUR_DB.sDbField]; } set { this[PMM_DUR_DB.sDbField] = value; } }
        /// <summary>Description de l'opération</summary>
        public object PMM_DES { get { return this[PMM_DES_DB.sDbField]; } set { this[PMM_DES_DB.sDbField] = value; } }
        /// <summary>Champ de quantité de l'opération. Essentiellement utilisé dans la validation des opérations de coupe "eBarres". Ne pas utiliser pour des quantités</summary>
        public object PMM_CST { get { return this[PMM_CST_DB.sDbField]; } set { this[PMM_CST_DB.sDbField] = value; } }
        /// <summary>Fournisseur lié à l'opération. Pour l'eBarre</summary>
        public object PMM_SUPPLIER { get { return this[PMM_SUPPLIER_DB.sDbField]; } set { this[PMM_SUPPLIER_DB.sDbField] = value; } }
        /// <summary>Longueur d'eBarres lié à l'opération</summary>
        public object PMM_LEN { get { return this[PMM_LEN_DB.sDbField]; } set { this[PMM_LEN_DB.sDbField] = value; } }
        /// <summary>Champ de champ d'un numéro de coulé pour les opérations de fonderies</summary>
        public object PMM_CHU { get { return this[PMM_CHU_DB.sDbField]; } set { this[PMM_CHU_DB.sDbField] = value; } }
        /// <summary>Stock d'entrée</summary>
        public object PMM_STR { get { return this[PMM_STR_DB.sDbField]; } set { this[PMM_STR_DB.sDbField] = value; } }
        /// <summary>Emplacement d'entrée</summary>
        public object PMM_LOC { get { return this[PMM_LOC_DB.sDbField]; } set { this[PMM_LOC_DB.sDbField] = value; } }
        /// <summary>Stock de sortie</summary>
        public object PMM_STR_RMT { get { return this[PMM_STR_RMT_DB.sDbField]; } set { this[PMM_STR_RMT_DB.sDbField] = value; } }
        /// <summary>Emplacement de sortie</summary>
        public object PMM_LOC_RMT { get { return this[PMM_LOC_RMT_DB.sDbField]; } set { this[PMM_LOC_RMT_DB.sDbField] = value; } }
        /// <summary>Cause d'arrêt</summary>
        public object PCN_ID { get { return this[PCN_ID_DB.sDbField]; } set { this[PCN_ID_DB.sDbField] = value; } }
        /// <summary>Opération validée</summary>
        public object PMM_VAL { get { return this[PMM_VAL_DB.sDbField]; } set { this[PMM_VAL_DB.sDbField] = value; } }
        /// <summary>ID de chargement</summary>
        public object CHJ_ID { get { return this[CHJ_ID_DB.sDbField]; } set { this[CHJ_ID_DB.sDbField] = value; } }
        /// <summary>Stock entrée label</summary>
        public object STR_ID { get { return this[STR_ID_DB.sDbField]; } set { this[STR_ID_DB.sDbField] = value; } }
        /// <summary>Emplacement entrée label</summary>
        public object LOC_ID { get { return this[LOC_ID_DB.sDbField]; } set { this[LOC_ID_DB.sDbField] = value; } }
        /// <summary>Stock sortie label</summary>
        public object STR_ID_RMT { get { return this[STR_ID_RMT_DB.sDbField]; } set { this[STR_ID_RMT_DB.sDbField] = value; } }
        /// <summary>Emplacement sortie label</summary>
        public object LOC_ID_RMT { get { return this[LOC_ID_RMT_DB.sDbField]; } set { this[LOC_ID_RMT_DB.sDbField] = value; } }
        /// <summary>Automat ? 1/0 Opé auto ou manuel</summary>
        public object PMM_AUTO_CTL { get { return this[PMM_AUTO_CTL_DB.sDbField]; } set { this[PMM_AUTO_CTL_DB.sDbField] = value; } }
        /// <summary>pmb_id</summary>
        public object PMB_ID { get { return this[PMB_ID_DB.sDbField]; } set { this[PMB_ID_DB.sDbField] = value; } }
        /// <summary>Nom postprocesseur nillable</summary>
        public object MEF_NAM { get { return this[MEF_NAM_DB.sDbField]; } set { this[MEF_NAM_DB.sDbField] = value; } }
        /// <summary>Nom poste de travail</summary>
        public object WS_NAM { get { return this[WS_NAM_DB.sDbField]; } set { this[WS_NAM_DB.sDbField] = value; } }
        /// <summary>Nom complet employé</summary>
        public object EMP_NAME { get { return this[EMP_NAME_DB.sDbField]; } set { this[EMP_NAME_DB.sDbField] = value; } }
        /// <summary>Prénom employé</summary>
        public object EMP_1ST_NAME { get { return this[EMP_1ST_NAME_DB.sDbField]; } set { this[EMP_1ST_NAME_DB.sDbField] = value; } }
        /// <summary>Registration number fournit par l'employé lui même</summary>
        public object EMP_REG_NUM { get { return this[EMP_REG_NUM_DB.sDbField]; } set { this[EMP_REG_NUM_DB.sDbField] = value; } }
        /// <summary>Nom produit. Si le nom du produit est nul, il prend la designation du categorie de l'operation. Si le nom du produit n'est pas nul, il ajoute le prefix de categorie. Ex 'RECEPTION:X12345'.</summary>
        public object ITM_NAM
        {
            // Reading the name never writes back; the stored value stays null or bare and only the
            // returned text gains the fallback and prefix.
            get
            {
                var nullable = this[ITM_NAM_DB.sDbField];
                string pde_nam = GetProductionEntityTypeDisplayName();
                // Null or DBNull is replaced by the translated general description, so the label
                // is never empty for display.
                if (nullable.IsNullOrDbNull())
                    nullable = Traduction.TradWord("General", "Description");
                // The prefix is added only when the entity type yields a label, giving
                // "label:name"; otherwise the bare name or fallback is returned.
                if (string.IsNullOrWhiteSpace(pde_nam) == false)
                    nullable = string.Format("{0}:{1}", pde_nam, nullable);
                return nullable;
            }
            set { this[ITM_NAM_DB.sDbField] = value; }
        }

        private string GetProductionEntityTypeDisplayName()
        {
            // Any value that does not map to the enum falls back to Unknow, which yields no
            // prefix.
            ProductionEntityType pde_typ = PDE_TYP.ToEnumType<ProductionEntityType>(ProductionEntityType.Unknow);
            switch (pde_typ)
            {
                case ProductionEntityType.Placard:
                    return Traduction.TradWord("Reference", "Placard");
                case ProductionEntityType.Package:
                    string package_display = Traduction.TradWord("General", "Package");
                    // A trailing "*" marks a package whose ASS_PP flag is set; a missing or
                    // unreadable flag counts as false.
                    if (ASS_PP.ToBoolean(false))
                        package_display += "*";
                    return package_display; ;
                case ProductionEntityType.Pallet:
                    return Traduction.TradWord("Reference", "Pallet");
                case ProductionEntityType.Lot:
                    return Traduction.TradWord("Reference", "LabelLot");
                // Assembly shares the Pallet label, so both kinds show the same prefix.
                case ProductionEntityType.Assembly:
                    return Traduction.TradWord("Reference", "Pallet");
                case ProductionEntityType.Charge:
                    return Traduction.TradWord("Production", "Charge");
                case ProductionEntityType.Unknow:
                    return null;
            }
            // BestLab is handled outside the switch; any type matched by neither returns null.
            if (pde_typ == ProductionEntityType.BestLab)
                return Traduction.TradWord("Production", "BestLab");
            return null;
        }

        public object PRF_NAM { get { return this[PRF_NAM_DB.sDbField]; } set { this[PRF_NAM_DB.sDbField] = value; } }
        public object COM_NAM { get { return this[COM_NAM_DB.sDbField]; } set { this[COM_NAM_DB.sDbField] = value; } }
        public object PDE_TYP { get { return this[PDE_TYP_DB.sDbField]; } set { this[PDE_TYP_DB.sDbField] = value; } }
        public object NES_BON { get { return this[NES_BON_DB.sDbField]; } set { this[NES_BON_DB.sDbField] = value; } }
        public object ASS_PP { get { return this[ASS_PP_DB.sDbField]; } set { this[ASS_PP_DB.sDbField] = value; } }
        public object FBK_PRO_CAST_INPUT { get { return this[FBK_PRO_CAST_INPUT_DB.sDbField]; } set { this[FBK_PRO_CAST_INPUT_DB.sDbField] = value; } }
        /// <summary>
        /// The Row of type Processing_Monitor_Man_Row Constructor
        /// </summary>

        public Processing_Monitor_Man_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public Processing_Monitor_Man_Row(DataTable dt) : base(dt) { }

        #endregion Properties
        /// <summary>
        /// Restore the default value
        /// </summary>
        public override void SetDefaultValue()
        {
            // Defaults describe a manual operation with no recorded duration.
            PMM_AUTO_CTL = 0;
            PMM_DUR = 0;
        }

        public bool IsValidated()
        {
            // Only an exact 1 counts as validated; null, 0 or any other number reads as not
            // validated.
            return this.PMM_VAL.ToInt32(0) == 1;
        }

        public void Validate()
        {
            this.PMM_VAL = 1;
        }
        public void Invalidate()
        {
            this.PMM_VAL = 0;
        }

        /// <summary>
        /// Edit the Read Only Row in the table
        /// </summary>
        /// <param name="PropertyName"></param>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // ITM_NAM and MEF_NAM are always locked for editing; ITM_NAM's getter returns a
            // composed label, not the stored field.
            List<string> bradavanColumnName = new List<string>
            {
                ITM_NAM_DB.sDbField,

                MEF_NAM_DB.sDbField,
            };

            // Check locked process state
            if (this.FBK_PRO_CAST_INPUT.ToInt32(0) > 0 && this.PDE_TYP.ToEnumType(ProductionEntityType.Unknow) == ProductionEntityType.Placard)
                bradavanColumnName.Add(ASS_PP_DB.sDbField);

            // Returns true when the property is read-only, i.e. it is in the locked list.
            return bradavanColumnName.Contains(PropertyName);
        }
        public bool CanDeleteObject()
        {
            return true;
        }
        /// <summary>
        /// Tracking ids are editable only when ASS_PP is set and FBK_PRO_CAST_INPUT is positive;
        /// null values count as false and 0.
        /// </summary>
        public bool IsAssPPTrackingIdEditable()
        {
            return this.ASS_PP.ToBoolean(false) && this.FBK_PRO_CAST_INPUT.ToInt32(0) > 0;
        }

        public List<AssemblyTrackingInfo> GetTraceabilityList()
        {
            List<AssemblyTrackingInfo> ret = null;
            // When tracking ids are not editable the result is null, not an empty list.
            if (IsAssPPTrackingIdEditable())
            {
                if (string.IsNullOrWhiteSpace(PMM_CST.ToTrim()) == false)
                {
                    // PMM_CST holds the tracking ids separated by "|"; empty segments are dropped,
                    // so "A||B|" gives two entries, A and B.
                    string[] tab_cst = PMM_CST.ToTrim().Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < tab_cst.Length; i++)
                    {
                        string value = tab_cst[i];
                        // The list is created on the first id only, so a blank or separator-only
                        // PMM_CST also returns null.
                        if (ret == null)
                            ret = new List<AssemblyTrackingInfo>();
                        // Each id becomes its own entry with an empty second value.
                        ret.Add(new AssemblyTrackingInfo(value, string.Empty));
                    }
                }
            }
            return ret;
        }
    }
}
