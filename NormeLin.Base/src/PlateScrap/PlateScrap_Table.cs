/*
 * Describes the plate scrap disposal table with its name, id, key and columns, and creates new
 * rows for data binding. Saves go to PlateScrap_Factory.Save, which uses the adapter carried by
 * this table when it has one.
 */
using System.ComponentModel;

namespace NormeLin.Base.PlateScrap
{
    public class PlateScrap_Table : Table<PlateScrap_Row>
    {
        public PlateScrap_Table(SP_DataTable dt) : base(dt)
        {
        }

        public PlateScrap_Table()
        {
        }

        /// <summary>
        /// Initialise les valeurs par défaut de la nouvelle ligne
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // A row is built only when no handler has supplied one, so an object already placed in
            // e.NewObject is kept.
            if (e.NewObject == null)
            {
                // The row is created against the underlying data table and passed through NewRow
                // before it is handed back to the binding list.
                PlateScrap_Row plateScrapRow = new PlateScrap_Row(GetTable());
                NewRow(plateScrapRow, false);
                e.NewObject = plateScrapRow;
            }
        }

        /// <summary>
        /// Définition du Type de Table
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = ed.azm(199264);

            this.sChampId = ed.azm(199592);
            this.CreateColumn(new string[] { ed.azm(199287), ed.azm(199294), ed.azm(199238), ed.azm(199246) });
            this.CreateKey(new string[] { ed.azm(199592) });
            this.CreateStandardColumn(new string[] { ed.azm(199254), ed.azm(199660), ed.azm(199665), ed.azm(199643) });
        }

        /// <summary>
        /// Factory method
        /// </summary>
        protected override void GoFactorySave()
        {
            PlateScrap_Factory.Save(this);
        }
    }
}
