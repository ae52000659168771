using NormeLin;
using Jalvavel.Edition.Properties;
using FieldNames = NormeLin.Base.Edition.DataSets.CR_REP_LIC.FieldNames;

namespace Jalvavel.Edition.Data
{
    /// <summary>
    /// Table des paramètres 
    /// </summary>
    public class ReportLic_Table : Table<ReportLic_Row>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dt" >Une SP_DataTable</param>
        public ReportLic_Table(SP_DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ReportLic_Table() : base()
        {
        }

        /// <summary>
        /// Initialisation des paramétres de la table
        /// </summary>
        protected override void SetDescription()
        {
            // CR_REP_LIC rows are keyed on RepId alone. sChampId is left empty, so the table has
            // no separate id field.
            this.nomTable = FieldNames.NomTable;

            this.sChampId = "";
            // Only RepId and RfuLic are created here, although the row class and the SQL
            // parameters also use RfuIdx.
            this.CreateColumn(FieldNames.RepId, FieldNames.RfuLic);
            this.CreateKey(FieldNames.RepId);
            this.CreateStandardColumn();
        }

        /// <summary>
        /// Execution du service correspondant
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saving goes through the factory's static adapter, so the last GetById or GetAll call
            // decides which commands run.
            ReportLic_Factory.Save(this);
        }
    }
}
