/*
 * Backs a slot-configuration form: it creates or loads one slot row, binds it to the form and lets
 * the user pick a pallet and one storage or storage location for it. The state-machine overrides
 * set the shared Slot_Table and Slot_Row in New or Open, and AfterOpenAndNew then binds that row
 * and fills the source/destination list. Cancel rebinds the row when needed and rebuilds the list.
 * The event handlers hooked in HandleEvents write the user's choices straight onto the bound row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa.Data;
using NormeLin.Base.Slot;
using NormeLin.Base.Location;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Palletizing
{
    public class FormConfigurationSlotManager : FormStandardManager<FormConfigurationSlot>
    {
        #region Constructeur
        /// <summary>
        /// Shared by every override and handler; New or Open must assign them before
        /// AfterOpenAndNew, Cancel, Delete or any event handler runs.
        /// </summary>
        Slot_Table Slot_Table = null;
        Slot_Row Slot_Row = null;
        /// <summary>
        /// Stays null until AfterOpenAndNew loads it, and until then UpdateListeDesEmplacements
        /// returns without touching the list.
        /// </summary>
        Location_Table EmplacementListe;
        public FormConfigurationSlotManager()
        {
            ChampObligatoire(Form.tbSlotName);
            LockStandard = new LockStandard(Form.Name, Palletizing.Trad.T(32268, LocalConstants.Id2M));
        }
        #endregion

        #region  Evenements de la machine à état
        protected override void New(string Nom)
        {
            base.New(Nom);
            // The table is fetched with id -1, and the new row is built on its schema and added to
            // it.
            Slot_Table = Slot_Factory.GetById(-1);
            Slot_Row = new Slot_Row(Slot_Table.GetTable());
            if (Nom != null)
            {
                // The name is cut to the column width: with SLO_NAM_LENGTH 20, a 25-character name
                // keeps its first 20 characters, while null passes through unchanged.
                if (Nom.Length > Slot_Table.SLO_NAM_LENGTH)
                    Nom = Nom.Substring(0, Slot_Table.SLO_NAM_LENGTH);
            }
            Slot_Row.SLO_NAM = Nom;
            Slot_Table.NewRow(Slot_Row);
        }
        protected override void Open(string Key)
        {
            base.Open(Key);
            // -1 is passed as the fallback to ToInt32, and the lock key is built from the first
            // row's SLO_ID.
            Slot_Table = Slot_Factory.GetById(Key.ToInt32(-1));
            Slot_Row = Slot_Table.GetFirst();
            LockStandard.Key = LockKey.Key(Slot_Row.SLO_ID.ToString());
        }
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            Form.tabStrip.SelectedTab = Form.tiSlot;
            Form.bsSlot.DataSource = Slot_Row;
            SpDatabase.Add(Slot_Table);
            Form.tbSlotName.MaxLength = Slot_Table.SLO_NAM_LENGTH;
            Form.tbSlotDes.MaxLength = Slot_Table.SLO_DES_LENGTH;
            Form.sourceDestStorage.EnTeteSource = Palletizing.Trad.T(22162, LocalConstants.Id2M);
            // Single selection on both sides matches DestAdd, which stores exactly one
            // STR_ID/LOC_ID pair on the row.
            Form.sourceDestStorage.SetMultiSelect(ElnoRa.Data.SourceDest.TargetLv.Dest, false);
            Form.sourceDestStorage.SetMultiSelect(ElnoRa.Data.SourceDest.TargetLv.Source, false);
            EmplacementListe = Location_Factory.GetStorageAndLocation(CurrentCompany.ID);
            UpdateListeDesEmplacements();
            SetPickPallet(Slot_Row.PAL_ID.ToInt32());
        }
        protected override void Delete(CancelEventArgs e)
        {
            base.Delete(e);
            Slot_Table.DeleteRowCourant();
        }
        protected override void Cancel()
        {
            base.Cancel();
            // A row that is no longer in the table, such as a new row dropped by the cancel, is
            // replaced by the table's first row and rebound.
            if (Slot_Row.State == System.Data.DataRowState.Detached)
            {
                Slot_Row = Slot_Table.GetFirst();
                Form.bsSlot.DataSource = Slot_Row;
            }
            UpdateListeDesEmplacements();
            SetPickPallet(Slot_Row.PAL_ID.ToInt32());
        }
        protected override void FormVisible()
        {
            base.FormVisible();
            Form.tbSlotName.Focus();
        }
        protected override void AfterSave()
        {
            base.AfterSave();
            // A new slot only has its SLO_ID after saving, so the lock key can be set only at this
            // point.
            if (bEnCreation)
            {
                LockStandard.Key = LockKey.Key(Slot_Row.SLO_ID.ToString());
            }
        }
        #endregion

        #region Méthode surchargeables
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.sourceDestStorage.DestRemove += new SourceDest.MoveEventHandler(DestRemove);           
            Form.sourceDestStorage.DestAdd += new SourceDest.MoveEventHandler(DestAdd);            
            Form.dbstbPallet.KeySelected += new DBSearchTextBox.KeySelectedEventHandler(dbSearchTextBoxCabin_KeySelected);
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing with a fresh delegate still works, because delegates to the same method and
            // target compare equal.
            Form.sourceDestStorage.DestRemove -= new SourceDest.MoveEventHandler(DestRemove);
            Form.sourceDestStorage.DestAdd -= new SourceDest.MoveEventHandler(DestAdd);   
            Form.dbstbPallet.KeySelected -= new DBSearchTextBox.KeySelectedEventHandler(dbSearchTextBoxCabin_KeySelected);

        }
        #endregion

        #region les méthodes custom, les évènements customs
        private void UpdateListeDesEmplacements()
        {
            if (EmplacementListe == null)
                return;
            // Layout is suspended while the list is cleared and refilled, and resumed at the end.
            Form.SuspendLayout();
            Form.sourceDestStorage.Clear();
            int staID = -1;
            // Grouping relies on rows of one storage being adjacent, and staID holds the last
            // storage seen. For example, rows (5,10), (5,11) and (7,null) yield the keys "5",
            // "5.10", "5.11" and "7". Each entry is checked when FindStrIdLocId finds a match for
            // the current pallet, where -1 stands for the storage without a location.
            foreach (Location_Row Row in EmplacementListe)
            {
                if (Row.STR_ID.ToInt32() != staID)
                {
                    if (Row.LOC_ID != DBNull.Value)
                        Form.sourceDestStorage.AddToListView(Row.STR_ID.ToString(), Row.STR_NAM.ToString(), Slot_Table.FindStrIdLocId(Slot_Row.PAL_ID.ToInt32(), Row.STR_ID.ToInt32(), -1) != null);
                    staID = Row.STR_ID.ToInt32();
                }
                if (Row.LOC_ID != DBNull.Value)
                {
                    Form.sourceDestStorage.AddToListView(Row.STR_ID.ToString() + "."  + Row.LOC_ID.ToString(), Row.STR_NAM.ToString() + "|" + Row.LOC_NAM.ToString(), Slot_Table.FindStrIdLocId(Slot_Row.PAL_ID.ToInt32(), Row.STR_ID.ToInt32(), Row.LOC_ID.ToInt32()) != null);
                }
                else
                    Form.sourceDestStorage.AddToListView(Row.STR_ID.ToString(), Row.STR_NAM.ToString(), Slot_Table.FindStrIdLocId(Slot_Row.PAL_ID.ToInt32(), Row.STR_ID.ToInt32(), -1) != null);
            }
            Form.ResumeLayout();
        }
        private void DestAdd(object sender, SPRowMoveEventArgs e)
        {
            object Loc = null;
            int Sta = -1;
            // A key holding "." comes from a location entry: "5.10" gives Sta 5 and Loc 10,
            // whereas "7" gives Sta 7 with LOC_ID set to DBNull.
            if (e.Key.IndexOf(".") >= 0)
            {
                Sta = e.Key.Substring(0, e.Key.IndexOf(Constantes.tPNT)).ToInt32();
                // The key was built as STR_ID + "." + LOC_ID, so the location part starts right after the
                // separator (it was read from two characters past it, which dropped the first location digit).
                Loc = e.Key.Substring(e.Key.IndexOf(Constantes.tPNT) + 1).ToInt32();
            }
            else
            {
                Loc = DBNull.Value;
                Sta = e.Key.ToInt32();
            }
            Slot_Row.STR_ID = Sta;
            Slot_Row.LOC_ID = Loc;

        }
        private void DestRemove(object sender, SPRowMoveEventArgs e)
        {
            // Removing the destination clears both the storage and the location.
            Slot_Row.STR_ID = DBNull.Value;
            Slot_Row.LOC_ID = DBNull.Value;

        }
        private void dbSearchTextBoxCabin_KeySelected(object sender, KeySelectedEventArgs e)
        {
            // Only the row is updated here, and the storage list is not rebuilt for the new
            // pallet.
            Slot_Row.PAL_ID = e.ValeurRetourCle.ToInt32();
        }
        private void SetPickPallet(int key)
        {
            // A non-positive pallet id clears the search box instead of selecting a pallet.
            if (key > 0)
            {
                Form.dbstbPallet.ValeurCleInt = key;
            }
            else
                Form.dbstbPallet.ValeurCleInt = DBNull.Value;
        }
        #endregion
    }
}
