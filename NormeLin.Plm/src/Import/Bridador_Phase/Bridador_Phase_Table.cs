/*
 * Describes Bridador_Phase, the import table of phases, keyed on BRIDADOR_ID, FAS_ID and PHA_ID.
 * GoFactorySave hands it to Bridador_Phase_Factory.Save, whose static adapter comes from the last
 * GetByImportId call.
 */
using NormeLin.Base;

namespace NormeLin.Plm.Import.Bridador_Phase
{
    /// <summary>
    /// Classe table pour les phases des fichiers ouverts avec sp ou champlan
    /// </summary>
    public class Bridador_Phase_Table : Table<Bridador_Phase_Row>
    {
        #region Constructeurs

        public Bridador_Phase_Table(SP_DataTable dt) : base(dt)
        {
        }

        public  Bridador_Phase_Table()
        {
            
        }

        #endregion

        #region Méthodes protégées

        protected override void SetDescription()
        {
            nomTable = "Bridador_Phase";
            // Here the key is declared before its three columns, whereas the other import tables
            // create their columns first.
            base.CreateKey("BRIDADOR_ID", "FAS_ID", "PHA_ID");
            sChampId = "";
            // All three key columns are NOT NULL with no default value.
            base.CreateColumn("BRIDADOR_ID", "int", "NOT NULL", "");
            base.CreateColumn("FAS_ID", "int", "NOT NULL", "");
            base.CreateColumn("PHA_ID", "int", "NOT NULL", "");
            base.CreateStandardColumn("COM_NAM", "varchar", "255", "");
            base.CreateStandardColumn("BOO_ADD", "bit", "NOT NULL", "0");
        }

        protected override void GoFactorySave()
        {
            Bridador_Phase_Factory.Save(this);
        }
        #endregion
    }
}
