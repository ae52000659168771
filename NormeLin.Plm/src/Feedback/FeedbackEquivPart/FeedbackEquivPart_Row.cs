using System.Data;

namespace NormeLin.Plm.Feedback.FeedbackEquivPart
{
    /// <summary>
    /// FeedbackEquivPart_Row, objet ligne du fichier FeedbackEquivPart
    /// </summary>
    public class FeedbackEquivPart_Row : Row
    {
        /// <summary>
        /// Every accessor returns the raw stored value, so a database null comes back as DBNull
        /// rather than null.
        /// </summary>
        public object FEP_ID
        {
            get { return this["FEP_ID"]; }
            set { this["FEP_ID"] = value; }
        }

        /// <summary>
        /// FEP_NAM links a company row to a shared row in the company queries; only company rows
        /// whose name matches a shared row are loaded.
        /// </summary>
        public object FEP_NAM
        {
            get { return this["FEP_NAM"]; }
            set { this["FEP_NAM"] = value; }
        }

        /// <summary>
        /// COM_ID is the column the company queries test for null to find the shared rows.
        /// </summary>
        public object COM_ID
        {
            get { return this["COM_ID"]; }
            set { this["COM_ID"] = value; }
        }

        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }

        public object FEP_LIB
        {
            get { return this["FEP_LIB"]; }
            set { this["FEP_LIB"] = value; }
        }

        public object FEP_CHOSEN
        {
            get { return this["FEP_CHOSEN"]; }
            set { this["FEP_CHOSEN"] = value; }
        }

        public object FEP_STA
        {
            get { return this["FEP_STA"]; }
            set { this["FEP_STA"] = value; }
        }

        public object FEP_DATV
        {
            get { return this["FEP_DATV"]; }
            set { this["FEP_DATV"] = value; }
        }

        /// <summary>
        /// Constructeur de ligne FeedbackEquivPart á partir d'un DataRow.
        /// </summary>
        /// <param name="dtRow">Ligne du DataRow.</param>
        public FeedbackEquivPart_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {

        }

        /// <summary>
        /// Constructeur de ligne FeedbackEquivPart á partir d'une table FeedbackEquivPart.
        /// </summary>
        /// <param name="dt">Table gérée par l'objet.</param>
        public FeedbackEquivPart_Row(DataTable dt)
            : base(dt) 
        {
        
        }

        /// <summary>
        /// Mettre à jour : Valeur par défaut des champs
        /// </summary>
        public override void SetDefaultValue()
        {
        }

    }
}
