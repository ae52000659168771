/*
 * Drives the vehicle-class editing form. The constructor binds the mode combo to a list built from
 * the CarriageMode enumeration, marks the name as mandatory and creates the lock. New or Open
 * loads the table and its current row into the two fields, and then AfterOpenAndNew binds the
 * table to the form and adds it to SpDatabase. After a new record is saved, the lock key is taken
 * from its id, and on close the id and name are handed back when the row has been persisted.
 */
#region

using System.Windows.Forms;
using System.ComponentModel;
using System;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Lock;
using Jalvavel.Logic;
using Jalvavel.Hmi;
using Jalvavel.Processes.Base;
using Jalvavel.Forms.Data;
using ZalneBex.Enums;
using Jalvavel.Processes;
using ElnoRa.Data.Alridex;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm;
using ValvoNia.Base.TradCombos;
using NormeLin.Plm.Ship.VehicleClass;


#endregion

// ReSharper disable once CheckNamespace

namespace Jalvavel.Forms.Plm.Ship
{
	public class FormVehicleClassesManager : FormStandardManager<FormVehicleClasses>
    {
        #region private
        private VehicleClass_Table vehicleClassTable;
        private VehicleClass_Row vehicleClassRow;

        private TradComboList<TradComboListItem> carriageModes;
        #endregion
        
		#region constructeur
		public FormVehicleClassesManager()
        {
            base.form.ccbMode.DisplayMember = TradComboListItem.TradTextConstant;
            base.form.ccbMode.ValueMember = TradComboListItem.ValueConstant;
            carriageModes = ValvoNia.Base.Tools.TradComboListHelper.GetAll<ValvoNia.Base.Enums.CarriageMode>(ValvoNia.Base.Enums.CarriageMode.Unknown);
            base.form.ccbMode.DataSource = carriageModes;

            ChampObligatoire(base.form.tbxName);

            LockStandard = new LockStandard(Name, "slm");
        }
        #endregion
        #region  méthodes

        protected override void New(string nom)
        {
            // The id -1 is used instead of an existing record id, and the new row is then built on
            // this table's schema.
            vehicleClassTable = VehicleClass_Factory.GetById(-1);

            vehicleClassRow = new VehicleClass_Row(vehicleClassTable.GetTable());
            // A null name skips truncation; longer names keep their first 31 characters, which
            // matches the MaxLength later set on tbxName.
            if (nom != null)
                if (nom.Length > 31) nom = nom.Substring(0, 31);
            vehicleClassRow.VHC_CLS_NAM = nom;

            vehicleClassTable.NewRow(vehicleClassRow);
        }
        protected override void Open(string Key)
        {
            // Key must parse as an integer, otherwise Convert.ToInt32 throws.
            vehicleClassTable = VehicleClass_Factory.GetById(Convert.ToInt32(Key));

            vehicleClassRow = vehicleClassTable.GetFirst();
            // The lock is keyed on the record id; for new records this happens only after saving.
            LockStandard.Key = LockKey.Key(vehicleClassRow.VHC_CLS_ID.ToString());
        }

        protected override void AfterOpenAndNew()
        {
            base.form.vehicleClass_TableBindingSource.DataSource = vehicleClassTable;
            
            SpDatabase.Add(vehicleClassTable);

            base.form.tbxName.MaxLength = 31;
        }

        protected override void Delete(CancelEventArgs e)
        {
            vehicleClassTable.DeleteRowCourant();
        }

        protected override void FormVisible()
        {
            base.form.tbmLen.SP_Unite = Param.Unite;
            base.form.tbmWgt.SP_Unite = Param.Unite;
            base.form.tbmVol.SP_Unite = Param.Unite;

            base.form.tbxName.Focus();
        }

        protected override void AfterSave()
        {
            // A newly created row has its id only after saving, so the lock key is set here.
            if (base.bEnCreation)
            {
                LockStandard.Key = LockKey.Key(vehicleClassRow.VHC_CLS_ID.ToString());
            }
        }

        protected override void BeforeClose()
        {
            if (vehicleClassRow != null)
            {
                // Detached or Added rows were never saved, so no result is returned for them.
                if (vehicleClassRow.State != System.Data.DataRowState.Detached && vehicleClassRow.State != System.Data.DataRowState.Added)
                {
                    Retour = new FormRetour(vehicleClassRow.VHC_CLS_ID.ToString(), vehicleClassRow.VHC_CLS_NAM.ToString());
                }

            }

            base.BeforeClose();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();


        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();


        }
        #endregion
    }
}
