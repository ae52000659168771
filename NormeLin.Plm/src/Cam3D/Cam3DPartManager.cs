/*
 * Builds, fills and clears the in-memory part tables used for a 3D CAM part update.
 * InitializePartTables creates a dictionary of empty tables keyed by table name, and the source
 * argument decides whether the full tooling set or only the graphics table is included. AddRow
 * then routes each row into the table with the same name and stamps its creator, modifier and
 * dates. DeletePartTables collects the part IDs of the row managers and hands them to
 * Part_Factory.DeleteRefresh3D in a single call, along with one tooling source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartBlockTooling;
using NormeLin.Plm.PartBreak;
using NormeLin.Plm.PartChamfer;
using NormeLin.Plm.PartContour;
using NormeLin.Plm.PartDeformation;
using NormeLin.Plm.PartDeformationItem;
using NormeLin.Plm.PartDraft;
using NormeLin.Plm.PartFold;
using NormeLin.Plm.PartGraphics;
using NormeLin.Plm.PartHole;
using NormeLin.Plm.PartHoleOptions;
using NormeLin.Plm.PartLeadcut;
using NormeLin.Plm.PartMacro;
using NormeLin.Plm.PartMarking;
using NormeLin.Plm.PartMilling;
using NormeLin.Plm.PartPbGeometry;
using NormeLin.Plm.PartScribing;
using NormeLin.Plm.PartToolPath;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.Cam3D {
    internal static class Cam3DPartManager {
        /// <summary>
        /// InitializePartTables
        /// </summary>
        internal static Dictionary<string, SOLVEVAN_Table> InitializePartTables(
            Cam3DUpdateToolingsSource toolingsSource = Cam3DUpdateToolingsSource.partblocktooling)
        {
            // Keys are each table's own TableName, so AddRow can find the right table straight
            // from a row's DataRow.
            var tables = new Dictionary<string, SOLVEVAN_Table>();
            SOLVEVAN_Table t;

            // With partblocktooling, seventeen tooling and geometry tables are added before the
            // graphics table. Any other source yields a dictionary that holds only the graphics
            // table.
            if ( toolingsSource == Cam3DUpdateToolingsSource.partblocktooling ) {
                t = PartBlockTooling_Factory.GetEmptyTable();
                // Dictionary.Add throws on a duplicate key, so this check makes a repeated table
                // name keep the first table and drop the later one without an error. The same
                // guard follows every factory call.
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartContour_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartBreak_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartHole_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartHoleOptions_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartMarking_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartScribing_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartLeadcut_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartMacro_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartChamfer_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartMilling_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartFold_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartDeformation_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartDeformationItem_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartPbGeometry_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartToolPath_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );

                t = PartDraft_Factory.GetEmptyTable();
                if( ! tables.ContainsKey( t.TableName ) )
                    tables.Add( t.TableName, t );
            }
            
            // The graphics table is added outside the branch, so every source, Undefined included,
            // gets it.
            t = PartGraphics_Factory.GetEmptyTable();
            if( !tables.ContainsKey( t.TableName ) )
                tables.Add( t.TableName, t );

            return tables;
        }
        /// <summary>
        /// AddRow
        /// </summary>
        public static void AddRow( Dictionary<string, SOLVEVAN_Table> partTables, Row row ) {
            // A null or empty dictionary, a null row, a row with no DataRow, or a table name that
            // is not a key all return without a change or an error. The caller is not told that
            // the row was dropped.
            if( partTables == null || partTables.Count <= 0 ||  row == null || row.DataRow == null || ! partTables.ContainsKey( row.DataRow.Table.TableName ) ) 
                return;
            // Creator and modifier are both set to the current user, and both dates use the same
            // dtDateModif value. A new row therefore reads as created and last changed at the same
            // moment.
            row.USR_IDC = CurrentUser.ID;
            row.DATC = ConnexionManager.PlmMain.dtDateModif;
            row.DATM = ConnexionManager.PlmMain.dtDateModif;
            row.USR_IDM = CurrentUser.ID;
            // The lookup uses the name of the row's own DataTable, so the row lands in whichever
            // dictionary table shares that name.
            partTables[ row.DataRow.Table.TableName].NewRow( row );
        }
        /// <summary>
        /// DeletePartTables
        /// </summary>
        public static void DeletePartTables( Cam3DTableItemManager managers ) {
            if( managers == null || managers.Count <= 0 )
                return;
            // Each ID becomes a one-column SqlDataRecord whose Int column is named PartID, giving
            // a record list in the shape SQL Server uses for table-valued parameters.
            var partIDs = new List<SqlDataRecord>();
            var toolingsSource =Cam3DUpdateToolingsSource.Undefined;
            for ( var i = 0; i < managers.Count; i++ ) {
                // Managers of any other type, and part managers with no PartBaseRow, add no ID.
                if (!(managers[i] is Cam3DPartRowManager m) || m.PartBaseRow == null)
                    continue;
                var record = new SqlDataRecord(new SqlMetaData("PartID", SqlDbType.Int));
                record.SetInt32(0, m.PartBaseRow.PCE_ID.ToInt32(0));
                partIDs.Add(record);
                // Only the first qualifying manager sets the tooling source, and later managers'
                // sources are ignored. If no manager qualifies, the source stays Undefined.
                if (toolingsSource==Cam3DUpdateToolingsSource.Undefined)
                    toolingsSource = m.Context.ToolingsSource;
            }
            // This call is reached even when no ID was collected, and then it gets an empty list
            // with an Undefined source.
            Part_Factory.DeleteRefresh3D(partIDs,toolingsSource);
        }
    }
}
