namespace Jalvavel.Forms.Base
{
    using Jalvavel.Solrozo.Base;
    using ElnoRa;
    using ElnoRa.Data;
    using NormeLin;
    using NormeLin.Base.Address_Type;
    using NormeLin.Base.Lock;
    using Jalvavel.Forms.Data;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Threading;
    using System.Windows.Forms;

    public class FormAddressTypeManager : FormStandardManager<FormAddressType>
    {
        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public FormAddressTypeManager()
        {
            // The name is required, so the record cannot be saved while this box is empty.
            ChampObligatoire(this.form.tbAdrTypNam);

            // Locks records of this window so two users cannot edit the same address type.
            this.LockStandard = new LockStandard(this.Name,
                                                 NormeLin.Base.Edition_Type.Edition_Type_Table_Factory.AdvComputer.AdvComputer_Edition_types);
        }

        #endregion Constructeur

        #region Méthode

        #region Méthodes abstract

        //--------------------------------------------------------------------
        /// <summary>
        /// New Utilisé pour commmencer la création d'un nouvel élément, en mode "pas tout de suite"
        /// on charge la ligne en mémoire.
        /// </summary>
        protected override void New(string name)
        {
            // Id -1 gives an empty table that only serves to hold the new row.
            this.addressType = NormeLin.Base.Address_Type.Address_Type_Table_Factory.GetById(-1);
            this.addressTypeRow = new Address_Type_Table_Row(this.addressType.GetTable());
            // Cut to 31 characters to match the box's MaxLength, e.g. a 40-character name keeps
            // its first 31; null is kept as is.
            if (name != null && name.Length > 31) name = name.Substring(0, 31);
            this.addressTypeRow.ADR_TYP_NAM = name;
            this.addressType.NewRow(this.addressTypeRow);
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// Open Méthode utilisée pour "OPEN" en mode VM "tout de suite"
        /// </summary>
        protected override void Open(string key)
        {
            // The key must be an integer string, or Convert throws before anything loads.
            this.addressType = NormeLin.Base.Address_Type.Address_Type_Table_Factory.GetById(Convert.ToInt32(key));
            this.addressTypeRow = this.addressType.GetFirst();
            // The lock is keyed by the row ID, so an existing record is locked as soon as it
            // opens.
            this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this.addressTypeRow.ADR_TYP_ID.ToString());
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// Méthode a surchargé si des actions spécifique doivent être faite
        /// après que l'ouvertrue ou la création, ne serait-ce qu'un chargement
        /// complémentaire de donnée en plus dans une cobo ou tooltips ...
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // Runs for both New and Open, so the binding always points at the current row.
            this.form.bsAddressType.DataSource = this.addressTypeRow;
            this.form.tbAdrTypNam.MaxLength = 31;
            // Registers the table so the shared save includes it.
            SpDatabase.Add(this.addressType);
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Méthode Delete (Evenement Form.Delete)
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            // Null when neither New nor Open has run, so there is nothing to delete.
            if (this.addressType != null)
            {
                this.addressType.DeleteRowCourant();
            }
        }
        //------------------------------------------------------------------
        /// <summary>
        /// Méthode pour tasks à effectuer lors de l'affichage du formulaire.
        /// </summary>
        protected override void FormVisible()
        {
            this.Form.tbAdrTypNam.Focus();
        }
        //------------------------------------------------------------------
        /// <summary>
        /// Méthode surchargée.
        /// Cette méthode est appelée dans le contexte de l'Invoke.
        ///
        /// Réalise les actions devant être effectuées juste après la sauvegarde du formulaire :
        ///
        /// A réécrire éventuellement dans la classe Managed de Form.
        /// </summary>
        protected override void AfterSave()
        {
            // A created row only gets its real ID on save, so the lock key can be set only now.
            if (this.bEnCreation)
            {
                this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this.addressTypeRow.ADR_TYP_ID.ToString());
            }
        }

        protected override void BeforeClose()
        {
            if (this.addressTypeRow != null)
            {
                // Only rows that exist in the database are returned to the caller; added or
                // detached rows return nothing.
                if (this.addressTypeRow.State != DataRowState.Added && this.addressTypeRow.State != DataRowState.Detached)
                {
                    this.Retour = new FormRetour(this.addressTypeRow.ADR_TYP_ID.ToString(), this.addressTypeRow.ADR_TYP_NAM.ToString());
                }
            }
            base.BeforeClose();
        }



        protected override void Cancel()
        {
            // A detached row was never stored, so the first row is reloaded and rebound to the
            // form.
            if (this.addressTypeRow.State == DataRowState.Detached)
            {
                this.addressTypeRow = this.addressType.GetFirst();
                this.form.bsAddressType.DataSource = this.addressTypeRow;
            }
        }

        #endregion Méthodes abstract

        #endregion Méthode

        #region Variables instances

        private Address_Type_Table addressType;
        private Address_Type_Table_Row addressTypeRow;

        #endregion Variables instances

    }
}
