#region NameSpace

using NormeLin.Plm.Fabjob;
using System.Data.Common;
#endregion

namespace NormeLin.Plm.Analysis.FabjobFilter
{
	/// <summary>
	/// Classe de gestion de la table des filtres de fabjobs
	/// </summary>
	public class FabjobFilter_Table : Table<FabjobFilter_Row>
	{

        #region Constructeurs
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public FabjobFilter_Table() : base()
        {}

        /// <summary>
        /// Constructeur de la table à partir d'une table
        /// </summary>
        /// <param name="dt"></param>
        public FabjobFilter_Table(SP_DataTable dt) : base(dt) {}
        #endregion

        #region Méthodes des tables
        /// <summary>
        /// Construction de la table avec la description des colonnes
        /// </summary>
        protected override void SetDescription()
        {
            // Uses the MEF table name because these rows are fabjob records.
            this.nomTable = "MEF";
            #region Construction de la table
            CreateColumn();
            #endregion
        }

        /// <summary>
        /// Description de la méthode de sauvegarde
        /// </summary>
        protected override void GoFactorySave() { }
        #endregion
    }
}
