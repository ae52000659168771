/*
 * Fills the production-entity data for one nested part from its attached nest-detail row: keys,
 * quantity, weight and the per-unit part share. It also collects the matching key-assembly GUIDs,
 * copies the part's valid workstation ways and works out which tools are subcontracted. The
 * methods all read the same attached row through GetRowAttached or rowAttached and query tables
 * held by processProductionData. BradavanToolSubContract is built on its first read and sets
 * _subContractor as it goes, so SubContractor holds a supplier only after that property has been
 * read.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.SubAssembly;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Production
{
    public partial class ProductionEntity_Part : ProductionEntity
    {
        /// <summary>
        /// Cache for BradavanToolSubContract; null means not yet computed, so the set is built once
        /// per instance and later reads return the same set.
        /// </summary>
        HashSet<int> _toolSubContract;
        List<string> _bradavanKeyGuid = new List<string>();
        /// <summary>
        /// Supplier id, set only when the assembly is subcontracted (KPCE_TYP 1); stays -1
        /// otherwise, or until BradavanToolSubContract is first read.
        /// </summary>
        int _subContractor = -1;
        List<int> _bradavanGroupCpnNest = new List<int>();

        public ProductionEntity_Part(Production_Entity_Row productionEntityRow, ProcessProductionData processProductionData) : base(productionEntityRow, processProductionData)
        {
            displayType = "PrtSerialSingle";
        }

        public ProductionEntity_Part(Production_Entity_Row productionEntityRow, Row row, ProcessProductionData processProductionData) : base(productionEntityRow, row, processProductionData)
        {
            displayType = "Part";
        }


        /// <summary>
        /// Write-only: pushes the workstation id onto the nest-detail row of every entry in
        /// BradavanPENestdetRow.
        /// </summary>
        public override int WsIdCut
        {
            set
            {
                foreach (var item in BradavanPENestdetRow)
                {
                    item.NestdetRow.WS_ID = value;
                }
            }
        }

        public HashSet<int> BradavanToolSubContract
        {
            get
            {
                // When Param.SubContracting is false, the cached set stays empty for the life of
                // the instance.
                if (_toolSubContract == null)
                {
                    _toolSubContract = new HashSet<int>();
                    Nestdet_Row nestdetRow = (Nestdet_Row)GetRowAttached();

                    if (Param.SubContracting)
                    {
                        bool bSubContract = false;
                        KeyAss_Typ.KeyAss_Typ_Row ratRowtyp;
                        // The assembly counts as subcontracted only when the row has an ASS_ID and
                        // the key-assembly type row for (ASS_ID, PCE_ID) exists with KPCE_TYP 1.
                        if (nestdetRow.ASS_ID != DBNull.Value) //Assemblage
                        {
                            ratRowtyp = processProductionData.KeyAssTypTable.FindPrimaryKey(nestdetRow.ASS_ID, nestdetRow.PCE_ID);
                            bSubContract = ratRowtyp != null && ratRowtyp.KPCE_TYP.ToInt32() == 1;
                            if (bSubContract)//assemblage à la sous traitance
                            {
                                _subContractor = ratRowtyp.SUP_ID.ToInt32(-1);
                            }
                        }
                        var rows = processProductionData.PartToolTable.SelectDataRows("pce_id=" + nestdetRow.PCE_ID?.ToString());
                        var bradavanToolPart = new HashSet<int>(rows.Select(i => ((DataRow)i)["TOL_ID"].ToInt32()));
                        foreach (var row in rows)
                        {
                            // && binds tighter than ||: a tool is added whenever PCT_REAL_TOL is
                            // 2, or when the assembly is subcontracted and PCT_REAL_TOL is not 1.
                            // With bSubContract true, 0 is added and 1 is not; with it false, only
                            // 2 is added.
                            if (bSubContract && row["PCT_REAL_TOL"].ToInt32() != 1 || row["PCT_REAL_TOL"].ToInt32() == 2)
                            {
                                _toolSubContract.Add(row["TOL_ID"].ToInt32());
                            }
                        }
                        // Tool-only subcontract entries are kept only if the same tool is also
                        // linked to this part in the part-tool rows.
                        foreach (var item in BradavanSubContractToolOnly)
                        {
                            if (bradavanToolPart.Contains(item))
                            {
                                _toolSubContract.Add(item);
                            }
                        }
                    }
                }
                return _toolSubContract;
            }
        }

        /// <summary>
        /// Returns the cached supplier without triggering the computation in
        /// BradavanToolSubContract.
        /// </summary>
        public int SubContractor
        {
            get
            {
                return _subContractor;
            }
        }
        protected override void SetDefaultValue()
        {
            if (rowAttached == null)
            {
                throw new InvalidOperationException("RowAttached is null!!!!!");
            }
            // PDE_KEY_2 receives PCE_ID below, and BuildWayValidTable filters on that key, so this
            // method must run before that one.
            productionEntityRow.PDE_TYP = 2;
            Nestdet_Row nestdetRow = null;
            nestdetRow = (Nestdet_Row)rowAttached;

            productionEntityRow.PDE_KEY_2 = nestdetRow.PCE_ID;
            productionEntityRow.PDE_KEY_1 = nestdetRow.NED_ID;
            productionEntityRow.NES_ID = nestdetRow.NES_ID;
            productionEntityRow.PDE_QTY = nestdetRow.NED_QTY;
            productionEntityRow.PDE_PDS = nestdetRow.PCE_PDS;

            // For NED_TYPD 0, the share is 1 unless pre-assembly is on and a top part entity
            // exists, in which case it copies the top entity's PDE_NB_PART_UNI.
            if (nestdetRow.NED_TYPD.ToInt32() == 0) // Part
            {
                if (Param.bPreAssemblage)
                {
                    var ratInfoPart = nestdetRow.GetRatInfo();
                    if (ratInfoPart != null)
                    {
                        var topRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, ratInfoPart.TopNedId.ToInt32());
                        if (topRow != null)
                        {
                            productionEntityRow.PDE_NB_PART_UNI = topRow.PDE_NB_PART_UNI;
                            return;
                        }
                        productionEntityRow.PDE_NB_PART_UNI = 1;
                        return;
                    }
                }
                productionEntityRow.PDE_NB_PART_UNI = 1;
                return;
            }
            // For other types, start from the top part's share (default 1) and, for a
            // sub-assembly, divide it by the group's ratio sum. Example: top share 1 with group
            // ratios 2 and 3 gives 1 / 5 = 0.2.
            double pdeNbPartUniTop = 1;
            var ratInfo = nestdetRow.GetRatInfo();
            if (ratInfo != null)
            {
                var partRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, ratInfo.TopNedId.ToInt32());
                if (partRow != null)
                {
                    pdeNbPartUniTop = partRow.PDE_NB_PART_UNI.ToDouble();
                }
            }
            var phaGenasRow = processProductionData.SubAssemblyTable.SelectDataRows("PCE_ID=" + nestdetRow.PCE_ID?.ToString());
            if (phaGenasRow.Length > 0) //it is a sub assembly, weight is not 1 element
            {
                // The group comes from the first matching sub-assembly row's GENAS_ID; each ratio
                // is truncated to an integer by ToInt32 before summing.
                var phaGenaRows = processProductionData.SubAssemblyTable.SelectDataRows("GENAS_ID=" + phaGenasRow[0]["GENAS_ID"]?.ToString());
                double sumQtyinRatio = 0;
                foreach (var item in phaGenaRows)
                {
                    sumQtyinRatio += item["PGA_QTY_RATIO"].ToInt32();
                }
                productionEntityRow.PDE_NB_PART_UNI = pdeNbPartUniTop / sumQtyinRatio;
                return;
            }
            productionEntityRow.PDE_NB_PART_UNI = pdeNbPartUniTop;
        }

        /// <summary>
        /// Builds a DataTable.Select filter from FaboId, which is matched against the FaboteId
        /// column, plus FaboFmtId, FamaId and FacoId when present, limited to ALM_ARR_ID 1.
        /// Example: FaboId 5 and FamaId 7 give "FaboteId=5 AND FamaId=7 AND ALM_ARR_ID=1". The list
        /// is replaced on each call.
        /// </summary>
        protected override void GetListKeyAssGuid()
        {
            bradavanKeyAssGuid = new List<NestdetGuid>();
            Nestdet_Row nedRow = (Nestdet_Row)GetRowAttached();
            string nedKeyAssValue = "FaboteId=" + nedRow["FaboId"]?.ToString();
            if (nedRow["FaboFmtId"] != DBNull.Value)
                nedKeyAssValue += " AND FaboFmtId=" + nedRow["FaboFmtId"]?.ToString();
            if (nedRow["FamaId"] != DBNull.Value)
                nedKeyAssValue += " AND FamaId=" + nedRow["FamaId"]?.ToString();
            if (!nedRow["FacoId"].IsNullOrDbNull())
                nedKeyAssValue += " AND FacoId=" + nedRow["FacoId"]?.ToString();

            var rows = processProductionData.DtFabdetGuid.Select(nedKeyAssValue + " AND ALM_ARR_ID=1");
            if (rows != null)
            {
                foreach (var row in rows)
                {
                    // Each match pairs this row's NED_ID with the GUID columns of the matched
                    // fabrication row.
                    bradavanKeyAssGuid.Add(new NestdetGuid(nedRow.NED_ID.ToInt32(), row["FaboteGuid"].ToInt32(), row["FaboFmtGuid"].ToInt32(), row["FamaGuid"].ToInt32()));
                }
            }
        }

        protected override void BuildWayValidTable()
        {
            // Starts from the empty template each call, then copies only the part's ways whose
            // pce_id matches PDE_KEY_2.
            wayValidTable = new WayValid_Table(processProductionData.WayValidTableEmpty);
            var rows = processProductionData.PartWsWayValidTable.SelectDataRows(
                string.Format("pce_id={0}", productionEntityRow.PDE_KEY_2.ToInt32()));
            if (rows != null)
            {
                foreach (DataRow row in rows)
                {
                    WayValid_Row way = new WayValid_Row((System.Data.DataTable)wayValidTable.GetTable());
                    way.LoadFromWayValidRow((WayValid_Row)row.ToSpRow<WayValid_Row>());
                    // Bundle explosion and generation flags are cleared on every copied way.
                    way.BUNDLE_EXPLOSION = 0;
                    way.BUNDLE_GENERATE = 0;
                    wayValidTable.NewRow(way);
                }
            }
        }

        protected override void GetListSubContractToolOnly()
        {
            // When the source table is null, bradavanSubContractToolOnly is left unchanged rather than
            // reset to an empty list.
            if (processProductionData.DtToolOnlySubContract != null)
            {
                // Rebuilt from the tool-only subcontract rows whose gen_id equals the attached
                // row's GRP_ID.
                bradavanSubContractToolOnly = new List<int>();
                Nestdet_Row nestdetRow = (Nestdet_Row)GetRowAttached();
                var rows = processProductionData.DtToolOnlySubContract.Select("gen_id=" + nestdetRow.GRP_ID?.ToString());
                foreach (DataRow row in rows)
                {
                    bradavanSubContractToolOnly.Add(row["TOL_ID"].ToInt32());
                }
            }
        }
    }
}
