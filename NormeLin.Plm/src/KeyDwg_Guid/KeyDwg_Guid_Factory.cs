/*
 * Loads rows of the KeyDwg_Guid table into KeyDwg_Guid_Table objects, each Get method building its
 * own SELECT, run on one of the ConnexionManager connections. Every Get method stores the adapter
 * returned by the connection helper in the shared static dataAdapter, which Save later hands to
 * SaveTable, so a table must be saved before any other load replaces that adapter. The columns
 * Drawer_ID, Assembly_ID, PceId and PceMarkId hold -1 when a row has no such link, and the queries
 * filter on that value to pick drawing-, assembly- or part-level rows.
 * GetInternalGuidUpdateCommand only builds an INSERT command and returns it to the caller to run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using NormeLin;
using System.Data.Common;

namespace NormeLin.Plm.KeyDwg_Guid
{
    /// <summary>
    /// Static only, so the adapter state below is shared by every caller in the process, not kept
    /// per table.
    /// </summary>
    public static class KeyDwg_Guid_Factory
    {

        /// <summary>
        /// Written by every Get method, through ref in GetAll and GetEmptyTable and by assignment
        /// in the others; it stays null until the first load, and Save reads whatever the last load
        /// left here.
        /// </summary>
        static System.Data.Common.DbDataAdapter dataAdapter = null;

        /// <summary>
        /// Reads every row of KeyDwg_Guid with no filter on company, drawing or assembly.
        /// </summary>
        public static KeyDwg_Guid_Table GetAll()
        {
            return new KeyDwg_Guid_Table(NormeLin.ConnexionManager.PlmMain.GetSPAll("SELECT *  FROM [KeyDwg_Guid] " + Environment.NewLine + "", ref dataAdapter));
        }

        /// <summary>
        /// Filters on ID = 0, so the result carries the table's column layout and gives Save an
        /// adapter bound to this query for rows added to the returned table.
        /// </summary>
        public static KeyDwg_Guid_Table GetEmptyTable()
        {
            return new KeyDwg_Guid_Table(NormeLin.ConnexionManager.PlmMain.GetEmptyDataTable("SELECT *  FROM [KeyDwg_Guid] " + Environment.NewLine + "WHERE ID = 0" + Environment.NewLine + "", ref dataAdapter));
        }

        /// <summary>
        /// Unlike the other parameterised lookups, it goes through ConnexionManager.Default and
        /// writes the id into the SQL text.
        /// </summary>
        public static KeyDwg_Guid_Table GetByComId(int comId)
        { 
            // Zero or negative ids throw InvalidOperationException before any query is built.
            if (comId > 0)
            {
                SP_DataTable spTable = null;
                string strCommand = "";
                strCommand +=    "SELECT * " + Environment.NewLine; 
                strCommand +=    "FROM [KeyDwg_Guid] " + Environment.NewLine; 
                strCommand +=    "WHERE [ComId] = " + comId.ToString() + Environment.NewLine; 
                System.Data.Common.DbCommand command = ConnexionManager.Default.GetCommand(strCommand);
                dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, ref spTable);
                return new KeyDwg_Guid_Table(spTable);
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// There is no range check here: -1 or 0 still run and return whatever rows carry that
        /// Assembly_Id.
        /// </summary>
        public static KeyDwg_Guid_Table GetByAssId(int assId)
        {
                SP_DataTable spTable = null;
                string strCommand = "";
                strCommand +=    "SELECT * " + Environment.NewLine; 
                strCommand +=    "FROM [KeyDwg_Guid] " + Environment.NewLine; 
                strCommand +=    "WHERE [Assembly_Id] = @Assembly_Id" + Environment.NewLine; 
                System.Data.Common.DbCommand command = ConnexionManager.PlmMain.GetCommand(strCommand);
                int v_ID = assId;
                ConnexionManager.PlmMain.AddIntParameter(command, "@Assembly_Id", v_ID);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref spTable);
                return new KeyDwg_Guid_Table(spTable);
        }

        /// <summary>
        /// Returns only rows matching both the drawing id and the assembly id, passed as Int32
        /// parameters.
        /// </summary>
        public static KeyDwg_Guid_Table GetByDwgIdAndAssId(int iIdDWG, int iIdASS)
        {
                SP_DataTable spTable = null;
                string strCommand = "";
                strCommand +=    "SELECT * " + Environment.NewLine; 
                strCommand +=    "FROM [KeyDwg_Guid] " + Environment.NewLine; 
                strCommand +=    "WHERE Drawer_Id = @Drawer_Id " + Environment.NewLine; 
                strCommand +=    "AND Assembly_Id = @Assembly_Id " + Environment.NewLine; 
                System.Data.Common.DbCommand command = ConnexionManager.PlmMain.GetCommand(strCommand);
                ConnexionManager.PlmMain.AddParameter(command, "@Assembly_Id", DbType.Int32, iIdASS);
                ConnexionManager.PlmMain.AddParameter(command, "@Drawer_Id", DbType.Int32, iIdDWG);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref spTable);
                return new KeyDwg_Guid_Table(spTable);
        }

        /// <summary>
        /// The filter narrows level by level; for example (5, 12, 0) gives ComId = 5 AND Drawer_ID
        /// = 12 AND Assembly_ID = -1, the drawing-level rows of drawing 12.
        /// </summary>
        public static KeyDwg_Guid_Table GetForAssemblyView(int comId, int dwgId, int assId, bool fromArchive = false)
        {
            if (comId > 0)
            {
                SP_DataTable spTable = null;
                string strCommand = "";
                strCommand += "SELECT" + Environment.NewLine;
                strCommand += "      *" + Environment.NewLine;
                strCommand += "FROM [KeyDwg_Guid]" + Environment.NewLine;
                strCommand += "WHERE [ComId] = " + comId.ToString() + Environment.NewLine;
                // With dwgId of 0 or less, assId is ignored and only rows with no drawing and no
                // assembly are returned.
                if(dwgId > 0)
                {
                    strCommand += "AND[Drawer_ID] = " + dwgId.ToString() + Environment.NewLine;
                    if(assId > 0)
                    {
                        strCommand += "AND[Assembly_ID] = " + assId.ToString() + Environment.NewLine;
                        strCommand += "   AND [PceId] = -1" + Environment.NewLine;
                        strCommand += "   AND [PceMarkId] = -1" + Environment.NewLine;
                    }
                    else
                    {
                        strCommand += "AND[Assembly_ID] = -1" + Environment.NewLine;
                    }
                }
                else
                {
                    strCommand += "AND[Drawer_ID] = -1" + Environment.NewLine;
                    strCommand += "AND[Assembly_ID] = -1" + Environment.NewLine;
                }


                // fromArchive chooses which Plm connection both builds the command and fills the
                // table.
                System.Data.Common.DbCommand command = ConnexionManager.Plm(fromArchive).GetCommand(strCommand);
                dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(command, ref spTable);
                return new KeyDwg_Guid_Table(spTable);
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Only one filter is used, chosen in the order pceId, then assId, then dwgId, then comId;
        /// -1 counts as "not given" for the first three.
        /// </summary>
        public static KeyDwg_Guid_Table GetForPartView(int comId, int dwgId, int assId, int pceId, ProjectGuid assGuid, bool fromArchive = false, NormeLin.ConnectionFlavorBase cnxObject = null)
        {
            SP_DataTable spTable = null;
            string strCommand = "";

            // Any pceId other than -1 wins, whatever assId and dwgId hold, and it matches rows
            // where the id is in PceId or PceMarkId.
            if(pceId != -1)
            {
                strCommand += "SELECT *" + Environment.NewLine;
                strCommand += "FROM [KeyDwg_Guid]" + Environment.NewLine;
                strCommand += "WHERE ([Assembly_Id] = -1 /* A quoi sert ce test? N'est-il pas redondant?*/)" + Environment.NewLine;
                strCommand += "AND  ([PceId] = " + pceId.ToString() + " OR [PceMarkId] = " + pceId.ToString() + ")" + Environment.NewLine;
                strCommand += "OR ([PceMarkId] = " + pceId.ToString() + ")"+ Environment.NewLine;
                strCommand += "OR ([PceId] = " + pceId.ToString() + ")";
            }
            else if(assId != -1)
            {
                strCommand += "SELECT * " + Environment.NewLine; 
                strCommand += "FROM [KeyDwg_Guid] " + Environment.NewLine; 
                strCommand += "WHERE [Assembly_Id] = " + assId.ToString() + Environment.NewLine; 
                // The drawing and guid filters are added only when given, so they narrow the
                // assembly's rows but never widen them.
                if(dwgId != -1)
                strCommand += "AND [Drawer_ID] = " + dwgId.ToString() +  Environment.NewLine; 
                if(assGuid != ProjectGuid.Null)
                strCommand += "AND Ref_Guid = '" + assGuid.ToHexa() + "'" + Environment.NewLine; 
                strCommand += "AND [PceId] = -1" + Environment.NewLine; 
                strCommand += "AND [PceMarkId] = -1" + Environment.NewLine;
            }
            else if(dwgId != -1)
            {
                strCommand += "SELECT * " + Environment.NewLine; 
                strCommand += "FROM [KeyDwg_Guid] " + Environment.NewLine; 
                strCommand += "WHERE [Drawer_ID] = " + dwgId.ToString()  + Environment.NewLine; 
                strCommand += "AND [Assembly_Id] = -1" + Environment.NewLine; 
                strCommand += "AND [PceId] = -1" + Environment.NewLine; 
                strCommand += "AND [PceMarkId] = -1" + Environment.NewLine;
            }
            else
            {
                strCommand += "SELECT * " + Environment.NewLine; 
                strCommand += "FROM [KeyDwg_Guid] " + Environment.NewLine; 
                strCommand += "WHERE [ComId] = " + comId.ToString() + Environment.NewLine; 
            }

            // A caller-supplied connection replaces the one fromArchive would pick, so fromArchive
            // has no effect then.
            if(cnxObject == null)
                cnxObject = ConnexionManager.Plm(fromArchive);

            System.Data.Common.DbCommand command = cnxObject.GetCommand(strCommand);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref spTable);
            return new KeyDwg_Guid_Table(spTable);
        }

        /// <summary>
        /// Returns the link rows of every assembly recorded in XX_Assembly_Tree under the given
        /// import number, for the current company only.
        /// </summary>
        public static KeyDwg_Guid_Table GetForImport(int iNoImport)
        {
            SP_DataTable dtbSPGuid = null;
            string strCommand = string.Empty;
            KeyDwg_Guid_Table tblGuidToRet = null;
            try
            {
                // DISTINCT stops one link row from coming back several times when its assembly
                // appears in more than one tree row for that import.
                strCommand += "SELECT DISTINCT KG.*	" + Environment.NewLine;
                strCommand += "FROM [KeyDwg_Guid] KG" + Environment.NewLine;
                strCommand += "	INNER JOIN XX_Assembly_Tree AST ON AST.Assembly_ID = KG.Assembly_ID" + Environment.NewLine;
                strCommand += "WHERE AST.No_Import = @No_Import" + Environment.NewLine;
                strCommand += "	AND KG.ComId = @ComId" + Environment.NewLine;
                System.Data.Common.DbCommand command = NormeLin.ConnexionManager.PlmMain.GetCommand(strCommand);
                NormeLin.ConnexionManager.PlmMain.AddParameter(command, "@No_Import", System.Data.DbType.Int32, iNoImport);
                // The company comes from CurrentCompany.ID, not from a parameter, so the result
                // depends on the logged-in company.
                NormeLin.ConnexionManager.PlmMain.AddParameter(command, "@ComId", System.Data.DbType.Int32, ValvoNia.Base.CurrentCompany.ID);
                dataAdapter = NormeLin.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dtbSPGuid, false, false);
                tblGuidToRet = new KeyDwg_Guid_Table(dtbSPGuid);
            }
            catch
            {
                throw;
            }
            return tblGuidToRet;
        }

        /// <summary>
        /// The command is only built and returned; nothing reaches the database until the caller
        /// executes it.
        /// </summary>
        public static DbCommand GetInternalGuidUpdateCommand(HashSet<int> bradavanAssIds)
        {
            System.Data.Common.DbCommand command;

            // For each checked child in bradavanAssIds, it copies the drawing links of its parent
            // assembly onto the child. Part nodes get their own id in PceID, and assembly nodes
            // get -1. NOT EXISTS skips children that already have that drawing link, so running it
            // again adds no duplicates.
            string strCommand = @"INSERT INTO KeyDwg_Guid ([Assembly_ID], [Drawer_ID], [Drawer_Extension], [Ref_Guid], [ComId], [UPDATE_&_Time], [Update_User_ID], [PceID], [PceMarkID])
                                SELECT DISTINCT AT.Assembly_ID, K.Drawer_Id, K.Drawer_Extension, K.Ref_Guid, AT.ComId, @DateNow, @UserID, CASE WHEN NodeType_ID = @NodeType_ID THEN -1 ELSE AT.Assembly_ID END, CASE WHEN NodeType_ID <> @NodeType_ID THEN -1 ELSE AT.Assembly_ID END
                                FROM KeyDwg_Guid K
	                                INNER JOIN XX_Assembly_Tree AT ON AT.Parent_ID = K.Assembly_Id
                                WHERE K.Assembly_Id <> -1 AND K.Drawer_ID <> -1
                                    AND AT.Checked = 1
                                    AND AT.Assembly_ID IN @AssIds

                                AND NOT EXISTS (SELECT DISTINCT KeyDwg_GuidID
	                                FROM KeyDwg_Guid K1
	                                WHERE K1.Assembly_Id = AT.Assembly_ID AND K1.Drawer_Id = K.Drawer_Id AND K1.PceID = CASE WHEN NodeType_ID = @NodeType_ID THEN -1 ELSE AT.Assembly_ID END
                                )
                                ";

            // Exactly one of PceID and PceMarkID receives the child's own id: PceMarkID when the
            // node type equals @NodeType_ID, PceID otherwise, and the other gets -1.
            command = ConnexionManager.PlmMain.GetCommand(strCommand);
            // The whole id set is bound to the single IN @AssIds placeholder, so an empty set
            // matches no children.
            ConnexionManager.PlmMain.AddIntListParameter(command, "@AssIds", bradavanAssIds);
            // @UserID and @DateNow fill the audit columns of every inserted row with the current
            // user and the local time when the command is built.
            ConnexionManager.Default.AddIntParameter(command, "@UserID", CurrentUser.ID);
            ConnexionManager.PlmMain.AddDateTimeParameter(command, "@DateNow", DateTime.Now);
            // 5 * 60 = 300 seconds, longer than the usual command timeout, since the insert joins
            // the whole link table against the assembly tree.
            command.CommandTimeout = 5 * 60;

            return command;
        }

        /// <summary>
        /// Load the table with one of the Get methods just before saving it, with no other load in
        /// between, so that dataAdapter still holds the adapter and command built for that table's query.
        /// </summary>
        public static void Save(KeyDwg_Guid_Table tblKeyDwgGuid)
        {
            // The rows are written with whatever adapter the most recent Get method stored; before
            // any Get call it is still null.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblKeyDwgGuid);
        }
		
    }
}
