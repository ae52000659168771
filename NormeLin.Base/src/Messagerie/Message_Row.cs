using System.Data;

namespace NormeLin.Base.Messagerie
{
    /// <summary>
    /// Typed row over MESSAGE. Each property reads or writes the underlying column by name and
    /// returns a raw object, which can be DBNull.
    /// </summary>
    public class Message_Row : Row
    {


        #region Property

        /// <summary>
        /// Accès aux données de la colonne MSG_ID
        /// </summary>
        public object MSG_ID
        {
            get { return this["MSG_ID"]; }
            set { this["MSG_ID"] = value; }
        }

        /// <summary>
        /// Accès aux données de la colonne MCN_ID
        /// </summary>
        public object MCN_ID
        {
            get { return this["MCN_ID"]; }
            set { this["MCN_ID"] = value; }
        }

        /// <summary>
        /// Accès aux données de la colonne MEP_ID
        /// </summary>
        public object MEP_ID
        {
            get { return this["MEP_ID"]; }
            set { this["MEP_ID"] = value; }
        }

        /// <summary>
        /// Accès aux données de la colonne MTP_ID
        /// </summary>
        public object MTP_ID
        {
            get { return this["MTP_ID"]; }
            set { this["MTP_ID"] = value; }
        }

        /// <summary>
        /// Accès aux données de la colonne MSG_DATE_EMIS
        /// </summary>
        public object MSG_DATE_EMIS
        {
            get { return this["MSG_DATE_EMIS"]; }
            set { this["MSG_DATE_EMIS"] = value; }
        }

        /// <summary>
        /// Accès aux données de la colonne MSG_STAMP
        /// </summary>
        public object MSG_STAMP
        {
            get { return this["MSG_STAMP"]; }
            set { this["MSG_STAMP"] = value; }
        }

        /// <summary>
        /// Accès aux données de la colonne MSG_MESSAGE
        /// </summary>
        public object MSG_MESSAGE
        {
            get { return this["MSG_MESSAGE"]; }
            set { this["MSG_MESSAGE"] = value; }
        }

        #endregion

        /// <summary>
        /// Constructeur: créer une ligne à partir d'un DataRow contenant les informations de la ligne.
        /// </summary>
        /// <param name="dtRow">Informations sur la ligne.</param>
        public Message_Row(DataRow dtRow) : base(dtRow) { }

        /// <summary>
        /// Constructeur: créer une nouvelle ligne insérée dans la table en paramètre.
        /// </summary>
        /// <param name="dt">Tableau où sera insérée la ligne.</param>
        public Message_Row(DataTable dt) : base(dt) { }
    }
}
