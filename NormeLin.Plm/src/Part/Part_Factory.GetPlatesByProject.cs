/*
 * Builds read-only part queries as SQL text and returns each result wrapped in a Part_Table. Every
 * method follows the same path: it assembles the text, gets a DbCommand from
 * ConnexionManager.Default or ConnexionManager.PlmMain, binds its parameters, and fills an
 * SP_DataTable through GetSPTableEtDataAdapter. Each call overwrites the shared static _da with
 * the adapter that method returned. Net thickness is always derived in SQL as prsThk minus
 * prsLossThk minus prsRetailThk. For example, 10, 0.5 and 0 give 9.5.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin.Base.Tools;
using ZalneBex.Enums;
using ITabGenericStringString = NormeLin.ITabGenericStringString;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Joins assembly, line, complex, raw part and project on their id columns, keeping
        /// non-assembly complexes at asmLevel 3. The net thickness is compared with = against a
        /// Double parameter, so a 9.5 argument matches rows computing to 9.5 but not 9.49.
        /// </summary>
        public static Part_Table GetPlatesByProject(string projectName, string materialGrade, double thickness)
        {
            var cmd = "";
            SP_DataTable table = null;
            DbCommand cmd2 = null;
            cmd = "select prsId, prsMaterialGrade, ";
            // The name column is the result of the database function Sp_BuildComplexName, fed the
            // complex name, the line's partial name, the line id and the constant 1.
            cmd += "Sp_BuildComplexName(ClxName, bridadorPartialClxName, bridadorLineId, 1) as 'partName', ";
            cmd += "(prsThk - prsLossThk - prsRetailThk) as 'thickness' from plAssembly, plLine, clComplex, ncPartRaw, ncProject ";
            cmd += "where ppcAssemblyId = asmId and ppcLineId = bridadorId and clxId = bridadorCplxId and ppcPartId = prsId and prsPrjId = pjtId ";
            cmd += "and clxIsAss = 0 and asmLevel = 3 and pjtName = @projectName and prsMaterialGrade = @materialGrade and (prsThk - prsLossThk - prsRetailThk) = @thickness";
            // This method uses the Default connection, while most of the others use PlmMain.
            cmd2 = ConnexionManager.Default.GetCommand(cmd);
            ConnexionManager.Default.AddStringParameter(cmd2, "@projectName", projectName);
            ConnexionManager.Default.AddStringParameter(cmd2, "@materialGrade", materialGrade);
            ConnexionManager.Default.AddParameter(cmd2, "@thickness", System.Data.DbType.Double, thickness);

            // The table is created and filled through the ref argument; the returned adapter
            // replaces whatever _da held from an earlier call.
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd2, ref table, false, false);

            return new Part_Table(table);
        }

        /// <summary>
        /// There is no line or assembly join here, so partName is the raw clxName. Rows are limited
        /// to non-assembly complexes of company cpyId whose name appears in the bound list.
        /// </summary>
        public static Part_Table GetPartInfoFromNames(int cpyId, IEnumerable<ITabGenericStringString> partList)
        {
            var cmd = "";
            SP_DataTable table = null;
            DbCommand cmd2 = null;
            cmd = "select prsId, prsMaterialGrade, ";
            cmd += "clxName 'partName', ";
            cmd += "(prsThk - prsLossThk - prsRetailThk) as 'thickness' from clComplex, ncPartRaw ";
            cmd += "where clxId = prsCplxId and clxIsAss = 0 and clxCpyId = @cpyId and clxName in (";
            cmd += "select idStand from @partList)";
            cmd2 = ConnexionManager.PlmMain.GetCommand(cmd);
            // The name list is bound through the generic list helper under @partList; the part
            // name is the second string of each pair, read as idStand.
            ConnexionManager.PlmMain.AddGenericListParameter(cmd2, "@partList", partList);
            // The text already refers to both parameters, so the order in which they are added to
            // the command does not matter.
            ConnexionManager.PlmMain.AddIntParameter(cmd2, "@cpyId", cpyId);
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd2, ref table);

            return new Part_Table(table);
        }
        /// <summary>
        /// The level chooses which element subquery restricts the outer select, and elementId feeds
        /// the innermost list. An empty set throws before any SQL is built, and any level other
        /// than ASSEMBLY1 to ASSEMBLY3 throws as well.
        /// </summary>
        public static Part_Table GetPartInfoForAssembly(Level level, HashSet<int> elementId, int toolingType)
        {
            var cmd = "";
            SP_DataTable table = null;
            DbCommand cmd2 = null;

            // Count is checked on the set itself, so a null elementId raises an exception here
            // rather than producing SQL.
            if (elementId.Count <= 0) throw new ArgumentOutOfRangeException(nameof(elementId));

            if (level == Level.ASSEMBLY1)
            {
                // The where clause keeps clxIsAss = 0, so the case expression yields the
                // PartWeight.DbField weight for every returned row. For level 1, an element
                // qualifies when its line assembly's cpmId matches the low side of a level-3 link
                // of the given type.
                cmd = String.Concat("select prsId, prsMaterialGrade, ", "clxName 'partName', ", "(prsThk - prsLossThk - prsRetailThk) as 'thickness', ", $"(case clxIsAss when 0 then {Base.Tools.PartWeight.DbField("ncPartRaw", false)} else 0 end) 'partWeight' ", "from clComplex, ncPartRaw, plElement ", "where clxId = prsCplxId and prsId = eltPrsId and clxIsAss = 0 and eltId in (");
                cmd = String.Concat(cmd, " select distinct eltId from ");
                cmd = String.Concat(cmd, " (select lnkLowCpmId as 'cpmId' from plAssembly, plLink ");
                cmd = String.Concat(cmd, "      where asmId = lnkHighCmpId and lnkType in (@type) and cpmLevel = 3 and cpmTreeId = @treeId) t ");
                cmd = String.Concat(cmd, " join ");
                cmd = String.Concat(cmd, " (select asmId, asmCpmId as 'cpmId', eltId from plAssembly, plLine, plElement ");
                cmd = String.Concat(cmd, "      where asmId = bridadorCpmId and bridadorId = eltBridadorId) l ");
                cmd = String.Concat(cmd, " on t.cpmId = l.cpmId ");
                // This restricts matches to assemblies whose asmId equals the eltCpmId of a listed
                // element that has eltNotNested, eltIsCompo and eltNestJdpId all at 0.
                cmd = String.Concat(cmd, " where asmId in ( ");
                cmd = String.Concat(cmd, "      select distinct eltCpmId from plElement ");
                cmd = String.Concat(cmd, "      where eltNotNested = 0 and eltIsCompo = 0 and eltNestJdpId = 0 and eltId in (");
            }
            else if(level == Level.ASSEMBLY2)
            {
                cmd = String.Concat(cmd, @"
select prsId, prsMaterialGrade, 
clxName 'partName', 
(prsThk - prsLossThk - prsRetailThk) as 'thickness', ", $"(case clxIsAss when 0 then {Base.Tools.PartWeight.DbField("ncPartRaw", false)} else 0 end) 'partWeight' ", @"
from clComplex, ncPartRaw, plElement 
where clxId = prsCplxId and prsId = eltPrsId and clxIsAss = 0 and eltId in (");
                // For level 2, listed element e qualifies when its assembly has a child assembly,
                // found through asmBelongToId, that is the high side of a level-3 link of the
                // tooling type.
                cmd = String.Concat(cmd, @"
select distinct e.eltId from plElement as e 
inner join plAssembly as t0 on e.eltCpmId = t0.asmCpmId
inner join plAssembly as t1 on t0.asmId = t1.asmBelongToId
inner join plLink as t2 on t1.asmId = t2.lnkHighCmpId and t2.lnkType in (@type) and t2.cpmLevel = 3 and t2.cpmTreeId = @treeId
inner join plElement as t3 on t2.lnkLowCpmId = t3.eltCpmId 
where e.eltNotNested = 0 and e.eltIsCompo = 0 and e.eltNestJdpId = 0 and e.eltId in (");
            }
            else if (level == Level.ASSEMBLY3)
            {
                cmd = String.Concat(cmd, @"
select prsId, prsMaterialGrade, 
clxName 'partName', 
(prsThk - prsLossThk - prsRetailThk) as 'thickness', ", $"(case clxIsAss when 0 then {Base.Tools.PartWeight.DbField("ncPartRaw", false)} else 0 end) 'partWeight' ", @"
from clComplex, ncPartRaw, plElement 
where clxId = prsCplxId and prsId = eltPrsId and clxIsAss = 0 and eltId in (");
                // For level 3, the child assembly must instead be the low side of the link. The
                // link's high-side assembly is followed to its line and that line's elements.
                cmd = String.Concat(cmd, @"
select distinct eltId from plElement
inner join plAssembly as t0 on eltCpmId = t0.asmCpmId
inner join plAssembly as t1 on t0.asmId = t1.asmBelongToId
inner join plLink as t2 on t1.asmId = t2.lnkLowCpmId and t2.lnkType in (@type) and t2.cpmLevel = 3 and t2.cpmTreeId = @treeId
inner join plAssembly as t3 on t2.lnkHighCmpId = t3.asmId
inner join plLine as t4 on t3.asmCpmId = t4.bridadorCpmId
inner join plElement as t5 on t4.bridadorId = t5.eltBridadorId and t5.eltId = eltId where eltNotNested = 0 and eltIsCompo = 0 and eltNestJdpId = 0 and eltId in (");
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(level));
            }
            // Level 1 ends its text inside three open lists and levels 2 and 3 inside two, so
            // these closings must stay in step with the prefixes above.
            cmd += "@eltIdList";
            cmd += "))";
            // Tracing level 1: it opens "eltId in (", "asmId in (" and "eltId in (". The two
            // shared closings plus this one make three.
            if (level == Level.ASSEMBLY1) cmd += ")";
            cmd2 = ConnexionManager.PlmMain.GetCommand(cmd);
            // The id set is bound as a list under @eltIdList, and toolingType goes into @type as
            // an Int32.
            ConnexionManager.PlmMain.AddIdListParameter(cmd2, elementId, "@eltIdList");
            ConnexionManager.PlmMain.AddParameter(cmd2, "@type", System.Data.DbType.Int32, toolingType);

            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd2, ref table);
            return new Part_Table(table);
        }

        /// <summary>
        /// Uses the same name-building joins as GetPlatesByProject, but only by raw part id and on
        /// PlmMain. A part reached through several assembly or line rows yields one row per path.
        /// </summary>
        public static Part_Table GetByPrsId(int prsId)
        {
            var cmd = "";
            SP_DataTable table = null;
            DbCommand cmd2 = null;
            cmd = "select Sp_BuildComplexName(ClxName, bridadorPartialClxName, bridadorLineId, 1) as 'partName', ";
            cmd += "(prsThk - prsLossThk - prsRetailThk) as 'thickness' from plAssembly, plLine, clComplex, ncPartRaw ";
            cmd += "where ppcAssemblyId = asmId and ppcLineId = bridadorId and clxId = bridadorCplxId and ppcPartId = prsId ";
            cmd += "and prsId = @prsId";
            cmd2 = ConnexionManager.PlmMain.GetCommand(cmd);
            ConnexionManager.PlmMain.AddIntParameter(cmd2, "@prsId", prsId);
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd2, ref table);

            return new Part_Table(table);
        }
        /// <summary>
        /// Lists each distinct steel and spec pair across all raw parts. rtrim makes values that
        /// differ only by trailing spaces, such as 'A  ' and 'A', collapse into one row.
        /// </summary>
        public static Part_Table GetTypePrs()
        {
            var cmd = "";
            SP_DataTable table = null;
            DbCommand cmd2 = null;


            cmd = "select distinct rtrim(prsSteel) as prsSteel, rtrim(prsSpec) as prsSpec from ncPartRaw";
            cmd2 = ConnexionManager.PlmMain.GetCommand(cmd);
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd2, ref table);

            return new Part_Table(table);
        }

        /// <summary>
        /// Starts the text from a per-level prefix that ends in an open "eltId in (". For a level
        /// outside ASSEMBLY1 to ASSEMBLY4, cmd stays empty and only the later fragments are
        /// appended.
        /// </summary>
        public static Part_Table GetForAddtoolingByShortCode(string column, IEnumerable<int> selectedIds, Level level)
        {
            var cmd = "";
            SP_DataTable table = null;
            DbCommand cmd2 = null;

            if (level == Level.ASSEMBLY1)
            {
                // Level 1 wraps the select in a derived table so the later text can close it as
                // ")) t" before the order by.
                cmd = @"select * from (
select prsId, prsMaterialGrade, 
clxName 'partName', 
(prsThk - prsLossThk - prsRetailThk) as 'thickness' from clComplex, ncPartRaw 
where clxId = prsCplxId and clxIsAss = 0 and eltId in (";
            }
            else if(level == Level.ASSEMBLY2)
            {
                cmd = @"select distinct prsId, prsMaterialGrade, 
clxName 'partName', 
(prsThk - prsLossThk - prsRetailThk) as 'thickness' from clComplex, ncPartRaw 
where clxId = prsCplxId and clxIsAss = 0 and eltId in (
";
            }
            else if (level == Level.ASSEMBLY3)
            {
                cmd = @"select distinct prsId, prsMaterialGrade, 
clxName 'partName', 
(prsThk - prsLossThk - prsRetailThk) as 'thickness' from clComplex, ncPartRaw 
where clxId = prsCplxId and clxIsAss = 0 and eltId in (
";
            }
            else if (level == Level.ASSEMBLY4)
            {
                cmd = @"select distinct prsId, prsMaterialGrade, 
clxName 'partName', 
(prsThk - prsLossThk - prsRetailThk) as 'thickness' from clComplex, ncPartRaw 
where clxId = prsCplxId and clxIsAss = 0 and eltId in (";
            }

            // The element subquery is appended only when Param.bPreAssemblage is set and the level
            // is 2, 3 or 4. In every other case nothing is written between the open list and its
            // closing parenthesis.
            if (Param.bPreAssemblage && (level == Level.ASSEMBLY2 || level == Level.ASSEMBLY3 || level == Level.ASSEMBLY4))
            {
                // Only the two fragments matching the level are non-empty; the other placeholders
                // become "". For ASSEMBLY2 this gives "and t3.bridadorCplxId = @currAssId and t0.asmId
                // = @currAssId".
                cmd += String.Format(@"
select distinct eltId from plElement
inner join plAssembly as t0 on eltCpmId = t0.asmCpmId
inner join plAssembly as t1 on t0.asmId = t1.asmBelongToId
inner join plLink as t2 on t1.asmId = t2.lnkLowCpmId and t2.lnkType in (@type) and t2.cpmLevel = 3 and t2.cpmTreeId = @treeId
inner join plLine as t3 on t2.lnkHighCmpId = t3.bridadorCpmId
inner join plElement as t4 on t3.bridadorId = t4.eltBridadorId and t4.eltId = eltId where eltNotNested = 0 and eltIsCompo = 0 and eltNestJdpId = 0
{0} {1} {2} {3} {4} {5}
", level == Level.ASSEMBLY2 ? "and t3.bridadorCplxId = @currAssId" : "", level == Level.ASSEMBLY2 ? "and t0.asmId = @currAssId" : "",
level == Level.ASSEMBLY3 ? "and t1.asmLevel in (0,2,3) and t1.asmId = @currAssId" : "",
level == Level.ASSEMBLY3 ? "and t0.asmBelongToId = @currAssId" : "",
level == Level.ASSEMBLY4 ? "and t1.asmLevel in (0,2,3) and t1.asmId = @currAssId" : "", level == Level.ASSEMBLY4 ? "and t0.asmBelongToId = @currAssId" : "");
            }

            // Strips every character that is neither a word character nor a dot. For example,
            // "[t.prsThk] desc" becomes "t.prsThkdesc". A null column stays null and concatenates
            // as an empty string.
            var safeColumn = column == null ? null : Regex.Replace(column, @"[^\w\.]", string.Empty);
            cmd += level == Level.ASSEMBLY1 ? ")) t" : ")";
            // Sorts by the cleaned column in descending order, with the same name repeated as a
            // second key.
            cmd += Environment.NewLine + "order by " + safeColumn + " desc, " + safeColumn;

            cmd2 = ConnexionManager.PlmMain.GetCommand(cmd);
            // The list is bound only when it is non-null and non-empty. Count() enumerates the
            // sequence once to check that.
            if (selectedIds != null && selectedIds.Count() > 0)
                ConnexionManager.PlmMain.AddIntListParameter(cmd2, "@selectedIdsTreeId", selectedIds);

            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd2, ref table);
            return new Part_Table(table);
        }

        /// <summary>
        /// Returns the full raw-part columns of every non-assembly complex attached to line bridadorId.
        /// </summary>
        public static Part_Table GetComplexPartImported(int bridadorId)
        {
            // Returns the listed raw-part columns for complexes joined by prsCplxId, using the
            // Default connection and an Int32 @bridadorId.
            string comd;
            DbCommand cmd;
            SP_DataTable tb = null;
            try
            {
                comd = string.Empty;
                comd += @"select prsId,prsDetailNum,prsMaterialGrade,prsQuality,prsPrgName,prsDate,prsThk,prsLossThk,prsRetailThk,
prsBouLgt,prsBouLgt2,prsBouHgt,prsShape,prsCpcId,prsWorkShopId,prsBarCode,prsFileType,prsExtProgram,prsProductId,prsMaterialId,
prMaterialOrder,prsFileOrder,prsFileReference,prsFileFolder,prsPicBoundLgt,prsPicBoundHgt,prsNbPrint,prsSolNFTId,prsPrjId,prsMarking,
prsLSPrgId,prsLength,prsTransformation,prsValo,prsStiffenerId,prsEclId,prsShapeType ";
                comd += " from ncPartRaw ";
                comd += " inner join clComplex ";
                comd += " on clxId = prsCplxId ";
                comd += " where clxIsAss = 0 and clxBridadorId = @bridadorId";
                cmd = ConnexionManager.Default.GetCommand(comd);
                ConnexionManager.Default.AddParameter(cmd, "@bridadorId", System.Data.DbType.Int32, bridadorId);

                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tb);
            }
            catch
            {
                // The bare throw rethrows the caught exception with its original stack trace, so
                // callers see the same failure as if there were no try block.
                throw;
            }
            return new Part_Table(tb);
        }
    }
}
