using NormeLin;
using FieldNames = NormeLin.Base.Edition.DataSets.CR_REP_LIC.FieldNames;
namespace Jalvavel.Edition.Data
{
    /// <summary>
    /// Ligne de la table des Parameters
    /// </summary>
    public class ReportLic_Row : Row
    {
        /// <summary>
        /// Each property reads and writes the raw column value as an object, so DBNull is passed
        /// through unchanged.
        /// </summary>
        public object REP_ID { get { return this[FieldNames.RepId]; } set { this[FieldNames.RepId] = value; } }
        public object RFU_LIC { get { return this[FieldNames.RfuLic]; } set { this[FieldNames.RfuLic] = value; } }
        public object RFU_IDX { get { return this[FieldNames.RfuIdx]; } set { this[FieldNames.RfuIdx] = value; } }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dtRow">Une DataRow</param>
        public ReportLic_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dt">Une DataTable</param>
        public ReportLic_Row(System.Data.DataTable dt) : base(dt)
        {
        }            

        /// <summary>
        /// Définition des valeurs par défaut.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
