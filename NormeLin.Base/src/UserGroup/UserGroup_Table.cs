using System.Data.Common;
using ValvoNia.Single;
using ValvoNia.Base;

namespace NormeLin.Base.UserGroup
{
    /// <summary>
    /// Repr‚sente une table des groupes d'utilisateurs pouvant avoir les mˆme droits dans une sociÈtÈ
    /// </summary>
    public class UserGroup_Table : Table<UserGroup_Row>
    {
        /// <summary>
        /// Projet associé
        /// </summary>
        public const string MFC_ID = "MFC_ID";
        /// <summary>
        /// Clef vers la société et le groupe d'utilisateur
        /// </summary>
        public const string FK_USERGROUP_IT_COMPANY = "FK_USERGROUP_IT_COMPANY";
        /// <summary>
        /// Crée une nouvelle instance de liste de groupe d'utilisateur à partir d'un Data table
        /// </summary>
        /// <param name="dt">Le tableau des lignes du groupe d'utilisateur</param>
        public UserGroup_Table(SP_DataTable dt)
            : base(dt)
        {

        }

        /// <summary>
        /// Prépare la description de la table
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "USERGROUP";
            // UGR_ADM appears in both the standard column list and the extra one below. MFC_ID and
            // UGR_MAX_AMOUNT are added only through CreateColumn.
            CreateStandardColumn("UGR_ID", "CPY_ID", "UGR_NAM", "UGR_ADM");
            CreateColumn("UGR_ADM", "UGR_ADM", "MFC_ID", "MFC_ID", "UGR_MAX_AMOUNT");
            // UGR_ID is both the id field and the key, so rows are matched on it when saved.
            sChampId = "UGR_ID";
            CreateKey("UGR_ID");
        }

        /// <summary>
        /// Sauve la structure à partir d'un factory
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saving goes through the factory's shared adapter. That means it uses whichever
            // adapter the most recent factory read left in place.
            UserGroup_Factory.Save(this);
        }
    }
}
