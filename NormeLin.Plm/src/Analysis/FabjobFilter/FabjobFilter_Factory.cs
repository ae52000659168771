using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Analysis.FabjobFilter
{
    /// <summary>
    /// Loads the fabjobs (MEF rows) for the fabjob filter level, by company and by status, archive
    /// or subcontracting state.
    /// </summary>
    public static class FabjobFilter_Factory
    {
        #region Properties
        /// <summary>
        /// Holds the adapter from the latest query only; each call replaces it.
        /// </summary>
        private static DbDataAdapter _da;
        #endregion

        #region Public Static Methods
        public static FabjobFilter_Table GetFabjobFilterTable(int cpyId, DrawingStatus[] fabjobStatus
            , MefArchiveStatusFilter archiveStatusFilter = MefArchiveStatusFilter.Undefined, List<MefStatusFilter> statusFilter = null, bool isForSubcontracting = false)
        {
            DbCommand cmd;
            FabjobFilter_Table retour;

            SP_DataTable dtblTemp = null;
            try
            {
                string sqlstatement = "";
                sqlstatement += "SELECT MEF_FLF_COD, MEF.* FROM MEF";
                sqlstatement += Environment.NewLine;
                sqlstatement += " INNER JOIN PLN ON PLN.PLN_ID = MEF.PLN_ID";
                sqlstatement += Environment.NewLine;

                // Outside subcontracting, the inner joins keep only fabjobs whose plan links to a
                // factory and its company.
                if (!isForSubcontracting)
                {
                    sqlstatement += " INNER JOIN FAC ON FAC.FAC_ID = PLN.FAC_ID";
                    sqlstatement += Environment.NewLine;
                    sqlstatement += " INNER JOIN CPY ON CPY.CPY_ID = FAC.CPY_ID";
                    sqlstatement += Environment.NewLine;
                }

                sqlstatement += " WHERE MEF.CPY_ID = @CPY_ID";
                sqlstatement += Environment.NewLine;
                sqlstatement += " AND MEF_WIF_COD = 'F'"; //On ne sélectionne que les MEF d'un certains type pour ne pas afficher les éventuels non des gammes qui n'aurai pas été supprimées par erreur.
                sqlstatement += Environment.NewLine;

                // Subcontracting excludes finished fabjobs; the other case keeps only the
                // SupplyMation type code.
                if (isForSubcontracting)
                {
                    //On ne prend pas les MEF qui sont terminées dans le cas d'une sous-traitance
                    sqlstatement += " AND MEF.MEF_STA_COD <> @STATUS_INDICATOR";
                }
                else //This section is not mandatory but it prevents from requesting MEFs that are not sub-contracted out. Before this Jalvavel release (1.23.0.33213) reset sub-contracting was not possible.
                {
                    sqlstatement += " AND MEF.MEF_TRT_COD = @CONF_SUPPLIER_INDICATOR";
                }

                //Par exemple le filtre de recherche automatique n'utilise pas ces critères
                if (archiveStatusFilter != MefArchiveStatusFilter.Undefined)
                {
                    // The state code goes straight into the SQL text, so it comes from the enum
                    // mapping alone and never from user text.
                    sqlstatement += Environment.NewLine + "AND MEF_FLF_COD = '" + EnumHelper.NewMefStateConditionFromArchiveStatus(archiveStatusFilter) + "'" + Environment.NewLine;
                }
                else if (statusFilter != null && statusFilter.Count >= 1 && statusFilter[0] != MefStatusFilter.Undefined)
                {
                    //seul le critère du premier élément est pris en compte dans le cas de multiStatusFilter pour ne pas risquer de tomber dans le problème de MEF archivée qui ne
                    //servirait à rien de vouloir chercher. La fonction appelante devrait normalement gérée le retrait des archivé de toutes façon. Car ici on ne fait pas une jointure
                    //sur le statusfilter. Il y déjà un statusFilter sur lequel ont peut filtrer.
                    List<int> bradavanStatus = new List<int>();
                    statusFilter.ForEach(s => bradavanStatus.Add((int)s));
                    // Enum values turn into integers, e.g. statuses 2 and 5 give "IN (2,5)".
                    sqlstatement += Environment.NewLine + "AND MEF_STA_COD IN (" + string.Join(",", bradavanStatus) + ")" + Environment.NewLine;
                }
                else
                {
                    // A null fabjobStatus adds no status condition, so every status passes.
                    if (!fabjobStatus.IsNull())
                    {
                        sqlstatement += Environment.NewLine;
                        sqlstatement += "AND MEF_STA_COD IN (" + fabjobStatus.ToStringClause() + ")";
                    }
                }

                sqlstatement += Environment.NewLine;
                // Orders by MEF_LVL so rows come back ordered by level.
                sqlstatement += " ORDER BY MEF_LVL";
                cmd = ConnexionManager.PlmMain.GetCommand(sqlstatement);
                cmd.Parameters.Add(new SqlParameter("@CPY_ID", cpyId));
                if (isForSubcontracting)
                {
                    cmd.Parameters.Add(new SqlParameter("@STATUS_INDICATOR", (int)DrawingStatus.Termine));
                }
                else
                {
                    cmd.Parameters.Add(new SqlParameter("@CONF_SUPPLIER_INDICATOR", (int)MefType.SupplyMation));
                }

                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtblTemp);
                // Keys the table on MEF_ID; a duplicate id, for example from a join that matches
                // twice, would throw.
                dtblTemp.PrimaryKey = new DataColumn[] { dtblTemp.Columns["MEF_ID"] };
                retour = new FabjobFilter_Table(dtblTemp);
            }
            catch
            {
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Reloads the given fabjobs, always leaving out finished ones and non-'F' types, with the
        /// factory joins.
        /// </summary>
        public static FabjobFilter_Table GetFabjobFilterTable(int cpyId, int[] mefIds)
        {
            DbCommand cmd;
            FabjobFilter_Table retour;

            SP_DataTable dtblTemp = null;
            try
            {
                string sqlstatement = "";
                sqlstatement += "SELECT MEF_FLF_COD, MEF.* FROM MEF";
                sqlstatement += Environment.NewLine;
                sqlstatement += " INNER JOIN PLN ON PLN.PLN_ID = MEF.PLN_ID";
                sqlstatement += Environment.NewLine;
                sqlstatement += " INNER JOIN FAC ON FAC.FAC_ID = PLN.FAC_ID";
                sqlstatement += Environment.NewLine;
                sqlstatement += " INNER JOIN CPY ON CPY.CPY_ID = FAC.CPY_ID";
                sqlstatement += Environment.NewLine;
                sqlstatement += " WHERE MEF.CPY_ID = @CPY_ID";
                sqlstatement += Environment.NewLine;
                sqlstatement += " AND MEF_STA_COD <> @STATUS_INDICATOR";  //On ne prend pas les MEF qui sont terminées
                sqlstatement += Environment.NewLine;
                sqlstatement += " AND MEF_WIF_COD = 'F'"; //On ne prend que les MEF, pas les checklist, dossiers, etc....
                sqlstatement += Environment.NewLine;
                // The clause is left open so the list parameter can close it.
                sqlstatement += " AND MEF_ID IN (";

                cmd = ConnexionManager.PlmMain.GetCommand(sqlstatement + "@MEF_ID)");
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@MEF_ID", mefIds);
                cmd.Parameters.Add(new SqlParameter("@CPY_ID", cpyId));
                cmd.Parameters.Add(new SqlParameter("@STATUS_INDICATOR", (int)DrawingStatus.Termine));
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtblTemp);
                dtblTemp.PrimaryKey = new DataColumn[] { dtblTemp.Columns["MEF_ID"] };
                retour = new FabjobFilter_Table(dtblTemp);
            }
            catch
            {
                retour = null;
            }
            return retour;
        }
        #endregion
    }
}
