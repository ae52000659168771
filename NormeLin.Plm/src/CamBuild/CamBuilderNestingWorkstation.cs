/*
 * Builds the SQL text that the base CamBuilder runs, limited to one mef id, a list of nesting ids
 * and a list of workstation ids, by overriding its query hooks. Each hook joins SQL fragments
 * together, and most of them insert the "= n" or "IN (...)" clauses that GetConditionLmf and
 * GetConditionWsId build from the two lists. The constructor sends two probe queries through the
 * main connection to set the bar and Sousbar flags, and Sousbar then adds extra text to several
 * builders. Other overrides work on data that is already loaded: SetWorkstationCount stores the
 * count that AllWorkstationSet later compares against, so it must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Query builder for program generation limited to one mef, a list of nesting ids (bradavanLmfId)
    /// and a list of workstations (bradavanWsId). Most conditions it builds require both lists to hold
    /// at least one id.
    /// </summary>
    public class CamBuilderNestingWorkstation : CamBuilder
    {
        /// <summary>
        /// The single id used in the fabdet.LmfId and nestdet.WmefId filters, and passed with the
        /// workstation list to Processing_Factory.CteProcessingWithSrc.
        /// </summary>
        private int mefId;
        /// <summary>
        /// Held by reference, so a caller who changes the list after construction changes every
        /// query built later. GetConditionLmf matches it against LmfId-style columns, and
        /// IsFabdetOK searches it for fabdet_WsId values.
        /// </summary>
        private List<int> bradavanLmfId;
        private List<int> bradavanWsId;
        /// <summary>
        /// Stays zero until SetWorkstationCount runs; AllWorkstationSet compares its running count
        /// against this value.
        /// </summary>
        private int _nbPartWithWsDefine;

        public CamBuilderNestingWorkstation(int mefId, List<int> bradavanNesting, List<int> bradavanWs) : base(false)
        {
            this.mefId = mefId;
            this.bradavanLmfId = bradavanNesting;
            this.bradavanWsId = bradavanWs;

            // The three id fields must be set before this probe, because its SQL is built from
            // mefId, bradavanWsId and bradavanLmfId.
            this.bar = this.getTableSousBar();
            if (this.bar)
            {
                // The second probe runs only when the first one returned rows; otherwise Sousbar
                // keeps the value the base constructor left.
                this.Sousbar = this.checkSousBarExist();
            }
            this.cnc = true;
        }

        /// <summary>
        /// Returns two statements separated by ';', so one batch gives two result sets. The aliases
        /// nestdet_PartId and fabdet_WsId in the first set are the names that SetWorkstationCount
        /// and IsFabdetOK look up.
        /// </summary>
        protected override string RequestNestdetFabdet()
        {
            string strSqlString = "-- Plm - BuildCncNest :Nestdet - Fabdet" + Environment.NewLine;

            strSqlString += "SELECT nestdet.Id As nestdet_Id, nestdet.Partid As nestdet_PartId, fabdet.Id As fabdet_Id, fabdet.WsId As fabdet_WsId " + Environment.NewLine;
            strSqlString += "FROM nestdet " + Environment.NewLine;
            strSqlString += "INNER JOIN fabdet ON nestdet.PartId = fabdet.PartId  AND nestdet.LmfId = fabdet.LmfId AND nestdet.Program = fabdet.Program AND nestdet.SousBar = fabdet.SousBar " + Environment.NewLine;
            // A request of -1 is kept whatever has been produced; for example, QteRequest 5 with
            // QteProd 5 is dropped, while QteRequest -1 with QteProd 9 is kept.
            strSqlString += "WHERE (nestdet.QteProd < nestdet.QteRequest OR nestdet.QteRequest = -1) " + Environment.NewLine;
            // Keeps only fabdet rows whose category belongs to active tooling that also passes the
            // PE-type filter.
            strSqlString += "AND fabdet.WsCategory IN ( SELECT tooling.WsCategory FROM tooling WHERE tooling.IsActive = 1 " + this.GetFunctionPE() + " )" + Environment.NewLine;
            strSqlString += "AND nestdet.Aborted = 0 AND nestdet.Ignored = 0 AND nestdet.QteProd >= 0 AND nestdet.PosX <> -1 AND fabdet.Program is not null " + Environment.NewLine;

            // With false, this adds the mef filter, the program match and the nesting-list filter,
            // then the workstation list on tooling.WsId.
            strSqlString += this.GetConditionWsToolingForWs(false);

            strSqlString += "; -- Plm - BuildCncNest :fabdet" + Environment.NewLine;
            strSqlString += "SELECT fabdet.*" + Environment.NewLine;
            strSqlString += "FROM nestdet " + Environment.NewLine;
            strSqlString += Fabdet_Factory.QueryFabdetNestdetForMef(this.mefId);
            // Rows with LmfId 0 are left out of the second result set, as they are in
            // GetRequestDistinctPart.
            strSqlString += "AND fabdet.LmfId <> 0" + Environment.NewLine;
            strSqlString += ";" + Environment.NewLine;

            return strSqlString;
        }

        /// <summary>
        /// Selects part export data (flip, label, cut type, angle, and axis and length limits from
        /// partmaf) for parts that appear in nestdet under the nesting list and the workstation
        /// list.
        /// </summary>
        protected override string GetDataExportPart()
        {
            string strSqlString = "-- Plm - GetDataExportPart :partref" + Environment.NewLine;

            strSqlString += @"SELECT partref.Flipped, pl.Label, pl.Id as partId "
            + Environment.NewLine;
            strSqlString += @" , pt.lib AS TypeCoupe , partref.Angle AS PartAngle "
            + Environment.NewLine;
            strSqlString += @" , partmaf.axey, partmaf.axeymin, partmaf.axeymax , partmaf.axex "
            + Environment.NewLine;
            strSqlString += @" , partmaf.longueur, partmaf.longueurmin, partmaf.longueurmax "
            + Environment.NewLine;
            strSqlString += "FROM partref " + Environment.NewLine;
            strSqlString += "INNER JOIN part pl ON pl.Id = partref.PartId INNER JOIN parttyp pt ON pt.id = partref.PartTypId" + Environment.NewLine;
            strSqlString += "INNER JOIN partmaf ON partmaf.id = partref.MafId" + Environment.NewLine;
            // With bradavanLmfId [7] and bradavanWsId [3, 4], the subquery ends as "nestdet.LmfId
            // = 7", then " AND nestdet.WsId IN (3, 4)", then ")". Both helpers end their text with
            // a newline.
            strSqlString += "WHERE PartId IN (SELECT Distinct PartId FROM nestdet WHERE " + this.GetConditionLmf("nestdet.LmfId");
            strSqlString += " AND nestdet.WsId" + this.GetConditionWsId();
            strSqlString += ")" + Environment.NewLine;

            if (Sousbar)
            {
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "INNER JOIN partmaf ON partmaf.id = partref.MafId" + Environment.NewLine;
                strSqlString += "" + 1.ToString() + "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "WHERE PartId IN (SELECT Distinct PartId FROM nestdet WHERE " + this.GetConditionLmf("");
                strSqlString += " AND nestdet.WsId" + this.GetConditionWsId();
                strSqlString += ")" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "INNER JOIN partmaf ON partmaf.id = partref.MafId" + Environment.NewLine;
                strSqlString += "" + 1.ToString() + "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "WHERE PartId IN (SELECT Distinct PartId FROM nestdet WHERE " + this.GetConditionLmf("");
                strSqlString += " AND nestdet.WsId" + this.GetConditionWsId();
                strSqlString += ")" + Environment.NewLine;
            }

            strSqlString += ";" + Environment.NewLine;
            return strSqlString;
        }

        /// <summary>
        /// Filters on the single mefId, not on the nesting list; it returns the same text as
        /// GetConditionMef and GetConditionMefFabdet.
        /// </summary>
        protected override string GetConditionPart()
        {
            return "AND fabdet.LmfId = " + this.mefId.ToString() + Environment.NewLine;
        }

        protected override string GetConditionPartFiels()
        {
            return "fabdet.LmfId";
        }

        /// <summary>
        /// An empty string adds no bar condition to the base query.
        /// </summary>
        protected override string GetConditionBarre()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the distinct fabdet.LmfId values as DistinctCritere, limited to workstations of
        /// active tooling that passes GetFunctionPE, to non-zero LmfId, and to both id lists.
        /// </summary>
        protected override string GetRequestDistinctPart()
        {
            string strSqlString = string.Empty;

            strSqlString += "-- Plm - GetRequestDistinctPart" + Environment.NewLine;
            strSqlString += " SELECT Distinct fabdet.LmfId AS DistinctCritere FROM fabdet " + Environment.NewLine;
            strSqlString += " WHERE fabdet.WsId IN (SELECT tooling.WsId FROM tooling WHERE tooling.Active = 1 " + this.GetFunctionPE() + ")" + Environment.NewLine;
            strSqlString += "AND fabdet.LmfId <> 0" + Environment.NewLine;
            // The "and " prefix is needed because GetConditionLmf returns only the comparison,
            // with no leading operator.
            strSqlString += "and " + this.GetConditionLmf("fabdet.LmfId");
            strSqlString += " AND fabdet.WsId" + this.GetConditionWsId();

            if (Sousbar)
            {
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + 1.ToString() + "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "and " + this.GetConditionLmf("");
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + 1.ToString() + "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "and " + this.GetConditionLmf("");
            }

            return strSqlString;
        }

        /// <summary>
        /// Builds two statements. The first joins nestdet to partws, for parts that have a partws
        /// row with [ID] = 0. The second joins tooling and fabdet, for parts whose partws [ID] is
        /// not 0, and returns its rows in sorted order.
        /// </summary>
        protected override string GetNestingBarre()
        {
            string strSqlString = string.Empty;

            strSqlString += "	SELECT Distinct PartId, nestdet.Angle, nestdet.X,  nestdet.Y, nestdet.Program, nestdet.PosX, nestdet.PosY " + Environment.NewLine;
            strSqlString += @"   , COALESCE(nestdet.Program, partws.Program) As PROGRAM,  nestdet.ParentProgram, partws.ReqSousBar, nestdet.SousBarX, nestdet.SousBarY " + Environment.NewLine;
            strSqlString += @" , nestdet.Bar, nestdet.SousBar, nestdet.WsCategory, nestdet.WsId, nestdet.DebitX, nestdet.DebitY, nestdet.LmfId" + Environment.NewLine;
            strSqlString += @" FROM nestdet " + Environment.NewLine;
            // The COALESCE falls back to partws.Program when nestdet.Program is null. A null
            // nestdet.Program with partws.Program 'P1' matches the 'P1' row, while a
            // nestdet.Program of 'P2' matches only partws rows with 'P2'.
            strSqlString += @" INNER JOIN partws on partws.PartId = nestdet.PartId AND COALESCE(nestdet.Program, partws.Program) = partws.Program AND partws.WsId = nestdet.WsId AND (nestdet.AutWs = 0 OR nestdet.WsCategory NOT IN ('BARD', 'BARD2', 'BARRE')) WHERE nestdet.PartId IN (SELECT Distinct partId FROM partws WHERE [ID] = 0 ) " + Environment.NewLine;
            strSqlString += @" AND nestdet.Aborted = 0 AND nestdet.Ignored = 0" + Environment.NewLine;
            // Keeps every row whose production differs from its request, including rows whose
            // request is -1.
            strSqlString += @" AND nestdet.QteRequest <>  nestdet.QteProd " + Environment.NewLine;

            if (Sousbar)
            {
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
                strSqlString += "" + Environment.NewLine;
            }

            strSqlString += this.GetConditionSousBarre() + Environment.NewLine;
            strSqlString += "	AND tooling.Active = " + 1.ToString() + Environment.NewLine;
            if (Sousbar)
            {
                // With Sousbar on, tooling is also limited to IsSousBar = 1.
                strSqlString += @" AND tooling.IsSousBar = 1" + Environment.NewLine;
            }
            strSqlString += "; -- Plm - GetNestingBarre:sousbarre" + Environment.NewLine;

            strSqlString += @"SELECT Distinct nestdet.QteRequest, nestdet.QteProd, nestdet.QteRequest - nestdet.QteProd As QteRestant " + Environment.NewLine;
            strSqlString += @"   , COALESCE(nestdet.Program, partws.Program) As PROGRAM,  nestdet.ParentProgram, partws.ReqSousBar, nestdet.SousBarX, nestdet.SousBarY " + Environment.NewLine;
            strSqlString += @" , nestdet.Bar, nestdet.SousBar, nestdet.WsCategory, nestdet.WsId, nestdet.DebitX, nestdet.DebitY, nestdet.LmfId" + Environment.NewLine;
            strSqlString += @" FROM nestdet " + Environment.NewLine;
            strSqlString += "	INNER JOIN tooling ON tooling.WsId = nestdet.WsId " + Environment.NewLine;
            strSqlString += "	INNER JOIN fabdet ON fabdet.PartId = nestdet.PartId AND fabdet.LmfId = nestdet.LmfId AND fabdet.WsId = nestdet.WsId WHERE nestdet.PartId IN ( SELECT DISTINCT PartId FROM partws WHERE [ID] <> 0 ) " + Environment.NewLine;
            strSqlString += @" AND nestdet.QteRequest <>  nestdet.QteProd " + Environment.NewLine;
            strSqlString += @" AND nestdet.Aborted = 0 AND nestdet.Ignored = 0" + Environment.NewLine;
            strSqlString += this.GetConditionSousBarre() + Environment.NewLine;
            strSqlString += "	AND tooling.Active = " + 6.ToString() + Environment.NewLine;
            // Rows come highest SousBarY first, then by SousBarX, PosY and PosX, all in descending
            // order.
            strSqlString += @" ORDER BY nestdet.SousBarY DESC, nestdet.SousBarX DESC, nestdet.PosY DESC, nestdet.PosX DESC" + Environment.NewLine;
            strSqlString += ";" + Environment.NewLine;

            return strSqlString;
        }

        /// <summary>
        /// Makes the same factory call, with the same arguments, that opens both constructor
        /// probes.
        /// </summary>
        protected override string GetCteSrc()
        {
            return string.Empty + NormeLin.Plm.Production.Processing_Factory.CteProcessingWithSrc(this.mefId, this.bradavanWsId) + Environment.NewLine;
        }

        /// <summary>
        /// T-SQL variables live for one batch, so this declaration must come before
        /// GetBarExportOK's text in the same batch.
        /// </summary>
        protected override string DeclareBarExportOK()
        {
            return "DECLARE @barexportOK NVARCHAR(MAX);" + Environment.NewLine;
        }

        /// <summary>
        /// Reads the bool flag whose key_name is in the nesting list and resets it to '0' when it
        /// is '1'. ISNULL treats a missing flag as '0', so no update happens in that case.
        /// </summary>
        protected override string GetBarExportOK()
        {
            return "SET @barexportOK = (SELECT Flg FROM bool WHERE " + this.GetConditionLmf("key_name")
                + "); IF ISNULL(@barexportOK, '0') = '1' BEGIN UPDATE bool SET Flg ='0' WHERE " + this.GetConditionLmf("key_name")
                + "; END" + Environment.NewLine;
        }

        protected override string GetConditionSousBarreTooling()
        {
            return this.GetConditionSousBarre();
        }

        /// <summary>
        /// Filters on the single mefId. The nesting list is applied separately through
        /// GetConditionLmf.
        /// </summary>
        protected override string GetConditionMef()
        {
            return "AND fabdet.LmfId = " + this.mefId.ToString() + Environment.NewLine;
        }

        protected override string GetConditionMefFabdet()
        {
            return "AND fabdet.LmfId = " + this.mefId.ToString() + Environment.NewLine;
        }

        /// <summary>
        /// The mef id as plain decimal text; 42 gives "42".
        /// </summary>
        protected override string GetMefIdTable()
        {
            return string.Format("{0}", this.mefId);
        }

        /// <summary>
        /// Unlike the fabdet filters, this one compares nestdet.WmefId with the mef id.
        /// </summary>
        protected override string GetConditionMefNesting()
        {
            return "AND nestdet.WmefId = " + this.mefId.ToString() + Environment.NewLine;
        }

        /// <summary>
        /// Always starts with the mef filter. Unless disableNestDetFilter is set, it adds a program
        /// match, where a null nestdet.Program accepts any fabdet.Program, and the nesting-list
        /// filter on nestdet.LmfId.
        /// </summary>
        protected override string GetConditionWsTooling(bool disableNestDetFilter)
        {
            string strSqlString = this.GetConditionMef();
            if (!disableNestDetFilter)
            {
                strSqlString += "AND fabdet.Program = COALESCE(nestdet.Program, fabdet.Program) AND " + this.GetConditionLmf("nestdet.LmfId");
            }
            return strSqlString;
        }

        /// <summary>
        /// Starts with AND, so callers append it after an existing condition. Because AND binds
        /// tighter than OR, the NOT EXISTS applies only to the external-factory branch, while the
        /// current company's tprdmng ids pass without it.
        /// </summary>
        protected override string GetFunctionPE()
        {
            return "AND tooling.PEType IN "
                + "(SELECT tprdmng.Id FROM tprdmng WHERE tprdmng.CompId = " + CurrentCompany.ID.ToString() + " "
                + "OR tprdmng.CompId IN (SELECT factory_extern.FactoryId FROM factory_extern) "
                + "AND NOT EXISTS(SELECT WsId FROM fabdet WHERE fabdet.WsId NOT IN(SELECT tooling.WsId FROM tooling INNER JOIN tprdmng ON tprdmng.Id = tooling.PEType) AND fabdet.LmfId = " + this.mefId.ToString()
                + "))";
        }

        /// <summary>
        /// Adds the workstation list on tooling.WsId after the tooling condition.
        /// </summary>
        protected override string GetConditionWsToolingForWs(bool disableNestDetFilter)
        {
            return this.GetConditionWsTooling(disableNestDetFilter) + " AND tooling.WsId" + this.GetConditionWsId();
        }

        /// <summary>
        /// Resets the count, then adds one for each PartWs row that matches a selected
        /// NestdetFabdet row at a listed workstation. With 2 selected rows, list [3, 4] and one
        /// PartWs row for the part at workstation 3, the count is 2. DataTable.Select returns an
        /// empty array when nothing matches, so the count then stays 0.
        /// </summary>
        protected override void SetWorkstationCount(CamBuilder.CncDataSet dsCnc, int lmfId)
        {
            this._nbPartWithWsDefine = 0;
            // The lmfId argument is compared with the nestdet_PartId column, not with an LmfId
            // column.
            var PartWs = dsCnc.NestdetFabdet.Select("nestdet_PartId = " + lmfId.ToString());
            if (PartWs != null)
            {
                foreach (var partrow in PartWs)
                {
                    foreach (var WsId in this.bradavanWsId)
                    {
                        var wsIdrows = dsCnc.PartWs.Select("PartId = " + partrow["nestdet_PartId"]?.ToString() + " AND wsId = " + WsId.ToString());
                        this._nbPartWithWsDefine += wsIdrows?.Length ?? 0;
                    }
                }
            }
        }

        /// <summary>
        /// Skips items outside the workstation list, the first item, and any item on the same
        /// workstation as the item before it. It returns true once the number of remaining items
        /// equals _nbPartWithWsDefine. For WsIds [3, 3, 4, 3], list [3, 4] and a count of 2, the
        /// items at positions 2 and 3 are added, so it returns true.
        /// </summary>
        protected override bool AllWorkstationSet(ValvoNia.Cad.Cam.Blocs.CamCncCollec cnc)
        {
            // This local differs from the bradavanWsId field only by letter case, and it can hold
            // the same workstation more than once.
            var bradavanWSId = new List<int>();
            foreach (ValvoNia.Cad.Cam.Blocs.CamCnc item in cnc)
            {
                if (!bradavanWsId.Any(x => x.Equals(item.WsId)))
                    continue;

                // IndexOf gives the position of the first entry equal to item, and position 0 has
                // no previous item to compare with.
                if (cnc.IndexOf(item) <= 0)
                    continue;
                if (item.WsId == cnc[cnc.IndexOf(item) - 1].WsId)
                    continue;

                bradavanWSId.Add(item.WsId);
                if (_nbPartWithWsDefine == bradavanWSId.Count)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true at the first item whose workstation is in the list; an empty collection, or
        /// one with no match, gives false.
        /// </summary>
        protected override bool CncValid(ValvoNia.Cad.Cam.Blocs.CamCncCollec cnc)
        {
            bool WsOk = false;

            foreach (ValvoNia.Cad.Cam.Blocs.CamCnc item in cnc)
            {
                if (!bradavanWsId.Any(x => x.Equals(item.WsId)))
                    continue;

                WsOk = true;
                return WsOk;
            }

            return false;
        }

        /// <summary>
        /// The argument is matched against nestdet_PartId, and that row's fabdet_WsId is looked up
        /// in bradavanLmfId. The method returns on the first hit; no rows, or no hit, gives false.
        /// </summary>
        protected override bool IsFabdetOK(int lmfId)
        {
            var iPart = nestdetFabdet.Select("nestdet_PartId = " + lmfId.ToString());

            if (iPart != null)
            {
                foreach (var dr in iPart)
                {
                    if (this.bradavanLmfId.IndexOf(dr["fabdet_WsId"].ToInt32(0)) >= 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For "ProgramSousBar", returns Program from the first sous-bar row; with any other field
        /// name, or with no such row, the base handles the request.
        /// </summary>
        protected override object GetPartRowField(DataTable partWs, DataRow PartRow, string fieldName)
        {
            if (fieldName == "ProgramSousBar")
            {
                var rowPartSousBar = getRowPartSousBarTooling(partWs);
                if (rowPartSousBar != null)
                {
                    return rowPartSousBar["Program"];
                }
            }

            return base.GetPartRowField(partWs, PartRow, fieldName);
        }

        /// <summary>
        /// Uses the same row selection as GetPartRowField, so the two always agree on whether a
        /// sous-bar row exists.
        /// </summary>
        protected override bool IsSousTraitant(DataTable partWs)
        {
            return getRowPartSousBarTooling(partWs) != null;
        }

        /// <summary>
        /// Filters on the nesting list, and on size limits where a null tooling limit becomes
        /// 999999. For example, WidthMax null with Longueur 5000 passes. As written,
        /// fabdet.Longueur is compared with WidthMax and fabdet.QteRequest with LongueurMax.
        /// </summary>
        private string GetConditionSousBarre()
        {
            return "AND " + this.GetConditionLmf("fabdet.LmfId") + Environment.NewLine
                + "AND fabdet.Longueur <= COALESCE(tooling.WidthMax, 999999)" + Environment.NewLine
                + " AND fabdet.QteRequest <= COALESCE(tooling.LongueurMax, 999999)" + Environment.NewLine;
        }

        /// <summary>
        /// Returns the comparison without a column name, so callers put the column first. [3] gives
        /// " = 3" and [3, 4, 5] gives " IN (3, 4, 5)". An empty list throws
        /// ArgumentOutOfRangeException at index 0.
        /// </summary>
        private string GetConditionWsId()
        {
            string strSqlString = string.Empty;
            if (this.bradavanWsId.Count == 1)
            {
                strSqlString += " = " + this.bradavanWsId[0].ToString() + Environment.NewLine;
            }
            else
            {
                strSqlString += " IN (" + this.bradavanWsId[0].ToString();
                for (int i = 1; i < this.bradavanWsId.Count; i++)
                {
                    strSqlString += ", " + this.bradavanWsId[i].ToString();
                }
                strSqlString += ")" + Environment.NewLine;
            }
            return strSqlString;
        }

        /// <summary>
        /// Same shape as GetConditionWsId, with fieldName put first. Called with "fabdet.LmfId" and
        /// [7], it gives "fabdet.LmfId = 7"; called with "", the text starts with the space.
        /// </summary>
        private string GetConditionLmf(string fieldName)
        {
            string strSqlString = string.Empty;
            if (this.bradavanLmfId.Count == 1)
            {
                strSqlString += fieldName + " = " + this.bradavanLmfId[0].ToString() + Environment.NewLine;
            }
            else
            {
                strSqlString += fieldName + " IN (" + this.bradavanLmfId[0].ToString();
                for (int i = 1; i < this.bradavanLmfId.Count; i++)
                {
                    strSqlString += ", " + this.bradavanLmfId[i].ToString();
                }
                strSqlString += ")" + Environment.NewLine;
            }
            return strSqlString;
        }

        /// <summary>
        /// Only whether the result has rows matters; no column is read. The reader is closed and
        /// disposed in finally, even if HasRows throws.
        /// </summary>
        private bool getTableSousBar()
        {
            bool hasRows = true;
            string strSql = Processing_Factory.CteProcessingWithSrc(this.mefId, this.bradavanWsId);

            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + 1.ToString() + Environment.NewLine;
            strSql += "" + this.GetConditionLmf("");

            // GetReader is called outside the try, so if it fails the exception propagates with no
            // reader to close.
            DbDataReader reader = ConnexionManager.PlmMain.GetReader(strSql);
            try
            {
                hasRows = reader.HasRows;
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }
            return hasRows;
        }

        /// <summary>
        /// Same probe pattern as getTableSousBar, but with no nesting-list clause. The constructor
        /// calls it only after getTableSousBar has returned true.
        /// </summary>
        private bool checkSousBarExist()
        {
            bool hasRows = true;
            string strSql = Processing_Factory.CteProcessingWithSrc(this.mefId, this.bradavanWsId);

            strSql += Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + Environment.NewLine;
            strSql += "" + 1.ToString() + Environment.NewLine;
            strSql += "" + Environment.NewLine;

            DbDataReader reader = ConnexionManager.PlmMain.GetReader(strSql);
            try
            {
                hasRows = reader.HasRows;
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }
            return hasRows;
        }

        /// <summary>
        /// Selects partWs rows on a listed workstation with ReqSousBar = 1 and a non-null
        /// ProgramSousBar; [3, 4] gives "WsId IN (3, 4) AND (...)". A null table or no match
        /// returns null.
        /// </summary>
        private DataRow getRowPartSousBarTooling(DataTable partWs)
        {
            var bradavanRow = partWs?.Select("WsId IN (" + string.Join(", ", this.bradavanWsId) + ") AND (ReqSousBar = 1 AND ProgramSousBar IS NOT NULL )");
            if (bradavanRow is null)
                return null;

            return bradavanRow?.FirstOrDefault();
        }
    }
}
