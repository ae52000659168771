using System.Data;

namespace NormeLin.Base.Messagerie
{
    /// <summary>
    /// Typed row over MESSAGE_CONVERSATION, exposing only the identifier as a raw object that can
    /// be DBNull.
    /// </summary>
    public class MessageConversation_Row : Row
    {


        #region Property

        /// <summary>
        /// Accès aux données de la colonne MCN_ID
        /// </summary>
        public object MCN_ID
        {
            get { return this["MCN_ID"]; }
            set { this["MCN_ID"] = value; }
        }

        #endregion

        /// <summary>
        /// Constructeur: créer une ligne à partir d'un DataRow contenant les informations de la ligne.
        /// </summary>
        /// <param name="dtRow">Informations sur la ligne.</param>
        public MessageConversation_Row(DataRow dtRow) : base(dtRow) { }

        /// <summary>
        /// Constructeur: créer une nouvelle ligne insérée dans la table en paramètre.
        /// </summary>
        /// <param name="dt">Tableau où sera insérée la ligne.</param>
        public MessageConversation_Row(DataTable dt) : base(dt) { }
    }
}
