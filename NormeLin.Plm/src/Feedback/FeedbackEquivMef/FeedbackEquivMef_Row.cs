using System.Data;

namespace NormeLin.Plm.Feedback.FeedbackEquivMef
{
    /// <summary>
    /// FeedbackEquivMef_Row, objet ligne du fichier FeedbackEquivMef
    /// </summary>
    public class FeedbackEquivMef_Row : Row
    {
        /// <summary>
        /// Accessors return the raw stored value; a database null is returned as DBNull.
        /// </summary>
        public object FEM_ID
        {
            get { return this["FEM_ID"]; }
            set { this["FEM_ID"] = value; }
        }

        /// <summary>
        /// FEM_NAM is the name used to match company rows against the shared rows.
        /// </summary>
        public object FEM_NAM
        {
            get { return this["FEM_NAM"]; }
            set { this["FEM_NAM"] = value; }
        }

        public object FEM_STA
        {
            get { return this["FEM_STA"]; }
            set { this["FEM_STA"] = value; }
        }

        public object FEM_LIB
        {
            get { return this["FEM_LIB"]; }
            set { this["FEM_LIB"] = value; }
        }

        public object FEM_CHOSEN
        {
            get { return this["FEM_CHOSEN"]; }
            set { this["FEM_CHOSEN"] = value; }
        }

        /// <summary>
        /// CPY_ID is the column GetByCpyId filters on for the company-specific rows.
        /// </summary>
        public object CPY_ID
        {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }

        public object MEF_ID
        {
            get { return this["MEF_ID"]; }
            set { this["MEF_ID"] = value; }
        }

        public object FEM_DATV
        {
            get { return this["FEM_DATV"]; }
            set { this["FEM_DATV"] = value; }
        }

        /// <summary>
        /// Constructeur de ligne FeedbackEquivMef á partir d'un DataRow.
        /// </summary>
        /// <param name="dtRow">Ligne du DataRow.</param>
        public FeedbackEquivMef_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {

        }

        /// <summary>
        /// Constructeur de ligne FeedbackEquivMef á partir d'une table FeedbackEquivMef.
        /// </summary>
        /// <param name="dt">Table gérée par l'objet.</param>
        public FeedbackEquivMef_Row(DataTable dt)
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
