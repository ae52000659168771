/*
 * Runs part lookups against the main PLM connection and turns each result into a Part_Table. Most
 * methods either name a stored procedure or build an exec text whose placeholder is bound to an id
 * list, a record list or int values. They then let GetSPTableEtDataAdapter fill a local
 * SP_DataTable through its ref argument and wrap that table. Each of those calls also writes the
 * returned adapter into the shared static _da field, so only the adapter of the latest query stays
 * there. The last two methods skip _da and run a scalar or a reader directly, on a connection the
 * caller may supply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using Microsoft.SqlServer.Server;
using ValvoNia.Cn;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Return Parts with ComId
        /// </summary>
        public static Part_Table GetByComIds(HashSet<int> bradavanComIds, bool withProfileCategory = false)
        {
            DbCommand x;
            // Starts as null and is only filled by the ref argument of GetSPTableEtDataAdapter, so
            // Part_Table is built from whatever that call leaves in it.
            SP_DataTable l4 = null;

            try
            {
                string l11 = null;

                // The profile-category variant calls a different stored procedure; both take the
                // same @BradavanPcp_Com_Id list.
                if (withProfileCategory == false) l11 = "Get_Part_For_ComIds";
                else l11 = "Get_Part_For_ComIds_With_ProfileCategory_V2";

                x = ConnexionManager.PlmMain.GetCommand(l11);
                // The timeout is 3600 seconds, one hour. It is set only here; the other lookups
                // keep whatever timeout GetCommand gives the command.
                x.CommandTimeout = 3600;

                // The HashSet parameter keeps duplicate ids out of the list, so each com id is
                // sent once.
                ConnexionManager.PlmMain.AddIntListParameter(x, "@BradavanPcp_Com_Id", bradavanComIds);

                // The adapter fills l4 through the ref argument; _da is a shared field of the
                // partial class, so each call overwrites it.
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(x, ref l4);
                return new Part_Table(l4);
            }
            catch
            {
                // The bare throw rethrows with the original stack trace, so callers see the
                // database exception unchanged.
                throw;
            }


        }


        /// <summary>
        /// Return Parts with DwgId
        /// </summary>
        public static Part_Table GetByDwgIds(HashSet<int> bradavanDwgIds)
        {
            string l11 = null;
            DbCommand x;
            Part_Table Table;

            try
            {

                // The exec text names every argument explicitly. Only @BradavanPcp_Dwg_Id is bound
                // from C#, and all the others are literals fixed in the text. The
                // Environment.NewLine pieces are plain whitespace to T-SQL and do not change the
                // call.
                l11 = "exec Get_Part_For_DwgIds";
                l11 += " @BradavanPcp_Dwg_Id";
                l11 += Environment.NewLine;
                // Unlike the assembly variant below, this call passes @Cpy_Scale and no
                // @getCle_Ids or @Cpy_ids.
                l11 += ", @Cpy_Scale=-1"; 
                l11 += Environment.NewLine;
                l11 += ",    @Dwg_Category_Number=-1";
                l11 += Environment.NewLine;
                l11 += ", @Cdt_Id=-1"; // getByDwg
                l11 += Environment.NewLine;
                l11 += ", @Cpy_Id=-1";
                l11 += Environment.NewLine;
                l11 += ", @Col_Pos=-1"; // getByDwg
                l11 += Environment.NewLine;
                l11 += ", @Pcp_Row=-1";// getByDwg
                l11 += Environment.NewLine;
                // Here @Var_ids is NULL, while GetByAssIds passes -1 for the same argument.
                l11 += ", @Var_ids=NULL";
                l11 += Environment.NewLine;            
                l11 += ", @Var_Values=NULL";
                l11 += Environment.NewLine;
                l11 += ",    @With_Abs=0";
                l11 += Environment.NewLine;
                l11 += ",    @With_Obs=0";
                l11 += Environment.NewLine;
                l11 += ",    @With_Excluded=0";
                l11 += Environment.NewLine;
                // With @EmptyTable, @WithExcludedFromCalc and @With_Dimension all at 0, this call
                // differs from GetByAssIds, which sends 1 for the last two.
                l11 += ",    @EmptyTable=0";
                l11 += Environment.NewLine;
                l11 += ",    @WithExcludedFromCalc=0";
                l11 += Environment.NewLine;
                l11 += ",    @For_PreWork=0";
                l11 += Environment.NewLine;
                l11 += ",    @With_Dimension=0";
                l11 += Environment.NewLine;
                l11 += ",    @empId=-1";
                l11 += Environment.NewLine;
                l11 += ",    @KeyDiId=-1";
                l11 += Environment.NewLine;
                l11 += ",    @DwgscaleOrient=0";
                l11 += Environment.NewLine;
                l11 += ",    @DwgscaleWidth=1";
                l11 += Environment.NewLine;
                l11 += ",    @DwgscaleHeight=1";
                l11 += Environment.NewLine;
                l11 += ",    @DwgscaleFactor=0";
                l11 += Environment.NewLine;
                l11 += ",    @ExcludedPcoId=1";
                l11 += Environment.NewLine;
                l11 += ",    @UsedScales=0";
                l11 += Environment.NewLine;
                l11 += ",    @Pcj=NULL";
                l11 += Environment.NewLine;
                l11 += ",    @WithMetric=0";
                l11 += Environment.NewLine;
                l11 += ",    @PceNotIn=NULL";
                l11 += Environment.NewLine;
                l11 += ",    @Level=NULL";
                l11 += Environment.NewLine;
                // @DataTable is 0 here and 2 in GetByAssIds. Both texts must keep the argument
                // names the procedures declare, because a misspelled name fails only when the
                // command runs.
                l11 += ",    @DataTable=0"; 
                l11 += Environment.NewLine;
                l11 += ",    @Nat_Id=NULL";
                l11 += Environment.NewLine;
                l11 += ",    @FeaNotIn=NULL";
                l11 += Environment.NewLine;
                l11 += ",    @ModelSizeName=NULL";

                // Declared inside the try, unlike the other methods, so it is not visible after
                // the block.
                SP_DataTable l4 = null;
                x = ConnexionManager.PlmMain.GetCommand(l11);

                // The name must match the @BradavanPcp_Dwg_Id placeholder in the exec text above, or
                // the list is never bound.
                ConnexionManager.PlmMain.AddIntListParameter(x, "@BradavanPcp_Dwg_Id", bradavanDwgIds);

                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(x, ref l4);
                // The wrapped table is returned as is, with no check for an empty result.
                Table = new Part_Table(l4);

                return Table;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Return Parts with AssId
        /// </summary>
        public static Part_Table GetByAssIds(HashSet<int> bradavanAssIds)
        {
            string l11 = null;
            DbCommand x;
            SP_DataTable l4 = null;
            Part_Table Table;

            try
            {
                // The @bradavanAss_id placeholder is bound to the id list further down; the remaining
                // arguments are literal values.
                l11 = "exec Get_Part_For_AssIds @bradavanAss_id"; // GetByAssIds

                // From here on the literals mirror the dwg variant except for @getCle_Ids,
                // @Cpy_ids, @Var_ids=-1, @WithExcludedFromCalc=1, @With_Dimension=1 and
                // @DataTable=2. A change to one list does not carry over to the other.
                l11 += Environment.NewLine;
                l11 += ", @getCle_Ids=0"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @Cpy_ids=NULL"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @Dwg_Category_Number=-1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @Cdt_Id=-1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @Col_Pos=-1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @Pcp_Row=-1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @Var_ids=-1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @Var_Values=NULL"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @With_Abs=0"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @With_Obs=0"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @With_Excluded=0"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @EmptyTable=0"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @WithExcludedFromCalc=1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @For_PreWork=0"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @With_Dimension=1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @empId=-1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @KeyDiId=-1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @DwgscaleOrient=0"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @DwgscaleWidth=1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @DwgscaleHeight=1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @DwgscaleFactor=0"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @ExcludedPcoId=1"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @UsedScales=0"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @Pcj=NULL"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @WithMetric=0"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @PceNotIn=NULL"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @Level=NULL"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @DataTable=2"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @Nat_Id=NULL"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @FeaNotIn=NULL"; // GetByAssIds

                l11 += Environment.NewLine;
                l11 += ", @ModelSizeName=NULL"; // GetByAssIds
                
                x = ConnexionManager.PlmMain.GetCommand(l11);
                // The name must match the @bradavanAss_id placeholder in the exec text.
                ConnexionManager.PlmMain.AddIntListParameter(x, "@bradavanAss_id", bradavanAssIds);
                // As in every lookup here, this overwrites the shared _da with the adapter for
                // this assembly query.
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(x, ref l4);
                Table = new Part_Table(l4);

                return Table;
            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// Return Parts with ComId with ComName
        /// </summary>
        public static Part_Table GetByComIdsWithComNam(HashSet<int> bradavanComIds)
        {
            DbCommand x;
            Part_Table Table;
            SP_DataTable l4 = null;

            try
            {
                string l11 = null;

                // Uses the same @BradavanPcp_Com_Id list parameter as GetByComIds but a different
                // procedure. No CommandTimeout is set, so a large id set can hit the default limit
                // sooner than GetByComIds would.
                l11 = "Get_Part_For_ComIds_With_ComNam";
                x = ConnexionManager.PlmMain.GetCommand(l11);
                ConnexionManager.PlmMain.AddIntListParameter(x, "@BradavanPcp_Com_Id", bradavanComIds);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(x, ref l4);
                Table = new Part_Table(l4);

                return Table;
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Return Parts for a company, an employee and a KeyDi
        /// </summary>
        public static Part_Table GetByKeydiId(int cpyId,int empId,int keydiId)
        {
            DbCommand x;
            Part_Table Table;
            SP_DataTable l4 = null;

            try
            {
                string l11 = null;

                // The three ints are added as named parameters, so each value reaches the
                // procedure argument with the matching name.
                l11 = "Get_Part_For_Cpy_ID";
                x = ConnexionManager.PlmMain.GetCommand(l11);
                ConnexionManager.PlmMain.AddIntParameter(x, "@KeyDiId", keydiId);
                ConnexionManager.PlmMain.AddIntParameter(x, "@empId", empId);
                ConnexionManager.PlmMain.AddIntParameter(x, "@Cpy_Id", cpyId);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(x, ref l4);
                Table = new Part_Table(l4);

                return Table;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each SqlDataRecord in partList becomes one row of the table-valued parameter. Its field
        /// layout must match the database table type Part_List, or the call fails when it runs.
        /// </summary>
        public static Part_Table GetFromParts(List<SqlDataRecord> partList)
        {
            DbCommand x;
            Part_Table Table;
            SP_DataTable l4 = null;

            try
            {
                string l11 = string.Empty;
                // The text passes the record list as @p_Parts and fixes @For_PreWork at 0. The
                // name here must equal the name given to AddTableParameter.
                l11 = "Exec Get_Part_For_Parts_List" + System.Environment.NewLine;
                l11 += " @p_Parts" + System.Environment.NewLine;
                l11 += ",@For_PreWork=0" + System.Environment.NewLine;
                x = ConnexionManager.PlmMain.GetCommand(l11);

                // The fourth argument names the server table type the records are sent as.
                ConnexionManager.PlmMain.AddTableParameter(x, "@p_Parts", partList, "Part_List");

                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(x, ref l4);
                Table = new Part_Table(l4);

                return Table;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Return SchemaTable of Parts for a list of partIds
        /// </summary>
        public static Part_Table IsMasterOrFinishedFromListPart(List<int> bradavanPceId)
        {
            // Unlike the other lookups, _da goes by ref straight into GetSPSchemaParam rather than
            // being assigned from a return value.
            string l11 = "Get_Part";

            // The object array holds parameter name and value pairs, here just @BradavanPce_Id and the
            // id list.
            return new Part_Table(ConnexionManager.PlmMain.GetSPSchemaParam(ref _da, l11, false,
                new object[] {
                    "@BradavanPce_Id", bradavanPceId}
                ));
        }


        /// <summary>
        /// Return true if a part has Material or Fabrication assignment else return false
        /// </summary>
        public static bool IsMasterOrFinished(string partId, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to the main PLM connection, so callers may pass another
            // ConnectionFlavorBase to run the check elsewhere.
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            string request = "exec Is_MasterOrFinished @Pce_Id";

            DbCommand cmd;

            cmd = cnxObject.GetCommand(request);
            // partId is a string sent as a DbType.Int32 value, so it must hold an integer for the
            // parameter to convert.
            cnxObject.AddParameter(cmd, "@Pce_Id", DbType.Int32, partId);
            // The command type is set to Text explicitly because the request is an exec statement
            // rather than a bare procedure name.
            cmd.CommandType = CommandType.Text;

            // Only a scalar equal to 1 gives true. For example, a result of 1 returns true, while
            // 0 or 2 returns false.
            if (cnxObject.ExecDbCommandScalar(cmd).ToInt32() == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The parameter is typed ConnectionMsSql, yet the null fallback assigns
        /// ConnexionManager.PlmMain, so that property must be usable as a ConnectionMsSql here.
        /// </summary>
        public static HashSet<int> AllMasterOrFinished(IEnumerable<int> pceIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            HashSet<int> retVal = new HashSet<int>();
            string request = null;
            // Keeps only parts with pce_finished equal to 0 that have at least one row in
            // Assignment with the same Pce_Id.
            request = "Select Pce_Id from Part a where pce_finished=0 AND exists (select 1 from [Assignment] where a.Pce_Id=Pce_Id)";
            request += Environment.NewLine;
            // The IN clause depends on AddIntListParameter binding the whole id list to @Pce_Id
            // below; a different parameter name would leave the placeholder unbound.
            request += "and pce_Id in (@Pce_Id)";


            var cmd = cnxObject.GetCommand(request);
            cnxObject.AddIntListParameter(cmd, "@Pce_Id", pceIds);

            // The using block disposes the reader even if reading throws.
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Column 0 is Pce_Id. For input ids {5, 7, 9} where 7 is finished and 9 has no
                    // assignment, only 5 is read and returned. The HashSet drops any repeated id.
                    retVal.Add(reader.GetInt32(0));
                }
            }

            return retVal;
        }


    }

}
