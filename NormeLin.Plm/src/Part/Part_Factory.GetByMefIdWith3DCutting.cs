/*
 * Builds and runs database commands about parts, assemblies, tools and process trees on the PLM
 * connections. Some methods execute at once and hand back a list, an open reader or a filled
 * table. Others only build a DbCommand and return it unexecuted, so the caller decides when and
 * where it runs. Every method that fills a table goes through GetSPTableEtDataAdapter and stores
 * the adapter in the class's static _da field, so each such call replaces the adapter left by the
 * previous one. Most values travel as named parameters; GetVentilation writes its integer id into
 * the SQL text itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using Jalvavel.Fnc.Tools;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Container of the requests for all the Part_Factory.
    /// </summary>
    public static partial class Part_Factory
    {
        /// <summary>
        /// Lists all the ids from the part table with the given nomenclature Id.
        /// </summary>
        /// <param name="mefId">Given nomenclature Id.</param>
        /// <returns>List with all the ids found.</returns>
        public static List<int> GetByMefIdWith3DCutting(int mefId)
        {
            string strCommande = "";
            DbCommand cmd = null;
            DbDataReader reader;
            List<int> listId = null;

            // The command is created on the PlmMain connection and gets a single MEF_ID parameter
            // before anything runs.
            cmd = ConnexionManager.PlmMain.GetCommand(strCommande);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "MEF_ID", mefId);

            SP_DataTable dtAll;
            // Fills dtAll from the command and keeps the adapter in the shared _da field,
            // overwriting whatever an earlier call left there.
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtAll);

            listId = new List<int>();
            strCommande = "";

            // The same command object is executed a second time, this time through a reader from
            // the Default connection.
            reader = ConnexionManager.Default.GetReader(cmd);

            while (reader.Read())
            {
                // Each PRT_ID goes through the ToInt32 extension with 0 as its argument; duplicate
                // ids are kept, in the order the reader returns them.
                listId.Add(reader["PRT_ID"].ToInt32(0));


            }
            // The reader is closed here because the caller only receives the list, never the
            // reader.
            reader.Close();


            // The list is created before reading, so a query with no rows returns an empty list
            // rather than null.
            return listId;
        }// END GetByMefIdWith3DCutting

        public static DbCommand DeletePartUnUsed(int COM_ID)
        {
            // Returns a stored-procedure command without running it; the caller executes it and
            // owns its lifetime.
            DbCommand cmd = ConnexionManager.Default.GetCommand("sp_delete_unused");

                // The user id comes from CurrentUser and the revision flag from Param at build
                // time, not when the command is executed.
                ConnexionManager.Default.AddParameter(cmd, "UserId", DbType.Int32, CurrentUser.ID);
                ConnexionManager.Default.AddBooleanParameter(cmd, "bGestionRev", Param.GestionRevision);
                ConnexionManager.Default.AddParameter(cmd, "COM_ID", DbType.Int32, COM_ID);

                cmd.CommandType = CommandType.StoredProcedure;
            return cmd;
            
        }//DeletePartUnUsed

        public static DbCommand DeletePartToolSubAssembly(int COM_ID)
        {
            DbCommand cmd;
            string strCommand = "";

            // The statements run in this order within one batch, so later statements that read
            // sub_assembly see the rows earlier statements removed; reordering them changes which
            // ids the subqueries match.
            strCommand = strCommand + "DELETE dbo.sub_assembly " + System.Environment.NewLine;
            strCommand = strCommand + "FROM dbo.sub_assembly FDEL" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN dbo.vw_tooltoolsubassembly VW ON VW.ID = FDEL.ID" + System.Environment.NewLine;
            // This first group of three targets child parts: ids taken from SUB_PRT_ID of
            // sub_assembly lines whose parent part has the given COM_ID.
            strCommand = strCommand + "WHERE PRT_ID IN (SELECT SUB_PRT_ID FROM dbo.sub_assembly XX INNER JOIN dbo.part YY ON XX.PRT_ID = YY.PRT_ID WHERE YY.COM_ID = @COM_ID)" + System.Environment.NewLine + System.Environment.NewLine;

            strCommand = strCommand + "DELETE dbo.subassembly" + System.Environment.NewLine;
            strCommand = strCommand + "FROM dbo.subassembly AS SUB" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN dbo.vw_toolsubassembly AS VW ON SUB.ID = VW.ID" + System.Environment.NewLine;
            strCommand = strCommand + "WHERE PRT_ID IN (SELECT SUB_PRT_ID FROM dbo.sub_assembly XX INNER JOIN dbo.part YY ON XX.PRT_ID = YY.PRT_ID WHERE YY.COM_ID = @COM_ID)" + System.Environment.NewLine + System.Environment.NewLine;

            strCommand = strCommand + "DELETE dbo.tool" + System.Environment.NewLine;
            strCommand = strCommand + "FROM dbo.tool AS TOL	" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN dbo.vw_tool AS VW	ON TOL.ID = VW.ID" + System.Environment.NewLine;
            strCommand = strCommand + "WHERE PRT_ID IN (SELECT SUB_PRT_ID FROM dbo.sub_assembly XX INNER JOIN dbo.part YY ON XX.PRT_ID = YY.PRT_ID WHERE YY.COM_ID = @COM_ID)" + System.Environment.NewLine + System.Environment.NewLine;

            strCommand = strCommand + "DELETE dbo.sub_assembly" + System.Environment.NewLine;
            strCommand = strCommand + "FROM dbo.sub_assembly FDEL" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN assembly ASM ON ASM.ASB_ID = FDEL.ASB_ID" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN vw_tooltoolpart VW ON VW.ID = FDEL.ID" + System.Environment.NewLine;
            // From here on the target is different: parts whose part_bex row has this COM_ID and
            // that have a matching tooltools row on the same BEX_ID.
            strCommand = strCommand + "WHERE PRT_ID IN (SELECT PARTP.PRT_ID FROM dbo.part PARTP INNER JOIN dbo.part_bex PBEX ON PBEX.BEX_ID = PARTP.BEX_ID INNER JOIN dbo.tooltools TTOOL ON TTOOL.BEX_ID = PBEX.BEX_ID WHERE PBEX.COM_ID = @COM_ID) " + System.Environment.NewLine + System.Environment.NewLine;

            strCommand = strCommand + "DELETE dbo.sub_assembly" + System.Environment.NewLine;
            strCommand = strCommand + "FROM dbo.sub_assembly FDEL" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN dbo.assembly ASM ON ASM.ASB_ID = FDEL.ASB_ID" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN dbo.vw_toolsubassembly VW ON VW.ID = FDEL.ID" + System.Environment.NewLine;
            strCommand = strCommand + "WHERE PRT_ID IN (SELECT PARTP.PRT_ID FROM dbo.part PARTP INNER JOIN dbo.part_bex PBEX ON PBEX.BEX_ID = PARTP.BEX_ID INNER JOIN dbo.tooltools TTOOL ON TTOOL.BEX_ID = PBEX.BEX_ID WHERE PBEX.COM_ID = @COM_ID) " + System.Environment.NewLine + System.Environment.NewLine;

            strCommand = strCommand + "DELETE dbo.sub_assembly" + System.Environment.NewLine;
            strCommand = strCommand + "FROM dbo.sub_assembly FDEL" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN dbo.assembly ASM ON ASM.ASB_ID = FDEL.ASB_ID" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN dbo.vw_tool VW ON VW.ID = FDEL.ID" + System.Environment.NewLine;
            strCommand = strCommand + "WHERE PRT_ID IN (SELECT PARTP.PRT_ID FROM dbo.part PARTP INNER JOIN dbo.part_bex PBEX ON PBEX.BEX_ID = PARTP.BEX_ID INNER JOIN dbo.tooltools TTOOL ON TTOOL.BEX_ID = PBEX.BEX_ID WHERE PBEX.COM_ID = @COM_ID) " + System.Environment.NewLine + System.Environment.NewLine;

            // Deletes the matching subassembly rows one by one through the cursor CUR; CLOSE and
            // DEALLOCATE at the end free that cursor name for the next batch run on the
            // connection.
            strCommand = strCommand + "DECLARE @DELSUB AS INT" + System.Environment.NewLine;
            strCommand = strCommand + "DECLARE CUR CURSOR FOR SELECT SUB.ID FROM dbo.subassembly AS SUB INNER JOIN dbo.vw_toolsubassembly AS VW ON SUB.ID = VW.ID INNER JOIN dbo.assembly ASM ON SUB.ASB_ID = ASM.ASB_ID WHERE PRT_ID IN (SELECT PARTP.PRT_ID FROM dbo.part PARTP INNER JOIN dbo.part_bex PBEX ON PBEX.BEX_ID = PARTP.BEX_ID INNER JOIN dbo.tooltools TTOOL ON TTOOL.BEX_ID = PBEX.BEX_ID WHERE PBEX.COM_ID = @COM_ID) " + System.Environment.NewLine + System.Environment.NewLine;
            strCommand = strCommand + "OPEN CUR" + System.Environment.NewLine;
            strCommand = strCommand + "FETCH NEXT FROM CUR INTO @DELSUB" + System.Environment.NewLine;
            strCommand = strCommand + "WHILE @@FETCH_STATUS = 0" + System.Environment.NewLine;
            strCommand = strCommand + "BEGIN" + System.Environment.NewLine;
            strCommand = strCommand + "    DELETE dbo.subassembly	" + System.Environment.NewLine;
            strCommand = strCommand + "	WHERE ID = @DELSUB " + System.Environment.NewLine;
            strCommand = strCommand + "	FETCH NEXT FROM CUR INTO @DELSUB" + System.Environment.NewLine;
            strCommand = strCommand + "END" + System.Environment.NewLine;
            strCommand = strCommand + "CLOSE CUR" + System.Environment.NewLine;
            strCommand = strCommand + "DEALLOCATE CUR" + System.Environment.NewLine + System.Environment.NewLine;

            // Set-based delete using the same criteria as the cursor loop; it removes any rows
            // that still match once the loop has finished.
            strCommand = strCommand + "DELETE dbo.subassembly" + System.Environment.NewLine;
            strCommand = strCommand + "FROM dbo.subassembly AS SUB" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN dbo.vw_toolsubassembly AS VW ON SUB.ID = VW.ID" + System.Environment.NewLine;
            strCommand = strCommand + "INNER JOIN dbo.assembly ASM ON SUB.ASB_ID = ASM.ASB_ID" + System.Environment.NewLine;
            strCommand = strCommand + "WHERE PRT_ID IN (SELECT PARTP.PRT_ID FROM dbo.part PARTP INNER JOIN dbo.part_bex PBEX ON PBEX.BEX_ID = PARTP.BEX_ID INNER JOIN dbo.tooltools TTOOL ON TTOOL.BEX_ID = PBEX.BEX_ID WHERE PBEX.COM_ID = @COM_ID) " + System.Environment.NewLine + System.Environment.NewLine;

            cmd = ConnexionManager.Default.GetCommand(strCommand);
            // A single COM_ID parameter feeds every @COM_ID reference in the batch.
            ConnexionManager.Default.AddParameter(cmd, "COM_ID", DbType.Int32, COM_ID);

            return cmd;
        }//Fin DeletePartToolSubAssembly

        //Rafraichissement du groupe de la pièce
        public static DbCommand dcReinitGrpIdPart(int iGrpId)
        {
            // Returns the command unexecuted, with the group id as its only parameter.
            DbCommand Cmd = ConnexionManager.Default.GetCommand("spReinitialiserGRPIDPART");
            ConnexionManager.Default.AddParameter(Cmd, "@_GRP_ID", DbType.Int32, iGrpId);

            return Cmd;
        }//FIN dcReinitGrpIdPart

        /// <summary>
        /// Met à jour les flags IsDocument et IsPdf uniquement pour la liste de pièce en entrée.
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static DbCommand GetCommandToUpdateDocFlag(List<int> idList)
        {
            try
            {
                string strCommand = "";
                // IsAssociatedDocument becomes 1 when the file is flagged IsDocSto or IsPdfSto, or
                // when PartInterfaces has a row for the same part whose DocPFI_ID is this file.
                // Otherwise it becomes 0.
                strCommand = strCommand + " UPDATE pff SET pff.IsAssociatedDocument = CASE WHEN f.IsDocSto = 1 OR f.IsPdfSto = 1 OR pf.PIF_ID IS NOT NULL THEN 1 ELSE 0 END" + System.Environment.NewLine;
                // CROSS APPLY keeps a PARTSFILE row only if both IsFileTypeOf calls return at
                // least one row for its file, so a file matching neither test is left untouched.
                strCommand = strCommand + " FROM PARTSFILE pff INNER JOIN FILES f ON pff.PFI_ID = f.PFI_ID CROSS APPLY dbo.IsFileTypeOf(f.FIL,'real') ff CROSS APPLY dbo.IsFileTypeOf(f.FIL,'pdffiles') pdf LEFT OUTER JOIN dbo.PartInterfaces pf On pf.PRT_ID = pff.PRT_ID And pf.DocPFI_ID = pff.PFI_ID " + System.Environment.NewLine;
                strCommand = strCommand + "WHERE pff.PRT_ID IN ( " + System.Environment.NewLine;
                // Only parts listed in @PRT_ID_LIST are updated. Duplicate ids have no extra
                // effect under IN, and an empty list updates nothing.
                strCommand = strCommand + "SELECT ID FROM @PRT_ID_LIST)" + System.Environment.NewLine;

                DbCommand cmd = ConnexionManager.Default.GetCommand(strCommand);
                // The id list is sent as one list parameter whose ID column the IN subquery reads.
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@PRT_ID_LIST", idList.ToArray());
            
                return cmd;
            }
            catch (Exception exc)
            {
                // Any exception, for example a null idList failing at ToArray, is logged here and
                // the method returns null, so callers must check for null before executing.
                Log.WriteLog(exc,"Part_Factory.GetCommandToUpdateDocFlag","",false);
            }
            return null;
        }

       public static DbDataReader GetInfoForInterface(int cpyId, IEnumerable<ITabGenericStringString> partList, bool withpartQty = false )
        {
            string strCommand = "";
            // The PartWeight text is appended right after PartId with no separator, so it has to
            // supply its own leading comma or be empty.
            strCommand = strCommand + "SELECT PF.PRT_ID AS PartId " + NormeLin.Base.Tools.PartWeight.DbField("PF", false) + "";
            // PartQty is the BOM quantity of the part for the company given by @CPY_ID.
            if (withpartQty)strCommand = strCommand + ",dbo.fn_get_BOM_quantity(PF.PRT_ID,@CPY_ID) AS PartQty"  + Environment.NewLine ;
            // TOP 1 makes SA_ID a single value even when several subassembly lines link the same
            // part and assembly; which of them is picked is not ordered.
            strCommand = strCommand + ",(SELECT TOP 1 sa2.ID FROM subassembly sa2 WHERE sa2.PRT_ID=PF.PRT_ID AND  sa2.ASB_ID=SA.ASB_ID) AS SA_ID";
            if (withpartQty)
            {
                var subQty = "";
                var subAqty = "";

                // With plan quantities, both quantities come from the BOM function for the
                // company. Otherwise both read CHP_QTY from their subassembly line.
                if (Param.bQuantitePlan)
                {
                    subQty += "SELECT dbo.fn_get_BOM_quantity(Q.PRT_ID,@CPY_ID)" + Environment.NewLine;
                    subAqty += "SELECT dbo.fn_get_BOM_quantity(QQ.PRT_ID,@CPY_ID)" + Environment.NewLine;
                    
                }
                else
                {
                    subQty += "SELECT Q.CHP_QTY" + Environment.NewLine;
                    subAqty += "SELECT QQ.CHP_QTY" + Environment.NewLine;
                    
                }
                
                // PartQty2 and ChildQty both read the subassembly line matching SA's part and
                // assembly, and each is NULL when no such line exists. For example, with
                // bQuantitePlan true and withpartQty true, PartQty, PartQty2 and ChildQty all come
                // from fn_get_BOM_quantity.
                strCommand = strCommand + ",(" + subQty + " FROM subassembly Q WHERE Q.PRT_ID = SA.PRT_ID AND Q.ASB_ID = SA.ASB_ID) AS PartQty2,(" + subAqty + " FROM subassembly QQ WHERE QQ.PRT_ID = SA.PRT_ID AND QQ.ASB_ID = SA.ASB_ID) AS ChildQty";

            }

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCommand);

            // The part list is bound as a single generic list parameter named @PRT_ID.
            ConnexionManager.PlmMain.AddGenericListParameter(cmd, "@PRT_ID", partList);
            // The company id comes from the cpyId argument.
            ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);

            // Returns an open reader; the caller must read and close it.
            return ConnexionManager.PlmMain.GetReader(cmd);

        }


      public static DataTable GetVentilation(int PCE_ID, bool fromArchive = false)
      {
         SP_DataTable dt;
         string strCommande = "";

         strCommande = strCommande + "DECLARE @JPERE AS NVARCHAR(512)=''     " + Environment.NewLine;
         strCommande = strCommande + "DECLARE @JFILS AS NVARCHAR(512)=''     " + Environment.NewLine;
         strCommande = strCommande + "DECLARE @PPR_ID AS INT       " + Environment.NewLine;
         strCommande = strCommande + "DECLARE @PPRID AS INT       " + Environment.NewLine;
         strCommande = strCommande + "DECLARE @UID AS NVARCHAR(255)       " + Environment.NewLine;
         strCommande = strCommande + "DECLARE Cur CURSOR LOCAL FOR " + Environment.NewLine;
         // PCE_ID is written into the text as digits. Rows are visited in ascending PPR_ID order,
         // and each row's PPR_PERE_ID is fetched into @JFILS.
         strCommande = strCommande + " SELECT PPR_ID,UID,X.PPR_PERE_ID FROM dbo.process X WHERE X.PCE_ID = " + PCE_ID.ToString() + " ORDER BY X.PPR_ID" + Environment.NewLine;
         strCommande = strCommande + "OPEN Cur" + Environment.NewLine;
         strCommande = strCommande + "FETCH Cur INTO @PPR_ID,@UID,@JFILS" + Environment.NewLine;
         strCommande = strCommande + "WHILE @@FETCH_STATUS=0 BEGIN" + Environment.NewLine;
         // Reset before the lookup so that a child UID with no matching parent leaves @PPRID null
         // instead of keeping the previous row's parent id.
         strCommande = strCommande + "   SET @PPRID=NULL" + Environment.NewLine;
         // Finds the process whose UID equals the value fetched from PPR_PERE_ID and takes its
         // PPR_ID. If several processes share that UID, the variable ends up holding the value
         // from one of them.
         strCommande = strCommande + "   SELECT @PPRID=PPR_ID,@JPERE=@UID FROM process WHERE UID=@JFILS" + Environment.NewLine;
         // This choice decides which table receives the parent id. Without plan quantities, the
         // conf_process_dlocal rows targeted through conf_proc_relation from the current process
         // are updated. With plan quantities, the process row itself is updated.
         if (!Param.bQuantitePlan)
         {
            strCommande = strCommande + "   UPDATE Y SET PPR_PERE_ID=@PPRID FROM dbo.conf_proc_relation X INNER JOIN dbo.conf_process_dlocal Y ON X.PPR_ID=Y.PPR_ID_TARGET WHERE X.PPR_ID=@PPR_ID" + Environment.NewLine;
         }
         else
         {
            // Example: row PPR_ID 7 has PPR_PERE_ID equal to the UID of process 3, so row 7's
            // PPR_PERE_ID becomes 3; with no matching UID it becomes NULL.
            strCommande = strCommande + "   UPDATE X SET X.PPR_PERE_ID=@PPRID FROM process X WHERE X.PPR_ID = @PPR_ID" + Environment.NewLine;
         }
         strCommande = strCommande + "    FETCH Cur INTO @PPR_ID,@UID,@JFILS" + Environment.NewLine;
         strCommande = strCommande + "END" + Environment.NewLine;
         strCommande = strCommande + "CLOSE Cur" + Environment.NewLine;
         strCommande = strCommande + "DEALLOCATE Cur" + Environment.NewLine;
         

         // fromArchive selects which PLM connection runs the batch.
         DbCommand cmd = ConnexionManager.Plm(fromArchive).GetCommand(strCommande);
         _da = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, out dt);

         return dt;
      }

      public static DataTable GetPceIdAndAssIdWithQty(int assId)
        {            
            SP_DataTable dt;
            string strCommande = "";

            strCommande = strCommande + "SELECT PP.PCE_ID,PART.PRT_ID,PART.BXH,PART.DESIGNATION,EMP.QUANTITY" + Environment.NewLine;
            strCommande = strCommande + "FROM dbo.conf_proc_em_dorrevik_part EMP" + Environment.NewLine;
            // Only component rows of the given assembly are kept; the join on PEM_SEL = 1 further
            // limits them to selected process lines.
            strCommande = strCommande + "INNER JOIN dbo.part PART ON PART.PRT_ID = EMP.PRT_ID AND EMP.ASB_ID = @ASB_ID" + Environment.NewLine;
            strCommande = strCommande + "INNER JOIN dbo.conf_process_em_dorrevik CME ON CME.CEMST_ID = EMP.CEMST_ID" + Environment.NewLine;
            strCommande = strCommande + "INNER JOIN dbo.conf_process_emp EMPPP ON EMPPP.EMP_ID = CME.EMP_ID" + Environment.NewLine;
            strCommande = strCommande + "INNER JOIN dbo.conf_process_emp_selec EMPSEL ON EMPSEL.EMP_ID = EMPPP.EMP_ID" + Environment.NewLine;
            strCommande = strCommande + "INNER JOIN dbo.conf_process_pp PP	ON PP.PP_ID = EMPSEL.PP_ID AND PP.PEM_SEL = 1" + Environment.NewLine;
            // Rows without a quantity are dropped, and the rest are ordered by the part's BOM
            // indentation.
            strCommande = strCommande + "WHERE EMP.QUANTITY IS NOT NULL" + Environment.NewLine;
            strCommande = strCommande + "ORDER BY dbo.get_BOM_indent(PART.PRT_ID )" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCommande);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "ASB_ID", assId);
            
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt, false);
            // Returns null, not an empty table, when the query finds no rows.
            if (dt == null || dt.Rows.Count == 0) return null;
            dt.PrimaryKey = new DataColumn[] { dt.Columns["CP_ID"] };

            return dt;
        }//GetPceIdAndAssIdWithQty
        
        
        /// <summary>
        /// Récupère la liste des éléments ID et UID pour des lignes sélectionnées
        /// </summary>
        /// <param name="bradavanElement"></param>
        /// <returns></returns>
        public static DataTable dtPartForSelect(ContractElementDefCollection bradavanElement)
        {

            SP_DataTable dt;
            string strCommande = "";

            // DISTINCT lists a part only once even when several sub_assembly lines use it; the
            // inner join leaves out parts that no sub_assembly line uses.
            strCommande = strCommande + "SELECT DISTINCT P.PRT_ID" + Environment.NewLine;
            strCommande = strCommande + ",P.PRT_UID" + Environment.NewLine;
            strCommande = strCommande + ",P.GEX_ID_1 AS GEX_ID" + Environment.NewLine;
            strCommande = strCommande + "FROM dbo.part P " + Environment.NewLine;
            strCommande = strCommande + "INNER JOIN dbo.sub_assembly SA ON SA.PRT_ID=P.PRT_ID" + Environment.NewLine;
            strCommande = strCommande + "WHERE " + Environment.NewLine;

            // The whole WHERE predicate comes from sConditionForElementCollection, which builds it
            // from the selected elements.
            strCommande = strCommande + sConditionForElementCollection(bradavanElement, false);
                        
            DbCommand cmd = ConnexionManager.Default.GetCommand(strCommande);

            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dt);
            // A null table from the fill helper is passed on to the caller as null.
            if (dt == null) return null;
            
            return dt;
        }//dtPartForSelect

    }
}
