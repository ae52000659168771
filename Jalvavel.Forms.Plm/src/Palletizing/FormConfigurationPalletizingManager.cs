using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Base.Pallet;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Palletizing
{
    /// <summary>
    /// Screen manager for one pallet record: binds a single Pallet_Row to the form, requires a name
    /// and locks the record by its pallet ID.
    /// </summary>
    public class FormConfigurationPalletizingManager
        : FormStandardManager<FormConfigurationPalletizing>
    {
        private Pallet_Table Pallet_Table;
        Pallet_Row pPallet_Row;

        public FormConfigurationPalletizingManager()
        {
            // Contrôle obligatoire
            ChampObligatoire(Form.tbPalNam);

            // Gestion du verrou
            LockStandard = new LockStandard(Form.Name, "CodeLock");
        }

        protected override void New(string Nom)
        {
            base.New(Nom);

            // Id -1 loads a table with no existing row, so the new row is the only one.
            Pallet_Table = NormeLin.Base.Pallet.Pallet_Factory.GetById(-1);

            pPallet_Row = new Pallet_Row(Pallet_Table.GetTable());

            // A null name is stored as is; a longer name is cut, e.g. 40 characters with a length
            // of 30 keeps the first 30.
            if (Nom != null)
            {
                // On regarde si le nom est plus grand que le champs dans la table
                if (Nom.Length > Pallet_Table.PAL_NAM_LENGTH)
                    Nom = Nom.Substring(0, Pallet_Table.PAL_NAM_LENGTH);
            }

            pPallet_Row.PAL_NAM = Nom;
            Pallet_Table.NewRow(pPallet_Row);
        }

        protected override void Open(string Key)
        {
            base.Open(Key);

            // A key that does not convert falls back to -1, the same id New uses.
            Pallet_Table = NormeLin.Base.Pallet.Pallet_Factory.GetById(Key.ToInt32(-1));

            // The lock key needs the loaded row, so it is set after GetFirst.
            pPallet_Row = Pallet_Table.GetFirst();

            // Le code du verrou est composé de l'ID de la palette
            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(pPallet_Row.PAL_ID.ToString());
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Etabli sur l'onglet général
            Form.tabStrip.SelectedTab = Form.tiGeneral;

            // Affichage
            Form.bsPcydaTiaw.DataSource = pPallet_Row;

            // Ajout d'une table à la base
            SpDatabase.Add(Pallet_Table);

            ((TextBoxBase) Form.tbPalNam).MaxLength = Pallet_Table.PAL_NAM_LENGTH;

            ((TextBoxBase) Form.tbPalDes).MaxLength = Pallet_Table.PAL_DES_LENGTH;
        }

        protected override void Delete(CancelEventArgs e)
        {
            base.Delete(e);

            // On supprime la ligne en cours
            Pallet_Table.DeleteRowCourant();
        }

        protected override void Cancel()
        {
            base.Cancel();

            // On regarde s'il s'agit d'un nouvel élément
            if (pPallet_Row.State == System.Data.DataRowState.Detached)
            {
                // On recherche le premier élément
                pPallet_Row = Pallet_Table.GetFirst();

                Form.bsPcydaTiaw.DataSource = pPallet_Row;
            }
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            Form.tbPalNam.Focus();
        }

        protected override void AfterSave()
        {
            base.AfterSave();

            // After saving a new pallet its ID is known, so its lock key is set here.
            if (bEnCreation)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(pPallet_Row.PAL_ID.ToString());
            }
        }
    }
}
