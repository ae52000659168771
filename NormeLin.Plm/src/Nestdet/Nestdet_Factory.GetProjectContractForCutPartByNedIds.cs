/*
 * Reads, builds and copies nesting detail rows, and saves them back to the database.
 * GetProjectContractForCutPartByNedIds runs the NESTDET_PROJECTCONTRACT procedure for a set of ids
 * and stores its data adapter in the shared dataAdapter field, which Save then writes through, so
 * a fetch has to come before a save. GetReaderNestdetForPartNotInBar assembles a SELECT for one
 * detail id, with columns that depend on Param.bPreAssemblage, and hands back an unread reader.
 * CopyNestDetRow copies a fixed list of properties from a provisional row, while NewNestdetRowBase
 * clones every column except NES_ID and then overrides workstation and quantities. The remaining
 * helpers clear or count PLM_T_NEST and find a row in a list by its key fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.Common;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Logic.Objects;
using ValvoNia.Cad;
using NormeLin.Plm.Nestdet;
using ZalneBex.Enums;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        // ------------------------------------------
        //   REMPLISSAGE DE LA TABLE NESTDET
        // ------------------------------------------
        // 1. Vérification du passage d'un paramètre nul et remplissage par défaut
        // 2. Déclaration des variables initiales
        // 2. Préparation de la procédure stockée
        // 3. Ajoute les paramètres @ME_F_IDS et @CNT_ID
        // 4. Envoi de la requête
        // 5. Reception des résultats
        // ------------------------------------------

        /// <summary>
        /// Méthode retournant les lignes de nomenclature concernant la liste d'identifiants de pièces
        /// </summary>
        /// <param name="mefIdList">Liste des ID des pièces</param>
        /// <param name="cnxObject">Objet de connexion à la base de données</param>
        /// <returns>Des lignes de nomenclature (liées à un format de fabrication)</returns>
        public static DataTable GetProjectContractForCutPartByNedIds(HashSet<int> mefIdList, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to ConnexionManager.Default, so callers may omit the
            // argument.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // A null or empty set returns null without touching the database, and in that case
            // dataAdapter keeps whatever the previous call left in it, so Save would still write
            // through the older adapter.
            if (mefIdList != null && mefIdList.Any())
            {
                string strCmd;
                DbCommand cmd;
                // The as cast gives null for any connection that does not derive from
                // ConnectionMsSqlBase; only that type can add the id list parameter, which is why
                // the else branch below throws.
                var cnxMsSql = cnxObject as ConnectionMsSqlBase;
                SP_DataTable dataTable = null;

                // ************************************************
                // *************** NESTDET_PROJECTCONTRACT ********
                // ************************************************
                strCmd = "NESTDET_PROJECTCONTRACT";
                cmd = cnxObject.GetCommand(strCmd);

                // For a non-MsSql connection the ArgumentOutOfRangeException is raised after the
                // command is built but before anything is sent.
                if (cnxMsSql != null)
                    cnxMsSql.AddIdListParameter(cmd, mefIdList, "@ME_F_IDS");
                else
                    throw new ArgumentOutOfRangeException();
                
                // @CNT_ID is always passed as 0 here; callers cannot choose another value through
                // this method.
                cnxObject.AddIntParameter(cmd, "@CNT_ID", 0);
                
                // The data adapter is kept in the static field dataAdapter, and Save later reuses it to
                // write the table. Save therefore depends on this method having run first, and a
                // later call replaces the adapter for every caller.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dataTable);
                // dataTable is the table filled through the out parameter of
                // GetSPTableEtDataAdapter, returned alongside the adapter stored above.
                return dataTable;
            }
            // Reached only when mefIdList is null or empty.
            return null;
        }

        /// <summary>
        /// Procédure retournant la ligne NESTDET d'une pièce non incluse dans les barres de nestings
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns>Le résultat de la procédure</returns>
        public static DbDataReader GetReaderNestdetForPartNotInBar(int mefId)
        {
            DbCommand cmd;
            string strCmd = "";
            // The query is built line by line with Environment.NewLine separators, and each column
            // after the first begins with a comma, so a new column keeps that form and must be
            // added before the FROM line.
            strCmd += "SELECT " + Environment.NewLine;
            strCmd += " NEST.NES_ID" + Environment.NewLine;
            strCmd += ",MEF.NED_ID" + Environment.NewLine;

            strCmd += ",PJ.PR_ID" + Environment.NewLine;
            strCmd += ",PJ.PR_NAM" + Environment.NewLine;

            strCmd += ",WS.WS_ID" + Environment.NewLine;
            strCmd += ",WS.WS_NAM" + Environment.NewLine;

            // Alliage d'éléments
            if (!Param.bPreAssemblage)
            {
                strCmd += ",PCE.DEFAULT_MAT_COD_ID " + Environment.NewLine;
            }
            // Alliage sans Spécificite des produits (Special Location)
            else
            {
                strCmd += ",PCE.MAT_COD_ID as DEFAULT_MAT_COD_ID " + Environment.NewLine;
            }
            strCmd += ",PCE.MAT_COD_ID" + Environment.NewLine;
            strCmd += ",PCE.PCE_ID" + Environment.NewLine;
            strCmd += ",PCE.ASS_ID" + Environment.NewLine;

            // Pas de Spécificité des produits
            if (Param.bPreAssemblage)
            {
                // These three NWP_WS_ID_NEXT_PHASE columns exist only when Param.bPreAssemblage is
                // true: phase 1 repeats the row's own workstation and phases 2 and 3 are NULL;
                // otherwise the result has no such columns, so readers must not assume them.
                strCmd += ",WS.WS_ID as NWP_WS_ID_NEXT_PHASE1" + Environment.NewLine;
                strCmd += ",NULL as NWP_WS_ID_NEXT_PHASE2" + Environment.NewLine;
                strCmd += ",NULL as NWP_WS_ID_NEXT_PHASE3" + Environment.NewLine;
            }

            strCmd += ",NEST.BOO_GUID" + Environment.NewLine;

            // MEF is the detail table filtered by the WHERE clause; every other table is reached
            // from it.
            strCmd += "FROM PLM_T_BOO_NESTDET AS MEF" + Environment.NewLine;
            // The two inner joins tie the detail row's assembly to workstations through the split
            // views, so a detail row whose assembly has several split rows comes back as several
            // result rows, and one with no split row comes back as none.
            strCmd += "INNER JOIN PLM_V_WS_SPLIT_BOM AS SPLIT ON (MEF.ASS_ID = SPLIT.ASS_ID)" + Environment.NewLine;
            strCmd += "INNER JOIN PLM_V_WS_SPLIT_PIECE AS A1 ON(SPLIT.WS_ID = A1.WS_ID)" + Environment.NewLine;
            strCmd += "INNER JOIN PLM_V_BOO_ERROR_MEF AS PCE ON" + Environment.NewLine;
            strCmd += " (" + Environment.NewLine;
            strCmd += " PCE.PCE_ID = MEF.PCE_ID" + Environment.NewLine;
            // A piece is kept when either phase is unknown or its phase is at or after the supply
            // phase; for example with SUPPLY_PHASE_ID 2 a piece at phase 3 or 2 is kept and a
            // piece at phase 1 is dropped.
            strCmd += "AND (SPLIT.SUPPLY_PHASE_ID IS NULL OR PCE.PRF_PHASE_ID IS NULL OR PCE.PRF_PHASE_ID >= SPLIT.SUPPLY_PHASE_ID )" + Environment.NewLine;
            strCmd += " ) " + Environment.NewLine;
            // The outer joins keep the row even when the related group, workstation, project,
            // assembly, drawing or nesting is missing; the selected columns from those tables are
            // then NULL.
            strCmd += "LEFT OUTER JOIN PLM_T_GRP       AS GRP ON(MEF.GRP_ID = GRP.GRP_ID)" + Environment.NewLine;

            // Informations sur la localisation
            strCmd += "LEFT OUTER JOIN PLM_T_WS        AS WS  ON(A1.WS_ID  = WS.WS_ID)" + Environment.NewLine;
            strCmd += "LEFT OUTER JOIN PLM_T_PROJECT   AS PJ  ON(WS.PR_ID  = PJ.PR_ID)" + Environment.NewLine;

            strCmd += "LEFT OUTER JOIN PLM_T_ASS AS ASS ON (ASS.ASS_ID = PCE.ASS_ID)" + Environment.NewLine;

            // Permet de récupérer le nom du fichier de dessin
            strCmd += "LEFT OUTER JOIN PLM_T_DWG_SAME AS DWG ON (DWG.DWG_ID = PCE.DWG_ID)" + Environment.NewLine;

            // Nesting
            strCmd += "LEFT OUTER JOIN PLM_T_NEST AS NEST ON (NEST.NES_ID = MEF.NES_ID)" + Environment.NewLine;

            // The mefId argument is bound to @NED_ID and compared with MEF.NED_ID, so it is a
            // detail row id, and it is the only value passed in as a parameter.
            strCmd += "WHERE MEF.NED_ID = @NED_ID" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
            ConnexionManager.PlmMain.AddParameter(cmd, "@NED_ID", DbType.Int32, mefId);
            // The reader is returned unread, so consuming and disposing it falls to the caller.
            return ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// Méthode permettant d'aligner les informations d'un nestdetRow vers un autre
        /// On ne garde que les informations concernant la découpe d'une pièce (nome, alliages, tolérances, ...)
        /// </summary>
        /// <param name="nestdetTable">Table des nestdetRow</param>
        /// <param name="nestdetRowProvisoire">NestdetRow issu d'une phase de prenesting</param>
        /// <returns>Le nestdetRow finalisé pour la nesting</returns>
        public static Nestdet_Row CopyNestDetRow(Nestdet_Table nestdetTable, Nestdet_Row nestdetRowProvisoire)
        {
            // The new row is built on the target table's underlying DataTable; this method does
            // not call nestdetTable.NewRow itself, unlike NewNestdetRowBase.
            Nestdet_Row nestdetRow = new Nestdet_Row(nestdetTable.GetTable());
            nestdetRow.CNT_ID = nestdetRowProvisoire.CNT_ID;
            nestdetRow.COM_ID = nestdetRowProvisoire.COM_ID;
            nestdetRow.COM_STD = nestdetRowProvisoire.COM_STD;
            nestdetRow.COM_NAM = nestdetRowProvisoire.COM_NAM;
            nestdetRow.CNT_NAM = nestdetRowProvisoire.CNT_NAM;
            nestdetRow.DWG_ID = nestdetRowProvisoire.DWG_ID;
            nestdetRow.DWG_NAM = nestdetRowProvisoire.DWG_NAM;
            nestdetRow.ASS_ID = nestdetRowProvisoire.ASS_ID;
            nestdetRow.ASS_NAM = nestdetRowProvisoire.ASS_NAM;
            nestdetRow.ASS_CAT_NAM = nestdetRowProvisoire.ASS_CAT_NAM;
            nestdetRow.PCE_ID = nestdetRowProvisoire.PCE_ID;

            // PCE_NAM is copied only when the target row exposes that property, and it is read
            // from the source through the indexer and converted with ToString rather than through
            // a typed property.
            if (nestdetRow.ContainProperty("PCE_NAM"))
            {
                nestdetRow.PCE_NAM = nestdetRowProvisoire["PCE_NAM"].ToString();
            }

            nestdetRow.WS_ID = nestdetRowProvisoire.WS_ID;
            nestdetRow.WS_NAM = nestdetRowProvisoire.WS_NAM;

            // Phase and job fields are copied only when Param.bPhase is set; otherwise they keep
            // whatever the new row was created with.
            if (Param.bPhase)
            {

                nestdetRow.FAS_ID = nestdetRowProvisoire.FAS_ID;
                nestdetRow.FAS_NAM = nestdetRowProvisoire.FAS_NAM;
                nestdetRow.JOB_ID = nestdetRowProvisoire.JOB_ID;
                nestdetRow.JOB_NAM = nestdetRowProvisoire.JOB_NAM;

            }

            // From here the profile, material, treatment, paint, dimensions, quantities and the
            // NWP cutting settings are carried over field by field, so a column added to the row
            // class is not copied unless it is added to this list.
            nestdetRow.PRF_ID = nestdetRowProvisoire.PRF_ID;

            nestdetRow.TRT_ID = nestdetRowProvisoire.TRT_ID;
            nestdetRow.MAT_ID = nestdetRowProvisoire.MAT_ID;
            nestdetRow.PNT_ID = nestdetRowProvisoire.PNT_ID;
            nestdetRow.PRF_NAM = nestdetRowProvisoire.PRF_NAM;
            nestdetRow.MAT_NAM = nestdetRowProvisoire.MAT_NAM;
            nestdetRow.TRT_NOM = nestdetRowProvisoire.TRT_NOM;
            nestdetRow.PNT_NOM = nestdetRowProvisoire.PNT_NOM;
            nestdetRow.PCE_LEN = nestdetRowProvisoire.PCE_LEN;
            nestdetRow.PCE_WDT = nestdetRowProvisoire.PCE_WDT;
            nestdetRow.PCE_UNI = nestdetRowProvisoire.PCE_UNI;
            nestdetRow.NED_QTY = nestdetRowProvisoire.NED_QTY;
            nestdetRow.PCE_CAM = nestdetRowProvisoire.PCE_CAM;

            nestdetRow.PRF_CAT = nestdetRowProvisoire.PRF_CAT;
            nestdetRow.PCE_REV = nestdetRowProvisoire.PCE_REV;
            nestdetRow.PRF_B = nestdetRowProvisoire.PRF_B;
            nestdetRow.PRF_PDS = nestdetRowProvisoire.PRF_PDS;
            nestdetRow.PRF_H = nestdetRowProvisoire.PRF_H;
            nestdetRow.NWP_SX = nestdetRowProvisoire.NWP_SX;
            nestdetRow.NWP_SY = nestdetRowProvisoire.NWP_SY;
            nestdetRow.NWP_SXY = nestdetRowProvisoire.NWP_SXY;
            nestdetRow.NWP_ROT = nestdetRowProvisoire.NWP_ROT;
            nestdetRow.NWP_R90 = nestdetRowProvisoire.NWP_R90;
            nestdetRow.NWP_U_MGT = nestdetRowProvisoire.NWP_U_MGT;
            nestdetRow.NWP_ECD = nestdetRowProvisoire.NWP_ECD;
            nestdetRow.NWP_ECG = nestdetRowProvisoire.NWP_ECG;
            nestdetRow.NWP_ECH = nestdetRowProvisoire.NWP_ECH;
            nestdetRow.NWP_ECB = nestdetRowProvisoire.NWP_ECB;
            nestdetRow.NWP_ECA = nestdetRowProvisoire.NWP_ECA;

            nestdetRow.PCE_REV = nestdetRowProvisoire.PCE_REV;
            nestdetRow.BOO_UPDATE_NIV = nestdetRowProvisoire.BOO_UPDATE_NIV;
            nestdetRow.QTY_USE = nestdetRowProvisoire.QTY_USE;
            nestdetRow.DWG_CAT = nestdetRowProvisoire.DWG_CAT;
            nestdetRow.DWG_CAT_LIB = nestdetRowProvisoire.DWG_CAT_LIB;
            nestdetRow.PCE_DORREVIK = nestdetRowProvisoire.PCE_DORREVIK;
            nestdetRow.GRP_ID = nestdetRowProvisoire.GRP_ID;
            nestdetRow.GRP_NAM = nestdetRowProvisoire.GRP_NAM;
            nestdetRow.TOL_COD_LIST = nestdetRowProvisoire.TOL_COD_LIST;
            nestdetRow.PNT_SYMX = nestdetRowProvisoire.PNT_SYMX;
            nestdetRow.PNT_SYMY = nestdetRowProvisoire.PNT_SYMY;
            nestdetRow.PNT_SYMXY = nestdetRowProvisoire.PNT_SYMXY;
            nestdetRow.BOO_HAUNCH = nestdetRowProvisoire.BOO_HAUNCH;
            nestdetRow.NED_ERR = nestdetRowProvisoire.NED_ERR;
            nestdetRow.DEFAULT_MAT_COD_ID = nestdetRowProvisoire.DEFAULT_MAT_COD_ID;
            nestdetRow.MAT_COD_ID = nestdetRowProvisoire.MAT_COD_ID;
            nestdetRow.MAT_COD_NAM = nestdetRowProvisoire.MAT_COD_NAM;
            nestdetRow.PCE_PDS = nestdetRowProvisoire.PCE_PDS;
            nestdetRow.PCE_DES = nestdetRowProvisoire.PCE_DES;
            nestdetRow.PCE_CMT1 = nestdetRowProvisoire.PCE_CMT1;
            nestdetRow.PCE_CMT2 = nestdetRowProvisoire.PCE_CMT2;
            nestdetRow.PCE_CMT3 = nestdetRowProvisoire.PCE_CMT3;
            nestdetRow.PCE_APP = nestdetRowProvisoire.PCE_APP;
            nestdetRow.MacroHaunch = nestdetRowProvisoire.MacroHaunch;

            nestdetRow.ProductionEntityRow = nestdetRowProvisoire.ProductionEntityRow;

            // NED_ID and NES_ID are not among the copied fields, so the new row is not given the
            // provisional row's identity or nesting.
            nestdetRow.NED_STA = nestdetRowProvisoire.NED_STA;
            nestdetRow.PRF_A = nestdetRowProvisoire.PRF_A;
            nestdetRow.COM_FIN = nestdetRowProvisoire.COM_FIN;

            nestdetRow.COM_DES = nestdetRowProvisoire.COM_DES;
            nestdetRow.CNT_DES = nestdetRowProvisoire.CNT_DES;
            nestdetRow.DWG_DES = nestdetRowProvisoire.DWG_DES;
            nestdetRow.MAT_COD = nestdetRowProvisoire.MAT_COD;
            nestdetRow.PCE_COD = nestdetRowProvisoire.PCE_COD;
            nestdetRow.CLI_NAM = nestdetRowProvisoire.CLI_NAM;
            nestdetRow.COM_CMT1 = nestdetRowProvisoire.COM_CMT1;
            nestdetRow.COM_CMT2 = nestdetRowProvisoire.COM_CMT2;
            nestdetRow.COM_CMT3 = nestdetRowProvisoire.COM_CMT3;
            nestdetRow.ASS_TYP = nestdetRowProvisoire.ASS_TYP;
            nestdetRow.ASS_ENC = nestdetRowProvisoire.ASS_ENC;
            nestdetRow.ASS_CMT3 = nestdetRowProvisoire.ASS_CMT3;

            nestdetRow.COM_SRC = nestdetRowProvisoire.COM_SRC;
            nestdetRow.PCE_SRC = nestdetRowProvisoire.PCE_SRC;
            nestdetRow.NED_CTL_DISABLE = nestdetRowProvisoire.NED_CTL_DISABLE;

            // The provisional row's NED_ID is kept, converted with ToInt32, in NedIdProvisoire,
            // which is the link from the finalized row back to the row it came from.
            nestdetRow.NedIdProvisoire = nestdetRowProvisoire.NED_ID.ToInt32();

            nestdetRow.BOO_GUID = nestdetRowProvisoire.BOO_GUID;
            nestdetRow.NED_PRI = nestdetRowProvisoire.NED_PRI;
            nestdetRow.DEFAULT_NED_PRI = nestdetRowProvisoire.DEFAULT_NED_PRI;
            nestdetRow.RAT_NED_ID = nestdetRowProvisoire.RAT_NED_ID;
            nestdetRow.WS_ID_SEC = nestdetRowProvisoire.WS_ID_SEC;
            nestdetRow.NED_WS_SEC_MODE = nestdetRowProvisoire.NED_WS_SEC_MODE;
            nestdetRow.NED_WS_SEC_LEN = nestdetRowProvisoire.NED_WS_SEC_LEN;
            nestdetRow.NED_AUTO = nestdetRowProvisoire.NED_AUTO;
            nestdetRow.MAT_ID_SBT = nestdetRowProvisoire.MAT_ID_SBT;
            nestdetRow.PRF_ID_SBT = nestdetRowProvisoire.PRF_ID_SBT;
            nestdetRow.PCE_3D_CUT = nestdetRowProvisoire.PCE_3D_CUT;
            nestdetRow.PCE_3D_STATUS_EXPORT = nestdetRowProvisoire.PCE_3D_STATUS_EXPORT;

            return nestdetRow;
        }

        /// <summary>
        /// Méthode permettant de créer un nouveau nestdet à partir des informations  
        /// </summary>
        /// <param name="nestdetTable">Table qui recevra le nouveau nestdet</param>
        /// <param name="origin">Origine du clonage</param>
        /// <param name="ws">Nouveau poste de travail</param>
        /// <param name="qty">Nouvelle quantité</param>
        /// <returns>Le nestdetRow généré</returns>
        public static Nestdet_Row NewNestdetRowBase(Nestdet_Table nestdetTable, Nestdet_Row origin, object ws, int qty)
        {
            // Unlike CopyNestDetRow, this method clones every column of the origin table rather
            // than a chosen list.
            Nestdet_Row nestdetRow = new Nestdet_Row(nestdetTable.GetTable());

            // Copie les valeurs dans la ligne, en levant temporairement la lecture seule des colonnes.
            for (int index = 0; index < origin.Table.GetTable().Columns.Count; ++index)
            {
                // The loop walks the origin table's columns and looks each name up in the target
                // table, so every origin column other than NES_ID must exist in the target; a
                // missing name gives a null column and the ReadOnly access throws a
                // NullReferenceException.
                if (origin.Table.GetTable().Columns[index].ColumnName != "NES_ID")
                {
                    // ReadOnly is a property of the whole DataColumn, not of this row, so it is
                    // saved and put back after the write to keep the column's setting for every
                    // other row of the table.
                    var isReadOnly = nestdetRow.DataRow.Table.Columns[origin.Table.GetTable().Columns[index].ColumnName].ReadOnly;

                    nestdetRow.DataRow.Table.Columns[origin.Table.GetTable().Columns[index].ColumnName].ReadOnly = false;
                    nestdetRow[origin.Table.GetTable().Columns[index].ColumnName] = origin[origin.Table.GetTable().Columns[index].ColumnName];
                    nestdetRow.DataRow.Table.Columns[origin.Table.GetTable().Columns[index].ColumnName].ReadOnly = isReadOnly;
                }
            }
            
            // These overrides come after the loop so they replace the copied values; for example
            // an origin with NED_QTY 10 and QTY_USE 4, cloned with qty 3, gives NED_QTY 3 and
            // QTY_USE 0 on the new workstation.
            nestdetRow.QTY_USE = 0;
            nestdetRow.WS_ID = ws;
            nestdetRow.NED_QTY = qty;
            
            // The row is registered in nestdetTable only here, after all its values are set.
            nestdetTable.NewRow(nestdetRow);

            return nestdetRow;
        }

        // ------------------------------------------
        //               INFORMATIONS SQL
        // ------------------------------------------
        public static void DeleteAll()
        {
            // Removes every row of PLM_T_NEST through the main PLM connection, not only rows
            // linked to a given nesting.
            ConnexionManager.PlmMain.DeleteAll("PLM_T_NEST");
        }

        public static int NbEnregistrement()
        {
            // Returns the row count of PLM_T_NEST, the same table DeleteAll clears.
            return ConnexionManager.PlmMain.GetRowCount("PLM_T_NEST");
        }

        // ------------------------------------------
        //   SAUVEGARDE DES NESTDET_ROW EN BASE SQL
        // ------------------------------------------

        /// <summary>
        /// Enregistrement du NESTDET_ROW en base SQL
        /// </summary>
        public static void Save(Nestdet_Table tblNestdet)
        {
            // This saves through the adapter left in dataAdapter by the last
            // GetProjectContractForCutPartByNedIds call, so its commands must match this table.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblNestdet);
        }
        // ------------------------------------------
        //                    OUTILS
        // ------------------------------------------

        /// <summary>
        /// Recherche de l'index d'un NesdetRow dans la liste.
        /// </summary> 
        /// <param name="bradavan">Liste de NesdetRow utilisé pour la recherche.</param> 
        /// <param name="nestdetRow">NesdetRow à recherché.</param>  
        public static int IndexNestDetRow(IList<Nestdet_Row> bradavan, Nestdet_Row nestdetRow, bool testnesId)
        {
            // Linear scan that returns the index of the first matching row, or -1 when none
            // matches or the list is empty.
            for (int index = 0; index < bradavan.Count; index++)
            {
                Nestdet_Row ndr = bradavan[index];

                // The static Equals treats two nulls as equal and compares boxed values by type as
                // well, so an int and a long both holding 5 do not match; when testnesId is false
                // NES_ID is ignored and rows from different nestings can match.
                if ((!testnesId || Equals(ndr.NES_ID, nestdetRow.NES_ID)) 
                    && Equals(ndr.DWG_ID, nestdetRow.DWG_ID) 
                    && Equals(ndr.ASS_ID, nestdetRow.ASS_ID) 
                    && Equals(ndr.PCE_ID, nestdetRow.PCE_ID) 
                    && Equals(ndr.FAS_ID, nestdetRow.FAS_ID) 
                    && Equals(ndr.JOB_ID, nestdetRow.JOB_ID) 
                    && Equals(ndr.WS_ID, nestdetRow.WS_ID))
                {
                    return index;
                }
            }

            return -1;
        }
    }
}
