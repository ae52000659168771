/*
 * Resets shipment data for builder drawings, assemblies and parts by redefining a SQL Server
 * stored procedure and running it through ConnexionManager.PlmMain. Each public method builds a
 * procedure body as a string and hands the text to ExecCommand. Most methods also wrap the ALTER
 * PROCEDURE in EXEC(N'...') and append an EXEC call with the ids written inline. ExecCommand runs
 * that command and, only when it reports more than zero rows, runs a second command built from the
 * Sp001 template, moving the first command's parameters onto it. The list-taking methods join
 * their ids with commas, and the generated T-SQL splits that string back apart one item at a time.
 * No state is kept between calls, and each call that reaches the database rewrites the procedure
 * it uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Cn;

namespace NormeLin.Plm.Ship.Interaction
{
    public static class ShipmentInteraction 
    {
        private static string Sp001()
        {
            string s = "";
            s += "    " + "(" + 16.ToString() + Environment.NewLine;
            s += "    @BuilderShipmentId     INT = NULL " + Environment.NewLine;
            s += " " + ")" + Environment.NewLine;
            s += "AS BEGIN " + Environment.NewLine;
            s += "{0}";
            s += "END" + Environment.NewLine;
            return s;
        }
        /// <summary>
        /// Returns the bare template "{0}", so string.Format(Sp002(), text) gives back the text
        /// unchanged; every public method passes its procedure string through it before building
        /// the command.
        /// </summary>
        private static string Sp002()
        {
            string s = "";
            s += "{0}";
            return s;
        }
        
        /// <summary>
        /// Runs cmd and returns the sum of the counts that ExecDbCommandNonQuery reports. When the
        /// first run reports more than zero, sp is placed into the Sp001 template and a new command
        /// is made from that text. The parameters of cmd are moved onto it, so the second run gets
        /// the same values, and its count is added to the first. When the first count is zero or
        /// negative, no second command is built and that count is returned unchanged.
        /// </summary>
        private static int ExecCommand(DbCommand cmd, string sp)
        {
            var spResult = "";
            var rows = ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
            if (rows > 0)
            {
                // For example, with sp holding an ALTER PROCEDURE text, the follow-up text is the
                // Sp001 header, then all of sp, then a closing END.
                spResult = string.Format(Sp001(), sp);
                var newCommand = ConnexionManager.PlmMain.GetCommand(spResult);
                // The parameters are copied out to an array and the collection of cmd is cleared
                // before AddRange, so each DbParameter belongs to only one collection at a time;
                // providers such as SqlClient reject a parameter that another collection still
                // holds. For methods that add no parameters the array is empty, and the second
                // command runs without any.
                var paraNames = new DbParameter[cmd.Parameters.Count];
                cmd.Parameters.CopyTo(paraNames, 0);
                cmd.Parameters.Clear();
                newCommand.Parameters.AddRange(paraNames);
                rows += ConnexionManager.PlmMain.ExecDbCommandNonQuery(newCommand, false);
            }

            return rows;
        }
        public static int CheckAssembliesByDwgId(int dwgId, int qty)
        {
            var spResult = "";
            var sp = "";
            sp += "ALTER PROCEDURE [dbo].[Sp_BuilderAssCheck]" + Environment.NewLine;
            sp += "    " + "(" + Environment.NewLine;
            sp += "    @BuilderDrawingId     INT = NULL, " + Environment.NewLine;
            sp += "    @qty     INT = NULL " + Environment.NewLine;
            sp += " " + ")" + Environment.NewLine;
            sp += "AS " + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;
            sp += "DECLARE @ASSEMBLY_ID INT" + Environment.NewLine;
            // The generated body uses the usual cursor loop: one FETCH before WHILE
            // @@FETCH_STATUS=0 and another as the last statement inside it. A Bom query with no
            // rows therefore skips the loop, and each row is handled once.
            sp += "DECLARE ASS_CURSOR CURSOR FOR " + Environment.NewLine;
            sp += "SELECT ASSEMBLY_ID FROM Bom WHERE BuilderDrawingId=@BuilderDrawingId AND AssemblyQty=@Qty" + Environment.NewLine;
            sp += "OPEN	ASS_CURSOR" + Environment.NewLine;
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @ASSEMBLY_ID" + Environment.NewLine;
            sp += "WHILE @@FETCH_STATUS=0 " + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;
            sp += "     " + Environment.NewLine;
            sp += "UPDATE ASSEMBLY SET QTY=0 WHERE ASSEMBLY_ID=@ASSEMBLY_ID " + Environment.NewLine;

            sp += "FETCH	NEXT FROM	ASS_CURSOR INTO	@ASSEMBLY_ID" + Environment.NewLine;
            sp += "END" + Environment.NewLine;
            // CLOSE followed by DEALLOCATE releases the cursor name, so a later DECLARE of
            // ASS_CURSOR does not collide with this one.
            sp += "CLOSE ASS_CURSOR	" + Environment.NewLine;
            sp += "DEALLOCATE ASS_CURSOR	 " + Environment.NewLine;
            sp += "END" + Environment.NewLine;

            spResult = string.Format(Sp002(), sp);
            var c = ConnexionManager.PlmMain.GetCommand(spResult);
            // The batch sent here contains no EXEC of the procedure, so the ALTER statement itself
            // does not use these values; ExecCommand moves them to its follow-up command when the
            // first run reports rows.
            ConnexionManager.PlmMain.AddParameter(c, "@BuilderDrawingId", DbType.Int32, dwgId);
            ConnexionManager.PlmMain.AddParameter(c, "@qty", DbType.Int32, qty);
            return ExecCommand(c, sp);
        }
        /// <summary>
        /// Rewrites Sp_BuilderPceCheck to walk the Bom rows for the drawing and quantity that have
        /// a non-empty DRAWING_ID and no MtlId. For each assembly id it clears PCE_RECEIVED through
        /// TRC_RECEIVED on matching PRODUCTION rows, then deletes that assembly's ASSEMBLY_PART
        /// rows. As in CheckAssembliesByDwgId, the batch holds only the ALTER statement, and the
        /// ids go in as command parameters.
        /// </summary>
        public static int CheckPartsByDwgId(int dwgId, int qty)
        {
            var spResult = "";
            var sp = "";
            sp += "ALTER PROCEDURE [dbo].[Sp_BuilderPceCheck]" + Environment.NewLine;
            sp += "    " + "(" + Environment.NewLine;
            sp += "    @BuilderDrawingId     INT = NULL, " + Environment.NewLine;
            sp += "    @qty     INT = NULL " + Environment.NewLine;
            sp += " " + ")" + Environment.NewLine;
            sp += "AS " + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;
            sp += "DECLARE @ASSEMBLY_ID INT" + Environment.NewLine;
            sp += "DECLARE @PRT_DELI_ID INT" + Environment.NewLine;
            // @PRT_DELI_ID is looked up once per run. If SP_PRODCODE has no matching row the
            // variable stays NULL, so PROD.PRT_ID = @PRT_DELI_ID is never true and the UPDATE
            // changes nothing, while the DELETE still runs. NOLOCK reads the table without waiting
            // on other sessions' locks.
            sp += "SELECT @PRT_DELI_ID = ID FROM SP_PRODCODE(NOLOCK) WHERE DELIVERABLES = 'RSS' AND SIRCODE = 'PRT'" + Environment.NewLine;
            sp += "DECLARE ASS_CURSOR CURSOR FOR " + Environment.NewLine;
            sp += "SELECT ASSEMBLY_ID FROM Bom WHERE DRAWING_ID IS NOT NULL AND DRAWING_ID <> '' AND MtlId IS NULL AND BuilderDrawingId=@BuilderDrawingId AND AssemblyQty=@Qty" + Environment.NewLine;
            sp += "OPEN ASS_CURSOR" + Environment.NewLine;
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @ASSEMBLY_ID" + Environment.NewLine;
            sp += "WHILE @@FETCH_STATUS=0" + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;
            sp += "     " + Environment.NewLine;
            sp += " UPDATE PROD SET  PCE_RECEIVED = NULL," + Environment.NewLine;
            sp += "                  PRCNTORD = NULL, " + Environment.NewLine;
            sp += "                  PRCNTOP = NULL, " + Environment.NewLine;
            sp += "                  PRC_QUANTITY = NULL," + Environment.NewLine;
            sp += "                  PLT_RECEIVED = NULL," + Environment.NewLine;
            sp += "                  TRC_RECEIVED = NULL" + Environment.NewLine;
            // The UPDATE joins PRODUCTION to Sp_ModelingProcessView on PROD_ID and to
            // ASSEMBLY_PART on assembly id, assembly post and post. It keeps only rows whose
            // RSS_STATUS is Erected or Erection and whose PRT_ID equals the looked-up code.
            sp += "FROM PRODUCTION PROD, Sp_ModelingProcessView SP, ASSEMBLY_PART PCE" + Environment.NewLine;
            sp += "WHERE SP.ProdId = PROD.PROD_ID" + Environment.NewLine;
            sp += "AND PCE.ASSEMBLY_ID = @ASSEMBLY_ID" + Environment.NewLine;
            sp += "AND (SP.RSS_STATUS = N'Erected' OR SP.RSS_STATUS = N'Erection') " + Environment.NewLine;
            sp += "AND PROD.ASSEMBLY_ID = PCE.ASSEMBLY_ID" + Environment.NewLine;
            sp += "AND PROD.ASSEMBLY_POST = PCE.ASSEMBLY_POST" + Environment.NewLine;
            sp += "AND PROD.POST = PCE.POST" + Environment.NewLine;
            sp += "AND PROD.PRT_ID = @PRT_DELI_ID" + Environment.NewLine;
            sp += "    " + Environment.NewLine;
            // The DELETE has to come after the UPDATE, because the UPDATE finds its PRODUCTION
            // rows through ASSEMBLY_PART; removing those rows first would leave the join empty,
            // and nothing would be cleared.
            sp += "DELETE FROM ASSEMBLY_PART WHERE ASSEMBLY_ID = @ASSEMBLY_ID" + Environment.NewLine;
            sp += "     " + Environment.NewLine;
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @ASSEMBLY_ID" + Environment.NewLine;
            sp += "END" + Environment.NewLine;
            sp += "CLOSE ASS_CURSOR	" + Environment.NewLine;
            sp += "DEALLOCATE ASS_CURSOR	" + Environment.NewLine;
            sp += "END" + Environment.NewLine;

            spResult = string.Format(Sp002(), sp);
            var c = ConnexionManager.PlmMain.GetCommand(spResult);
            ConnexionManager.PlmMain.AddParameter(c, "@BuilderDrawingId", DbType.Int32, dwgId);
            ConnexionManager.PlmMain.AddParameter(c, "@qty", DbType.Int32, qty);
            return ExecCommand(c, sp);
        }
        public static int CheckPartsByDwgIdAndAssId(int dwgId, int assId,int qty)
        {
            var spResult = "";
            var sp = "";
            sp += "ALTER PROCEDURE [dbo].[Sp_BuilderPceCheck2]" + Environment.NewLine;
            sp += "    " + "(" + Environment.NewLine;
            sp += "    @BuilderDrawingId     INT = NULL, " + Environment.NewLine;
            sp += "    @PRODUCTION_ID     INT = NULL, " + Environment.NewLine;
            sp += "    @qty     INT = NULL " + Environment.NewLine;
            sp += " " + ")" + Environment.NewLine;
            sp += "AS " + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;
            sp += "DECLARE @ASSEMBLY_ID INT" + Environment.NewLine;
            sp += "DECLARE @PRT_DELI_ID INT" + Environment.NewLine;
            // The N'' prefix makes these Unicode literals; if no row matches, @PRT_DELI_ID stays
            // NULL and the UPDATE below matches no rows.
            sp += "SELECT @PRT_DELI_ID = ID FROM SP_PRODCODE WHERE DELIVERABLES = N'RSS' AND SIRCODE = N'PRT'"
                  + Environment.NewLine;
            sp += "DECLARE ASS_CURSOR CURSOR FOR " + Environment.NewLine;
            sp += "SELECT ASSEMBLY_ID FROM Bom WHERE MtlId IS NULL AND BuilderDrawingId=@BuilderDrawingId AND AssemblyQty=@Qty"
                  + Environment.NewLine;
            sp += "OPEN ASS_CURSOR" + Environment.NewLine;
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @ASSEMBLY_ID" + Environment.NewLine;
            sp += "WHILE @@FETCH_STATUS=0" + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;
            sp += "     " + Environment.NewLine;
            sp += " UPDATE PROD SET  PCE_RECEIVED = NULL," + Environment.NewLine;
            sp += "                  PRCNTORD = NULL, " + Environment.NewLine;
            sp += "                  PRCNTOP = NULL, " + Environment.NewLine;
            sp += "                  PRC_QUANTITY = NULL," + Environment.NewLine;
            sp += "                  PLT_RECEIVED = NULL," + Environment.NewLine;
            sp += "                  TRC_RECEIVED = NULL," + Environment.NewLine;
            sp += "                  MATERIAL_CONTROL = null" + Environment.NewLine;
            sp += "FROM PRODUCTION PROD, Sp_ModelingProcessView SP, ASSEMBLY_PART PCE" + Environment.NewLine;
            sp += "WHERE SP.ProdId = PROD.PROD_ID" + Environment.NewLine;
            sp += "AND PCE.ASSEMBLY_ID = @ASSEMBLY_ID" + Environment.NewLine;
            sp += "AND PROD.ASSEMBLY_ID = PCE.ASSEMBLY_ID" + Environment.NewLine;
            sp += "AND PROD.ASSEMBLY_POST = PCE.ASSEMBLY_POST" + Environment.NewLine;
            sp += "AND PROD.POST = PCE.POST" + Environment.NewLine;
            sp += "AND PROD.PRT_ID = @PRT_DELI_ID" + Environment.NewLine;
            sp += "     " + Environment.NewLine;
            // As in CheckPartsByDwgId, this DELETE must follow the UPDATE, since the UPDATE
            // reaches PRODUCTION only through these ASSEMBLY_PART rows.
            sp += "DELETE FROM ASSEMBLY_PART WHERE ASSEMBLY_ID = @ASSEMBLY_ID" + Environment.NewLine;
            sp += "     " + Environment.NewLine;
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @ASSEMBLY_ID" + Environment.NewLine;
            sp += "END" + Environment.NewLine;
            sp += "CLOSE ASS_CURSOR	" + Environment.NewLine;
            sp += "DEALLOCATE ASS_CURSOR	" + Environment.NewLine;
            sp += "END" + Environment.NewLine;

            spResult = string.Format(Sp002(), sp);
            var c = ConnexionManager.PlmMain.GetCommand(spResult);
            ConnexionManager.PlmMain.AddParameter(c, "@BuilderDrawingId", DbType.Int32, dwgId);
            ConnexionManager.PlmMain.AddParameter(c, "@PRODUCTION_ID", DbType.Int32, assId);
            ConnexionManager.PlmMain.AddParameter(c, "@qty", DbType.Int32, qty);

            return ExecCommand(c, sp);
        }
        /// <summary>
        /// Rewrites Sp_BuilderAssCheck2 and runs it in the same batch for one drawing id and one
        /// production id. The procedure first walks the matching Bom rows and calls the four In_*
        /// procedures for each, passing the drawing id and the row's PRODUCTION_ID twice each. It
        /// then walks the same rows again and sets seven columns of the Production row with that
        /// PROD_ID to NULL.
        /// </summary>
        public static int CheckByDwgIdAndAssId(int dwgId, int assId)
        {
            string spResult = "";
            var sp = "";
            sp += "ALTER PROCEDURE [dbo].[Sp_BuilderAssCheck2]" + Environment.NewLine;
            sp += "    " + "(" + Environment.NewLine;
            sp += "    @BuilderDrawingId     INT = NULL, " + Environment.NewLine;
            sp += "    @PRODUCTION_ID     INT = NULL " + Environment.NewLine;
            
            sp += " " + ")" + Environment.NewLine;
            sp += "AS " + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;
        
            sp += "DECLARE @F_ASSEMBLY_ID INT" + Environment.NewLine;
            sp += "DECLARE @F_PRODUCTION_ID INT" + Environment.NewLine;
            sp += "DECLARE @BUILDER_DWG_ID INT" + Environment.NewLine;
            sp += "DECLARE @BUILDER_PRD_ID INT" + Environment.NewLine;
            // The parameter is copied into the local @BUILDER_DWG_ID, and that local is the value
            // handed to each In_* call.
            sp += "SET @BUILDER_DWG_ID = @BuilderDrawingId" + Environment.NewLine;
            sp += "DECLARE ASS_CURSOR CURSOR FOR " + Environment.NewLine;
            sp += "SELECT ASSEMBLY_ID, PRODUCTION_ID FROM Bom WHERE BuilderDrawingId=@BuilderDrawingId AND PRODUCTION_ID=@PRODUCTION_ID"
                  + Environment.NewLine;
            sp += "OPEN ASS_CURSOR" + Environment.NewLine;
            // The fetch fills @F_ASSEMBLY_ID and @BUILDER_PRD_ID, and only @BUILDER_PRD_ID is
            // passed on, so the In_* calls receive the production id rather than the assembly id.
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @F_ASSEMBLY_ID, @BUILDER_PRD_ID" + Environment.NewLine;
            
            sp += "WHILE @@FETCH_STATUS=0" + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;

            sp += Environment.NewLine;
          
            sp += "     " + Environment.NewLine;
            
            // These four calls run inside the first cursor, before the second cursor clears the
            // Production columns, so any values they read are the ones from before the clearing.
            sp += "In_Ass_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID" + Environment.NewLine;
            sp += "In_Prd_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID" + Environment.NewLine;
            sp += "In_Ass_Post_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID" + Environment.NewLine;
            sp += "In_Condition_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID" + Environment.NewLine;
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @F_ASSEMBLY_ID, @BUILDER_PRD_ID" + Environment.NewLine;
            sp += "END" + Environment.NewLine;
            sp += "CLOSE ASS_CURSOR" + Environment.NewLine;
            sp += "DEALLOCATE ASS_CURSOR	" + Environment.NewLine;
            // PRD_CURSOR reruns the Bom query with the same filter, so it visits the same
            // production ids the first cursor did, this time to clear columns by PROD_ID.
            sp += "DECLARE PRD_CURSOR CURSOR FOR " + Environment.NewLine;
            sp += "SELECT PRODUCTION_ID FROM Bom WHERE BuilderDrawingId=@BuilderDrawingId AND PRODUCTION_ID=@PRODUCTION_ID"
                  + Environment.NewLine;
            sp += "OPEN PRD_CURSOR" + Environment.NewLine;
            sp += "FETCH NEXT FROM PRD_CURSOR INTO @F_PRODUCTION_ID" + Environment.NewLine;

            sp += "WHILE @@FETCH_STATUS=0" + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;

            sp += Environment.NewLine;
            sp += "     " + Environment.NewLine;
            
            sp += "UPDATE Production SET  PCE_RECEIVED = NULL,"+ Environment.NewLine;
            sp += "                       PRCNTORD = NULL, "+ Environment.NewLine;
            sp += "                       PRCNTOP = NULL,"+ Environment.NewLine;
            sp += "                       PRC_QUANTITY = NULL,"+ Environment.NewLine;
            sp += "                       PLT_RECEIVED = NULL,"+ Environment.NewLine;
            sp += "                       TRC_RECEIVED = NULL,"+ Environment.NewLine;
            sp += "                       MATERIAL_CONTROL = NULL" + Environment.NewLine;
            sp += "                       WHERE PROD_ID = @F_PRODUCTION_ID"+ Environment.NewLine;
            
            sp += "FETCH NEXT FROM PRD_CURSOR INTO @F_PRODUCTION_ID" + Environment.NewLine;
            sp += "END" + Environment.NewLine;
            sp += "CLOSE PRD_CURSOR	" + Environment.NewLine;
            sp += "DEALLOCATE PRD_CURSOR	" + Environment.NewLine;
            sp += "END" + Environment.NewLine;
            // In SQL Server, ALTER PROCEDURE must be the first statement of its batch. The
            // definition is therefore wrapped in EXEC(N'...') so that it runs as a batch of its
            // own, which lets the EXEC of the procedure follow in the same command. Every single
            // quote is doubled so it survives inside the literal; this body has none, but in the
            // other methods N'RSS' becomes N''RSS''.
            sp = "EXEC(N'" + sp.Replace("'", "''") + "')" + Environment.NewLine;
            // The values dwgId and assId are written into the text as integers and map by position
            // to @BuilderDrawingId and @PRODUCTION_ID; for example, 42 and 7 give EXEC
            // [dbo].[Sp_BuilderAssCheck2] 42, 7. No command parameters are added, so ExecCommand
            // has none to move.
            sp += string.Format("EXEC [dbo].[Sp_BuilderAssCheck2] {0}, {1}", dwgId, assId) + Environment.NewLine;

            spResult = string.Format(Sp002(), sp);
            var c = ConnexionManager.PlmMain.GetCommand(spResult);
            
            return ExecCommand(c, sp);
        }

        /// <summary>
        /// Same shape as CheckByDwgIdAndAssId, but against Sp_BuilderAssWithPartCheck2. The
        /// procedure only makes the four In_* calls for each matching Bom PRODUCTION_ID and clears
        /// no Production columns.
        /// </summary>
        public static int CheckByDwgIdAndAssIdWithParts(int dwgId, int assId)
        {
            string spResult = "";
            var sp = "";
            sp += "ALTER PROCEDURE [dbo].[Sp_BuilderAssWithPartCheck2]" + Environment.NewLine;
            sp += "    " + "(" + Environment.NewLine;
            sp += "    @BuilderDrawingId     INT = NULL, " + Environment.NewLine;
            sp += "    @PRODUCTION_ID     INT = NULL " + Environment.NewLine;
            
            sp += " " + ")" + Environment.NewLine;
            sp += "AS " + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;
        
            sp += "DECLARE @F_ASSEMBLY_ID INT" + Environment.NewLine;
            sp += "DECLARE @F_PRODUCTION_ID INT" + Environment.NewLine;
            sp += "DECLARE @BUILDER_DWG_ID INT" + Environment.NewLine;
            sp += "DECLARE @BUILDER_PRD_ID INT" + Environment.NewLine;
            sp += "SET @BUILDER_DWG_ID = @BuilderDrawingId" + Environment.NewLine;
            sp += "DECLARE ASS_CURSOR CURSOR FOR " + Environment.NewLine;
            sp += "SELECT  PRODUCTION_ID FROM Bom WHERE BuilderDrawingId=@BuilderDrawingId AND PRODUCTION_ID=@PRODUCTION_ID"
                  + Environment.NewLine;
            sp += "OPEN ASS_CURSOR" + Environment.NewLine;
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @BUILDER_PRD_ID" + Environment.NewLine;
            
            sp += "WHILE @@FETCH_STATUS=0" + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;

            sp += Environment.NewLine;
          
            sp += "     " + Environment.NewLine;
            
            sp += "In_Ass_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID" + Environment.NewLine;
            sp += "In_Prd_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID" + Environment.NewLine;
            sp += "In_Ass_Post_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID" + Environment.NewLine;
            sp += "In_Condition_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID" + Environment.NewLine;
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @BUILDER_PRD_ID" + Environment.NewLine;
            sp += "END" + Environment.NewLine;
            sp += "CLOSE ASS_CURSOR" + Environment.NewLine;
            sp += "DEALLOCATE ASS_CURSOR	" + Environment.NewLine;
            sp += "END" + Environment.NewLine;
            sp = "EXEC(N'" + sp.Replace("'", "''") + "')" + Environment.NewLine;
            sp += string.Format("EXEC [dbo].[Sp_BuilderAssWithPartCheck2] {0}, {1}", dwgId, assId) + Environment.NewLine;

            spResult = string.Format(Sp002(), sp);
            var c = ConnexionManager.PlmMain.GetCommand(spResult);
            
            return ExecCommand(c, sp);

        }

        /// <summary>
        /// Rewrites Sp_BuilderAssByManyAssIdsCheck and runs it once, with every id in assIds joined
        /// into one comma-separated string. For each id the procedure sets seven columns to NULL on
        /// the Production row whose PROD_ID equals it; no In_* procedures are called here.
        /// </summary>
        public static int CheckByAssIds(List<int> assIds)
        {
            string spResult = "";
            var sp = "";
            // An empty list returns 0 before any SQL is built; a null list throws at this Count
            // check.
            if (assIds.Count > 0)
            {
                sp += "ALTER PROCEDURE [dbo].[Sp_BuilderAssByManyAssIdsCheck]" + Environment.NewLine;
                sp += "    " + "(" + Environment.NewLine;
                sp += "    @Production_IDS    Varchar(Max) " + Environment.NewLine;

                sp += " " + ")" + Environment.NewLine;
                sp += "AS " + Environment.NewLine;
                sp += "BEGIN " + Environment.NewLine;


                sp += "declare @Item varchar(max)" + Environment.NewLine;
                sp += " declare @PRODUCTION_ID INT" + Environment.NewLine;
                sp += " DECLARE @F_PRODUCTION_ID INT" + Environment.NewLine;
                sp += "DECLARE @PRT_DELI_ID INT" + Environment.NewLine;
                sp += "SELECT @PRT_DELI_ID = ID FROM SP_PRODCODE WHERE DELIVERABLES = N'RSS' AND SIRCODE = N'PRT'" + Environment.NewLine;
                // The loop takes one item off the front on each pass. For '12,7,30', CHARINDEX
                // finds the comma at position 3, SUBSTRING takes '12', and RIGHT keeps 8 - 2 - 1 =
                // 5 characters, leaving '7,30'. The next pass yields '7', and the last pass, with
                // no comma left, takes '30' and sets the string to '', so LEN is 0 and the loop
                // stops. PRD_CURSOR is declared, used and deallocated within each pass, which lets
                // the next pass DECLARE it again under the same name.
                sp += @"while Len(@Production_Ids) > 0
Begin
	If charindex(',', @Production_Ids) > 0
		Begin
			Select @ITEM = SUBSTRING(@Production_Ids, 1, CHARINDEX(',',@Production_Ids)-1) 
			Select @Production_Ids=  RIGHT(@Production_Ids, LEN(@Production_Ids) -len(@ITEM)-1)
		end
	else
		begin
			Select @Item = @Production_Ids
			select @Production_Ids = ''
		end
        
/* Query to match the value and delete the row itself
 DELETE MyTable WHERE key = @Item*/
 SET @PRODUCTION_ID = CAST(@Item AS INT)
	DECLARE PRD_CURSOR CURSOR FOR 
	SELECT PROD_ID FROM Production WHERE PROD_ID = @PRODUCTION_ID
	OPEN PRD_CURSOR
	FETCH NEXT FROM PRD_CURSOR INTO @F_PRODUCTION_ID

	WHILE @@FETCH_STATUS=0
	BEGIN 
	--UPDATE PROD SET  PCE_RECEIVED = NULL,
	--				 PRCNTORD = NULL, 
	--				 PRCNTOP = NULL, 
	--				 PRC_QUANTITY = NULL,
	--				 PLT_RECEIVED = NULL,
	--				 TRC_RECEIVED = NULL,
	--				 MATERIAL_CONTROL = NULL
	--FROM PRODUCTION PROD, Sp_ModelingProcessView SP, ASSEMBLY_PART PCE
	--WHERE SP.ProdId = PROD.PROD_ID
	--AND PCE.ASSEMBLY_ID = @ASSEMBLY_ID
	----AND (SP.RSS_STATUS = N'Erected' OR SP.RSS_STATUS = N'Erection') 
	--AND PROD.ASSEMBLY_ID = PCE.ASSEMBLY_ID
	--AND PROD.ASSEMBLY_POST = PCE.ASSEMBLY_POST
	--AND PROD.POST = PCE.POST
	--AND PROD.PRT_ID = @PRT_DELI_ID
	UPDATE Production SET  PCE_RECEIVED = NULL,
	 PRCNTORD = NULL, 
	 PRCNTOP = NULL,
	 PRC_QUANTITY = NULL,
	 PLT_RECEIVED = NULL,
	 TRC_RECEIVED = NULL,
	 MATERIAL_CONTROL = NULL
	WHERE PROD_ID = @F_PRODUCTION_ID
	--DELETE FROM PRODUCTION WHERE PROD_ID = @F_PRODUCTION_ID
	
     
	FETCH NEXT FROM PRD_CURSOR INTO @F_PRODUCTION_ID
	END
	CLOSE PRD_CURSOR	
	DEALLOCATE PRD_CURSOR" + Environment.NewLine;
                sp += "end" + Environment.NewLine;
                sp += "END" + Environment.NewLine;
                // The doubling matters here: the split loop's ',' and '' literals become '','' and
                // '''' inside the outer N'...' string, and they turn back into single quotes when
                // EXEC runs it.
                sp = "EXEC(N'" + sp.Replace("'", "''") + "')" + Environment.NewLine;
                // For example, string.Join gives '12,7,30', which is passed as a quoted literal to
                // @Production_IDS; it holds only the ints' decimal text and commas.
                sp += string.Format("EXEC [dbo].[Sp_BuilderAssByManyAssIdsCheck] '{0}'", string.Join(",", assIds.ToArray())) + Environment.NewLine;

                spResult = string.Format(Sp002(), sp);
                var c = ConnexionManager.PlmMain.GetCommand(spResult);

                return ExecCommand(c, sp);
            }

            return 0;

        }



        /// <summary>
        /// Rewrites Sp_BuilderDwgByManyDwgIdsCheck and runs it once for all drawing ids in dwgIds.
        /// For each id it walks the Bom rows with that BuilderDrawingId twice. The first walk calls
        /// the four In_* procedures, using the assembly id for three of them and the production id
        /// for In_Prd_Backup. The second walk sets seven columns of each matching Production row to
        /// NULL.
        /// </summary>
        public static int CheckByDwgIds(List<int> dwgIds)
        {
            string spResult = "";
            var sp = "";
            // An empty list returns 0 with no database call.
            if (dwgIds.Count > 0)
            {
                sp += "ALTER PROCEDURE [dbo].[Sp_BuilderDwgByManyDwgIdsCheck]" + Environment.NewLine;
                sp += "    " + "(" + Environment.NewLine;
                sp += "    @DRWIngIds    Varchar(Max) " + Environment.NewLine;
                sp += " " + ")" + Environment.NewLine;
                sp += "AS " + Environment.NewLine;
                sp += "BEGIN " + Environment.NewLine;
                sp += "declare @Item varchar(max)" + Environment.NewLine;
                sp += " declare @PRODUCTION_ID INT" + Environment.NewLine;
                sp += "DECLARE @F_ASSEMBLY_ID INT" + Environment.NewLine;
                sp += "DECLARE @F_PRODUCTION_ID INT" + Environment.NewLine;
                sp += "DECLARE @BUILDER_DWG_ID INT" + Environment.NewLine;
                // This uses the same comma-splitting loop as CheckByAssIds. Both ASS_CURSOR and
                // PRD_CURSOR are deallocated before the pass ends, so the next drawing id can
                // declare them again. For each drawing, the In_* calls finish before any of its
                // Production columns are cleared.
                sp += @"while Len(@DRWIngIds) > 0
Begin
	If charindex(',', @DRWIngIds) > 0
		Begin
			Select @ITEM = SUBSTRING(@DRWIngIds, 1, CHARINDEX(',',@DRWIngIds)-1) 
			Select @DRWIngIds=  RIGHT(@DRWIngIds, LEN(@DRWIngIds) -len(@ITEM)-1)
		end
	else
		begin
			Select @Item = @DRWIngIds
			select @DRWIngIds = ''
		end

/* Query to match the value and delete the row itself
 DELETE MyTable WHERE key = @Item*/
 SET @BUILDER_DWG_ID = CAST(@Item AS INT)
		DECLARE ASS_CURSOR CURSOR FOR 
		SELECT ASSEMBLY_ID, PRODUCTION_ID FROM Bom WHERE BuilderDrawingId=@BUILDER_DWG_ID
		OPEN ASS_CURSOR
		FETCH NEXT FROM ASS_CURSOR INTO @F_ASSEMBLY_ID, @F_PRODUCTION_ID

		WHILE @@FETCH_STATUS=0
		BEGIN 
		--DELETE FROM ASSEMBLY WHERE ASSEMBLY_ID=@ASSEMBLY_ID
		--UPDATE ASSEMBLY SET QTY=0 WHERE ASSEMBLY_ID=@F_ASSEMBLY_ID
		In_Ass_Backup @BUILDER_DWG_ID, @F_ASSEMBLY_ID, @BUILDER_DWG_ID, @F_ASSEMBLY_ID
		In_Prd_Backup @BUILDER_DWG_ID, @F_PRODUCTION_ID, @BUILDER_DWG_ID, @F_PRODUCTION_ID
		In_Ass_Post_Backup @BUILDER_DWG_ID, @F_ASSEMBLY_ID, @BUILDER_DWG_ID, @F_ASSEMBLY_ID
		In_Condition_Backup @BUILDER_DWG_ID, @F_ASSEMBLY_ID, @BUILDER_DWG_ID, @F_ASSEMBLY_ID
		FETCH NEXT FROM ASS_CURSOR INTO @F_ASSEMBLY_ID, @F_PRODUCTION_ID
		END
		CLOSE ASS_CURSOR
		DEALLOCATE ASS_CURSOR	
		
		DECLARE PRD_CURSOR CURSOR FOR 
		SELECT PRODUCTION_ID FROM Bom WHERE BuilderDrawingId=@BUILDER_DWG_ID
		OPEN PRD_CURSOR
		FETCH NEXT FROM PRD_CURSOR INTO @F_PRODUCTION_ID

		WHILE @@FETCH_STATUS=0
		BEGIN 
			--DELETE FROM PRODUCTION WHERE PROD_ID=@F_PRODUCTION_ID

			UPDATE Production SET  PCE_RECEIVED = NULL,
			 PRCNTORD = NULL, 
			 PRCNTOP = NULL,
			 PRC_QUANTITY = NULL,
			 PLT_RECEIVED = NULL,
			 TRC_RECEIVED = NULL,
			 MATERIAL_CONTROL = NULL
			WHERE PROD_ID = @F_PRODUCTION_ID
		FETCH NEXT FROM PRD_CURSOR INTO @F_PRODUCTION_ID
		END
		CLOSE PRD_CURSOR	
		DEALLOCATE PRD_CURSOR
end
END" + Environment.NewLine;
                sp = "EXEC(N'" + sp.Replace("'", "''") + "')" + Environment.NewLine;
                // For drawing ids 3 and 11, the appended call is EXEC
                // [dbo].[Sp_BuilderDwgByManyDwgIdsCheck] '3,11'.
                sp += string.Format("EXEC [dbo].[Sp_BuilderDwgByManyDwgIdsCheck] '{0}'", string.Join(",", dwgIds.ToArray())) + Environment.NewLine;

                spResult = string.Format(Sp002(), sp);
                var c = ConnexionManager.PlmMain.GetCommand(spResult);

                return ExecCommand(c, sp);
            }

            return 0;
        }


        /// <summary>
        /// For each production id in the list, the rewritten Sp_BuilderAssByManyAssIdsWithPartCheck
        /// walks the Bom rows with that PRODUCTION_ID. It calls the four In_* procedures with each
        /// row's BuilderDrawingId and PRODUCTION_ID, and unlike CheckByAssIds it changes no
        /// Production columns itself. An empty list returns 0 without touching the database.
        /// </summary>
        public static int CheckByAssIdsWithParts(List<int> assIds)
        {
            string spResult = "";
            var sp = "";
            if (assIds.Count > 0)
            {

                sp += "ALTER PROCEDURE [dbo].[Sp_BuilderAssByManyAssIdsWithPartCheck]" + Environment.NewLine;
                sp += "    " + "(" + Environment.NewLine;
                sp += "    @Production_IDS    Varchar(max) " + Environment.NewLine;
                sp += " " + ")" + Environment.NewLine;
                sp += "AS " + Environment.NewLine;
                sp += "BEGIN " + Environment.NewLine;
                sp += "declare @Item varchar(max)" + Environment.NewLine;
                sp += " declare @PRODUCTION_ID INT" + Environment.NewLine;
                
                sp += "DECLARE @F_PRODUCTION_ID INT" + Environment.NewLine;
                sp += "DECLARE @BUILDER_DWG_ID INT" + Environment.NewLine;
                sp += "DECLARE @BUILDER_PRD_ID INT" + Environment.NewLine;
                // The cursor query filters on PRODUCTION_ID alone, so a production id that appears
                // on Bom rows under several drawings gets one set of In_* calls per row, each with
                // that row's drawing id.
                sp += @"while Len(@Production_Ids) > 0
Begin
	If charindex(',', @Production_Ids) > 0
		Begin
			Select @ITEM = SUBSTRING(@Production_Ids, 1, CHARINDEX(',',@Production_Ids)-1) 
			Select @Production_Ids=  RIGHT(@Production_Ids, LEN(@Production_Ids) -len(@ITEM)-1)
		end
	else
		begin
			Select @Item = @Production_Ids
			select @Production_Ids = ''
		end

/* Query to match the value and delete the row itself
 DELETE MyTable WHERE key = @Item*/
 SET @PRODUCTION_ID = CAST(@Item AS INT)
	DECLARE PRD_CURSOR CURSOR FOR 
	SELECT  BuilderDrawingId, PRODUCTION_ID FROM Bom WHERE PRODUCTION_ID=@PRODUCTION_ID
	OPEN PRD_CURSOR
	FETCH NEXT FROM PRD_CURSOR INTO @BUILDER_DWG_ID, @BUILDER_PRD_ID

	WHILE @@FETCH_STATUS=0
	BEGIN 
				
		--DELETE FROM ASSEMBLY WHERE ASSEMBLY_ID=@ASSEMBLY_ID

		--UPDATE ASSEMBLY SET QTY=0 WHERE ASSEMBLY_ID=@F_ASSEMBLY_ID

		In_Ass_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID
		In_Prd_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID
		In_Ass_Post_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID
		In_Condition_Backup @BUILDER_DWG_ID, @BUILDER_PRD_ID, @BUILDER_DWG_ID, @BUILDER_PRD_ID

		FETCH NEXT FROM PRD_CURSOR INTO @BUILDER_DWG_ID, @BUILDER_PRD_ID
		END
		CLOSE PRD_CURSOR	
		DEALLOCATE PRD_CURSOR
end
END" + Environment.NewLine;
                sp = "EXEC(N'" + sp.Replace("'", "''") + "')" + Environment.NewLine;
                sp += string.Format("EXEC [dbo].[Sp_BuilderAssByManyAssIdsWithPartCheck] '{0}'", string.Join(",", assIds.ToArray())) + Environment.NewLine;

                spResult = string.Format(Sp002(), sp);
                var c = ConnexionManager.PlmMain.GetCommand(spResult);

                return ExecCommand(c, sp);
            }
            return 0;
        }

        /// <summary>
        /// Rewrites Sp_BuilderPceByManyIdsCheck and runs it for every assembly id in pceIds. Each
        /// id is handled directly, with no cursor. First the same Erected/Erection-filtered UPDATE
        /// of six PRODUCTION columns used by CheckPartsByDwgId runs, then that assembly's
        /// ASSEMBLY_PART rows are deleted.
        /// </summary>
        public static int CheckByPceIds(List<int> pceIds)
        {
            string spResult = "";
            var sp = "";
            // An empty list returns 0 and sends nothing to the database.
            if (pceIds.Count > 0)
            {
                sp += "ALTER PROCEDURE [dbo].[Sp_BuilderPceByManyIdsCheck]" + Environment.NewLine;
                sp += "    " + "(" + Environment.NewLine;
                sp += "    @ASSEMBLY_IDS    Varchar(Max) " + Environment.NewLine;

                sp += " " + ")" + Environment.NewLine;
                sp += "AS " + Environment.NewLine;
                sp += "BEGIN " + Environment.NewLine;
                sp += "declare @Item varchar(max)" + Environment.NewLine;
                sp += " declare @ASSEMBLY_ID INT" + Environment.NewLine;
                sp += "DECLARE @PRT_DELI_ID INT" + Environment.NewLine;
                sp += "SELECT @PRT_DELI_ID = ID FROM SP_PRODCODE WHERE DELIVERABLES = N'RSS' AND SIRCODE = N'PRT'"
                      + Environment.NewLine;
                
                // Because the UPDATE reaches PRODUCTION through ASSEMBLY_PART, it must stay ahead
                // of the DELETE for the same id. Each pass handles one id completely before the
                // split loop takes the next one.
                sp += @"while Len(@Assembly_Ids) > 0
Begin
	If charindex(',', @Assembly_Ids) > 0
		Begin
			Select @ITEM = SUBSTRING(@Assembly_Ids, 1, CHARINDEX(',',@Assembly_Ids)-1) 
			Select @Assembly_Ids=  RIGHT(@Assembly_Ids, LEN(@Assembly_Ids) -len(@ITEM)-1)
		end
	else
		begin
			Select @Item = @Assembly_Ids
			select @Assembly_Ids = ''
		end

 SET @ASSEMBLY_ID = CAST(@Item AS INT)
 
	UPDATE PROD SET  PCE_RECEIVED = NULL,
					 PRCNTORD = NULL, 
					 PRCNTOP = NULL, 
					 PRC_QUANTITY = NULL,
					 PLT_RECEIVED = NULL,
					 TRC_RECEIVED = NULL
	FROM PRODUCTION PROD, Sp_ModelingProcessView SP, ASSEMBLY_PART PCE
	WHERE SP.ProdId = PROD.PROD_ID
	AND PCE.ASSEMBLY_ID = @ASSEMBLY_ID
	AND (SP.RSS_STATUS = N'Erected' OR SP.RSS_STATUS = N'Erection') 
	AND PROD.ASSEMBLY_ID = PCE.ASSEMBLY_ID
	AND PROD.ASSEMBLY_POST = PCE.ASSEMBLY_POST
	AND PROD.POST = PCE.POST
	AND PROD.PRT_ID = @PRT_DELI_ID
	 
	DELETE FROM ASSEMBLY_PART WHERE ASSEMBLY_ID = @ASSEMBLY_ID
	
end
END" + Environment.NewLine;
                // Here the doubling also covers the N'Erected', N'Erection' and N'RSS' literals,
                // so they reach the inner batch as written.
                sp = "EXEC(N'" + sp.Replace("'", "''") + "')" + Environment.NewLine;
                sp += string.Format("EXEC [dbo].[Sp_BuilderPceByManyIdsCheck] '{0}'", string.Join(",", pceIds.ToArray())) + Environment.NewLine;

                spResult = string.Format(Sp002(), sp);
                var c = ConnexionManager.PlmMain.GetCommand(spResult);
                return ExecCommand(c, sp);
            }

            return 0;

        }




        public static int CheckAssembliesByPceIds(List<int> pceIds)
        {
            string spResult = "";
            var sp = "";
            if (pceIds.Count > 0)
            {
                sp += "ALTER PROCEDURE [dbo].[Sp_BuilderAssByPceIdCheck]" + Environment.NewLine;
                sp += "    " + "(" + Environment.NewLine;
                sp += "    @ASSEMBLY_IDS    Varchar(Max) " + Environment.NewLine;
                
                sp += " " + ")" + Environment.NewLine;
                sp += "AS " + Environment.NewLine;
                sp += "BEGIN " + Environment.NewLine;
                
                sp += "declare @Item varchar(max)" + Environment.NewLine;
                sp += " declare @PRODUCTION_ID INT" + Environment.NewLine;

                sp += "DECLARE @F_ASSEMBLY_ID INT" + Environment.NewLine;
                sp += "DECLARE @F_PRODUCTION_ID INT" + Environment.NewLine;
                sp += "DECLARE @PCE_ASSEMBLY_ID INT" + Environment.NewLine;
                sp += "DECLARE @PRT_DELI_ID INT" + Environment.NewLine;
                sp += "SELECT @PRT_DELI_ID = ID FROM SP_PRODCODE WHERE DELIVERABLES = N'RSS' AND SIRCODE = N'PRT'" +
                      Environment.NewLine;
               
                // The verbatim string ends with the lowercase end that closes the split loop; the
                // END that closes the procedure is appended right after it.
                sp += @"while Len(@Assembly_Ids) > 0
Begin
	If charindex(',', @Assembly_Ids) > 0
		Begin
			Select @ITEM = SUBSTRING(@Assembly_Ids, 1, CHARINDEX(',',@Assembly_Ids)-1) 
			Select @Assembly_Ids=  RIGHT(@Assembly_Ids, LEN(@Assembly_Ids) -len(@ITEM)-1)
		end
	else
		begin
			Select @Item = @Assembly_Ids
			select @Assembly_Ids = ''
		end

 SET @PCE_ASSEMBLY_ID = CAST(@Item AS INT)
 
		DECLARE ASS_CURSOR CURSOR FOR 
		SELECT ASSEMBLY_ID, PRODUCTION_ID FROM Bom WHERE DRAWING_ID IS NOT NULL AND DRAWING_ID <> '' AND MtlId IS NULL AND BuilderDrawingId=@BuilderDrawingId AND AssemblyQty=@Qty
		OPEN ASS_CURSOR
		FETCH NEXT FROM ASS_CURSOR INTO @F_ASSEMBLY_ID, @F_PRODUCTION_ID

WHILE @@FETCH_STATUS=0
BEGIN 
     
    UPDATE PROD SET  PCE_RECEIVED = NULL,
                     PRCNTORD = NULL, 
                     PRCNTOP = NULL, 
                     PRC_QUANTITY = NULL,
                     PLT_RECEIVED = NULL,
                     TRC_RECEIVED = NULL
    FROM PRODUCTION PROD, Sp_ModelingProcessView SP, ASSEMBLY_PART PCE
    WHERE SP.ProdId = PROD.PROD_ID
    AND PCE.ASSEMBLY_ID = @PCE_ASSEMBLY_ID
    AND PROD.ASSEMBLY_ID = PCE.ASSEMBLY_ID
    AND PROD.ASSEMBLY_POST = PCE.ASSEMBLY_POST
    AND PROD.POST = PCE.POST
    AND PROD.PRT_ID = @PRT_DELI_ID
	----AND (SP.RSS_STATUS = N'Erected' OR SP.RSS_STATUS = N'Erection') 
	-- UPDATE PROD SET  PCE_RECEIVED = NULL,
	--				 PRCNTORD = NULL, 
	--				 PRCNTOP = NULL, 
	--				 PRC_QUANTITY = NULL,
	--				 PLT_RECEIVED = NULL,
	--				 TRC_RECEIVED = NULL
	----FROM PRODUCTION PROD, Sp_ModelingProcessView SP, ASSEMBLY_PART PCE
	--WHERE 
	----SP.ProdId = PROD.PROD_ID
	--PCE.ASSEMBLY_ID = @F_ASSEMBLY_ID
	----AND (SP.RSS_STATUS = N'Erected' OR SP.RSS_STATUS = N'Erection') 
	--AND PROD.ASSEMBLY_ID = PCE.ASSEMBLY_ID
	--AND PROD.ASSEMBLY_POST = PCE.ASSEMBLY_POST
	--AND PROD.POST = PCE.POST
	--AND PROD.PRT_ID = @PRT_DELI_ID
    DELETE FROM ASSEMBLY_PART WHERE ASSEMBLY_ID = @PCE_ASSEMBLY_ID
     
FETCH NEXT FROM ASS_CURSOR INTO @F_ASSEMBLY_ID, @F_PRODUCTION_ID
END
CLOSE ASS_CURSOR	
DEALLOCATE ASS_CURSOR	
end" + Environment.NewLine;
                sp += "END" + Environment.NewLine;
                sp = "EXEC(N'" + sp.Replace("'", "''") + "')" + Environment.NewLine;
                sp += string.Format("EXEC [dbo].[Sp_BuilderAssByPceIdCheck] '{0}'", string.Join(",", pceIds.ToArray())) + Environment.NewLine;

                spResult = string.Format(Sp002(), sp);
                var c = ConnexionManager.PlmMain.GetCommand(spResult);
                return ExecCommand(c, sp);
            }

            return 0;
        }

        public static int CheckByAssIdAndPceId(int assId, int pceId)
        {
            string spResult = "";
            var sp = "";
            sp += "ALTER PROCEDURE [dbo].[Sp_BuilderAssByPce]" + Environment.NewLine;
            sp += "    " + "(" + Environment.NewLine;
            sp += "    @BuilderDrawingId     INT = NULL, " + Environment.NewLine;
            sp += "    @PRODUCTION_ID     INT = NULL " + Environment.NewLine;

            sp += " " + ")" + Environment.NewLine;
            sp += "AS " + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;
            
            sp += "DECLARE @F_ASSEMBLY_ID INT" + Environment.NewLine;
            sp += "DECLARE @F_PRODUCTION_ID INT" + Environment.NewLine;
            sp += "DECLARE @PCE_PRODUCTION_ID INT" + Environment.NewLine;
            sp += "DECLARE @BUILDER_DWG_ID INT" + Environment.NewLine;
            sp += "SET @BUILDER_DWG_ID = @BuilderDrawingId" + Environment.NewLine;
            sp += "DECLARE @ASSEMBLY_ID INT" + Environment.NewLine;
            sp += "DECLARE @PCE_ASSEMBLY_ID INT" + Environment.NewLine;
            sp += "DECLARE @PRT_DELI_ID INT" + Environment.NewLine;
            sp += "SELECT @PRT_DELI_ID = ID FROM SP_PRODCODE WHERE DELIVERABLES = N'RSS' AND SIRCODE = N'PRT'" + Environment.NewLine;
            sp += "DECLARE ASS_CURSOR CURSOR FOR " + Environment.NewLine;
            sp += "select ASSEMBLY_ID, PRODUCTION_ID from Bom where BuilderDrawingId=@BuilderDrawingId AND PRODUCTION_ID=@PRODUCTION_ID"
                  + Environment.NewLine;
            sp += "OPEN ASS_CURSOR" + Environment.NewLine;
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @F_ASSEMBLY_ID, @F_PRODUCTION_ID" + Environment.NewLine;
            sp += "WHILE @@FETCH_STATUS=0" + Environment.NewLine;
            sp += "BEGIN " + Environment.NewLine;
            sp += "     " + Environment.NewLine;
            sp += "In_Ass_Backup @BUILDER_DWG_ID, @F_ASSEMBLY_ID, @BUILDER_DWG_ID, @F_ASSEMBLY_ID" + Environment.NewLine;
            sp += "In_Prd_Backup @BUILDER_DWG_ID, @F_PRODUCTION_ID, @BUILDER_DWG_ID, @F_PRODUCTION_ID" + Environment.NewLine;
            sp += "In_Ass_Post_Backup @BUILDER_DWG_ID, @F_ASSEMBLY_ID, @BUILDER_DWG_ID, @F_ASSEMBLY_ID" + Environment.NewLine;
            sp += "In_Condition_Backup @BUILDER_DWG_ID, @F_ASSEMBLY_ID, @BUILDER_DWG_ID, @F_ASSEMBLY_ID" + Environment.NewLine;
            sp += "FETCH NEXT FROM ASS_CURSOR INTO @F_ASSEMBLY_ID, @F_PRODUCTION_ID" + Environment.NewLine;
            sp += "END" + Environment.NewLine;
            sp += "CLOSE ASS_CURSOR" + Environment.NewLine;
            sp += "DEALLOCATE ASS_CURSOR" + Environment.NewLine;
            sp += "END" + Environment.NewLine;
            sp = "EXEC(N'" + sp.Replace("'", "''") + "')" + Environment.NewLine;
            // For assId 5 and pceId 9, the appended text is EXEC [dbo].[Sp_BuilderAssByPce] 5, 9,
            // so 5 becomes @BuilderDrawingId and 9 becomes @PRODUCTION_ID.
            sp += string.Format("EXEC [dbo].[Sp_BuilderAssByPce] {0}, {1}", assId, pceId) + Environment.NewLine;

            spResult = string.Format(Sp002(), sp);
            var c = ConnexionManager.PlmMain.GetCommand(spResult);
            return ExecCommand(c, sp);
            
        }
    }
}
