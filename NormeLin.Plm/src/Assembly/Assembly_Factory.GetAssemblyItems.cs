/*
 * Builds T-SQL batches for assemblies, their parts, their linked external files and imported
 * production lines, runs each through ConnexionManager and hands back the rows as a DataTable.
 * GetAssemblyItems and GetFirstAssemblyItems use ConnexionManager.Default, and the other four
 * methods use ConnexionManager.PlmMain. Every method except GetExternalGuid stores the adapter it
 * gets back in the shared dataAdapter member, so each such call replaces the adapter of the call
 * before. None of the methods calls another, so they can run in any order, but they handle errors
 * differently: three return null on any exception, one rethrows and two have no handler at all.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Cn;
using ValvoNia;
using NormeLin;
using ValvoNia.Base;
using ValvoNia;

namespace NormeLin.Plm.Assembly
{
    public static partial class Assembly_Factory
    {

        #region GetAssembly


        // recupere liste des pieces filles d'un assemblage
        public static DataTable GetAssemblyItems(int ASS_ID)
        {
            // Runs one batch that first fills two totals into variables and then lists the
            // assembly's consumable or Type 5 parts, with both totals repeated on every row.
            SP_DataTable Result = null;
            DbCommand cmd = null;
            string Sql = "";
            // recupere la liste des pieces constituant l'assemblage
            // integration des dwg trait et machine 
            // nbBout contient le nombre de Pieces distinctes ici
            Sql = Sql + "declare @NBbOut Int"+ System.Environment.NewLine;
            Sql = Sql + "declare @NbTraitState int" + System.Environment.NewLine;
            Sql = Sql + "declare @iNbTraitState int" + System.Environment.NewLine;
            Sql = Sql + "declare @NbMachState int" + System.Environment.NewLine;
            Sql = Sql + "declare @iNbMachState int" + System.Environment.NewLine;
            Sql = Sql + "declare @SResetTraitement float"+System.Environment.NewLine;

            // count(PRO_ID) counts detail rows, not distinct profiles, so a profile used by two
            // details of the assembly adds 2, and an assembly with no details gives 0.
            Sql = Sql + " SELECT @NBbOut = count(profil.PRO_ID) FROM [dbo].[assemblydetail] AS detail" + System.Environment.NewLine;
            Sql = Sql + " inner join [dbo].[Profil] AS profil on detail.PRO_ID =profil.PRO_ID 	" + System.Environment.NewLine;
            Sql = Sql + " where detail.ASS_ID=@pass" + System.Environment.NewLine;

            // PVAL_TEXT is converted to float on assignment, so non-numeric text stops the batch
            // with a conversion error; if no row matches, the variable stays NULL and every
            // TRA_STATE < NULL test fails, giving a count of 0.
            Sql = Sql + " SELECT @SResetTraitement=pval.PVAL_TEXT FROM[dbo].[Parameter_Value]  AS pval  " + System.Environment.NewLine;
            Sql = Sql + " WHERE pval.PARAM_NAME = 'XmlGcodeRaz' " + System.Environment.NewLine;
            Sql = Sql + " declare @NbTraitState2 int" + System.Environment.NewLine;
            Sql = Sql + " set @NbTraitState2 = " + System.Environment.NewLine;
            // Counts treatment-state rows over the details of assembly @pass, like @NBbOut above.
            Sql = Sql + " (select count(*) from dbo.traitstates as trait" + System.Environment.NewLine;
            Sql = Sql + " inner join [dbo].[AssemblyDetail] AS asspo on asspo.ASSDET_ID = trait.TRA_RELIER_ID" + System.Environment.NewLine;
            Sql = Sql + " INNER JOIN [dbo].[Profil] as prof On prof.PRO_ID = asspo.PRO_ID" + System.Environment.NewLine;
            Sql = Sql + " INNER JOIN [dbo].[TraitMach] as TraitMach On TraitMach.TRA_ID = trait.TRA_ID" + System.Environment.NewLine;
            // This count keeps only profiles with IsConsumable = 0, while the final listing keeps
            // consumables or Type 5, so NbrePiecesWithTreatment need not describe the rows it is
            // shown on.
            Sql = Sql + " where prof.IsConsumable = 0 and asspo.ASS_ID=@pass" + System.Environment.NewLine;
            // The pattern needs a space right before machineName=, so text that starts with
            // machineName= does not match.
            Sql = Sql + " and[TRA_INFOCOMPLEMENTAIREXML] like '% machineName=%'" + System.Environment.NewLine;
            Sql = Sql + " and[TraitMach].TRA_STATE < @SResetTraitement" + System.Environment.NewLine;
            // The != 4 test is applied before the OR group, so a row of link type 4 is dropped
            // even when its profile's DBRef starts with one of the listed prefixes; for example,
            // type 31 is kept, and type 7 is kept only through the DBRef prefixes.
            Sql = Sql + " and trait.TRAIT_RELIER_TYPE_ID != 4 and " + System.Environment.NewLine;
            Sql = Sql + " (trait.TRAIT_RELIER_TYPE_ID  in (0,31) OR" + System.Environment.NewLine;
            Sql = Sql + " (prof.DBRef like 'CMA%' OR prof.DBRef like 'CAEHI%')" + System.Environment.NewLine;
            Sql = Sql + " ))" + System.Environment.NewLine;
            // liste des pieces et pour chaque piece le nombre d'opérations de traitement pour chaque piece       
            Sql = Sql + "print 'step 2'" + System.Environment.NewLine;
            Sql = Sql + "SELECT" + System.Environment.NewLine;
            Sql = Sql + "prof.PRO_ID," + System.Environment.NewLine;
            Sql = Sql + "prof.Description," + System.Environment.NewLine;
            Sql = Sql + "asspo.assdet_REF," + System.Environment.NewLine;
            Sql = Sql + "asspo.assDet_Quantite," + System.Environment.NewLine;
            // Both totals are copied onto each row, so when no part passes the filter the table is
            // empty and the totals cannot be read from it.
            Sql = Sql + "@NBbOut AS NbrePieces," + System.Environment.NewLine;
            Sql = Sql + "@NbTraitState2 AS NbrePiecesWithTreatment," + System.Environment.NewLine;
            // ISNULL turns a missing AvisTraitement match into 0 in Avis, while AvisName stays
            // NULL for the same row.
            Sql = Sql + "isnull(avgTrait.AVIS_ID, 0) AS 'Avis', " + System.Environment.NewLine;
            Sql = Sql + "avgTrait.AVIS_NAME 'AvisName'," + System.Environment.NewLine;

            Sql = Sql + "		prof.DBRef" + System.Environment.NewLine;

            Sql = Sql + "FROM" + System.Environment.NewLine;
            Sql = Sql + "[dbo].[assemblydetail] AS asspo" + System.Environment.NewLine;
            Sql = Sql + "INNER JOIN" + System.Environment.NewLine;
            Sql = Sql + "[dbo].[Profil] AS prof ON asspo.PRO_ID = prof.PRO_ID" + System.Environment.NewLine;
            Sql = Sql + "LEFT OUTER JOIN" + System.Environment.NewLine;
            Sql = Sql + "[dbo].[AvisTraitement] AS avgTrait ON avgTrait.AVIS_ID = asspo.AVIS_ID" + System.Environment.NewLine;
            Sql = Sql + "where ((prof.IsConsumable = 1) OR(prof.[Type] in (5)))  and asspo.ASS_ID=@pass " + System.Environment.NewLine;
            // Rows with the same WorkshopComposition come back in no fixed order.
            Sql = Sql + "order by asspo.WorkshopComposition" + System.Environment.NewLine;
            
            // The single @pass parameter feeds all three places that filter on the assembly; with
            // no try block, database errors go straight to the caller.
            cmd = ConnexionManager.Default.GetCommand(Sql);
            ConnexionManager.Default.AddParameter(cmd, "@pass", DbType.Int32, ASS_ID);
            // The adapter returned here replaces whatever dataAdapter held from an earlier call.
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out Result);
            return Result;
        }

        public static DataTable GetFirstAssemblyItems(int ASS_ID)
        {
            // Same batch as GetAssemblyItems, except that the reference and quantity shown come
            // from the detail that each listed detail points to.
            SP_DataTable Result = null;
            DbCommand cmd = null;
            string Sql = "";
            // recupere la liste des pieces constituant l'assemblage
            // integration des dwg trait et machine 
            // nbBout contient le nombre de Pieces distinctes ici
            Sql = Sql + "declare @NBbOut Int" + System.Environment.NewLine;
            Sql = Sql + "declare @NbTraitState int" + System.Environment.NewLine;
            Sql = Sql + "declare @iNbTraitState int" + System.Environment.NewLine;
            Sql = Sql + "declare @NbMachState int" + System.Environment.NewLine;
            Sql = Sql + "declare @iNbMachState int" + System.Environment.NewLine;
            Sql = Sql + "declare @SResetTraitement float" + System.Environment.NewLine;

            Sql = Sql + " SELECT @NBbOut = count(profil.PRO_ID) FROM [dbo].[assemblydetail] AS detail" + System.Environment.NewLine;
            Sql = Sql + " inner join [dbo].[Profil] AS profil on detail.PRO_ID =profil.PRO_ID 	" + System.Environment.NewLine;
            Sql = Sql + " where detail.ASS_ID=@pass" + System.Environment.NewLine;

            Sql = Sql + " SELECT @SResetTraitement=pval.PVAL_TEXT FROM[dbo].[Parameter_Value]  AS pval  " + System.Environment.NewLine;
            Sql = Sql + " WHERE pval.PARAM_NAME = 'XmlGcodeRaz' " + System.Environment.NewLine;
            Sql = Sql + " declare @NbTraitState2 int" + System.Environment.NewLine;
            Sql = Sql + " set @NbTraitState2 = " + System.Environment.NewLine;
            // Counts for assembly @pass only, as in GetAssemblyItems.
            Sql = Sql + " (select count(*) from dbo.traitstates as trait" + System.Environment.NewLine;
            Sql = Sql + " inner join [dbo].[AssemblyDetail] AS asspo on asspo.ASSDET_ID = trait.TRA_RELIER_ID" + System.Environment.NewLine;
            Sql = Sql + " INNER JOIN [dbo].[Profil] as prof On prof.PRO_ID = asspo.PRO_ID" + System.Environment.NewLine;
            Sql = Sql + " INNER JOIN [dbo].[TraitMach] as TraitMach On TraitMach.TRA_ID = trait.TRA_ID" + System.Environment.NewLine;
            Sql = Sql + " where prof.IsConsumable = 0 and asspo.ASS_ID=@pass" + System.Environment.NewLine;
            Sql = Sql + " and[TRA_INFOCOMPLEMENTAIREXML] like '% machineName=%'" + System.Environment.NewLine;
            Sql = Sql + " and[TraitMach].TRA_STATE < @SResetTraitement" + System.Environment.NewLine;
            Sql = Sql + " and trait.TRAIT_RELIER_TYPE_ID != 4 and " + System.Environment.NewLine;
            Sql = Sql + " (trait.TRAIT_RELIER_TYPE_ID  in (0,31) OR" + System.Environment.NewLine;
            Sql = Sql + " (prof.DBRef like 'CMA%' OR prof.DBRef like 'CAEHI%')" + System.Environment.NewLine;
            Sql = Sql + " ))" + System.Environment.NewLine;
            // liste des pieces et pour chaque piece le nombre d'opérations de traitement pour chaque piece       
            Sql = Sql + "print 'step 2'" + System.Environment.NewLine;
            Sql = Sql + "SELECT" + System.Environment.NewLine;
            Sql = Sql + "prof.PRO_ID," + System.Environment.NewLine;
            Sql = Sql + "prof.Description," + System.Environment.NewLine;
            // These two columns are read from the detail named by ASSDET_FIRSTREL, not from the
            // listed detail itself.
            Sql = Sql + "ass_det_firstAss.assdet_REF," + System.Environment.NewLine;
            Sql = Sql + "ass_det_firstAss.assDet_Quantite," + System.Environment.NewLine;
            Sql = Sql + "@NBbOut AS NbrePieces," + System.Environment.NewLine;
            Sql = Sql + "@NbTraitState2 AS NbrePiecesWithTreatment," + System.Environment.NewLine;
            Sql = Sql + "ISNULL(avgTrait.AVIS_ID, 0) AS 'Avis', " + System.Environment.NewLine;
            Sql = Sql + "avgTrait.AVIS_NAME 'AvisName'," + System.Environment.NewLine;

            Sql = Sql + "prof.DBRef" + System.Environment.NewLine;

            Sql = Sql + "FROM" + System.Environment.NewLine;
            Sql = Sql + "[dbo].[assemblydetail] AS asspo" + System.Environment.NewLine;
            Sql = Sql + "INNER JOIN" + System.Environment.NewLine;
            Sql = Sql + "[dbo].[Profil] AS prof ON asspo.PRO_ID = prof.PRO_ID" + System.Environment.NewLine;
            Sql = Sql + "    LEFT OUTER JOIN" + System.Environment.NewLine;
            // Left join, so a detail whose ASSDET_FIRSTREL is NULL or matches nothing still
            // appears, with NULL reference and quantity; for example, detail 40 with
            // ASSDET_FIRSTREL 12 shows the reference and quantity of detail 12.
            Sql = Sql + "    [dbo].[assemblydetail] AS ass_det_firstAss on ass_det_firstAss.ASSDET_ID = asspo.ASSDET_FIRSTREL" + System.Environment.NewLine;
            Sql = Sql + "LEFT OUTER JOIN" + System.Environment.NewLine;
            Sql = Sql + "[dbo].[AvisTraitement] AS avgTrait ON avgTrait.AVIS_ID = asspo.AVIS_ID" + System.Environment.NewLine;
            // Filtering and ordering still use the listed details of @pass, so the rows returned
            // are the same as in GetAssemblyItems and only the two borrowed columns differ.
            Sql = Sql + "where ((prof.IsConsumable = 1) OR(prof.[Type] in (5)))  and asspo.ASS_ID=@pass " + System.Environment.NewLine;
            Sql = Sql + "order by asspo.WorkshopComposition" + System.Environment.NewLine;

            cmd = ConnexionManager.Default.GetCommand(Sql);
            ConnexionManager.Default.AddParameter(cmd, "@pass", DbType.Int32, ASS_ID);            
            // As in GetAssemblyItems, there is no handler, so failures reach the caller and
            // dataAdapter is only replaced on success.
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out Result);
            return Result;
        }
        #endregion

        #region GetExternalGuid
        //sélection info des éléments s'il existe un coupe et si le dossier existe
        public static System.Data.DataTable GetExternalGuid(int dwgId = -1, int assId = -1)
        {
            // Joins each stored file to its share folder, its external entry and its document
            // type, then adds profile, archive and assembly detail data, optionally narrowed to
            // one assembly and/or one profile.
            System.Data.DataTable resultTable = null;
            String Sql = String.Empty;
            Sql += "-- Sélection donnée pour l'assemblage -- NormeLin.Plm.dll" + System.Environment.NewLine;
            Sql += "SELECT " + System.Environment.NewLine;
            Sql += "Folder.FILEFOLDER_ID," + System.Environment.NewLine;
            Sql += "Folder.Server_Path, " + System.Environment.NewLine;
            Sql += "filebinary.FIL_PATH," + System.Environment.NewLine;
            Sql += "Folder.MIME_TYPE_ID," + System.Environment.NewLine;
            Sql += "ExternalInfo.ExternalGuid," + System.Environment.NewLine;
            Sql += "ExternalInfo.ExternalInfoIsExist," + System.Environment.NewLine;
            Sql += "Profil.PRO_ID," + System.Environment.NewLine;
            Sql += "Profil.DESCRIPTION ASS_DESCRIPTION," + System.Environment.NewLine;
            Sql += "ExternalInfo.InstalledApplicationsKey," + System.Environment.NewLine;
            Sql += "ExternalInfo.InstalledApplicationsKeyOnServer ," + System.Environment.NewLine;
            Sql += "ExternalInfo.InstalledApplicationsKeyExist ," + System.Environment.NewLine;
            Sql += "assemblydetail.Description DwgDescription," + System.Environment.NewLine;
            Sql += "DocumentTypeAutocadCyclone.DocumentType AS TYPE_DESIGN," + System.Environment.NewLine;
            Sql += "filebinary.FIL_AUTHOR ," + System.Environment.NewLine;
            Sql += "filebinary.FIL_VERSION," + System.Environment.NewLine;
            Sql += "filebinary.FIL_NAME," + System.Environment.NewLine;
            Sql += "filebinary.FIL_DATE," + System.Environment.NewLine;
            Sql += "filebinary.FIL_COMMENT," + System.Environment.NewLine;
            Sql += "Objectarchived.isArchived" + System.Environment.NewLine;
            Sql += "FROM ((((dbo.FileBinary filebinary" + System.Environment.NewLine;
            // Both share tables are read through a three-part name in another database, so that
            // database must be reachable on the same server connection.
            Sql += "INNER JOIN ExternalBase.Microdynamique.Mwd_ShareManager Folder" + System.Environment.NewLine;
            Sql += "ON filebinary.FILEFOLDER_ID = Folder.FILEFOLDER_ID)" + System.Environment.NewLine;
            Sql += "INNER JOIN ExternalBase.Microdynamique.Mwd_ShareManager_Ext ExternalInfo" + System.Environment.NewLine;
            // An external entry matches only when its EXT_NAME equals the file's FILEREF and it
            // sits in the same folder as the file.
            Sql += "ON filebinary.FILEREF = ExternalInfo.EXT_NAME AND (Folder.FILEFOLDER_ID = ExternalInfo.FILEFOLDER_ID))" + System.Environment.NewLine;
            Sql += "INNER JOIN dbo.DocumentTypeAutocadCyclone" + System.Environment.NewLine;
            Sql += "ON ExternalInfo.My3dMaxManagerKey = dbo.DocumentTypeAutocadCyclone.MyDocumentKey)" + System.Environment.NewLine;
            // The profile is found by comparing the external key with PRO_ID; as a left join it
            // keeps files with no profile, but only when no WHERE filter is added.
            Sql += "LEFT OUTER JOIN Profil ON ExternalInfo.My3dMaxManagerKey = Profil.PRO_ID)" + System.Environment.NewLine;
            Sql += "LEFT OUTER JOIN Objectarchived" + System.Environment.NewLine;
            // Either side of each OR can match, so one file can meet several archive rows and come
            // back once per match; when none match, isArchived is NULL.
            Sql += "ON (Folder.FILEFOLDER_ID = Objectarchived.FILEFOLDER_ID OR filebinary.FILEFOLDER_ID = Objectarchived.FILEFOLDER_ID)" + System.Environment.NewLine;
            Sql += "AND (filebinary.FILEREF = Objectarchived.FILEREF OR Folder.FILE_NAME = Objectarchived.FILEREF)" + System.Environment.NewLine;
            // Every assembly detail that uses the profile adds its own copy of the file row, so a
            // profile used by three details gives three rows.
            Sql += "LEFT OUTER JOIN assemblydetail ON Profil.PRO_ID = assemblydetail.PRO_ID" + System.Environment.NewLine;

            // Any value of 0 or less means no filter, so the defaults return every row; for
            // example, assId = 12 and dwgId = -1 add only "WHERE Profil.ASS_ID = 12".
            if (assId > 0 || dwgId > 0)
            {
                Sql += "WHERE" + System.Environment.NewLine;
                if (assId > 0)
                {
                    // assId is a positive int here, so ToString puts plain digits into the text.
                    Sql += "Profil.ASS_ID = " + assId.ToString() + System.Environment.NewLine;
                }
                if (dwgId > 0) {
                    // AND is written only when both filters are present; for example, assId = 12
                    // and dwgId = 7 give "Profil.ASS_ID = 12 AND Profil.PRO_ID = 7".
                    if (assId > 0)
                    {
                        Sql += "AND" + System.Environment.NewLine;
                    }
                    Sql += "Profil.PRO_ID = " + dwgId.ToString() + System.Environment.NewLine;
                }
            }

            try
            {
                SP_DataTable resultSpTable = null;
                // This overload takes the SQL text directly, and its returned adapter is not kept,
                // so dataAdapter is left unchanged.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(Sql, out resultSpTable);
                resultTable = resultSpTable;
            }
            catch
            {
                // Any exception gives null, while a query that runs but finds nothing gives an
                // empty table, so callers must check for null before reading rows.
                resultTable = null;
            }
            return resultTable;
        }
        #endregion

        /// <summary>
        /// Lists the SW_PART, SW_ASSEMBLAGE and SW_ASSEMBLAGE_SMALL documents linked to the
        /// profiles of one assembly, with file, share, archive and detail data, then adds two
        /// looked-up path columns to each row.
        /// </summary>
        public static System.Data.DataTable GetAssemblyPartItems(int assId)
        {
            String Sql = String.Empty;

            Sql += "select *," + System.Environment.NewLine;
            // Both lookups match the row's EXT_NAME with a folder's FILE_NAME; if no folder
            // matches, the column is NULL, and if more than one does, the scalar subquery raises
            // an error that the catch below turns into null.
            Sql += "(select filebinary2.FIL_PATH from filebinary filebinary2 inner join dbo.FILEFOLDER filefolder2 on filebinary2.FILEFOLDER_ID = filefolder2.FILEFOLDER_ID where Fil_ExternalProInfo2.EXT_NAME = filefolder2.FILE_NAME) as RFA_PATH," + System.Environment.NewLine;
            Sql += "(SELECT servershare2.[Server_Path] FROM ExternalBase.Microdynamique.Mwd_ShareManager servershare2 inner join dbo.FILEFOLDER filefolder2 on  filefolder2.FILEFOLDER_ID  = servershare2.FILEFOLDER_ID where Fil_ExternalProInfo2.EXT_NAME = filefolder2.FILE_NAME) as RFA_SERVPATH" + System.Environment.NewLine;
            Sql += "from (" + System.Environment.NewLine;

            Sql += "select" + System.Environment.NewLine;
            Sql += "Fil_ExternalProInfo.ExternalGuid," + System.Environment.NewLine;
            Sql += "Fil_ExternalProInfo.ExternalInfoIsExist," + System.Environment.NewLine;
            Sql += "Fil_ExternalProInfo.InstalledApplicationsKey," + System.Environment.NewLine;
            Sql += "Fil_ExternalProInfo.InstalledApplicationsKeyOnServer," + System.Environment.NewLine;
            Sql += "Fil_ExternalProInfo.InstalledApplicationsKeyExist," + System.Environment.NewLine;
            Sql += "filebinary.FIL_PATH," + System.Environment.NewLine;
            Sql += "shareManager.Server_Path," + System.Environment.NewLine;
            Sql += "filebinary.FIL_AUTHOR," + System.Environment.NewLine;
            Sql += "filebinary.FIL_VERSION," + System.Environment.NewLine;
            Sql += "filebinary.FIL_NAME," + System.Environment.NewLine;
            Sql += "filebinary.FIL_DATE," + System.Environment.NewLine;
            Sql += "filebinary.FIL_COMMENT," + System.Environment.NewLine;
            Sql += "Objectarchived.isArchived," + System.Environment.NewLine;
            Sql += "profil.PRO_ID PRO_ID," + System.Environment.NewLine;
            Sql += "profil.DESCRIPTION," + System.Environment.NewLine;
            Sql += "assemblydetail.Description DwgDescription," + System.Environment.NewLine;
            Sql += "DocumentTypeAutocadCyclone.DocumentType AS TYPE_DESIGN" + System.Environment.NewLine;
            // The joins start from the external entries, so entries without a folder or file
            // survive the left joins with NULL file columns until the later inner joins.
            Sql += "FROM ((((Fil_ExternalProInfo" + System.Environment.NewLine;
            Sql += "LEFT JOIN FILEFOLDER" + System.Environment.NewLine;
            Sql += "ON FILEFOLDER.FILEFOLDER_ID = Fil_ExternalProInfo.FILEFOLDER_ID)" + System.Environment.NewLine;
            Sql += "LEFT JOIN FileBinary" + System.Environment.NewLine;
            Sql += "ON FileBinary.FILEFOLDER_ID = FILEFOLDER.FILEFOLDER_ID" + System.Environment.NewLine;
            Sql += "AND FileBinary.FILEREF = Fil_ExternalProInfo.EXT_NAME)" + System.Environment.NewLine;
            Sql += "LEFT JOIN Objectarchived" + System.Environment.NewLine;
            Sql += "	ON FILEFOLDER.FILEFOLDER_ID = Objectarchived.FILEFOLDER_ID AND FileBinary.FILEREF = Objectarchived.FILEREF)" + System.Environment.NewLine;
            // This inner join compares FILEFOLDER columns in both OR branches, so an entry whose
            // folder left join found nothing is dropped here.
            Sql += "INNER JOIN ExternalBase.Microdynamique.Mwd_ShareManager shareManager" + System.Environment.NewLine;
            Sql += "	ON (shareManager.FILEFOLDER_ID = FILEFOLDER.FILEFOLDER_ID AND FileBinary.FILEREF = shareManager.FILE_NAME) OR (FILEFOLDER.FILEFOLDER_ID = shareManager.FILEFOLDER_ID AND FILEFOLDER.FILE_NAME = shareManager.FILE_NAME)" + System.Environment.NewLine;
            Sql += "INNER JOIN DocumentTypeAutocadCyclone" + System.Environment.NewLine;
            Sql += "	ON Fil_ExternalProInfo.DocumentKey = DocumentTypeAutocadCyclone.MyDocumentKey)" + System.Environment.NewLine;
            Sql += "INNER JOIN Profil" + System.Environment.NewLine;
            // Profiles are matched by their Description equal to the entry's DocumentKey, not by
            // PRO_ID as in GetExternalGuid.
            Sql += "	ON Fil_ExternalProInfo.DocumentKey = Description" + System.Environment.NewLine;
            Sql += "LEFT JOIN assemblydetail" + System.Environment.NewLine;
            Sql += "	ON profil.ASS_ID = assemblydetail.ASS_ID" + System.Environment.NewLine;
            // Filtering on assemblydetail.ASS_ID removes the rows that the left join filled with
            // NULL, and each profile is repeated once for every detail of its assembly.
            Sql += "WHERE assemblydetail.ASS_ID = @assId" + System.Environment.NewLine;
            Sql += "AND DocumentTypeAutocadCyclone.DocumentType IN " + System.Environment.NewLine;
            Sql += "('SW_PART'" + System.Environment.NewLine;
            Sql += ", 'SW_ASSEMBLAGE'" + System.Environment.NewLine;
            Sql += ", 'SW_ASSEMBLAGE_SMALL'" + System.Environment.NewLine;
            Sql += ")" + System.Environment.NewLine;

            Sql += ") as Fil_ExternalProInfo2";

            System.Data.DataTable resultTable = null;
            DbCommand cmd = null;

            try
            {

                SP_DataTable resultSpTable = null;
                cmd = ConnexionManager.PlmMain.GetCommand(Sql);
                // assId is bound as @assId here, unlike GetExternalGuid, which writes its ids into
                // the text.
                ConnexionManager.PlmMain.AddParameter(cmd, "@assId", DbType.Int32, assId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out resultSpTable);
                resultTable = resultSpTable;
            }
            catch
            {
                // Failures give null and empty results give an empty table, as in GetExternalGuid.
                resultTable = null;
            }

            return resultTable;
        }


        /// <summary>
        /// Returns the detail rows of one assembly with assembly, treatment and sub-assembly
        /// columns; when Param.GestionNormeEN1090 is set, the batch first runs an extra grouped
        /// query on the same assembly.
        /// </summary>
        public static System.Data.DataTable GetCompositionAssembly(int assId)
        {
            String Sql = String.Empty;

            // With this flag on, the batch yields two result sets, the grouped one first, ahead of
            // the main SELECT.
            if (Param.GestionNormeEN1090)
            {
                Sql += "-- sélectionne la position de toutes les pièces du composite sauf le composite de l'assembly -- NormeLin.Plm.dll" + System.Environment.NewLine;
                Sql += System.Environment.NewLine;
                Sql += "select " + System.Environment.NewLine;
                Sql += "Assembly.NAME, Assembly.ASS_ID, AssemblyDetail.ASSDET_ID, AssemblyDetail.ASSDET_FIRSTREL, Assembly.ITEM_NUMBER, Assembly.ASS_PARENTID, AssemblyDetail.ASSDET_REF, AssemblyDetail.ASSDET_QUANTITE, AssemblyDetail.WorkshopComposition, AssemblyDetail.ASSDET_RELCOUNT, AssemblyDetail.AVIS_ID, AssemblyDetail.SAS_ID, Assembly.DEV_ID, AssemblyDetail.PRO_ID" + System.Environment.NewLine;
                Sql += "from assemblydetail" + System.Environment.NewLine;
                Sql += "inner join assembly on assembly.ASS_ID=assemblydetail.ASS_ID" + System.Environment.NewLine;
                Sql += "left join SubAssembly on SubAssembly.SAS_ID=assembly.SAS_ID" + System.Environment.NewLine;
                // Here the id is written into the text as digits, while the main query below reads
                // it from @assId.
                Sql += "where assembly.ASS_ID= " + assId.ToString() + System.Environment.NewLine;
                // GROUP BY covers every selected column plus DWG_ID, so it removes exact
                // duplicates only, and two rows that differ only in DWG_ID both stay.
                Sql += "group by assembly.NAME, Assembly.ASS_ID, AssemblyDetail.ASSDET_ID, AssemblyDetail.ASSDET_FIRSTREL, Assembly.ITEM_NUMBER, Assembly.ASS_PARENTID, AssemblyDetail.ASSDET_REF, AssemblyDetail.ASSDET_QUANTITE, AssemblyDetail.WorkshopComposition, AssemblyDetail.ASSDET_RELCOUNT, AssemblyDetail.AVIS_ID, AssemblyDetail.SAS_ID, AssemblyDetail.DWG_ID, dbo.Assembly.DEV_ID, dbo.AssemblyDetail.PRO_ID" + System.Environment.NewLine;
                Sql += System.Environment.NewLine;
            }
            Sql += "SELECT" + System.Environment.NewLine;
            // Both values are taken over all sub-assemblies of the assembly, not the row's own, so
            // each row shows the highest priority and the alphabetically last name, or NULL when
            // the assembly has no sub-assembly.
            Sql += "(select MAX(SubAssembly.SAS_PRIORITY) from SubAssembly WHERE SubAssembly.ASS_ID=@assId)SASPriority," + System.Environment.NewLine;
            Sql += "(select MAX(SubAssembly.SAS_Name) from SubAssembly WHERE SubAssembly.ASS_ID =@assId)SASName," + System.Environment.NewLine;
            Sql += "Assembly.NAME, Assembly.ASS_ID, " + System.Environment.NewLine;
            Sql += "assemblydetail.ASSDET_ID, " + System.Environment.NewLine;
            Sql += "assemblydetail.ASSDET_FIRSTREL, " + System.Environment.NewLine;
            Sql += "Assembly.ITEM_NUMBER, " + System.Environment.NewLine;
            Sql += "Assembly.ASS_PARENTID, " + System.Environment.NewLine;
            Sql += "assemblydetail.ASSDET_REF," + System.Environment.NewLine;
            Sql += "assemblydetail.ASSDET_QUANTITE," + System.Environment.NewLine;
            Sql += "assemblydetail.WorkshopComposition," + System.Environment.NewLine;
            Sql += "assemblydetail.ASSDET_RELCOUNT," + System.Environment.NewLine;
            Sql += "assemblydetail.AVIS_ID," + System.Environment.NewLine;
            Sql += "AVISTRAITEMENT.AVIS_NAME," + System.Environment.NewLine;
            Sql += "assemblydetail.SAS_ID, " + System.Environment.NewLine;
            Sql += "Assembly.DEV_ID," + System.Environment.NewLine;
            Sql += "assemblydetail.PRO_ID" + System.Environment.NewLine;
            Sql += "FROM [dbo].[assemblydetail] AS assemblydetail " + System.Environment.NewLine;
            // The filter is on assemblydetail.ASS_ID, so a detail whose Assembly row is missing
            // still appears, with NULL assembly columns.
            Sql += "LEFT OUTER JOIN [dbo].[Assembly] AS Assembly	ON Assembly.ASS_ID = assemblydetail.ASS_ID	" + System.Environment.NewLine;
            Sql += "LEFT OUTER JOIN [dbo].[AVISTRAITEMENT] AS AVISTRAITEMENT	ON AVISTRAITEMENT.AVIS_ID = assemblydetail.AVIS_ID	" + System.Environment.NewLine;
            // Each detail row is matched only to its own sub-assembly.
            Sql += "LEFT OUTER JOIN [dbo].[SubAssembly] AS SubAssembly	ON SubAssembly.ASS_ID = Assembly.ASS_ID AND SubAssembly.SAS_ID = assemblydetail.SAS_ID	" + System.Environment.NewLine;
            Sql += "where assemblydetail.ASS_ID= @assId" + System.Environment.NewLine;

            System.Data.DataTable resultTable = null;
            DbCommand cmd = null;

            try
            {
                SP_DataTable resultSpTable = null;
                cmd = ConnexionManager.PlmMain.GetCommand(Sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@assId", DbType.Int32, assId);
                // The adapter for this batch replaces the one held in dataAdapter.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out resultSpTable);
                resultTable = resultSpTable;
            }
            catch
            {
                // Any exception gives null instead of a table.
                resultTable = null;
            }

            return resultTable;
        }


        /// <summary>
        /// Lists the production detail lines of one import number for the current company, with
        /// their workshop, zone and profile data.
        /// </summary>
        public static System.Data.DataTable GetAssemblyinProductionForImport(int iNoImport)
        {
            try
            {
                SP_DataTable resultTable = null;
                String Sql = String.Empty;


                Sql = Sql + "-- sélection des éléments impotés  -- NormeLin.Plm.dll" + System.Environment.NewLine;
                Sql = Sql + "SELECT  " + System.Environment.NewLine;
                Sql = Sql + "      [PRODUCTION].[ProductionImportPath] " + System.Environment.NewLine;
                // The reference and quantity are renamed to ASSDET_REF and ASSDET_QUANTITE, the
                // same column names the assembly detail queries in this class return.
                Sql = Sql + "      ,[PRODUCTIONDETAIL].[ProductionDetail_Ref]ASSDET_REF  " + System.Environment.NewLine;
                Sql = Sql + "      ,[Profil].[DESCRIPTION]  " + System.Environment.NewLine;
                Sql = Sql + "      ,[PRODUCTIONDETAIL].[ProductionDetail_Qte] ASSDET_QUANTITE" + System.Environment.NewLine;
                Sql = Sql + "      ,[Profil].[PRO_ID]  " + System.Environment.NewLine;
                Sql = Sql + "      ,[Workshop].[WKS_NAME]  " + System.Environment.NewLine;
                Sql = Sql + "      ,[Zone].[ZONE_NAME]  " + System.Environment.NewLine;
                Sql = Sql + "      ,Profil.CostPriceHT  " + System.Environment.NewLine;
                Sql = Sql + " FROM[PRODUCTION] " + System.Environment.NewLine;
                Sql = Sql + " INNER JOIN[PRODUCTIONDETAIL] ON [PRODUCTION].[Production_ID] = [PRODUCTIONDETAIL].[Production_ID] " + System.Environment.NewLine;
                Sql = Sql + " INNER JOIN[Workshop] ON[Workshop].[WKS_ID] = [PRODUCTION].[WKS_ID] " + System.Environment.NewLine;
                Sql = Sql + " INNER JOIN[Zone] ON [Zone].ZONE_ID = [PRODUCTION].[ZONE_ID] " + System.Environment.NewLine;
                // All joins are inner, so a line whose workshop, zone or profile row is missing is
                // left out.
                Sql = Sql + " INNER JOIN[Profil] ON [Profil].[PRO_ID] = [PRODUCTIONDETAIL].[PRO_ID] " + System.Environment.NewLine;
                // The trailing space keeps the AND apart from @CompanyId, since this line ends
                // without a newline.
                Sql = Sql + " WHERE[PRODUCTION].[COMPANY_ID] = @CompanyId" + " ";
                Sql = Sql + "AND[PRODUCTION].[ProductionImportDate_number] = @iNoImport" + System.Environment.NewLine;

                DbCommand myCmd = ConnexionManager.PlmMain.GetCommand(Sql);
                ConnexionManager.PlmMain.AddParameter(myCmd, "@iNoImport", System.Data.DbType.Int32, iNoImport);
                // The company id is read from CurrentCompany at each call, so the same import
                // number can give different rows under another company.
                ConnexionManager.PlmMain.AddParameter(myCmd, "@CompanyId", System.Data.DbType.Int32, ValvoNia.Base.CurrentCompany.ID);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCmd, out var resultspTable,false,false );
                resultTable = resultspTable;

                return resultTable;
            }
            catch
            {
                // The exception is rethrown unchanged, so callers get the original error and stack
                // trace rather than the null that the other queries return.
                throw;
            }
        }
    }
}
