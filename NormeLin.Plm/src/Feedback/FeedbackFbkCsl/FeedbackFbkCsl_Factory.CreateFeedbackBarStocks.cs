/*
 * Builds T-SQL batches as text, binds their parameters through ConnexionManager.PlmMain and runs
 * them against FeedBackFichierCsl, FeedbackFichierSommeProfil and related tables.
 * CreateFeedbackBarStocks returns the next import number for one TYP_G group and renumbers that
 * group when the numbers reach their ceiling. GetBarCutExportForCurrentCompany and
 * GetPartForBarCutExport read the stock bars and the parts added after a given FFC_ID (lastId),
 * and an integer code decides which joins, columns and filters the SQL gets. Both readers keep the
 * adapter they get in dataAdapter and return the filled table. Every method logs an exception and
 * rethrows it.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    /// <summary>
    /// Classe de requêteur pour NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl
    /// </summary>
    public static partial class FeedbackFbkCsl_Factory
    {

        /// <summary>
        /// Cree les barres stocks en prenant en compte les fichiers déjà importés. Pour l'instant on considère que a une importation correspond a une affaire,
        /// </summary>
        /// <returns>numéro de l'importation si il existe</returns>
        public static int CreateFeedbackBarStocks()
        {

            string query;
            DbCommand command;
            int importNumber;

            try
            {
                // Records entry into the method in the log before any database work starts.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Enter, "");

                command = null;
                // @Len_FFC_YN and @Max_FFC_YN are declared without a value, so they start as NULL
                // and the IF blocks set them to 4 and 9999. The next number is MAX(FFC_YN) + 1
                // over the rows of the given TYP_G, or 1 when that group has no rows.
                query = string.Format(

@"DECLARE @Len_FFC_YN SmallInt,
            @Max_FFC_YN SmallInt,
            @DImportNumber Int

IF @Len_FFC_YN IS NULL OR @Len_FFC_YN = 0
Begin
 SET @Len_FFC_YN = 4
end

IF @Max_FFC_YN IS NULL OR @Max_FFC_YN = 0
Begin
 SET @Max_FFC_YN = 9999
end
   
SELECT @DImportNumber = MAX([FFC_YN]) from [FeedBackFichierCsl]
    where [TYP_G] = @TYP_G
IF @DImportNumber IS NULL
 SET @DImportNumber = 1
ELSE
 SET @DImportNumber = @DImportNumber + 1
IF @DImportNumber >= @Max_FFC_YN
begin
    SET @DImportNumber = 1

    DECLARE [Curs] CURSOR FOR
        SELECT FFC_ID FROM [FeedBackFichierCsl] WHERE [TYP_G] = @TYP_G

    OPEN [Curs];

    DECLARE @FFC_ID int
    FETCH NEXT FROM [Curs] INTO @FFC_ID
    WHILE @@FETCH_STATUS = 0
    BEGIN

        UPDATE [FeedBackFichierCsl] SET [FFC_YN] = @DImportNumber WHERE [FFC_ID] = @FFC_ID
        SET @DImportNumber = @DImportNumber + 1

        FETCH NEXT FROM [Curs] INTO @FFC_ID

    END

    CLOSE [Curs]
    DEALLOCATE [Curs]

    END


    set @PNEW_IMPORT_NUMBER = @DImportNumber  
    SELECT @DImportNumber
", 1, 7, Param.FeedbackMaxBloc, "FeedBackFichierCsl");
                command = ConnexionManager.PlmMain.GetCommand(query);
                // TYP_G limits both the MAX lookup and the renumbering cursor to one group of
                // rows.
                ConnexionManager.PlmMain.AddIntParameter(command, "TYP_G", FFC_TYP_G_DEFAULT);
                // The batch assigns the final number to PNEW_IMPORT_NUMBER, which is bound here
                // with 0, but the method takes its result from the batch's last SELECT.
                ConnexionManager.PlmMain.AddIntParameter(command, "PNEW_IMPORT_NUMBER", 0);
                ConnexionManager.PlmMain.AddIntParameter(command, "TYP_G_BAR", 97);
                ConnexionManager.PlmMain.AddIntParameter(command, "TYP_STOCK", 8);
                // CommandTimeout is in seconds, so the batch may run for up to five minutes, which
                // leaves room for the cursor's row-by-row updates.
                command.CommandTimeout = 300;
                // ExecuteScalar returns the first column of the first row, which is SELECT
                // @DImportNumber. For example, with three rows and a maximum FFC_YN of 9998, the
                // next value is 9999, which reaches the ceiling, so the rows are renumbered 1, 2
                // and 3 and 4 is returned.
                importNumber = command.ExecuteScalar().ToInt32();
                return importNumber;
            }
            catch (System.Exception ex)
            {
                // The bare throw rethrows the caller's original exception with its stack trace
                // after it has been logged.
                Log.WriteLog(ex);
                throw;
            }
        }



        /// <summary>
        /// Importe les barres stock pour les machines courantes, filtré par les filerIds (FeedbackMachines)
        /// </summary>
        /// <returns>liste des barres stock, si types négatifs : probleme</returns>
        public static DataTable GetBarCutExportForCurrentCompany(int lastId, int typProjectCode)
        {

            string query;
            DbCommand command;
            DataTable table;
            SP_DataTable spTable = null;

            try
            {

                query = string.Empty;

                // The temp tables are dropped first so that SELECT ... INTO #TempStockEvent does
                // not fail when an earlier run on the same connection left them behind.
                query += @"if object_id('tempdb..#ProjectCodes') is not null
  drop table #ProjectCodes
if object_id('tempdb..#TempStockEvent') is not null
  drop table #TempStockEvent";
                query += System.Environment.NewLine;
                // Copies each matching FeedBackFichierCsl row into #TempStockEvent under the
                // export column names. The bloc, id, quantity and machine columns are cast to int
                // and the bar code to nvarchar(100).
                query += @"select CAST ([FeedBackFichierCSL].[DorrevikBar_Code] AS nvarchar(100)) as [MATERIAL_ID],
  [FeedBackFichierCsl].[FFC_ID],
  CAST ([FeedBackFichierCSL].[BarStockBloc] AS INT) AS [EVENT_ID_MASTER],
  CAST ([FeedBackFichierCSL].[BarStockId] AS Int) AS [EVENT_ID],
   [FeedBackFichierCsl].[V1D_CL] AS [WIDTH],
    [FeedBackFichierCsl].[V2D_CL] AS [HEIGHT],
    [FeedBackFichierCsl].[LngMark_FFC] AS [LENGTH],
  CAST( ([FeedBackFichierCsl].[SrtBar_Qty]) as int ) as [INITIAL],
          CAST([FeedBackFichierCsl].[Qty] as int) as [STOCK],
    [FeedBackFichierCsl].[N_WST_CL] AS [DIMENSION],
    [FeedBackFichierCsl].[DorrevikDorrevik_Nm] AS [GRADE],
  CAST ([FeedBackFichierCSL].[DorrevikMachine_Id] as INT) AS [MANUFACTURING_ID] into #TempStockEvent  ";
                query += System.Environment.NewLine;
                query += "from [dbo].[FeedBackFichierCsl]";
                query += System.Environment.NewLine;
                // Only rows with FFC_ID above lastId and FeedBackTypeId_Fk equal to TYP_G are
                // copied, so passing the last exported id returns only newer rows. The server
                // ignores the SQL comment lines that follow.
                query += @" where FeedBackFichierCsl.[FFC_ID] > @lastId and [FeedBackTypeId_Fk] = @TYP_G
       --SELECT TOP 10  [TYP_G]
       --[Len]
       --[V1D]
       --[V2D]
       --[V1D_CL]
       --[V2D_CL]
       --[N_Wst]
       --[N_WST_CL]
        --from FeedBackFichierCsl
        -- where N_Wst = '70x50x4' AND TYP_G = 271
       --Select * from ProjCodes
       --Select * from FeedbackFichierCsl where FFC_PRJCODE not in (Select Project_Code_Affaire from #ProjectCodes)
       --Select * from Fabrication where Fab_Id = 61714
       --Select Project_Code_Affaire from #ProjectCodes";
                query += System.Environment.NewLine;
                // DISTINCT applies to the whole selected row, so identical temp rows come out
                // once.
                query += @"select distinct TS.EVENT_ID,
  TS.*
from #TempStockEvent as TS";
                query += System.Environment.NewLine;

                // For codes 1 and 3, each temp row is left-joined to the Fabrication whose Fab_Cde
                // equals the BarStockBloc of its own FeedbackFichierCsl row, which is found
                // through ffc_Id.
                switch (typProjectCode)
                {
                    case 1: // nestcad
                    case 3: // sp2000
                        query += "left join dbo.Fabrication ON Fabrication.Fab_Cde = (select Barstockbloc from dbo.FeedbackFichierCsl where FeedbackFichierCsl.FFC_ID = TS.ffc_Id)";
                        break;
                    default:
                        break;
                }
                query += System.Environment.NewLine;
                // With code 3, the left join may find no Fabrication, and the CASE then matches
                // #ProjectCodes on PRJ_ID 0 instead of FAB_EbaTableId.
                if (typProjectCode > 1)
                {
                    query += @"inner join #ProjectCodes
On #ProjectCodes.PRJ_ID =
case 
	when Fabrication.FAB_ID IS NULL then 0
	else Fabrication.FAB_EbaTableId
END";
                }
                else
                {
                    // This join uses FAB_EbaTableId directly. With code 1, a row whose left join
                    // found no Fabrication has a NULL key, and the inner join drops it.
                    query += @"inner join #ProjectCodes
On #ProjectCodes.PRJ_ID = Fabrication.FAB_EbaTableId";
                }
                query += @";";
                query += System.Environment.NewLine;
                query += @"";
                query += System.Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddIntParameter(command, "COD_SOC", CurrentCompany.ID);
                ConnexionManager.PlmMain.AddIntParameter(command, "TYP_G", FFC_TYP_G_DEFAULT);
                ConnexionManager.PlmMain.AddIntParameter(command, "Initial", 0);
                ConnexionManager.PlmMain.AddIntParameter(command, "lastId", lastId);
                ConnexionManager.PlmMain.AddIntParameter(command, "TYP_G_BAR", 97);

                command.CommandTimeout = 300;
                // GetSPTableEtDataAdapter fills spTable through the ref argument and returns the
                // adapter, which is kept in dataAdapter. spTable is then returned as the
                // DataTable.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref spTable);
                table = spTable;
                return table;
            }
            catch (System.Exception ex)
            {
                // Logs the failure and rethrows it unchanged.
                Log.WriteLog(ex);
                throw;
            }
        }


        /// <summary>
        /// Recupere la liste des pieces pour l'exportation de barres stock
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPartForBarCutExport(int lastId, int typeCodeAffaire)
        {

            string query;
            DbCommand command;
            DataTable table;
            SP_DataTable spTable = null;

            try
            {
                // The two POS_TYPE values held here get their own ParentId and DEBIT_LENGTH
                // branches, and codes 1, 3 and 5 exclude them in the WHERE clause.
                query = "Declare @TYP_POS_CALK INT = 248, @TYP_POS_AXE INT = 247" + System.Environment.NewLine;
                // @calkTypeNode is 249 for codes 1 and 3 and 238 otherwise. Only the filter for
                // codes 1, 3 and 5 reads it, so in practice code 5 excludes 238.
                if (typeCodeAffaire == 1 || typeCodeAffaire == 3)
                {
                    query += "declare @calkTypeNode INT = 249" + System.Environment.NewLine;
                }
                else
                {
                    query += "declare @calkTypeNode INT = 238" + System.Environment.NewLine;
                }
                // @TypAffaire is 21 for codes above 1 and 3 otherwise. It feeds only the CASE in
                // the Fabrication filter at the end of the query.
                if (typeCodeAffaire > 1)
                {
                    query += "declare @TypAffaire int = 21" + System.Environment.NewLine;
                }
                else
                {
                    query += "declare @TypAffaire int = 3" + System.Environment.NewLine;
                }

                query += @"SELECT DISTINCT 
" + System.Environment.NewLine;
                // PART_ID joins AFF_CODE and FP_Ref with a space. Code 1 adds " (FISSION)" when
                // POS_FIS is 1, so AFF_CODE 1200 and FP_Ref P7 give "1200 P7 (FISSION)". Codes 3
                // and 5 never add the suffix.
                switch (typeCodeAffaire)
                {

                    case 1:
                        query += @"  iif(FP.POS_FIS = 1, concat( CAST (AFF_CODE as nvarchar(30)),  ' '  , FP_Ref) + ' (FISSION)', concat(CAST (AFF_CODE as nvarchar(30)),  ' '  , FP_Ref)) as [PART_ID]
" + System.Environment.NewLine;
                        query += @"  ,FP.FFC_ID" + System.Environment.NewLine;  // pour choix machine
                        break;

                    case 3:
                        query += @"  concat( CAST (AFF_CODE as nvarchar(30)),  ' '  , FP_Ref) as PART_ID" + System.Environment.NewLine;
                        query += @"  ,FP.FFC_ID" + System.Environment.NewLine;  // pour choix machine
                        break;

                    case 5:
                        query += @"  concat( CAST (AFF_CODE as nvarchar(30)),  ' '  , FP_Ref) as PART_ID" + System.Environment.NewLine;
                        query += @"  ,FP.FFC_ID" + System.Environment.NewLine;  // pour choix machine
                        break;

                    default:
                        // Other codes use AFF_CODE alone and return no FFC_ID column.
                        query += @"  AFF_CODE as [PART_ID]
" + System.Environment.NewLine;
                        break;
                }

                // For the two special POS_TYPE values, the parent comes from the ebatables row of
                // this FeedBackFichierSommeProfil entry. Other rows use FSP_Mark2, and a NULL
                // becomes 0.
                query += @"      ,[ParentId] = isNull(case 
	    when FP.[POS_TYPE] IN (@TYP_POS_CALK, @TYP_POS_AXE)
    then (Select dbo.EbaTables.Parent from ebatables where ebatables.TableName = 'FeedBackFichierSommeProfil' and ebatables.TableId = FP.FSP_ID)
    else fp.FSP_Mark2
  end,0)
" + System.Environment.NewLine;
                query += @"	  ,FP.[FSP_ID] AS PART_REF_ID
      ,FP.FP_Ref
	  , NULL as PART_MATERIAL
" + System.Environment.NewLine;

                // For the special types, the length is minus the sum of VCut divided by 1000 and
                // cast to numeric(18,0), taken over this entry and one child in ebatables.
                // Otherwise it is Len less each non-zero connection deduction: Len 6000 with
                // cm.V1d 10 and cm.V2d 15 on the first end, and nothing on the second, gives 5975.
                // With no deduction, ISNULL makes it Len.
                query += @"      ,[DEBIT_LENGTH] = case
		when FP.[POS_TYPE] IN (@TYP_POS_CALK, @TYP_POS_AXE)
			then Convert(int,
                        -(SELECT SUM(MasterTable.VCalk) 
								FROM (Select TableName, TableId, (Select Cast(Cast([VCut] as numeric) / 1000 as numeric(18,0)) from dbo.FeedbackFichierSommeProfil where [dbo].FeedbackFichierSommeProfil.FSP_ID = ebatables.TableId) as VCalk
										from ebatables 
										where ebatables.TableName = 'FeedbackFichierSommeProfil' 
											AND ebatables.TableId in (fp.FSP_ID, (select top 1 TableId
																					from ebatables
																					where TableName = 'FeedbackFichierSommeProfil' 
																						and (Ebatables.parent = FP.FSP_ID or ebatables.parent = (select parent where parent = fp.FSP_ID))))) as MasterTable
								WHERE ((POS_DEF4 = -499)
									AND (POS_TYPE IN (248, 247)))))
		else 
			(SELECT (FP1.Len - (Select top 1 isnull(Sum(X), 0) from
				(values 
					(case when FP1.CM1_X0 = 0 then 0 else cm.V1d end), 
					(case when FP1.CM1_X1 = 0 then 0 else cm.V2d end), 
					(case when FP1.CM2_X0 = 0 then 0 else cm2.V1d end), 
					(case when FP1.CM2_X1 = 0 then 0 else cm2.V2d end)) as meuf (X)  
					Where X > 0)) as [Longueur mis en longueur fabrication] FROM FeedBackFichierSommeProfil FP1
				Left JOIN ConnectionMode cm ON FP1.CM1_X0 = cm.CM_Cod AND FP1.CO_Cod = cm.CO_Cod
				Left JOIN ConnectionMode cm2 ON FP1.CM2_X0 = cm2.CM_Cod AND FP1.CO_Cod = cm2.CO_Cod
				WHERE FP1.FSP_ID = FP.FSP_ID)
	END" + System.Environment.NewLine;

                // Codes 1, 3 and 5 return SHAPE_ID as NULL. Other codes build it from the MAT rows
                // of FeedBackFichierSil that share the part's file, its three Db2 ids and P_ID_R.
                switch (typeCodeAffaire)
                {
                    case 5:
                    case 1:
                    case 3:
                        query += @"  , NULL as SHAPE_ID" + System.Environment.NewLine; 
                        break;

                    default:
                        // The MAT references are joined with spaces in DORREVIK_Fab order, and STUFF
                        // removes the leading space, so "A" and "B" give "A B".
                        query += @"  , STUFF ( ( Select ' ' + A.Sil_Ref from FeedBackFichierSil A where A.FFC_ID=Fp.FFC_ID 
  AND A.Fsd_IdDb2 =Fp.Fsd_IdDb2 
  AND A.Fse_IdDb2 =Fp.Fse_IdDb2 
  AND A.Fsn_IdDb2 =Fp.Fsn_IdDb2 
  AND A.SIL_TYP = 'MAT'
  AND A.SIL_NUM = Fp.P_ID_R
  Order by A.DORREVIK_Fab  



For XML Path('')),1,1,'') as [SHAPE_ID]"  + System.Environment.NewLine ;
                        break;
                }


                // MATERIAL_ID appends FSP_ID and FFC_ID to the bar code, so bar B40 with ids 15
                // and 3 gives "B40 (15-3)", which sets each part row apart.
                query += @"  ,FP.DORREVIK_Fab as [Stock de fabrication]

      ,[MATERIAL_ID] = FP.DORREVIK_Barre + ' (' + CAST(FP.[FSP_ID] AS varchar(30)) + '-' + CAST(FP.FFC_ID AS varchar(30))  + ')'
	  , trim(FP.DORREVIK_Barre) + ' - ' + trim(FP.DORREVIK_Fab) AS [DORREVIK_ID]
	  , [DORREVIK_BARRE] as [MaterialFirstId]
	  , ' - ' + [DORREVIK_BARRE] + ' - ' + FP.DORREVIK_Fab + '- ' as CODE2
" + System.Environment.NewLine;
                // Quantity is half of QuantityPerPart. The WHERE clause keeps only rows of the
                // current company and TYP_G whose FFC_ID is above lastId.
                query += @"      ,[MaterialFirstDesignation] = FP.[DORREVIK_Grade]
      ,[Quantity] = [QuantityPerPart]/2
      ,[WIDTH] = FP.V1D
      ,[HEIGHT] = FP.V2d
      ,[RefNest] =FP.[FP_Ref]
      ,[X_AX] = FP.[CO1] + '/' + FP.[CO2]
      ,FP.CO_Cod
	  , FP.DORREVIK_Fab FP_DORREVIK_Fab
FROM [FeedbackFichierSommeProfil] as [FP]
WHERE [FP].[FFC_ID] > @lastId
AND [FP].[COD_SOC] = @COD_SOC
AND [FP].[TYP_G] = @TYP_G" + System.Environment.NewLine;

                // Codes 1, 3 and 5 drop the two special POS_TYPE values and @calkTypeNode, so for
                // them the special DEBIT_LENGTH and ParentId branches never apply.
                switch (typeCodeAffaire)
                {
                    case 1:
                    case 3:
                    case 5:
                        query += @"AND [FP].POS_TYPE NOT IN (@TYP_POS_CALK, @TYP_POS_AXE)
		  AND FP.[POS_TYPE] != @calkTypeNode        
		  " + System.Environment.NewLine;
                        break;
                    default:
                        break;
                }
                // Here @TypAffaire is 21, so the CASE yields 'FET', and a part is kept only when
                // no Fabrication with its FAB_Cde has type NIM or FET.
                if (typeCodeAffaire > 1)
                {
                    query += @"          and not exists(
                          SELECT
                          dbo.Fabrication.[FAB_Cde],
                          dbo.Fabrication.[FAB_EbaTableType],
                          dbo.Fabrication.[FAB_EbaTableId]
                          FROM
                          dbo.Fabrication
                          WHERE
                          [FP].[FAB_Cde] = dbo.Fabrication.[FAB_Cde]
                          AND( dbo.Fabrication.[FAB_EbaTableType] = 'NIM'
                          OR dbo.Fabrication.[FAB_EbaTableType] IN(
                          CASE @TypAffaire
                          WHEN 5 THEN 'FEM'
                          WHEN 3 THEN 'FEM'
                          ELSE 'FET'
                          END)
                          ))" + System.Environment.NewLine;
                }
                else
                {
                    // Here @TypAffaire is 3, so the CASE yields 'FEM', and a part is kept only
                    // when a Fabrication with its FAB_Cde has type FEM.
                    query += @"  AND EXISTS(
	  SELECT 
        dbo.Fabrication.[FAB_Cde], 
		dbo.Fabrication.[FAB_EbaTableType],
		dbo.Fabrication.[FAB_EbaTableId] FROM dbo.Fabrication 
		WHERE fp.FAB_Cde = dbo.Fabrication.[FAB_Cde]
		AND(dbo.Fabrication.[FAB_EbaTableType] IN (
			CASE @TypAffaire
				WHEN 3 THEN 'FEM'
				ELSE 'FET'
			END)))" + System.Environment.NewLine;
                }


                command = ConnexionManager.PlmMain.GetCommand(query);

                ConnexionManager.PlmMain.AddIntParameter(command, "COD_SOC", CurrentCompany.ID);
                ConnexionManager.PlmMain.AddIntParameter(command, "TYP_G", FFC_TYP_G_DEFAULT);
                ConnexionManager.PlmMain.AddIntParameter(command, "lastId", lastId);
                ConnexionManager.PlmMain.AddIntParameter(command, "Initial", 0);

                command.CommandTimeout = 300;
                // As in the bar query, the adapter goes to dataAdapter and the filled spTable is
                // returned.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref spTable);
                table = spTable;
                return table;
            }
            catch (System.Exception ex)
            {
                // Logs the failure and rethrows it to the caller.
                Log.WriteLog(ex);
                throw;
            }
        }

    }
}
