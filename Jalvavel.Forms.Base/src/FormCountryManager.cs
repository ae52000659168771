/*
 * Drives a country edit form around one shared row and its table. New builds a row whose name is
 * cut to 31 characters, and Open loads a row by its numeric key and sets the lock key from the
 * row's id. AfterOpenAndNew binds that row to the form, caps the name box at 31 characters and
 * adds the table to SpDatabase. After a save in creation mode the lock key is set from the id, and
 * on close only rows that are neither detached nor added return their id and name.
 */
using NormeLin.Base.Country;
using Jalvavel.Forms.Data;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Pour la gestion de la table Country
    /// </summary>
    public class FormCountryManager : FormStandardManager<FormCountry>
    {
        private Country_Row country_Row;
        private Country_Table country_Table;

        public FormCountryManager()
        {
            base.ChampObligatoire(new Control[] { this.form.tbCtyNam });
            this.LockStandard = new NormeLin.Base.Lock.LockStandard(this.Name, "Country");
        }

        protected override void New(string nom)
        {
            this.country_Table = Country_Factory.GetById(-1);
            this.country_Row = new Country_Row(this.country_Table.GetTable());
            // The 31-character cut matches the MaxLength set on the name box, so a 40-character
            // name keeps its first 31; a null name is stored unchanged.
            if (nom != null && nom.Length > 31)
            {
                nom = nom.Substring(0, 31);
            }

            this.country_Row.CTY_NAM = nom;
            this.country_Table.NewRow(this.country_Row);
        }

        protected override void Open(string key)
        {
            this.country_Table = Country_Factory.GetById(System.Convert.ToInt32(key));
            this.country_Row = this.country_Table.GetFirst();
            this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this.country_Row.CTY_ID.ToString());
        }

        protected override void AfterOpenAndNew()
        {
            this.form.countryRowBindingSource.DataSource = this.country_Row;
            this.form.tbCtyNam.MaxLength = 31;
            this.SpDatabase.Add(this.country_Table);
        }

        protected override void Delete(CancelEventArgs e)
        {
            this.country_Table.DeleteRowCourant();
        }

        protected override void FormVisible()
        {
            this.form.tbCtyNam.Focus();
        }

        protected override void AfterSave()
        {
            if (this.bEnCreation)
            {
                // A new row only has its id after the save, so its lock key is set here instead of
                // in Open.
                this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this.country_Row.CTY_ID.ToString());
            }
        }

        protected override void BeforeClose()
        {
            if (this.country_Row != null)
            {
                // Detached or added rows give no return value, so a caller gets an id and name
                // only for a row that is neither.
                if (this.country_Row.State == DataRowState.Detached || this.country_Row.State == DataRowState.Added)
                {
                    base.BeforeClose();
                    return;
                }

                this.Retour = new ElnoRa.Data.FormRetour(this.country_Row.CTY_ID.ToString(), this.country_Row.CTY_NAM.ToString());
            }

            base.BeforeClose();
        }

        protected override void Cancel()
        {
            // A detached row is swapped for the table's first row and rebound, so the form stops
            // showing the detached row.
            if (this.country_Row.State == DataRowState.Detached)
            {
                this.country_Row = this.country_Table.GetFirst();
                this.form.countryRowBindingSource.DataSource = this.country_Row;
            }
        }
    }
}
