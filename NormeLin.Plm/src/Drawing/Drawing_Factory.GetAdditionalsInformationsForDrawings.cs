/*
 * Builds SQL text and ADO.NET commands over the drawing tables pdmdrw, dwgvsassembly and
 * pdmorgatypepartassembly. The two query methods splice tooling level lists from
 * Tooling_Row.GetListForMainTooling and Usinage enum values into long CASE expressions. Each reads
 * its drawing ids from #TempTable and drops that table in the same batch, then fills a table under
 * a lock on ConnexionManager.PlmMain and wraps it in a DataView. GetUpdateDrawingCommand and
 * GetDeleteCommand only prepare stored procedure commands carrying the revision setting and the
 * current user id, and leave execution to the caller. UpdateStatusToProduction builds and runs a
 * status update batch itself, and ToFiltre concatenates a raw filter into a WHERE fragment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Tools;
using NormeLin.Base.Tooling;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.Drawing
{
    public static partial class Drawing_Factory
    {
        /// <summary>
        /// Returns one row per pdmdrw row whose ID is in #TempTable, with MainTool, PaintingWeight
        /// and four weights for each of Mold, Manufactured, Tubing, Profile and Sheetmetal. For a
        /// type X, XWeight is t.W and XWeight2 is t.Q plus the self-link QUANTITY, both under the
        /// in/MAX test. XWeightWithIncluded is t.Q plus QUANTITY and XWeightWithIncluded2 is t.W +
        /// (QUANTITY − 1) × w, both under the not-in/MIN test. Each is multiplied by the type's
        /// coefficient, and a failed test gives 0. Example: t.W = 2, w = 2, QUANTITY = 3 and
        /// Coefficient 1.5 give XWeightWithIncluded2 = (2 + 2 × 2) × 1.5 = 9.
        /// </summary>
        public static DataView GetAdditionalsInformationsForDrawings(List<int> idList,
            ConnectionMsSql connection = null)
        {
            // Without an explicit connection the main PLM connection is used; the lock further
            // down is taken on ConnexionManager.PlmMain in either case.
            if (connection == null) connection = ConnexionManager.PlmMain;

            // Starts null and is handed by ref to GetSPTableEtDataAdapter, so the returned view
            // wraps whatever table that call assigns to it.
            SP_DataTable dt = null;

            // Every coefficient is the Coefficient of the first pdmorgatypepartassembly row for
            // @GroupModuleId and the type's TYPEPARTID; no row makes the product NULL, as does a
            // missing self-link QUANTITY. A type's test counts dwgvsassembly self-link rows (DWGID
            // = ASSEMBLYDWGID). The "in" form counts those whose drawing has one of the type's
            // tooling LVL values and an ASSEMBLYID that also holds t; the "not in" form counts
            // every self-link row outside that set. It then needs the BASISRAY of the drawing
            // named by the first row with ASSEMBLYDWGID = t.ID to reach the type's enum value; no
            // such row gives NULL and the ELSE branch.
            var textQuery = $"DECLARE @GroupModuleId as int;"
                            + $"SET @GroupModuleId ={PartWeight.DbField(Usinage.ComponentAssembly)};"

                            + "SELECT t.D_D_TOOL AS MainTool,"
                            + $" (select a.Coefficient from pdmorgatypepartassembly a where a.TYPEASSEMBLYID  = @GroupModuleId and a.TYPEPARTID ={
                                    (int)Usinage.Painting
                                } limit 1) * t.W AS PaintingWeight,"
                            + $" (case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                    string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Mold, true).ToArray(),
                                        value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Mold
                                } THEN (SELECT t.W * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Mold
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS MoldWeight,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Mold, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Mold
                                } THEN (SELECT (t.Q  +(select b.QUANTITY  from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                (int)Usinage.Mold
                            } LIMIT 1) "
                            + $"ELSE 0 END) AS MoldWeight2,"


                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Mold, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Mold
                                } THEN (SELECT (t.Q  +(select b.QUANTITY  from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Mold
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS MoldWeightWithIncluded,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Mold, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Mold
                                } THEN (SELECT (t.W  +(select (b.QUANTITY - 1) * w from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Mold
                                } LIMIT 1) "
                            + $"ELSE 0 END) AS MoldWeightWithIncluded2,"


                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Manufactured, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Manufactured
                                } THEN (SELECT t.W * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Manufactured
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS FabricationWeight,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Manufactured, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Manufactured
                                } THEN (SELECT (t.Q  +(select b.QUANTITY  from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Manufactured
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS FabricationWeight2,"


                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Manufactured, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Manufactured
                                } THEN (SELECT (t.Q  +(select b.QUANTITY  from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Manufactured
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS FabricationWeightWithIncluded,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Manufactured, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Manufactured
                                } THEN (SELECT (t.W  +(select (b.QUANTITY - 1)* w from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Manufactured
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS FabricationWeightWithIncluded2,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Tubing, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Tubing
                                } THEN (SELECT t.W * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Tubing
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS TubingWeight,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Tubing, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Tubing
                                } THEN (SELECT (t.Q  +(select b.QUANTITY  from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Tubing
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS TubingWeight2,"


                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Tubing, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Tubing
                                } THEN (SELECT (t.Q  +(select b.QUANTITY  from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Tubing
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS TubingWeightWithIncluded,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Tubing, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Tubing
                                } THEN (SELECT (t.W  +(select (b.QUANTITY - 1)* w from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Tubing
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS TubingWeightWithIncluded2,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Profile, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Profile
                                } THEN (SELECT t.W * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Profile
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS ProfileWeight,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Profile, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Profile
                                } THEN (SELECT (t.Q  +(select b.QUANTITY  from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Profile
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS ProfileWeight2,"


                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Profile, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Profile
                                } THEN (SELECT (t.Q  +(select b.QUANTITY  from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Profile
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS ProfileWeightWithIncluded,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Profile, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Profile
                                } THEN (SELECT (t.W  +(select (b.QUANTITY - 1)* w from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Profile
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS ProfileWeightWithIncluded2,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Sheetmetal, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Sheetmetal
                                } THEN (SELECT t.W * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Sheetmetal
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS SheetmetalWeight,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Sheetmetal, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Sheetmetal
                                } THEN (SELECT (t.Q  +(select b.QUANTITY  from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Sheetmetal
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS SheetmetalWeight2,"


                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Sheetmetal, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Sheetmetal
                                } THEN (SELECT (t.Q  +(select b.QUANTITY  from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Sheetmetal
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS SheetmetalWeightWithIncluded,"

                            + $"(case when (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Sheetmetal, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Sheetmetal
                                } THEN (SELECT (t.W  +(select (b.QUANTITY - 1)* w from dwgvsassembly b where b.DWGID = t.ID and b.ASSEMBLYDWGID =t.ID limit 1)) * a.Coefficient FROM pdmorgatypepartassembly a WHERE a.TYPEASSEMBLYID =@GroupModuleId AND a.TYPEPARTID ={
                                    (int)Usinage.Sheetmetal
                                } LIMIT 1) "
                            + $"ELSE 0.000 END) AS SheetmetalWeightWithIncluded2" +

                            " FROM pdmdrw t WHERE t.ID IN (SELECT id FROM #TempTable);" +
                            " DROP TABLE #TempTable;";

            // The tooling LVL lists and the enum values are spliced into the text as integer
            // literals, so the SQL is rebuilt on each call and changes whenever
            // GetListForMainTooling returns different levels for a type.
            var cmd = connection.GetCommand(textQuery);
            // The ids are attached under the name @DrawingId, while the query body reads ids only
            // from #TempTable and drops it at the end, so that table has to hold the ids when the
            // batch starts.
            connection.AddIntListParameter(cmd, "@DrawingId", idList);
            // The lock is on ConnexionManager.PlmMain even when another connection was passed, so
            // fills through any connection are serialized with all other code that locks that same
            // object.
            lock (ConnexionManager.PlmMain)
            {
                // The table is filled and the view created while the lock is held, and the return
                // leaves the lock through the lock statement's own release.
                connection.GetSPTableEtDataAdapter(cmd, ref dt);
                return new DataView(dt);
            }
        }

        /// <summary>
        /// Returns each pdmdrw row whose ID is in #TempTable, joined to every
        /// pdmorgatypepartassembly row whose TYPEASSEMBLYID equals
        /// TypeServiceSpecific.ComponentAssembly. The join puts no condition on t, so a drawing
        /// appears once per such row. IsVisibleOnPrintingAssembliesReport is TRUE when TYPEPARTID
        /// is Painting, or is one of Mold, Manufactured, Tubing, Profile or Sheetmetal and either
        /// the in/MAX or the not-in/MIN test used for the weights holds; otherwise it is FALSE.
        /// Example: with TYPEPARTID Tubing and both counts zero, the result is FALSE.
        /// </summary>
        public static DataView GetAreProductsInDrawing(HashSet<int> bradavanId,
            ConnectionMsSql connection = null)
        {
            // Same default as the weight query: without an explicit connection the main PLM
            // connection is used, and the lock below is still on PlmMain.
            if (connection == null) connection = ConnexionManager.PlmMain;

            // Starts null and is assigned through the ref argument of GetSPTableEtDataAdapter
            // inside the lock.
            SP_DataTable dt = null;

            // The text grows by concatenation, and every part ends with Environment.NewLine so the
            // select list, the FROM clause and the DROP stay on separate lines.
            var textQuery = string.Empty;

            textQuery = textQuery + $"SELECT t.ID,m.ASSEMBLYDWGID " + Environment.NewLine;

            // Ten WHEN branches cover five types with two tests each, and an eleventh makes
            // Painting TRUE with no test. Any TYPEPARTID outside these six values falls through to
            // FALSE, so a new part type needs its own branch to become visible.
            textQuery = textQuery +
                        $", (case when TYPEPARTID  ={(int)Usinage.Mold} and (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Mold, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Mold
                                } THEN TRUE "
                        + $"WHEN TYPEPARTID  ={(int)Usinage.Mold} and (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Mold, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Mold
                                } THEN TRUE "
                        + $"WHEN TYPEPARTID ={(int)Usinage.Manufactured} and (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Manufactured, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Manufactured
                                } THEN TRUE "
                        + $"WHEN TYPEPARTID ={(int)Usinage.Manufactured} and (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Manufactured, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Manufactured
                                } THEN TRUE "
                        + $"WHEN TYPEPARTID ={(int)Usinage.Tubing} and (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Tubing, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Tubing
                                } THEN TRUE "
                        + $"WHEN TYPEPARTID ={(int)Usinage.Tubing} and (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Tubing, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Tubing
                                } THEN TRUE "
                        + $"WHEN TYPEPARTID ={(int)Usinage.Profile} and (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Profile, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Profile
                                } THEN TRUE "
                        + $"WHEN TYPEPARTID ={(int)Usinage.Profile} and (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Profile, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Profile
                                } THEN TRUE "
                        + $"WHEN TYPEPARTID ={(int)Usinage.Sheetmetal} and (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Sheetmetal, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MAX(a.BASISRAY)  FROM pdmdrw a WHERE a.ID =(select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Sheetmetal
                                } THEN TRUE "
                        + $"WHEN TYPEPARTID ={(int)Usinage.Sheetmetal} and (select count(*) from dwgvsassembly a where a.DWGID = a.ASSEMBLYDWGID and a.ASSEMBLYDWGID not in (SELECT d.ID FROM pdmdrw d WHERE d.LVL  in ({
                                string.Join(", ", Array.ConvertAll(Base.Tooling.Tooling_Row.GetListForMainTooling(Usinage.Sheetmetal, true).ToArray(),
                                value => (int)value))}) AND d.ASSEMBLYID  in (select ee.ASSEMBLYID from dwgvsassembly ee where ee.DWGID  = t.ID))) > 0) and (SELECT MIN(a.BASISRAY) FROM pdmdrw a WHERE a.ID = (select aa.DWGID from dwgvsassembly aa where aa.ASSEMBLYDWGID =t.ID limit 1)) >= {
                                    (int)Usinage.Sheetmetal
                                } THEN TRUE "
                        + $"WHEN TYPEPARTID ={(int)Usinage.Painting} THEN TRUE ELSE FALSE END) AS IsVisibleOnPrintingAssembliesReport" +
                        Environment.NewLine;

            // The join key is the integer value of TypeServiceSpecific.ComponentAssembly spliced
            // in as a literal, and the ids again come only from #TempTable.
            textQuery = textQuery +
                        $"FROM pdmdrw t INNER JOIN pdmorgatypepartassembly t1 ON t1.TYPEASSEMBLYID  = {(int)TypeServiceSpecific.ComponentAssembly} WHERE t.ID IN ( SELECT id FROM #TempTable );" +
                        Environment.NewLine;

                        // Dropping #TempTable in the same batch ties its lifetime to this one
                        // command, so the ids have to be loaded again for any later query that
                        // reads it.
                        textQuery = textQuery + $"DROP TABLE #TempTable;" + Environment.NewLine;

            var cmd = connection.GetCommand(textQuery);
            // The ids come from a HashSet, so no id is passed twice; they are attached under
            // @DrawingId while the text reads #TempTable.
            connection.AddIntListParameter(cmd, "@DrawingId", bradavanId);
            // Locked on ConnexionManager.PlmMain whichever connection was passed, serializing this
            // fill with the weight query and any other code locking that object.
            lock (ConnexionManager.PlmMain)
            {
                connection.GetSPTableEtDataAdapter(cmd, ref dt);
                // The computed flag is made read-only after the fill, so a change to that value in
                // the returned rows is rejected, while the other columns stay editable.
                dt.Columns["IsVisibleOnPrintingAssembliesReport"].ReadOnly = true;
                return new DataView(dt);
            }
        }

        /// <summary>
        /// Builds, without running, a stored procedure command for SP_UPDATE_DRAWING_RAWPARTS on
        /// the main PLM connection. The caller owns execution and the choice of rows, and the user
        /// and revision values are fixed at the moment the command is built.
        /// </summary>
        private static System.Data.Common.DbCommand GetUpdateDrawingCommand()
        {
            var cmd = ConnexionManager.PlmMain.GetCommand("SP_UPDATE_DRAWING_RAWPARTS");
            // With CommandType.StoredProcedure the command text is taken as a procedure name and
            // the values travel only as parameters.
            cmd.CommandType = CommandType.StoredProcedure;
            // @RecordId gets the source column ID and DataRowVersion.Original instead of a fixed
            // value, so it is filled from each row's original ID when the command is run against
            // DataRows.
            ConnexionManager.PlmMain.AddParameter(cmd, "@RecordId", DbType.Int32, "ID", DataRowVersion.Original);
            // The raw part table revision number is always sent as 0.
            ConnexionManager.PlmMain.AddParameter(cmd, "@RawpartTableRevisionNumber", DbType.Int32, 0);

            // Param.GestionRevision is read when the command is built; a later change to that
            // setting does not reach a command already created.
            ConnexionManager.PlmMain.AddBooleanParameter(cmd, "GestionRevision", Param.GestionRevision);
            // CurrentUser.ID is copied as an int at build time, so a command kept after the user
            // changes still carries the earlier id.
            ConnexionManager.PlmMain.AddParameter(cmd, "@ApplicationUserId", DbType.Int32, CurrentUser.ID);

            return cmd;
        }

        public static System.Data.Common.DbCommand GetDeleteCommand(int dwgId, bool deleteUnusedAssemblyAndPart)
        {
            // Builds, without running, a stored procedure command that deletes drawing dwgId on
            // the main PLM connection.
            var cmd = ConnexionManager.PlmMain.GetCommand("SP_DELETE_DRAWING");
            cmd.CommandType = CommandType.StoredProcedure;
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@RecordId", dwgId);
            // The flag is sent as the integer 1 or 0, not as a boolean parameter.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@DeleteUnusedAssemblyAndPart",
                deleteUnusedAssemblyAndPart ? 1 : 0);
            // Like the update command, it carries the revision setting and the user id as read at
            // build time.
            ConnexionManager.PlmMain.AddBooleanParameter(cmd, "GestionRevision", Param.GestionRevision);
            ConnexionManager.PlmMain.AddParameter(cmd, "@ApplicationUserId", DbType.Int32, CurrentUser.ID);

            return cmd;
        }

        /// <summary>
        /// Returns a WHERE fragment built from the raw filter text, ending in a newline so more SQL
        /// can follow it.
        /// </summary>
        private static string ToFiltre(string filter)
        {
            // The filter is inserted verbatim as the WHERE condition with no quoting or
            // parameters, so the caller has to supply a complete SQL expression.
            var dbQuery = "WHERE " + filter + Environment.NewLine;
            // The same filter text is inserted again as the list of DW.STATUS IN, so the fragment
            // expects the caller's query to alias pdmdrw as DW.
            dbQuery = dbQuery + "AND DW.STATUS IN (" + filter + ") " + Environment.NewLine;
            return dbQuery;
        }


        /// <summary>
        /// Appends an UPDATE of pdmdrw to the caller's selectQuery and runs both as one batch. It
        /// sets STATUS to DrawingState.PlmService, PLMSERVICEFINISHDATE to now and
        /// PLMSERVICEWORKERID to the current user.
        /// </summary>
        public static void UpdateStatusToProduction(string selectQuery, DateTime? now = null)
        {
            // A DateTime parameter cannot default to DateTime.Now because that is not a
            // compile-time constant, so null stands for "now" and is replaced here with local
            // time.
            if (now == null) now = DateTime.Now;
            // The caller's text runs first in the same batch, and the newline keeps it apart from
            // the DECLARE that follows.
            var query = selectQuery;
            query += Environment.NewLine;
            // The UPDATE's only condition is DW.STATUS <> PlmService, so it touches every pdmdrw
            // row not already in that state. Rows already there keep their earlier finish date and
            // worker.
            query += $"DECLARE @S2DONE int; SET @S2DONE = {(int)DrawingState.PlmService}; UPDATE DW SET DW.STATUS = @S2DONE, DW.PLMSERVICEFINISHDATE = @NOW, DW.PLMSERVICEWORKERID = @USERID FROM pdmdrw DW WHERE DW.STATUS <> {(int)DrawingState.PlmService} ";

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            // now.Value cannot throw here because the null case was replaced above.
            ConnexionManager.PlmMain.AddParameter(cmd, "@NOW", DbType.DateTime, now.Value);
            // The worker id is the current user's id at the moment of the call.
            ConnexionManager.PlmMain.AddParameter(cmd, "@USERID", DbType.Int32, CurrentUser.ID);
            // Executes the whole batch, the caller's text included, as a non-query on the main PLM
            // connection.
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }
    }
}
