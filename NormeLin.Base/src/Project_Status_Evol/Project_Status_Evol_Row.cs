using System.Data;

namespace NormeLin.Base.Project_Status_Evol
{
    /// <summary>
    /// Classe représentant une ligne de la table PROJECT_STATUS_EVOL
    /// </summary>
    public class Project_Status_Evol_Row : NormeLin.Row
    {
        /// <summary>
        /// Information de la jointure avec la société
        /// </summary>
        public object COM_ID { get => this["COM_ID"]; set => this["COM_ID"] = value; }

        /// <summary>
        /// Colonne CAT
        /// </summary>
        public object COM_CAT { get => this["COM_CAT"]; set => this["COM_CAT"] = value; }

        /// <summary>
        /// Colonne REV
        /// </summary>
        public object COM_REV { get => this["COM_REV"]; set => this["COM_REV"] = value; }

        /// <summary>
        /// Information de la jointure
        /// </summary>
        public object COM_CAT_LIB => this["COM_CAT_LIB"];

        /// <summary>
        /// Colonne USR_NAM
        /// </summary>
        public object USR_NAM => this["USR_NAM"];

        /// <summary>
        /// Créer une instance de la classe avec une datarow
        /// </summary>
        public Project_Status_Evol_Row(DataRow dtRow) : base(dtRow) { }

        /// <summary>
        /// Crée une instance de la classe avec une datatable
        /// </summary>
        public Project_Status_Evol_Row(DataTable dt) : base(dt) { }
    }
}
