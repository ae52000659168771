/*
 * Builds the fabrication-detail data for one mef: it pairs nesting rows (Nestdet) with fabrication
 * rows (Fabdet) that still have unused items, and it composes the SQL text used for that pairing.
 * GetDataTableNestdetFabdet first fills an SP_DataTable from QueryFabdetNestdetNoGUIDForMef. It
 * then appends one row per fabrication row it allocates to each nesting row, until the nested
 * quantity is covered. Param.GestionGuid selects the branch and also changes which columns the
 * queries select, so the queries and the table-building code have to agree on column names. All
 * SQL is built by string concatenation, with the integer mefId inserted directly.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Nesting;
using NormeLin.Plm.Nestdet;

namespace NormeLin.Plm.Fabdet
{
    public static partial class Fabdet_Factory
    {
        /// <summary>
        /// Shared static adapter field for this partial class.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        #region Tables

        #region Fabdet

        #region Read

        /// <summary>
        /// Clears the validity flag on every Fabdet row that currently has it, with no filter by
        /// mef.
        /// </summary>
        public static void UpdateFabdetNotValid()
        {
            string sql = @"Update Fabdet set Isvalid = 0 where Isvalid = 1";
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(sql);
        }

        /// <summary>
        /// Table requise pour les moduls developpés en winform. 
        /// </summary>
        public static SP_DataTable GetDataTableNestdetFabdet(int mefId)
        {
            // Filled by GetSPTableEtDataAdapter through its out parameter; the rows built below
            // are appended to this same table.
            SP_DataTable dataTable = null;
            var dbQuery = ConnexionManager.PlmMain.GetCommand(QueryFabdetNestdetNoGUIDForMef(mefId));
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbQuery, out dataTable);

            // With GUID management, nesting and fabrication rows are matched only by NestdetID.
            // Without it, they are also matched by fabrication length, width and angle.
            if (ValvoNia.Base.Param.GestionGuid)
            {
                // One row per nesting item, carrying the quantity to cover in
                // NestdetNbItemsNestes.
                var reader = Nestdet_Factory.GetNestdetQtyGUIDForMef(mefId);
                if (reader.Rows.Count > 0)
                {
                    var columnFilter = "NestdetID = ";
                    var table = NormeLin.Plm.Fabdet.Fabdet_Factory.GetFabdetQtyGuid(mefId);

                    foreach (DataRow read in reader.Rows)
                    {
                        // The quantity still to be covered for this nesting row; each fabrication
                        // row taken subtracts its full FabdetNbItemsFab.
                        int qty = read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetNbItemsNestes)].ToInt32(0);
                        // This loop runs its body at most once in practice: after the inner
                        // foreach, either qty is zero or below and the loop ends, or the break
                        // just below leaves it.
                        while (qty > 0)
                        {
                            // DataTable.Select filter such as "NestdetID = 12", built from this
                            // nesting row's id.
                            var array = table.Select(columnFilter + read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetId)]);

                            foreach (var fab in array)
                            {
                                // The check comes before a row is added, so a fabrication row is
                                // taken only while some quantity is still uncovered.
                                if (qty <= 0)
                                    break;
                                // The new row takes identity, GUID, mef and position from the
                                // nesting row, and the fabrication GUID, item count and validity
                                // from the fabrication row.
                                var newFab = dataTable.NewRow();
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetId)] = read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetId)];
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetGuid)] =
                                        read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetGuid)];
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetMefId)] =
                                        read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetMefId)];
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesPhasedet(), c => c.PhasedetFabdetGuid)] =
                                        fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesPhasedet(), c => c.PhasedetFabdetGuid)];
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetNbItemsFab)] =
                                        fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetNbItemsFab)];
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetPosition)] =
                                    read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetPosition)];
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesPhasedet(), c => c.PhasedetIsValid)] =
                                        fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesPhasedet(), c => c.PhasedetIsValid)];
                                dataTable.Rows.Add(newFab);
                                // Example: with qty 5 and fabrication rows of 3 and 4 items, the
                                // first row gives qty 2 and the second gives qty -2, so both rows
                                // are added and the loop ends.
                                qty -= fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetNbItemsFab)].ToInt32(0);
                            }
                            // If the matching fabrication rows run out before the quantity is
                            // covered, the shortfall is left as is and no exception is raised,
                            // unlike the non-GUID branch.
                            if (qty > 0)
                                break;
                        }
                    }
                }
            }
            else
            {
                var reader = Nestdet_Factory.GetNestdetQtyGuid(mefId);
                if (reader.Rows.Count > 0)
                {
                    // Despite its name, this variable holds a DataTable.Select filter expression,
                    // not a GUID.
                    string fbpfchGuid = String.Empty;
                    string columnFilter = "NestdetID = ";
                    var table = NormeLin.Plm.Fabdet.Fabdet_Factory.GetFabdetQty(mefId);

                    foreach (DataRow read in reader.Rows)
                    {
                        int qty = read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetNbItemsNestes)].ToInt32(0);
                        while (qty > 0)
                        {
                            // The filter is rebuilt from scratch on each pass so that conditions
                            // from the previous nesting row do not accumulate.
                            fbpfchGuid = columnFilter + read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetId)];

                            // Each dimension is added to the filter only when the nesting row has
                            // a value for it. A DBNull dimension therefore does not restrict the
                            // match.
                            if (read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetDimXFab)] != DBNull.Value)
                                fbpfchGuid += QueryPartsNestdet.AndFabdetLongueur +
                                              Convert.ToString(read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetDimXFab)], CultureInfo.InvariantCulture);
                            if (read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetDimYFab)] != DBNull.Value)
                                fbpfchGuid += QueryPartsNestdet.AndFabdetLargeur +
                                              Convert.ToString(read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetDimYFab)], CultureInfo.InvariantCulture);
                            if (read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetAngleRad)] != DBNull.Value)
                                fbpfchGuid += QueryPartsNestdet.AndFabdetAngle + Convert.ToString(read[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetAngleRad)], CultureInfo.InvariantCulture);

                            // Returns every fabrication row that matches the id and any present
                            // dimensions, in the table's own order.
                            var array = table.Select(fbpfchGuid);

                            foreach (var fab in array)
                            {

                                // The row is created before the availability check below; if the
                                // check fails it is never added and is simply discarded.
                                var newFab = dataTable.NewRow();
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetNbItemsFab)] =
                                    fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetNbItemsFab)];
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetDimX)] =
                                    fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetDimXFab)];
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesNestdets(), c => c.NestdetDimY)] =
                                    fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetDimYFab)];
                                newFab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesPhasedet(), c => c.PhasedetIsValid)] =
                                    fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesPhasedet(), c => c.PhasedetIsValid)];

                                // Only fabrication rows with items left (made minus used above
                                // zero) are added. qty still drops by the full made count: for
                                // example, with 4 made and 1 used, the row is added and qty falls
                                // by 4.
                                if (fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetNbItemsFab)].ToInt32(0) -
                                    fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetNbItemsUsed)].ToInt32(0) > 0)
                                {
                                    dataTable.Rows.Add(newFab);
                                    qty -= fab[ColumnsName.GetColumnsName(new ColumnsNamePropertiesFabdet(), c => c.FabdetNbItemsFab)].ToInt32(0);
                                }

                                // Stops taking fabrication rows as soon as the nested quantity is
                                // covered. This avoids reserving surplus rows for this part.
                                if (qty <= 0)
                                    break;
                            }
                            // Unlike the GUID branch, a shortfall here is an error. The exception
                            // names the mef, and the table built so far is not returned.
                            if (qty > 0)
                                throw new InvalidOperationException("La quérie principale ne peut pas recolter le nombre necessaire d'Ensembles de la mef " + mefId);
                        }
                    }
                }
            }
            // Makes NestdetId writable in the returned table so callers can set it.
            dataTable.Columns["NestdetId"].ReadOnly=false;
            return dataTable;
        }

        #endregion

        #endregion

        #endregion

        #region Queries

        /// <summary>
        /// Builds a query around a FabdetAndNestdet common table expression that unions the ways a
        /// Fabdet can be paired with a Nestdet. With forFormFabjob, a processing CTE from
        /// Processing_Factory comes first and the text ends with a SELECT from FabdetAndNestdet.
        /// </summary>
        public static string RequestGetByMefId(int mefId, bool forFormFabjob = false)
        {
            var sqlQuery = "";
            if (forFormFabjob)
            {
                sqlQuery += @"With " + NormeLin.Plm.Production.Processing_Factory.CteProcessingNestdet(mefId);
                sqlQuery += @", FabdetAndNestdet As (";
            }
            else sqlQuery += @"With FabdetAndNestdet As (";
            // First union part: pairs each nesting row of the given mef with fabrication rows
            // whose length, width and angle equal the nesting dimensions.
            sqlQuery = sqlQuery + @" ( Select Nestdet.*, Fabdet.*," + System.Environment.NewLine;
            // PositionSort numbers the fabrication rows paired with each NestdetGuid, in Fabguid
            // order, starting at 1.
            sqlQuery = sqlQuery + @" Row_Number() over (Partition BY Nestdet.NestdetGuid Order by fabdet.Fabguid) as PositionSort" + System.Environment.NewLine;
            sqlQuery = sqlQuery + @" from Nestdet inner join Fabdet on nestdet.NestdetMefId = " + mefId + @" and Fabdet.FabdetDimXFab = Nestdet.NestdetDimX and Fabdet.FabdetDimYFab = Nestdet.NestdetDimY and Fabdet.FabdetAngleRad = Nestdet.NestdetAngleRad " + System.Environment.NewLine;

            if (forFormFabjob)
                sqlQuery += $" inner join Mef on Mef.Mefid = {mefId} and Fabdet.FabdetMatiereType = {2}";
            else
            {
                sqlQuery = sqlQuery + @"Left join Mef on Mef.Mefid = Nestdet.NestdetMefId " + System.Environment.NewLine;
                sqlQuery = sqlQuery + @"Left Outer Join Phasedet on Phasedet.PhasedetFabdetGuid = Fabdet.FabGuid and Phasedet.PhasedetIsValid = 1 " + System.Environment.NewLine;
                sqlQuery = sqlQuery + @"Left Outer Join Wsact on Phasedet.PhasedetWsactGuid = Wsact.WsactGuid " + System.Environment.NewLine;
                sqlQuery = sqlQuery + @"Left Outer Join Ws on Wsact.WsactWsId = Ws.Wsid" + System.Environment.NewLine;
                // In this branch the remaining-quantity condition below is appended to this WHERE
                // clause with AND.
                sqlQuery = sqlQuery + @" where Nestdet.NestdetMefId = " + mefId.ToInt32(0) + System.Environment.NewLine;
            }

            // Keeps only fabrication rows with unused items, that is, made minus used above zero.
            sqlQuery = sqlQuery + @" and Fabdet.FabdetNbItemsFab - Fabdet.FabdetNbItemsUsed > 0 " + System.Environment.NewLine;
            sqlQuery = sqlQuery + @" ) " + System.Environment.NewLine;
            sqlQuery = sqlQuery + @" Union All " + System.Environment.NewLine;
            // Second union part: same dimension match but limited to FabdetMatiereType 2, with no
            // filter on the mef. It joins Mef only through the nesting row's own mef.
            sqlQuery = sqlQuery + @" (Select Nestdet.*, Fabdet.* , " + System.Environment.NewLine;
            sqlQuery = sqlQuery + @" Row_Number() over (Partition BY Nestdet.NestdetGuid Order by fabdet.Fabguid) as PositionSort" + System.Environment.NewLine;
            sqlQuery = sqlQuery + @"  from Nestdet inner join Fabdet on " + System.Environment.NewLine;
            sqlQuery = sqlQuery + @"    Fabdet.FabdetDimXFab = Nestdet.NestdetDimX and  " + System.Environment.NewLine;
            sqlQuery = sqlQuery + @"  Fabdet.FabdetDimYFab = Nestdet.NestdetDimY and" + System.Environment.NewLine;
            sqlQuery = sqlQuery + @"  Fabdet.FabdetAngleRad = Nestdet.NestdetAngleRad " + System.Environment.NewLine;
            sqlQuery = sqlQuery + @"  inner join Mef on Mef.Mefid = Nestdet.NestdetMefId and Fabdet.FabdetMatiereType = 2 " + System.Environment.NewLine;
            sqlQuery = sqlQuery + @"Left Outer Join Phasedet on Phasedet.PhasedetFabdetGuid = Fabdet.FabGuid and Phasedet.PhasedetIsValid = 1 " + System.Environment.NewLine;
            sqlQuery = sqlQuery + @"Left Outer Join Wsact  on Phasedet.PhasedetWsactGuid = Wsact.WsactGuid " + System.Environment.NewLine;
            sqlQuery = sqlQuery + @"Left Outer Join Ws on Wsact.WsactWsId = Ws.Wsid" + System.Environment.NewLine;
            sqlQuery = sqlQuery + @" where Fabdet.FabdetNbItemsFab - Fabdet.FabdetNbItemsUsed > 0 " + System.Environment.NewLine;
            sqlQuery = sqlQuery + @" )" + System.Environment.NewLine;

            // Third union part, only with GUID management. It pairs every nesting row with
            // fabrication rows that have no X and Y minimum and a zero angle, of any material type
            // except 0, with no dimension match.
            if (Param.GestionGuid)
            {
                sqlQuery = sqlQuery + @" UNION All (Select Nestdet.*, Fabdet.* , " + System.Environment.NewLine;
                // With pre-assembly every row of this part gets PositionSort 1; otherwise it is
                // numbered per NestdetGuid like the other parts.
                if (Param.bPreAssemblage)
                    sqlQuery = sqlQuery + @" 1 as PositionSort" + System.Environment.NewLine;
                else
                    sqlQuery = sqlQuery + @" Row_Number() over (Partition BY Nestdet.NestdetGuid Order by fabdet.Fabguid) as PositionSort" + System.Environment.NewLine;
                sqlQuery = sqlQuery + @"  from Nestdet inner join Fabdet on Fabdet.FabXMin is NULL and " + System.Environment.NewLine;
                sqlQuery = sqlQuery + @"  Fabdet.FabYMin is NULL and " + System.Environment.NewLine;
                sqlQuery = sqlQuery + @"  Fabdet.FabAngle = 0 " + System.Environment.NewLine;
                sqlQuery = sqlQuery + @" inner join Mef on Mef.Mefid = Nestdet.NestdetMefId and Fabdet.FabdetMatiereType <> 0 " + System.Environment.NewLine;
                sqlQuery = sqlQuery + @"Left Outer Join Phasedet on Phasedet.PhasedetFabdetGuid = Fabdet.FabGuid and Phasedet.PhasedetIsValid = 1 " + System.Environment.NewLine;
                sqlQuery = sqlQuery + @"Left Outer Join Wsact on Phasedet.PhasedetWsactGuid = Wsact.WsactGuid " + System.Environment.NewLine;
                sqlQuery = sqlQuery + @"Left Outer Join Ws on Wsact.WsactWsId = Ws.Wsid" + System.Environment.NewLine;
                sqlQuery = sqlQuery + @" where Fabdet.FabdetNbItemsFab - Fabdet.FabdetNbItemsUsed > 0 " + System.Environment.NewLine;
                sqlQuery = sqlQuery + @" )" + System.Environment.NewLine;
            }

            // Closes the FabdetAndNestdet CTE body opened at the start.
            sqlQuery = sqlQuery + @" ) " + System.Environment.NewLine;

            if (forFormFabjob)
            {
                sqlQuery = sqlQuery + @" Select * from FabdetAndNestdet " + System.Environment.NewLine;
            }
            // Orders by fabrication item count, then nesting dimensions, then PositionSort. This
            // ORDER BY follows the CTE directly when forFormFabjob is false.
            sqlQuery = sqlQuery + @" Order by FabdetNbItemsFab Asc, NestdetDimX Asc, NestdetDimY Asc, PositionSort Asc" + System.Environment.NewLine;
            return sqlQuery;

        }

        #region Fabdet

        #region Query

        /// <summary>
        /// Query behind GetDataTableNestdetFabdet. Each nesting row of the mef is joined to
        /// fabrication rows through JoinCondition.GetJoinFabdetNestdet(true), and only rows with
        /// unused items are kept. The GUID columns are selected only when Param.GestionGuid is set,
        /// which matches the GUID branch that reads them.
        /// </summary>
        public static string QueryFabdetNestdetNoGUIDForMef(int mefId)
        {
            string sqlStr = string.Empty;
            sqlStr = sqlStr + @"Select Nestdet.NestdetMefId, Nestdet.NestdetId , Nestdet.NestdetBelongedNestId, Nestdet.NestdetCodABarres, Nestdet.NestdetAngleRad, Nestdet.NestdetDimX, Nestdet.NestdetDimY, Nestdet.NestdetNbItemsNestes,Phasedet.PhasedetFabdetGuid, Phasedet.PhasedetIsValid, Fabdet.FabdetNbItemsFab, Fabdet.FabdetDimXFab, Fabdet.FabdetDimYFab," + System.Environment.NewLine;
            if (Param.GestionGuid)
                sqlStr = sqlStr + @"Nestdet.NestdetGuid,Nestdet.NestdetFabdetGuid," + System.Environment.NewLine;
            // FabdetRefFab appears twice in this select list.
            sqlStr = sqlStr + @"Fabdet.FabdetRefFab, Fabdet.FabdetMefId, Fabdet.FabdetMatiereTriCode, Fabdet.FabdetGuid, Fabdet.FabdetRefFab, Fabdet.FabdetNbItemsUsed" + System.Environment.NewLine;
            sqlStr = sqlStr + @"From Nestdet Inner Join Fabdet on " + JoinCondition.GetJoinFabdetNestdet(true);
            // Both branches keep only fabrication rows with items left; without phases, the extra
            // condition restates the same test in another form.
            if (Param.bPhase)
                sqlStr = sqlStr + @" and Fabdet.FabdetNbItemsFab - Fabdet.FabdetNbItemsUsed > 0" + System.Environment.NewLine;
            else
                sqlStr = sqlStr + @" and Fabdet.FabdetNbItemsFab - Fabdet.FabdetNbItemsUsed > 0 AND Fabdet.FabdetNbItemsUsed < Fabdet.FabdetNbItemsFab" + System.Environment.NewLine;

            // Only valid phase details are joined. A fabrication row without one is still
            // returned, with null phase columns.
            sqlStr = sqlStr + @" Left Outer Join Phasedet on Phasedet.PhasedetFabdetGuid = Fabdet.FabGuid and Phasedet.PhasedetIsValid = 1" + System.Environment.NewLine;
            sqlStr = sqlStr + @" Left Outer Join Wsact on Phasedet.PhasedetWsactGuid = Wsact.WsactGuid" + System.Environment.NewLine;
            sqlStr = sqlStr + @" Left Outer Join Ws on Wsact.WsactWsId = Ws.WsId " + System.Environment.NewLine;

            sqlStr = sqlStr + @" where Nestdet.NestdetMefId = " + mefId + @"" + System.Environment.NewLine;
            return sqlStr;
        }

        /// <summary>
        /// Variant of the query above. The remaining-quantity test sits first in the Fabdet join
        /// condition, and GUID columns plus FabdetRefFab are added when GUID management is on. It
        /// joins valid phase details but not workstation activities or workstations.
        /// </summary>
        public static string QueryFabdetNestdetForMef(int mefId)
        {
            string sqlStr = string.Empty;
            sqlStr = sqlStr + @"Select Nestdet.NestdetId,Nestdet.NestdetBelongedNestId,Nestdet.NestdetMefId, Nestdet.NestdetMatiereTriCode, Nestdet.NestdetCodABarres," + System.Environment.NewLine;
            if (Param.GestionGuid)
                sqlStr = sqlStr + @"Nestdet.NestdetGuid,Nestdet.NestdetFabdetGuid,Fabdet.FabdetRefFab," + System.Environment.NewLine;
            sqlStr = sqlStr + @" Nestdet.NestdetAngleRad, Nestdet.NestdetDimX, Nestdet.NestdetDimY, Nestdet.NestdetNbItemsNestes," + System.Environment.NewLine;
            sqlStr = sqlStr + @"Fabdet.FabdetNbItemsFab, Fabdet.FabdetDimXFab, Fabdet.FabdetDimYFab,	Phasedet.PhasedetGuid,	Phasedet.PhasedetIsValid" + System.Environment.NewLine;
            sqlStr = sqlStr + @"From Nestdet " + System.Environment.NewLine;
            sqlStr = sqlStr + @"Inner Join Fabdet on Fabdet.FabdetNbItemsFab - Fabdet.FabdetNbItemsUsed > 0" + System.Environment.NewLine;
            sqlStr = sqlStr + @" and " + JoinCondition.GetJoinFabdetNestdet(true) + @"" + System.Environment.NewLine;
            sqlStr = sqlStr + @"Left Outer Join Phasedet on Phasedet.PhasedetFabdetGuid = Fabdet.FabGuid and Phasedet.PhasedetIsValid = 1" + System.Environment.NewLine;
            // mefId is an int, so its ToString() text is digits, with a leading minus sign only
            // for negative values.
            sqlStr = sqlStr + @"where Nestdet.NestdetMefId = " + mefId.ToString();

            return sqlStr;
        }

        #endregion

        #endregion

        #endregion


    }
}
