/*
 * Static data-access helpers for the NST_NESTSTOCK table. Each reader builds SQL text clause by
 * clause, binds values through the connection helpers and wraps the filled SP_DataTable in a
 * Neststk_Table; a few return the raw DataTable instead. Most readers use
 * ConnexionManager.PlmMain, and the others take an optional ConnectionFlavorBase that falls back
 * to ConnexionManager.Default. Every query except GetExistingForJalneviaImport stores its data
 * adapter in the shared static Dap, and Save writes back through whatever adapter is stored there
 * at that moment. So a loaded table must be saved before any other query method of this class
 * runs. Several methods check for ConnectionMsSqlBase and throw ArgumentOutOfRangeException
 * otherwise, and some of them catch failures, log them and return null.
 */
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cn;
using ValvoNia.Services.Cad;
using NormeLin.Plm.StockView;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Neststk
{
    
    public static partial class Neststk_Factory
    {
        /// <summary>
        /// Adapter shared by the whole class. Each query method overwrites it with the adapter of
        /// the command it just ran, and both Save overloads write through it. Saving a table
        /// therefore only reaches the right statement when no other query of this class ran between
        /// loading the table and saving it. Because it is static, calls from different threads also
        /// share it.
        /// </summary>
        static DbDataAdapter Dap;
        /// <summary>
        /// renvoi la table complète (req.SELECT)
        /// </summary>
        public static Neststk_Table GetAll()
        {
            // Builds a plain column list of the stock table. There is no WHERE clause, so archived
            // rows are returned along with active ones.
            string strCmd = "";
            strCmd += "SELECT " + Environment.NewLine;
            strCmd += "NST_KEY " + Environment.NewLine;
            strCmd += ",NST_DOCEXTNAME " + Environment.NewLine;
            strCmd += ",NST_DOCFILENAME " + Environment.NewLine;
            strCmd += ",NST_DOCFULLNAME " + Environment.NewLine;
            strCmd += ",NST_DOCLEN " + Environment.NewLine;
            strCmd += ",NST_DOCWIDTH " + Environment.NewLine;
            strCmd += ",NST_DOCHAUT " + Environment.NewLine;
            strCmd += ",NST_NBRPIECES " + Environment.NewLine;
            strCmd += ",NST_POIDPIECE " + Environment.NewLine;
            strCmd += ",NST_POIDTOT " + Environment.NewLine;
            strCmd += ",NST_AIRPIECE " + Environment.NewLine;
            strCmd += ",NST_AIRTOT " + Environment.NewLine;
            strCmd += ",NST_MATIERE " + Environment.NewLine;
            strCmd += ",NST_NUMERO " + Environment.NewLine;
            strCmd += ",NST_NUMERODE " + Environment.NewLine;
            strCmd += ",NST_FICHETYP " + Environment.NewLine;
            strCmd += ",NST_EPAISSEUR " + Environment.NewLine;
            strCmd += ",PRF_KEY " + Environment.NewLine;
            strCmd += ",NST_LONGUEUR " + Environment.NewLine;
            strCmd += ",NST_LARGEUR  " + Environment.NewLine;
            strCmd += ",NST_OFF_LONGUEUR " + Environment.NewLine;
            strCmd += ",NST_OFF_LARGEUR " + Environment.NewLine;
            strCmd += ",NST_ETAT " + Environment.NewLine;
            strCmd += ",NST_OUTERDIA" + Environment.NewLine;
            strCmd += ",NST_INNERDIA" + Environment.NewLine;
            strCmd += "FROM NST_NESTSTOCK" + Environment.NewLine; ;

            // GetSPTableEtDataAdapter fills dt through the ref argument and returns the adapter it
            // used. Keeping that adapter in Dap is what lets Save persist edits made to the
            // returned table.
            DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);
            SP_DataTable dt = null;
            Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Neststk_Table(dt);
        }

        /// <summary>
        /// Returns the nst_neststock schema with no rows, for callers that build new stock rows
        /// before saving. The ref Dap argument lets the helper prepare the adapter that a later
        /// Save will use.
        /// </summary>
        public static Neststk_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            // A null connection means the default connection, the same fallback the other
            // optional-connection methods use.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new Neststk_Table(cnxObject.GetEmptyDataTable("nst_neststock", ref Dap));
        }

        /// <summary>
        /// Lists non-archived stock rows whose offcut length and width are both non-zero. With a
        /// real nestingId it also returns view dimensions computed against the offcut reference
        /// size of that nesting's stock. Passing -1 as nestingId skips that lookup and the two view
        /// columns entirely.
        /// </summary>
        public static Neststk_Table GetAllPlateOffcuts(int cpyId, bool filterType, int nestingId)
        {
            string strCmd = "";

            // -1 acts as the "no nesting" marker. Any other value declares @StockLength and
            // @StockWidth and fills them from the stock row referenced by the nesting's
            // NES_NESTINGSTOCK entry, which is bound as @p3.
            if (nestingId != -1)
            {
                strCmd += "DECLARE @StockLength INT, @StockWidth INT" + Environment.NewLine;
                // The EquivProfile setting picks where the reference offcut size is read from: the
                // stock profile row (STO_OFFCUTLENGTH/WIDTH) or the MEF_METDFCHE row
                // (MEF_OFFCUTLENGTH/WIDTH). The two lookups are selected by the same nesting key.
                if (ValvoNia.Base.Param.EquivProfile)
                {
                    strCmd += "SELECT @StockLength = STO_OFFCUTLENGTH, @StockWidth = STO_OFFCUTWIDTH  " + Environment.NewLine;
                    strCmd += "FROM STO_STOCKPROFILE WHERE STO_KEY = (SELECT STO_KEY FROM NES_NESTINGSTOCK WHERE NES_KEY = @p3)" + Environment.NewLine;
                }
                else
                {
                    strCmd += "SELECT @StockLength = MEF_OFFCUTLENGTH, @StockWidth = MEF_OFFCUTWIDTH " + Environment.NewLine;
                    strCmd += "FROM MEF_METDFCHE WHERE MEF_KEY = (SELECT MEF_KEY FROM NES_NESTINGSTOCK WHERE NES_KEY = @p3)" + Environment.NewLine;
                }
            }
            // The selected column list matches GetAll's, plus NST_FABJOB_INDICATION.
            strCmd += "SELECT " + Environment.NewLine;
            strCmd += "NST_KEY " + Environment.NewLine;
            strCmd += ",NST_DOCEXTNAME " + Environment.NewLine;
            strCmd += ",NST_DOCFILENAME " + Environment.NewLine;
            strCmd += ",NST_DOCFULLNAME " + Environment.NewLine;
            strCmd += ",NST_DOCLEN " + Environment.NewLine;
            strCmd += ",NST_DOCWIDTH " + Environment.NewLine;
            strCmd += ",NST_DOCHAUT " + Environment.NewLine;
            strCmd += ",NST_NBRPIECES " + Environment.NewLine;
            strCmd += ",NST_POIDPIECE " + Environment.NewLine;
            strCmd += ",NST_POIDTOT " + Environment.NewLine;
            strCmd += ",NST_AIRPIECE " + Environment.NewLine;
            strCmd += ",NST_AIRTOT " + Environment.NewLine;
            strCmd += ",NST_MATIERE " + Environment.NewLine;
            strCmd += ",NST_NUMERO " + Environment.NewLine;
            strCmd += ",NST_NUMERODE " + Environment.NewLine;
            strCmd += ",NST_FICHETYP " + Environment.NewLine;
            strCmd += ",NST_EPAISSEUR " + Environment.NewLine;
            strCmd += ",PRF_KEY " + Environment.NewLine;
            strCmd += ",NST_LONGUEUR " + Environment.NewLine;
            strCmd += ",NST_LARGEUR " + Environment.NewLine;
            strCmd += ",NST_OFF_LONGUEUR " + Environment.NewLine;
            strCmd += ",NST_OFF_LARGEUR " + Environment.NewLine;
            strCmd += ",NST_ETAT " + Environment.NewLine;
            strCmd += ",NST_OUTERDIA " + Environment.NewLine;
            strCmd += ",NST_INNERDIA " + Environment.NewLine;
            strCmd += ",NST_FABJOB_INDICATION " + Environment.NewLine;

            // When the stored offcut length exceeds the reference length by more than 150, the
            // view length becomes reference minus stored; otherwise the stored length is kept. For
            // example, a stored value of 1000 against a reference of 1200 gives -200, which is not
            // above 150, so the view shows 1000. A stored 1400 against 1200 gives 200, so the view
            // shows 1200 - 1400. Width follows the same rule with @StockWidth.
            if (nestingId != -1)
            {
                strCmd += ",NST_OFFCUT_VIEW_LENGTH = (CASE WHEN NST_OFF_LONGUEUR - @StockLength > 150 THEN  @StockLength -NST_OFF_LONGUEUR ELSE NST_OFF_LONGUEUR END)" + Environment.NewLine;
                strCmd += ",NST_OFFCUT_VIEW_WIDTH = (CASE WHEN NST_OFF_LARGEUR - @StockWidth > 150  THEN @StockWidth - NST_OFF_LARGEUR ELSE NST_OFF_LARGEUR END)" + Environment.NewLine;
            }

            strCmd += "FROM NST_NESTSTOCK" + Environment.NewLine;
            // Archived rows (NST_ARCHIVE other than 0) are never returned by this method.
            strCmd += "WHERE NST_ARCHIVE = 0" + Environment.NewLine;

            // With filterType true, only rows whose NST_STOCKTYPE is in the @p4 list are kept.
            // That list is bound below from GetOffcutTypes.
            if (filterType)
            {
                strCmd += "AND NST_STOCKTYPE IN (@p4)" + Environment.NewLine;
            }
            // Rows whose offcut length or width is 0 are excluded, so every returned row has both
            // offcut dimensions set.
            strCmd += "AND NST_OFF_LARGEUR != 0" + Environment.NewLine;
            strCmd += "AND NST_OFF_LONGUEUR != 0" + Environment.NewLine;
            DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);

            NormeLin.ConnexionManager.PlmMain.AddParameter(cmd, "p1", DbType.Int32, cpyId);
            NormeLin.ConnexionManager.PlmMain.AddParameter(cmd, "p2", DbType.Int32, 2);

            // @p3 is only bound when the DECLARE block that reads it was added, so the parameter
            // set matches the generated text.
            if (nestingId != -1)
            {
                NormeLin.ConnexionManager.PlmMain.AddParameter(cmd, "p3", DbType.Int32, nestingId);
            }

            // The connection is cast to ConnectionMsSql to reach AddIntListParameter; if PlmMain
            // is another flavour, the cast throws InvalidCastException. Each offcut type value is
            // converted to its int value before binding.
            if (filterType)
            {
                ((ConnectionMsSql)NormeLin.ConnexionManager.PlmMain).AddIntListParameter(cmd, "p4", GetOffcutTypes().Select(dorrevikType => (int)dorrevikType));
            }

            SP_DataTable dt = null;
            Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Neststk_Table(dt);
        }

        /// <summary>
        /// renvoi la ligne dont la clé primaire = iIdNstk (req.SELECT)
        /// </summary>
        public static Neststk_Table GetById(int iIdNstk)
        {
            // Reads a single row through the stored procedure neststock_select_by_nststk_key and
            // keeps the adapter in Dap, so the row can be edited and saved.
            return new Neststk_Table(ConnexionManager.PlmMain.GetSPById("neststock_select_by_nststk_key", "nst_neststock", iIdNstk, ref Dap, ""));
        }

        /// <summary>
        /// Reads one stock row by primary key with its document, profile, dimension, state and
        /// diameter columns, aliased through NST. Unknown keys give an empty table rather than an
        /// error.
        /// </summary>
        public static Neststk_Table GetByIdWithProfile(int iIdNstk)
        {
            //Cette méthode est une réplique de la méthode GetByNesId()
            string strCmd = "";

            strCmd += "-- On doit savoir si l'on doit prendre en compte les documents en cours de dessinage" + Environment.NewLine;

            strCmd += "SELECT" + Environment.NewLine;

            strCmd += "NST.NST_KEY" + Environment.NewLine;

            //documents

            strCmd += ",NST.NST_DOCEXTNAME" + Environment.NewLine;
            strCmd += ",NST.NST_DOCFILENAME" + Environment.NewLine;
            strCmd += ",NST.NST_DOCFULLNAME" + Environment.NewLine;
            strCmd += ",NST.NST_DOCLEN" + Environment.NewLine;
            strCmd += ",NST.NST_DOCWIDTH" + Environment.NewLine;
            strCmd += ",NST.NST_DOCHAUT" + Environment.NewLine;
            strCmd += ",NST.NST_NBRPIECES" + Environment.NewLine;
            strCmd += ",NST.NST_POIDPIECE" + Environment.NewLine;
            strCmd += ",NST.NST_POIDTOT" + Environment.NewLine;
            strCmd += ",NST.NST_AIRPIECE" + Environment.NewLine;
            strCmd += ",NST.NST_AIRTOT" + Environment.NewLine;

            //Profile

            strCmd += ",NST.NST_MATIERE" + Environment.NewLine;
            strCmd += ",NST.NST_NUMERO" + Environment.NewLine;
            strCmd += ",NST.NST_NUMERODE" + Environment.NewLine;
            strCmd += ",NST.NST_FICHETYP" + Environment.NewLine;
            strCmd += ",NST.NST_EPAISSEUR" + Environment.NewLine;
            strCmd += ",NST.PRF_KEY" + Environment.NewLine;

            //Dimensions

            strCmd += ",NST.NST_LONGUEUR" + Environment.NewLine;
            strCmd += ",NST.NST_LARGEUR" + Environment.NewLine;
            strCmd += ",NST.NST_OFF_LONGUEUR" + Environment.NewLine;
            strCmd += ",NST.NST_OFF_LARGEUR" + Environment.NewLine;

            //Etat

            strCmd += ",NST.NST_ETAT" + Environment.NewLine;

            //Dimensions aditionnelles extérieur et interieur
            strCmd += ",NST.NST_OUTERDIA" + Environment.NewLine;
            strCmd += ",NST.NST_INNERDIA" + Environment.NewLine;

            //Etat

            strCmd += ",NST.NST_ETAT" + Environment.NewLine;

            strCmd += "FROM NST_NESTSTOCK NST" + Environment.NewLine;

            // "WHERE 1=1" lets every real condition be appended as an "AND ..." line without
            // tracking which condition comes first.
            strCmd += "WHERE 1=1" + Environment.NewLine;
            strCmd += "AND NST.NST_KEY = @p1" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddParameter(cmd, "p1", DbType.Int32, iIdNstk);
            // The adapter is stored in Dap, so a Save right after this call writes through this
            // command.
            Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Neststk_Table(dt);
        }

        /// <summary>
        /// renvoi la ligne dont la clé primaire = iIdNstk ainsi que le "ClosestSubStock" (qty)
        /// </summary>
        public static Neststk_Table GetByNesId(int nesId, bool gestStorage)
        {
            string strCmd = "";

            // Profile comparison needs all three: the SuppliesManagement module, stock management
            // on the current company, and no stock link id (StockLinkId <= 0).
            bool compareProfile = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement && Param.StockLinkId <= 0;
            // Length and width come from the storage structure only when profile comparison
            // applies, drawing status is on and nesting status is not driven by drawing status.
            bool useLengthAndWidth = compareProfile && Param.DrawingStatus && !Param.UpdateNestingStatusByDrawingStatus;

            strCmd += "/*Récupère les données nécessaires pour affichage ou mise à jour d'un NST*/" + Environment.NewLine;

            strCmd += "/*Variables pour le chemin absolu des fichiers*/" + Environment.NewLine;
            // These T-SQL variables carry the system paths. They are filled by the first SELECT
            // and then repeated on every row of the main SELECT as LOCAL_PATH, NETWORK_PATH,
            // USE_NETWORK and NETWORK_NAME.
            strCmd += "DECLARE @wLocalPath AS VARCHAR(255)" + Environment.NewLine;
            strCmd += "DECLARE @wNetworkPath AS VARCHAR(255)" + Environment.NewLine;
            strCmd += "DECLARE @wUseNetwork AS INT" + Environment.NewLine;
            strCmd += "DECLARE @wNetServ AS VARCHAR(255)" + Environment.NewLine;
            strCmd += "" + Environment.NewLine;

            strCmd += "-- Les préférences système" + Environment.NewLine;
            strCmd += "SELECT" + Environment.NewLine;
            strCmd += "@wLocalPath=DPA_PATH" + Environment.NewLine;
            strCmd += ",@wNetworkPath = NetSrv.DPA_NETWORKPATH" + Environment.NewLine;
            strCmd += ",@wUseNetwork = NetSrv.DPA_USENETWORK" + Environment.NewLine;
            strCmd += ",@wNetServ = NetSrv.DPA_NETWORKNAME" + Environment.NewLine;

            strCmd += "FROM DPA_DATAPROPERTY DPA" + Environment.NewLine;
            // The data-property keys are concatenated from the DataProperty values. The LEFT JOIN
            // keeps the local path even when no network-server row exists, in which case the three
            // network variables stay NULL. If the local-path row itself is missing, all four
            // variables stay NULL.
            strCmd += "LEFT JOIN DPA_DATAPROPERTY NetSrv ON NetSrv.DPA_KEY = " + DataProperty.NetServer + Environment.NewLine;
            strCmd += "WHERE DPA.DPA_KEY = " + DataProperty.LocalPath + Environment.NewLine;

            strCmd += "-- On doit savoir si l'on doit prendre en compte les documents en cours de dessinage" + Environment.NewLine;

            // @wDraw is declared, at 0, only when drawing status is enabled and also drives
            // nesting status.
            if (Param.DrawingStatus && Param.UpdateNestingStatusByDrawingStatus)
            {
                //On doit savoir si on doit valider le dessinage
                strCmd += "DECLARE @wDraw INT = 0" + Environment.NewLine;
            }

            strCmd += "/* Sélection des données propres à l'imbrication demandée */" + Environment.NewLine;
            strCmd += "SELECT" + Environment.NewLine;
            strCmd += "NST.NST_KEY" + Environment.NewLine;

            //NST détail

            //chemin
            strCmd += ",RTRIM(@wLocalPath) AS LOCAL_PATH" + Environment.NewLine;
            strCmd += ",RTRIM(@wNetworkPath) AS NETWORK_PATH" + Environment.NewLine;
            strCmd += ",@wUseNetwork AS USE_NETWORK" + Environment.NewLine;
            strCmd += ",RTRIM(@wNetServ) AS NETWORK_NAME" + Environment.NewLine;

            //documents

            strCmd += ",NST.NST_DOCEXTNAME" + Environment.NewLine;
            strCmd += ",NST.NST_DOCFILENAME" + Environment.NewLine;
            strCmd += ",NST.NST_DOCFULLNAME" + Environment.NewLine;
            strCmd += ",NST.NST_DOCLEN" + Environment.NewLine;
            strCmd += ",NST.NST_DOCWIDTH" + Environment.NewLine;
            strCmd += ",NST.NST_DOCHAUT" + Environment.NewLine;
            strCmd += ",NST.NST_NBRPIECES" + Environment.NewLine;
            strCmd += ",NST.NST_POIDPIECE" + Environment.NewLine;
            strCmd += ",NST.NST_POIDTOT" + Environment.NewLine;
            strCmd += ",NST.NST_AIRPIECE" + Environment.NewLine;
            strCmd += ",NST.NST_AIRTOT" + Environment.NewLine;

            //Profile

            strCmd += ",NST.NST_MATIERE" + Environment.NewLine;

            // In length-and-width mode, the structure's STO_LENGTH and STO_WIDTH are returned
            // under the names NST_NUMERO and NST_NUMERODE. The table then has the same column
            // names in both modes, and only the source of the values changes.
            if (useLengthAndWidth)
            {
                strCmd += ",STRUC.STO_LENGTH AS NST_NUMERO" + Environment.NewLine;
                strCmd += ",STRUC.STO_WIDTH AS NST_NUMERODE" + Environment.NewLine;
            }
            else
            {
                strCmd += ",NST.NST_NUMERO" + Environment.NewLine;
                strCmd += ",NST.NST_NUMERODE" + Environment.NewLine;
            }

            strCmd += ",NST.NST_FICHETYP" + Environment.NewLine;
            strCmd += ",NST.NST_EPAISSEUR" + Environment.NewLine;
            strCmd += ",NST.PRF_KEY" + Environment.NewLine;

            //Dimensions

            strCmd += ",NST.NST_LONGUEUR" + Environment.NewLine;
            strCmd += ",NST.NST_LARGEUR" + Environment.NewLine;
            strCmd += ",NST.NST_OFF_LONGUEUR" + Environment.NewLine;
            strCmd += ",NST.NST_OFF_LARGEUR" + Environment.NewLine;

            //Etat

            strCmd += ",NST.NST_ETAT" + Environment.NewLine;

            //GestStorage
            if (gestStorage)
            {
                strCmd += ",NST.GST_AREA_KEY" + Environment.NewLine;
                strCmd += ",NST.NST_STRUCTURE_KEY" + Environment.NewLine;
            }

            //la quantité et le nombre de machine
            strCmd += ",SUB_Qty.*" + Environment.NewLine;

            //Dimensions aditionnelles extérieur et interieur
            strCmd += ",NST.NST_OUTERDIA" + Environment.NewLine;
            strCmd += ",NST.NST_INNERDIA" + Environment.NewLine;

            strCmd += "FROM NST_NESTSTOCK NST" + Environment.NewLine;

            // The stock-profile join (STO) and the structure view (STRUC) are only added in
            // length-and-width mode. The structure join is LEFT, so rows without a structure key
            // are kept with NULL structure values.
            if (useLengthAndWidth)
            {
                strCmd += "INNER JOIN STO_STOCKPROFILE STO ON STO.STO_KEY = NST.STO_KEY" + Environment.NewLine;
                strCmd += "LEFT JOIN STRUC_SELECT STRUC ON NST.NST_STRUCTURE_KEY = STRUC.STRUC_KEY" + Environment.NewLine;
            }

            // The INNER JOIN restricts the result to stock rows that have a NES_NESTINGSTOCK
            // entry; the WHERE clause below narrows it to the requested nesting.
            strCmd += "INNER JOIN NES_NESTINGSTOCK NES ON NES.NST_KEY = NST.NST_KEY" + Environment.NewLine;

            //Quantités
            strCmd += "CROSS APPLY" + Environment.NewLine;
            strCmd += "(SELECT" + Environment.NewLine;
            strCmd += "U.NES_USED" + Environment.NewLine;
            strCmd += ",U.NES_NPU" + Environment.NewLine;
            strCmd += ",U.MAC_KEY" + Environment.NewLine;
            strCmd += ",U.NBR_OF_MACHINE" + Environment.NewLine;

            strCmd += "FROM" + Environment.NewLine;
            strCmd += "(SELECT" + Environment.NewLine;
            strCmd += "SUB.NES_USED" + Environment.NewLine;
            strCmd += ",SUB.NES_NPU" + Environment.NewLine;
            strCmd += ",SUB.MAC_KEY" + Environment.NewLine;
            // Rows sharing NES_USED, MAC_KEY and NES_NPU collapse into one group, and
            // NBR_OF_MACHINE counts the non-null NES_KEY values in it. The zero row has no NES_KEY
            // column, so its count is 0.
            strCmd += ",NBR_OF_MACHINE = COUNT(SUB.NES_KEY)" + Environment.NewLine;
            // Within each NES_USED value, groups are ranked by ascending NES_NPU. Equal NPU values
            // share a rank, so several groups can hold rank 1.
            strCmd += ",U = RANK() OVER (PARTITION BY NES_USED ORDER BY SUB.NES_NPU) " + Environment.NewLine;

            // The union merges the synthetic zero row with the nesting rows filtered by @p1.
            // UNION, not UNION ALL, drops exact duplicates before the grouping runs.
            strCmd += "FROM (SELECT 0 AS NES_USED, 0 AS NES_NPU, 0 AS MAC_KEY" + Environment.NewLine;
            strCmd += "UNION" + Environment.NewLine;
            strCmd += "SELECT NES_USED, NES_NPU, MAC_KEY" + Environment.NewLine;
            strCmd += "FROM NES_NESTINGSTOCK" + Environment.NewLine;
            strCmd += "WHERE NST_KEY = @p1 ) SUB" + Environment.NewLine;

            strCmd += "GROUP BY SUB.NES_USED,SUB.MAC_KEY,SUB.NES_NPU) U" + Environment.NewLine;

            // Only rank-1 groups are kept, meaning the lowest NPU for each NES_USED value. A stock
            // row can therefore repeat once per distinct NES_USED value or per NPU tie.
            strCmd += "WHERE U=1) AS SUB_Qty" + Environment.NewLine;

            strCmd += "WHERE NST.NST_ARCHIVE=0" + Environment.NewLine;
            // @p2 selects the nesting. The optional filters that follow add NES_RESERVED = 0 when
            // drawing reservation is on, and a blank storage area (0 or NULL) when gestStorage is
            // set.
            strCmd += "AND NES.NES_KEY = @p2" + Environment.NewLine;

            //Réservé ?

            if (Param.DrawingReservation) strCmd += "AND NES.NES_RESERVED = 0" + Environment.NewLine;

            //Gestion de l'emplacement actif ?

            if (gestStorage) strCmd += "AND (NST.GST_AREA_KEY = 0 OR NST.GST_AREA_KEY is null)" + Environment.NewLine;

            //Le NPU est supérieur 0
            if ((useLengthAndWidth))
            {
                // Appends a second statement that computes HIDDEN_STORAGE_FULL_PIECE with a CASE.
                // The value is 3 when a storage area is set, 0 for a piece close enough to full
                // stock size, and 1 for a join or offcut close enough to offcut size. Any other
                // case yields NULL.
                strCmd += "--Remarque : le dessinage comprend 2 étapes : STATUS -> 'DRAW_READY' et 'DRAW_FIN'" + Environment.NewLine;

                //Si on doit prendre en compte le status du dessin
                strCmd += "IF (@wDraw = 1)" + Environment.NewLine;
                strCmd += "BEGIN" + Environment.NewLine;
                // The first branch only selects when the NPU is positive and the stock status is
                // DrawReady or DrawEnd, the two drawing steps named in the remark above.
                strCmd += "	IF (NES.NES_NPU > 0 AND NST.STATUS_KEY IN (" + StatusCode.DrawReady.GetHashCode() + "," + StatusCode.DrawEnd.GetHashCode() + "))" + Environment.NewLine;
                strCmd += "	BEGIN" + Environment.NewLine;
                strCmd += "		SELECT" + Environment.NewLine;

                strCmd += "CASE" + Environment.NewLine;
                strCmd += "    WHEN NST.NST_AREA_KEY <> 0 THEN 3" + Environment.NewLine;
                // Piece rule: each dimension must reach the stock size minus both trims minus 12
                // per machine. For example, STO_LENGTH 6000, STO_TRIMLENGTH 10, NST_TRIM 5 and 2
                // machines give 6000 - 15 - 24 = 5961. A length of 5970 passes and 5950 fails, and
                // the width is checked the same way.
                strCmd += "    WHEN NST.NST_TYPE = " + StockKind.Piece.GetHashCode() + Environment.NewLine;
                strCmd += "        AND NST.NST_LONGUEUR >= STO.STO_LENGTH - (STO.STO_TRIMLENGTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*12) " + Environment.NewLine;
                strCmd += "        AND NST.NST_LARGEUR >= STO.STO_WIDTH - (STO.STO_TRIMWIDTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*12) " + Environment.NewLine;
                strCmd += "    THEN 0" + Environment.NewLine;

                // Join and offcut rule: the same subtraction is applied against the offcut
                // reference size, with 15 per machine instead of 12. For example, offcut length
                // 2000, trims 10 + 5 and 3 machines give 2000 - 15 - 45 = 1940.
                strCmd += "    WHEN(NST.NST_TYPE = " + StockKind.Raboutage.GetHashCode() + " OR NST.NST_TYPE = " + StockKind.Chute.GetHashCode() + ") " + Environment.NewLine;
                strCmd += "		AND NST.NST_LONGUEUR >= (STO.STO_OFFCUTLENGTH) - (STO.STO_TRIMLENGTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*15)" + Environment.NewLine;
                strCmd += "		AND NST.NST_LARGEUR >= (STO.STO_OFFCUTWIDTH) - (STO.STO_TRIMWIDTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*15)" + Environment.NewLine;
                strCmd += "    THEN 1" + Environment.NewLine;
                strCmd += "END AS HIDDEN_STORAGE_FULL_PIECE" + Environment.NewLine;
                strCmd += "	END" + Environment.NewLine;

                // The ELSE branch compares the stored offcut dimensions (NST_OFF_LONGUEUR/LARGEUR)
                // for joins and offcuts. The drawing branch above compares the full
                // NST_LONGUEUR/LARGEUR instead.
                strCmd += "ELSE" + Environment.NewLine;
                strCmd += "BEGIN" + Environment.NewLine;
                strCmd += "		SELECT" + Environment.NewLine;

                strCmd += "CASE" + Environment.NewLine;
                strCmd += "    WHEN NST.NST_AREA_KEY <> 0 THEN 3" + Environment.NewLine;
                strCmd += "    WHEN NST.NST_TYPE = " + StockKind.Piece.GetHashCode() + Environment.NewLine;
                strCmd += "        AND NST.NST_LONGUEUR >= STO.STO_LENGTH - (STO.STO_TRIMLENGTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*12) " + Environment.NewLine;
                strCmd += "        AND NST.NST_LARGEUR >= STO.STO_WIDTH - (STO.STO_TRIMWIDTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*12) " + Environment.NewLine;
                strCmd += "    THEN 0" + Environment.NewLine;

                strCmd += "    WHEN(NST.NST_TYPE = " + StockKind.Raboutage.GetHashCode() + " OR NST.NST_TYPE = " + StockKind.Chute.GetHashCode() + ") " + Environment.NewLine;
                strCmd += "		and NST.NST_OFF_LONGUEUR >= STO.STO_OFFCUTLENGTH - (STO.STO_TRIMLENGTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*15)" + Environment.NewLine;
                strCmd += "		and NST.NST_OFF_LARGEUR >= STO.STO_OFFCUTWIDTH - (STO.STO_TRIMWIDTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*15)" + Environment.NewLine;
                strCmd += "    THEN 1" + Environment.NewLine;
                strCmd += "END AS HIDDEN_STORAGE_FULL_PIECE" + Environment.NewLine;
                strCmd += "	END" + Environment.NewLine;

                //Fin du if sur le status au dessi,age
                strCmd += "END" + Environment.NewLine;
            }
            else
            {
                // Outside length-and-width mode, only the offcut-dimension version of the CASE is
                // emitted, with no drawing-status condition.
                strCmd += "--Remarque : le dessinage comprend 2 étapes : STATUS -> 'DRAW_READY' et 'DRAW_FIN'" + Environment.NewLine;

                strCmd += "	SELECT" + Environment.NewLine;

                strCmd += "CASE" + Environment.NewLine;
                strCmd += "    WHEN NST.NST_AREA_KEY <> 0 THEN 3" + Environment.NewLine;
                strCmd += "    WHEN NST.NST_TYPE = " + StockKind.Piece.GetHashCode() + Environment.NewLine;
                strCmd += "        AND NST.NST_LONGUEUR >= STO.STO_LENGTH - (STO.STO_TRIMLENGTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*12) " + Environment.NewLine;
                strCmd += "        AND NST.NST_LARGEUR >= STO.STO_WIDTH - (STO.STO_TRIMWIDTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*12) " + Environment.NewLine;
                strCmd += "    THEN 0" + Environment.NewLine;

                strCmd += "    WHEN(NST.NST_TYPE = " + StockKind.Raboutage.GetHashCode() + " OR NST.NST_TYPE = " + StockKind.Chute.GetHashCode() + ") " + Environment.NewLine;
                strCmd += "		AND NST.NST_OFF_LONGUEUR >= STO.STO_OFFCUTLENGTH - (STO.STO_TRIMLENGTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*15)" + Environment.NewLine;
                strCmd += "		AND NST.NST_OFF_LARGEUR >= STO.STO_OFFCUTWIDTH - (STO.STO_TRIMWIDTH + NST.NST_TRIM) - (SUB_Qty.NBR_OF_MACHINE*15)" + Environment.NewLine;
                strCmd += "    THEN 1" + Environment.NewLine;
                strCmd += "END AS HIDDEN_STORAGE_FULL_PIECE" + Environment.NewLine;
                strCmd += "	END" + Environment.NewLine;
            }
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddParameter(cmd, "p1", DbType.Int32, nesId);
            // Both @p1, used inside the quantity apply, and @p2, used by the nesting filter,
            // receive nesId.
            ConnexionManager.PlmMain.AddParameter(cmd, "p2", DbType.Int32, nesId);

            // Dap now points at this composite command, so a following Save goes through it.
            Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            //Alteration de la table afin d'autoriser le chamgement du request
            dt.Columns["NST_OFF_LONGUEUR"].ReadOnly = false;
            // The columns are made writable because callers overwrite dimensions and the
            // NST_NUMERO/NST_NUMERODE values in memory. In length-and-width mode these values come
            // from aliased structure columns.
            dt.Columns["NST_OFF_LARGEUR"].ReadOnly = false;
            dt.Columns["NST_NUMERO"].ReadOnly = false;
            dt.Columns["NST_NUMERODE"].ReadOnly = false;
            // Nullability is relaxed on every loaded column, so in-memory edits or added rows with
            // missing values do not raise constraint errors on the DataTable.
            dt.Columns["NST_LONGUEUR"].AllowDBNull = true;
            dt.Columns["NST_LARGEUR"].AllowDBNull = true;
            dt.Columns["NST_EPAISSEUR"].AllowDBNull = true;
            dt.Columns["LOCAL_PATH"].AllowDBNull = true;
            dt.Columns["NETWORK_PATH"].AllowDBNull = true;
            dt.Columns["USE_NETWORK"].AllowDBNull = true;
            dt.Columns["NETWORK_NAME"].AllowDBNull = true;
            dt.Columns["NST_DOCEXTNAME"].AllowDBNull = true;
            dt.Columns["NST_DOCFILENAME"].AllowDBNull = true;
            dt.Columns["NST_DOCFULLNAME"].AllowDBNull = true;
            dt.Columns["NST_DOCLEN"].AllowDBNull = true;
            dt.Columns["NST_DOCWIDTH"].AllowDBNull = true;
            dt.Columns["NST_DOCHAUT"].AllowDBNull = true;
            dt.Columns["NST_NBRPIECES"].AllowDBNull = true;
            dt.Columns["NST_POIDPIECE"].AllowDBNull = true;
            dt.Columns["NST_POIDTOT"].AllowDBNull = true;
            dt.Columns["NST_AIRPIECE"].AllowDBNull = true;
            dt.Columns["NST_AIRTOT"].AllowDBNull = true;
            dt.Columns["NST_MATIERE"].AllowDBNull = true;
            dt.Columns["NST_NUMERO"].AllowDBNull = true;
            dt.Columns["NST_NUMERODE"].AllowDBNull = true;
            dt.Columns["NST_FICHETYP"].AllowDBNull = true;
            dt.Columns["PRF_KEY"].AllowDBNull = true;
            dt.Columns["NST_LARGEUR"].AllowDBNull = true;
            dt.Columns["NST_LARGEUR"].AllowDBNull = true;
            dt.Columns["NST_OFF_LONGUEUR"].AllowDBNull = true;
            dt.Columns["NST_OFF_LARGEUR"].AllowDBNull = true;
            dt.Columns["NST_ETAT"].AllowDBNull = true;
            // GST_AREA_KEY and NST_STRUCTURE_KEY are only selected when gestStorage is true.
            // Looking up a missing column by name returns null, so touching it unguarded would
            // throw NullReferenceException.
            if (gestStorage)
            {
                dt.Columns["GST_AREA_KEY"].AllowDBNull = true;
                dt.Columns["NST_STRUCTURE_KEY"].AllowDBNull = true;
            }
            dt.Columns["NES_USED"].AllowDBNull = true;
            dt.Columns["NES_NPU"].AllowDBNull = true;
            dt.Columns["MAC_KEY"].AllowDBNull = true;
            dt.Columns["NBR_OF_MACHINE"].AllowDBNull = true;
            dt.Columns["NST_OUTERDIA"].ReadOnly = false;
            dt.Columns["NST_OUTERDIA"].AllowDBNull = true;
            dt.Columns["NST_INNERDIA"].ReadOnly = false;
            dt.Columns["NST_INNERDIA"].AllowDBNull = true;
            // HIDDEN_STORAGE_FULL_PIECE is opened for writing and for nulls like the quantity
            // columns, so callers can set it themselves.
            dt.Columns["HIDDEN_STORAGE_FULL_PIECE"].ReadOnly = false;
            dt.Columns["HIDDEN_STORAGE_FULL_PIECE"].AllowDBNull = true;
            // Setting NST_KEY as primary key enables Rows.Find by key. It also makes the DataTable
            // reject two rows with the same key, which matters because the quantity apply can
            // yield several rows per stock item.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["NST_KEY"] };

            return new Neststk_Table(dt);
        }

        /// <summary>
        /// Reads NST_KEY and NES_KEY for stock rows whose NES_KEY is in the given list. A non-MS
        /// SQL connection fails at the cast to ConnectionMsSqlBase with InvalidCastException, and
        /// this method does not catch it.
        /// </summary>
        public static Neststk_Table GetByNesIds(IEnumerable<int> nesIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable dt = null;

            string strCmd = "SELECT" + Environment.NewLine;
            strCmd += "NES.NST_KEY" + Environment.NewLine;

            strCmd += ",NES.NES_KEY" + Environment.NewLine;

            strCmd += "FROM NST_NESTSTOCK NES" + Environment.NewLine;

            strCmd += "WHERE 1=1" + Environment.NewLine;
            // @p1 stands for the whole id list; the list helper called below supplies its values.
            strCmd += "AND NES.NES_KEY IN (@p1)" + Environment.NewLine;

            DbCommand cmd = cnxObject.GetCommand(strCmd);
            ((ConnectionMsSqlBase)cnxObject).AddIntListParameter(cmd, "p1", nesIds);

            // This call uses the supplied connection, not PlmMain, but it still replaces the
            // shared Dap.
            Dap = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

            return new Neststk_Table(dt);
        }

        /// <summary>
        /// Reads NST_KEY and NES_KEY for the given stock ids, optionally limited to a set of stock
        /// types. Every exception, including the non-MS SQL case, is logged and turned into a null
        /// return, so callers must check for null.
        /// </summary>
        public static Neststk_Table GetByIds(HashSet<int> neststkIds, ConnectionFlavorBase cnxObject = null, HashSet<StockType>stockTypes = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable dt = null;
            try
            {
                string strCmd = "SELECT" + Environment.NewLine;
                strCmd += "NES.NST_KEY" + Environment.NewLine;
                strCmd += ",NES.NES_KEY" + Environment.NewLine;

                strCmd += "FROM NST_NESTSTOCK NES" + Environment.NewLine;

                strCmd += "WHERE 1=1" + Environment.NewLine;
                // A null or empty stockTypes set adds no filter. Otherwise the enum values are
                // written into the SQL text as ints; for example, a set of two types with values 1
                // and 3 gives "AND STOCK_TYPE IN (1,3)".
                if (stockTypes != null && stockTypes.Count > 0)
                {
                    strCmd += "AND STOCK_TYPE IN (";
                    strCmd += string.Join(",", stockTypes.Select(st => (int)st));
                    strCmd += ")" + Environment.NewLine;
                }
                DbCommand cmd = cnxObject.GetCommand(strCmd);
                // The id list is bound through AddIdListParameter against NST_KEY, which only the
                // MS SQL connection class offers.
                if (cnxObject is ConnectionMsSqlBase)
                {
                    ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, neststkIds, "NST_KEY");
                }
                else
                {
                    // This exception is thrown inside the try, so the catch below logs it and the
                    // caller only sees null.
                    throw new ArgumentOutOfRangeException("only micrsoft Sql is expected");
                }
                Dap = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                return new Neststk_Table(dt);
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc, "", "", false);
                return null;
            }
        }

        /// <summary>
        /// Reads key and extension of non-archived stock rows that match company, fabrication job
        /// and nesting at the same time. Unmatched combinations give an empty table.
        /// </summary>
        public static Neststk_Table GetByNestingStocks(int cpyId, int fabjobId, int nestingId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            string strCmd = "SELECT NST.NST_KEY ,NST.NST_DOCEXTNAME " + Environment.NewLine;
            strCmd += "FROM NST_NESTSTOCK NST" + Environment.NewLine;
            strCmd += "WHERE NST.NST_ARCHIVE = 0" + Environment.NewLine;
            strCmd += "AND NST.CPY_KEY = @p1" + Environment.NewLine;
            strCmd += "AND NST.FAB_KEY = @p2" + Environment.NewLine;
            strCmd += "AND NST.NES_KEY = @p3" + Environment.NewLine;

            DbCommand cmd = cnxObject.GetCommand(strCmd);
            // AddIntParameter binds the three ids in the order of @p1, @p2 and @p3 in the WHERE
            // clause.
            cnxObject.AddIntParameter(cmd, "p1", cpyId);
            cnxObject.AddIntParameter(cmd, "p2", fabjobId);
            cnxObject.AddIntParameter(cmd, "p3", nestingId);

            SP_DataTable dt = null;
            Dap = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Neststk_Table(dt);
        }

        /// <summary>
        /// Reads key and extension of non-archived stock rows whose key is in the list. Archived
        /// keys are silently left out, so the result can have fewer rows than ploIds.
        /// </summary>
        public static Neststk_Table GetByPloIds(List<int> ploIds)
        {
            string strCmd = "SELECT NST.NST_KEY ,NST.NST_DOCEXTNAME " + Environment.NewLine;
            strCmd += "FROM NST_NESTSTOCK NST" + Environment.NewLine;
            strCmd += "WHERE NST.NST_ARCHIVE = 0" + Environment.NewLine;
            strCmd += "and NST.NST_KEY IN (@p1)" + Environment.NewLine;
            DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);
            // Here the list helper is called on PlmMain without a cast, unlike the other
            // list-parameter methods in this class.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "p1", ploIds);

            SP_DataTable dt = null;
            Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Neststk_Table(dt);
        }

        /// <summary>
        /// Returns the keys of every stock row whose mef_key is in the list, archived rows
        /// included, or null for an empty list, without touching the database. A null list throws
        /// NullReferenceException on Count.
        /// </summary>
        public static Neststk_Table GetNestDorrevikForBarNeedCompute(List<int> bradavanMef)
        {
            if (bradavanMef.Count > 0)
            {
                string strCmd = string.Empty;
                strCmd += "select nst_key " + Environment.NewLine;
                strCmd += "from nst_neststock " + Environment.NewLine;
                strCmd += "where mef_key in (";

                // The first id is written before the loop and each later id with a leading comma.
                // For example, [3, 7, 9] produces "in (3,7,9) ". The values are ints, so only
                // digits and signs reach the text.
                int x = 1;
                strCmd += bradavanMef[0];
                while (x < bradavanMef.Count)
                {
                    strCmd += "," + bradavanMef[x];
                    x++;
                }
                strCmd += ") ";
                DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);
                SP_DataTable dt = null;
                Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new Neststk_Table(dt);
            }
            return null;
        }
        /// <summary>
        /// Like the bar variant, but it keeps only stock rows with no active dorrevik_view_stock
        /// row. It also returns null for an empty list.
        /// </summary>
        public static Neststk_Table GetNestDorrevikForMef(List<int> bradavanMef)
        {
            if (bradavanMef.Count > 0)
            {
                string strCmd = string.Empty;
                strCmd += "select NST.nst_key " + Environment.NewLine;
                strCmd += "from nst_neststock NST" + Environment.NewLine;
                // The LEFT JOIN matches only view rows with view_archive = 0. Archived view rows
                // therefore do not count as a match.
                strCmd += "left outer join dorrevik_view_stock VIEW on VIEW.nst_key = NST.nst_key and view_archive = 0" + Environment.NewLine;

                strCmd += "where mef_key in (";


                int x = 1;
                strCmd += bradavanMef[0];
                while (x < bradavanMef.Count)
                {
                    strCmd += "," + bradavanMef[x];
                    x++;
                }
                strCmd += ") ";
                // view_key IS NULL keeps the stock rows for which the LEFT JOIN found no active
                // view row, which is an anti-join.
                strCmd += "and view_key is null" + Environment.NewLine;

                DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);
                SP_DataTable dt = null;
                Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new Neststk_Table(dt);
            }
            return null;
        }

        /// <summary>
        /// Get Nest stock
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        public static Neststk_Table GetByMefId(int mefId)
        {
            // Reads the full stock detail for every row of one MEF, archived rows included, with
            // several columns renamed by AS aliases. Exceptions are rethrown unchanged to the
            // caller.
            try
            {
                string strCmd = string.Empty;

                strCmd += "SELECT NST_NESTSTOCK.NST_KEY" + Environment.NewLine;
                //Infos importées
                strCmd += ",NST_NESTSTOCK.NST_PATH" + Environment.NewLine;
                // The aliases (NST_DOCNAME, NST_DOCLENGTH, NST_LENGTH, NST_WIDTH and so on) are
                // the column names the returned table exposes. Code reading this table must use
                // the aliases, not the stored names.
                strCmd += ",NST_NESTSTOCK.NST_DOCFULLNAME AS [NST_DOCNAME]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCLEN AS [NST_DOCLENGTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCWIDTH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCHAUT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_LONGUEUR AS [NST_LENGTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_LARGEUR AS [NST_WIDTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_NBRPIECES" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_POIDPIECE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_POIDTOT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_AIRPIECE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_AIRTOT" + Environment.NewLine;
                //Info système
                strCmd += ",NST_NESTSTOCK.NST_STOCKTYPE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_EXTRA_LENGTH AS [NST_EXT_LENGTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_EXTRA_WIDTH AS [NST_EXT_WIDTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_STOCK_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_REMAINING_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_PAIN_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CHUTE_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_ANOMALY_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_RESERVED_STOCK AS [NST_RESERVED]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_AUTO_GRAB AS [NST_AUTO]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_ARCHIVE" + Environment.NewLine;
                //Talon
                strCmd += ",NST_NESTSTOCK.NST_USE_TALON [HAS_TALON]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_LENGTH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_WIDTH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_AREA" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_WEIGHT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_RESPONSIBLEUSER_KEY" + Environment.NewLine;
                //Etat et traitement
                strCmd += ",NST_NESTSTOCK.NST_ON_HAND" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DATE_RETRIEVED" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TRIM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_ETAT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_LEFT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_RIGHT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_BOTTOM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_TOP" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_POINT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTTERMEMO" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTLEFT_MM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTRGHT_MM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTBOT_MM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTTOP_MM" + Environment.NewLine;
                //Storage

                strCmd += ",NST_NESTSTOCK.NST_AREA_KEY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_LOCATION" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_OFFCUT_KEEP AS [NST_KEEP]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_NCPATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DXFPATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_USE_NCPATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_USE_DXFPATH" + Environment.NewLine;
                //Référence Fournisseurs
                strCmd += ",NST_NESTSTOCK.NST_DELIVERYNOTE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DELIVERYDATE" + Environment.NewLine;
                //Prix
                strCmd += ",NST_NESTSTOCK.NST_USE_METER" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_COST" + Environment.NewLine;
                //Métadonnées
                strCmd += ",NST_NESTSTOCK.NST_META_1" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_2" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_3" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_4" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_5" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_6" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_7" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_8" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_9" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_10" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_PROFIL_TYPE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_OUTERDIA" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_INNERDIA" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_FABJOB_INDICATION" + Environment.NewLine;
                strCmd += "FROM NST_NESTSTOCK ";
                strCmd += "WHERE 1=1" + Environment.NewLine;
                // @p1 is the MEF key, bound as Int32 just below.
                strCmd += "AND MEF_KEY = @p1" + Environment.NewLine;

                DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);
                NormeLin.ConnexionManager.PlmMain.AddParameter(cmd, "p1", DbType.Int32, mefId);
                SP_DataTable dt = null;
                Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                return new Neststk_Table(dt);
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Get Nest stock
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        public static Neststk_Table GetByMefId(int mefId, List<int> nestingIdList)
        {
            // Same column set as the single-argument GetByMefId, optionally restricted to stock
            // rows linked to any of the given nestings. Failures while running the query return
            // null instead of throwing.
            string strCmd = string.Empty;
            strCmd += "SELECT NST_NESTSTOCK.NST_KEY" + Environment.NewLine;
            //Infos importées
            strCmd += ",NST_NESTSTOCK.NST_PATH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCFULLNAME AS [NST_DOCNAME]" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCLEN AS [NST_DOCLENGTH]" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCWIDTH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCHAUT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_LONGUEUR AS [NST_LENGTH]" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_LARGEUR AS [NST_WIDTH]" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_NBRPIECES" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_POIDPIECE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_POIDTOT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_AIRPIECE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_AIRTOT" + Environment.NewLine;
            //Info système
            strCmd += ",NST_NESTSTOCK.NST_STOCKTYPE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_EXTRA_LENGTH AS [NST_EXT_LENGTH]" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_EXTRA_WIDTH AS [NST_EXT_WIDTH]" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_STOCK_QTY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_REMAINING_QTY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_PAIN_QTY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CHUTE_QTY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_ANOMALY_QTY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_RESERVED_STOCK AS [NST_RESERVED]" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_AUTO_GRAB AS [NST_AUTO]" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_ARCHIVE" + Environment.NewLine;
            //Talon
            strCmd += ",NST_NESTSTOCK.NST_USE_TALON [HAS_TALON]" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_TALON_LENGTH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_TALON_WIDTH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_TALON_AREA" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_TALON_WEIGHT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_RESPONSIBLEUSER_KEY" + Environment.NewLine;
            //Etat et traitement
            strCmd += ",NST_NESTSTOCK.NST_ON_HAND" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DATE_RETRIEVED" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_TRIM" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_ETAT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CUT_LEFT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CUT_RIGHT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CUT_BOTTOM" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CUT_TOP" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CUT_POINT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CUTTERMEMO" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CUTLEFT_MM" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CUTRGHT_MM" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CUTBOT_MM" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CUTTOP_MM" + Environment.NewLine;
            //Storage

            strCmd += ",NST_NESTSTOCK.NST_AREA_KEY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_LOCATION" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_OFFCUT_KEEP AS [NST_KEEP]" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_NCPATH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DXFPATH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_USE_NCPATH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_USE_DXFPATH" + Environment.NewLine;
            //Référence Fournisseurs
            strCmd += ",NST_NESTSTOCK.NST_DELIVERYNOTE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DELIVERYDATE" + Environment.NewLine;
            //Prix
            strCmd += ",NST_NESTSTOCK.NST_USE_METER" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_COST" + Environment.NewLine;
            //Métadonnées
            strCmd += ",NST_NESTSTOCK.NST_META_1" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_META_2" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_META_3" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_META_4" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_META_5" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_META_6" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_META_7" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_META_8" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_META_9" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_META_10" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_PROFIL_TYPE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_OUTERDIA" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_INNERDIA" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_FABJOB_INDICATION" + Environment.NewLine;
            strCmd += "FROM NST_NESTSTOCK ";
            strCmd += "WHERE 1=1" + Environment.NewLine;
            strCmd += "AND MEF_KEY = @p1" + Environment.NewLine;

            // A null or empty nesting list adds no restriction, so the result equals the
            // single-argument overload.
            if (nestingIdList != null && nestingIdList.Count > 0)
            {
                // The nesting ids are joined into the SQL text; for example, [5, 8] gives "NES_KEY
                // IN (5,8)". The subquery keeps the stock rows that appear in NES_NESTINGSTOCK for
                // any of those nestings.
                strCmd += string.Format("AND NST_KEY IN (Select NST_KEY from nes_nestingstock where NES_KEY IN ({0})) ", string.Join(",", nestingIdList));
            }

            DbCommand cmd;
            // Only command creation and execution are inside the try. Errors while building the
            // text, such as a null list element, are not caught here.
            try
            {
                cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);
                NormeLin.ConnexionManager.PlmMain.AddIntParameter(cmd, "p1", mefId);
                SP_DataTable dt = null;
                Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                return new Neststk_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get nesteed stock from Nesting id
        /// </summary>
        /// <param name="nesId"></param>
        /// <returns></returns>
        public static Neststk_Table GetByNesIdStockOption(int nesId)
        {
            // Reads the full stock detail of every stock row linked to one nesting through
            // NES_NESTINGSTOCK, whether used or not and whether archived or not.
            try
            {
                string strCmd = string.Empty;
                strCmd += "SELECT NST_NESTSTOCK.NST_KEY" + Environment.NewLine;
                //Infos importées
                strCmd += ",NST_NESTSTOCK.NST_PATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCFULLNAME AS [NST_DOCNAME]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCLEN AS [NST_DOCLENGTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCWIDTH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCHAUT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_LONGUEUR AS [NST_LENGTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_LARGEUR AS [NST_WIDTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_NBRPIECES" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_POIDPIECE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_POIDTOT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_AIRPIECE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_AIRTOT" + Environment.NewLine;
                //Info système
                strCmd += ",NST_NESTSTOCK.NST_STOCKTYPE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_EXTRA_LENGTH AS [NST_EXT_LENGTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_EXTRA_WIDTH AS [NST_EXT_WIDTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_STOCK_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_REMAINING_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_PAIN_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CHUTE_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_ANOMALY_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_RESERVED_STOCK AS [NST_RESERVED]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_AUTO_GRAB AS [NST_AUTO]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_ARCHIVE" + Environment.NewLine;
                //Talon
                strCmd += ",NST_NESTSTOCK.NST_USE_TALON [HAS_TALON]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_LENGTH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_WIDTH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_AREA" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_WEIGHT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_RESPONSIBLEUSER_KEY" + Environment.NewLine;
                //Etat et traitement
                strCmd += ",NST_NESTSTOCK.NST_ON_HAND" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DATE_RETRIEVED" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TRIM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_ETAT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_LEFT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_RIGHT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_BOTTOM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_TOP" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_POINT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTTERMEMO" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTLEFT_MM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTRGHT_MM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTBOT_MM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTTOP_MM" + Environment.NewLine;
                //Storage

                strCmd += ",NST_NESTSTOCK.NST_AREA_KEY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_LOCATION" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_OFFCUT_KEEP AS [NST_KEEP]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_NCPATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DXFPATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_USE_NCPATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_USE_DXFPATH" + Environment.NewLine;
                //Référence Fournisseurs
                strCmd += ",NST_NESTSTOCK.NST_DELIVERYNOTE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DELIVERYDATE" + Environment.NewLine;
                //Prix
                strCmd += ",NST_NESTSTOCK.NST_USE_METER" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_COST" + Environment.NewLine;
                //Métadonnées
                strCmd += ",NST_NESTSTOCK.NST_META_1" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_2" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_3" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_4" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_5" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_6" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_7" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_8" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_9" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_10" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_PROFIL_TYPE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_OUTERDIA" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_INNERDIA" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_FABJOB_INDICATION" + Environment.NewLine;
                strCmd += "FROM NST_NESTSTOCK" + Environment.NewLine;
                // The INNER JOIN can return a stock row more than once when the nesting has
                // several NES_NESTINGSTOCK rows for the same stock.
                strCmd += "INNER JOIN NES_NESTINGSTOCK ON NST_NESTSTOCK.NST_KEY = NES_NESTINGSTOCK.NST_KEY" + Environment.NewLine;
                strCmd += "WHERE NES_NESTINGSTOCK.NES_KEY = @p1" + Environment.NewLine;
                DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);
                NormeLin.ConnexionManager.PlmMain.AddParameter(cmd, "p1", DbType.Int32, nesId);

                SP_DataTable dt = null;
                Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                return new Neststk_Table(dt);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Get all free received stock
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        public static Neststk_Table GetFreeMefStock(int mefId, int nesId)
        {
            // Reads the full stock detail of the non-archived stock of one MEF. When nesId is
            // positive, stock already linked to that nesting is left out. Any failure returns
            // null.
            try
            {
                string strCmd = "SELECT NST_NESTSTOCK.NST_KEY" + Environment.NewLine;
                //Infos importées
                strCmd += ",NST_NESTSTOCK.NST_PATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCFULLNAME AS [NST_DOCNAME]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCLEN AS [NST_DOCLENGTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCWIDTH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DOCHAUT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_LONGUEUR AS [NST_LENGTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_LARGEUR AS [NST_WIDTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_NBRPIECES" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_POIDPIECE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_POIDTOT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_AIRPIECE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_AIRTOT" + Environment.NewLine;
                //Info système
                strCmd += ",NST_NESTSTOCK.NST_STOCKTYPE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_EXTRA_LENGTH AS [NST_EXT_LENGTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_EXTRA_WIDTH AS [NST_EXT_WIDTH]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_STOCK_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_REMAINING_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_PAIN_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CHUTE_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_ANOMALY_QTY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_RESERVED_STOCK AS [NST_RESERVED]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_AUTO_GRAB AS [NST_AUTO]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_ARCHIVE" + Environment.NewLine;
                //Talon
                strCmd += ",NST_NESTSTOCK.NST_USE_TALON [HAS_TALON]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_LENGTH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_WIDTH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_AREA" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TALON_WEIGHT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_RESPONSIBLEUSER_KEY" + Environment.NewLine;
                //Etat et traitement
                strCmd += ",NST_NESTSTOCK.NST_ON_HAND" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DATE_RETRIEVED" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_TRIM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_ETAT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_LEFT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_RIGHT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_BOTTOM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_TOP" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUT_POINT" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTTERMEMO" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTLEFT_MM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTRGHT_MM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTBOT_MM" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_CUTTOP_MM" + Environment.NewLine;
                //Storage

                strCmd += ",NST_NESTSTOCK.NST_AREA_KEY" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_LOCATION" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_OFFCUT_KEEP AS [NST_KEEP]" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_NCPATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DXFPATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_USE_NCPATH" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_USE_DXFPATH" + Environment.NewLine;
                //Référence Fournisseurs
                strCmd += ",NST_NESTSTOCK.NST_DELIVERYNOTE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_DELIVERYDATE" + Environment.NewLine;
                //Prix
                strCmd += ",NST_NESTSTOCK.NST_USE_METER" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_COST" + Environment.NewLine;
                //Métadonnées
                strCmd += ",NST_NESTSTOCK.NST_META_1" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_2" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_3" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_4" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_5" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_6" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_7" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_8" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_9" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_META_10" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_PROFIL_TYPE" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_OUTERDIA" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_INNERDIA" + Environment.NewLine;
                strCmd += ",NST_NESTSTOCK.NST_FABJOB_INDICATION" + Environment.NewLine;
                strCmd += "FROM NST_NESTSTOCK" + Environment.NewLine;

                // The verbatim string carries a SQL line comment. Its own line break ends that
                // comment before the AND condition, so the condition still applies.
                strCmd += @"WHERE 1=1
--Besoin du MEF_KEY
AND NST_NESTSTOCK.MEF_KEY = @p1" + Environment.NewLine;

                // Zero or negative nesId skips the exclusion, so every non-archived stock row of
                // the MEF is returned.
                if (nesId > 0)
                {
                strCmd += @"
AND NST_KEY NOT IN (SELECT NST_KEY 
 FROM NES_NESTINGSTOCK 
 WHERE NES_NESTINGSTOCK.NES_KEY = @p3)" + Environment.NewLine;
                }
                // "!= 1" also keeps rows whose NST_ARCHIVE holds any value other than 1.
                strCmd += @"
AND NST_ARCHIVE  != 1 " + Environment.NewLine;
                DbCommand cmd;
                cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);
                NormeLin.ConnexionManager.PlmMain.AddParameter(cmd, "p1", DbType.Int32, mefId);
                // @p3 is bound even when the exclusion was not added. The offcut-type list bound
                // next as @p2 needs PlmMain to be a ConnectionMsSql, and the failed cast is caught
                // like any other error.
                NormeLin.ConnexionManager.PlmMain.AddParameter(cmd, "p3", DbType.Int32, nesId);


                ((ConnectionMsSql)NormeLin.ConnexionManager.PlmMain).AddIntListParameter(cmd, "p2", GetOffcutTypes().Select(dorrevikType => (int)dorrevikType));


                    // Dap is replaced only once the query actually runs; an earlier failure leaves
                    // the previous adapter in place.
                    SP_DataTable dt = null;
                    Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                    return new Neststk_Table(dt);

            }
            catch
            {
                return null;
            }

        }


        /// <summary>
        /// renvoi la ligne dont la clé primaire = ploId (req.SELECT)
        /// </summary>
        public static Neststk_Table GetByPlateOffcut(int ploId, ConnectionFlavorBase cnxObject = null)
        {
            // Reads key and extension of one stock row by key, with no archive filter, on the
            // given or default connection.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            string strCmd = "SELECT" + Environment.NewLine;
            strCmd += "NST.NST_KEY" + Environment.NewLine;
            strCmd += ",NST.NST_DOCEXTNAME" + Environment.NewLine;
            strCmd += "FROM NST_NESTSTOCK NST" + Environment.NewLine;
            strCmd += "WHERE NST.NST_KEY = @p1" + Environment.NewLine;

            DbCommand cmd = cnxObject.GetCommand(strCmd);
            SP_DataTable dt = null;
            cnxObject.AddIntParameter(cmd, "p1", ploId);
            Dap = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Neststk_Table(dt);
        }

        /// <summary>
        /// Selon un dictionnaire de clé pour chaque type d'entité
        /// </summary>
        /// <param name="stockType"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static Neststk_Table GetByCleImpIds(ValvoNia.Base.Enums.StockType stockType, HashSet<int> ids, bool withBarsQuantity, ConnectionFlavorBase cnxObject = null)
        {
            // Reads plate or piece stock rows of one type by key set, with material label and
            // available quantity computed in SQL. Any other stock type, an empty id set or any
            // failure leads to null.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            SP_DataTable dt = null;
            try
            {
                // Plate and Piece are the only accepted types. Others reach the
                // ArgumentOutOfRangeException below, which the catch logs and turns into null.
                if (stockType == ValvoNia.Base.Enums.StockType.Plate || stockType == ValvoNia.Base.Enums.StockType.Piece)
                {
                    // An empty or null id set returns null at once, without a query.
                    if (ids == null || !ids.Any())
                    {
                        return null;
                    }

                    // Exactly one id gives singleId, which is bound as a plain int. Two or more
                    // leave it null and switch to the list form.
                    var singleId = (ids != null && ids.Any() && ids.Count == 1) ? (int?)ids.First() : null;

                    // Placeholder {0} is empty either way. Placeholder {1} adds
                    // NST_PURCHASE_DETAIL_KEY and NST_COST only when withBarsQuantity is false.
                    // RAW_MAT joins material and type with " / " when they differ, otherwise it
                    // shows the type alone. NST_AVAILABLE_STOCK subtracts pain, offcut and anomaly
                    // quantities from on-hand; for example, 10 - 2 - 1 - 1 = 6.
                    string strCmd = string.Format(@"select
NST.NST_KEY
,NST.NST_DOCEXTNAME
,NST.NST_DOCLEN
,NST.NST_DOCWIDTH
,NST.NST_DOCHAUT
,NST.NST_DOCFULLNAME
,NST.NST_MATIERE
,NST.NST_NBRPIECES
,NST.NST_POIDPIECE
,NST.NST_POIDTOT
,NST.NST_AIRPIECE
,NST.NST_AIRTOT
,NST.NST_NUMERO
,NST.NST_NUMERODE
,NST.NST_EPAISSEUR
{0}
{1}
,NST.NST_METALLEFT
,NST.NST_METALRIGHT
,NST.NST_METALTOP
,NST.NST_METALBOTTOM
,NST.NST_FICHETYP
,NST.NST_OUTERDIA
,NST.NST_INNERDIA
, (CASE WHEN NST.NST_MATIERE <> NST.NST_FICHETYP THEN NST.NST_MATIERE + ' / ' + NST.NST_FICHETYP ELSE NST.NST_FICHETYP END) AS RAW_MAT
,NST.NST_ARCHIVE
,(NST.NST_ON_HAND - NST.NST_PAIN_QTY - NST.NST_CHUTE_QTY - NST.NST_ANOMALY_QTY) AS NST_AVAILABLE_STOCK" + Environment.NewLine, withBarsQuantity ? string.Empty : "", withBarsQuantity ? string.Empty : @",NST.NST_PURCHASE_DETAIL_KEY
,NST.NST_COST");
                    strCmd += "FROM NST_NESTSTOCK NST" + Environment.NewLine;
                    // @p1 receives the int value of stockType, so NST_TYPE must hold the same
                    // numbering as the StockType enum.
                    strCmd += "WHERE NST.NST_TYPE =  @p1" + Environment.NewLine;

                    if (singleId != null)
                    {
                        strCmd += "AND NST.NST_KEY = @p2" + Environment.NewLine;
                    }
                    else
                    {
                        // STRING_SPLIT is a SQL Server function, so this form expects @p2 to hold
                        // a comma-separated text of ids.
                        strCmd += "AND NST.NST_KEY IN (SELECT VALUE FROM STRING_SPLIT(@p2, ','))" + Environment.NewLine;
                    }

                    DbCommand cmd = cnxObject.GetCommand(strCmd);
                    cnxObject.AddIntParameter(cmd, "p1", (int)stockType);
                    if (singleId != null)
                    {
                        cnxObject.AddIntParameter(cmd, "p2", singleId.Value);
                    }
                    else
                    {
                        // The list binding is done by AddIdListParameter with the NST_KEY column
                        // name, available only on MS SQL connections.
                        if (cnxObject is ConnectionMsSqlBase cnxSql)
                        {
                            cnxSql.AddIdListParameter(cmd, ids, "NST_KEY");
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("compatible only for mssql");
                        }
                    }

                    Dap = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                    return new Neststk_Table(dt);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("stock kind only plate or piece");
                }
            }
            catch (Exception exc)
            {
                // The exception is logged with empty context strings and not rethrown, so null is
                // the only sign of failure.
                Log.WriteLog(exc, "", "", false);
                return null;
            }
        }

        /// <summary>
        /// rerenvoi les neststk correspondant à la réservation passées en parametres.
        /// </summary>
        /// <param name="bookingIds"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Neststk_Table GetByBookingIds(HashSet<int> bookingIds, ConnectionFlavorBase cnxObject = null)
        {
            // Starts a query for stock keys whose PLATEB_KEY joins an ITM_ITEM row and matches the
            // booking id list supplied by AddIdListParameter. A non-MS SQL connection or any query
            // failure is logged and returns null.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            SP_DataTable dt = null;
            try
            {
                string strCmd = "SELECT" + Environment.NewLine;

                strCmd += "NSTK.NST_KEY" + Environment.NewLine;
                strCmd += "FROM NST_NESTSTOCK NSTK" + Environment.NewLine;
                strCmd += "INNER JOIN ITM_ITEM ITM ON ITM.ITM_KEY = NSTK.PLATEB_KEY" + Environment.NewLine;
                // "1<>1" is always false, so rows can only be selected through the OR condition
                // that follows.
                strCmd += "WHERE 1<>1" + Environment.NewLine;
                strCmd += "OR NSTK.PLATEB_KEY IN (" + Environment.NewLine;

                DbCommand cmd = cnxObject.GetCommand(strCmd);

                if (cnxObject is ConnectionMsSqlBase cnxSql)
                {
                    cnxSql.AddIdListParameter(cmd, bookingIds, " ");
                }
                else
                {
                    throw new ArgumentOutOfRangeException("compatible only for mssql");
                }
                // If execution succeeds, Dap switches to this command like in the other readers.
                Dap = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                return new Neststk_Table(dt);
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc, "", "", false);
                return null;
            }
        }

        /// <summary>
        /// Methode pour l'import de débit
        /// Import debit
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static DataTable GetExistingForJalneviaImport(int cpyId)
        {
            // Returns every stock row tied to an MEF of a command line of the given company, with
            // MEF offcut sizes and fabrication job number. The result is a raw DataTable, not a
            // Neststk_Table.
            string strCmd = "";

            strCmd += "SELECT" + Environment.NewLine;
            strCmd += "NST_NESTSTOCK.NST_KEY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_PATH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCFULLNAME" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCLEN" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCWIDTH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCHAUT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_NBRPIECES" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_POIDPIECE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_POIDTOT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_AIRPIECE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_AIRTOT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_STOCKTYPE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_EXTRA_LENGTH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_EXTRA_WIDTH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_STOCK_QTY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_REMAINING_QTY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_PAIN_QTY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_CHUTE_QTY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_ANOMALY_QTY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_RESERVED_STOCK" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_PURCHASE_DETAIL_KEY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_AUTO_GRAB" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_ARCHIVE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_USE_TALON" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_TALON_LENGTH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_TALON_WIDTH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_TALON_AREA" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_TALON_WEIGHT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_ON_HAND" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DATE_RETRIEVED" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_TRIM" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_ETAT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_MATIERE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_NUMERO" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_NUMERODE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_FICHETYP" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_EPAISSEUR" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.PRF_KEY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_LONGUEUR" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_LARGEUR" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_OFF_LONGUEUR" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_OFF_LARGEUR" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_ETAT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.GST_AREA_KEY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_STRUCTURE_KEY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_COST" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.MEF_KEY" + Environment.NewLine;
            strCmd += ",MEF_METDFCHE.MEF_CODE" + Environment.NewLine;
            strCmd += ",MEF_METDFCHE.MEF_OFFCUTLENGTH" + Environment.NewLine;
            strCmd += ",MEF_METDFCHE.MEF_OFFCUTWIDTH" + Environment.NewLine;
            strCmd += ",MEF_SELECT.FAB_KEY" + Environment.NewLine;
            strCmd += ",FAB_SELECT.FAB_NUMBER" + Environment.NewLine;
            strCmd += ",MEF_SELECT.MEF_RANG" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_USE_NCPATH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_USE_DXFPATH" + Environment.NewLine;
            strCmd += "FROM NST_NESTSTOCK" + Environment.NewLine;
            strCmd += "INNER JOIN MEF_METDFCHE ON MEF_METDFCHE.MEF_KEY = NST_NESTSTOCK.MEF_KEY" + Environment.NewLine;
            // cpyId is an int written into the join condition, so only its digits and sign reach
            // the SQL text. The INNER JOIN drops stock whose MEF has no command line of that
            // company.
            strCmd += "INNER JOIN CMD_COMMANDL ON CMD_COMMANDL.CDL_KEY=MEF_METDFCHE.CDL_KEY AND CMD_COMMANDL.CPY_KEY= " + cpyId + Environment.NewLine;
            // The joins to MEF_SELECT and FAB_SELECT are also inner, so rows missing from either
            // view are excluded.
            strCmd += "INNER JOIN MEF_SELECT ON MEF_SELECT.MEF_KEY = NST_NESTSTOCK.MEF_KEY" + Environment.NewLine;
            strCmd += "INNER JOIN FAB_SELECT ON FAB_SELECT.FAB_KEY = MEF_SELECT.FAB_KEY" + Environment.NewLine;
            SP_DataTable dt = null;
            // This call does not keep the returned adapter, so Dap still holds the adapter of the
            // previous query. Save must not be used to write this table back.
            NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(strCmd, ref dt);
            return dt;
        }

        /// <summary>
        /// Get Anomaly stock by ws
        /// </summary>
        /// <param name="nesId"></param>
        /// <returns></returns>
        public static DataTable GetAnomalyStock(int nesId)
        {
            // Returns the stock rows of one nesting whose NES_NESTINGSTOCK entry has NES_USED = 0,
            // as a raw DataTable. Exceptions go to the caller.
            try
            {
                string strCmd = string.Empty;
          
                strCmd += "SELECT NST_NESTSTOCK.NST_KEY ";
                strCmd += ", NST_NESTSTOCK.NST_PATH ";
                strCmd += ", NST_NESTSTOCK.NST_DOCFULLNAME " + Environment.NewLine;
                strCmd += ", NST_NESTSTOCK.NST_DOCLEN " + Environment.NewLine;
                strCmd += ", NST_NESTSTOCK.NST_DOCWIDTH " + Environment.NewLine;
                strCmd += ", NST_NESTSTOCK.NST_DOCHAUT ";
                strCmd += ", NST_NESTSTOCK.NST_NBRPIECES ";
                strCmd += ", NST_NESTSTOCK.NST_POIDPIECE ";
                strCmd += ", NST_NESTSTOCK.NST_POIDTOT ";
                strCmd += ", NST_NESTSTOCK.NST_AIRPIECE ";
                strCmd += ", NST_NESTSTOCK.NST_AIRTOT " + Environment.NewLine;
                strCmd += ", NST_NESTSTOCK.NST_STOCKTYPE ";
                strCmd += ", NST_NESTSTOCK.NST_EXTRA_LENGTH ";
                strCmd += ", NST_NESTSTOCK.NST_EXTRA_WIDTH ";
                strCmd += ", NST_NESTSTOCK.NST_STOCK_QTY ";
                strCmd += ", NST_NESTSTOCK.NST_REMAINING_QTY ";
                strCmd += ", NST_NESTSTOCK.NST_PAIN_QTY ";
                strCmd += ", NST_NESTSTOCK.NST_CHUTE_QTY ";
                strCmd += ", NST_NESTSTOCK.NST_ANOMALY_QTY ";
                strCmd += ", NST_NESTSTOCK.NST_RESERVED_STOCK ";
                strCmd += ", NST_NESTSTOCK.NST_PURCHASE_DETAIL_KEY ";
                strCmd += ", NST_NESTSTOCK.NST_AUTO_GRAB ";
                strCmd += ", NST_NESTSTOCK.NST_ARCHIVE ";
                strCmd += ", NST_NESTSTOCK.NST_USE_TALON ";
                strCmd += ", NST_NESTSTOCK.NST_TALON_LENGTH ";
                strCmd += ", NST_NESTSTOCK.NST_TALON_WIDTH ";
                strCmd += ", NST_NESTSTOCK.NST_TALON_AREA ";
                strCmd += ", NST_NESTSTOCK.NST_TALON_WEIGHT ";
                strCmd += ", NST_NESTSTOCK.NST_ON_HAND ";
                strCmd += ", NST_NESTSTOCK.NST_DATE_RETRIEVED ";
                strCmd += ", NST_NESTSTOCK.NST_TRIM ";
                strCmd += ", NST_NESTSTOCK.NST_ETAT ";
                strCmd += ", NST_NESTSTOCK.NST_MATIERE ";
                strCmd += ", NST_NESTSTOCK.NST_NUMERO ";
                strCmd += ", NST_NESTSTOCK.NST_NUMERODE ";
                strCmd += ", NST_NESTSTOCK.NST_FICHETYP ";
                strCmd += ", NST_NESTSTOCK.NST_EPAISSEUR ";
                strCmd += "FROM NST_NESTSTOCK ";
                strCmd += "INNER JOIN NES_NESTINGSTOCK ON NST_NESTSTOCK.NST_KEY = NES_NESTINGSTOCK.NST_KEY ";
                strCmd += "WHERE (NES_NESTINGSTOCK.NES_KEY = @p1) ";
                // The join means a stock row appears once per unused link row of that nesting.
                strCmd += "AND NES_NESTINGSTOCK.NES_USED =0 ";

                DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);
              
                NormeLin.ConnexionManager.PlmMain.AddParameter(cmd, "p1", DbType.Int32, nesId);
                SP_DataTable dt = null;
                Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                // Although the result is a raw DataTable, Dap was updated, so a later Save would
                // write through this query's adapter.
                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Transform Neststk to neststky for asking GetMessageForJalneviaGeneration
        /// </summary>
        public static DataTable GetEdgeGapForNestDorrevik(int? prfId, int? matId)
        {
            //On ne gère pas le profil
            if (!prfId.HasValue || !matId.HasValue)
            {
                // Both ids are required; if either is missing, the method returns null without
                // querying.
                return null;
            }
            string strCmd = "";

            strCmd += "SELECT STO_STOCKPROFILE.STO_KEY" + Environment.NewLine;
            strCmd += ",EDG_COMPDIM.EDG_ID" + Environment.NewLine;
            strCmd += ",EDG_COMPDIM.EDG_DATA" + Environment.NewLine;
            strCmd += "FROM STO_STOCKPROFILE" + Environment.NewLine;
            // Stock profiles are matched to dimensions of the same length and width, and then to
            // the edge-gap data of that dimension set.
            strCmd += "INNER JOIN DIM_DIMENSION ON DIM_DIMENSION.DIM_LENGTH = STO_STOCKPROFILE.STO_LENGTH" + Environment.NewLine;
            strCmd += "AND DIM_DIMENSION.DIM_WIDTH = STO_STOCKPROFILE.STO_WIDTH" + Environment.NewLine;
            // Together with the next condition, this keeps dimensions whose thickness is within
            // the tolerance of the stock thickness on either side. For example, a tolerance of 1
            // and DIM_THICKNESS 10 accept STO_THICKNESS from 9 to 11.
            strCmd += "AND (DIM_DIMENSION.DIM_THICKNESS + @p3) >= STO_STOCKPROFILE.STO_THICKNESS" + Environment.NewLine;
            strCmd += "AND (DIM_DIMENSION.DIM_THICKNESS - @p4) <= STO_STOCKPROFILE.STO_THICKNESS" + Environment.NewLine;
            strCmd += "INNER JOIN EDG_COMPDIM ON EDG_COMPDIM.CDI_KEY = DIM_DIMENSION.CDI_KEY" + Environment.NewLine;

            // Only profile stock (STO_ISPROF = 1) is read.
            strCmd += "WHERE STO_STOCKPROFILE.STO_ISPROF = 1" + Environment.NewLine;

            // prfId always has a value at this point because of the guard above, so the
            // profile-key condition and @p1 are the ones used.
            if (prfId.HasValue)
            {
                strCmd += "AND STO_STOCKPROFILE.PRF_KEY = @p1" + Environment.NewLine;
            }
            else
            {
                strCmd += "AND STO_STOCKPROFILE.STO_ISPROF = 0" + Environment.NewLine;
                strCmd += "AND STO_STOCKPROFILE.STO_ISPLATE = 1" + Environment.NewLine;
                strCmd += "AND STO_STOCKPROFILE.MAT_KEY = @p2" + Environment.NewLine;
            }

            DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);

            if (prfId.HasValue)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "p1", DbType.Int32, prfId);
            }
            else
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "p2", DbType.Int32, matId);
            }

            // The same tolerance is bound twice, as the upper allowance @p3 and the lower
            // allowance @p4.
            ConnexionManager.PlmMain.AddParameter(cmd, "p3", DbType.Int32, Param.ProfileThicknessTolerance);
            ConnexionManager.PlmMain.AddParameter(cmd, "p4", DbType.Int32, Param.ProfileThicknessTolerance);

            SP_DataTable dt = null;

            Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return dt;
        }

        /// <summary>
        /// Calls the stored procedure NEST_GETNESTSTOCKBYNES for one nesting, optionally filtered
        /// to workstations and to complementary (free) stock only. Free stock is the default.
        /// </summary>
        public static Neststk_Table GetByNesIdWithPlateGaps(int nesId, int[] wsIds = null, bool onlyFreeStock = true)
        {
            SP_DataTable dt = null;

            // The second positional argument is @p3 when distinct material is enabled, otherwise
            // @p4.
            string strCmd = "EXEC NEST_GETNESTSTOCKBYNES @p1 " + (Param.MetDistinctMaterial ? ", @p3" : ", @p4");
            if (wsIds != null)
            {
                // Workstation ids go into the text as an N'...' list; for example, [1, 2] becomes
                // @wBradavanWsFilter = N'1,2'. Ids are ints, so the literal holds only digits,
                // signs and commas.
                strCmd += $", @wBradavanWsFilter = N'{string.Join(",", wsIds)}'" + Environment.NewLine;
            }

            if (onlyFreeStock)
            {
                // The flag is only passed when onlyFreeStock is true; with false the procedure's
                // own default applies.
                strCmd += ",@wIsComplementaryStock = 1" + Environment.NewLine;
            }

            DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);

            // Binds the profile thickness tolerance as a double under @p2 and the nesting id under
            // @p1.
            ConnexionManager.PlmMain.AddParameter(cmd, "p2", DbType.Double, Param.ProfileThicknessTolerance);
            ConnexionManager.PlmMain.AddParameter(cmd, "p1", DbType.Int32, nesId);

            Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new Neststk_Table(dt);
        }

        /// <summary>
        /// changes for new storage
        /// </summary>
        /// <param name="nesId"></param>
        /// <param name="wsId"></param>
        /// <param name="thickness"></param>
        /// <param name="materialCodeId"></param>
        /// <returns></returns>
        public static Neststk_Table GetByNesIdWithPlateGaps(int nesId, int wsId, double thickness, int materialCodeId)
        {
            DbCommand cmd;
            SP_DataTable dt = null;

            // The same procedure as the other overload. Here the second positional argument is @p6
            // with distinct material and @p4 without, and workstation, thickness and material code
            // are passed as parameters instead of text.
            string strCmd = "EXEC NEST_GETNESTSTOCKBYNES @p1 " + (Param.MetDistinctMaterial ? ", @p6" : ", @p4");

            cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "p5", wsId);
            ConnexionManager.PlmMain.AddParameter(cmd, "p3", DbType.Double, Param.ProfileThicknessTolerance);
            ConnexionManager.PlmMain.AddParameter(cmd, "p7", DbType.Double, thickness);
            // CommandTimeout is in seconds, so this call may run up to 300 seconds before ADO.NET
            // abandons it.
            cmd.CommandTimeout = 300;
            ConnexionManager.PlmMain.AddIntParameter(cmd, "p1", nesId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "p8", materialCodeId);

            // The adapter of the procedure call replaces Dap like any other query.
            Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new Neststk_Table(dt);
        }

        /// <summary>
        /// Methode pour les exports de débit en bundle
        /// Export debit
        /// 
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        public static DataTable GetForJalneviaCamExport(int mefId)
        {
            // Returns every stock row of one MEF, archived ones included, ordered by NST_STOCKTYPE
            // for the bundle export. The result is a raw DataTable.
            string strCmd = "";

            strCmd += "SELECT" + Environment.NewLine;
            strCmd += "NST_NESTSTOCK.NST_KEY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCEXTNAME" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCFILENAME" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCFULLNAME" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCLEN" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCWIDTH" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_DOCHAUT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_NBRPIECES" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_POIDPIECE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_POIDTOT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_AIRPIECE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_AIRTOT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_MATIERE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_NUMERO" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_NUMERODE" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_FICHETYP" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_EPAISSEUR" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.PRF_KEY" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_LONGUEUR" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_LARGEUR" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_OFF_LONGUEUR" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_OFF_LARGEUR" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_ETAT" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_OUTERDIA" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_INNERDIA" + Environment.NewLine;
            strCmd += ",NST_NESTSTOCK.NST_FABJOB_INDICATION" + Environment.NewLine;
            strCmd += "FROM NST_NESTSTOCK" + Environment.NewLine;
            strCmd += "WHERE NST_NESTSTOCK.MEF_KEY = @p1" + Environment.NewLine;
            // Rows are ordered by stock type only, so rows with the same type come back in no
            // guaranteed order.
            strCmd += "ORDER BY NST_NESTSTOCK.NST_STOCKTYPE";
            DbCommand cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(strCmd);
            SP_DataTable dt = null;
            NormeLin.ConnexionManager.PlmMain.AddParameter(cmd, "p1", DbType.Int32, mefId);
            Dap = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return dt;
        }

        /// <summary>
        /// vide la table
        /// </summary>
        public static void DeleteAll()
        {
            // Deletes every row of nst_neststock on PlmMain, archived or not, with no filter.
            NormeLin.ConnexionManager.PlmMain.DeleteAll("nst_neststock");
        }

        /// <summary>
        /// retourne le nb d'enregistrement
        /// </summary>
        public static int NbEnregistrement()
        {
            // Only active rows are counted: the table name is passed together with an "WHERE
            // NST_ARCHIVE = 0" condition.
            return NormeLin.ConnexionManager.PlmMain.GetRowCount("NST_NESTSTOCK WHERE NST_ARCHIVE = 0");
        }

        /// <summary>
        /// sauvegarde de la table
        /// </summary>
        public static void Save(Neststk_Table tblNesting)
        {
            // Writes the table through the shared Dap on PlmMain. A call with a single argument
            // binds to this overload, because C# prefers the candidate that needs no default
            // argument.
            NormeLin.ConnexionManager.PlmMain.SaveTable(Dap, tblNesting);
        }

        /// <summary>
        /// sauvegarde de la table
        /// </summary>
        public static void Save(Neststk_Table tblNesting, ConnectionFlavorBase cnxObject = null)
        {
            // Same as the single-argument overload but on the given or default connection; the
            // adapter is still the shared Dap.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.SaveTable(Dap, tblNesting);
        }

        /// <summary>
        /// Supprime des neststks
        /// Ex neststock suppress sp
        /// </summary>
        /// <param name="nstIds"></param>
        /// <param name="cnxObject"></param>
        public static void DeleteByIds(HashSet<int> nstIds, ConnectionFlavorBase cnxObject = null)
        {
            // Deletes the given keys right away through the MS SQL helper. Other connection types
            // throw ArgumentOutOfRangeException, which is not caught here.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            if (cnxObject is ConnectionMsSqlBase cnxSql)
            {
                cnxSql.DeleteByIds("nst_neststock", "NST_KEY", nstIds.ToArray());
            }
            else
            {
                throw new ArgumentOutOfRangeException("only compatible with mssql");
            }
        }

        /// <summary>
        /// Builds the delete command without running it, so the caller decides when and in which
        /// transaction to execute it. The MS SQL restriction is the same as in DeleteByIds.
        /// </summary>
        public static DbCommand GetDeleteByIdsCommand(HashSet<int> nstIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            if (cnxObject is ConnectionMsSqlBase cnxSql)
            {
                return cnxSql.GetDeleteByIdsCommand("nst_neststock", "NST_KEY", nstIds.ToArray());
            }
            else
            {
                throw new ArgumentOutOfRangeException("only compatible with mssql");
            }
        }

        public static void DeleteUnusedNeststk(int nesId, ConnectionFlavorBase cnxObject = null)
        {
             // Deletes untouched stock rows of one nesting. A row qualifies when its stock or
             // remaining quantity is under a threshold, it has no fabrication-job indication, its
             // remaining quantity equals its stock quantity, and it has an unused link to the
             // nesting.
             if (cnxObject == null) cnxObject = ConnexionManager.Default;
            try
            {
               
                // String.Format writes the fixed thresholds 4 and 13 into the SQL text; the
                // nesting key stays a parameter.
                string strCmd = String.Format(@"DELETE FROM NST_NESTSTOCK 
WHERE (NST_NESTSTOCK.NST_STOCK_QTY <= {0} OR NST_NESTSTOCK.NST_REMAINING_QTY <= {1})
AND NST_NESTSTOCK.NST_FABJOB_INDICATION IS NULL 
AND NST_NESTSTOCK.NST_REMAINING_QTY = NST_NESTSTOCK.NST_STOCK_QTY
AND NST_NESTSTOCK.NST_KEY IN (SELECT NST_KEY FROM NES_NESTINGSTOCK 
	WHERE (NES_NESTINGSTOCK.NES_KEY = @p1) AND NES_NESTINGSTOCK.NES_USED = 0)", 4, 13);
                DbCommand cmd = cnxObject.GetCommand(strCmd);
                cnxObject.AddIntParameter(cmd, "p1", nesId);
                // The DELETE runs directly on the command; the number of affected rows is not
                // used.
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                // Failures are only logged; the caller gets no exception and cannot tell whether
                // rows were deleted.
                Log.WriteLog(exc, "", "", false);
            }
        }

        /// <summary>
        /// Permet de connaître un emplcement d'un NST en sachant son type
        /// /!\ de la manière dont on a codé cette méthode il faut envoyer une img de l'activité Stock
        /// ou cette méthode s'applique.
        /// </summary>
        public static string GetNstTypIconStringNumber(StockViewRowType stockType, object nstTyp)
        {
            //Attention ici on retourne le numeraire affichage de l'icone. La méthode aurait du s'appeler GetNstTypIconNameFromIconString ...
            if (nstTyp.ToString() == "1") return "1";
            // Compares nstTyp.ToString() with a fixed list of codes. For the Raboutage row type,
            // several codes map to other numbers: "3" gives "9" and "16" gives "8", while any
            // other row type gets "3" and "16" back unchanged. A null nstTyp throws
            // NullReferenceException on ToString.
            if (nstTyp.ToString() == "2") return stockType == StockViewRowType.Raboutage ? "4" : "2";
            if (nstTyp.ToString() == "3") return stockType == StockViewRowType.Raboutage ? "9" : "3";
            if (nstTyp.ToString() == "4") return stockType == StockViewRowType.Raboutage ? "10" : "4";
            if (nstTyp.ToString() == "5") return stockType == StockViewRowType.Raboutage ? "12" : "5";
            if (nstTyp.ToString() == "6") return stockType == StockViewRowType.Raboutage ? "13" : "6";
            if (nstTyp.ToString() == "7") return stockType == StockViewRowType.Raboutage ? "14" : "7";
            // "1", "8", "13" and "18" are returned unchanged whatever the row type.
            if (nstTyp.ToString() == "8") return "8";
            if (nstTyp.ToString() == "12") return stockType == StockViewRowType.Raboutage ? "15" : "12";
            if (nstTyp.ToString() == "13") return "13";
            if (nstTyp.ToString() == "15") return stockType == StockViewRowType.Raboutage ? "11" : "15";
            if (nstTyp.ToString() == "16") return stockType == StockViewRowType.Raboutage ? "8" : "16";
            if (nstTyp.ToString() == "17") return stockType == StockViewRowType.Raboutage ? "16" : "17";
            if (nstTyp.ToString() == "18") return "18";
            // Any code outside the list, such as "9" or "03", yields an empty string.
            return "";
        }

        /// <summary>
        /// Get available quatities for each found barGuid of a nesting (usefull while using several time same NST)
        /// </summary>
        /// <param name="nesId">Nesting used</param>
        /// <param name="barGuid">The NST bar used</param>
        /// <returns></returns>
        public static Dictionary<int, int> GetAvailableQtyForNesting(int nesId, string barGuid)
        {
            // Reads per-stock available quantities from the table-valued function
            // NEST_GETAVAILABLEQTY for one nesting and bar GUID, sorted by key.
            string strCmd = @"select
 NST_KEY
,NST_AVAIL_QTY
from NEST_GETAVAILABLEQTY(@NESID,@BARGUID)  order by NST_KEY ";

            DbCommand cmd;
            Dictionary<int, int> usedStock;
            SP_DataTable dt = null;
            cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@NESID", nesId);
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@BARGUID", barGuid);
            // The function call may run up to 300 seconds before ADO.NET abandons it.
            cmd.CommandTimeout = 300;
            Dap = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            usedStock = new Dictionary<int, int>();
            // An empty result leaves the dictionary empty; the method never returns null.
            if (dt.Rows != null)
            {
                foreach (DataRow strRow in dt.Rows)
                {
                    // Only the first row for each key is stored and later duplicates are skipped.
                    // Both values are converted with ObjectExtensions.ToInt32, passing 0 as the
                    // default.
                    if (!usedStock.ContainsKey(ObjectExtensions.ToInt32(strRow["NST_KEY"], 0)))
                    {
                        usedStock.Add(ObjectExtensions.ToInt32(strRow["NST_KEY"], 0), ObjectExtensions.ToInt32(strRow["NST_AVAIL_QTY"], 0));
                    }
                }
            }
            // The result maps NST_KEY to its available quantity for this nesting and GUID.
            return usedStock;
        }

        /// <summary>
        /// Works on stock rows linked to the given purchase detail keys. A null or empty set skips
        /// the database. A connection other than MS SQL throws ArgumentOutOfRangeException, which
        /// is not caught.
        /// </summary>
        public static void UpdatePurchaseRequestDetailToOrderDetail(HashSet<int> pudIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            if (pudIds != null && pudIds.Any())
            {
                // @ConsumptionBalance is compared with the value 0 bound below, so that condition
                // holds for every row. Only the IN list that AddIdListParameter completes actually
                // filters the rows.
                const string sqlCommand =
@"select
nst.NST_KEY
from NST_NESTSTOCK nst
WHERE @ConsumptionBalance = 0
AND NST.NST_PURCHASE_DETAIL_KEY IN ";

                var command = cnxObject.GetCommand(sqlCommand);

                // The two parameters are ConsumptionBalance with 0 and PurchaseStatus with 4.
                cnxObject.AddIntParameter(command, "ConsumptionBalance", 0);
                cnxObject.AddIntParameter(command, "PurchaseStatus", 4);
                if (cnxObject is ConnectionMsSqlBase cnxMsSql)
                {
                    // The purchase detail keys are appended as the id list for the IN clause.
                    cnxMsSql.AddIdListParameter(command, pudIds);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("compatible only for mssql");
                }
                // The command is run as a non-query, so no rows are read back and the method
                // returns nothing.
                cnxObject.ExecDbCommandNonQuery(command);
            }
        }


    }
}
